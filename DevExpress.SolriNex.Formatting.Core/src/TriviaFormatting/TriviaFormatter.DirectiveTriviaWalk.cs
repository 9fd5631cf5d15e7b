/*
 * Walks a list of trivia one element at a time and rebuilds it, respacing the runs of trivia
 * around each element that the matcher accepts, such as directives and comments. The loop carries
 * four pieces of state: a walker state, the output emitted so far, a list that is trimmed by
 * ExcludeMerged after each rewrite, and a working triple of pending trivia, the last matched
 * trivia and trivia held since it. Unmatched trivia are consed onto one of the pending lists. On
 * each match, the pending run is reversed, optionally given a new whitespace count, and rewritten.
 * When the input runs out, the last run is finished and everything is handed to CreateWalkerStart.
 */
using System;
using System.Collections.Generic;
using Microsoft.CodeAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Operators = Microsoft.FSharp.Core.Operators;
using static DevExpress.SolriNex.Formatting.Core.FormattingTrivia;
using DevExpress.SolriNex.Formatting;
namespace TriviaFormatting {
  internal static partial class TriviaFormatter  {
/// <summary>
/// Tail-recursive walk written as a while loop: each continue replaces the arguments instead of
/// recursing. Example with the state not tag 1, trivia [a, b, d] where only d matches, and
/// getBeforeCount giving None: a and b make acc [b, a]. On d, acc becomes [a, b] with soFar Some d.
/// At the end the result is tupledArg1, then a and b, then getSeparator(Some d), then the processed
/// tail.
/// </summary>
internal static Tuple<DirectiveWalkerState,FSharpList<SyntaxTrivia>,FSharpList<SyntaxTrivia>,Tuple<FSharpList<TFirst>,FSharpOption<TSecond>,FSharpList<TThird>>> WalkDirectiveTrivia<TFirst,TSecond,TThird>(KeepTriviaOptions keepOpts, int within, int around, FSharpFunc<FSharpOption<SyntaxTrivia>,FSharpList<SyntaxTrivia>> getSeparator, int patternInput_0, int patternInput_1, int patternInput_2, int patternInput_3, FSharpFunc<FSharpOption<SyntaxTrivia>,FSharpOption<int>> getBeforeCount, FSharpFunc<FSharpOption<SyntaxTrivia>,FSharpOption<int>> getAfterCount, FSharpList<SyntaxTrivia> trivia, DirectiveWalkerState tupledArg0, FSharpList<SyntaxTrivia> tupledArg1, FSharpList<SyntaxTrivia> tupledArg2, Tuple<FSharpList<SyntaxTrivia>,FSharpOption<SyntaxTrivia>,FSharpList<SyntaxTrivia>> tupledArg3){
            while(true){
                // soFar is the most recently matched trivia and is None until the first match.
                var soFar = tupledArg3.Item2;
                var acc = tupledArg3.Item1;
                var rest = tupledArg3.Item3;
                // TailOrNull is null only for the empty F# list, so this is the end-of-input case.
                if(trivia.TailOrNull==((object)null)){
                    // rest was built by consing, so reversing it restores source order.
                    var _meth = ListModule.Reverse(rest);
                    var after = getAfterCount.Invoke(soFar);
                    FSharpList<SyntaxTrivia> _ret;
                    // A Some count from getAfterCount means the trailing run is rebuilt with that
                    // many whitespace trivia. A None count keeps the run as it is.
                    if ((object)after!=null) {
                        var _meth_temp = after;
                        var n_temp = _meth_temp.Value;
                        var triv = CreateWhitespaceList(n_temp);
                        // Kinds are assigned starting from TriviaStartEnd. RebuildKeptTrivia then
                        // uses the dictionary and keepOpts to decide which original trivia survive
                        // next to the new whitespace.
                        var newTriv = ListModule.Reverse(AssignTriviaKinds(_meth, SyntaxUtils.TriviaKind.TriviaStartEnd, FSharpList<SyntaxTrivia>.Empty, FSharpList<Tuple<SyntaxTrivia,SyntaxUtils.TriviaKind>>.Empty));
                        var dict = new Dictionary<SyntaxTrivia,SyntaxUtils.TriviaKind>();
                        var triviaAfter = ListModule.Map(new KindedTriviaSelectorLast(dict),newTriv);
                        var _meth_enclosed = RebuildKeptTrivia(keepOpts, dict, _meth, triv, FSharpList<SyntaxTrivia>.Empty);
                        _ret = ((ListModule.Reverse(_meth_enclosed)));
                    } else {
                        _ret = ((_meth));
                    }
                    var pp = _ret;
                    // Output order is the earlier output, then the pending run, then the separator
                    // for the last match, then the processed tail.
                    var join = ListModule.Concat(FSharpList<FSharpList<SyntaxTrivia>>.Cons(tupledArg1,FSharpList<FSharpList<SyntaxTrivia>>.Cons(acc,FSharpList<FSharpList<SyntaxTrivia>>.Cons(getSeparator.Invoke(soFar),FSharpList<FSharpList<SyntaxTrivia>>.Cons(pp,FSharpList<FSharpList<SyntaxTrivia>>.Empty)))));
                    // ExcludeMerged compares the original tail with its rewritten form and removes
                    // the result from the carried list before the walker state is created.
                    return CreateWalkerStart<FSharpList<SyntaxTrivia>,FSharpList<SyntaxTrivia>,TFirst,TSecond,TThird>(join,ExcludeMerged(_meth,pp).Invoke(tupledArg2));
                }
                {
                    var i = trivia.HeadOrDefault;
                    // The head is tested against three predicates: comment or line break,
                    // directive, and a specific trivia test. A match ends the current run.
                    if(CreateTriviaMatcher2(i).Invoke(FSharpList<FSharpFunc<SyntaxTrivia,bool>>.Cons(new IsCommentOrLineBreakTest(),FSharpList<FSharpFunc<SyntaxTrivia,bool>>.Cons(new IsDirectiveTriviaTest(),FSharpList<FSharpFunc<SyntaxTrivia,bool>>.Cons(new IsSpecificTrivia(),FSharpList<FSharpFunc<SyntaxTrivia,bool>>.Empty))))){
                        var t = trivia.TailOrNull;
                        var current = FSharpOption<SyntaxTrivia>.Some(i);
                        // In tag 1 state, the run held in rest since the previous match is closed,
                        // and the earlier pending acc is flushed to the output.
                        if (tupledArg0.Tag==1) {
                            var f = new IsDirectiveOrSeparatorTrivia();
                            // The flag is false when there has been no previous match, because
                            // DefaultArg supplies false for None.
                            var acc_enclosed = Operators.DefaultArg(OptionModule.Map(f, soFar),false);
                            var direct = ListModule.Reverse(rest);
                            // The separator count depends on both the previous match and the
                            // current one, so spacing between two adjacent directives can differ
                            // from spacing elsewhere.
                            var after_enclosed = SelectSeparatorCountOption(within, around, patternInput_0, patternInput_1, patternInput_2, patternInput_3, soFar, current);
                            FSharpList<SyntaxTrivia> typeDir;
                            if ((object)after_enclosed!=null) {
                                var _meth_temp1 = after_enclosed;
                                var n_temp_temp = _meth_temp1.Value;
                                var triv_temp = CreateWhitespaceList(n_temp_temp);
                                var newTriv_temp = ListModule.Reverse(GroupTriviaByState(direct,SyntaxUtils.TriviaKind.TriviaStartEnd,FSharpList<SyntaxTrivia>.Empty,FSharpList<Tuple<SyntaxTrivia,SyntaxUtils.TriviaKind>>.Empty));
                                var dict_enclosed = new Dictionary<SyntaxTrivia,SyntaxUtils.TriviaKind>();
                                var triviaAfter_enclosed = ListModule.Map(new KindedTriviaSelector(dict_enclosed),newTriv_temp);
                                var _meth_enclosed_enclosed = MergeTriviaLists(keepOpts, acc_enclosed, dict_enclosed, direct, triv_temp, FSharpList<SyntaxTrivia>.Empty);
                                typeDir = ListModule.Reverse(_meth_enclosed_enclosed);
                            } else {
                                typeDir = direct;
                            }
                            var typeDirective = typeDir;
                            // This flushes acc and the separator. The rewritten run itself becomes
                            // the new acc and is only emitted at a later match or at the end.
                            var joined = ListModule.Concat(FSharpList<FSharpList<SyntaxTrivia>>.Cons(tupledArg1,FSharpList<FSharpList<SyntaxTrivia>>.Cons(acc,FSharpList<FSharpList<SyntaxTrivia>>.Cons(getSeparator.Invoke(soFar),FSharpList<FSharpList<SyntaxTrivia>>.Empty))));
                            // The carried list must be trimmed by the difference between direct
                            // and its rewrite before the run is replaced.
                            tupledArg2 = ExcludeMerged(direct,typeDirective).Invoke(tupledArg2);
                            tupledArg1 = joined;
                            tupledArg0 = DirectiveWalkerState.Inside;
                            // The new working triple is the rewritten run, the current match, and
                            // an empty rest for trivia that follow it.
                            tupledArg3 = new Tuple<FSharpList<SyntaxTrivia>,FSharpOption<SyntaxTrivia>,FSharpList<SyntaxTrivia>>(typeDirective,current,FSharpList<SyntaxTrivia>.Empty);
                        } else {
                            // In any other state, unmatched trivia were consed onto acc, so acc is
                            // reversed here. Nothing is added to the output in this branch.
                            var straight = ListModule.Reverse(acc);
                            // The whitespace count comes from the matched trivia itself rather
                            // than from the previous match.
                            var before = getBeforeCount.Invoke(current);
                            FSharpList<SyntaxTrivia> typeDir_enclosed;
                            if ((object)before!=null) {
                                var _meth_temp2 = before;
                                var n_temp_temp1 = _meth_temp2.Value;
                                var triv_temp1 = CreateWhitespaceList(n_temp_temp1);
                                var newTriv_temp1 = ListModule.Reverse(ScanTriviaKinds(straight,SyntaxUtils.TriviaKind.TriviaStartEnd,FSharpList<SyntaxTrivia>.Empty,FSharpList<Tuple<SyntaxTrivia,SyntaxUtils.TriviaKind>>.Empty));
                                var dict_enclosed_temp = new Dictionary<SyntaxTrivia,SyntaxUtils.TriviaKind>();
                                var triviaAfter_enclosed_temp = ListModule.Map(new KindedTriviaSelectorAlt(dict_enclosed_temp),newTriv_temp1);
                                // FormatTrivia applies the new count to the run before the match.
                                // The reversal below puts its result back in source order.
                                var _meth_enclosed_enclosed_temp = FormatTrivia(keepOpts, dict_enclosed_temp, straight, triv_temp1, FSharpList<SyntaxTrivia>.Empty);
                                typeDir_enclosed = (ListModule.Reverse(_meth_enclosed_enclosed_temp));
                            } else {
                                typeDir_enclosed = ((straight));
                            }
                            var typeDirective_enclosed = typeDir_enclosed;
                            tupledArg2 = ExcludeMerged(straight,typeDirective_enclosed).Invoke(tupledArg2);
                            tupledArg0 = DirectiveWalkerState.Inside;
                            // Switching to Inside after this first match makes later matches take
                            // the tag 1 path if Inside has tag 1.
                            tupledArg3 = new Tuple<FSharpList<SyntaxTrivia>,FSharpOption<SyntaxTrivia>,FSharpList<SyntaxTrivia>>(typeDirective_enclosed,current,FSharpList<SyntaxTrivia>.Empty);
                        }
                        // The matched head is consumed; only the tail is walked next.
                        trivia = t;
                        continue;
                    }
                    if(trivia.TailOrNull==((object)null)){
                        throw new Microsoft.FSharp.Core.MatchFailureException("D:\\gitrepos2\\SolriNex\\Plugins\\Formatting\\DevExpress.SolriNex.Formatting\\Core\\FormattingTrivia.fs",686,18);
                    }
                    {
                        var tl = trivia.TailOrNull;
                        var h_temp = trivia.HeadOrDefault;
                        { Tuple<FSharpList<SyntaxTrivia>,FSharpList<SyntaxTrivia>> forLoopAccBinder;
                            // Unmatched trivia go to rest in tag 1 state and to acc otherwise.
                            // Both lists are built in reverse.
                            if (tupledArg0.Tag==1) {
                                forLoopAccBinder = (new Tuple<FSharpList<SyntaxTrivia>,FSharpList<SyntaxTrivia>>(acc,FSharpList<SyntaxTrivia>.Cons(h_temp,rest)));
                            } else {
                                forLoopAccBinder = (new Tuple<FSharpList<SyntaxTrivia>,FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(h_temp,acc),rest));
                            }
                            var t_temp_temp = forLoopAccBinder;
                            acc = t_temp_temp.Item1;
                            rest = t_temp_temp.Item2;
                        }
                        var trivia_temp = tl;
                        // soFar is carried unchanged, so the separator and counts still refer to
                        // the last matched trivia.
                        var tupledArg3_temp = new Tuple<FSharpList<SyntaxTrivia>,FSharpOption<SyntaxTrivia>,FSharpList<SyntaxTrivia>>(acc,soFar,rest);
                        trivia = trivia_temp;
                        tupledArg3 = tupledArg3_temp;
                        continue;
                    }
                }
            }
        }
  }
}
