/*
 * Walks a Roslyn trivia list once and splits it into runs separated by anchor items that
 * rules.isTrivia accepts. Each run's end-of-line content is reformatted using counts from the rule
 * set, and the joined result is returned through rules.defaultValue. Invoke carries four pieces of
 * state between iterations: the walker state, the output built so far, the removed end-of-line
 * list, and a triple holding the pending formatted run, the last anchor and the items seen since
 * that anchor. The run before the first anchor uses the before-count rules, runs between anchors
 * use the between-count rules, and the run after the last anchor uses the after-count rules. Each
 * formatted run is held back until the next anchor or the end of input.
 */
namespace DevExpress.SolriNex.Formatting.Core {
    using System;
    using System.Collections.Generic;
    using Microsoft.CodeAnalysis;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;

public static partial class FormattingTrivia
{
    internal sealed partial class DirectiveWalkClosure<T1, T2, T3> : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>, Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<T1>, FSharpOption<T2>, FSharpList<T3>>>>
    {
        /// <summary>
        /// The parameters are the loop variables, reassigned in place of recursion. A worked trace
        /// starts outside with empty lists and no last anchor, on input [a, X, b, c, Y, d] where X
        /// and Y are anchors. a is consed onto acc, and X formats [a] into f0 and switches to
        /// Inside. b and c build after_right [c, b], then Y formats [b, c] into f1 and emits f0 and
        /// the separator for X. d builds after_right [d], and the end step formats [d] into f2. The
        /// emitted output is the incoming left list, then f0, sep(X), f1, sep(Y), f2.
        /// </summary>
        public override Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<T1>, FSharpOption<T2>, FSharpList<T3>>> Invoke(FSharpList<SyntaxTrivia> trivia, DirectiveWalkerState tupledArg0, FSharpList<SyntaxTrivia> tupledArg1, FSharpList<SyntaxTrivia> tupledArg2, Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> tupledArg3) {
            // The rule set is reached through the specializer's bound collector; every count,
            // end-of-line builder and filter used below comes from it.
            TriviaWalkerFactory<T1, T2> factory = this.Specializer;
            TriviaCollector<T1> collector = factory.ParentBound;
            TriviaRules rules = collector.RuleSet;

            // TailOrNull is null only for the empty F# list, so the loop runs once per element and
            // stops on empty input; every branch reassigns trivia to rest.
            while (trivia.TailOrNull != null)
            {
                FSharpOption<SyntaxTrivia> last = tupledArg3.Item2;
                FSharpList<SyntaxTrivia> acc = tupledArg3.Item1;
                FSharpList<SyntaxTrivia> after_right = tupledArg3.Item3;
                FSharpList<SyntaxTrivia> rest = trivia.TailOrNull;
                SyntaxTrivia h = trivia.HeadOrDefault;
                // The predicate list passed to isTrivia is whitespace, end-of-line, then comment;
                // how it is applied is up to the rule set.
                FSharpList<FSharpFunc<SyntaxTrivia, bool>> tupledArg = FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsWhitespaceTrivia3(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsEndOfLineTrivia2(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsCommentTrivia(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Empty)));
                // Items accepted here are anchors that close the current run; all other items are
                // only buffered in the else branch below.
                if (((FSharpFunc<SyntaxTrivia, FSharpFunc<FSharpList<FSharpFunc<SyntaxTrivia, bool>>, bool>>)rules.isTrivia.Specialize<SyntaxTrivia>()).Invoke(h).Invoke(tupledArg))
                {
                    if (tupledArg0.Tag == DirectiveWalkerState.Tags.Inside)
                    {
                        FSharpFunc<SyntaxTrivia, bool> is_trivia = new TriviaPredicateMapper(rules.isTrivia);
                        // enter_trivia is false when there is no previous anchor, otherwise the
                        // mapped isTrivia result for it; only the between-run filter receives it.
                        bool enter_trivia = Operators.DefaultArg<bool>(OptionModule.Map<SyntaxTrivia, bool>(is_trivia, last), false);
                        FSharpOption<SyntaxTrivia> current = FSharpOption<SyntaxTrivia>.Some(h);
                        // after_right was built by consing, so reversing restores source order: a
                        // buffer of [c, b] gives right = [b, c].
                        FSharpList<SyntaxTrivia> right = ListModule.Reverse<SyntaxTrivia>(after_right);
                        // A None count passes the run through unchanged; Some n builds n's
                        // end-of-line list with getEOLs.
                        FSharpOption<int> before = FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<SyntaxTrivia>>.InvokeFast<FSharpOption<int>>(rules.getBetweenCount, last, current);
                        FSharpList<SyntaxTrivia> formatted;
                        if (before == null)
                        {
                            formatted = right;
                        }
                        else
                        {
                            FSharpList<SyntaxTrivia> eols = rules.getEOLs.Invoke(before.Value);
                            FSharpTypeFunc selector = new StartEndKindSelector();
                            FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>> classify = new EolCountMapper(selector);
                            // The classifier starts from the TriviaStartEnd kind with empty
                            // accumulators and yields its pairs backwards, hence the outer
                            // Reverse.
                            FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> classfy_all = ListModule.Reverse<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>(FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>(classify, right, SyntaxUtils.TriviaKind.TriviaStartEnd, FSharpList<SyntaxTrivia>.Empty, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>.Empty));
                            Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map_kind = new Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind>();
                            // The mapped list is discarded; the call serves only to let the
                            // resolver, which holds map_kind, record kinds that the filter below
                            // reads.
                            ListModule.Map<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>(new TriviaKindResolver(map_kind), classfy_all);
                            // The filter consumes right together with the target eols and an empty
                            // accumulator, building its output backwards, so the result is
                            // reversed once more.
                            FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> eol_end = new GeneralTriviaFilter(rules.general, enter_trivia, map_kind);
                            formatted = ListModule.Reverse<SyntaxTrivia>(FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(eol_end, right, eols, FSharpList<SyntaxTrivia>.Empty));
                        }
                        // The previous anchor's pending run acc is emitted only now, after the
                        // output so far and before the separator built from last.
                        FSharpList<SyntaxTrivia> left = ListModule.Concat<SyntaxTrivia>(FSharpList<FSharpList<SyntaxTrivia>>.Cons(tupledArg1, FSharpList<FSharpList<SyntaxTrivia>>.Cons(acc, FSharpList<FSharpList<SyntaxTrivia>>.Cons(rules.getSeparator.Invoke(last), FSharpList<FSharpList<SyntaxTrivia>>.Empty))));
                        // The original run, the formatted run and the current removed list go to
                        // getNewRemovedEols, whose result becomes the new tupledArg2.
                        FSharpList<SyntaxTrivia> removed = FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>((FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>)rules.getNewRemovedEols.Specialize<SyntaxTrivia>(), right, formatted, tupledArg2);
                        // The new run becomes pending, h becomes the last anchor, and the
                        // since-anchor buffer is cleared.
                        tupledArg3 = new Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(formatted, current, FSharpList<SyntaxTrivia>.Empty);
                        tupledArg2 = removed;
                        tupledArg1 = left;
                        tupledArg0 = DirectiveWalkerState.Inside;
                        trivia = rest;
                    }
                    else
                    {
                        FSharpOption<SyntaxTrivia> current = FSharpOption<SyntaxTrivia>.Some(h);
                        // This is the first anchor: items before it were consed onto acc while
                        // outside, so reversing acc yields them in source order.
                        FSharpList<SyntaxTrivia> right = ListModule.Reverse<SyntaxTrivia>(acc);
                        // Only the current anchor is known here, so the count comes from
                        // getBeforeCount instead of getBetweenCount.
                        FSharpOption<int> before = rules.getBeforeCount.Invoke(current);
                        FSharpList<SyntaxTrivia> formatted;
                        if (before == null)
                        {
                            formatted = right;
                        }
                        else
                        {
                            FSharpList<SyntaxTrivia> eols = rules.getEOLs.Invoke(before.Value);
                            FSharpTypeFunc selector = new BeforeEolSelector();
                            FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>> classify = new BeforeEolMapper(selector);
                            FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> classfy_all = ListModule.Reverse<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>(FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>(classify, right, SyntaxUtils.TriviaKind.TriviaStartEnd, FSharpList<SyntaxTrivia>.Empty, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>.Empty));
                            Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map_kind = new Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind>();
                            // As in the between case, only the entries written into map_kind are
                            // used.
                            ListModule.Map<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>(new BeforeTriviaKindResolver(map_kind), classfy_all);
                            FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> eol_begin = new BeforeGeneralFilter(rules.general, map_kind);
                            // The leading-run filter gets no enter_trivia flag, unlike the
                            // between-run filter.
                            formatted = ListModule.Reverse<SyntaxTrivia>(FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(eol_begin, right, eols, FSharpList<SyntaxTrivia>.Empty));
                        }
                        FSharpList<SyntaxTrivia> removed = FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>((FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>)rules.getNewRemovedEols.Specialize<SyntaxTrivia>(), right, formatted, tupledArg2);
                        // tupledArg1 is left untouched, because the formatted leading run waits in
                        // the first slot until the next anchor or the end step emits it.
                        tupledArg3 = new Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(formatted, current, FSharpList<SyntaxTrivia>.Empty);
                        tupledArg2 = removed;
                        // From now on, non-anchor items go to after_right and later anchors take
                        // the between branch.
                        tupledArg0 = DirectiveWalkerState.Inside;
                        trivia = rest;
                    }
                }
                else
                {
                    Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> _arg7;
                    // Once inside, non-anchors go to after_right while acc keeps the pending
                    // formatted run; before any anchor they go straight onto acc.
                    if (tupledArg0.Tag == DirectiveWalkerState.Tags.Inside)
                    {
                        _arg7 = new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(acc, FSharpList<SyntaxTrivia>.Cons(h, after_right));
                    }
                    else
                    {
                        _arg7 = new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(h, acc), after_right);
                    }
                    // last is carried over unchanged, since only anchors replace it.
                    tupledArg3 = new Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(_arg7.Item1, last, _arg7.Item2);
                    trivia = rest;
                }
            }

