/*
 * Walks a list of Roslyn syntax trivia once and splits it around items that the shared isTrivia
 * check accepts. It rewrites the trivia runs before, between and after those items so their
 * end-of-line counts follow counts supplied by the closure. A DirectiveWalkerState tag records
 * whether any item has been accepted yet, and the tuple (pre, last accepted item, post) buffers
 * pending trivia: rejected items go onto pre before the first accepted item and onto post after
 * it. Each accepted item flushes finished text into the output list and records the trivia the
 * rewrite dropped, and at the end the trailing run is rewritten with the after count and both
 * lists go to defaultValue.
 */
namespace DevExpress.SolriNex.Formatting.Core {
    using System;
    using System.Collections.Generic;
    using Microsoft.CodeAnalysis;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;

    public static partial class FormattingTrivia {
        internal sealed partial class TriviaRuleClosure<TStart, TMiddle, TEnd> : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>, Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<TStart>, FSharpOption<TMiddle>, FSharpList<TEnd>>>> {
            /// <summary>
            /// The parameters act as loop variables: trivia is the unread input, tupledArg0 the
            /// state, tupledArg1 the output built so far, tupledArg2 the list threaded through
            /// getNewRemovedEols, and tupledArg3 the pending (pre, last accepted item, post)
            /// buffer. Example: starting Outside with empty buffers on [a, b, D, c], where only D
            /// is accepted, a and b go onto pre as [b, a]. D rewrites [a, b] with the before rule
            /// into the new pre, c goes onto post, and the result is pre, separator(D) and the
            /// after-rewritten [c].
            /// </summary>
            public override Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<TStart>, FSharpOption<TMiddle>, FSharpList<TEnd>>> Invoke(FSharpList<SyntaxTrivia> trivia, DirectiveWalkerState tupledArg0, FSharpList<SyntaxTrivia> tupledArg1, FSharpList<SyntaxTrivia> tupledArg2, Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> tupledArg3) {
                var scope = this;
                // Ends when trivia is the empty F# list, whose TailOrNull is null; each pass
                // consumes one head item and reassigns the parameters in place of a recursive
                // call.
                while (trivia.TailOrNull != null) {
                    var lastTrivia = tupledArg3.Item2;
                    var pre = tupledArg3.Item1;
                    var post = tupledArg3.Item3;
                    var item = trivia.HeadOrDefault;
                    // Built anew on each pass and passed with the item to isTrivia, whose answer
                    // decides whether the item starts a new segment.
                    var alternatives = FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsWhitespaceTrivia3(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsEndOfLineTrivia2(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsCommentTrivia(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Empty)));
                    var isTrivia = (FSharpFunc<SyntaxTrivia, FSharpFunc<FSharpList<FSharpFunc<SyntaxTrivia, bool>>, bool>>)scope.isTrivia.Specialize<SyntaxTrivia>();
                    if (isTrivia.Invoke(item).Invoke(alternatives)) {
                        var rest = trivia.TailOrNull;
                        // Inside means an earlier item was accepted, so the buffered post run lies
                        // between two accepted items and takes the between rule.
                        if (tupledArg0.Tag == DirectiveWalkerState.Tags.Inside) {
                            // False when there is no previous accepted item; otherwise the result
                            // of isTrivia on that item, handed on to GeneralTriviaFilter.
                            var isDirectiveTrivia = Operators.DefaultArg<bool>(OptionModule.Map<SyntaxTrivia, bool>(new TriviaPredicateMapper(scope.isTrivia), lastTrivia), false);
                            var directive = FSharpOption<SyntaxTrivia>.Some(item);
                            // post was built with Cons, newest first, so reversing it gives input
                            // order.
                            var source = ListModule.Reverse<SyntaxTrivia>(post);
                            var count = FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<SyntaxTrivia>>.InvokeFast<FSharpOption<int>>(scope.getBetweenCount, lastTrivia, directive);
                            FSharpList<SyntaxTrivia> drcEols;
                            // A None count leaves the between run untouched.
                            if (count == null) {
                                drcEols = source;
                            }
                            else {
                                var eols = scope.getEOLs.Invoke(count.Value);
                                var partition = new EolCountMapper(new StartEndKindSelector());
                                // Tags each trivia in the run with a TriviaKind, starting from
                                // TriviaStartEnd with empty accumulators; the returned list is
                                // reversed before use.
                                var ws = ListModule.Reverse<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>(FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>(partition, source, SyntaxUtils.TriviaKind.TriviaStartEnd, FSharpList<SyntaxTrivia>.Empty, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>.Empty));
                                var kind = new Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind>();
                                // Run only to fill the kind dictionary; the mapped list itself is
                                // discarded.
                                ListModule.Map<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>(new TriviaKindResolver(kind), ws);
                                var all = new GeneralTriviaFilter(scope.keepOpts, isDirectiveTrivia, kind);
                                // Filters the run against the eols list produced for the count,
                                // using keepOpts and the kinds; the output is reversed into input
                                // order and becomes the new pre.
                                drcEols = ListModule.Reverse<SyntaxTrivia>(FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(all, source, eols, FSharpList<SyntaxTrivia>.Empty));
                            }
                            // The previous pre and the separator for the previous accepted item
                            // are now final, so they join the output; the new pre is held back
                            // until the next accepted item or the end.
                            var newTrivia = ListModule.Concat<SyntaxTrivia>(FSharpList<FSharpList<SyntaxTrivia>>.Cons(tupledArg1, FSharpList<FSharpList<SyntaxTrivia>>.Cons(pre, FSharpList<FSharpList<SyntaxTrivia>>.Cons(scope.getSeparator.Invoke(lastTrivia), FSharpList<FSharpList<SyntaxTrivia>>.Empty))));
                            var getNewRemovedEols = (FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>)scope.getNewRemovedEols.Specialize<SyntaxTrivia>();
                            // Compares the raw run with its rewritten form and folds the outcome
                            // into tupledArg2.
                            var newStack = FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(getNewRemovedEols, source, drcEols, tupledArg2);
                            var cmt = DirectiveWalkerState.Inside;
                            // post is cleared because its content now lives, rewritten, in pre.
                            tupledArg3 = new Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(drcEols, directive, FSharpList<SyntaxTrivia>.Empty);
                            tupledArg2 = newStack;
                            tupledArg1 = newTrivia;
                            tupledArg0 = cmt;
                            trivia = rest;
                        }
                        else {
                            var directive = FSharpOption<SyntaxTrivia>.Some(item);
                            // Before any accepted item, rejected trivia were pushed onto pre
                            // newest first; reversing gives input order for the before rule.
                            var source = ListModule.Reverse<SyntaxTrivia>(pre);
                            // Only the new item is passed, since no earlier accepted item exists.
                            var count = scope.getBeforeCount.Invoke(directive);
                            FSharpList<SyntaxTrivia> drcEols;
                            if (count == null) {
                                drcEols = source;
                            }
                            else {
                                var eols = scope.getEOLs.Invoke(count.Value);
                                var partition = new BeforeEolMapper(new BeforeEolSelector());
                                var ws = ListModule.Reverse<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>(FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>(partition, source, SyntaxUtils.TriviaKind.TriviaStartEnd, FSharpList<SyntaxTrivia>.Empty, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>.Empty));
                                var kind = new Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind>();
                                ListModule.Map<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>(new BeforeTriviaKindResolver(kind), ws);
                                // Same pipeline as the between case but with the before mapper,
                                // resolver and filter, and with no flag for a previous item.
                                var all = new BeforeGeneralFilter(scope.keepOpts, kind);
                                drcEols = ListModule.Reverse<SyntaxTrivia>(FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(all, source, eols, FSharpList<SyntaxTrivia>.Empty));
                            }
                            var getNewRemovedEols = (FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>)scope.getNewRemovedEols.Specialize<SyntaxTrivia>();
                            var newStack = FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(getNewRemovedEols, source, drcEols, tupledArg2);
                            var cmt = DirectiveWalkerState.Inside;
                            tupledArg3 = new Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(drcEols, directive, FSharpList<SyntaxTrivia>.Empty);
                            tupledArg2 = newStack;
                            // tupledArg1 is left unchanged: the trivia before the first accepted
                            // item is emitted only at the next accepted item or at the end.
                            tupledArg0 = cmt;
                            trivia = rest;
                        }
                    }
                    else {
                        var rest = trivia.TailOrNull;
                        Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> tuple;
                        // Rejected items go onto post once Inside and onto pre while Outside,
                        // always through Cons, so both runs are newest first.
                        if (tupledArg0.Tag == DirectiveWalkerState.Tags.Inside) {
                            tuple = new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(pre, FSharpList<SyntaxTrivia>.Cons(item, post));
                        }
                        else {
                            tuple = new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(item, pre), post);
                        }
                        tupledArg3 = new Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(tuple.Item1, lastTrivia, tuple.Item2);
                        trivia = rest;
                    }
                }

