/*
 * Merges two lists of Roslyn syntax trivia, named exists and users, into one accumulated list, and
 * tags trivia with TriviaKind positions. GeneralTriviaFilter.Invoke walks both lists in a loop. It
 * first tries end-of-line and whitespace patterns in a fixed order; otherwise it takes the users
 * item and advances both lists together. Results are pushed onto the front of state, so state
 * holds the newest item first. TriviaStateTransition11 picks one of the four folders from the
 * current and requested TriviaKind, folds a trivia list into the result with it, and returns the
 * next state. BeforeEolSelector builds a TriviaStateTransition11 for any element type, and
 * BeforeEolMapper stores a type function passed to its constructor.
 */
using System;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TriviaKind = SyntaxUtils.TriviaKind;

namespace DevExpress.SolriNex.Formatting.Core {
    public static partial class FormattingTrivia {
        internal sealed partial class GeneralTriviaFilter : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> {
            /// <summary>
            /// Runs as a loop instead of recursion: each pass either rewrites the (exists, users,
            /// state) triple from the first matching rule and repeats, or returns. For example,
            /// with exists = [A] (not whitespace) and users = [C, D] (C not end-of-line), no rule
            /// matches, so C goes onto state and both lists advance. If D is an end-of-line, the
            /// last-users-item rule then applies; otherwise the result is [D, C].
            /// </summary>
            public override FSharpList<SyntaxTrivia> Invoke(FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state) {
                while (true) {
                    // A null option means no rule matched on this pass; the rules below are tried
                    // only while it is still null.
                    FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> match = null;

                    // Rule 1 needs at least two exists items, both end-of-line; it drops the first
                    // one, so a run of blank lines shrinks by one per pass.
                    if ((exists.TailOrNull != null) && (exists.TailOrNull.TailOrNull != null)) {
                        var tail = exists.TailOrNull;
                        var tTail = tail.HeadOrDefault;
                        var head = exists.HeadOrDefault;
                        if ((head.Kind() == SyntaxKind.EndOfLineTrivia) && (tTail.Kind() == SyntaxKind.EndOfLineTrivia)) {
                            var rest = tail.TailOrNull;
                            // canKeepEOL decides whether the dropped end-of-line is recorded in
                            // state and whether a leading end-of-line in users is used up with it.
                            var canKeepEOL = checkCanKeepEOL(state, general, kinds, head);
                            var stat = FSharpList<SyntaxTrivia>.Cons(head, state);
                            var stat2 = canKeepEOL ? stat : state;
                            // TailOrNull being non-null means users is non-empty; the users head
                            // is only consumed when it is an end-of-line and the exists one is
                            // kept.
                            var us = (users.TailOrNull != null && users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia && canKeepEOL) ? users.TailOrNull : users;
                            match = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(tTail, rest), us, stat2));
                        }
                    }

                    // Rule 2 applies only when exists is exactly [end-of-line, whitespace]; the
                    // emitter's result, possibly none, becomes the match.
                    if ((match == null) && (exists.TailOrNull != null) && (exists.TailOrNull.TailOrNull != null) && (exists.TailOrNull.TailOrNull.TailOrNull == null)) {
                        var tail = exists.TailOrNull;
                        var tTail = tail.HeadOrDefault;
                        var head = exists.HeadOrDefault;
                        if ((head.Kind() == SyntaxKind.EndOfLineTrivia) && (tTail.Kind() == SyntaxKind.WhitespaceTrivia))
                            match = new EndOfLineTriviaEmitter(general, isHasEOL, kinds, users, state, tTail, head).Invoke(null);
                    }

