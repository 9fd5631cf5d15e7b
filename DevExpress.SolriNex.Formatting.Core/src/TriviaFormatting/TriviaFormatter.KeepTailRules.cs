/*
 * These helpers decide which whitespace, line-break, comment and directive trivia survive when
 * existing trivia is merged with user trivia. GroupTriviaByKind walks a trivia list and hands each
 * run of plain trivia, closed by a comment or directive, to TransitionTriviaState2, then flushes
 * what is left as TriviaEnd. CollectKeptTrivia and CheckKeepSingleTrivia each take one step over
 * the exists and users lists. They either continue through the supplied nextFunc or return a
 * finished list, and CheckKeepSingleTrivia adds one whitespace case before deferring to
 * CollectKeptTrivia. The two Match…Pattern methods rearrange a comment or directive with its
 * surrounding line breaks and return the lists to continue with. Every accumulator is built by
 * consing, so state and stateList hold trivia newest-first.
 */
using CSharpExtensions = Microsoft.CodeAnalysis.CSharp.CSharpExtensions;
namespace TriviaFormatting
{
  using Microsoft.CodeAnalysis.CSharp;
  using Microsoft.CodeAnalysis.CSharp.Syntax;
  using System;
  using System.Collections.Generic;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;

  internal static partial class TriviaFormatter {
    /// <summary>
    /// Splits exists into runs, each ending at a comment or directive, and threads currentState and
    /// result through TransitionTriviaState2 for each run. Only the final result is returned; the
    /// last state is discarded.
    /// </summary>
    internal static FSharpList<Tuple<Microsoft.CodeAnalysis.SyntaxTrivia, SyntaxUtils.TriviaKind>>
    GroupTriviaByKind(FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> exists, SyntaxUtils.TriviaKind currentState, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> stateList, FSharpList<Tuple<Microsoft.CodeAnalysis.SyntaxTrivia, SyntaxUtils.TriviaKind>> result) {
      // The loop stands in for recursion, and each pass consumes exactly one element of exists, so
      // it ends when the list is empty.
      while (true) {
        if (exists.TailOrNull != null) {
          Microsoft.CodeAnalysis.SyntaxTrivia head = exists.HeadOrDefault;
          SyntaxKind kind = CSharpExtensions.Kind(head);
          // Comments and directives count as middle trivia; whitespace and line breaks do not, so
          // they pile up in stateList until the next middle trivia or the end.
          bool isMiddle =
              SyntaxKind.SingleLineCommentTrivia == kind
              || SyntaxKind.MultiLineCommentTrivia == kind
              || SyntaxKind.SingleLineDocumentationCommentTrivia == kind
              || SyntaxKind.MultiLineDocumentationCommentTrivia == kind
              || SyntaxKind.IfDirectiveTrivia == kind
              || SyntaxKind.ElifDirectiveTrivia == kind
              || SyntaxKind.ElseDirectiveTrivia == kind
              || SyntaxKind.EndIfDirectiveTrivia == kind
              || SyntaxKind.RegionDirectiveTrivia == kind
              || SyntaxKind.EndRegionDirectiveTrivia == kind
              || SyntaxKind.ErrorDirectiveTrivia == kind
              || SyntaxKind.WarningDirectiveTrivia == kind
              || SyntaxKind.LineDirectiveTrivia == kind
              || SyntaxKind.PragmaWarningDirectiveTrivia == kind
              || SyntaxKind.PragmaChecksumDirectiveTrivia == kind;

          if (isMiddle) {
            FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> tail = exists.TailOrNull;
            Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<Microsoft.CodeAnalysis.SyntaxTrivia, SyntaxUtils.TriviaKind>>> transition =
                TriviaFormatter.TransitionTriviaState2<Microsoft.CodeAnalysis.SyntaxTrivia>(currentState, SyntaxUtils.TriviaKind.TriviaMiddle, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(head, stateList), result);
            result = transition.Item2;
            // The run has been handed over, so the next run starts empty.
            stateList = FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Empty;
            currentState = transition.Item1;
            exists = tail;
            continue;
          }
        }

        // This is reached when exists is empty, including when it was empty on entry. The leftover
        // plain trivia, possibly none, is flushed with TriviaEnd.
        if (exists.TailOrNull == null) {
          return TriviaFormatter.TransitionTriviaState2<Microsoft.CodeAnalysis.SyntaxTrivia>(currentState, SyntaxUtils.TriviaKind.TriviaEnd, stateList, result)
              .Item2;
        }

        FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> rest = exists.TailOrNull;
        // Non-middle trivia is only collected here; it reaches TransitionTriviaState2 later, as
        // part of a run.
        stateList = FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(exists.HeadOrDefault, stateList);
        exists = rest;
      }
    }

