/*
 * Picks the syntax token that trivia is anchored to by walking up the Roslyn syntax tree from a
 * token or node. ResolveTokenAnchor first classifies the token's parent with
 * FindFirstAncestorOrSelfByRule. It then hands off to GetStatementAnchorToken for blocks, to an
 * if-chain selector for if statements, or to FindEnclosingNode2 for anything else. The other
 * helpers choose an anchor node for a token's parent or the token that names a declaration. A null
 * FSharpOption means None, and a helper that wraps FirstOrDefault can return Some(null).
 */
namespace TriviaFormatting {
  using System;
  using System.Linq;
  using Microsoft.CodeAnalysis;
  using Microsoft.CodeAnalysis.CSharp;
  using Microsoft.CodeAnalysis.CSharp.Syntax;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  internal static partial class TriviaFormatter {
    /// <summary>
    /// Decides which node owns a block: a lambda, or a loop, using, lock, fixed or checked
    /// statement, owns its body directly. If statements and else clauses go through the if-chain
    /// selector objects, and any other parent leaves the block unowned. The unitVar argument is not
    /// read.
    /// </summary>
    internal static FSharpOption<SyntaxToken> GetStatementAnchorToken(BlockSyntax block, Unit unitVar) {
      var parent = block.Parent;
      FSharpOption<SyntaxNode> owner;
      FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> selector;
      var ifStatement = parent as IfStatementSyntax;
      if (parent is SimpleLambdaExpressionSyntax || parent is ParenthesizedLambdaExpressionSyntax) {
        owner = FSharpOption<SyntaxNode>.Some(parent);
      } else if (ifStatement != null) {
        selector = new IfChainRootSelector2();
        owner = FSharpOption<SyntaxNode>.Some(FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast(new ElseIfParentSelector(selector), ifStatement, ifStatement));
      } else if (parent is ElseClauseSyntax) {
        // An else clause is handled only when it sits under an if statement; otherwise the block
        // falls back to its own first token.
        var elseOwner = parent.Parent as IfStatementSyntax;
        if (elseOwner != null) {
          selector = new ElseClauseIfSelector2();
          owner = FSharpOption<SyntaxNode>.Some(FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast(new ElseIfLiftSelector(selector), elseOwner, elseOwner));
        } else {
          owner = null;
        }
      } else if (parent is ForStatementSyntax || parent is ForEachStatementSyntax || parent is UsingStatementSyntax
          || parent is LockStatementSyntax || parent is WhileStatementSyntax || parent is DoStatementSyntax
          || parent is FixedStatementSyntax || parent is CheckedStatementSyntax) {
        owner = FSharpOption<SyntaxNode>.Some(parent);
      } else {
        owner = null;
      }
      // An unowned block, such as a method body, anchors on its own first token, normally the
      // opening brace. GetFirstToken with every flag false skips zero-width, skipped, directive
      // and documentation tokens.
      if (owner == null) {
        return FSharpOption<SyntaxToken>.Some(block.GetFirstToken(false, false, false, false));
      }
      // For an owned block, the nearest owner-or-ancestor accepted by IsStatementOrMemberNode is
      // mapped through AttributeListEndFinder; if no node qualifies, the result is None.
      return OptionModule.Map(new AttributeListEndFinder(), SeqModule.TryFind(new IsStatementOrMemberNode(), owner.Value.AncestorsAndSelf(true)));
    }

    /// <summary>
    /// Climbs an else-if chain. For if (a) {} else if (b) {} called with the inner if, that if's
    /// parent is an else clause, so the walk moves to the outer if, whose parent is not an else
    /// clause, and the outer if is returned. A stmt that is not an if statement returns the
    /// incoming result unchanged.
    /// </summary>
    internal static IfStatementSyntax FindRootIfStatement3(SyntaxNode stmt, IfStatementSyntax result) {
      while (true) {
        var current = stmt as IfStatementSyntax;
        if (current == null) {
          return result;
        }
        var elseClause = current.Parent as ElseClauseSyntax;
        if (elseClause == null) {
          return current;
        }
        result = current;
        stmt = elseClause.Parent;
      }
    }

    /// <summary>
    /// The FirstOrDefault result is always wrapped in Some, so a node with no ancestor matching
    /// ExpressionOrStatementPredicate yields Some(null) rather than None.
    /// </summary>
    internal static FSharpOption<SyntaxNode> FindEnclosingNode2(SyntaxNode node) {
      return FSharpOption<SyntaxNode>.Some(node.AncestorsAndSelf(true).FirstOrDefault(new ExpressionOrStatementPredicate().Invoke));
    }

    /// <summary>
    /// Returns the anchor along with a constant true and the kind argument, passed through
    /// unchanged.
    /// </summary>
    internal static Tuple<FSharpOption<SyntaxToken>, bool, int> ResolveTokenAnchor(SyntaxToken token, int kind, Unit unitVar) {
      var parent = token.Parent;
      FSharpOption<SyntaxNode> ruleMatch = parent != null ? FindFirstAncestorOrSelfByRule(parent) : null;
      // DefaultArg turns both None and Some(null) from the rule lookup into a plain null
      // reference.
      var ruleNode = Operators.DefaultArg(ruleMatch, (SyntaxNode)null);
      FSharpOption<SyntaxToken> anchor;
      if (ruleNode == null) {
        // A token with no parent has no block owner either, and the anchor is None.
        anchor = parent != null ? OptionModule.Map(new NodeToTokenMapper(), SeqModule.TryFind(new BlockOwnerPredicate2(), parent.AncestorsAndSelf(true))) : null;
      } else {
        var block = ruleNode as BlockSyntax;
        var ifStatement = ruleNode as IfStatementSyntax;
        SyntaxNode anchorNode;
        if (block != null) {
          anchor = GetStatementAnchorToken(block, null);
        } else if (ifStatement != null) {
          FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> merger = new IfStatementMerger();
          // Both curried arguments are the same if statement. The node this selector returns
          // supplies the anchor's first token, and a null node gives None.
          anchorNode = FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast(new IfStatementChainSelector(merger), ifStatement, ifStatement);
          anchor = anchorNode != null ? FSharpOption<SyntaxToken>.Some(anchorNode.GetFirstToken(false, false, false, false)) : null;
        } else {
          var tokenParent = token.Parent;
          FSharpOption<SyntaxNode> enclosing = tokenParent != null ? FindEnclosingNode2(tokenParent) : null;
          // A Some(null) from FindEnclosingNode2 becomes null here and so produces a None anchor.
          anchorNode = Operators.DefaultArg(enclosing, (SyntaxNode)null);
          anchor = anchorNode != null ? FSharpOption<SyntaxToken>.Some(anchorNode.GetFirstToken(false, false, false, false)) : null;
        }
      }
      return new Tuple<FSharpOption<SyntaxToken>, bool, int>(anchor, true, kind);
    }

    /// <summary>
    /// Returns the nearest ancestor-or-self that IsExpressionNode2 accepts, and yields Some(null)
    /// when none does.
    /// </summary>
    internal static FSharpOption<SyntaxNode> FindEnclosingDeclaration(SyntaxNode node) {
      return FSharpOption<SyntaxNode>.Some(node.AncestorsAndSelf(true).FirstOrDefault(new IsExpressionNode2().Invoke));
    }

    /// <summary>
    /// Returns the node's own first token only when the node or one of its ancestors satisfies
    /// IsInitializerNode.
    /// </summary>
    internal static FSharpOption<SyntaxToken> GetFirstTokenIfNested(SyntaxNode node) {
      if (node.AncestorsAndSelf(true).FirstOrDefault(new IsInitializerNode().Invoke) != null) {
        return FSharpOption<SyntaxToken>.Some(node.GetFirstToken(false, false, false, false));
      }
      return null;
    }

    internal static FSharpOption<SyntaxNode> SelectAnchorNode(SyntaxToken token, FSharpFunc<SyntaxNode, bool> isLocalFunction, SyntaxNode parent) {
      var initializer = parent as ConstructorInitializerSyntax;
      if (initializer != null) {
        // The colon of an initializer such as : base(x) anchors to the enclosing constructor,
        // while any other token anchors to the initializer itself.
        SyntaxNode selected = initializer.ColonToken == token ? initializer.Parent : initializer;
        return FSharpOption<SyntaxNode>.Some(selected);
      }
      if (parent is ExpressionSyntax || parent is MemberDeclarationSyntax || parent is AccessorDeclarationSyntax) {
        return FSharpOption<SyntaxNode>.Some(parent);
      }
      // The caller's local-function test runs last, and a parent that matches none of the checks
      // yields None.
      if (isLocalFunction.Invoke(parent)) {
        return FSharpOption<SyntaxNode>.Some(parent);
      }
      return null;
    }

    /// <summary>
    /// Tries each declaration type in turn, then falls back to the caller's extractor; unitVar is
    /// not read.
    /// </summary>
    internal static FSharpOption<SyntaxToken> GetDeclarationIdentifier2(FSharpFunc<SyntaxNode, SyntaxToken> getLocalFunctionIdent, SyntaxNode parentNode, Unit unitVar) {
      var creation = parentNode as ObjectCreationExpressionSyntax;
      if (creation != null) {
        return FSharpOption<SyntaxToken>.Some(creation.NewKeyword);
      }
      var delegateDeclaration = parentNode as DelegateDeclarationSyntax;
      if (delegateDeclaration != null) {
        return FSharpOption<SyntaxToken>.Some(delegateDeclaration.Identifier);
      }
      var constructor = parentNode as ConstructorDeclarationSyntax;
      if (constructor != null) {
        return FSharpOption<SyntaxToken>.Some(constructor.Identifier);
      }
      var destructor = parentNode as DestructorDeclarationSyntax;
      if (destructor != null) {
        return FSharpOption<SyntaxToken>.Some(destructor.Identifier);
      }
      var method = parentNode as MethodDeclarationSyntax;
      if (method != null) {
        return FSharpOption<SyntaxToken>.Some(method.Identifier);
      }
      var operatorDeclaration = parentNode as OperatorDeclarationSyntax;
      if (operatorDeclaration != null) {
        return FSharpOption<SyntaxToken>.Some(operatorDeclaration.OperatorToken);
      }
      var conversion = parentNode as ConversionOperatorDeclarationSyntax;
      if (conversion != null) {
        // A conversion operator is named by the first token of its target type, so implicit
        // operator int(...) gives int.
        return FSharpOption<SyntaxToken>.Some(conversion.Type.GetFirstToken(false, false, false, false));
      }
      var property = parentNode as PropertyDeclarationSyntax;
      if (property != null) {
        return FSharpOption<SyntaxToken>.Some(property.Identifier);
      }
      var indexer = parentNode as IndexerDeclarationSyntax;
      if (indexer != null) {
        return FSharpOption<SyntaxToken>.Some(indexer.ThisKeyword);
      }
      var typeDeclaration = parentNode as TypeDeclarationSyntax;
      if (typeDeclaration != null) {
        return FSharpOption<SyntaxToken>.Some(typeDeclaration.Identifier);
      }
      var namespaceDeclaration = parentNode as NamespaceDeclarationSyntax;
      if (namespaceDeclaration != null) {
        // Only the first token of a qualified name is taken: for namespace A.B it is A.
        return FSharpOption<SyntaxToken>.Some(namespaceDeclaration.Name.GetFirstToken(false, false, false, false));
      }
      var accessor = parentNode as AccessorDeclarationSyntax;
      if (accessor != null) {
        return FSharpOption<SyntaxToken>.Some(accessor.Keyword);
      }
      // The extractor signals no match with a token of kind None, which becomes an F# None.
      var identifier = getLocalFunctionIdent.Invoke(parentNode);
      if (!identifier.IsKind(SyntaxKind.None)) {
        return FSharpOption<SyntaxToken>.Some(identifier);
      }
      return null;
    }
  }
}