                    // Rule 3 applies when exists holds exactly one whitespace item; if users
                    // starts with something other than an end-of-line, nothing matches here.
                    if ((match == null) && (exists.TailOrNull != null) && (exists.TailOrNull.TailOrNull == null) && (exists.HeadOrDefault.Kind() == SyntaxKind.WhitespaceTrivia)) {
                        var head = exists.HeadOrDefault;
                        if (users.TailOrNull != null) {
                            var eol = users.HeadOrDefault;
                            if (eol.Kind() == SyntaxKind.EndOfLineTrivia) {
                                // With a single end-of-line left in users, isHasEOL decides
                                // whether it is written before the whitespace or left out.
                                if (users.TailOrNull.TailOrNull == null) {
                                    var els = isHasEOL ? FSharpList<SyntaxTrivia>.Cons(head, state) : FSharpList<SyntaxTrivia>.Cons(head, FSharpList<SyntaxTrivia>.Cons(eol, state));
                                    match = getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(els);
                                } else {
                                    // More users items remain, so only the end-of-line is moved to
                                    // state and the whitespace is kept as exists for the next
                                    // pass.
                                    match = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(head, FSharpList<SyntaxTrivia>.Empty), users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(eol, state)));
                                }
                            }
                        } else {
                            // With users empty, the lone whitespace is pushed onto state and
                            // passed to getState.
                            match = getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(head, state));
                        }
                    }

                    // Rule 4 handles an exhausted exists list while users still starts with an
                    // end-of-line.
                    if ((match == null) && (exists.TailOrNull == null) && (users.TailOrNull != null) && (users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia)) {
                        var head = users.HeadOrDefault;
                        if (users.TailOrNull.TailOrNull == null) {
                            // For the last users item, isHasEOL decides whether the end-of-line is
                            // dropped or pushed onto state.
                            var els = isHasEOL ? state : FSharpList<SyntaxTrivia>.Cons(head, state);
                            match = getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(els);
                        } else {
                            // Otherwise the end-of-line goes onto state and users advances,
                            // keeping exists empty.
                            match = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Empty, users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(head, state)));
                        }
                    }

                    if (match != null) {
                        exists = match.Value.Item1;
                        users = match.Value.Item2;
                        state = match.Value.Item3;
                        continue;
                    }

                    // No users items left: any remaining exists items are dropped and the
                    // accumulated state is returned.
                    if (users.TailOrNull == null)
                        return state;
                    // Reversing users before appending keeps the newest-first order of state, as
                    // if each item had been pushed one at a time.
                    if (exists.TailOrNull == null)
                        return ListModule.Append(ListModule.Reverse(users), state);

                    // Default step: the users item wins, and both lists advance in lockstep.
                    state = FSharpList<SyntaxTrivia>.Cons(users.HeadOrDefault, state);
                    users = users.TailOrNull;
                    exists = exists.TailOrNull;
                }
            }
        }

        [Serializable]
        internal sealed class TriviaStartFolder2<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>> {
            /// <summary>
            /// Prepends t tagged TriviaStart. Used with ListModule.Fold, so folding [a, b] onto []
            /// gives [(b, TriviaStart), (a, TriviaStart)].
            /// </summary>
            public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t) {
                return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaStart), state);
            }
        }

        [Serializable]
        internal sealed class TriviaStartEndFolder2<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>> {
            /// <summary>
            /// Same as the start folder, but tags each item TriviaStartEnd.
            /// </summary>
            public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t) {
                return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaStartEnd), state);
            }
        }

        [Serializable]
        internal sealed class TriviaMiddleFolder2<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>> {
            /// <summary>
            /// Same pattern, tagging each item TriviaMiddle.
            /// </summary>
            public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t) {
                return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaMiddle), state);
            }
        }

        [Serializable]
        internal sealed class TriviaEndFolder2<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>> {
            /// <summary>
            /// Same pattern, tagging each item TriviaEnd.
            /// </summary>
            public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t) {
                return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaEnd), state);
            }
        }

        [Serializable]
        internal sealed class BeforeEolSelector : FSharpTypeFunc {
            /// <summary>
            /// Creates a fresh transition function for the requested element type, passing this
            /// selector to it.
            /// </summary>
            public override object Specialize<T>() {
                return new TriviaStateTransition11<T>(this);
            }
        }

        [Serializable]
        internal sealed class TriviaStateTransition11<T> : OptimizedClosures.FSharpFunc<TriviaKind, TriviaKind, FSharpList<T>, FSharpList<Tuple<T, TriviaKind>>, Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>> {
            /// <summary>
            /// Holds the selector that created this instance.
            /// </summary>
            public BeforeEolSelector stateFactory;

            internal TriviaStateTransition11(BeforeEolSelector stateFactory) {
                this.stateFactory = stateFactory;
            }

            /// <summary>
            /// Only a current state of TriviaMiddle or TriviaStartEnd combined with a requested
            /// TriviaMiddle or TriviaEnd adds trivia; the returned state is always the requested
            /// one.
            /// </summary>
            public override Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>> Invoke(TriviaKind currentState, TriviaKind newState, FSharpList<T> trivia, FSharpList<Tuple<T, TriviaKind>> result) {
                switch (currentState.Tag) {
                    case TriviaKind.Tags.TriviaMiddle:
                        switch (newState.Tag) {
                            case TriviaKind.Tags.TriviaMiddle:
                                // Middle stays Middle: every trivia item is tagged TriviaMiddle.
                                return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(TriviaKind.TriviaMiddle, ListModule.Fold(new TriviaMiddleFolder2<T>(), result, trivia));
                            case TriviaKind.Tags.TriviaEnd:
                                return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(TriviaKind.TriviaEnd, ListModule.Fold(new TriviaEndFolder2<T>(), result, trivia));
                        }

                        // Any other requested state falls through to the unchanged-result return
                        // below.
                        break;
                    case TriviaKind.Tags.TriviaStartEnd:
                        switch (newState.Tag) {
                            case TriviaKind.Tags.TriviaMiddle:
                                // From StartEnd to Middle, the items are tagged TriviaStart,
                                // marking the opening of a longer run.
                                return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(TriviaKind.TriviaMiddle, ListModule.Fold(new TriviaStartFolder2<T>(), result, trivia));
                            case TriviaKind.Tags.TriviaEnd:
                                // From StartEnd straight to End, the items are tagged
                                // TriviaStartEnd.
                                return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(TriviaKind.TriviaEnd, ListModule.Fold(new TriviaStartEndFolder2<T>(), result, trivia));
                        }

                        break;
                }

                // For every other pair the trivia list is not added, and only the state changes.
                return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(newState, result);
            }
        }

        [Serializable]
        internal sealed partial class BeforeEolMapper : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>> {
            /// <summary>
            /// Type function supplied by the caller, kept for the Invoke in the rest of this
            /// partial class.
            /// </summary>
            public FSharpTypeFunc changeTriviaKindState;

            internal BeforeEolMapper(FSharpTypeFunc changeTriviaKindState) {
                this.changeTriviaKindState = changeTriviaKindState;
            }
        }
    }
}
