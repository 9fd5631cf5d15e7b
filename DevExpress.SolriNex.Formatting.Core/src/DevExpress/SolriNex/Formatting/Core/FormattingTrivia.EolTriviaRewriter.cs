/*
 * Rewrites runs of Roslyn end-of-line and whitespace trivia and tags trivia with TriviaKind
 * positions, using F# closure classes. EolTriviaRewriter walks two trivia lists, exists and users,
 * at the same time and pushes the items it keeps onto a state accumulator, which therefore grows
 * in reverse order; it hands some cases to EolTriviaStepper and getState. The four accumulator
 * classes are fold functions that pair each trivia with one fixed TriviaKind and prepend the pair
 * to a list. TriviaStateFunctionFactory produces a TriviaStateTransition5 for each element type,
 * and that transition uses the current and new TriviaKind to pick which accumulator, if any, folds
 * a batch of trivia. EolCountMapper is built around such a type function.
 */
using System;
using System.Diagnostics;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static SyntaxUtils;

namespace DevExpress.SolriNex.Formatting.Core
{
  public static partial class FormattingTrivia
  {
    internal sealed partial class EolTriviaRewriter : OptimizedClosures.FSharpFunc<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>
    {
      /// <summary>
      /// Loops instead of recursing. Each pass tries four patterns in order, and the first one that
      /// yields a step replaces exists, users and state and restarts the loop. If none applies, one
      /// item is taken from each list and the users head is copied to state. The loop returns state
      /// once users is empty. It also ends when exists is empty and users cannot be consumed
      /// further, and then returns the remaining users reversed in front of state, so the returned
      /// list keeps state's reversed order.
      /// </summary>
      public override FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> Invoke(FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> exists, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> users, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> state)
      {
        while (true)
        {
          FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> existsList;
          FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> existsTail;
          Microsoft.CodeAnalysis.SyntaxTrivia second;
          Microsoft.CodeAnalysis.SyntaxTrivia first;
          FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> rest;
          bool canKeepEol;
          FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> newAcc;

          // Pattern 1: exists starts with two end-of-line trivia.
          FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>> eolPairStep = null;

          // A non-null TailOrNull means the F# list is non-empty, and checking it two levels deep
          // means the list has at least two items.
          if (exists.TailOrNull != null)
          {
            existsList = exists;
            if (existsList.TailOrNull.TailOrNull != null)
            {
              existsTail = existsList.TailOrNull;
              second = existsTail.HeadOrDefault;
              first = existsList.HeadOrDefault;

              if (first.Kind() == Microsoft.CodeAnalysis.CSharp.SyntaxKind.EndOfLineTrivia && second.Kind() == Microsoft.CodeAnalysis.CSharp.SyntaxKind.EndOfLineTrivia)
              {
                rest = existsTail.TailOrNull;
                // checkCanKeepEOL uses the accumulated state and the keepOpts and kinds fields to
                // decide whether the first of the two line breaks may be kept; when it may not,
                // the break never reaches the output.
                canKeepEol = checkCanKeepEOL(state, keepOpts, kinds, first);
                var keptAcc = FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(first, state);

                FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> accOut;

                if (canKeepEol)
                {
                  accOut = keptAcc;
                }
                else
                {
                  accOut = state;
                }

                newAcc = accOut;
                FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> nextUsers = users;

                // When the line break is kept and users also starts with one, that users line
                // break is consumed so the fallback step does not copy it into state as well.
                if (users.TailOrNull != null)
                {
                  var usersList = users;
                  if (usersList.HeadOrDefault.Kind() == Microsoft.CodeAnalysis.CSharp.SyntaxKind.EndOfLineTrivia && canKeepEol)
                  {
                    nextUsers = usersList.TailOrNull;
                  }
                }

                // Only the first line break is removed from exists, so a run is reduced pair by
                // pair: [e1; e2; e3] becomes [e2; e3] and then [e3], with a keep decision at each
                // step, and the single [e3] no longer matches this pattern.
                eolPairStep = FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(second, rest), nextUsers, newAcc));
              }
            }
          }

          if (eolPairStep != null)
          {
            var pairResult = eolPairStep.Value;
            users = pairResult.Item2;
            exists = pairResult.Item1;
            state = pairResult.Item3;
            continue;
          }

          // Pattern 2: exists is exactly an end-of-line followed by whitespace. EolTriviaStepper
          // receives the fields, users, state and both trivia, and either returns the next three
          // lists or returns none.
          FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>> eolWhitespaceStep = null;

