/*
 * Tags a sequence of Roslyn trivia with SyntaxUtils.TriviaKind positions by splitting it into
 * groups that end at comment or preprocessor-directive trivia. It also holds helpers that rebuild
 * trivia lists around end-of-line handling. DirectiveTriviaPairCollector walks the input and
 * buffers non-boundary trivia. At each boundary, and at the end of input, it asks a transition
 * obtained from a type function (DirectiveTypeFunc yields StateTransition) to tag the buffered
 * group and move the state. The four accumulator closures do the tagging by folding a group onto
 * the result list. DirectiveTriviaSelector strips the tags while copying them into a dictionary,
 * and EolTriviaMatcher and DirectiveTriviaMerger carry such a dictionary together with keep
 * options and an after-directive flag.
 */
namespace DevExpress.SolriNex.Formatting.Core {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;

    public static partial class FormattingTrivia {
        /// <summary>
        /// Fold step that pairs one trivia with TriviaStart and conses it onto the accumulated
        /// list; StateTransition uses it for the first group when leaving TriviaStartEnd for
        /// TriviaMiddle.
        /// </summary>
        [Serializable]
        internal sealed class TriviaStartAccumulator3<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal TriviaStartAccumulator3() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) {
                // Cons prepends, so folding a group held newest-first (as
                // DirectiveTriviaPairCollector builds it) leaves that group in its input order at
                // the front of the result.
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStart), state);
            }
        }

        /// <summary>
        /// Same fold step tagging TriviaStartEnd; used when a TriviaStartEnd state goes straight to
        /// TriviaEnd, so the whole run is one group.
        /// </summary>
        [Serializable]
        internal sealed class TriviaStartEndAccumulator3<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal TriviaStartEndAccumulator3() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStartEnd), state);
            }
        }

        /// <summary>
        /// Same fold step tagging TriviaMiddle; used for groups after the first once the state is
        /// TriviaMiddle.
        /// </summary>
        [Serializable]
        internal sealed class TriviaMiddleAccumulator3<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal TriviaMiddleAccumulator3() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaMiddle), state);
            }
        }

        /// <summary>
        /// Same fold step tagging TriviaEnd; used for the closing group when a TriviaMiddle state
        /// receives TriviaEnd.
        /// </summary>
        [Serializable]
        internal sealed class TriviaEndAccumulator3<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal TriviaEndAccumulator3() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaEnd), state);
            }
        }

        /// <summary>
        /// Generic type function: specializing it for an element type yields a StateTransition for
        /// that type, so one value serves lists of any trivia type.
        /// </summary>
        [Serializable]
        internal sealed class DirectiveTypeFunc : FSharpTypeFunc {
            [DebuggerNonUserCode]
            internal DirectiveTypeFunc() {
            }
            [DebuggerNonUserCode]
            public override Object Specialize<T>() {
                // The transition keeps a reference back to this factory, but its Invoke never
                // reads it.
                return new FormattingTrivia.StateTransition<T>(this);
            }
        }

        /// <summary>
        /// Curried four-argument transition (current kind, requested kind, group, result) returning
        /// the next kind together with the result, with the group tagged and folded in when the
        /// pair of kinds is handled.
        /// </summary>
        [Serializable]
        internal sealed class StateTransition<T> : OptimizedClosures.FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind, FSharpList<T>, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.DirectiveTypeFunc TransitionFactory;
            [DebuggerNonUserCode]
            internal StateTransition(FormattingTrivia.DirectiveTypeFunc factory) {
                TransitionFactory = factory;
            }
            /// <summary>
            /// Only TriviaMiddle or TriviaStartEnd as current state with TriviaMiddle or TriviaEnd
            /// requested tag anything; every other pair falls through to the last return, which
            /// adopts newState and leaves result unchanged, so that group is dropped from the
            /// output.
            /// </summary>
            public override Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> Invoke(SyntaxUtils.TriviaKind currentState, SyntaxUtils.TriviaKind newState, FSharpList<T> trivia, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> result) {
                switch (currentState.Tag) {
                    case SyntaxUtils.TriviaKind.Tags.TriviaMiddle: {
                            switch (newState.Tag) {
                                case SyntaxUtils.TriviaKind.Tags.TriviaMiddle: {
                                        // Middle to Middle: a group between boundaries is tagged
                                        // TriviaMiddle and the state stays TriviaMiddle.
                                        return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new FormattingTrivia.TriviaMiddleAccumulator3<T>(), result, trivia));
                                    }
                                case SyntaxUtils.TriviaKind.Tags.TriviaEnd: {
                                        // Middle to End: the closing group is tagged TriviaEnd;
                                        // from the TriviaEnd state any further group would be
                                        // dropped.
                                        return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new FormattingTrivia.TriviaEndAccumulator3<T>(), result, trivia));
                                    }
                            }
                            break;
                        }
                    case SyntaxUtils.TriviaKind.Tags.TriviaStartEnd: {
                            switch (newState.Tag) {
                                case SyntaxUtils.TriviaKind.Tags.TriviaMiddle: {
                                        // StartEnd to Middle: the first group is tagged
                                        // TriviaStart, yet the state becomes TriviaMiddle so later
                                        // groups get TriviaMiddle.
                                        return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new FormattingTrivia.TriviaStartAccumulator3<T>(), result, trivia));
                                    }
                                case SyntaxUtils.TriviaKind.Tags.TriviaEnd: {
                                        // StartEnd to End with no boundary seen: the whole run is
                                        // a single group tagged TriviaStartEnd.
                                        return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new FormattingTrivia.TriviaStartEndAccumulator3<T>(), result, trivia));
                                    }
                            }
                            break;
                        }
                }
                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(newState, result);
            }
        }

        /// <summary>
        /// Loop that splits the input into groups, each closed by a comment or directive trivia,
        /// and tags them through changeTriviaKindState. Example: started in TriviaStartEnd on [ws1;
        /// //c; ws2; #if; ws3], ws1 and //c get TriviaStart, ws2 and #if get TriviaMiddle, ws3 gets
        /// TriviaEnd, and the result reads ws3, ws2, #if, ws1, //c: groups last-first, each in
        /// input order.
        /// </summary>
        [Serializable]
        internal sealed class DirectiveTriviaPairCollector : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>> {
            /// <summary>
            /// Type function specialized to SyntaxTrivia at every transition; the cast requires it
            /// to yield a curried function shaped like StateTransition.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpTypeFunc changeTriviaKindState;
            [DebuggerNonUserCode]
            internal DirectiveTriviaPairCollector(FSharpTypeFunc changeTriviaKindState) {
                this.changeTriviaKindState = changeTriviaKindState;
            }
            /// <summary>
            /// exists is the trivia still to read, stateList the current group newest-first, and
            /// result the tagged output so far.
            /// </summary>
            public override FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> Invoke(FSharpList<SyntaxTrivia> exists, SyntaxUtils.TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> result) {
                while (true) {
                    // An F# list is non-empty exactly when its TailOrNull is not null.
                    if (exists.TailOrNull != null) {
                        SyntaxTrivia head = exists.HeadOrDefault;
                        bool isBoundary;
                        // Comments, documentation comments and the listed directive kinds close a
                        // group; any other kind is buffered into the current group.
                        switch (Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(head)) {
                            case SyntaxKind.SingleLineCommentTrivia:
                            case SyntaxKind.MultiLineCommentTrivia:
                            case SyntaxKind.SingleLineDocumentationCommentTrivia:
                            case SyntaxKind.MultiLineDocumentationCommentTrivia:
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
                            case SyntaxKind.PragmaChecksumDirectiveTrivia:
                                isBoundary = true;
                                break;
                            default:
                                isBoundary = false;
                                break;
                        }
                        if (isBoundary) {
                            FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>>> transition = (FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>>>)this.changeTriviaKindState.Specialize<SyntaxTrivia>();
                            // The boundary is pushed onto the group first, so it is tagged
                            // together with the trivia before it, and TriviaMiddle is always
                            // requested here.
                            Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>> e = FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind>.InvokeFast(transition, currentState, SyntaxUtils.TriviaKind.TriviaMiddle, FSharpList<SyntaxTrivia>.Cons(head, stateList), result);
                            result = e.Item2;
                            // The transition consumed the group, so the next group starts empty.
                            stateList = FSharpList<SyntaxTrivia>.Empty;
                            currentState = e.Item1;
                            exists = exists.TailOrNull;
                            continue;
                        }
                    }
                    // Input exhausted: trivia after the last boundary is closed with TriviaEnd; if
                    // the input ended on a boundary the group is empty, so only the state changes
                    // and result is returned as it was.
                    if (exists.TailOrNull == null) {
                        FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>>> finalTransition = (FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>>>)this.changeTriviaKindState.Specialize<SyntaxTrivia>();
                        return FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind>.InvokeFast(finalTransition, currentState, SyntaxUtils.TriviaKind.TriviaEnd, stateList, result).Item2;
                    }
                    // Non-boundary trivia is prepended, keeping the group newest-first until a
                    // transition folds it.
                    stateList = FSharpList<SyntaxTrivia>.Cons(exists.HeadOrDefault, stateList);
                    exists = exists.TailOrNull;
                }
            }
        }

        /// <summary>
        /// Mapping function that records each trivia's kind in map and returns the bare trivia, so
        /// mapping a tagged list both strips the tags and fills the lookup.
        /// </summary>
        [Serializable]
        internal sealed class DirectiveTriviaSelector : FSharpFunc<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map;
            [DebuggerNonUserCode]
            internal DirectiveTriviaSelector(Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map) {
                this.map = map;
            }
            public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind> tupledArg) {
                SyntaxTrivia tid = tupledArg.Item1;
                SyntaxUtils.TriviaKind tk = tupledArg.Item2;
                // Dictionary.Add throws ArgumentException when an equal trivia is already a key,
                // so each trivia may pass through one dictionary only once.
                this.map.Add(tid, tk);
                return tid;
            }
        }

        /// <summary>
        /// Thunk deciding whether EndOfLine goes in before Whitespace is prepended to state; it
        /// returns the rebuilt list through getState, or None when users does not match.
        /// </summary>
        [Serializable]
        internal sealed class EolTriviaMatcher : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> {
            public FormattingTrivia.KeepTriviaOptions general;
            public bool afterDirective;
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds;
            /// <summary>
            /// List examined by Invoke: only the empty list or a single end-of-line trivia is
            /// handled.
            /// </summary>
            public FSharpList<SyntaxTrivia> users;
            /// <summary>
            /// List that Whitespace, and possibly EndOfLine, are prepended to.
            /// </summary>
            public FSharpList<SyntaxTrivia> state;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia Whitespace;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia EndOfLine;
            [DebuggerNonUserCode]
            internal EolTriviaMatcher(FormattingTrivia.KeepTriviaOptions general, bool afterDirective, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia ws, SyntaxTrivia eol) {
                this.general = general;
                this.afterDirective = afterDirective;
                this.kinds = kinds;
                this.users = users;
                this.state = state;
                this.Whitespace = ws;
                this.EndOfLine = eol;
            }
            public override FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar) {
                if (this.users.TailOrNull != null) {
                    // Only a single EndOfLineTrivia matches; two or more trivia, or one of another
                    // kind, give None below.
                    if (this.users.TailOrNull.TailOrNull == null && Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(this.users.HeadOrDefault) == SyntaxKind.EndOfLineTrivia) {
                        // keepState means EndOfLine is left out: checkCanKeepEOL true forces it
                        // in, otherwise it is left out only after a directive. Example:
                        // checkCanKeepEOL false with afterDirective true gives Whitespace::state.
                        bool keepState = FormattingTrivia.checkCanKeepEOL(this.state, this.general, this.kinds, this.EndOfLine) ? false : this.afterDirective;
                        FSharpList<SyntaxTrivia> userResult = keepState
                            ? FSharpList<SyntaxTrivia>.Cons(this.Whitespace, this.state)
                            : FSharpList<SyntaxTrivia>.Cons(this.Whitespace, FSharpList<SyntaxTrivia>.Cons(this.EndOfLine, this.state));
                        return FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(userResult);
                    }
                    // null is how FSharpOption represents None.
                    return null;
                }
                // With no users, EndOfLine is added when checkCanKeepEOL allows it, or when not
                // after a directive and stateEndsEOL finds no trailing end-of-line. Example:
                // afterDirective false and stateEndsEOL false add it even with checkCanKeepEOL
                // false; afterDirective true with checkCanKeepEOL false leaves it out.
                bool addEol = FormattingTrivia.checkCanKeepEOL(this.state, this.general, this.kinds, this.EndOfLine) || !(this.afterDirective || FormattingTrivia.stateEndsEOL(this.state));
                FSharpList<SyntaxTrivia> stateResult = addEol
                    ? FSharpList<SyntaxTrivia>.Cons(this.Whitespace, FSharpList<SyntaxTrivia>.Cons(this.EndOfLine, this.state))
                    : FSharpList<SyntaxTrivia>.Cons(this.Whitespace, this.state);
                return FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(stateResult);
            }
        }

        [Serializable]
        internal sealed partial class DirectiveTriviaMerger : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> {
            /// <summary>
            /// Keep options passed on to helpers such as checkCanKeepEOL.
            /// </summary>
            public FormattingTrivia.KeepTriviaOptions general;
            /// <summary>
            /// Set when the trivia being merged follows a preprocessor directive; it changes
            /// whether an end-of-line is inserted.
            /// </summary>
            public bool afterDirective;
            /// <summary>
            /// Trivia-to-kind lookup of the shape DirectiveTriviaSelector fills.
            /// </summary>
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds;
            [DebuggerNonUserCode]
            internal DirectiveTriviaMerger(FormattingTrivia.KeepTriviaOptions general, bool afterDirective, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds) {
                this.general = general;
                this.afterDirective = afterDirective;
                this.kinds = kinds;
            }
        }
    }
}
