/*
 * Walks a list of syntax trivia one element at a time, splitting it around the trivia that a
 * predicate matcher picks out, and sorts the rest into runs to save and runs to discard. Ordinary
 * trivia before the first match collects in a save run. Trivia after a match collects in a discard
 * run until the next match or the end of the list. At each match, and at the end, the collected
 * run can be reshaped by a count from the separator, before or after callbacks, then joined onto
 * starts2save with getSeparator's output for the active match. The combined save list and the
 * filtered discard list go to CreateInitialWalkerState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Core;
using Microsoft.CodeAnalysis.Text;
using Microsoft.FSharp.Collections;

namespace TriviaFormatting {
  internal static partial class TriviaFormatter {
    /// <summary>
    /// active holds the save run, the current match and the reversed discard run. Trace for [a, D1,
    /// b, c, D2], starting not Inside with ([], None, []), where D1 and D2 match: a joins the save
    /// run; D1 reverses it to [a] and becomes the match; b and c gather as [c, b]; D2 formats [b,
    /// c], appends [a] and sep(D1) to starts2save, and becomes the match; at the end the result is
    /// starts2save @ [b, c]' @ sep(D2).
    /// </summary>
    internal static Tuple<DevExpress.SolriNex.Formatting.Core.FormattingTrivia.DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<T1>, FSharpOption<T2>, FSharpList<T3>>> WalkDirectiveTrivia<T1, T2, T3>(DevExpress.SolriNex.Formatting.Core.FormattingTrivia.KeepTriviaOptions keepOpts, int within, int around, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator, int separatorSetting1, int separatorSetting2, int separatorSetting3, int separatorSetting4, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount, FSharpList<SyntaxTrivia> trivia, DevExpress.SolriNex.Formatting.Core.FormattingTrivia.DirectiveWalkerState state, FSharpList<SyntaxTrivia> starts2save, FSharpList<SyntaxTrivia> starts2discard, Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> active) {
      // Each pass consumes the head of trivia and rebinds the parameters instead of recursing, so
      // the stack depth stays the same however long the list is.
      for(;;)
        {var act = active.Item2;
         var act2save = active.Item1;
         var act2discard = active.Item3;
         // On an FSharpList, TailOrNull is null only for the empty list, so this reads as "trivia
         // has a head".
         if (trivia.TailOrNull != null) {
          var t = trivia;
          var tr1 = t.HeadOrDefault;
          var patternInput = FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsNewlineOrBlankThird(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsSkippedKind(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsWhitespaceKindCheck(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Empty)));
          // The head is tested by the matcher that CreateTriviaMatcher builds from it, using the
          // three predicate objects listed above.
          if (CreateTriviaMatcher<SyntaxTrivia>(tr1).Invoke(patternInput)) {
            var rest = t.TailOrNull;
            tr1 = t.HeadOrDefault;
            // A match while Inside closes the run gathered since the previous match.
            if (state.Tag == DevExpress.SolriNex.Formatting.Core.FormattingTrivia.DirectiveWalkerState.Tags.Inside) {
              FSharpFunc<SyntaxTrivia, bool> clo2;
              clo2 = new IsTriviaOfInterest();
              bool acc;
              // This is false when there is no active match yet, because DefaultArg falls back
              // when Map returns None.
              acc = Operators.DefaultArg<bool>(OptionModule.Map<SyntaxTrivia, bool>(clo2, act), false);
              var tr = FSharpOption<SyntaxTrivia>.Some(tr1);
              // act2discard is built by consing, so it is newest-first; reversing restores source
              // order.
              var endOfsave = ListModule.Reverse<SyntaxTrivia>(act2discard);
              var separatorCount = ResolveOptionalSeparatorCount(within, around, separatorSetting1, separatorSetting2, separatorSetting3, separatorSetting4, act, tr);
              FSharpList<SyntaxTrivia> endOfsave_;
              if (separatorCount != null) {
                var n = separatorCount.Value;
                var wc = CreateTriviaList(n);
                // Each trivia in the run is tagged with a kind, starting from TriviaStartEnd, and
                // the tags are stored in d for FormatTriviaList to look up by trivia.
                var triviasWithKinds = ListModule.Reverse<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>(ScanTriviaList(endOfsave, SyntaxUtils.TriviaKind.TriviaStartEnd, FSharpList<SyntaxTrivia>.Empty, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>.Empty));
                var d = new Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind>();
                var xs = ListModule.Map<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>(new TriviaKindLookupRecorder(d), triviasWithKinds);
                // FormatTriviaList is given an empty accumulator and its output is reversed back,
                // so the result comes out in source order.
                endOfsave_ = ListModule.Reverse<SyntaxTrivia>(FormatTriviaList(keepOpts, acc, d, endOfsave, wc, FSharpList<SyntaxTrivia>.Empty));
              }
              else {
                endOfsave_ = endOfsave;
              }
              // The order is earlier saved trivia, then the previous match's save run, then the
              // separator produced for that match.
              var nextStarts2save = ListModule.Concat<SyntaxTrivia>(FSharpList<FSharpList<SyntaxTrivia>>.Cons(starts2save, FSharpList<FSharpList<SyntaxTrivia>>.Cons(act2save, FSharpList<FSharpList<SyntaxTrivia>>.Cons(getSeparator.Invoke(act), FSharpList<FSharpList<SyntaxTrivia>>.Empty))));
              // ExcludeMergedTrivia is built from the run before and after formatting, and
              // starts2discard is passed through it.
              var nextStarts2discard = ExcludeMergedTrivia<SyntaxTrivia>(endOfsave, endOfsave_).Invoke(starts2discard);
              // The formatted run becomes the new save run, the head becomes the match, and the
              // discard run starts empty.
              active = new Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(endOfsave_, tr, FSharpList<SyntaxTrivia>.Empty);
              starts2save = nextStarts2save;
              starts2discard = nextStarts2discard;
              state = DevExpress.SolriNex.Formatting.Core.FormattingTrivia.DirectiveWalkerState.Inside;
              trivia = rest;
            }
            else {
              var tr = FSharpOption<SyntaxTrivia>.Some(tr1);
              // This is the first match. act2save was gathered newest-first before any match, so
              // it is reversed here.
              var endOfsave = ListModule.Reverse<SyntaxTrivia>(act2save);
              // The count comes from the new match, not from a previous one.
              var beforeCount = getBeforeCount.Invoke(tr);
              FSharpList<SyntaxTrivia> endOfsave_;
              if (beforeCount != null) {
                var n = beforeCount.Value;
                var wc = CreateTriviaList(n);
                var triviasWithKinds = ListModule.Reverse<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>(ClassifyTrivia(endOfsave, SyntaxUtils.TriviaKind.TriviaStartEnd, FSharpList<SyntaxTrivia>.Empty, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>.Empty));
                var d = new Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind>();
                var xs = ListModule.Map<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>(new TriviaKindMapRecorder(d), triviasWithKinds);
                // This path reshapes with ReduceTrivia and its own kind table. It does not touch
                // starts2save; that happens at the next match or at the end.
                endOfsave_ = ListModule.Reverse<SyntaxTrivia>(ReduceTrivia(keepOpts, d, endOfsave, wc, FSharpList<SyntaxTrivia>.Empty));
              }
              else {
                endOfsave_ = endOfsave;
              }
              var nextStarts2discard = ExcludeMergedTrivia<SyntaxTrivia>(endOfsave, endOfsave_).Invoke(starts2discard);
              active = new Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(endOfsave_, tr, FSharpList<SyntaxTrivia>.Empty);
              starts2discard = nextStarts2discard;
              state = DevExpress.SolriNex.Formatting.Core.FormattingTrivia.DirectiveWalkerState.Inside;
              trivia = rest;
            }
          }
          else {
            if (trivia.TailOrNull != null) {
              var t_ = trivia;
              var rest = t_.TailOrNull;
              var tr1_ = t_.HeadOrDefault;
              Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> tupledArg;
              // Non-matching trivia goes to the discard run after a match, or to the save run
              // before any match. Both are consed, so newest-first.
              if (state.Tag == DevExpress.SolriNex.Formatting.Core.FormattingTrivia.DirectiveWalkerState.Tags.Inside) {
                tupledArg = new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(act2save, FSharpList<SyntaxTrivia>.Cons(tr1_, act2discard));
              }
              else {
                tupledArg = new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(tr1_, act2save), act2discard);
              }
              var patternInput_1 = tupledArg;
              var nextAct2save = patternInput_1.Item1;
              var nextAct2discard = patternInput_1.Item2;
              // The active match is kept unchanged; only the two runs grow.
              active = new Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(nextAct2save, act, nextAct2discard);
              trivia = rest;
            }
            else {
              throw new MatchFailureException("D:\\gitrepos2\\SolriNex\\Plugins\\Formatting\\DevExpress.SolriNex.Formatting\\Core\\FormattingTrivia.fs", 686, 18);
            }
          }
        } else {
          // At the end of the list, the discard run after the last match is reshaped using
          // getAfterCount for that match.
          var endOfsave = ListModule.Reverse<SyntaxTrivia>(act2discard);
          var afterCount = getAfterCount.Invoke(act);
          FSharpList<SyntaxTrivia> endOfsave_;
          if (afterCount != null) {
            var n = afterCount.Value;
            var wc = CreateTriviaList(n);
            var triviasWithKinds = ListModule.Reverse<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>(ClassifyTrivia2(endOfsave, SyntaxUtils.TriviaKind.TriviaStartEnd, FSharpList<SyntaxTrivia>.Empty, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>.Empty));
            var d = new Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind>();
            var xs = ListModule.Map<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>(new TriviaKindTableRecorder(d), triviasWithKinds);
            endOfsave_ = ListModule.Reverse<SyntaxTrivia>(KeepTrivia(keepOpts, d, endOfsave, wc, FSharpList<SyntaxTrivia>.Empty));
          }
          else {
            endOfsave_ = endOfsave;
          }
          // The last match's save run, its separator and its reshaped trailing run are appended in
          // that order.
          return CreateInitialWalkerState<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, T1, T2, T3>(ListModule.Concat<SyntaxTrivia>(FSharpList<FSharpList<SyntaxTrivia>>.Cons(starts2save, FSharpList<FSharpList<SyntaxTrivia>>.Cons(act2save, FSharpList<FSharpList<SyntaxTrivia>>.Cons(getSeparator.Invoke(act), FSharpList<FSharpList<SyntaxTrivia>>.Cons(endOfsave_, FSharpList<FSharpList<SyntaxTrivia>>.Empty))))), ExcludeMergedTrivia<SyntaxTrivia>(endOfsave, endOfsave_).Invoke(starts2discard));
        }}
    }
  }
}
