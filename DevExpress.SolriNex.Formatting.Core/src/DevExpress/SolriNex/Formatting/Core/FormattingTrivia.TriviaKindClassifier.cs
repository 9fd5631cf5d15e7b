/*
 * Classifies runs of Roslyn trivia and builds the pieces used to regroup whitespace, end-of-line
 * and directive trivia. TriviaKindClassifier walks a trivia list and buffers ordinary trivia until
 * a comment or preprocessor directive closes the run. It then passes each run, with a state, to
 * changeTriviaKindState and threads the returned state and result into the next step.
 * TriviaKindRecorder5 copies each (trivia, kind) pair into a dictionary as it passes through a
 * mapping, and TriviaRewriter carries such a dictionary along with keep options. The three
 * closures taking Unit each wrap a fixed triple of trivia lists in Some, prepending their captured
 * trivia to the state list.
 */
namespace DevExpress.SolriNex.Formatting.Core
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;

  using Microsoft.CodeAnalysis;
  using Microsoft.CodeAnalysis.CSharp;

  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;

  public static partial class FormattingTrivia
  {
    internal sealed partial class TriviaKindClassifier : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>
    {
      /// <summary>
      /// This is the loop form of a tail-recursive walk: each iteration consumes one element of
      /// exists and reassigns the parameters instead of recursing, and stateList holds the current
      /// run newest first. Example: exists = [ws; eol; comment; ws2] from state S0 buffers [eol;
      /// ws], then calls changeState(S0, TriviaMiddle, [comment; eol; ws], result), giving (S1,
      /// r1). It then buffers [ws2] and at the end returns the Item2 of changeState(S1, TriviaEnd,
      /// [ws2], r1).
      /// </summary>
      public override FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> Invoke(FSharpList<SyntaxTrivia> exists, SyntaxUtils.TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> result)
      {
        while (true)
        {
          // A non-null TailOrNull means exists is a cons cell, so HeadOrDefault is a real element
          // rather than a default value.
          if (((object)exists.TailOrNull) != null)
          {
            SyntaxTrivia head = exists.HeadOrDefault;
            bool matchValue;
            // Only comments, including documentation comments, and the listed preprocessor
            // directives end a run; whitespace, end-of-line and every other kind fall to the
            // default and are buffered further down.
            switch (head.Kind())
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
                matchValue = true;
                break;
              default:
                matchValue = false;
                break;
            }
            if (matchValue)
            {
              FSharpList<SyntaxTrivia> tail = exists.TailOrNull;
              // Specialize instantiates the generic changeTriviaKindState for SyntaxTrivia, and
              // the cast gives the curried four-argument shape that InvokeFast expects.
              FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>>> changeState = (FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>>>)changeTriviaKindState.Specialize<SyntaxTrivia>();
              // The closing comment or directive is prepended, so it is passed as the newest item
              // of the run it ends.
              Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>> e = FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind>.InvokeFast(changeState, currentState, SyntaxUtils.TriviaKind.TriviaMiddle, FSharpList<SyntaxTrivia>.Cons(head, stateList), result);
              result = e.Item2;
              // Clearing the buffer keeps trivia already handed to changeState from being passed
              // again with the next run.
              stateList = FSharpList<SyntaxTrivia>.Empty;
              currentState = e.Item1;
              exists = tail;
              continue;
            }
          }
          // Reached either on an empty list or after a head that did not match; only the empty
          // case returns here.
          if (((object)exists.TailOrNull) == null)
          {
            FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>>> changeState = (FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>>>)changeTriviaKindState.Specialize<SyntaxTrivia>();
            // The final flush uses TriviaEnd and passes whatever was buffered since the last
            // comment or directive, which may be empty. Only the result list is returned; the
            // final state is dropped.
            return FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind>.InvokeFast(changeState, currentState, SyntaxUtils.TriviaKind.TriviaEnd, stateList, result).Item2;
          }
          FSharpList<SyntaxTrivia> rest = exists.TailOrNull;
          SyntaxTrivia trivia = exists.HeadOrDefault;
          // Ordinary trivia is prepended, so the buffer holds the run in reverse input order.
          stateList = FSharpList<SyntaxTrivia>.Cons(trivia, stateList);
          exists = rest;
        }
      }
    }

    /// <summary>
    /// Mapping function with a side effect: it returns the trivia unchanged while recording its
    /// kind in map.
    /// </summary>
    [Serializable]
    internal sealed class TriviaKindRecorder5 : FSharpFunc<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map;

      [DebuggerNonUserCode]
      internal TriviaKindRecorder5(Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map)
      {
        this.map = map;
      }

      public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind> tupledArg)
      {
        SyntaxTrivia trivia = tupledArg.Item1;
        SyntaxUtils.TriviaKind kind = tupledArg.Item2;
        // Dictionary.Add throws ArgumentException if an equal trivia is already a key, so each
        // trivia may pass through this function at most once per map.
        map.Add(trivia, kind);
        return trivia;
      }
    }

    /// <summary>
    /// Deferred result that, when invoked, yields Some(rest, users, directive :: Whitespace ::
    /// EndOfLine :: state).
    /// </summary>
    [Serializable]
    internal sealed class DirectiveSplitResult : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>
    {
      /// <summary>
      /// Accumulated trivia, newest first; Invoke prepends the captured trivia to this list.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpList<SyntaxTrivia> state;
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpList<SyntaxTrivia> users;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public SyntaxTrivia Whitespace;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpList<SyntaxTrivia> rest;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public SyntaxTrivia EndOfLine;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public SyntaxTrivia directive;

      [DebuggerNonUserCode]
      internal DirectiveSplitResult(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, SyntaxTrivia whitespace, FSharpList<SyntaxTrivia> rest, SyntaxTrivia endOfLine, SyntaxTrivia directive)
      {
        this.state = state;
        this.users = users;
        this.Whitespace = whitespace;
        this.rest = rest;
        this.EndOfLine = endOfLine;
        this.directive = directive;
      }

      /// <summary>
      /// The Unit argument is ignored, since F# passes unit as null. In the third list the
      /// directive comes first, then Whitespace, then EndOfLine, then the earlier state, which
      /// keeps the newest-first order of the accumulator.
      /// </summary>
      public override FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar)
      {
        return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, users, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(Whitespace, FSharpList<SyntaxTrivia>.Cons(EndOfLine, state)))));
      }
    }

    /// <summary>
    /// Captures the same six values as DirectiveSplitResult; Invoke chooses how to build the triple
    /// from the directive's kind.
    /// </summary>
    [Serializable]
    internal sealed class TriviaMergeClosure : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpList<SyntaxTrivia> state;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpList<SyntaxTrivia> users;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public SyntaxTrivia Whitespace;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpList<SyntaxTrivia> rest;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public SyntaxTrivia EndOfLine;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public SyntaxTrivia directive;

      [DebuggerNonUserCode]
      internal TriviaMergeClosure(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, SyntaxTrivia whitespace, FSharpList<SyntaxTrivia> rest, SyntaxTrivia endOfLine, SyntaxTrivia directive)
      {
        this.state = state;
        this.users = users;
        this.Whitespace = whitespace;
        this.rest = rest;
        this.EndOfLine = endOfLine;
        this.directive = directive;
      }

      public override FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar)
      {
        SyntaxKind kind = this.directive.Kind();
        // #if, #elif and #region are the kinds routed through a DirectiveSplitResult.
        bool matchValue = kind == SyntaxKind.IfDirectiveTrivia
          || kind == SyntaxKind.ElifDirectiveTrivia
          || kind == SyntaxKind.RegionDirectiveTrivia;
        if (matchValue)
        {
          FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> split = new FormattingTrivia.DirectiveSplitResult(state, users, Whitespace, rest, EndOfLine, directive);
          // Passing null supplies unit to the nested closure.
          return split.Invoke(null);
        }
        // Every other directive kind gets the triple built inline, in the same order: directive,
        // Whitespace, EndOfLine, then state.
        return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, users, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(Whitespace, FSharpList<SyntaxTrivia>.Cons(EndOfLine, state)))));
      }
    }

    /// <summary>
    /// Variant without a directive: Invoke yields Some(rest, users, Whitespace :: EndOfLine ::
    /// state), with rest and users passed through untouched.
    /// </summary>
    [Serializable]
    internal sealed class TriviaTrailingClosure : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpList<SyntaxTrivia> state;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpList<SyntaxTrivia> users;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public SyntaxTrivia Whitespace;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpList<SyntaxTrivia> rest;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public SyntaxTrivia EndOfLine;

      [DebuggerNonUserCode]
      internal TriviaTrailingClosure(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, SyntaxTrivia whitespace, FSharpList<SyntaxTrivia> rest, SyntaxTrivia endOfLine)
      {
        this.state = state;
        this.users = users;
        this.Whitespace = whitespace;
        this.rest = rest;
        this.EndOfLine = endOfLine;
      }

      public override FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar)
      {
        return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, users, FSharpList<SyntaxTrivia>.Cons(Whitespace, FSharpList<SyntaxTrivia>.Cons(EndOfLine, state))));
      }
    }

    [Serializable]
    internal sealed partial class TriviaRewriter : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>
    {
      /// <summary>
      /// The constructor stores keepOpts as given, and it stores kinds by reference because
      /// Dictionary is a reference type.
      /// </summary>
      public FormattingTrivia.KeepTriviaOptions keepOpts;

      /// <summary>
      /// Trivia-to-kind table of the same type that TriviaKindRecorder5 fills.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds;

      [DebuggerNonUserCode]
      internal TriviaRewriter(FormattingTrivia.KeepTriviaOptions keepOpts, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds)
      {
        this.keepOpts = keepOpts;
        this.kinds = kinds;
      }
    }
  }
}
