/*
 * Rebuilds the blank-line trivia around directives and regions out of small F# function objects.
 * FullBlankLinesTriviaFunc.Invoke reads the "within" and "around" counts from its options and
 * wires helper closures into one DirectiveRuleSet. It seeds a walker state from two empty lists
 * and then walks the existing trivia with that rule set, returning two of the resulting lists. The
 * generic folder classes and TriviaStateTransition2 tag trivia with a TriviaKind as a run moves
 * between states, prepending each tagged item to an accumulator list. TriviaKindMapper only stores
 * the type function it is given.
 */
using System;
using System.Diagnostics;
using Microsoft.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core {
public static partial class FormattingTrivia {
  [Serializable]
  internal sealed class FullBlankLinesTriviaFunc : FSharpFunc<Unit, Tuple<bool, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> {
    /// <summary>
    /// Keep options passed unchanged into the DirectiveRuleSet, where they shape the walk.
    /// </summary>
    public FormattingTrivia.KeepTriviaOptions keepOpts;
    /// <summary>
    /// Trivia that already exists around the node; this is the input list that Invoke walks.
    /// </summary>
    public FSharpList<SyntaxTrivia> existTrivia;
    /// <summary>
    /// Must hold Some when Invoke runs, because Invoke reads .Value without checking for None.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpOption<FullBlankLinesOptions> BlankLinesOption;
    /// <summary>
    /// Only captures the three values, so the invocation can be deferred until a Unit argument
    /// arrives.
    /// </summary>
    [DebuggerNonUserCode]
    internal FullBlankLinesTriviaFunc(KeepTriviaOptions keepOpts, FSharpList<SyntaxTrivia> existTrivia, FSharpOption<FullBlankLinesOptions> blankLinesOption) {
      this.keepOpts = keepOpts;
      this.existTrivia = existTrivia;
      this.BlankLinesOption = blankLinesOption;
    }

    /// <summary>
    /// Builds every helper closure on each call, so nothing is shared between invocations apart
    /// from the three captured fields.
    /// </summary>
    public override Tuple<bool, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> Invoke(Unit unitVar) {
      FullBlankLinesOptions options = BlankLinesOption.Value;
      int within = options.withinCount;
      int around = options.aroundCount;
      // Maps a count to a list of trivia and is handed to the rule set for producing region lines.
      FSharpFunc<int, FSharpList<SyntaxTrivia>> createRegionLines = new EndOfLineListFactory();
      // One PredicateListSpecializer instance is shared by the separator filter, the offset
      // selector and the rule set.
      FSharpTypeFunc triviaMatchFactory = new PredicateListSpecializer();
      FSharpFunc<SyntaxTrivia, FSharpList<SyntaxTrivia>> separatorFilter = new SelectTrivia(triviaMatchFactory);
      // Lifts the separator filter over an optional trivia, so a None separator stays None.
      FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<FSharpList<SyntaxTrivia>>> mapSeparator = new MapSeparatorTrivia(separatorFilter);
      FSharpFunc<FSharpOption<FSharpList<SyntaxTrivia>>, FSharpList<SyntaxTrivia>> defaultList = new DefaultTriviaList(FSharpList<SyntaxTrivia>.Empty);
      // Joins mapSeparator with defaultList, turning an optional separator into a plain list that
      // the rule set can consume.
      FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> separatorPipeline = new TriviaOptionPipeline(mapSeparator, defaultList);
      // Larger of the two counts; for example, around = 2 and within = 1 give 2.
      int maxCount = Math.Max(around, within);
      FSharpTypeFunc walkerFactory = new FunctionSpecializer();
      FSharpTypeFunc regionSelectorFactory = new RegionTypeSpecializer();
      // Both selectors come from the same specialized factory with the arguments swapped: this one
      // receives (around, within) and the next receives (within, around), so only the order of the
      // counts tells them apart.
      FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> aroundSelector = FSharpFunc<int, int>.InvokeFast(
        (FSharpFunc<int, FSharpFunc<int, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>>>)regionSelectorFactory.Specialize<int>(),
        around, within);
      FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> withinSelector = FSharpFunc<int, int>.InvokeFast(
        (FSharpFunc<int, FSharpFunc<int, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>>>)regionSelectorFactory.Specialize<int>(),
        within, around);
      // Receives within, around and maxCount twice each, along with the shared predicate factory.
      FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> offsetSelector = new SeparatorOffsetSelector(within, around, triviaMatchFactory, maxCount, within, around, maxCount);
      FSharpTypeFunc filterFactory = new FilterNotContainsFactory();
      // Gathers the keep options and every helper into one generic rule set, which is specialized
      // further down to produce the walk function.
      FSharpTypeFunc ruleSet = new DirectiveRuleSet(keepOpts, createRegionLines, triviaMatchFactory, separatorPipeline, walkerFactory, aroundSelector, withinSelector, offsetSelector, filterFactory);

      // Specializes the walker factory five times, for two list types and three trivia types, so
      // that it becomes a curried function of two trivia lists.
      FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>> startWalker =
        (FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>>)
        ((FSharpTypeFunc)((FSharpTypeFunc)((FSharpTypeFunc)((FSharpTypeFunc)walkerFactory.Specialize<FSharpList<SyntaxTrivia>>()).Specialize<FSharpList<SyntaxTrivia>>()).Specialize<SyntaxTrivia>()).Specialize<SyntaxTrivia>()).Specialize<SyntaxTrivia>();
      // Starts the walker with two empty lists; the four parts of the returned tuple become the
      // initial state for the walk.
      Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> initial =
        FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast(startWalker, FSharpList<SyntaxTrivia>.Empty, FSharpList<SyntaxTrivia>.Empty);

      // The rule set is specialized with object for its three type parameters, which is why the
      // fourth item of the result tuple holds object lists.
      FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<DirectiveWalkerState, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>, Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<object>, FSharpOption<object>, FSharpList<object>>>>>>>> walk =
        (FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<DirectiveWalkerState, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>, Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<object>, FSharpOption<object>, FSharpList<object>>>>>>>>)
        ((FSharpTypeFunc)((FSharpTypeFunc)ruleSet.Specialize<object>()).Specialize<object>()).Specialize<object>();
      // Passes the existing trivia first, followed by all four parts of the initial state in
      // order.
      Tuple<DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<object>, FSharpOption<object>, FSharpList<object>>> walked =
        FSharpFunc<FSharpList<SyntaxTrivia>, DirectiveWalkerState>.InvokeFast(walk, existTrivia, initial.Item1, initial.Item2, initial.Item3, initial.Item4);
      // The flag is always true. The walker state and the fourth tuple item are not used; only the
      // two trivia lists are returned.
      return new Tuple<bool, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(true, walked.Item2, walked.Item3);
    }
  }

  /// <summary>
  /// Fold step that pairs each item with TriviaStart. Because it conses onto the state, folding [a;
  /// b] onto an empty list gives [(b, Start); (a, Start)], with order reversed.
  /// </summary>
  [Serializable]
  internal sealed class TriviaStartFolder<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
    [DebuggerNonUserCode]
    internal TriviaStartFolder() {
    }

    public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) {
      return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStart), state);
    }
  }

  /// <summary>
  /// Same prepend fold as the start folder, but tags each item TriviaStartEnd.
  /// </summary>
  [Serializable]
  internal sealed class TriviaStartEndFolder<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
    [DebuggerNonUserCode]
    internal TriviaStartEndFolder() {
    }

    public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) {
      return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStartEnd), state);
    }
  }

  /// <summary>
  /// Same prepend fold, tagging each item TriviaMiddle.
  /// </summary>
  [Serializable]
  internal sealed class TriviaMiddleFolder<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
    [DebuggerNonUserCode]
    internal TriviaMiddleFolder() {
    }

    public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) {
      return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaMiddle), state);
    }
  }

  /// <summary>
  /// Same prepend fold, tagging each item TriviaEnd.
  /// </summary>
  [Serializable]
  internal sealed class TriviaEndFolder<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
    [DebuggerNonUserCode]
    internal TriviaEndFolder() {
    }

    public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) {
      return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaEnd), state);
    }
  }

  /// <summary>
  /// Generic factory whose Specialize&lt;T&gt; returns a new transition closure for T that keeps a
  /// reference to this factory.
  /// </summary>
  [Serializable]
  internal sealed class TriviaKindTypeFunc : FSharpTypeFunc {
    [DebuggerNonUserCode]
    internal TriviaKindTypeFunc() {
    }

    [DebuggerNonUserCode]
    public override object Specialize<T>() {
      return new TriviaStateTransition2<T>(this);
    }
  }

  /// <summary>
  /// Four-argument state step: the current kind, the incoming kind, a pending list of trivia and
  /// the accumulated result.
  /// </summary>
  [Serializable]
  internal sealed class TriviaStateTransition2<T> : OptimizedClosures.FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind, FSharpList<T>, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public TriviaKindTypeFunc Specializer;
    [DebuggerNonUserCode]
    internal TriviaStateTransition2(TriviaKindTypeFunc typeFunc) {
      Specializer = typeFunc;
    }

    /// <summary>
    /// Handles four transitions. StartEnd→Middle tags the pending trivia Start, StartEnd→End tags
    /// it StartEnd, Middle→Middle tags it Middle and Middle→End tags it End. The returned state is
    /// always the new kind. For example, StartEnd→Middle with pending [x] and an empty result gives
    /// (Middle, [(x, Start)]).
    /// </summary>
    public override Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> Invoke(SyntaxUtils.TriviaKind currentState, SyntaxUtils.TriviaKind newState, FSharpList<T> trivia, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> result) {
      if (currentState.Tag == SyntaxUtils.TriviaKind.Tags.TriviaStartEnd) {
        if (newState.Tag == SyntaxUtils.TriviaKind.Tags.TriviaMiddle)
          return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new TriviaStartFolder<T>(), result, trivia));
        if (newState.Tag == SyntaxUtils.TriviaKind.Tags.TriviaEnd)
          return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new TriviaStartEndFolder<T>(), result, trivia));
      }
      else if (currentState.Tag == SyntaxUtils.TriviaKind.Tags.TriviaMiddle) {
        if (newState.Tag == SyntaxUtils.TriviaKind.Tags.TriviaMiddle)
          return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new TriviaMiddleFolder<T>(), result, trivia));
        if (newState.Tag == SyntaxUtils.TriviaKind.Tags.TriviaEnd)
          return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new TriviaEndFolder<T>(), result, trivia));
      }
      // Any other pair of kinds, including a current state of Start or End, adopts the new kind
      // and leaves the result as it was, without adding the pending trivia.
      return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(newState, result);
    }
  }

  [Serializable]
  internal sealed partial class TriviaKindMapper : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>> {
    /// <summary>
    /// Type function supplied by the constructor and stored unchanged for the mapper's use.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpTypeFunc changeTriviaKindState;
    [DebuggerNonUserCode]
    internal TriviaKindMapper(FSharpTypeFunc changeTriviaKindState) {
      this.changeTriviaKindState = changeTriviaKindState;
    }
  }
}
}
