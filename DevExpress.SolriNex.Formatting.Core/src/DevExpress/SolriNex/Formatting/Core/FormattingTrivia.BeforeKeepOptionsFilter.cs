/*
 * Filters and labels Roslyn syntax trivia held in F# immutable lists. BeforeKeepOptionsFilter
 * merges an `exists` trivia list with a `users` trivia list into an accumulator built by
 * prepending, so the result comes out in reverse order. It matches newline and whitespace patterns
 * one at a time, then copies plain trivia pairwise. The four marker closures are folders that tag
 * each trivia with a TriviaKind. TriviaStateTransition chooses which marker to fold with from the
 * old and new TriviaKind, and AfterKindSelector creates a TriviaStateTransition for any element
 * type.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        internal sealed partial class BeforeKeepOptionsFilter : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>
        {
            /// <summary>
            /// Runs as a loop instead of recursion. On each pass it tries the pattern rules in
            /// order, and the first one that yields a value replaces all three lists before the
            /// loop runs again. If no rule applies, one head is consumed from both `users` and
            /// `exists`. Because `state` grows by Cons, the trivia it returns are in reverse input
            /// order.
            /// </summary>
            public override FSharpList<SyntaxTrivia> Invoke(FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state)
            {
                while (true)
                {
                    // An F# option whose value is null means None. Each rule below runs only while
                    // this is still null, so the first rule that matches wins.
                    FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> firstOption = null;
                    // An empty FSharpList has a null TailOrNull, so this test means `exists` has
                    // at least two elements.
                    if (exists.TailOrNull != null && exists.TailOrNull.TailOrNull != null)
                    {
                        FSharpList<SyntaxTrivia> tailOrNull = exists.TailOrNull;
                        SyntaxTrivia secondTrivia = tailOrNull.HeadOrDefault;
                        SyntaxTrivia firstTrivia = exists.HeadOrDefault;
                        if (firstTrivia.Kind() == SyntaxKind.EndOfLineTrivia && secondTrivia.Kind() == SyntaxKind.EndOfLineTrivia)
                        {
                            // Only a newline that checkCanKeepEOL accepts, given the trivia
                            // already accumulated, the keep options and the kinds, is pushed onto
                            // the state. A rejected one is dropped.
                            bool flag = FormattingTrivia.checkCanKeepEOL(state, this.keepOpts, this.kinds, firstTrivia);
                            FSharpList<SyntaxTrivia> keptState = FSharpList<SyntaxTrivia>.Cons(firstTrivia, state);
                            FSharpList<SyntaxTrivia> newState = (flag ? keptState : state);
                            FSharpList<SyntaxTrivia> newUsers = users;
                            // When the newline is kept and `users` also starts with a newline,
                            // that user newline is skipped. The kept newline from `exists` stands
                            // in for it, so it is not added a second time.
                            if (users.TailOrNull != null && users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia && flag)
                            {
                                newUsers = users.TailOrNull;
                            }
                            // Only the first newline leaves `exists`, and the second stays at its
                            // head. A run of three newlines is therefore checked twice, and the
                            // last one falls to the later rules.
                            firstOption = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(secondTrivia, tailOrNull.TailOrNull), newUsers, newState));
                        }
                    }

                    // Requires exactly two elements, with the head a newline followed by
                    // whitespace. WhitespaceEolStep decides this case.
                    if (firstOption == null && exists.TailOrNull != null && exists.TailOrNull.TailOrNull != null && exists.TailOrNull.TailOrNull.TailOrNull == null)
                    {
                        SyntaxTrivia whitespace = exists.TailOrNull.HeadOrDefault;
                        SyntaxTrivia endOfLine = exists.HeadOrDefault;
                        if (endOfLine.Kind() == SyntaxKind.EndOfLineTrivia && whitespace.Kind() == SyntaxKind.WhitespaceTrivia)
                        {
                            FormattingTrivia.WhitespaceEolStep step = new FormattingTrivia.WhitespaceEolStep(this.keepOpts, this.kinds, users, state, whitespace, endOfLine);
                            // A null result leaves firstOption unset, so the rules for one-element
                            // and empty `exists` still get checked.
                            firstOption = step.Invoke(null);
                        }
                    }

                    // Requires exactly one element in `exists`.
                    if (firstOption == null && exists.TailOrNull != null && exists.TailOrNull.TailOrNull == null)
                    {
                        SyntaxTrivia whitespace = exists.HeadOrDefault;
                        if (whitespace.Kind() == SyntaxKind.WhitespaceTrivia)
                        {
                            if (users.TailOrNull != null)
                            {
                                SyntaxTrivia userTrivia = users.HeadOrDefault;
                                // When `users` is a single newline, the newline is pushed and then
                                // the whitespace. In the reversed result this reads as the newline
                                // followed by the whitespace, and getState builds the final
                                // option.
                                if (users.TailOrNull.TailOrNull == null && userTrivia.Kind() == SyntaxKind.EndOfLineTrivia)
                                {
                                    firstOption = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(whitespace, FSharpList<SyntaxTrivia>.Cons(userTrivia, state)));
                                }
                                else if (userTrivia.Kind() == SyntaxKind.EndOfLineTrivia)
                                {
                                    // When `users` is longer, its leading newline moves into the
                                    // state and `exists` keeps its lone whitespace, so the loop
                                    // visits the same pattern again with a shorter `users`.
                                    firstOption = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(whitespace, FSharpList<SyntaxTrivia>.Empty), users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(userTrivia, state)));
                                }
                            }
                            else
                            {
                                // With `users` empty, the lone whitespace is pushed and getState
                                // decides the outcome.
                                firstOption = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(whitespace, state));
                            }
                        }
                    }

                    // Once `exists` is empty, leading newlines of `users` are moved into the state
                    // one by one.
                    if (firstOption == null && exists.TailOrNull == null && users.TailOrNull != null)
                    {
                        SyntaxTrivia endOfLine = users.HeadOrDefault;
                        if (endOfLine.Kind() == SyntaxKind.EndOfLineTrivia)
                        {
                            if (users.TailOrNull.TailOrNull == null)
                            {
                                firstOption = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(endOfLine, state));
                            }
                            else
                            {
                                // Example: exists [], users [EOL; A], state [S] gives ([], [A],
                                // [EOL; S]). On the next pass A is not a newline, so the tail-copy
                                // branch returns [A; EOL; S].
                                firstOption = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Empty, users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(endOfLine, state)));
                            }
                        }
                    }

                    if (firstOption != null)
                    {
                        exists = firstOption.Value.Item1;
                        users = firstOption.Value.Item2;
                        state = firstOption.Value.Item3;
                        continue;
                    }

                    // An empty `users` ends the walk. Any trivia still left in `exists` is not
                    // added.
                    if (users.TailOrNull == null)
                    {
                        return state;
                    }
                    if (exists.TailOrNull == null)
                    {
                        // Reversing before the append keeps the accumulator reversed. For example,
                        // users [a; b] with state [s] gives [b; a; s].
                        return ListModule.Append<SyntaxTrivia>(ListModule.Reverse<SyntaxTrivia>(users), state);
                    }
                    // Trivia from `users` and `exists` are paired off here: the user trivia is
                    // kept and its counterpart in `exists` is discarded.
                    state = FSharpList<SyntaxTrivia>.Cons(users.HeadOrDefault, state);
                    users = users.TailOrNull;
                    exists = exists.TailOrNull;
                }
            }
        }

        /// <summary>
        /// A folder that prepends (t, TriviaStart) to the accumulator. Folding it over [a; b] onto
        /// [r] yields [(b, TriviaStart); (a, TriviaStart); r], so items land in reverse.
        /// </summary>
        [Serializable]
        internal sealed class TriviaStartMarker<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            [DebuggerNonUserCode]
            internal TriviaStartMarker()
            {
            }

            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStart), state);
            }
        }
        /// <summary>
        /// A folder like TriviaStartMarker, except that each item is tagged TriviaStartEnd.
        /// </summary>
        [Serializable]
        internal sealed class StartEndTriviaMarker<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            [DebuggerNonUserCode]
            internal StartEndTriviaMarker()
            {
            }

            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStartEnd), state);
            }
        }
        /// <summary>
        /// A folder like TriviaStartMarker, except that each item is tagged TriviaMiddle.
        /// </summary>
        [Serializable]
        internal sealed class MiddleTriviaMarker<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            [DebuggerNonUserCode]
            internal MiddleTriviaMarker()
            {
            }

            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaMiddle), state);
            }
        }
        /// <summary>
        /// A folder like TriviaStartMarker, except that each item is tagged TriviaEnd.
        /// </summary>
        [Serializable]
        internal sealed class EndTriviaMarker<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            [DebuggerNonUserCode]
            internal EndTriviaMarker()
            {
            }

            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaEnd), state);
            }
        }
        /// <summary>
        /// An F# type function, so one instance can supply the transition closure for any trivia
        /// element type T.
        /// </summary>
        [Serializable]
        internal sealed class AfterKindSelector : FSharpTypeFunc
        {
            [DebuggerNonUserCode]
            internal AfterKindSelector()
            {
            }

            [DebuggerNonUserCode]
            public override object Specialize<T>()
            {
                // Each call creates a new closure, which keeps a reference back to this selector.
                return new FormattingTrivia.TriviaStateTransition<T>(this);
            }
        }
        /// <summary>
        /// A state-machine step that tags a batch of pending trivia according to the move from the
        /// current TriviaKind to the next one. It returns the new kind together with the extended
        /// result list.
        /// </summary>
        [Serializable]
        internal sealed class TriviaStateTransition<T> : OptimizedClosures.FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind, FSharpList<T>, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>>
        {
            /// <summary>
            /// Holds the selector that created this closure.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.AfterKindSelector transitionFactory;
            [DebuggerNonUserCode]
            internal TriviaStateTransition(FormattingTrivia.AfterKindSelector factory)
            {
                this.transitionFactory = factory;
            }

            /// <summary>
            /// `trivia` is folded onto `result` with the marker chosen below. Because the markers
            /// prepend, the batch ends up reversed at the front of `result`.
            /// </summary>
            public override Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
                Invoke(SyntaxUtils.TriviaKind currentState, SyntaxUtils.TriviaKind newState, FSharpList<T> trivia, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> result)
            {
                // Moving from StartEnd to Middle tags the batch TriviaStart and moving from
                // StartEnd to End tags it TriviaStartEnd. Moving from Middle to Middle tags it
                // TriviaMiddle and moving from Middle to End tags it TriviaEnd.
                switch (currentState.Tag)
                {
                    case SyntaxUtils.TriviaKind.Tags.TriviaStartEnd:
                        switch (newState.Tag)
                        {
                            case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
                                    (SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
                                    (new FormattingTrivia.TriviaStartMarker<T>(), result, trivia));
                            case SyntaxUtils.TriviaKind.Tags.TriviaEnd:
                                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
                                    (SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
                                    (new FormattingTrivia.StartEndTriviaMarker<T>(), result, trivia));
                        }
                        // Any other target kind breaks out to the fallback below without folding.
                        break;
                    case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                        switch (newState.Tag)
                        {
                            case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
                                    (SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
                                    (new FormattingTrivia.MiddleTriviaMarker<T>(), result, trivia));
                            case SyntaxUtils.TriviaKind.Tags.TriviaEnd:
                                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
                                    (SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
                                    (new FormattingTrivia.EndTriviaMarker<T>(), result, trivia));
                        }
                        break;
                }
                // For a pair the switch does not cover, the result moves to `newState` and
                // `result` comes back unchanged, so `trivia` is not added.
                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(newState, result);
            }
        }

        [Serializable]
        internal sealed partial class AfterKindMapper : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>
        {
            /// <summary>
            /// Holds the generic type function passed at construction.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpTypeFunc changeTriviaKindState;
            [DebuggerNonUserCode]
            internal AfterKindMapper(FSharpTypeFunc changeTriviaKindState)
            {
                this.changeTriviaKindState = changeTriviaKindState;
            }
        }
    }
}
