/*
 * Merges a list of existing trivia with a list of user trivia, acting mainly on end-of-line and
 * whitespace entries, and builds the result in a reversed accumulator. AfterGeneralFilter.Invoke
 * walks the two lists in a loop. On each pass it either takes a rewritten triple of lists from
 * getState, checkCanKeepEOL or KeepEolStateFunction, or steps both lists by one and moves the user
 * element onto the state. TriviaRules.Specialize builds a TriviaCollector, and its Specialize
 * builds a TriviaWalkerFactory. Each stage copies the same nine callbacks and options forward and
 * adds a link to the stages before it.
 */
using System;
using System.Diagnostics;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core {
  public static partial class FormattingTrivia {
    internal sealed partial class AfterGeneralFilter {
      /// <summary>
      /// The loop stands in for tail recursion: each pass sets next to a replacement (exists,
      /// users, state) triple, or leaves it null to fall to the lockstep step at the bottom. State
      /// only grows by Cons at its head, so it holds results in reverse order of consumption.
      /// Example: exists [EOL, EOL, X], users [EOL, Y], empty state, with the EOL kept and X
      /// neither end-of-line nor whitespace, ends as [Y, EOL].
      /// </summary>
      public override FSharpList<SyntaxTrivia> Invoke(FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state) {
        while (true) {
          FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> next = null;
          // TailOrNull is null only for the empty F# list, so this branch handles exhausted
          // existing trivia; only a leading end-of-line in users triggers a rewrite here.
          if (exists.TailOrNull == null) {
            if (users.TailOrNull != null && users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia) {
              // Users holds exactly that one end-of-line. The outcome rests on the option getState
              // returns; a None falls through to the final steps, which return the reversed users
              // placed before state.
              if (users.TailOrNull.TailOrNull == null) {
                next = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(state);
              } else {
                // More users remain, so the end-of-line moves onto state and the walk continues
                // with the rest of users against an empty exists.
                next = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(Tuple.Create(FSharpList<SyntaxTrivia>.Empty, users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(users.HeadOrDefault, state)));
              }
            }
          } else if (exists.TailOrNull.TailOrNull == null) {
            // Exists holds exactly one element; only a lone whitespace is handled here, and any
            // other kind falls to the final steps.
            SyntaxTrivia whitespace = exists.HeadOrDefault;
            if (whitespace.Kind() == SyntaxKind.WhitespaceTrivia) {
              if (users.TailOrNull == null) {
                // With users exhausted, the whitespace is pushed onto state before asking
                // getState; a None result instead returns the earlier state without it.
                next = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(whitespace, state));
              } else if (users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia) {
                if (users.TailOrNull.TailOrNull == null) {
                  next = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(whitespace, state));
                } else {
                  // The whitespace stays as the sole existing element while the user end-of-line
                  // is consumed into state, so a further user end-of-line meets the same
                  // whitespace on the next pass.
                  next = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(Tuple.Create(FSharpList<SyntaxTrivia>.Cons(whitespace, FSharpList<SyntaxTrivia>.Empty), users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(users.HeadOrDefault, state)));
                }
              }
            }
          } else {
            // Two or more existing elements: first and second are inspected, and rest keeps
            // everything after first.
            SyntaxTrivia first = exists.HeadOrDefault;
            FSharpList<SyntaxTrivia> rest = exists.TailOrNull;
            SyntaxTrivia second = rest.HeadOrDefault;
            if (first.Kind() == SyntaxKind.EndOfLineTrivia && second.Kind() == SyntaxKind.EndOfLineTrivia) {
              // From the state built so far and the instance's general and kinds values,
              // checkCanKeepEOL decides whether the first of two adjacent end-of-lines survives;
              // when it does not, it is dropped by leaving state unchanged.
              bool canKeepEol = FormattingTrivia.checkCanKeepEOL(state, general, kinds, first);
              FSharpList<SyntaxTrivia> newState = canKeepEol ? FSharpList<SyntaxTrivia>.Cons(first, state) : state;
              FSharpList<SyntaxTrivia> newUsers = users;
              // A leading user end-of-line is consumed only when the existing one was kept, so a
              // dropped existing end-of-line leaves the user one in place for the following
              // passes.
              if (users.TailOrNull != null && users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia && canKeepEol) {
                newUsers = users.TailOrNull;
              }
              next = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(Tuple.Create(rest, newUsers, newState));
            } else if (rest.TailOrNull.TailOrNull == null && first.Kind() == SyntaxKind.EndOfLineTrivia && second.Kind() == SyntaxKind.WhitespaceTrivia) {
              // Reached only when exists is exactly [end-of-line, whitespace], since rest's tail
              // is empty. KeepEolStateFunction is built from the same values and invoked with a
              // null unit argument, and its option result is treated like any other next.
              FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> keepEol = new FormattingTrivia.KeepEolStateFunction(general, kinds, users, state, second, first);
              next = keepEol.Invoke(null);
            }
          }
          // Adopting the triple and continuing replaces a recursive call, so long lists do not
          // deepen the stack.
          if (next != null) {
            exists = next.Value.Item1;
            users = next.Value.Item2;
            state = next.Value.Item3;
            continue;
          }
          // No rewrite applied: with users empty, the accumulated state is the result, even if
          // existing elements remain.
          if (users.TailOrNull == null) {
            return state;
          }
          // With existing trivia exhausted, the remaining users are reversed and placed before
          // state, which keeps state's reversed order.
          if (exists.TailOrNull == null) {
            return ListModule.Append<SyntaxTrivia>(ListModule.Reverse<SyntaxTrivia>(users), state);
          }
          // Otherwise one user element moves onto state and both lists advance together, pairing
          // each existing element with one user element; existing elements themselves are not
          // copied into state by this step.
          state = FSharpList<SyntaxTrivia>.Cons(users.HeadOrDefault, state);
          users = users.TailOrNull;
          exists = exists.TailOrNull;
        }
      }
    }
    /// <summary>
    /// Root of the specialization chain: holds the nine callbacks and options, and Specialize fixes
    /// the first type argument.
    /// </summary>
    [Serializable]
    internal sealed class TriviaRules : FSharpTypeFunc {
      public KeepTriviaOptions general;
      public FSharpFunc<int, FSharpList<SyntaxTrivia>> getEOLs;
      public FSharpTypeFunc isTrivia;
      public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator;
      public FSharpTypeFunc defaultValue;
      public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount;
      public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount;
      public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> getBetweenCount;
      public FSharpTypeFunc getNewRemovedEols;
      [DebuggerNonUserCode]
      internal TriviaRules(KeepTriviaOptions general, FSharpFunc<int, FSharpList<SyntaxTrivia>> getEOLs, FSharpTypeFunc isTrivia, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator, FSharpTypeFunc defaultValue, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> getBetweenCount, FSharpTypeFunc getNewRemovedEols) {
        this.general = general;
        this.getEOLs = getEOLs;
        this.isTrivia = isTrivia;
        this.getSeparator = getSeparator;
        this.defaultValue = defaultValue;
        this.getBeforeCount = getBeforeCount;
        this.getAfterCount = getAfterCount;
        this.getBetweenCount = getBetweenCount;
        this.getNewRemovedEols = getNewRemovedEols;
      }
      /// <summary>
      /// Each call builds a new TriviaCollector, handing every field over as is plus a link back to
      /// this instance.
      /// </summary>
      [DebuggerNonUserCode]
      public override object Specialize<a>() {
        return new FormattingTrivia.TriviaCollector<a>(this.general, this.getEOLs, this.isTrivia, this.getSeparator, this.defaultValue, this.getBeforeCount, this.getAfterCount, this.getBetweenCount, this.getNewRemovedEols, this);
      }
    }
    /// <summary>
    /// Second stage of the chain: carries the same values as TriviaRules plus RuleSet, the
    /// TriviaRules that created it.
    /// </summary>
    [Serializable]
    internal sealed class TriviaCollector<a> : FSharpTypeFunc {
      public KeepTriviaOptions general;
      public FSharpFunc<int, FSharpList<SyntaxTrivia>> getEOLs;
      public FSharpTypeFunc isTrivia;
      public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator;
      public FSharpTypeFunc defaultValue;
      public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount;
      public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount;
      public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> getBetweenCount;
      public FSharpTypeFunc getNewRemovedEols;
      /// <summary>
      /// Hidden from the debugger view; points to the TriviaRules whose Specialize built this
      /// collector.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FormattingTrivia.TriviaRules RuleSet;
      [DebuggerNonUserCode]
      internal TriviaCollector(KeepTriviaOptions general, FSharpFunc<int, FSharpList<SyntaxTrivia>> getEOLs, FSharpTypeFunc isTrivia, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator, FSharpTypeFunc defaultValue, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> getBetweenCount, FSharpTypeFunc getNewRemovedEols, FormattingTrivia.TriviaRules ruleSet) {
        this.general = general;
        this.getEOLs = getEOLs;
        this.isTrivia = isTrivia;
        this.getSeparator = getSeparator;
        this.defaultValue = defaultValue;
        this.getBeforeCount = getBeforeCount;
        this.getAfterCount = getAfterCount;
        this.getBetweenCount = getBetweenCount;
        this.getNewRemovedEols = getNewRemovedEols;
        this.RuleSet = ruleSet;
      }
      /// <summary>
      /// Fixes the second type argument, yielding a TriviaWalkerFactory over a and b that keeps
      /// links to both earlier stages.
      /// </summary>
      [DebuggerNonUserCode]
      public override object Specialize<b>() {
        return new FormattingTrivia.TriviaWalkerFactory<a, b>(this.general, this.getEOLs, this.isTrivia, this.getSeparator, this.defaultValue, this.getBeforeCount, this.getAfterCount, this.getBetweenCount, this.getNewRemovedEols, this.RuleSet, this);
      }
    }
    [Serializable]
    internal sealed partial class TriviaWalkerFactory<T1, T2> : FSharpTypeFunc {
      /// <summary>
      /// The same nine values as TriviaRules and TriviaCollector, copied unchanged at each stage of
      /// specialization.
      /// </summary>
      public KeepTriviaOptions general;
      public FSharpFunc<int, FSharpList<SyntaxTrivia>> getEOLs;
      public FSharpTypeFunc isTrivia;
      public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator;
      public FSharpTypeFunc defaultValue;
      public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount;
      public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount;
      public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> getBetweenCount;
      public FSharpTypeFunc getNewRemovedEols;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FormattingTrivia.TriviaRules RuleSet;
      /// <summary>
      /// The TriviaCollector whose Specialize created this factory; RuleSet alongside it points to
      /// the root of the chain.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FormattingTrivia.TriviaCollector<T1> ParentBound;
      [DebuggerNonUserCode]
      internal TriviaWalkerFactory(KeepTriviaOptions general, FSharpFunc<int, FSharpList<SyntaxTrivia>> getEOLs, FSharpTypeFunc isTrivia, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator, FSharpTypeFunc defaultValue, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> getBetweenCount, FSharpTypeFunc getNewRemovedEols, FormattingTrivia.TriviaRules ruleSet, FormattingTrivia.TriviaCollector<T1> parentBound) {
        this.general = general;
        this.getEOLs = getEOLs;
        this.isTrivia = isTrivia;
        this.getSeparator = getSeparator;
        this.defaultValue = defaultValue;
        this.getBeforeCount = getBeforeCount;
        this.getAfterCount = getAfterCount;
        this.getBetweenCount = getBetweenCount;
        this.getNewRemovedEols = getNewRemovedEols;
        this.RuleSet = ruleSet;
        this.ParentBound = parentBound;
      }
    }
  }
}
