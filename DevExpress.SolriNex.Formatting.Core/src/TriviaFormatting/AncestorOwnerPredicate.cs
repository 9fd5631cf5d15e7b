/*
 * Provides the small function objects that the trivia formatter passes around as F# closures.
 * Predicates test a syntax node's kind. Two-argument selectors hand a statement and a current if
 * statement to the formatter's if-chain searches. Wrapper pairs apply a curried node-to-function
 * closure to an if statement. A locator maps a declaration to the first token after its attribute
 * lists. No class keeps state beyond one captured closure, so an instance gives the same answer
 * for the same input.
 */
using System;
using System.Diagnostics;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Core;
using HashCompare = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;
using AttributeListsOption = Microsoft.FSharp.Core.FSharpOption<Microsoft.CodeAnalysis.SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>>;

namespace TriviaFormatting
{
  internal static partial class TriviaFormatter
  {
    // Nested Types

    [Serializable]
    internal sealed class AncestorOwnerPredicate : FSharpFunc<SyntaxNode, bool>
    {
      [DebuggerNonUserCode]
      internal AncestorOwnerPredicate()
      {
      }

      /// <summary>
      /// Treats a node as an owner if it is a non-block statement, a member declaration or an
      /// accessor declaration. Failing that, it is an owner if it is an assignment sitting directly
      /// in an initializer expression.
      /// </summary>
      public override bool Invoke(SyntaxNode node)
      {
        Type nodeType = node.GetType();
        // IsSubclassOf is false for the type itself, so the exact-type comparison is paired with
        // it to cover StatementSyntax as well as every derived statement kind.
        bool isStatement = HashCompare.GenericEqualityIntrinsic<Type>(nodeType, typeof(StatementSyntax))
                           || nodeType.IsSubclassOf(typeof(StatementSyntax));
        // A brace block is a statement but not an owner, so for `if (x) { y(); }` the if statement
        // counts and its `{ ... }` body does not.
        bool isNonBlockStatement = isStatement
                                   && !HashCompare.GenericEqualityIntrinsic<Type>(nodeType, typeof(BlockSyntax));
        // Member and accessor declarations count regardless of depth, so a property, its get
        // accessor and a nested class each return true.
        bool isOwner = isNonBlockStatement
                       || (HashCompare.GenericEqualityIntrinsic<Type>(nodeType, typeof(MemberDeclarationSyntax))
                           || nodeType.IsSubclassOf(typeof(MemberDeclarationSyntax)))
                       || (HashCompare.GenericEqualityIntrinsic<Type>(nodeType, typeof(AccessorDeclarationSyntax))
                           || nodeType.IsSubclassOf(typeof(AccessorDeclarationSyntax)));
        if (isOwner)
          return true;

        // Fallback for expressions: in `new C { X = 1 }` the `X = 1` node has an
        // InitializerExpressionSyntax parent and returns true. A parentless node returns false.
        SyntaxNode parent = node.Parent;
        return ((node != null && parent != null)
                  ? (node is AssignmentExpressionSyntax && parent is InitializerExpressionSyntax)
                  : false);
      }
    }

    /// <summary>
    /// Two-argument closure whose Invoke forwards the statement and current if statement unchanged
    /// to FindOutermostIfOfElseChain.
    /// </summary>
    [Serializable]
    internal sealed class OuterIfSelector : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax>
    {
      [DebuggerNonUserCode]
      internal OuterIfSelector()
      {
      }

      public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result)
      {
        return TriviaFormatter.FindOutermostIfOfElseChain(stmt, result);
      }
    }

    /// <summary>
    /// Adapter whose Invoke only passes its argument to the captured one-argument function, so it
    /// returns exactly what Inner returns.
    /// </summary>
    [Serializable]
    internal sealed class IfStatementApplier : FSharpFunc<IfStatementSyntax, IfStatementSyntax>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<IfStatementSyntax, IfStatementSyntax> Inner;

      [DebuggerNonUserCode]
      internal IfStatementApplier(FSharpFunc<IfStatementSyntax, IfStatementSyntax> inner)
      {
        this.Inner = inner;
      }