  /// <summary>
  /// Performs one step of a pairwise walk over existing and user trivia, consing kept trivia onto
  /// state. It recurses by calling nextFunc with the new lists, or stops by returning state. If a
  /// special case's inner kind check fails, control falls through to the general rules below.
  /// </summary>
  internal
  static
  FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>
  CollectKeptTrivia(
      DevExpress.SolriNex.Formatting.Core.FormattingTrivia.KeepTriviaOptions
      keepOpts,
      Dictionary<Microsoft.CodeAnalysis.SyntaxTrivia, SyntaxUtils.TriviaKind> kinds,
      FSharpFunc<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpFunc<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpFunc<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<
      Microsoft.
      CodeAnalysis.
      SyntaxTrivia>>>> nextFunc,
      FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> exists,
      FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> users,
      FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> state,
      Microsoft.FSharp.Core.Unit unitVar
      ) {
  // Exactly one existing trivia is left and there is user trivia remaining.
  if (exists.TailOrNull != null && exists.TailOrNull.TailOrNull == null && users.TailOrNull != null) {
    Microsoft.CodeAnalysis.SyntaxTrivia userHead = users.HeadOrDefault;
    Microsoft.CodeAnalysis.SyntaxTrivia existHead = exists.HeadOrDefault;
    if (SyntaxKind.WhitespaceTrivia == CSharpExtensions.Kind(existHead)
        && SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(userHead)) {
      // The lone existing whitespace is not consumed, so later steps can compare it again. Only
      // the user line break is taken. Example: exists [ws], users [eol; x] gives nextFunc([ws],
      // [x], eol :: state).
      return FSharpFunc<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>.InvokeFast(
                                                                                                                                     nextFunc,
                                                                                                                                     exists,
                                                                                                                                     users.TailOrNull,
                                                                                                                                     FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(
                                                                                                                                                                       userHead,
                                                                                                                                                                       state));
    }
  }

  // Exactly one existing trivia is left and the user trivia is used up.
  if (exists.TailOrNull != null && exists.TailOrNull.TailOrNull == null && users.TailOrNull == null) {
    Microsoft.CodeAnalysis.SyntaxTrivia existHead = exists.HeadOrDefault;
    if (SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(existHead)
        && DevExpress.SolriNex.Formatting.Core.FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, existHead)) {
      // This ends the walk without calling nextFunc. If checkCanKeepEOL rejects the break, the
      // code reaches the users-empty branch below and the break is dropped.
      return FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(
                                                               existHead, state);
    }
  }

  // In the general step, both heads are consumed and only the user head is kept, so the existing
  // head is discarded.
  if (users.TailOrNull != null) {
  if (exists.TailOrNull != null) {
  Microsoft.CodeAnalysis.SyntaxTrivia userHead = users.HeadOrDefault;
  FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> userTail = users.TailOrNull;

  FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> existTail = exists.TailOrNull;
  return FSharpFunc<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>.InvokeFast(
                                                                                                                               nextFunc,
                                                                                                                               existTail,
                                                                                                                               userTail,
                                                                                                                               FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(
                                                                                                                                                                 userHead, state));
  }else {
  // Once exists runs out, the remaining user trivia is reversed before being prepended, so state
  // stays newest-first. Example: users [a; b] with state [s] gives [b; a; s].
  return Microsoft.FSharp.Core.Operators.op_Append<Microsoft.CodeAnalysis.SyntaxTrivia>(
                                                                                      ListModule.Reverse<Microsoft.CodeAnalysis.SyntaxTrivia>(
                                                                                                                                           users), state);
  }
  }else {
  // Once users runs out, any remaining existing trivia is dropped, apart from the lone-EOL case
  // handled above.
  return state;
  }
  }