            FSharpOption<SyntaxTrivia> lastTrivia = tupledArg3.Item2;
            FSharpList<SyntaxTrivia> accTrivia = tupledArg3.Item1;
            // Input is exhausted; the items after the last anchor are reversed back into source
            // order.
            FSharpList<SyntaxTrivia> after = ListModule.Reverse<SyntaxTrivia>(tupledArg3.Item3);
            // The trailing run's count comes from getAfterCount on the last anchor; a None count
            // leaves the run as it is.
            FSharpOption<int> afterCount = rules.getAfterCount.Invoke(lastTrivia);
            FSharpList<SyntaxTrivia> tmpResult0;
            if (afterCount != null)
            {
                FSharpList<SyntaxTrivia> eols = rules.getEOLs.Invoke(afterCount.Value);
                FSharpTypeFunc selector = new AfterEolSelector();
                FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>> classify = new AfterEolMapper(selector);
                FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> classfy_all = ListModule.Reverse<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>(FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>(classify, after, SyntaxUtils.TriviaKind.TriviaStartEnd, FSharpList<SyntaxTrivia>.Empty, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>.Empty));
                Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map_kind = new Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind>();
                ListModule.Map<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>(new AfterTriviaKindResolver(map_kind), classfy_all);
                // The trailing-run filter follows the same pattern as the other two: target eols,
                // empty accumulator, backwards output reversed afterwards.
                FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> eol_begin1 = new AfterGeneralFilter(rules.general, map_kind);
                tmpResult0 = ListModule.Reverse<SyntaxTrivia>(FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(eol_begin1, after, eols, FSharpList<SyntaxTrivia>.Empty));
            }
            else
            {
                tmpResult0 = after;
            }
            // This emits everything earlier, then the pending run, the separator for the last
            // anchor and the formatted trailing run, in that order.
            FSharpList<SyntaxTrivia> left_tmp = ListModule.Concat<SyntaxTrivia>(FSharpList<FSharpList<SyntaxTrivia>>.Cons(tupledArg1, FSharpList<FSharpList<SyntaxTrivia>>.Cons(accTrivia, FSharpList<FSharpList<SyntaxTrivia>>.Cons(rules.getSeparator.Invoke(lastTrivia), FSharpList<FSharpList<SyntaxTrivia>>.Cons(tmpResult0, FSharpList<FSharpList<SyntaxTrivia>>.Empty)))));
            // This updates the removed end-of-line list for the trailing run in the same way as
            // for the runs between anchors.
            FSharpList<SyntaxTrivia> removedEols = FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>((FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>)rules.getNewRemovedEols.Specialize<SyntaxTrivia>(), after, tmpResult0, tupledArg2);
            FSharpTypeFunc _arg5 = rules.defaultValue;
            // The final output and removed list are passed to the rule set's defaultValue,
            // specialized to the two list types and the caller's T1, T2 and T3, and its result is
            // returned as the walker's state tuple.
            return FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast<Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<T1>, FSharpOption<T2>, FSharpList<T3>>>>((FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<T1>, FSharpOption<T2>, FSharpList<T3>>>>>)((FSharpTypeFunc)((FSharpTypeFunc)((FSharpTypeFunc)((FSharpTypeFunc)_arg5.Specialize<FSharpList<SyntaxTrivia>>()).Specialize<FSharpList<SyntaxTrivia>>()).Specialize<T1>()).Specialize<T2>()).Specialize<T3>(), left_tmp, removedEols);
        }
    }
}
}