      public override IfStatementSyntax Invoke(IfStatementSyntax ifStatement)
      {
        return Inner.Invoke(ifStatement);
      }
    }

    /// <summary>
    /// Turns a curried function taking any SyntaxNode into one taking an IfStatementSyntax.
    /// </summary>
    [Serializable]
    internal sealed class IfStatementCurrier : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;

      [DebuggerNonUserCode]
      internal IfStatementCurrier(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner)
      {
        this.getTopIfStatementInner = getTopIfStatementInner;
      }

      public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax ifStatement)
      {
        // The if statement is passed as its SyntaxNode base, and the partially applied result is
        // wrapped so callers get an IfStatementApplier with identical behaviour.
        FSharpFunc<IfStatementSyntax, IfStatementSyntax> inner = getTopIfStatementInner.Invoke(ifStatement);
        return new IfStatementApplier(inner);
      }
    }

    /// <summary>
    /// Same shape as OuterIfSelector, but forwards to FindTopmostIfOfElseChain.
    /// </summary>
    [Serializable]
    internal sealed class ElseIfSelector : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax>
    {
      [DebuggerNonUserCode]
      internal ElseIfSelector()
      {
      }

      public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result)
      {
        return TriviaFormatter.FindTopmostIfOfElseChain(stmt, result);
      }
    }

    /// <summary>
    /// Pass-through adapter paired with ElseIfFactory; Invoke returns whatever Inner returns.
    /// </summary>
    [Serializable]
    internal sealed class NestedIfStatementApplier : FSharpFunc<IfStatementSyntax, IfStatementSyntax>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<IfStatementSyntax, IfStatementSyntax> Inner;

      [DebuggerNonUserCode]
      internal NestedIfStatementApplier(FSharpFunc<IfStatementSyntax, IfStatementSyntax> inner)
      {
        this.Inner = inner;
      }

      public override IfStatementSyntax Invoke(IfStatementSyntax ifStatement)
      {
        return Inner.Invoke(ifStatement);
      }
    }

    /// <summary>
    /// Same partial application as IfStatementCurrier, wrapping the result in
    /// NestedIfStatementApplier instead.
    /// </summary>
    [Serializable]
    internal sealed class ElseIfFactory : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;

      [DebuggerNonUserCode]
      internal ElseIfFactory(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner)
      {
        this.getTopIfStatementInner = getTopIfStatementInner;
      }

      public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax ifStatement)
      {
        FSharpFunc<IfStatementSyntax, IfStatementSyntax> inner = getTopIfStatementInner.Invoke(ifStatement);
        return new NestedIfStatementApplier(inner);
      }
    }

    /// <summary>
    /// Finds where a declaration's own text starts once its attribute lists are skipped.
    /// </summary>
    [Serializable]
    internal sealed class AttributeListEndLocator : FSharpFunc<SyntaxNode, SyntaxToken>
    {
      [DebuggerNonUserCode]
      internal AttributeListEndLocator()
      {
      }

      public override SyntaxToken Invoke(SyntaxNode parent)
      {
        // Only these declaration kinds expose attribute lists here. Any other node gets a null
        // option, which is treated as having no attributes.
        AttributeListsOption attributeLists =
          (parent is BaseTypeDeclarationSyntax) ? AttributeListsOption.Some(((BaseTypeDeclarationSyntax) parent).AttributeLists)
          : (parent is DelegateDeclarationSyntax) ? AttributeListsOption.Some(((DelegateDeclarationSyntax) parent).AttributeLists)
          : (parent is EnumMemberDeclarationSyntax) ? AttributeListsOption.Some(((EnumMemberDeclarationSyntax) parent).AttributeLists)
          : (parent is BaseFieldDeclarationSyntax) ? AttributeListsOption.Some(((BaseFieldDeclarationSyntax) parent).AttributeLists)
          : (parent is BaseMethodDeclarationSyntax) ? AttributeListsOption.Some(((BaseMethodDeclarationSyntax) parent).AttributeLists)
          : (parent is BasePropertyDeclarationSyntax) ? AttributeListsOption.Some(((BasePropertyDeclarationSyntax) parent).AttributeLists)
          : null;
        // LastOrDefault yields null for an empty list, so a declaration with no attributes takes
        // the same path as an unsupported kind.
        AttributeListSyntax attributeListSyntax = attributeLists != null ? attributeLists.Value.LastOrDefault() : null;

        // For `[Obsolete] public void M()` the last token of the last list is `]`, and the next
        // token is `public`. With no attributes, the declaration's own first token is used. The
        // four false flags leave zero-width, skipped, directive and documentation tokens out of
        // the walk.
        return (attributeListSyntax != null
          ? attributeListSyntax.GetLastToken(false, false, false, false).GetNextToken(false, false, false, false)
          : parent.GetFirstToken(false, false, false, false));
      }
    }

    /// <summary>
    /// Applies the same owner test as AncestorOwnerPredicate, step for step, so both give the same
    /// result for any node.
    /// </summary>
    [Serializable]
    internal sealed class BlockOwnerPredicate : FSharpFunc<SyntaxNode, bool>
    {
      [DebuggerNonUserCode]
      internal BlockOwnerPredicate()
      {
      }

      public override bool Invoke(SyntaxNode node)
      {
        Type nodeType = node.GetType();
        bool isStatement = HashCompare.GenericEqualityIntrinsic<Type>(nodeType, typeof(StatementSyntax))
                           || nodeType.IsSubclassOf(typeof(StatementSyntax));
        bool isNonBlockStatement = isStatement
                                   && !HashCompare.GenericEqualityIntrinsic<Type>(nodeType, typeof(BlockSyntax));
        bool isOwner = isNonBlockStatement
                       || (HashCompare.GenericEqualityIntrinsic<Type>(nodeType, typeof(MemberDeclarationSyntax))
                           || nodeType.IsSubclassOf(typeof(MemberDeclarationSyntax)))
                       || (HashCompare.GenericEqualityIntrinsic<Type>(nodeType, typeof(AccessorDeclarationSyntax))
                           || nodeType.IsSubclassOf(typeof(AccessorDeclarationSyntax)));
        if (isOwner)
          return true;

        SyntaxNode parent = node.Parent;
        return ((node != null && parent != null)
                  ? (node is AssignmentExpressionSyntax && parent is InitializerExpressionSyntax)
                  : false);
      }
    }

    /// <summary>
    /// Two-argument closure that forwards its statement and current if statement to
    /// FindOutermostIf.
    /// </summary>
    [Serializable]
    internal sealed class IfStatementFolder : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax>
    {
      [DebuggerNonUserCode]
      internal IfStatementFolder()
      {
      }

      public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result)
      {
        return TriviaFormatter.FindOutermostIf(stmt, result);
      }
    }

    /// <summary>
    /// Pass-through adapter paired with IfStatementChainWrapper; Invoke returns whatever Inner
    /// returns.
    /// </summary>
    [Serializable]
    internal sealed class IfStatementWrapper2 : FSharpFunc<IfStatementSyntax, IfStatementSyntax>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<IfStatementSyntax, IfStatementSyntax> Inner;

      [DebuggerNonUserCode]
      internal IfStatementWrapper2(FSharpFunc<IfStatementSyntax, IfStatementSyntax> inner)
      {
        this.Inner = inner;
      }

      public override IfStatementSyntax Invoke(IfStatementSyntax ifStatement)
      {
        return Inner.Invoke(ifStatement);
      }
    }

    /// <summary>
    /// Partially applies its captured curried function to an if statement and wraps the result in
    /// IfStatementWrapper2.
    /// </summary>
    [Serializable]
    internal sealed class IfStatementChainWrapper : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;

      [DebuggerNonUserCode]
      internal IfStatementChainWrapper(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner)
      {
        this.getTopIfStatementInner = getTopIfStatementInner;
      }

      public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax ifStatement)
      {
        FSharpFunc<IfStatementSyntax, IfStatementSyntax> inner = getTopIfStatementInner.Invoke(ifStatement);
        return new IfStatementWrapper2(inner);
      }
    }

    /// <summary>
    /// Plain class rather than an FSharpFunc, called directly through its internal Invoke.
    /// </summary>
    [Serializable]
    internal sealed class EnclosingNodePredicate2
    {
      public EnclosingNodePredicate2()
      {
      }

      /// <summary>
      /// Unlike the owner predicates, this returns true for every statement, blocks included.
      /// </summary>
      internal bool Invoke(SyntaxNode n)
      {
        object obj = n;
        return obj is StatementSyntax;
      }
    }

    [Serializable]
    internal sealed class IsExpressionPredicate
    {
      public IsExpressionPredicate()
      {
      }

      /// <summary>
      /// True for any expression node, e.g. an identifier, a literal or an assignment.
      /// </summary>
      internal bool Invoke(SyntaxNode n)
      {
        object obj = n;
        return obj is ExpressionSyntax;
      }
    }

    [Serializable]
    internal sealed partial class InitializerFilter
    {
      public InitializerFilter()
      {
      }
    }
  }
}
