/*
 * Closures that rebuild trivia lists around preprocessor directives and line ends, plus a small
 * state machine that tags trivia with a TriviaKind. DirectiveTriviaMatcher and EolTriviaStep look
 * at the head of the pending users list, sometimes drop a leading end-of-line, and return an F#
 * option holding remaining input, remaining users and a new state. A null return is F# None, which
 * tells the caller there was no match. New trivia is consed onto the head of state, so state holds
 * the newest item first. DirectiveTriviaMatcher hands If, Elif and Region directives on to
 * DirectiveMatchState, and TriviaStateSpecializer yields a per-type transition closure whose fold
 * accumulators tag each trivia item.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using System;
using System.Collections.Generic;

using Microsoft.CodeAnalysis.Formatting;

using Tuple = System.Tuple;

namespace DevExpress.SolriNex.Formatting.Core {
    public static partial class FormattingTrivia {
        internal sealed partial class DirectiveMatchState {
            /// <summary>
            /// Handles If, Elif and Region directives for DirectiveTriviaMatcher. It always returns
            /// Some, so it never rejects a match. It only decides how many leading end-of-line
            /// users to consume and what to push onto state.
            /// </summary>
            public override FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar) {
                // An F# list has a null TailOrNull only when it is empty, so this test means users
                // has at least two elements.
                if (users.TailOrNull != null && users.TailOrNull.TailOrNull != null) {
                    var duser = users.TailOrNull.HeadOrDefault;
                    var user = users.HeadOrDefault;
                    // With two end-of-line users in a row, only the first is consumed and pushed
                    // onto state. The second stays at the head of users, and the directive is not
                    // emitted in this branch. The first tuple slot becomes all instead of rest, so
                    // the caller goes back over the full input.
                    if (user.Kind() == SyntaxKind.EndOfLineTrivia && duser.Kind() == SyntaxKind.EndOfLineTrivia) {
                        var newUsers = users.TailOrNull.TailOrNull;
                        // Example: users [eol1; eol2; x] gives users [eol2; x] and state
                        // eol1::state.
                        return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(Tuple.Create(all, FSharpList<SyntaxTrivia>.Cons(duser, newUsers), FSharpList<SyntaxTrivia>.Cons(user, state)));
                    }
                }
                // Reached when users has one element, or two that are not both end-of-line. A
                // single leading end-of-line is consumed.
                if (users.TailOrNull != null) {
                    var user = users.HeadOrDefault;
                    if (user.Kind() == SyntaxKind.EndOfLineTrivia) {
                        var newUsers = users.TailOrNull;
                        // LineEnd is pushed first and directive last, so directive ends up at the
                        // head of state. The eol field is not used on this path.
                        return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(Tuple.Create(rest, newUsers, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(LineEnd, state)))));
                    }
                }
                // No leading end-of-line: users is passed through unchanged, but the directive,
                // whitespace and LineEnd are still pushed.
                return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(Tuple.Create(rest, users, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(LineEnd, state)))));
            }
        }

        /// <summary>
        /// Closure that fits a directive trivia, its whitespace and its line end into the state
        /// being rebuilt from the users list. It returns None when users already begins with a line
        /// end, whitespace and a directive.
        /// </summary>
        [Serializable]
        internal sealed class DirectiveTriviaMatcher : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> {
            /// <summary>
            /// Captured values. state is the accumulated output with the newest item at the head,
            /// users is the pending list being matched, and rest and all are the candidate values
            /// for the first tuple slot returned to the caller.
            /// </summary>
            public FSharpList<SyntaxTrivia> state;
            public FSharpList<SyntaxTrivia> users;
            public SyntaxTrivia ws;
            public FSharpList<SyntaxTrivia> rest;
            public SyntaxTrivia eol;
            public SyntaxTrivia directive;
            public FSharpList<SyntaxTrivia> all;

            internal DirectiveTriviaMatcher(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, SyntaxTrivia ws, FSharpList<SyntaxTrivia> rest, SyntaxTrivia eol, SyntaxTrivia directive, FSharpList<SyntaxTrivia> all) {
                this.state = state;
                this.users = users;
                this.ws = ws;
                this.rest = rest;
                this.eol = eol;
                this.directive = directive;
                this.all = all;
            }

            public override FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar) {
                // Needs at least three users so that the head, second and third items can all be
                // read.
                if (users.TailOrNull != null && users.TailOrNull.TailOrNull != null && users.TailOrNull.TailOrNull.TailOrNull != null) {
                    var duser = users.TailOrNull.HeadOrDefault;
                    var user = users.HeadOrDefault;
                    var ruser = users.TailOrNull.TailOrNull.HeadOrDefault;
                    // The pattern is end-of-line, then whitespace, then a directive of any kind
                    // listed below.
                    if (user.Kind() == SyntaxKind.EndOfLineTrivia && duser.Kind() == SyntaxKind.WhitespaceTrivia) {
                        switch (ruser.Kind()) {
                            case SyntaxKind.IfDirectiveTrivia:
                            case SyntaxKind.ElifDirectiveTrivia:
                            case SyntaxKind.ElseDirectiveTrivia:
                            case SyntaxKind.EndIfDirectiveTrivia:
                            case SyntaxKind.RegionDirectiveTrivia:
                            case SyntaxKind.EndRegionDirectiveTrivia:
                            case SyntaxKind.ErrorDirectiveTrivia:
                            case SyntaxKind.WarningDirectiveTrivia:
                            case SyntaxKind.LineDirectiveTrivia:
                            case SyntaxKind.PragmaWarningDirectiveTrivia:
                            case SyntaxKind.PragmaChecksumDirectiveTrivia: {
                                    // null is F# None. The caller sees no match, and nothing is
                                    // consumed or pushed.
                                    return null;
                                }
                        }
                    }
                }
                // Only these three directive kinds go through DirectiveMatchState, which handles a
                // doubled end-of-line before the directive. A new instance is built from the same
                // captured values and invoked at once.
                switch (directive.Kind()) {
                    case SyntaxKind.IfDirectiveTrivia:
                    case SyntaxKind.ElifDirectiveTrivia:
                    case SyntaxKind.RegionDirectiveTrivia: {
                            return new DirectiveMatchState(state, users, ws, rest, eol, directive, all).Invoke(null);
                        }
                }
                // Any other directive drops one leading end-of-line from users when there is one.
                // It then pushes eol, ws and directive so that directive sits at the head of
                // state.
                if (users.TailOrNull != null) {
                    var user = users.HeadOrDefault;
                    if (user.Kind() == SyntaxKind.EndOfLineTrivia) {
                        var newUsers = users.TailOrNull;
                        return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(Tuple.Create(rest, newUsers, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)))));
                    }
                }
                // Without a leading end-of-line, users is kept as is and the same three trivia are
                // pushed.
                return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(Tuple.Create(rest, users, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)))));
            }
        }

        /// <summary>
        /// Closure that decides whether the captured eol goes onto state in front of the whitespace
        /// trivia ws. It uses checkCanKeepEOL, afterDirective and whether state already ends with
        /// an end-of-line. The list element types TFirst and TSecond pass through getState
        /// unchanged.
        /// </summary>
        [Serializable]
        internal sealed class EolTriviaStep<TFirst, TSecond> : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<TFirst>, FSharpList<TSecond>, FSharpList<SyntaxTrivia>>>> {
            public FSharpList<SyntaxTrivia> state;
            public FSharpList<SyntaxTrivia> users;
            public KeepTriviaOptions general;
            public bool afterDirective;
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map;
            public SyntaxTrivia ws;
            public SyntaxTrivia eol;

            internal EolTriviaStep(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, KeepTriviaOptions general, bool afterDirective, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map, SyntaxTrivia ws, SyntaxTrivia eol) {
                this.state = state;
                this.users = users;
                this.general = general;
                this.afterDirective = afterDirective;
                this.map = map;
                this.ws = ws;
                this.eol = eol;
            }

            /// <summary>
            /// Two cases, told apart by whether users is empty. In both cases ws is pushed last, so
            /// it ends up at the head of the result.
            /// </summary>
            public override FSharpOption<Tuple<FSharpList<TFirst>, FSharpList<TSecond>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar) {
                if (users.TailOrNull != null) {
                    // Only a users list with exactly one end-of-line element is accepted. Longer
                    // lists, or a single element of another kind, fall through to None.
                    if (users.TailOrNull.TailOrNull == null) {
                        var user = users.HeadOrDefault;
                        if (user.Kind() == SyntaxKind.EndOfLineTrivia) {
                            bool n;
                            // Here eol is left out only when checkCanKeepEOL is false and
                            // afterDirective is true. Example: check false, afterDirective true
                            // gives ws::state; check true gives ws::eol::state.
                            if (!checkCanKeepEOL(state, general, map, eol)) {
                                n = afterDirective;
                            } else {
                                n = false;
                            }
                            if (n) {
                                return getState<FSharpList<SyntaxTrivia>, TFirst, TSecond>(FSharpList<SyntaxTrivia>.Cons(ws, state));
                            } else {
                                return getState<FSharpList<SyntaxTrivia>, TFirst, TSecond>(FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)));
                            }
                        }
                    }
                    // null is F# None.
                    return null;
                }
                // Empty users: eol is kept when checkCanKeepEOL is true. If it is false, eol is
                // kept only when afterDirective is false and stateEndsEOL(state) is also false.
                bool z;
                if (checkCanKeepEOL(state, general, map, eol)) {
                    z = true;
                } else {
                    bool t;
                    if (afterDirective) {
                        t = true;
                    } else {
                        t = stateEndsEOL(state);
                    }
                    z = !t;
                }
                // Example: check false, afterDirective false and state ending with an end-of-line
                // gives z false, so only ws is pushed and no second end-of-line is added.
                if (z) {
                    return getState<FSharpList<SyntaxTrivia>, TFirst, TSecond>(FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)));
                } else {
                    return getState<FSharpList<SyntaxTrivia>, TFirst, TSecond>(FSharpList<SyntaxTrivia>.Cons(ws, state));
                }
            }
        }

        /// <summary>
        /// Fold step that tags an item as TriviaStart and conses it onto the accumulator. Folding a
        /// list with it puts the items in reverse order, with the last item at the head.
        /// </summary>
        [Serializable]
        internal sealed class TriviaStartAccumulator2<TItem> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>>, TItem, FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>>> {
            internal TriviaStartAccumulator2() {
            }

            public override FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>> state, TItem t) {
                return FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>>.Cons(new Tuple<TItem, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStart), state);
            }
        }

        /// <summary>
        /// Same as the start accumulator, but tags each item TriviaStartEnd.
        /// </summary>
        [Serializable]
        internal sealed class TriviaStartEndAccumulator2<TItem> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>>, TItem, FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>>> {
            internal TriviaStartEndAccumulator2() {
            }

            public override FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>> state, TItem t) {
                return FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>>.Cons(new Tuple<TItem, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStartEnd), state);
            }
        }

        /// <summary>
        /// Same pattern, tagging each item TriviaMiddle.
        /// </summary>
        [Serializable]
        internal sealed class TriviaMiddleAccumulator2<TItem> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>>, TItem, FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>>> {
            internal TriviaMiddleAccumulator2() {
            }

            public override FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>> state, TItem t) {
                return FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>>.Cons(new Tuple<TItem, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaMiddle), state);
            }
        }

        /// <summary>
        /// Same pattern, tagging each item TriviaEnd.
        /// </summary>
        [Serializable]
        internal sealed class TriviaEndAccumulator2<TItem> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>>, TItem, FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>>> {
            internal TriviaEndAccumulator2() {
            }

            public override FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>> state, TItem t) {
                return FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>>.Cons(new Tuple<TItem, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaEnd), state);
            }
        }

        /// <summary>
        /// F# type function. Each Specialize call builds a new TriviaStateTransition9 for the
        /// requested item type and passes itself in as TypeFunc.
        /// </summary>
        [Serializable]
        internal sealed class TriviaStateSpecializer : FSharpTypeFunc {
            internal TriviaStateSpecializer() {
            }

            /// <summary>
            /// Returns object because FSharpTypeFunc is untyped, so callers must cast the result to
            /// the closure type for TItem.
            /// </summary>
            public override object Specialize<TItem>() {
                return new TriviaStateTransition9<TItem>(this);
            }
        }

        /// <summary>
        /// Takes the current kind, the requested kind, a batch of trivia and the tagged result so
        /// far. Returns the next kind and the result with the batch tagged and consed on.
        /// </summary>
        [Serializable]
        internal sealed class TriviaStateTransition9<TItem> : OptimizedClosures.FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind, FSharpList<TItem>, FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>>>> {
            public TriviaStateSpecializer TypeFunc;

            internal TriviaStateTransition9(TriviaStateSpecializer typeFunc) {
                TypeFunc = typeFunc;
            }

            public override Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>>> Invoke(SyntaxUtils.TriviaKind currentState, SyntaxUtils.TriviaKind newState, FSharpList<TItem> trivia, FSharpList<Tuple<TItem, SyntaxUtils.TriviaKind>> result) {
                // Only TriviaMiddle and TriviaStartEnd as the current state, each followed by
                // TriviaMiddle or TriviaEnd, tag the batch. Every other pair falls through to the
                // last return.
                switch (currentState.Tag) {
                    case SyntaxUtils.TriviaKind.Tags.TriviaMiddle: {
                            switch (newState.Tag) {
                                case SyntaxUtils.TriviaKind.Tags.TriviaMiddle: {
                                        // Middle to Middle keeps tagging items as Middle. Middle
                                        // to End tags the whole batch End.
                                        return Tuple.Create(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold(new TriviaMiddleAccumulator2<TItem>(), result, trivia));
                                    }
                                case SyntaxUtils.TriviaKind.Tags.TriviaEnd: {
                                        return Tuple.Create(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold(new TriviaEndAccumulator2<TItem>(), result, trivia));
                                    }
                            }
                            break;
                        }
                    // From StartEnd, moving to Middle tags the batch Start while the returned
                    // state becomes Middle. Example: trivia [a; b] and empty result give (Middle,
                    // [(b,Start); (a,Start)]).
                    case SyntaxUtils.TriviaKind.Tags.TriviaStartEnd: {
                            switch (newState.Tag) {
                                case SyntaxUtils.TriviaKind.Tags.TriviaMiddle: {
                                        return Tuple.Create(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold(new TriviaStartAccumulator2<TItem>(), result, trivia));
                                    }
                                case SyntaxUtils.TriviaKind.Tags.TriviaEnd: {
                                        // StartEnd to End tags the whole batch StartEnd and
                                        // returns End.
                                        return Tuple.Create(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold(new TriviaStartEndAccumulator2<TItem>(), result, trivia));
                                    }
                            }
                            break;
                        }
                }
                // For every other pair, the state moves to newState and result comes back
                // unchanged, with the trivia batch not added to it.
                return Tuple.Create(newState, result);
            }
        }

        [Serializable]
        internal sealed partial class TriviaKindAssigner : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>> {
            /// <summary>
            /// Generic type function captured when this closure is built. Its members are
            /// specialized per item type where it is used.
            /// </summary>
            public FSharpTypeFunc changeTriviaKindState;

            internal TriviaKindAssigner(FSharpTypeFunc changeTriviaKindState) {
                this.changeTriviaKindState = changeTriviaKindState;
            }
        }
    }
}