          if (exists.TailOrNull != null)
          {
            existsList = exists;
            if (existsList.TailOrNull.TailOrNull != null)
            {
              existsTail = existsList.TailOrNull;
              // When existsTail has exactly one item, exists has exactly two.
              if (existsTail.TailOrNull.TailOrNull == null)
              {
                second = existsTail.HeadOrDefault;
                first = existsList.HeadOrDefault;

                if (first.Kind() == Microsoft.CodeAnalysis.CSharp.SyntaxKind.EndOfLineTrivia && second.Kind() == Microsoft.CodeAnalysis.CSharp.SyntaxKind.WhitespaceTrivia)
                {
                  FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>> stepper = new FormattingTrivia.EolTriviaStepper(keepOpts, isHasEOL, kinds, users, state, second, first);
                  // The closure takes F# unit, which is passed here as null.
                  eolWhitespaceStep = stepper.Invoke(null);
                }
              }
            }
          }

          if (eolWhitespaceStep != null)
          {
            var stepResult = eolWhitespaceStep.Value;
            exists = stepResult.Item1;
            users = stepResult.Item2;
            state = stepResult.Item3;
            continue;
          }

          // Pattern 3: exists holds a single whitespace trivia.
          FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>> whitespaceStep = null;

          if (exists.TailOrNull != null)
          {
            existsList = exists;
            if (existsList.TailOrNull.TailOrNull == null)
            {
              second = existsList.HeadOrDefault;

              if (second.Kind() == Microsoft.CodeAnalysis.CSharp.SyntaxKind.WhitespaceTrivia)
              {
                if (users.TailOrNull != null)
                {
                  var usersList = users;
                  first = usersList.HeadOrDefault;

                  // users is a single end-of-line. isHasEOL decides whether that line break is
                  // left out, and the whitespace is pushed on top either way: state [x] becomes
                  // [ws; x] when isHasEOL is set and [ws; eol; x] otherwise.
                  if (usersList.TailOrNull.TailOrNull == null && first.Kind() == Microsoft.CodeAnalysis.CSharp.SyntaxKind.EndOfLineTrivia)
                  {
                    FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> result;

                    if (isHasEOL)
                    {
                      result = FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(second, state);
                    }
                    else
                    {
                      result = FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(second, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(first, state));
                    }

                    // The loop continues with whatever three lists getState yields for this
                    // accumulator, if it yields any.
                    whitespaceStep = FormattingTrivia.getState<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, Microsoft.CodeAnalysis.SyntaxTrivia, Microsoft.CodeAnalysis.SyntaxTrivia>(result);
                  }
                  else if (first.Kind() == Microsoft.CodeAnalysis.CSharp.SyntaxKind.EndOfLineTrivia)
                  {
                    // users starts with a line break and has more items after it. The break moves
                    // to state and the whitespace stays alone in exists, so this same pattern is
                    // tried again on the next users item.
                    whitespaceStep = FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(second, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Empty), usersList.TailOrNull, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(first, state)));
                  }
                }
                else
                {
                  // With no users left, only the whitespace is added.
                  whitespaceStep = FormattingTrivia.getState<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, Microsoft.CodeAnalysis.SyntaxTrivia, Microsoft.CodeAnalysis.SyntaxTrivia>(FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(second, state));
                }
              }
            }
          }

          if (whitespaceStep != null)
          {
            var whitespaceResult = whitespaceStep.Value;
            exists = whitespaceResult.Item1;
            users = whitespaceResult.Item2;
            state = whitespaceResult.Item3;
            continue;
          }

          // Pattern 4: exists is used up and users still has items.
          FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>> userEolStep = null;

