/*
 * Trims blank lines and trivia around directives. A closure built from a trivia list and
 * blank-line options runs a directive walker over that list when invoked and returns two resulting
 * trivia lists. Generic accumulators tag each trivia item with a position kind (start, start-end,
 * middle or end) and push it onto a result list. A transition function picks which accumulator to
 * use from the current and requested kinds and returns the new state with the extended list. A
 * specializer makes that transition function for any element type, and a classifier keeps such a
 * type function for changing state.
 */
using Microsoft.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;

namespace DevExpress.SolriNex.Formatting.Core {
    public static partial class FormattingTrivia {
        [Serializable]
        internal sealed class BlankLineRegionTrimmer : FSharpFunc<Unit, Tuple<bool, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> {
            /// <summary>
            /// Passed unchanged to the directive walker.
            /// </summary>
            public KeepTriviaOptions keepOpts;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> Trivia;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<FullBlankLinesOptions> BlankLineOptions;

            [DebuggerNonUserCode]
            internal BlankLineRegionTrimmer(KeepTriviaOptions keepOpts, FSharpList<SyntaxTrivia> trivia, FSharpOption<FullBlankLinesOptions> blankLineOptions) {
                this.keepOpts = keepOpts;
                this.Trivia = trivia;
                this.BlankLineOptions = blankLineOptions;
            }

            /// <summary>
            /// Derives per-kind limits from the two counts in the options and wires helper closures
            /// into a directive walker. It then starts the walker from an empty initial state and
            /// keeps only the second and third items of the walker's result.
            /// </summary>
            public override Tuple<bool, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> Invoke(Unit unitVar) {
                FSharpOption<FullBlankLinesOptions> option = BlankLineOptions;
                FullBlankLinesOptions options = option.Value;
                Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> lists;
                // The within and around counts feed every limit and count closure below.
                int withinCount = options.withinCount;
                int aroundCount = options.aroundCount;
                FSharpFunc<int, FSharpList<SyntaxTrivia>> endOfLines = new EndOfLineListFactory();
                FSharpTypeFunc predicates = new PredicateListSpecializer();
                FSharpFunc<SyntaxTrivia, FSharpList<SyntaxTrivia>> filter = new TriviaFilter(predicates);
                FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<FSharpList<SyntaxTrivia>>> optionMapper = new OptionalTriviaListMapper(filter);
                FSharpList<SyntaxTrivia> emptyList = FSharpList<SyntaxTrivia>.Empty;
                FSharpFunc<FSharpOption<FSharpList<SyntaxTrivia>>, FSharpList<SyntaxTrivia>> fallback = new FallbackTriviaList(emptyList);
                FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> triviaMapper = new ComposedTriviaMapper(optionMapper, fallback);
                // Takes the larger of the two counts. With around 1 and within 2, startMax is 2.
                int startMax = (aroundCount < withinCount) ? withinCount : aroundCount;
                int withinMax = (withinCount < withinCount) ? withinCount : withinCount;
                int aroundMax = (aroundCount < aroundCount) ? aroundCount : aroundCount;
                // Computed the same way as startMax, so it also holds the larger count.
                int endMax = (aroundCount < withinCount) ? withinCount : aroundCount;
                FSharpTypeFunc identity = new IdentityTypeFunc();
                FSharpTypeFunc intOption = new IntOptionTypeFunc();
                // Specializes the same int-option type function as endCount, but gives it
                // aroundCount first and withinCount second.
                FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> startCount = FSharpFunc<int, int>.InvokeFast<FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>>(
                    (FSharpFunc<int, FSharpFunc<int, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>>>)intOption.Specialize<int>(), aroundCount, withinCount);
                // Same function as startCount with the two counts swapped (within, around), so the
                // start and end sides get mirrored arguments.
                FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> endCount = FSharpFunc<int, int>.InvokeFast<FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>>(
                    (FSharpFunc<int, FSharpFunc<int, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>>>)intOption.Specialize<int>(), withinCount, aroundCount);
                // Gets the raw counts, the shared predicates and all four limits, so its bounds
                // use the same values as the rest of the walk.
                FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> boundsFunc = new BlankLineBoundsFunc(withinCount, aroundCount, predicates, startMax, withinMax, aroundMax, endMax);
                FSharpTypeFunc all = new AllTypeFunc();
                // The walker captures every helper built above. Building them in this order is
                // required because later closures take earlier ones as constructor arguments.
                FSharpTypeFunc walker = new DirectiveTriviaWalker(keepOpts, endOfLines, predicates, triviaMapper, identity, startCount, endCount, boundsFunc, all);
                // Specializes the identity type function five times, to two list types and three
                // trivia types, to get a function from two trivia lists to the walker's four-part
                // state.
                var initialStateFunc = (FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>>)
                    ((FSharpTypeFunc)((FSharpTypeFunc)((FSharpTypeFunc)((FSharpTypeFunc)identity.Specialize<FSharpList<SyntaxTrivia>>()).Specialize<FSharpList<SyntaxTrivia>>()).Specialize<SyntaxTrivia>()).Specialize<SyntaxTrivia>()).Specialize<SyntaxTrivia>();
                // Builds the starting state from two empty lists. Its four items become the last
                // four arguments of the walk.
                var initialState = FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast(initialStateFunc, FSharpList<SyntaxTrivia>.Empty, FSharpList<SyntaxTrivia>.Empty);
                // The walker is specialized to object three times, so the fourth item of its
                // result holds object lists. Invoke never reads that item.
                var walk = (FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<DirectiveWalkerState, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>, Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<object>, FSharpOption<object>, FSharpList<object>>>>>>>>)
                    ((FSharpTypeFunc)((FSharpTypeFunc)walker.Specialize<object>()).Specialize<object>()).Specialize<object>();
                // The walk gets the trivia first and then the four parts of the initial state.
                var walked = FSharpFunc<FSharpList<SyntaxTrivia>, DirectiveWalkerState>.InvokeFast(walk, Trivia, initialState.Item1, initialState.Item2, initialState.Item3, initialState.Item4);
                lists = new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(walked.Item2, walked.Item3);
                // The flag is always true here. The two lists are the walker's second and third
                // results, in that order.
                return new Tuple<bool, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(true, lists.Item1, lists.Item2);
            }
        }