                var finalLastTrivia = tupledArg3.Item2;
                // In the Inside state pre holds a rewritten run already in input order, so only an
                // Outside pre, never rewritten, is reversed; with empty input the incoming state
                // and buffer are used as given.
                var finalPre = tupledArg0.Tag == DirectiveWalkerState.Tags.Inside ? tupledArg3.Item1 : ListModule.Reverse<SyntaxTrivia>(tupledArg3.Item1);
                var source_17 = ListModule.Reverse<SyntaxTrivia>(tupledArg3.Item3);
                // With no accepted item in this input, the last item is whatever was passed in,
                // possibly None.
                var afterCount = scope.getAfterCount.Invoke(finalLastTrivia);
                FSharpList<SyntaxTrivia> fix_4;
                // The trailing run after the last accepted item takes the after rule; a None count
                // keeps it as is.
                if (afterCount != null) {
                    var eols = scope.getEOLs.Invoke(afterCount.Value);
                    var partition = new AfterEolMapper(new AfterEolSelector());
                    var ws = ListModule.Reverse<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>(FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>(partition, source_17, SyntaxUtils.TriviaKind.TriviaStartEnd, FSharpList<SyntaxTrivia>.Empty, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>.Empty));
                    var kind = new Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind>();
                    ListModule.Map<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>(new AfterTriviaKindResolver(kind), ws);
                    var all = new AfterGeneralFilter(scope.keepOpts, kind);
                    fix_4 = ListModule.Reverse<SyntaxTrivia>(FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(all, source_17, eols, FSharpList<SyntaxTrivia>.Empty));
                }
                else {
                    fix_4 = source_17;
                }
                // Final order: earlier output, pending pre, separator for the last accepted item,
                // then the rewritten trailing run.
                var result = ListModule.Concat<SyntaxTrivia>(FSharpList<FSharpList<SyntaxTrivia>>.Cons(tupledArg1, FSharpList<FSharpList<SyntaxTrivia>>.Cons(finalPre, FSharpList<FSharpList<SyntaxTrivia>>.Cons(scope.getSeparator.Invoke(finalLastTrivia), FSharpList<FSharpList<SyntaxTrivia>>.Cons(fix_4, FSharpList<FSharpList<SyntaxTrivia>>.Empty)))));
                var getRemovedEols = (FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>)scope.getNewRemovedEols.Specialize<SyntaxTrivia>();
                var removed = FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(getRemovedEols, source_17, fix_4, tupledArg2);
                // defaultValue is generic, so it is specialized for the two list types and for
                // TStart, TMiddle and TEnd before it is invoked.
                var defaultValue = (FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<TStart>, FSharpOption<TMiddle>, FSharpList<TEnd>>>>>)((FSharpTypeFunc)((FSharpTypeFunc)((FSharpTypeFunc)((FSharpTypeFunc)scope.defaultValue.Specialize<FSharpList<SyntaxTrivia>>()).Specialize<FSharpList<SyntaxTrivia>>()).Specialize<TStart>()).Specialize<TMiddle>()).Specialize<TEnd>();
                // The returned tuple, including its state, comes entirely from defaultValue
                // applied to the output and the removed list.
                return FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast<Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<TStart>, FSharpOption<TMiddle>, FSharpList<TEnd>>>>(defaultValue, result, removed);
            }
        }
    }
}