          if (exists.TailOrNull == null && users.TailOrNull != null)
          {
            var usersList = users;
            second = usersList.HeadOrDefault;

            // A final users line break is dropped when isHasEOL is set and kept otherwise.
            if (usersList.TailOrNull.TailOrNull == null && second.Kind() == Microsoft.CodeAnalysis.CSharp.SyntaxKind.EndOfLineTrivia)
            {
              FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> result;

              if (isHasEOL)
              {
                result = state;
              }
              else
              {
                result = FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(second, state);
              }

              userEolStep = FormattingTrivia.getState<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, Microsoft.CodeAnalysis.SyntaxTrivia, Microsoft.CodeAnalysis.SyntaxTrivia>(result);
            }
            else if (second.Kind() == Microsoft.CodeAnalysis.CSharp.SyntaxKind.EndOfLineTrivia)
            {
              // A users line break that is not the last one moves to state, and the loop repeats
              // on the rest of users.
              userEolStep = FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Empty, usersList.TailOrNull, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(second, state)));
            }
          }

          if (userEolStep != null)
          {
            var userEolResult = userEolStep.Value;
            exists = userEolResult.Item1;
            users = userEolResult.Item2;
            state = userEolResult.Item3;
            continue;
          }

          // An empty users ends the walk with the accumulator as it stands, even if exists still
          // has items.
          if (users.TailOrNull == null)
          {
            return state;
          }

          // Both lists advance together, and the users item is kept rather than the exists one.
          if (exists.TailOrNull != null)
          {
            state = FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(users.HeadOrDefault, state);
            users = users.TailOrNull;
            exists = exists.TailOrNull;
            continue;
          }

          // Reached with exists empty and users non-empty, when the head of users is not a line
          // break or when getState yielded no step.
          break;
        }

        // Reversing users before appending puts its items in the same last-first order as state:
        // users [a; b] and state [x] give [b; a; x].
        return ListModule.Append<Microsoft.CodeAnalysis.SyntaxTrivia>(ListModule.Reverse<Microsoft.CodeAnalysis.SyntaxTrivia>(users), state);
      }
    }

    /// <summary>
    /// Function for accumulation of SyntaxUtils.TriviaKind state
    /// </summary>
    [Serializable]
    internal sealed class StartTriviaAccumulator<_Data_> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<_Data_, TriviaKind>>, _Data_, FSharpList<Tuple<_Data_, TriviaKind>>>
    {
      [DebuggerNonUserCode]
      internal StartTriviaAccumulator()
    {
}
      /// <summary>
      /// Used as a Fold folder: each item is paired with TriviaStart and prepended, so folding [a;
      /// b] onto [] gives [(b, TriviaStart); (a, TriviaStart)].
      /// </summary>
      public override FSharpList<Tuple<_Data_, TriviaKind>> Invoke(FSharpList<Tuple<_Data_, TriviaKind>> state, _Data_ t)
      {
        return FSharpList<Tuple<_Data_, TriviaKind>>.Cons(new Tuple<_Data_, TriviaKind>(t, TriviaKind.TriviaStart), state);
      }
    }

    /// <summary>
    /// Has the same folder shape as StartTriviaAccumulator but tags every item TriviaStartEnd.
    /// </summary>
    [Serializable]
    internal sealed class StartEndTriviaAccumulator<a> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<a, TriviaKind>>, a, FSharpList<Tuple<a, TriviaKind>>>
    {
      [DebuggerNonUserCode]
      internal StartEndTriviaAccumulator()
      {
}
      public override FSharpList<Tuple<a, TriviaKind>> Invoke(FSharpList<Tuple<a, TriviaKind>> state, a t)
      {
        return FSharpList<Tuple<a, TriviaKind>>.Cons(new Tuple<a, TriviaKind>(t, TriviaKind.TriviaStartEnd), state);
      }
    }

    /// <summary>
    /// Has the same folder shape as StartTriviaAccumulator but tags every item TriviaMiddle.
    /// </summary>
    [Serializable]
    internal sealed class MiddleTriviaAccumulator<a> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<a, TriviaKind>>, a, FSharpList<Tuple<a, TriviaKind>>>
    {
      [DebuggerNonUserCode]
      internal MiddleTriviaAccumulator()
      {
}
      public override FSharpList<Tuple<a, TriviaKind>> Invoke(FSharpList<Tuple<a, TriviaKind>> state, a t)
      {
        return FSharpList<Tuple<a, TriviaKind>>.Cons(new Tuple<a, TriviaKind>(t, TriviaKind.TriviaMiddle), state);
      }
    }

    /// <summary>
    /// Has the same folder shape as StartTriviaAccumulator but tags every item TriviaEnd.
    /// </summary>
    [Serializable]
    internal sealed class EndTriviaAccumulator<a> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<a, TriviaKind>>, a, FSharpList<Tuple<a, TriviaKind>>>
    {
      [DebuggerNonUserCode]
      internal EndTriviaAccumulator()
      {
}
      public override FSharpList<Tuple<a, TriviaKind>> Invoke(FSharpList<Tuple<a, TriviaKind>> state, a t)
      {
        return FSharpList<Tuple<a, TriviaKind>>.Cons(new Tuple<a, TriviaKind>(t, TriviaKind.TriviaEnd), state);
      }
    }

    /// <summary>
    /// An F# generic function value: Specialize creates a new TriviaStateTransition5 for the
    /// requested element type and passes this factory to it.
    /// </summary>
    [Serializable]
    internal sealed class TriviaStateFunctionFactory : FSharpTypeFunc
    {
      [DebuggerNonUserCode]
      internal TriviaStateFunctionFactory()
      {
}
      [DebuggerNonUserCode]
      public override object Specialize<a>()
      {
        return new FormattingTrivia.TriviaStateTransition5<a>(this);
      }
    }

    /// <summary>
    /// Function for accumulating state, which after play we return to the state result
    /// </summary>
    [Serializable]
    internal sealed class TriviaStateTransition5<a> : OptimizedClosures.FSharpFunc<TriviaKind, TriviaKind, FSharpList<a>, FSharpList<Tuple<a, TriviaKind>>, Tuple<TriviaKind, FSharpList<Tuple<a, TriviaKind>>>>
    {
      /// <summary>
      /// Holds the factory that created this transition.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FormattingTrivia.TriviaStateFunctionFactory Factory;
      [DebuggerNonUserCode]
      internal TriviaStateTransition5(FormattingTrivia.TriviaStateFunctionFactory factory)
      {
        Factory = factory;
      }
      /// <summary>
      /// Returns the next state together with the result list. Trivia are folded onto result only
      /// when the current state is TriviaStartEnd or TriviaMiddle and the new state is TriviaMiddle
      /// or TriviaEnd; in every other case the state becomes newState and result is returned
      /// unchanged.
      /// </summary>
      public override Tuple<TriviaKind, FSharpList<Tuple<a, TriviaKind>>> Invoke(TriviaKind currentState, TriviaKind newState, FSharpList<a> trivia, FSharpList<Tuple<a, TriviaKind>> result)
      {
        switch (currentState.Tag)
        {
          case TriviaKind.Tags.TriviaStartEnd:
            {
              switch (newState.Tag)
              {
                // Going from StartEnd to Middle, the pending trivia are tagged TriviaStart.
                case TriviaKind.Tags.TriviaMiddle:
                  {
                    return new Tuple<TriviaKind, FSharpList<Tuple<a, TriviaKind>>>(TriviaKind.TriviaMiddle, ListModule.Fold<a, FSharpList<Tuple<a, TriviaKind>>>(new FormattingTrivia.StartTriviaAccumulator<a>(), result, trivia));
                  }
                // Going from StartEnd straight to End, the trivia are tagged TriviaStartEnd:
                // trivia [a; b] folded onto result [] give (TriviaEnd, [(b, TriviaStartEnd); (a,
                // TriviaStartEnd)]).
                case TriviaKind.Tags.TriviaEnd:
                  {
                    return new Tuple<TriviaKind, FSharpList<Tuple<a, TriviaKind>>>(TriviaKind.TriviaEnd, ListModule.Fold<a, FSharpList<Tuple<a, TriviaKind>>>(new FormattingTrivia.StartEndTriviaAccumulator<a>(), result, trivia));
                  }
                // Any other new state reached from StartEnd leaves result without these trivia.
                default:
                  {
                    return new Tuple<TriviaKind, FSharpList<Tuple<a, TriviaKind>>>(newState, result);
                  }
              }
            }
          
          // From Middle, the trivia take the tag of the state being entered, either TriviaMiddle
          // or TriviaEnd.
          case TriviaKind.Tags.TriviaMiddle:
            {
              switch (newState.Tag)
              {
                case TriviaKind.Tags.TriviaMiddle:
                  {
                    return new Tuple<TriviaKind, FSharpList<Tuple<a, TriviaKind>>>(TriviaKind.TriviaMiddle, ListModule.Fold<a, FSharpList<Tuple<a, TriviaKind>>>(new FormattingTrivia.MiddleTriviaAccumulator<a>(), result, trivia));
                  }
                case TriviaKind.Tags.TriviaEnd:
                  {
                    return new Tuple<TriviaKind, FSharpList<Tuple<a, TriviaKind>>>(TriviaKind.TriviaEnd, ListModule.Fold<a, FSharpList<Tuple<a, TriviaKind>>>(new FormattingTrivia.EndTriviaAccumulator<a>(), result, trivia));
                  }
                default:
                  {
                    return new Tuple<TriviaKind, FSharpList<Tuple<a, TriviaKind>>>(newState, result);
                  }
              }
            }
          
          // From any other current state nothing is folded.
          default:
            {
              return new Tuple<TriviaKind, FSharpList<Tuple<a, TriviaKind>>>(newState, result);
            }
        }
      }
    }

    [Serializable]
    internal sealed partial class EolCountMapper : OptimizedClosures.FSharpFunc<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, TriviaKind, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Tuple<Microsoft.CodeAnalysis.SyntaxTrivia, TriviaKind>>, FSharpList<Tuple<Microsoft.CodeAnalysis.SyntaxTrivia, TriviaKind>>>
    {
      /// <summary>
      /// The type function supplied at construction, for example a TriviaStateFunctionFactory,
      /// which yields a TriviaStateTransition5 when specialized.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpTypeFunc changeTriviaKindState;
      [DebuggerNonUserCode]
      internal EolCountMapper(FSharpTypeFunc changeTriviaKindState)
      {
        this.changeTriviaKindState = changeTriviaKindState;
      }
    }
  }
}