  /// <summary>
  /// Adds one rule ahead of CollectKeptTrivia: a single remaining existing whitespace is kept when
  /// the most recently kept trivia is a line break or a directive.
  /// </summary>
  internal
  static
  FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>
  CheckKeepSingleTrivia(
      DevExpress.SolriNex.Formatting.Core.FormattingTrivia.KeepTriviaOptions
      keepOpts,
      Dictionary<Microsoft.CodeAnalysis.SyntaxTrivia, SyntaxUtils.TriviaKind> kinds,
      FSharpFunc<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpFunc<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpFunc<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<
      Microsoft.
      CodeAnalysis.
      SyntaxTrivia>>>> nextFunc,
      FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> exists,
      FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> users,
      FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> state
      ) {
  // This looks at the newest kept trivia, since state is newest-first. An empty state leaves the
  // flag false.
  bool stateEndsWithBreak = false;

  if (state.TailOrNull != null) {
    SyntaxKind kind = CSharpExtensions.Kind(state.HeadOrDefault);
    // Line breaks and directives count here, but comments do not, so whitespace after a comment is
    // not kept by this rule.
    stateEndsWithBreak =
        SyntaxKind.EndOfLineTrivia == kind
        || SyntaxKind.IfDirectiveTrivia == kind
        || SyntaxKind.ElifDirectiveTrivia == kind
        || SyntaxKind.ElseDirectiveTrivia == kind
        || SyntaxKind.EndIfDirectiveTrivia == kind
        || SyntaxKind.RegionDirectiveTrivia == kind
        || SyntaxKind.EndRegionDirectiveTrivia == kind
        || SyntaxKind.ErrorDirectiveTrivia == kind
        || SyntaxKind.WarningDirectiveTrivia == kind
        || SyntaxKind.LineDirectiveTrivia == kind
        || SyntaxKind.PragmaWarningDirectiveTrivia == kind
        || SyntaxKind.PragmaChecksumDirectiveTrivia == kind;
  }

  if (exists.TailOrNull != null && exists.TailOrNull.TailOrNull == null && users.TailOrNull == null) {
    Microsoft.CodeAnalysis.SyntaxTrivia existHead = exists.HeadOrDefault;
    // The whitespace is kept and the walk stops here, as with any returned list. Without a
    // preceding break, the call goes on to CollectKeptTrivia, which keeps no lone whitespace when
    // users is empty.
    if (SyntaxKind.WhitespaceTrivia == CSharpExtensions.Kind(existHead) && stateEndsWithBreak) {
      return FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(
                                                               existHead, state);
    }
  }

  // Unit is passed as null, which is how F# represents the unit value.
  return TriviaFormatter.CollectKeptTrivia(keepOpts, kinds, nextFunc, exists, users, state, null);
  }

