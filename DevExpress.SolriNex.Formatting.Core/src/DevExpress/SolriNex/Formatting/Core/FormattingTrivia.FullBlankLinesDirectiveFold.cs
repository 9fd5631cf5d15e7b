/*
 * Splits a trivia list into runs around anchor trivia, which are items that ruleSet.isTrivia
 * accepts when given predicates for whitespace, end-of-line and comment trivia. Every other item
 * is collected into the run before the first anchor or the run after the latest anchor. When an
 * anchor is reached, that run is trimmed to the line-break count the rule set chooses, using kind
 * maps and keep-options filters. Runs and separators are joined into one formatted list, and each
 * trimmed run also updates an accumulated list through getNewRemovedEols. The rule set's
 * defaultValue turns the two final lists into the result tuple.
 */
using System;
using System.Collections.Generic;
using Microsoft.CodeAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using TriviaList = Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>;
using TriviaOption = Microsoft.FSharp.Core.FSharpOption<Microsoft.CodeAnalysis.SyntaxTrivia>;
using KindedTrivia = System.Tuple<Microsoft.CodeAnalysis.SyntaxTrivia, SyntaxUtils.TriviaKind>;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        internal sealed partial class DirectiveFolder<a, b, c> : OptimizedClosures.FSharpFunc<TriviaList, DirectiveWalkerState, TriviaList, TriviaList, Tuple<TriviaList, TriviaOption, TriviaList>, Tuple<DirectiveWalkerState, TriviaList, TriviaList, Tuple<FSharpList<a>, FSharpOption<b>, FSharpList<c>>>>
        {
            /// <summary>
            /// The loop stands in for recursion on the tail: the parameters are reassigned on every
            /// pass and are the only state carried forward. tupledArg0 records whether an anchor
            /// has been seen. tupledArg1 holds finished output, and tupledArg2 holds the
            /// removed-EOL accumulation. tupledArg3 holds the pending run, the last anchor and the
            /// items gathered since that anchor.
            /// </summary>
            public override Tuple<DirectiveWalkerState, TriviaList, TriviaList, Tuple<FSharpList<a>, FSharpOption<b>, FSharpList<c>>> Invoke(TriviaList trivia, DirectiveWalkerState tupledArg0, TriviaList tupledArg1, TriviaList tupledArg2, Tuple<TriviaList, TriviaOption, TriviaList> tupledArg3)
            {
                // Every predicate, count, separator and filter used below comes from this one rule
                // set.
                var ruleSet = ruleSetFactory.ruleSetHolder.gen;
                FSharpOption<SyntaxTrivia> formatNextItem = tupledArg3.Item2;
                FSharpList<SyntaxTrivia> formatted = tupledArg3.Item1;
                FSharpList<SyntaxTrivia> currentList = tupledArg3.Item3;
                // An F# list is empty when TailOrNull is null, so the loop runs once for each
                // element.
                while (trivia.TailOrNull != null)
                {
                    var head = trivia.HeadOrDefault;
                    // Rebuilt on each pass and passed to isTrivia together with the head item.
                    var ignoreTypes = FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsWhitespaceTrivia3(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsEndOfLineTrivia2(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsCommentTrivia(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Empty)));
                    var isTrivia = (FSharpFunc<SyntaxTrivia, FSharpFunc<FSharpList<FSharpFunc<SyntaxTrivia, bool>>, bool>>)ruleSet.isTrivia.Specialize<SyntaxTrivia>();

                    // True marks the head as an anchor that ends the current run. False just adds
                    // the head to a run.
                    if (isTrivia.Invoke(head).Invoke(ignoreTypes))
                    {
                        var restTrivia = trivia.TailOrNull;
                        var item = trivia.HeadOrDefault;
                        // Inside means an earlier anchor exists, so the gathered items lie between
                        // that anchor and this one.
                        if (tupledArg0.Tag == DirectiveWalkerState.Tags.Inside)
                        {
                            // Evaluates isTrivia through the mapper on the previous anchor. If
                            // formatNextItem is None, DefaultArg gives false.
                            var trimBeginingWS = Operators.DefaultArg<bool>(OptionModule.Map<SyntaxTrivia, bool>(new TriviaPredicateMapper(ruleSet.isTrivia), formatNextItem), false);
                            var addAfter = TriviaOption.Some(item);
                            var betweenTrivia = ListModule.Reverse(currentList);
                            // Passes both the previous and the current anchor. A None result
                            // leaves the run unchanged.
                            var betweenCount = FSharpFunc<TriviaOption, TriviaOption>.InvokeFast<FSharpOption<int>>(ruleSet.getBetweenCount, formatNextItem, addAfter);

                            TriviaList insertList;
                            // With no count, the run keeps its original order, because reversing
                            // the consed list restores it.
                            if (betweenCount == null)
                            {
                                insertList = betweenTrivia;
                            }
                            else
                            {
                                var eols = ruleSet.getEOLs.Invoke(betweenCount.Value);
                                var kindMapper = new EolCountMapper(new StartEndKindSelector());
                                // Classifies each item, starting from TriviaStartEnd. The mapper
                                // builds its list in reverse, so Reverse restores document order.
                                var kinds = ListModule.Reverse(FSharpFunc<TriviaList, SyntaxUtils.TriviaKind>.InvokeFast<TriviaList, FSharpList<KindedTrivia>, FSharpList<KindedTrivia>>(kindMapper, betweenTrivia, SyntaxUtils.TriviaKind.TriviaStartEnd, TriviaList.Empty, FSharpList<KindedTrivia>.Empty));
                                var kindsByTrivia = new Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind>();
                                // The mapped list is discarded. The call is made only for what the
                                // recorder does with kindsByTrivia.
                                ListModule.Map<KindedTrivia, SyntaxTrivia>(new SyntaxUtils.TriviaKindRecorder(kindsByTrivia), kinds);
                                var keepFilter = new DirectiveTriviaMerger(ruleSet.keepOpts, trimBeginingWS, kindsByTrivia);
                                // The filter walks the run against the eols list and conses the
                                // items it keeps, so the final Reverse puts them back in order.
                                insertList = ListModule.Reverse(FSharpFunc<TriviaList, TriviaList>.InvokeFast<TriviaList, TriviaList>(keepFilter, betweenTrivia, eols, TriviaList.Empty));
                            }

                            // Commits the run before the previous anchor. The separator chosen for
                            // that anchor goes after it. Example: for [x, D1, y, z, D2], this step
                            // at D2 appends x's trimmed run and then separator(D1).
                            var newFormatted = ListModule.Concat(FSharpList<TriviaList>.Cons(tupledArg1, FSharpList<TriviaList>.Cons(formatted, FSharpList<TriviaList>.Cons(ruleSet.getSeparator.Invoke(formatNextItem), FSharpList<TriviaList>.Empty))));
                            var removedEols = (FSharpFunc<TriviaList, FSharpFunc<TriviaList, FSharpFunc<TriviaList, TriviaList>>>)ruleSet.getNewRemovedEols.Specialize<SyntaxTrivia>();
                            // Passes the run before and after trimming so the accumulated list can
                            // record what the trim changed.
                            var newCurrentValue = FSharpFunc<TriviaList, TriviaList>.InvokeFast<TriviaList, TriviaList>(removedEols, betweenTrivia, insertList, tupledArg2);

                            // The trimmed between-run becomes pending output. The current anchor
                            // becomes the previous one, and a fresh empty run starts.
                            tupledArg3 = new Tuple<TriviaList, TriviaOption, TriviaList>(insertList, addAfter, TriviaList.Empty);
                            tupledArg2 = newCurrentValue;
                            tupledArg1 = newFormatted;
                            tupledArg0 = DirectiveWalkerState.Inside;
                            trivia = restTrivia;
                        }
                        else
                        {
                            // First anchor: the items gathered so far in formatted are the leading
                            // run. Only getBeforeCount of this anchor decides their line breaks.
                            var addBeforeThis = TriviaOption.Some(item);
                            var beforeTrivia = ListModule.Reverse(formatted);
                            // No earlier anchor exists, so the count depends on the current item
                            // alone.
                            var beforeCount = ruleSet.getBeforeCount.Invoke(addBeforeThis);

                            TriviaList insertList;
                            if (beforeCount == null)
                            {
                                insertList = beforeTrivia;
                            }
                            else
                            {
                                var eols = ruleSet.getEOLs.Invoke(beforeCount.Value);
                                var kindMapper = new BeforeKindMapper(new BeforeKindSelector());
                                var kinds = ListModule.Reverse(FSharpFunc<TriviaList, SyntaxUtils.TriviaKind>.InvokeFast<TriviaList, FSharpList<KindedTrivia>, FSharpList<KindedTrivia>>(kindMapper, beforeTrivia, SyntaxUtils.TriviaKind.TriviaStartEnd, TriviaList.Empty, FSharpList<KindedTrivia>.Empty));
                                var kindsByTrivia = new Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind>();
                                ListModule.Map<KindedTrivia, SyntaxTrivia>(new BeforeKindRecorder(kindsByTrivia), kinds);
                                var keepFilter = new BeforeKeepOptionsFilter(ruleSet.keepOpts, kindsByTrivia);
                                insertList = ListModule.Reverse(FSharpFunc<TriviaList, TriviaList>.InvokeFast<TriviaList, TriviaList>(keepFilter, beforeTrivia, eols, TriviaList.Empty));
                            }

                            var removedEols = (FSharpFunc<TriviaList, FSharpFunc<TriviaList, FSharpFunc<TriviaList, TriviaList>>>)ruleSet.getNewRemovedEols.Specialize<SyntaxTrivia>();
                            var newCurrentValue = FSharpFunc<TriviaList, TriviaList>.InvokeFast<TriviaList, TriviaList>(removedEols, beforeTrivia, insertList, tupledArg2);

                            tupledArg3 = new Tuple<TriviaList, TriviaOption, TriviaList>(insertList, addBeforeThis, TriviaList.Empty);
                            tupledArg2 = newCurrentValue;
                            tupledArg0 = DirectiveWalkerState.Inside;
                            trivia = restTrivia;
                        }
                    }
                    else
                    {
                        var restTrivia = trivia.TailOrNull;
                        var item = trivia.HeadOrDefault;
                        Tuple<TriviaList, TriviaList> tuple;
                        // Before the first anchor, items build up in formatted. After it, they
                        // build up in currentList. Both lists are consed, so they hold items in
                        // reverse.
                        if (tupledArg0.Tag == DirectiveWalkerState.Tags.Inside)
                        {
                            tuple = new Tuple<TriviaList, TriviaList>(formatted, TriviaList.Cons(item, currentList));
                        }
                        else
                        {
                            tuple = new Tuple<TriviaList, TriviaList>(TriviaList.Cons(item, formatted), currentList);
                        }
                        // A non-anchor item leaves the last anchor unchanged.
                        tupledArg3 = new Tuple<TriviaList, TriviaOption, TriviaList>(tuple.Item1, formatNextItem, tuple.Item2);
                        trivia = restTrivia;
                    }

                    // Refreshes the locals from tupledArg3 so the next pass and the code after the
                    // loop see the updated run state.
                    formatNextItem = tupledArg3.Item2;
                    formatted = tupledArg3.Item1;
                    currentList = tupledArg3.Item3;
                }

                // Items after the last anchor form the trailing run. If there was no anchor, this
                // is whatever was passed in as tupledArg3.Item3.
                var afterTrivia = ListModule.Reverse(currentList);
                // formatNextItem is None when no anchor was found. getAfterCount then decides from
                // None.
                var afterCount = ruleSet.getAfterCount.Invoke(formatNextItem);
                TriviaList afterList;
                if (afterCount != null)
                {
                    var eols = ruleSet.getEOLs.Invoke(afterCount.Value);
                    var kindMapper = new AfterKindMapper(new AfterKindSelector());
                    var kinds = ListModule.Reverse(FSharpFunc<TriviaList, SyntaxUtils.TriviaKind>.InvokeFast<TriviaList, FSharpList<KindedTrivia>, FSharpList<KindedTrivia>>(kindMapper, afterTrivia, SyntaxUtils.TriviaKind.TriviaStartEnd, TriviaList.Empty, FSharpList<KindedTrivia>.Empty));
                    var kindsByTrivia = new Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind>();
                    ListModule.Map<KindedTrivia, SyntaxTrivia>(new AfterKindRecorder(kindsByTrivia), kinds);
                    var keepFilter = new AfterKeepOptionsFilter(ruleSet.keepOpts, kindsByTrivia);
                    afterList = ListModule.Reverse(FSharpFunc<TriviaList, TriviaList>.InvokeFast<TriviaList, TriviaList>(keepFilter, afterTrivia, eols, TriviaList.Empty));
                }
                else
                {
                    afterList = afterTrivia;
                }

                // Final order: committed output, the pending run, the last anchor's separator,
                // then the trimmed trailing run. For [x, D1, y, z, D2, w], this appends y and z's
                // run, separator(D2) and then w's run.
                var finalFormatted = ListModule.Concat(FSharpList<TriviaList>.Cons(tupledArg1, FSharpList<TriviaList>.Cons(formatted, FSharpList<TriviaList>.Cons(ruleSet.getSeparator.Invoke(formatNextItem), FSharpList<TriviaList>.Cons(afterList, FSharpList<TriviaList>.Empty)))));
                var finalRemovedEols = (FSharpFunc<TriviaList, FSharpFunc<TriviaList, FSharpFunc<TriviaList, TriviaList>>>)ruleSet.getNewRemovedEols.Specialize<SyntaxTrivia>();
                // The trailing trim is folded into the accumulated removed-EOL list in the same
                // way as the earlier runs.
                var finalCurrentValue = FSharpFunc<TriviaList, TriviaList>.InvokeFast<TriviaList, TriviaList>(finalRemovedEols, afterTrivia, afterList, tupledArg2);

                // Specializes the generic defaultValue step by step, for two trivia lists and then
                // a, b and c, until it becomes a two-argument function.
                var defaultValue = (FSharpTypeFunc)ruleSet.defaultValue.Specialize<TriviaList>();
                defaultValue = (FSharpTypeFunc)defaultValue.Specialize<TriviaList>();
                defaultValue = (FSharpTypeFunc)defaultValue.Specialize<a>();
                defaultValue = (FSharpTypeFunc)defaultValue.Specialize<b>();
                var buildResult = (FSharpFunc<TriviaList, FSharpFunc<TriviaList, Tuple<DirectiveWalkerState, TriviaList, TriviaList, Tuple<FSharpList<a>, FSharpOption<b>, FSharpList<c>>>>>)defaultValue.Specialize<c>();
                // Only the formatted list and the accumulated list reach the result. The walker
                // state and the other tuple parts come from defaultValue.
                return FSharpFunc<TriviaList, TriviaList>.InvokeFast(buildResult, finalFormatted, finalCurrentValue);
            }
        }
    }
}