        [Serializable]
        internal sealed class TriviaStartAccumulator<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal TriviaStartAccumulator() {
            }

            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T item) {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(Tuple.Create(item, SyntaxUtils.TriviaKind.TriviaStart), state);
            }
        }

        [Serializable]
        internal sealed class TriviaStartEndAccumulator<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal TriviaStartEndAccumulator() {
            }

            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T item) {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(Tuple.Create(item, SyntaxUtils.TriviaKind.TriviaStartEnd), state);
            }
        }

        [Serializable]
        internal sealed class TriviaMiddleAccumulator<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal TriviaMiddleAccumulator() {
            }

            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T item) {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(Tuple.Create(item, SyntaxUtils.TriviaKind.TriviaMiddle), state);
            }
        }

        [Serializable]
        internal sealed class TriviaEndAccumulator<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal TriviaEndAccumulator() {
            }

            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T item) {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(Tuple.Create(item, SyntaxUtils.TriviaKind.TriviaEnd), state);
            }
        }

        [Serializable]
        internal sealed class TriviaTransitionSpecializer : FSharpTypeFunc {
            [DebuggerNonUserCode]
            internal TriviaTransitionSpecializer() {
            }

            [DebuggerNonUserCode]
            public override object Specialize<T>() {
                // Passes itself to the new transition, which keeps it in the Specializer field.
                return new TriviaStateTransition7<T>(this);
            }
        }

        [Serializable]
        internal sealed class TriviaStateTransition7<T> : OptimizedClosures.FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind, FSharpList<T>, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public TriviaTransitionSpecializer Specializer;

            [DebuggerNonUserCode]
            internal TriviaStateTransition7(TriviaTransitionSpecializer specializer) {
                Specializer = specializer;
            }

            /// <summary>
            /// Only two current kinds tag anything. From Middle, a Middle request tags the items
            /// Middle and an End request tags them End. From StartEnd, a Middle request tags them
            /// Start and an End request tags them StartEnd. For example, current StartEnd,
            /// requested Middle, trivia [a; b] and result [] gives (Middle, [(b, Start); (a,
            /// Start)]).
            /// </summary>
            public override Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> Invoke(SyntaxUtils.TriviaKind currentState, SyntaxUtils.TriviaKind newState, FSharpList<T> trivia, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> result) {
                switch (currentState.Tag) {
                    case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                        switch (newState.Tag) {
                            case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                                return Tuple.Create(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new TriviaMiddleAccumulator<T>(), result, trivia));
                            case SyntaxUtils.TriviaKind.Tags.TriviaEnd:
                                return Tuple.Create(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new TriviaEndAccumulator<T>(), result, trivia));
                        }
                        break;
                    case SyntaxUtils.TriviaKind.Tags.TriviaStartEnd:
                        switch (newState.Tag) {
                            case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                                return Tuple.Create(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new TriviaStartAccumulator<T>(), result, trivia));
                            case SyntaxUtils.TriviaKind.Tags.TriviaEnd:
                                return Tuple.Create(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new TriviaStartEndAccumulator<T>(), result, trivia));
                        }
                        break;
                }
                // Every other pair of kinds falls through to here. The state becomes the requested
                // kind, the result list is returned unchanged and the trivia items are not added.
                return Tuple.Create(newState, result);
            }
        }

        [Serializable]
        internal sealed partial class TriviaKindClassifier : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpTypeFunc changeTriviaKindState;

            [DebuggerNonUserCode]
            internal TriviaKindClassifier(FSharpTypeFunc changeTriviaKindState) {
                this.changeTriviaKindState = changeTriviaKindState;
            }
        }
    }
}