  /// <summary>
  /// Always returns Some of a triple: the list to continue with, what remains of a, and the new
  /// newest-first state. Which triple is built depends on how many line breaks a starts with.
  /// </summary>
  internal
  static
  Microsoft.FSharp.Core.FSharpOption
  <Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<
  Microsoft.
  CodeAnalysis.
  SyntaxTrivia>>>
  MatchCommentEolPattern(
      DevExpress.SolriNex.Formatting.Core.FormattingContext context,
      FSharpList<Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>> users,
      FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> a,
      FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> state,
      Microsoft.CodeAnalysis.SyntaxTrivia ws,
      FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> rest,
      Microsoft.CodeAnalysis.SyntaxTrivia eol2,
      Microsoft.CodeAnalysis.SyntaxTrivia eol1,
      Microsoft.CodeAnalysis.SyntaxTrivia cmt,
      FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> all,
      Microsoft.FSharp.Core.Unit unitVar) {
    // FindMatchingUserTrivia's result is used when it is Some; DefaultArg falls back to ws when it
    // is None.
    Microsoft.CodeAnalysis.SyntaxTrivia
        space =
            Microsoft.FSharp.Core.Operators.DefaultArg<Microsoft.CodeAnalysis.SyntaxTrivia>(TriviaFormatter.FindMatchingUserTrivia(context, users, null), ws);

  // In this case a starts with at least two line breaks.
  if (a.TailOrNull != null && a.TailOrNull.TailOrNull != null) {
    FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> tail = a.TailOrNull;
    Microsoft.CodeAnalysis.SyntaxTrivia second = tail.HeadOrDefault;
    Microsoft.CodeAnalysis.SyntaxTrivia first = a.HeadOrDefault;
    if (SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(first)
        && SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(second)) {
      FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> remaining = tail.TailOrNull;
      // Only the first break moves into state, and a keeps the second. The continuation is all
      // rather than rest. Example: a [e1; e2; x] gives (all, [e2; x], e1 :: state).
      return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(all, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(second, remaining), FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(first, state)));
    }
  }

  if (a.TailOrNull != null) {
    Microsoft.CodeAnalysis.SyntaxTrivia first = a.HeadOrDefault;
    if (SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(first)) {
      // Here a starts with exactly one line break. eol2 goes back in front of rest so it is
      // processed again, and a loses its break. Because state is reversed, the emitted order is
      // eol1, space, cmt.
      return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol2, rest), a.TailOrNull, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(cmt, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(space, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol1, state)))));
    }
  }

  // When a does not start with a line break, a is returned untouched. The emitted order is then
  // eol1, space, cmt, eol2, with space possibly replaced by the matching user trivia.
  return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(rest, a, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol2, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(cmt, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(space, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol1, state))))));
  }

  /// <summary>
  /// Rearranges a directive with its surrounding breaks and whitespace, based on how many line
  /// breaks users starts with. It always returns Some of (continuation list, remaining users,
  /// newest-first state).
  /// </summary>
  internal
  static
  Microsoft.FSharp.Core.FSharpOption
  <Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<
  Microsoft.
  CodeAnalysis.
  SyntaxTrivia>>>
  MatchDirectivePattern(
      FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> users,
      FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> state,
      Microsoft.CodeAnalysis.SyntaxTrivia ws,
      FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> rest,
      Microsoft.CodeAnalysis.SyntaxTrivia eol2,
      Microsoft.CodeAnalysis.SyntaxTrivia eol1,
      Microsoft.CodeAnalysis.SyntaxTrivia directive,
      Microsoft.FSharp.Core.Unit unitVar) {
  // In this case users starts with at least two line breaks.
  if (users.TailOrNull != null && users.TailOrNull.TailOrNull != null) {
    FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> tail = users.TailOrNull;
    Microsoft.CodeAnalysis.SyntaxTrivia second = tail.HeadOrDefault;
    Microsoft.CodeAnalysis.SyntaxTrivia first = users.HeadOrDefault;
    if (SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(first)
        && SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(second)) {
      FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> remaining = tail.TailOrNull;
      // Both user breaks are dropped from users, and eol1, directive, ws, eol2 are emitted in that
      // order. Example: users [e; e; u] leaves [u].
      return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(rest, remaining, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol2, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(ws, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(directive, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol1, state))))));
    }
  }

  // In this case users starts with exactly one line break.
  if (users.TailOrNull != null) {
    Microsoft.CodeAnalysis.SyntaxTrivia first = users.HeadOrDefault;
    if (SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(first)) {
      FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> tail = users.TailOrNull;
      // ws and eol2 are put back ahead of rest so a later step processes them again. users loses
      // its break, and only eol1 and directive are emitted.
      return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(ws, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol2, rest)), tail, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(directive, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol1, state))));
    }
  }

  // When users does not start with a line break, users is returned unchanged and all four trivia
  // are emitted, in the same order as the two-break case.
  return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(rest, users, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol2, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(ws, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(directive, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol1, state))))));
  }
  }
}
