/*
 * Adjusts the blank-line trivia attached to a syntax node in two ways: one rewrites the trivia
 * list around region directives using the around and within counts of FullBlankLinesOptions, and
 * the other trims blank lines against the keep-maximum settings of KeepTriviaOptions.
 * getCorrectedWithRegions decides whether the region path runs, and correctExistWithRegions
 * assembles the F# closures and walks the trivia list with them. removeBlankLines2 and
 * removeBlankLines share a two-pass shape: first tag each trivia with a TriviaKind and record the
 * tags in a dictionary, then filter the list using that dictionary. F# lists are immutable, so
 * each result is a new list returned inside a tuple.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using DevExpress.CodeAnalysis.CSharp;

using DevExpress.SolriNex.Foundation;

namespace DevExpress.SolriNex.Formatting.Core {

    public static partial class FormattingTrivia {

        /// <summary>
        /// Builds a chain of F# closures from the options, seeds a walker state from empty lists,
        /// runs the walker over exist once, and returns the walker's second and third result lists
        /// as a pair.
        /// </summary>
        public static Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> correctExistWithRegions(FormattingTrivia.KeepTriviaOptions general, FSharpList<SyntaxTrivia> exist, FullBlankLinesOptions blankLines) {
            // Within and around counts are read once here and captured by every closure built
            // below.
            int withinCount = blankLines.withinCount;
            int aroundCount = blankLines.aroundCount;
            FSharpFunc<int, FSharpList<SyntaxTrivia>> paddingY = new EndOfLineListFactory();
            FSharpTypeFunc triviaTypeFunc = new PredicateListSpecializer();
            FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> dirOptToTrivia;
            FSharpFunc<SyntaxTrivia, FSharpList<SyntaxTrivia>> triviaToList = new SelectTrivia(triviaTypeFunc);
            FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<FSharpList<SyntaxTrivia>>> optionToList = new MapSeparatorTrivia(triviaToList);
            FSharpFunc<FSharpOption<FSharpList<SyntaxTrivia>>, FSharpList<SyntaxTrivia>> listOrDefault;
            FSharpList<SyntaxTrivia> nopTrivia = FSharpList<SyntaxTrivia>.Empty;
            listOrDefault = new DefaultTriviaList(nopTrivia);
            dirOptToTrivia = new TriviaOptionPipeline(optionToList, listOrDefault);
            int maxMid;
            // maxMid takes the larger of the two counts, so with aroundCount 2 and withinCount 1
            // it becomes 2.
            if (aroundCount >= withinCount) {
                maxMid = aroundCount;
            }
             else {
                maxMid = withinCount;
            }
            int midPaddingRestoreOpenY = maxMid;
            int maxOpen;
            if (withinCount >= withinCount) {
                maxOpen = withinCount;
            }
             else {
                maxOpen = withinCount;
            }
            int openPaddingRestoreOpenY = maxOpen;
            int maxClose;
            if (aroundCount >= aroundCount) {
                maxClose = aroundCount;
            }
             else {
                maxClose = aroundCount;
            }
            int closePaddingRestoreOpenY = maxClose;
            int maxPadding;
            // paddingOpenY is also the larger of the two counts, so with aroundCount 0 and
            // withinCount 3 it becomes 3.
            if (aroundCount >= withinCount) {
                maxPadding = aroundCount;
            }
             else {
                maxPadding = withinCount;
            }
            int paddingOpenY = maxPadding;
            FSharpTypeFunc stateFactory = new FunctionSpecializer();
            FSharpTypeFunc regionCounts = new RegionTypeSpecializer();
            // regionCounts is specialised to int and applied to two arguments at once through
            // InvokeFast; the closing variant receives (aroundCount, withinCount).
            FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> closeFullBlankLines = FSharpFunc<int, int>.InvokeFast((FSharpFunc<int, FSharpFunc<int, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>>>)regionCounts.Specialize<int>(), aroundCount, withinCount);
            // The opening variant receives the same two counts in the opposite order,
            // (withinCount, aroundCount), so one curried function serves both directive
            // directions.
            FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> openFullBlankLines = FSharpFunc<int, int>.InvokeFast((FSharpFunc<int, FSharpFunc<int, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>>>)regionCounts.Specialize<int>(), withinCount, aroundCount);
            // The fallback selector takes two optional trivia and captures both raw counts
            // together with the four padding values derived above.
            FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> defaultFullBlankLines = new SeparatorOffsetSelector(withinCount, aroundCount, triviaTypeFunc, midPaddingRestoreOpenY, openPaddingRestoreOpenY, closePaddingRestoreOpenY, paddingOpenY);
            FSharpTypeFunc listTypeFunc = new FilterNotContainsFactory();
            // TriviaRules bundles every closure built above into one generic function; the walker
            // obtained from it below carries all of these settings.
            FSharpTypeFunc refineDirectiveState = new TriviaRules(general, paddingY, triviaTypeFunc, dirOptToTrivia, stateFactory, closeFullBlankLines, openFullBlankLines, defaultFullBlankLines, listTypeFunc);
            FSharpList<SyntaxTrivia> pendingTrivia = FSharpList<SyntaxTrivia>.Empty;
            FSharpList<SyntaxTrivia> corrected = FSharpList<SyntaxTrivia>.Empty;
            // The state factory is specialised five times before the two empty lists are applied,
            // producing a four-part initial state of directive state, two lists and a pending
            // triple.
            Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> initialState = FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast((FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>>)((FSharpTypeFunc)((FSharpTypeFunc)((FSharpTypeFunc)((FSharpTypeFunc)stateFactory.Specialize<FSharpList<SyntaxTrivia>>()).Specialize<FSharpList<SyntaxTrivia>>()).Specialize<SyntaxTrivia>()).Specialize<SyntaxTrivia>()).Specialize<SyntaxTrivia>(), pendingTrivia, corrected);
            DirectiveWalkerState dir = initialState.Item1;
            FSharpList<SyntaxTrivia> cmt = initialState.Item2;
            FSharpList<SyntaxTrivia> buffer = initialState.Item3;
            Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> pending = initialState.Item4;
            FSharpList<SyntaxTrivia> doc = exist;
            // All three remaining type parameters of the rule set are fixed to object, so only the
            // fourth element of the walker's result is typed with object lists.
            var walker = (FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<DirectiveWalkerState, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>, Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<object>, FSharpOption<object>, FSharpList<object>>>>>>>>)((FSharpTypeFunc)((FSharpTypeFunc)refineDirectiveState.Specialize<object>()).Specialize<object>()).Specialize<object>();
            // The trivia list and the four parts of the initial state are passed in one InvokeFast
            // call; only the second and third items of the result are read afterwards.
            Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<object>, FSharpOption<object>, FSharpList<object>>> acc = FSharpFunc<FSharpList<SyntaxTrivia>, DirectiveWalkerState>.InvokeFast(walker, doc, dir, cmt, buffer, pending);
            pendingTrivia = acc.Item3;
            cmt = acc.Item2;
            // The pair returned is the walker's second item followed by its third.
            return new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(cmt, pendingTrivia);
        }
        /// <summary>
        /// Runs the region correction only when the predicate finds a match in existTrivia and the
        /// context carries region options; otherwise it returns the list untouched.
        /// </summary>
        public static Tuple<bool, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getCorrectedWithRegions(FormattingContext context, FormattingTrivia.KeepTriviaOptions keepOpts, FSharpList<SyntaxTrivia> existTrivia) {
            bool trivExistingNeedsCorrection = ListModule.Exists<SyntaxTrivia>(new IsWhitespaceTrivia(), existTrivia);
            FSharpOption<FullBlankLinesOptions> regionOptions = context.RegionOptions;
            // An F# None option is null at runtime, so this null test means no region settings
            // were configured.
            if (trivExistingNeedsCorrection && regionOptions != null) {
                FSharpFunc<Unit, Tuple<bool, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> correct = new FullBlankLinesTriviaFunc(keepOpts, existTrivia, regionOptions);
                // The closure takes unit, so null is passed as its argument; its tuple is returned
                // unchanged.
                return correct.Invoke(null);
            }
             else {
                // The untouched result reports false, keeps the original list and removes nothing.
                Tuple<bool, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> unchanged = new Tuple<bool, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(false, existTrivia, FSharpList<SyntaxTrivia>.Empty);
                return unchanged;
            }

        }
        /// <summary>
        /// Tags every trivia with a kind, stores the tags in a dictionary, then filters exists
        /// against opts and that dictionary, returning the filtered list in input order.
        /// </summary>
        public static FSharpList<SyntaxTrivia> removeBlankLines2(FSharpList<SyntaxTrivia> exists, FormattingTrivia.KeepTriviaOptions opts) {
            FSharpTypeFunc kindTypeFunc = new TriviaKindTypeFunc();
            FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>> kindMapper = new TriviaKindMapper(kindTypeFunc);
            // The kind pass starts from TriviaStartEnd with two empty accumulators, and its output
            // is reversed before use.
            FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> kindedTrivia = ListModule.Reverse(FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind>.InvokeFast(kindMapper, exists, SyntaxUtils.TriviaKind.TriviaStartEnd, FSharpList<SyntaxTrivia>.Empty, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>.Empty));
            var trivPairKind = new Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind>();
            // The mapped list is not kept; trivPairKind, handed to the resolver here and to the
            // filter below, is what connects the two passes.
            ListModule.Map<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>(new TriviaKindResolver(trivPairKind), kindedTrivia);
            FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> blankLineFilter = new BlankLineFilter(opts, trivPairKind);
            // The filter starts from an empty accumulator, and its output is reversed before being
            // returned.
            return ListModule.Reverse(FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast(blankLineFilter, exists, FSharpList<SyntaxTrivia>.Empty));
        }
        /// <summary>
        /// Trims blank lines within the keep limits and reports whether anything was dropped,
        /// appending the dropped trivia to those already removed.
        /// </summary>
        public static Tuple<bool, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> removeBlankLines(FormattingTrivia.KeepTriviaOptions keepOpts, bool needsCorrection, FSharpList<SyntaxTrivia> existTrivia, FSharpList<SyntaxTrivia> removedTrivia) {
            Tuple<bool, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> unchanged = new Tuple<bool, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(needsCorrection, existTrivia, removedTrivia);
            FSharpOption<int> maxLinesDeclarations = keepOpts.KeepMaxLinesDeclarations2;
            FSharpOption<int> maxLinesCode = keepOpts.KeepMaxLinesCode2;
            // With neither limit set, the incoming flag and lists come back as they are.
            if (maxLinesDeclarations == null && maxLinesCode == null) {
                return unchanged;
            }
            FSharpTypeFunc kindTypeFunc = new TriviaKindSpecializer();
            FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>> kindFolder = new TriviaKindFolder(kindTypeFunc);
            // This kind pass also starts from TriviaStartEnd with empty accumulators.
            FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> kindedTrivia = ListModule.Reverse(FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind>.InvokeFast(kindFolder, existTrivia, SyntaxUtils.TriviaKind.TriviaStartEnd, FSharpList<SyntaxTrivia>.Empty, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>.Empty));
            var trivPairKind = new Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind>();
            ListModule.Map<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>(new TriviaKindResolver(trivPairKind), kindedTrivia);
            FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> triviaFolder = new TriviaFolder(keepOpts, trivPairKind);
            FSharpList<SyntaxTrivia> keptTrivia = ListModule.Reverse(FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast(triviaFolder, existTrivia, FSharpList<SyntaxTrivia>.Empty));
            // droppedTrivia is computed before the length check, so it is built even when nothing
            // was removed.
            FSharpList<SyntaxTrivia> droppedTrivia = filterNotContains<SyntaxTrivia>(existTrivia, keptTrivia);
            // A change is detected by list length alone; with five trivia in and three kept, the
            // result is true, the three kept, and removedTrivia with the two dropped appended.
            if (keptTrivia.Length != existTrivia.Length) {
                return new Tuple<bool, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(true, keptTrivia, ListModule.Append(removedTrivia, droppedTrivia));
            }
            // When the lengths match, the original tuple is returned, including an incoming
            // needsCorrection of true.
            return unchanged;
        }
    }
}
