/*
 * Splits blank-line trivia around preprocessor regions and groups comment and directive trivia by
 * position, all on immutable F# lists. SplitBlankLineTrivia reads the within and around counts
 * from the blank-line options. It builds the mapper and parser functions and a walker start state,
 * hands them to WalkDirectiveTrivia, and keeps only the two trivia lists that call returns.
 * ClassifyTrivia3 walks a trivia list, gathering items until a comment or directive closes a
 * group. TransitionTriviaState6 then folds each group into the result with a prepender chosen by
 * the old and new state. The Match helpers wrap a matched line as Some of the remaining input, the
 * user list and an extended state list.
 */
using System;
using System.Resources;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TriviaFormatting
{
    internal static partial class TriviaFormatter
    {
        /// <summary>
        /// The first item of the result is always true, and the second and third are the Item2 and
        /// Item3 lists from WalkDirectiveTrivia. The unit argument is not read, and matchValue must
        /// hold a value because its Value is read without a check.
        /// </summary>
        internal static Tuple<bool, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> SplitBlankLineTrivia(DevExpress.SolriNex
            .Formatting.Core.FormattingTrivia.KeepTriviaOptions keepOpts, FSharpList<SyntaxTrivia> x, FSharpOption
            <DevExpress.SolriNex.Formatting.Core.FullBlankLinesOptions> matchValue, Unit unitVar0)
        {
            FSharpOption<DevExpress.SolriNex.Formatting.Core.FullBlankLinesOptions> matchValue_1 = matchValue;
            DevExpress.SolriNex.Formatting.Core.FullBlankLinesOptions option = matchValue_1.Value;
            Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> matchValue_2;
            // withinCount becomes before and aroundCount becomes after; the two CreateRegionMapper
            // calls below take them in opposite orders.
            int before = (option.withinCount);
            int after = (option.aroundCount);
            FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> skipOrTake;
            {
                // skipOrTake pairs a KeepMatchingTrivia with a fallback that yields the empty list
                // held by DefaultTriviaList.
                var emit1846 = new KeepMatchingTrivia();
                FSharpFunc<FSharpOption<FSharpList<SyntaxTrivia>>, FSharpList<SyntaxTrivia>> noResult;
                {
                    FSharpList<SyntaxTrivia> tmp124 = FSharpList<SyntaxTrivia>.Empty;
                    noResult = new DefaultTriviaList(tmp124);
                }

                skipOrTake = new OptionalTriviaMapper(emit1846, noResult);
            }
            // minCounter and max both take the larger of the two counts: with withinCount 1 and
            // aroundCount 2, each is 2.
            int minCounter = (after >= before ? after : before);
            int before2 = (before >= before ? before : before);
            int after2 = (after >= after ? after : after);
            int max = (after >= before) ? after : before;
            // The skip parser gets (after, before) and the take parser gets (before, after), so
            // with counts 1 and 2 they are built from (2, 1) and (1, 2).
            FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> skipParser = CreateRegionMapper(after, before);
            FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> takeParser = CreateRegionMapper(before, after);
            // The walker starts from a state built on two empty lists, and its four parts are
            // passed to WalkDirectiveTrivia one by one.
            Tuple<DevExpress.SolriNex.Formatting.Core.FormattingTrivia.DirectiveWalkerState,
                    FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>,
                    Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>
                >
                walkerStart = CreateWalkerStart<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia, SyntaxTrivia>(
                    FSharpList<SyntaxTrivia>.Empty, FSharpList<SyntaxTrivia>.Empty);
            Tuple<DevExpress.SolriNex.Formatting.Core.FormattingTrivia.DirectiveWalkerState,
                    FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>,
                    Tuple<FSharpList<object>, FSharpOption<object>, FSharpList<object>>
                >
                matchValue_3 = WalkDirectiveTrivia<object, object, object>(keepOpts, before, after, skipOrTake, minCounter,
                    before2, after2, max, skipParser, takeParser, x,
                    walkerStart.Item1,
                    walkerStart.Item2, walkerStart.Item3, walkerStart.Item4);
            // Only the two trivia lists of the walker result are kept; its final
            // DirectiveWalkerState and its fourth item are dropped.
            matchValue_2 = new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(
                matchValue_3.Item2, matchValue_3.Item3);
            return new Tuple<bool, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(true, matchValue_2.Item1, matchValue_2.Item2);
        }

        /// <summary>
        /// Moves from currentState to newState, folding trivia from head to tail into result with a
        /// prepender picked by the pair. Middle to Middle uses TriviaMiddlePrepender, Middle to End
        /// uses TriviaEndPrepender, StartEnd to Middle uses TriviaStartPrepender, and StartEnd to
        /// End uses TriviaStartEndPrepender. Every branch returns newState as the new state.
        /// </summary>
        internal static Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> TransitionTriviaState6<T>(
            SyntaxUtils.TriviaKind currentState, SyntaxUtils.TriviaKind newState, FSharpList<T> trivia, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> result)
        {
            switch (currentState.Tag)
            {
                case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                    switch (newState.Tag)
                    {
                        case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                            return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, Microsoft.FSharp.Collections.ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new TriviaMiddlePrepender<T>(), result, trivia));
                        case SyntaxUtils.TriviaKind.Tags.TriviaEnd:
                            return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, Microsoft.FSharp.Collections.ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new TriviaEndPrepender<T>(), result, trivia));
                    }
                    break;
                case SyntaxUtils.TriviaKind.Tags.TriviaStartEnd:
                    switch (newState.Tag)
                    {
                        case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                            return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, Microsoft.FSharp.Collections.ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new TriviaStartPrepender<T>(), result, trivia));
                        case SyntaxUtils.TriviaKind.Tags.TriviaEnd:
                            return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, Microsoft.FSharp.Collections.ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new TriviaStartEndPrepender<T>(), result, trivia));
                    }
                    break;
            }

            // Any other pair, including a currentState that is neither TriviaMiddle nor
            // TriviaStartEnd, returns newState with result untouched, so the trivia of that group
            // are not added.
            return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(newState, result);
        }

        /// <summary>
        /// Splits trivia into groups that each end at a comment or directive, and returns the
        /// accumulated result. stateList collects pending items newest first, so each group reaches
        /// TransitionTriviaState6 in reverse source order. Example: [ws, eol, comment, ws] starting
        /// from TriviaStartEnd gives the group [comment, eol, ws] via StartEnd to Middle, then [ws]
        /// via Middle to End when the input runs out.
        /// </summary>
        internal static FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> ClassifyTrivia3(
            FSharpList<SyntaxTrivia> exists, SyntaxUtils.TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> result)
        {
            // Each pass rebinds exists, stateList, currentState and result and then continues, in
            // place of a recursive call.
            while (true)
            {
                FSharpList<SyntaxTrivia> matchValue = exists;
                // A null TailOrNull marks the empty list, so HeadOrDefault is read only on a
                // non-empty list.
                if (matchValue.TailOrNull != null)
                {
                    FSharpList<SyntaxTrivia> y_5 = matchValue;
                    SyntaxTrivia y_6 = y_5.HeadOrDefault;
                    bool matchResult;
                    // All four comment kinds, plus the directive kinds listed below, close the
                    // current group.
                    if (y_6.Kind() == SyntaxKind.SingleLineCommentTrivia)
                        matchResult = true;
                    else
                    {
                        if (y_6.Kind() == SyntaxKind.MultiLineCommentTrivia)
                            matchResult = true;
                        else
                        {
                            if (y_6.Kind() == SyntaxKind.SingleLineDocumentationCommentTrivia)
                                matchResult = true;
                            else
                            {
                                if (y_6.Kind() == SyntaxKind.MultiLineDocumentationCommentTrivia)
                                    matchResult = true;
                                else
                                {
                                    switch (y_6.Kind())
                                    {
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
                                            matchResult = true;
                                            break;
                                        default:
                                            matchResult = false;
                                            break;
                                    }
                                }
                            }
                        }
                    }

                    if (matchResult)
                    {
                        FSharpList<SyntaxTrivia> y_7 = matchValue;
                        FSharpList<SyntaxTrivia> ys = y_5.TailOrNull;
                        SyntaxTrivia y_8 = y_7.HeadOrDefault;
                        // The closing comment or directive is consed on before the transition, so
                        // it sits at the head of its group.
                        Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>> patternInput =
                            TransitionTriviaState6(currentState, SyntaxUtils.TriviaKind.TriviaMiddle, Microsoft.FSharp.Collections.FSharpList<SyntaxTrivia>.Cons(y_8, stateList), result);
                        FSharpList<SyntaxTrivia> exists0 = ys;
                        SyntaxUtils.TriviaKind state1 = patternInput.Item1;
                        // Pending items restart from empty, and the state becomes TriviaMiddle,
                        // because the transition always returns the newState it was given.
                        FSharpList<SyntaxTrivia> state2 = FSharpList<SyntaxTrivia>.Empty;
                        FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> result0 = patternInput.Item2;
                        result = result0;
                        stateList = state2;
                        currentState = state1;
                        exists = exists0;
                        continue;
                    }
                }

                // At the end of the input, the remaining pending items go through a transition to
                // TriviaEnd; with nothing pending, the fold runs over an empty list and result
                // comes back unchanged.
                if (matchValue.TailOrNull == null)
                {
                    return TransitionTriviaState6(currentState, SyntaxUtils.TriviaKind.TriviaEnd, stateList, result).Item2;
                }
                else
                {
                    // Any other trivia, such as whitespace or an end of line, is only added to the
                    // pending list, and the state is kept.
                    FSharpList<SyntaxTrivia> y_9 = matchValue;
                    FSharpList<SyntaxTrivia> ys_1 = y_9.TailOrNull;
                    SyntaxTrivia y_10 = y_9.HeadOrDefault;
                    FSharpList<SyntaxTrivia> exists1 = ys_1;
                    SyntaxUtils.TriviaKind state3 = currentState;
                    FSharpList<SyntaxTrivia> stateList0 = Microsoft.FSharp.Collections.FSharpList<SyntaxTrivia>.Cons(y_10, stateList);
                    FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> result1 = result;
                    currentState = state3;
                    stateList = stateList0;
                    result = result1;
                    exists = exists1;
                    continue;
                }

            }
        }

        /// <summary>
        /// Always returns Some of (rest, users, directive :: ws :: eol :: state): eol is consed
        /// first and directive last, so directive ends up at the head. The unit argument is not
        /// read.
        /// </summary>
        internal static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> MatchEolDirective(
            FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, SyntaxTrivia ws, 
            FSharpList<SyntaxTrivia> rest, SyntaxTrivia eol, SyntaxTrivia directive, Unit unitVar0)
        {
            return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(
                new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest,
                    users,
                    FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)))));
        }

        internal static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> MatchDirectiveLine(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, SyntaxTrivia ws,
            FSharpList<SyntaxTrivia> rest, SyntaxTrivia eol, SyntaxTrivia directive, Unit unitVar0)
        {
            // If, elif and region directives go through MatchEolDirective; any other directive
            // kind builds the tuple here, again with rest, users and directive, ws and eol consed
            // onto state, so None is never returned.
            SyntaxKind matchValue_1 = directive.Kind();
            bool matchResult;
            switch (matchValue_1)
            {
                case SyntaxKind.IfDirectiveTrivia:
                case SyntaxKind.ElifDirectiveTrivia:
                    matchResult = true;
                    break;
                case SyntaxKind.RegionDirectiveTrivia:
                    matchResult = true;
                    break;
                default:
                    matchResult = false;
                    break;
            }

            if (matchResult)
            {
                return MatchEolDirective(state, users, ws, rest, eol, directive, null);
            }
            else
            {
                return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(
                    new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest,
                        users,
                        FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)))));
            }
        }

        /// <summary>
        /// Always returns Some of (rest, users, ws :: eol :: state), with ws at the head of the new
        /// state list; the unit argument is not read.
        /// </summary>
        internal static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> MatchWhitespaceEol(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, SyntaxTrivia ws,
            FSharpList<SyntaxTrivia> rest, SyntaxTrivia eol, Unit unitVar0)
        {
            return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(
                new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, users,
                    FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state))));
        }
    }
}
