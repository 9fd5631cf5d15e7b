/*
 * Merges two lists of Roslyn trivia into one accumulator and turns runs of trivia into pairs
 * tagged with a TriviaKind. BeforeGeneralFilter walks the "exists" and "users" lists together,
 * matching their heads against end-of-line and whitespace patterns. A match that produces a new
 * triple of lists restarts the loop; an unmatched step copies the users head and advances both
 * lists. Results are prepended, so the accumulator is newest first, and leftover users are
 * reversed onto it at the end. TriviaStateTransition12 is one step of a small TriviaKind state
 * machine that folds a trivia list into the result with one of four tagger closures.
 * AfterEolSelector produces that step for any element type, and AfterEolMapper stores such a type
 * function.
 */
using System;
using System.Linq;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using static SyntaxUtils;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.CodeAnalysis;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        internal sealed partial class BeforeGeneralFilter : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>
        {
            /// <summary>
            /// Runs as a loop rather than by recursion: each iteration either rebinds the three
            /// lists from patternInput and restarts, or returns. FSharpList's TailOrNull is null
            /// only on the empty list, so "x.TailOrNull != null" means x is non-empty, and a null
            /// one level further down means exactly one element.
            /// </summary>
            public override FSharpList<SyntaxTrivia> Invoke(FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state)
            {
                while (true)
                {
                    // F# None is represented as null, so null means no pattern has matched yet;
                    // each later block runs only while it stays null.
                    FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> patternInput = null;

                    // Exists starts with two end-of-line trivia. Only the first is handled here,
                    // and exists advances by one so the second EOL is examined in the next round.
                    if ((exists.TailOrNull != null)
                        && (exists.TailOrNull.TailOrNull != null)
                        && exists.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia
                        && exists.TailOrNull.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia)
                    {
                        var newEOL = exists.HeadOrDefault;
                        // Whether the EOL is kept depends on what is already in state, as well as
                        // on general and kinds.
                        var canKeep = checkCanKeepEOL(state, general, kinds, newEOL);
                        var newState = canKeep ? FSharpList<SyntaxTrivia>.Cons(newEOL, state) : state;
                        FSharpList<SyntaxTrivia> users3;
                        // When the first EOL was kept and users also starts with an EOL, that
                        // users EOL is consumed so the same line break is not emitted twice; if
                        // the EOL was not kept, users stays untouched.
                        if ((users.TailOrNull != null)
                            && users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia && canKeep)
                        {
                            users3 = users.TailOrNull;
                        }
                        else
                        {
                            users3 = users;
                        }
                        patternInput = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(
                            new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(exists.TailOrNull, users3, newState));
                    }

                    // Exists is exactly [EOL; whitespace]. The step is delegated to TriviaEolStep
                    // with the current lists, and a null result lets the later checks and the
                    // fallback handle the input.
                    if (patternInput == null
                        && (exists.TailOrNull != null)
                        && (exists.TailOrNull.TailOrNull != null)
                        && (exists.TailOrNull.TailOrNull.TailOrNull == null)
                        && exists.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia
                        && exists.TailOrNull.HeadOrDefault.Kind() == SyntaxKind.WhitespaceTrivia)
                    {
                        var newEOL = exists.HeadOrDefault;
                        var ws = exists.TailOrNull.HeadOrDefault;
                        patternInput = new TriviaEolStep(general, kinds, users, state, ws, newEOL).Invoke(null);
                    }

                    // Exists is a single whitespace trivia. If users is exactly one EOL, the step
                    // goes through getState. If users starts with an EOL followed by more trivia,
                    // that EOL moves to state. If the users head is anything else, patternInput
                    // stays null.
                    if (patternInput == null
                        && (exists.TailOrNull != null)
                        && (exists.TailOrNull.TailOrNull == null)
                        && exists.HeadOrDefault.Kind() == SyntaxKind.WhitespaceTrivia)
                    {
                        var ws = exists.HeadOrDefault;
                        if (users.TailOrNull != null)
                        {
                            if ((users.TailOrNull.TailOrNull == null)
                                && users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia)
                            {
                                var eol = users.HeadOrDefault;
                                // ws is consed in front of eol, so with a newest-first state the
                                // EOL comes before the whitespace in output order.
                                patternInput = getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(
                                    FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)));
                            }
                            else if (users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia)
                            {
                                var eol = users.HeadOrDefault;
                                var users3 = users.TailOrNull;
                                // Exists becomes a fresh one-element list with the same
                                // whitespace, so the next round meets this branch again against
                                // the remaining users.
                                patternInput = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(
                                    new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(
                                        FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Empty),
                                        users3,
                                        FSharpList<SyntaxTrivia>.Cons(eol, state)));
                            }
                        }
                        else
                        {
                            // With users empty, only the whitespace is added to state.
                            patternInput = getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(
                                FSharpList<SyntaxTrivia>.Cons(ws, state));
                        }
                    }

                    // Exists is empty, so users' leading EOLs move to state one per iteration,
                    // with the last lone EOL going through getState. For example, users [eol1;
                    // eol2] gives ([], [eol2], eol1::state), then getState(eol2::eol1::state).
                    if (patternInput == null && (exists.TailOrNull == null))
                    {
                        if ((users.TailOrNull != null)
                            && (users.TailOrNull.TailOrNull == null)
                            && users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia)
                        {
                            var eol = users.HeadOrDefault;
                            patternInput = getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(
                                FSharpList<SyntaxTrivia>.Cons(eol, state));
                        }
                        else if ((users.TailOrNull != null)
                                 && users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia)
                        {
                            var eol = users.HeadOrDefault;
                            var users3 = users.TailOrNull;
                            patternInput = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(
                                new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(
                                    FSharpList<SyntaxTrivia>.Empty,
                                    users3,
                                    FSharpList<SyntaxTrivia>.Cons(eol, state)));
                        }
                    }

                    // Rebinding the parameters and continuing stands in for a tail call.
                    if (patternInput != null)
                    {
                        exists = patternInput.Value.Item1;
                        users = patternInput.Value.Item2;
                        state = patternInput.Value.Item3;
                        continue;
                    }

                    // Fallback when no pattern applied: with users empty, everything is already in
                    // state.
                    if (users.TailOrNull == null)
                    {
                        return state;
                    }
                    if (exists.TailOrNull == null)
                    {
                        // Reversing users before appending keeps the newest-first order, so users
                        // [a; b] with state s yields b::a::s.
                        return ListModule.Append(ListModule.Reverse(users), state);
                    }
                    // Otherwise the users head goes to state and both lists step by one, dropping
                    // the exists head. For example, exists [ws] and users [a; b], with a not an
                    // EOL, give state a::s, users [b] and exists []; the next round then returns
                    // b::a::s.
                    state = FSharpList<SyntaxTrivia>.Cons(users.HeadOrDefault, state);
                    users = users.TailOrNull;
                    exists = exists.TailOrNull;
                }
            }
        }

        [Serializable]
        internal sealed class TriviaStartTagger2<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>>
        {
            internal TriviaStartTagger2()
            {
            }

            /// <summary>
            /// Fold step that prepends the item paired with TriviaStart. Folding [x; y] from result
            /// r gives (y, TriviaStart)::(x, TriviaStart)::r, so the order is reversed like the
            /// accumulator.
            /// </summary>
            public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaStart), state);
            }
        }

        [Serializable]
        internal sealed class TriviaStartEndTagger2<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>>
        {
            internal TriviaStartEndTagger2()
            {
            }

            /// <summary>
            /// Same prepending fold step as TriviaStartTagger2, tagging with TriviaStartEnd.
            /// </summary>
            public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaStartEnd), state);
            }
        }

        [Serializable]
        internal sealed class TriviaMiddleTagger2<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>>
        {
            internal TriviaMiddleTagger2()
            {
            }

            /// <summary>
            /// Same prepending fold step, tagging with TriviaMiddle.
            /// </summary>
            public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaMiddle), state);
            }
        }

        [Serializable]
        internal sealed class TriviaEndTagger2<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>>
        {
            internal TriviaEndTagger2()
            {
            }

            /// <summary>
            /// Same prepending fold step, tagging with TriviaEnd.
            /// </summary>
            public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaEnd), state);
            }
        }

        /// <summary>
        /// Generic function value whose Specialize&lt;T&gt; returns a transition closure for
        /// element type T, so one selector serves lists of any item type.
        /// </summary>
        [Serializable]
        internal sealed class AfterEolSelector : FSharpTypeFunc
        {
            internal AfterEolSelector()
            {
            }

            public override object Specialize<T>()
            {
                return new TriviaStateTransition12<T>(this);
            }
        }

        [Serializable]
        internal sealed class TriviaStateTransition12<T> : OptimizedClosures.FSharpFunc<TriviaKind, TriviaKind, FSharpList<T>, FSharpList<Tuple<T, TriviaKind>>, Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>>
        {
            /// <summary>
            /// Reference to the selector that created this closure.
            /// </summary>
            public AfterEolSelector TransitionFunc;

            internal TriviaStateTransition12(AfterEolSelector transitionFunc)
            {
                TransitionFunc = transitionFunc;
            }

            /// <summary>
            /// Returns the next state together with the updated result. From TriviaStartEnd, moving
            /// to Middle tags the run as TriviaStart, while moving to End tags it TriviaStartEnd.
            /// From TriviaMiddle, moving to Middle or End tags it with that new kind. For example,
            /// (TriviaStartEnd, TriviaMiddle, [x; y], r) gives (TriviaMiddle, (y, TriviaStart)::(x,
            /// TriviaStart)::r).
            /// </summary>
            public override Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>> Invoke(TriviaKind currentState, TriviaKind newState, FSharpList<T> trivia, FSharpList<Tuple<T, TriviaKind>> result)
            {
                if (currentState.IsTriviaStartEnd)
                {
                    if (newState.IsTriviaMiddle)
                    {
                        return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(TriviaKind.TriviaMiddle,
                            ListModule.Fold<T, FSharpList<Tuple<T, TriviaKind>>>(new TriviaStartTagger2<T>(), result, trivia));
                    }
                    if (newState.IsTriviaEnd)
                    {
                        return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(TriviaKind.TriviaEnd,
                            ListModule.Fold<T, FSharpList<Tuple<T, TriviaKind>>>(new TriviaStartEndTagger2<T>(), result, trivia));
                    }
                }
                else if (currentState.IsTriviaMiddle)
                {
                    if (newState.IsTriviaMiddle)
                    {
                        return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(TriviaKind.TriviaMiddle,
                            ListModule.Fold<T, FSharpList<Tuple<T, TriviaKind>>>(new TriviaMiddleTagger2<T>(), result, trivia));
                    }
                    if (newState.IsTriviaEnd)
                    {
                        return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(TriviaKind.TriviaEnd,
                            ListModule.Fold<T, FSharpList<Tuple<T, TriviaKind>>>(new TriviaEndTagger2<T>(), result, trivia));
                    }
                }
                // Any other pair, including a current TriviaEnd, adopts newState and returns
                // result unchanged, so the trivia passed in this call are not added.
                return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(newState, result);
            }
        }

        [Serializable]
        internal sealed partial class AfterEolMapper : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>>
        {
            /// <summary>
            /// Type function; calling Specialize&lt;T&gt; on it yields the concrete closure for the
            /// element type needed.
            /// </summary>
            public FSharpTypeFunc changeTriviaKindState;

            internal AfterEolMapper(FSharpTypeFunc changeTriviaKindState)
            {
                this.changeTriviaKindState = changeTriviaKindState;
            }
        }
    }
}
