/*
 * Merges line-break and whitespace trivia for formatting, built on Roslyn syntax trivia and F#
 * core types. EolTriviaFilter walks an existing trivia list alongside user trivia, decides which
 * line breaks and whitespace survive, and pushes its choices onto a state list, newest first. The
 * rest are F# function objects: four taggers that are folded over a trivia list to pair each item
 * with a SyntaxUtils.TriviaKind, and a transition function, built per element type by
 * TriviaTypeFunc, that picks a tagger from the current and next kind. All lists are immutable F#
 * lists, so an empty list shows as a null TailOrNull and results built by consing come out
 * reversed.
 */
using CSharpExtensions = Microsoft.CodeAnalysis.CSharp.CSharpExtensions;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.OptimizedClosures;
using Microsoft.FSharp.Collections;
using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using DevExpress.SolriNex.Foundation;
using System.Collections.Immutable;
using Microsoft.CodeAnalysis.Editing;
using DevExpress.CodeAnalysis.Formatting;
using DevExpress.CodeAnalysis.CSharp.Formatting;
using DevExpress.CodeAnalysis.Utils;
using DevExpress.CodeAnalysis.CSharp;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        internal sealed partial class EolTriviaFilter : FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>
        {
            public override FSharpList<SyntaxTrivia> Invoke(FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state)
            {
                // A loop stands in for recursion. Each pass either applies one rule and restarts
                // with that rule's three lists, or pairs off one user trivia against one existing
                // trivia.
                while (true)
                {
                    // A null step is F# None. Only a rule that sets it to Some restarts the loop.
                    FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> step = null;

                    // Two or more existing line breaks in a row.
                    if (exists.TailOrNull != null && exists.TailOrNull.TailOrNull != null)
                    {
                        SyntaxTrivia first = exists.HeadOrDefault;
                        SyntaxTrivia second = exists.TailOrNull.HeadOrDefault;
                        if (CSharpExtensions.Kind(first) == SyntaxKind.EndOfLineTrivia && CSharpExtensions.Kind(second) == SyntaxKind.EndOfLineTrivia)
                        {
                            // Only the first break of the pair is judged, against the state built
                            // so far and the keepOpts and kinds fields.
                            bool canKeep = FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, first);
                            // A kept break is pushed onto state. A refused one is dropped, but
                            // exists still advances below, so a run of N breaks is judged one
                            // break at a time.
                            FSharpList<SyntaxTrivia> newState = canKeep ? FSharpList<SyntaxTrivia>.Cons(first, state) : state;
                            FSharpList<SyntaxTrivia> newUsers;
                            // A kept existing break stands in for a leading user break, so the two
                            // don't double up. users.TailOrNull != null means users is not empty.
                            if (users.TailOrNull != null && CSharpExtensions.Kind(users.HeadOrDefault) == SyntaxKind.EndOfLineTrivia && canKeep)
                            {
                                newUsers = users.TailOrNull;
                            }
                            else
                            {
                                newUsers = users;
                            }
                            // Only the first existing trivia is removed. The second stays at the
                            // head so the next pass can compare it with whatever follows.
                            step = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(second, exists.TailOrNull.TailOrNull), newUsers, newState));
                        }
                    }

                    // Exactly a line break followed by whitespace.
                    if (step == null && exists.TailOrNull != null && exists.TailOrNull.TailOrNull != null && exists.TailOrNull.TailOrNull.TailOrNull == null)
                    {
                        // Three TailOrNull hops ending in null means exists holds exactly two
                        // items: a break, then whitespace.
                        SyntaxTrivia first = exists.HeadOrDefault;
                        SyntaxTrivia second = exists.TailOrNull.HeadOrDefault;
                        if (CSharpExtensions.Kind(first) == SyntaxKind.EndOfLineTrivia && CSharpExtensions.Kind(second) == SyntaxKind.WhitespaceTrivia)
                        {
                            // The choice is left to EndOfLineKeeper. If it yields None, step stays
                            // null and the later rules and the pairwise step get their turn.
                            FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> keepStep = new FormattingTrivia.EndOfLineKeeper(keepOpts, kinds, users, state, second, first);
                            step = keepStep.Invoke((Unit)null);
                        }
                    }

                    // A single whitespace left in the existing trivia.
                    if (step == null && exists.TailOrNull != null && exists.TailOrNull.TailOrNull == null && CSharpExtensions.Kind(exists.HeadOrDefault) == SyntaxKind.WhitespaceTrivia)
                    {
                        // Reached only when exists holds exactly one item and it is whitespace. If
                        // the user trivia starts with anything but a break, no step is made here.
                        SyntaxTrivia whitespace = exists.HeadOrDefault;
                        if (users.TailOrNull != null)
                        {
                            SyntaxTrivia userTrivia = users.HeadOrDefault;
                            if (CSharpExtensions.Kind(userTrivia) == SyntaxKind.EndOfLineTrivia)
                            {
                                if (users.TailOrNull.TailOrNull == null)
                                {
                                    // For a single user break, the break goes onto state with the
                                    // whitespace above it. getState's result then decides the next
                                    // pass.
                                    step = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(whitespace, FSharpList<SyntaxTrivia>.Cons(userTrivia, state)));
                                }
                                else
                                {
                                    // For more user trivia, the user break moves to state and the
                                    // whitespace stays as the only existing item. Example: exists
                                    // [WS], users [EOL, EOL, X] takes two passes to reach state
                                    // [EOL, EOL], users [X].
                                    step = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(whitespace, FSharpList<SyntaxTrivia>.Empty), users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(userTrivia, state)));
                                }
                            }
                        }
                        else
                        {
                            // With no user trivia left, the whitespace itself is pushed and handed
                            // to getState.
                            step = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(whitespace, state));
                        }
                    }

                    // No existing trivia left, user trivia starts with a line break.
                    if (step == null && exists.TailOrNull == null && users.TailOrNull != null)
                    {
                        SyntaxTrivia userTrivia = users.HeadOrDefault;
                        if (CSharpExtensions.Kind(userTrivia) == SyntaxKind.EndOfLineTrivia)
                        {
                            if (users.TailOrNull.TailOrNull == null)
                            {
                                step = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(userTrivia, state));
                            }
                            else
                            {
                                // Existing trivia stays empty while leading user breaks move to
                                // state one per pass.
                                step = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Empty, users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(userTrivia, state)));
                            }
                        }
                    }

                    if (step != null)
                    {
                        exists = step.Value.Item1;
                        users = step.Value.Item2;
                        state = step.Value.Item3;
                        continue;
                    }

                    // No rule matched. Once users is empty the walk ends, state is returned as
                    // built, and any existing trivia left over is ignored.
                    if (users.TailOrNull == null)
                    {
                        return state;
                    }
                    // No rule matched and exists is empty while users is not, so the leftover user
                    // trivia is added after the loop.
                    if (exists.TailOrNull == null)
                    {
                        break;
                    }
                    // Each existing trivia that no rule handled pays for one user trivia, which is
                    // kept. The existing item itself is discarded and serves only as a position
                    // count.
                    SyntaxTrivia keep = users.HeadOrDefault;
                    state = FSharpList<SyntaxTrivia>.Cons(keep, state);
                    users = users.TailOrNull;
                    exists = exists.TailOrNull;
                }
                // The remaining user trivia is reversed so it stacks onto state in the same
                // newest-first order. Example: exists [WS], users [EOL, EOL, X] ends with X paired
                // off against WS, giving state [X, EOL, EOL].
                return ListModule.Append<SyntaxTrivia>(ListModule.Reverse<SyntaxTrivia>(users), state);
            }
        }

        /// <summary>
        /// A fold callback that conses (t, TriviaStart) onto the accumulator. Folding [a, b] onto r
        /// gives [(b, TriviaStart), (a, TriviaStart), r].
        /// </summary>
        [Serializable]
        internal sealed class TriviaStartTagger<T> : FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            [DebuggerNonUserCode]
            internal TriviaStartTagger()
            {
            }

            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStart), state);
            }
        }

        /// <summary>
        /// Same as TriviaStartTagger, but tags each item TriviaStartEnd.
        /// </summary>
        [Serializable]
        internal sealed class TriviaStartEndTagger<T> : FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            [DebuggerNonUserCode]
            internal TriviaStartEndTagger()
            {
            }

            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStartEnd), state);
            }
        }

        /// <summary>
        /// Same as TriviaStartTagger, but tags each item TriviaMiddle.
        /// </summary>
        [Serializable]
        internal sealed class TriviaMiddleTagger<T> : FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            [DebuggerNonUserCode]
            internal TriviaMiddleTagger()
            {
            }

            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaMiddle), state);
            }
        }

        /// <summary>
        /// Same as TriviaStartTagger, but tags each item TriviaEnd.
        /// </summary>
        [Serializable]
        internal sealed class TriviaEndTagger<T> : FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            [DebuggerNonUserCode]
            internal TriviaEndTagger()
            {
            }

            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaEnd), state);
            }
        }

        /// <summary>
        /// An FSharpTypeFunc lets one value stand for a generic function. Specialize&lt;T&gt;
        /// builds the transition function for T and passes itself in.
        /// </summary>
        [Serializable]
        internal sealed class TriviaTypeFunc : FSharpTypeFunc
        {
            [DebuggerNonUserCode]
            internal TriviaTypeFunc()
            {
            }

            [DebuggerNonUserCode]
            public override object Specialize<T>()
            {
                return new FormattingTrivia.TriviaStateTransition6<T>(this);
            }
        }

        [Serializable]
        internal sealed class TriviaStateTransition6<T> : FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind, FSharpList<T>, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>>
        {
            /// <summary>
            /// Keeps the type function that created this instance.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.TriviaTypeFunc specializer;

            [DebuggerNonUserCode]
            internal TriviaStateTransition6(FormattingTrivia.TriviaTypeFunc specializer)
            {
                this.specializer = specializer;
            }

            /// <summary>
            /// Tags the pending trivia according to the move from currentState to newState, and
            /// returns the next state together with the extended result.
            /// </summary>
            public override Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> Invoke(SyntaxUtils.TriviaKind currentState, SyntaxUtils.TriviaKind newState, FSharpList<T> trivia, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> result)
            {
                switch (currentState.Tag)
                {
                    // From TriviaStartEnd, moving to TriviaMiddle means the pending trivia opened
                    // a run, so it is tagged TriviaStart. Moving to TriviaEnd means it both opens
                    // and closes, so it is tagged TriviaStartEnd. Example: trivia [a], result []
                    // moving to Middle gives (TriviaMiddle, [(a, TriviaStart)]).
                    case SyntaxUtils.TriviaKind.Tags.TriviaStartEnd:
                        switch (newState.Tag)
                        {
                            case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new FormattingTrivia.TriviaStartTagger<T>(), result, trivia));
                            case SyntaxUtils.TriviaKind.Tags.TriviaEnd:
                                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new FormattingTrivia.TriviaStartEndTagger<T>(), result, trivia));
                        }
                        break;
                    // From TriviaMiddle, the pending trivia is tagged TriviaMiddle while the run
                    // continues, or TriviaEnd when it closes.
                    case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                        switch (newState.Tag)
                        {
                            case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new FormattingTrivia.TriviaMiddleTagger<T>(), result, trivia));
                            case SyntaxUtils.TriviaKind.Tags.TriviaEnd:
                                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new FormattingTrivia.TriviaEndTagger<T>(), result, trivia));
                        }
                        break;
                }
                // Every other pair of kinds adopts newState and leaves result as it was, without
                // adding the pending trivia.
                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(newState, result);
            }
        }

        [Serializable]
        internal sealed partial class TriviaKindChanger2 : FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>
        {
            /// <summary>
            /// Holds the type function passed to the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpTypeFunc changeTriviaKindState;

            [DebuggerNonUserCode]
            internal TriviaKindChanger2(FSharpTypeFunc changeTriviaKindState)
            {
                this.changeTriviaKindState = changeTriviaKindState;
            }
        }
    }
}
