/*
 * Merges a node's existing trivia with user-supplied trivia, deciding where end-of-line and
 * whitespace trivia survive, and splits existing trivia into runs at comments and directives.
 * MergeTriviaLists walks the existing and user lists together and emits trivia by consing onto a
 * state accumulator, so that list is in reverse order. It hands special end-of-list shapes to
 * BuildTrailingState or FormattingTrivia.getState. ScanTriviaKinds gathers non-comment trivia into
 * a pending run. At each comment, each listed directive and the end of input, it passes the run to
 * TransitionTriviaState4, which picks a folder by the current and new TriviaKind and folds the run
 * into the result.
 */
using System;
using System.Collections.Generic;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static SyntaxUtils;

namespace TriviaFormatting
{
  internal static partial class TriviaFormatter
  {
    /// <summary>
    /// Handles the shape where exactly an end-of-line then whitespace remain in the existing list
    /// (eol, ws). Returns null when the user list holds more than one item or a single non-EOL
    /// item, so the caller falls back to pairwise merging. Otherwise ws is emitted, eol is emitted
    /// before it depending on checkCanKeepEOL and isHasEOL, and the new accumulator goes to
    /// getState.
    /// </summary>
    internal static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> BuildTrailingState(DevExpress.SolriNex.Formatting.Core.FormattingTrivia.KeepTriviaOptions keepOpts, bool isHasEOL, Dictionary<SyntaxTrivia, TriviaKind> kinds, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia ws, SyntaxTrivia eol, Unit unitVar)
    {
      FSharpList<SyntaxTrivia> newState;
      // Users are non-empty here, and only a lone user EOL is accepted.
      if (users.TailOrNull != null)
      {
        if (users.TailOrNull.TailOrNull != null || users.HeadOrDefault.Kind() != SyntaxKind.EndOfLineTrivia)
          return null;
        // The EOL is dropped only when checkCanKeepEOL refuses it and isHasEOL is set. For
        // example, canKeep false with isHasEOL true gives ws::state, and any other combination
        // gives ws::eol::state. Cons order puts eol before ws in the forward list.
        bool keepWhitespaceOnly = !DevExpress.SolriNex.Formatting.Core.FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol) && isHasEOL;
        newState = keepWhitespaceOnly
          ? FSharpList<SyntaxTrivia>.Cons(ws, state)
          : FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state));
      }
      else
      {
        // With no user trivia, the EOL is added when it can be kept, or when isHasEOL is false and
        // stateEndsEOL reports false for the accumulator.
        bool addEol = DevExpress.SolriNex.Formatting.Core.FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol)
          || !(isHasEOL || DevExpress.SolriNex.Formatting.Core.FormattingTrivia.stateEndsEOL(state));
        newState = addEol
          ? FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state))
          : FSharpList<SyntaxTrivia>.Cons(ws, state);
      }
      return DevExpress.SolriNex.Formatting.Core.FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(newState);
    }

    /// <summary>
    /// Merges existing trivia (exists) with user trivia (users) into state, which is built by Cons
    /// and so holds the output reversed. Each iteration tries shape rules that produce the next
    /// (exists, users, state) triple. When none applies, it falls back to replacing one existing
    /// item with one user item.
    /// </summary>
    internal static FSharpList<SyntaxTrivia> MergeTriviaLists(DevExpress.SolriNex.Formatting.Core.FormattingTrivia.KeepTriviaOptions keepOpts, bool isHasEOL, Dictionary<SyntaxTrivia, TriviaKind> kinds, FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state)
    {
      while (true)
      {
        FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> next = null;
        // Two or more existing items: the rules look at the first pair.
        if (exists.TailOrNull != null && exists.TailOrNull.TailOrNull != null)
        {
          SyntaxTrivia first = exists.HeadOrDefault;
          FSharpList<SyntaxTrivia> rest = exists.TailOrNull;
          SyntaxTrivia second = rest.HeadOrDefault;
          // With two EOLs in a row, the first is kept only if checkCanKeepEOL allows it, and a
          // leading user EOL is then consumed in its place. Example: exists [EOL; EOL; WS], users
          // [EOL], canKeep true gives exists [EOL; WS], users [], state [EOL].
          if (first.Kind() == SyntaxKind.EndOfLineTrivia && second.Kind() == SyntaxKind.EndOfLineTrivia)
          {
            bool canKeep = DevExpress.SolriNex.Formatting.Core.FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, first);
            FSharpList<SyntaxTrivia> nextState = canKeep ? FSharpList<SyntaxTrivia>.Cons(first, state) : state;
            FSharpList<SyntaxTrivia> nextUsers = users.TailOrNull != null && users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia && canKeep
              ? users.TailOrNull
              : users;
            next = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(
              new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(second, rest.TailOrNull), nextUsers, nextState));
          }
          else if (rest.TailOrNull.TailOrNull == null && first.Kind() == SyntaxKind.EndOfLineTrivia && second.Kind() == SyntaxKind.WhitespaceTrivia)
          {
            next = BuildTrailingState(keepOpts, isHasEOL, kinds, users, state, second, first, null);
          }
        }
        else if (exists.TailOrNull != null)
        {
          SyntaxTrivia ws = exists.HeadOrDefault;
          if (ws.Kind() == SyntaxKind.WhitespaceTrivia)
          {
            if (users.TailOrNull == null)
            {
              next = DevExpress.SolriNex.Formatting.Core.FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(ws, state));
            }
            else if (users.TailOrNull.TailOrNull == null && users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia)
            {
              SyntaxTrivia eol = users.HeadOrDefault;
              FSharpList<SyntaxTrivia> nextState = isHasEOL
                ? FSharpList<SyntaxTrivia>.Cons(ws, state)
                : FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state));
              next = DevExpress.SolriNex.Formatting.Core.FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(nextState);
            }
            else if (users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia)
            {
              SyntaxTrivia eol = users.HeadOrDefault;
              next = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(
                new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Empty), users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(eol, state)));
            }
          }
        }
        else if (users.TailOrNull != null && users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia)
        {
          SyntaxTrivia eol = users.HeadOrDefault;
          if (users.TailOrNull.TailOrNull == null)
          {
            FSharpList<SyntaxTrivia> nextState = isHasEOL ? state : FSharpList<SyntaxTrivia>.Cons(eol, state);
            next = DevExpress.SolriNex.Formatting.Core.FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(nextState);
          }
          else
          {
            next = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(
              new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Empty, users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(eol, state)));
          }
        }

        // A rule fired, so its triple is adopted and the rules are tried again from the top.
        if (next != null)
        {
          exists = next.Value.Item1;
          users = next.Value.Item2;
          state = next.Value.Item3;
          continue;
        }
        // Fallback with no user items: the rest of exists is discarded and state is the result.
        if (users.TailOrNull == null)
          return state;
        // Existing list exhausted: the remaining user items are appended in one step. Reversing
        // them first keeps the accumulator in reverse order.
        if (exists.TailOrNull == null)
          return Operators.op_Append<SyntaxTrivia>(ListModule.Reverse<SyntaxTrivia>(users), state);
        // Otherwise a user item takes the place of the existing item at the same position,
        // consuming one from each list.
        state = FSharpList<SyntaxTrivia>.Cons(users.HeadOrDefault, state);
        users = users.TailOrNull;
        exists = exists.TailOrNull;
      }
    }

    /// <summary>
    /// Folds a pending run of trivia into result when moving from currentState to newState,
    /// choosing the folder object by the pair of tags, and returns the state to continue with plus
    /// the new result. Only TriviaMiddle or TriviaStartEnd as the current state, paired with
    /// TriviaMiddle or TriviaEnd as the new state, folds anything. Every other pair returns
    /// newState with result unchanged.
    /// </summary>
    internal static Tuple<TriviaKind, FSharpList<Tuple<TItem, TriviaKind>>> TransitionTriviaState4<TItem>(TriviaKind currentState, TriviaKind newState, FSharpList<TItem> trivia, FSharpList<Tuple<TItem, TriviaKind>> result)
    {
      switch (currentState.Tag)
      {
        case TriviaKind.Tags.TriviaMiddle:
          switch (newState.Tag)
          {
            case TriviaKind.Tags.TriviaMiddle:
              // ListModule.Fold visits trivia from head to tail, starting from result. Runs from
              // ScanTriviaKinds are built by Cons, so the newest item is visited first.
              return new Tuple<TriviaKind, FSharpList<Tuple<TItem, TriviaKind>>>(TriviaKind.TriviaMiddle, ListModule.Fold<TItem, FSharpList<Tuple<TItem, TriviaKind>>>(new MiddleAppender<TItem>(), result, trivia));
            case TriviaKind.Tags.TriviaEnd:
              return new Tuple<TriviaKind, FSharpList<Tuple<TItem, TriviaKind>>>(TriviaKind.TriviaEnd, ListModule.Fold<TItem, FSharpList<Tuple<TItem, TriviaKind>>>(new EndAppender<TItem>(), result, trivia));
          }
          break;
        case TriviaKind.Tags.TriviaStartEnd:
          switch (newState.Tag)
          {
            case TriviaKind.Tags.TriviaMiddle:
              // From TriviaStartEnd the collector folders are used instead of the appenders, and
              // the returned state is the new one.
              return new Tuple<TriviaKind, FSharpList<Tuple<TItem, TriviaKind>>>(TriviaKind.TriviaMiddle, ListModule.Fold<TItem, FSharpList<Tuple<TItem, TriviaKind>>>(new MiddleCollector<TItem>(), result, trivia));
            case TriviaKind.Tags.TriviaEnd:
              return new Tuple<TriviaKind, FSharpList<Tuple<TItem, TriviaKind>>>(TriviaKind.TriviaEnd, ListModule.Fold<TItem, FSharpList<Tuple<TItem, TriviaKind>>>(new EndCollector<TItem>(), result, trivia));
          }
          break;
      }
      // Unmatched pairs: the run is not added to result.
      return new Tuple<TriviaKind, FSharpList<Tuple<TItem, TriviaKind>>>(newState, result);
    }

    /// <summary>
    /// Walks existing trivia and splits it at comments and the listed directives. Other trivia
    /// accumulates in stateList. Each split point closes the run, itself included, as TriviaMiddle,
    /// and the end of the list closes the leftover run as TriviaEnd.
    /// </summary>
    internal static FSharpList<Tuple<SyntaxTrivia, TriviaKind>> ScanTriviaKinds(FSharpList<SyntaxTrivia> exists, TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, TriviaKind>> result)
    {
      while (true)
      {
        // End of input: the leftover run, possibly empty, is folded as TriviaEnd and only the
        // result list is returned.
        if (exists.TailOrNull == null)
          return TransitionTriviaState4<SyntaxTrivia>(currentState, TriviaKind.TriviaEnd, stateList, result).Item2;

        SyntaxTrivia trivia = exists.HeadOrDefault;
        FSharpList<SyntaxTrivia> rest = exists.TailOrNull;
        bool isMiddle;
        // Comments and these directive kinds mark a split point. Other kinds, including
        // whitespace, EOL and unlisted directives such as #define, stay in the run.
        switch (trivia.Kind())
        {
          case SyntaxKind.SingleLineCommentTrivia:
          case SyntaxKind.MultiLineCommentTrivia:
          case SyntaxKind.SingleLineDocumentationCommentTrivia:
          case SyntaxKind.MultiLineDocumentationCommentTrivia:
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
            isMiddle = true;
            break;
          default:
            isMiddle = false;
            break;
        }

        if (isMiddle)
        {
          // The marker is consed on top of the pending run, so it heads the list handed to the
          // fold; the run is then reset.
          Tuple<TriviaKind, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>> transition = TransitionTriviaState4<SyntaxTrivia>(currentState, TriviaKind.TriviaMiddle, FSharpList<SyntaxTrivia>.Cons(trivia, stateList), result);
          exists = rest;
          currentState = transition.Item1;
          stateList = FSharpList<SyntaxTrivia>.Empty;
          result = transition.Item2;
        }
        else
        {
          exists = rest;
          // Cons keeps the run newest-first.
          stateList = FSharpList<SyntaxTrivia>.Cons(trivia, stateList);
        }
      }
    }
  }
}
