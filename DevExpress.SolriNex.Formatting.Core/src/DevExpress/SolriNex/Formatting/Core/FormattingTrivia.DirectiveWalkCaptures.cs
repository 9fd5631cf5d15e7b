/*
 * Builds, for each type argument T3, a five-argument F# closure that carries the option values and
 * trivia functions held by a generic factory. The factory's Specialize<T3> hands its captured
 * values and a reference to itself to a new DirectiveWalkClosure. The closure's constructor only
 * stores them.
 */
namespace DevExpress.SolriNex.Formatting.Core {
  using System;
  using System.Diagnostics;
  using Microsoft.CodeAnalysis;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;

  public static partial class FormattingTrivia {

    internal sealed partial class TriviaWalkerFactory<T1, T2> : FSharpTypeFunc {
      [DebuggerNonUserCode]
      public override object Specialize<T3>() {
        // Each call allocates a new closure, and no result is cached per T3. The factory passes
        // itself last, so the closure keeps a path back to the factory that made it.
        return new DirectiveWalkClosure<T1, T2, T3>(general, getEOLs, isTrivia, getSeparator, defaultValue, getBeforeCount, getAfterCount, getBetweenCount, getNewRemovedEols, RuleSet, ParentBound, this);
      }
    }

    [Serializable]
    internal sealed partial class DirectiveWalkClosure<T1, T2, T3> : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>, Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<T1>, FSharpOption<T2>, FSharpList<T3>>>> {
      /// <summary>
      /// These fields are public and set once, in the constructor.
      /// </summary>
      public KeepTriviaOptions general;
      public FSharpFunc<int, FSharpList<SyntaxTrivia>> getEOLs;
      public FSharpTypeFunc isTrivia;
      public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator;
      public FSharpTypeFunc defaultValue;
      public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount;
      public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount;
      /// <summary>
      /// Curried: it takes two optional trivia, one after the other, and yields an optional count.
      /// </summary>
      public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> getBetweenCount;
      public FSharpTypeFunc getNewRemovedEols;
      /// <summary>
      /// Despite its name, ValueCache holds the ruleSet argument. The attribute only hides the
      /// field from debugger views.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public TriviaRules ValueCache;
      /// <summary>
      /// ValueLazy stores the parentBound collector exactly as passed. Nothing here evaluates it.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public TriviaCollector<T1> ValueLazy;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public TriviaWalkerFactory<T1, T2> Specializer;
      [DebuggerNonUserCode]
      internal DirectiveWalkClosure(KeepTriviaOptions general, FSharpFunc<int, FSharpList<SyntaxTrivia>> getEOLs, FSharpTypeFunc isTrivia, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator, FSharpTypeFunc defaultValue, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> getBetweenCount, FSharpTypeFunc getNewRemovedEols, TriviaRules ruleSet, TriviaCollector<T1> parentBound, TriviaWalkerFactory<T1, T2> specializer) {
        this.general = general;
        this.getEOLs = getEOLs;
        this.isTrivia = isTrivia;
        this.getSeparator = getSeparator;
        this.defaultValue = defaultValue;
        this.getBeforeCount = getBeforeCount;
        this.getAfterCount = getAfterCount;
        this.getBetweenCount = getBetweenCount;
        this.getNewRemovedEols = getNewRemovedEols;
        // The last three fields are assigned from parameters with different names: ruleSet goes to
        // ValueCache, parentBound to ValueLazy, and specializer to Specializer.
        this.ValueCache = ruleSet;
        this.ValueLazy = parentBound;
        this.Specializer = specializer;
      }
    }
  }
}
