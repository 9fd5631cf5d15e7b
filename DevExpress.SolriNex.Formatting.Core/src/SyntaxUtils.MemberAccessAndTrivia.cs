/*
 * Function objects, run through the F# runtime, that serve three jobs when formatting C# syntax.
 * The first group walks a fluent call chain such as a.B().C().D down to its innermost member
 * access (a.B) and returns that access's operator token as an option. The second group picks
 * property declarations and tells whether they end in a semicolon. The last group tags trivia with
 * a TriviaKind: TriviaStateTransition takes the current and next state and folds a trivia list
 * onto the tagged result, and TriviaKindTracker holds the type function that builds these
 * transitions.
 */
using CSharpExtensions = Microsoft.CodeAnalysis.CSharpExtensions;
using System;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.OptimizedClosures;
using Microsoft.FSharp.Collections;

public static partial class SyntaxUtils {
  /// <summary>
  /// Adapts an inner one-argument function to the member-access type and forwards every call
  /// unchanged; BottomMemberAccessFinder2 wraps each partial application in it.
  /// </summary>
  [Serializable]
  internal sealed class MemberAccessFunc : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> {
    public FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Inner;

    internal MemberAccessFunc(FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> inner) {
      Inner = inner;
    }

    public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax expr) {
      return Inner.Invoke(expr);
    }
  }

  /// <summary>
  /// Curried step that BottomMemberAccessInner uses to recurse: applying it to a callee expression
  /// partially applies the walker to that node, and the wrapped result then takes the running
  /// member access.
  /// </summary>
  [Serializable]
  internal sealed class BottomMemberAccessFinder2 : FSharpFunc<ExpressionSyntax, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> {
    public FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner;

    internal BottomMemberAccessFinder2(FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner) {
      this.getBottomMemberAccessExprInner = getBottomMemberAccessExprInner;
    }

    public override FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Invoke(ExpressionSyntax expr) {
      FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> inner = getBottomMemberAccessExprInner.Invoke(expr);
      return new MemberAccessFunc(inner);
    }
  }

  /// <summary>
  /// Walks down a fluent chain. The first argument is the node to examine, and the second is the
  /// deepest member access found so far, which is returned when the node is not a member access.
  /// For a.B().C().D the walk visits a.B().C().D, then a.B().C, then a.B, whose target a is not an
  /// invocation, so a.B is returned. For Foo().X the callee Foo is an identifier, so Foo().X is
  /// returned.
  /// </summary>
  [Serializable]
  internal sealed class BottomMemberAccessInner : FSharpFunc<SyntaxNode, MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> {
    internal BottomMemberAccessInner() {
    }

    public override MemberAccessExpressionSyntax Invoke(SyntaxNode expr, MemberAccessExpressionSyntax result) {
      MemberAccessExpressionSyntax memberAccess = expr as MemberAccessExpressionSyntax;
      if (memberAccess != null) {
        // Only an invocation target continues the walk, so for a.B.C the walk stops at this outer
        // access and does not descend into a.B.
        InvocationExpressionSyntax invocation = memberAccess.Expression as InvocationExpressionSyntax;
        if (invocation != null) {
          // Recurse into the invoked expression, passing this access as the fallback in case that
          // expression is not a member access.
          return FSharpFunc<ExpressionSyntax, MemberAccessExpressionSyntax>.InvokeFast<MemberAccessExpressionSyntax>(
            new BottomMemberAccessFinder2(this),
            invocation.Expression,
            memberAccess);
        }
        return memberAccess;
      }
      // The node is not a member access, so the last access seen is kept.
      return result;
    }
  }

  /// <summary>
  /// Forwarding wrapper of the same shape as MemberAccessFunc, used for the partial application
  /// made by BottomMemberAccessTransformFinder.
  /// </summary>
  [Serializable]
  internal sealed class MemberAccessTransform2 : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> {
    public FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Inner;

    internal MemberAccessTransform2(FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> inner) {
      Inner = inner;
    }

    public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax expr) {
      return Inner.Invoke(expr);
    }
  }

  /// <summary>
  /// Counterpart of BottomMemberAccessFinder2 that takes a member access rather than any
  /// expression, so the walk can start directly on the outermost access.
  /// </summary>
  [Serializable]
  internal sealed class BottomMemberAccessTransformFinder : FSharpFunc<MemberAccessExpressionSyntax, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> {
    public FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner;

    internal BottomMemberAccessTransformFinder(FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner) {
      this.getBottomMemberAccessExprInner = getBottomMemberAccessExprInner;
    }

    public override FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Invoke(MemberAccessExpressionSyntax expr) {
      FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> inner = getBottomMemberAccessExprInner.Invoke(expr);
      return new MemberAccessTransform2(inner);
    }
  }

  /// <summary>
  /// Projects a member access to its operator token, always wrapped as Some.
  /// </summary>
  [Serializable]
  internal sealed class OperatorTokenSelector : FSharpFunc<MemberAccessExpressionSyntax, FSharpOption<SyntaxToken>> {
    internal OperatorTokenSelector() {
    }

    public override FSharpOption<SyntaxToken> Invoke(MemberAccessExpressionSyntax _arg2) {
      return FSharpOption<SyntaxToken>.Some(_arg2.OperatorToken);
    }
  }

  /// <summary>
  /// Returns the operator token of the innermost member access of a chain. For a.B().C().D this is
  /// the token between a and B.
  /// </summary>
  [Serializable]
  internal sealed class BottomOperatorTokenSelector : FSharpFunc<MemberAccessExpressionSyntax, FSharpOption<SyntaxToken>> {
    internal BottomOperatorTokenSelector() {
    }

    public override FSharpOption<SyntaxToken> Invoke(MemberAccessExpressionSyntax _arg1) {
      FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner = new BottomMemberAccessInner();
      // The outer access is passed both as the node to walk and as the first fallback, so the walk
      // yields at least that access.
      MemberAccessExpressionSyntax bottom = FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>.InvokeFast<MemberAccessExpressionSyntax>(
        new BottomMemberAccessTransformFinder(getBottomMemberAccessExprInner),
        _arg1,
        _arg1);
      FSharpFunc<MemberAccessExpressionSyntax, FSharpOption<SyntaxToken>> selector = new OperatorTokenSelector();
      // A null result maps to null, which F# reads as None.
      if (bottom != null) {
        return selector.Invoke(bottom);
      }
      return null;
    }
  }

  /// <summary>
  /// Keeps a node only when its kind is PropertyDeclaration; every other node yields null, which F#
  /// reads as None.
  /// </summary>
  [Serializable]
  internal sealed class NodeKindFilter : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
    internal NodeKindFilter() {
    }

    public override FSharpOption<SyntaxNode> Invoke(SyntaxNode node) {
      if (CSharpExtensions.IsKind(node, SyntaxKind.PropertyDeclaration)) {
        return FSharpOption<SyntaxNode>.Some(node);
      }
      return null;
    }
  }

  /// <summary>
  /// Forwards each parent node to the stored predicate and returns its option unchanged.
  /// </summary>
  [Serializable]
  internal sealed class AncestorPicker : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
    public FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> predicate;

    internal AncestorPicker(FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> predicate) {
      this.predicate = predicate;
    }

    public override FSharpOption<SyntaxNode> Invoke(SyntaxNode parent) {
      return predicate.Invoke(parent);
    }
  }

  /// <summary>
  /// Some(true) when the property has a semicolon token, as with an expression body or an
  /// initializer; Some(false) when the token is absent and its kind is None.
  /// </summary>
  [Serializable]
  internal sealed class PropertyHasSemicolon : FSharpFunc<PropertyDeclarationSyntax, FSharpOption<bool>> {
    internal PropertyHasSemicolon() {
    }

    public override FSharpOption<bool> Invoke(PropertyDeclarationSyntax _arg2) {
      return FSharpOption<bool>.Some(!CSharpExtensions.IsKind(_arg2.SemicolonToken, SyntaxKind.None));
    }
  }

  /// <summary>
  /// Yields None for a node that is not a property declaration, so a caller can tell no property
  /// apart from a property without a semicolon (Some false).
  /// </summary>
  [Serializable]
  internal sealed class PropertyHasSemicolonFilter : FSharpFunc<SyntaxNode, FSharpOption<bool>> {
    internal PropertyHasSemicolonFilter() {
    }

    public override FSharpOption<bool> Invoke(SyntaxNode _arg1) {
      PropertyDeclarationSyntax propertyDeclaration = _arg1 as PropertyDeclarationSyntax;
      FSharpFunc<PropertyDeclarationSyntax, FSharpOption<bool>> hasSemicolon = new PropertyHasSemicolon();
      if (propertyDeclaration != null) {
        return hasSemicolon.Invoke(propertyDeclaration);
      }
      return null;
    }
  }

  /// <summary>
  /// Each accumulator is a fold step that conses (item, tag) onto the state. Because cons prepends,
  /// folding [a; b] onto [] gives [(b, tag); (a, tag)], the reverse of the input order.
  /// </summary>
  [Serializable]
  internal sealed class TriviaStartAccumulator<T> : FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>> {
    internal TriviaStartAccumulator() {
    }

    public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t) {
      return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaStart), state);
    }
  }

  /// <summary>
  /// Fold step that tags items TriviaStartEnd; used when the current state is start-end and the
  /// next state is end.
  /// </summary>
  [Serializable]
  internal sealed class TriviaStartEndAccumulator<T> : FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>> {
    internal TriviaStartEndAccumulator() {
    }

    public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t) {
      return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaStartEnd), state);
    }
  }

  /// <summary>
  /// Fold step that tags items TriviaMiddle; used for the middle-to-middle step.
  /// </summary>
  [Serializable]
  internal sealed class TriviaMiddleAccumulator<T> : FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>> {
    internal TriviaMiddleAccumulator() {
    }

    public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t) {
      return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaMiddle), state);
    }
  }

  /// <summary>
  /// Fold step that tags items TriviaEnd; used when the state goes from middle to end.
  /// </summary>
  [Serializable]
  internal sealed class TriviaEndAccumulator<T> : FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>> {
    internal TriviaEndAccumulator() {
    }

    public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t) {
      return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaEnd), state);
    }
  }

  /// <summary>
  /// Generic type function. Specializing it for an item type builds a TriviaStateTransition for
  /// that type and passes itself along.
  /// </summary>
  [Serializable]
  internal sealed class GenericTriviaMapper : FSharpTypeFunc {
    internal GenericTriviaMapper() {
    }

    public override object Specialize<T>() {
      return new TriviaStateTransition<T>(this);
    }
  }

  /// <summary>
  /// Step of the trivia state machine. It takes the current state, the requested next state, a
  /// trivia list and the tagged list so far, and returns the state to carry on with together with
  /// the extended list.
  /// </summary>
  [Serializable]
  internal sealed class TriviaStateTransition<T> : FSharpFunc<TriviaKind, TriviaKind, FSharpList<T>, FSharpList<Tuple<T, TriviaKind>>, Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>> {
    public GenericTriviaMapper TypeFunc;

    internal TriviaStateTransition(GenericTriviaMapper typeFunc) {
      TypeFunc = typeFunc;
    }

    public override Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>> Invoke(TriviaKind currentState, TriviaKind newState, FSharpList<T> trivia, FSharpList<Tuple<T, TriviaKind>> result) {
      FSharpList<Tuple<T, TriviaKind>> folded;
      // Only the TriviaMiddle and TriviaStartEnd current states tag trivia; every other pair falls
      // through to the final return.
      switch (currentState.Tag) {
        case TriviaKind.Tags.TriviaMiddle:
          switch (newState.Tag) {
            case TriviaKind.Tags.TriviaMiddle:
              folded = ListModule.Fold<T, FSharpList<Tuple<T, TriviaKind>>>(new TriviaMiddleAccumulator<T>(), result, trivia);
              return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(TriviaKind.TriviaMiddle, folded);
            case TriviaKind.Tags.TriviaEnd:
              folded = ListModule.Fold<T, FSharpList<Tuple<T, TriviaKind>>>(new TriviaEndAccumulator<T>(), result, trivia);
              return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(TriviaKind.TriviaEnd, folded);
          }
          break;
        case TriviaKind.Tags.TriviaStartEnd:
          switch (newState.Tag) {
            case TriviaKind.Tags.TriviaMiddle:
              // Leaving start-end for middle marks these items as the start. Trivia [a; b] folded
              // onto [] gives (TriviaMiddle, [(b, TriviaStart); (a, TriviaStart)]).
              folded = ListModule.Fold<T, FSharpList<Tuple<T, TriviaKind>>>(new TriviaStartAccumulator<T>(), result, trivia);
              return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(TriviaKind.TriviaMiddle, folded);
            case TriviaKind.Tags.TriviaEnd:
              // Going from start-end straight to end tags the items TriviaStartEnd.
              folded = ListModule.Fold<T, FSharpList<Tuple<T, TriviaKind>>>(new TriviaStartEndAccumulator<T>(), result, trivia);
              return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(TriviaKind.TriviaEnd, folded);
          }
          break;
      }
      // Any other pair, for example a TriviaEnd current state, adopts newState but returns result
      // as is, so the given trivia are not added.
      return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(newState, result);
    }
  }

  [Serializable]
  internal sealed partial class TriviaKindTracker : FSharpFunc<FSharpList<SyntaxTrivia>, TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>> {
    /// <summary>
    /// Type function supplied at construction. A GenericTriviaMapper fits here, and specializing it
    /// for SyntaxTrivia yields a TriviaStateTransition&lt;SyntaxTrivia&gt;.
    /// </summary>
    public FSharpTypeFunc changeTriviaKindState;

    internal TriviaKindTracker(FSharpTypeFunc changeTriviaKindState) {
      this.changeTriviaKindState = changeTriviaKindState;
    }
  }
}
