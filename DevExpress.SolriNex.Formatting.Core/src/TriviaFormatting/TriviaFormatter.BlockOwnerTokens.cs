/*
 * Finds the token that anchors a piece of trivia by climbing the Roslyn syntax tree from a token
 * or a block to the construct that owns it. ResolveTokenContext ties the pieces together: it looks
 * up the nearest enclosing statement and then either asks GetBlockOwnerFirstToken about a block,
 * climbs an else-if chain for an if statement, or falls back to the nearest lambda-like ancestor.
 * GetBlockOwnerFirstToken maps a block to the lambda or statement that introduces it, and
 * FindRootIfStatement walks else-if chains up to their outermost if. GetParentDeclarationNode and
 * GetDeclarationIdentifier pick a declaration node and the token that names it. Results are F#
 * options, where null stands for None.
 */
using System;
using System.Linq;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;
using Microsoft.FSharp.Core;
using Operators = Microsoft.FSharp.Core.Operators;
using Unit = Microsoft.FSharp.Core.Unit;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;

namespace TriviaFormatting
{
  internal static partial class TriviaFormatter
  {
    /// <summary>
    /// Returns the anchor token for a block by finding the node that owns it, such as a lambda,
    /// anonymous method, if/else, loop, using, lock, fixed or checked statement. The Unit argument
    /// is not read.
    /// </summary>
    internal static FSharpOption<SyntaxToken> GetBlockOwnerFirstToken(BlockSyntax block, Unit unitVar)
    {
      // Stays null, meaning None, when the block's parent is none of the recognised owners, for
      // example a method body or a nested bare block.
      FSharpOption<SyntaxNode> owner;
      SyntaxNode parentNode = block.Parent;
      SimpleLambdaExpressionSyntax simpleLambda = parentNode as SimpleLambdaExpressionSyntax;
      if (simpleLambda != null)
      {
        owner = FSharpOption<SyntaxNode>.Some(simpleLambda);
      }
      else if (parentNode is AnonymousMethodExpressionSyntax)
      {
        // An anonymous method's block is measured like a lambda's.
        owner = FSharpOption<SyntaxNode>.Some(parentNode);
      }
      else
      {
        ParenthesizedLambdaExpressionSyntax parenthesizedLambda = parentNode as ParenthesizedLambdaExpressionSyntax;
        if (parenthesizedLambda != null)
        {
          owner = FSharpOption<SyntaxNode>.Some(parenthesizedLambda);
        }
        else
        {
          IfStatementSyntax ifStatement = parentNode as IfStatementSyntax;
          if (ifStatement != null)
          {
            FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> selector = new TriviaFormatter.IfStatementRootSelector();
            // For a block directly under an if, the if statement is given as both arguments to the
            // curried selector, and its result is taken as the owner.
            owner = FSharpOption<SyntaxNode>.Some(FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast<IfStatementSyntax>(new TriviaFormatter.IfStatementRootInvoker(selector), ifStatement, ifStatement));
          }
          else
          {
            ElseClauseSyntax elseClause = parentNode as ElseClauseSyntax;
            if (elseClause != null)
            {
              // An else clause's block is owned through the if statement that holds the else, so
              // that if is what gets passed on.
              IfStatementSyntax parentIf = elseClause.Parent as IfStatementSyntax;
              if (parentIf != null)
              {
                FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> selector = new TriviaFormatter.ElseClauseIfSelector();
                owner = FSharpOption<SyntaxNode>.Some(FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast<IfStatementSyntax>(new TriviaFormatter.ElseClauseIfInvoker(selector), parentIf, parentIf));
              }
              else
                owner = null;
            }
            else
            {
              ForStatementSyntax forStatement = parentNode as ForStatementSyntax;
              if (forStatement != null)
              {
                owner = FSharpOption<SyntaxNode>.Some(forStatement);
              }
              else
              {
                CommonForEachStatementSyntax forEachStatement = parentNode as CommonForEachStatementSyntax;
                if (forEachStatement != null)
                {
                  owner = FSharpOption<SyntaxNode>.Some(forEachStatement);
                }
                else
                {
                  UsingStatementSyntax usingStatement = parentNode as UsingStatementSyntax;
                  if (usingStatement != null)
                  {
                    owner = FSharpOption<SyntaxNode>.Some(usingStatement);
                  }
                  else
                  {
                    LockStatementSyntax lockStatement = parentNode as LockStatementSyntax;
                    if (lockStatement != null)
                    {
                      owner = FSharpOption<SyntaxNode>.Some(lockStatement);
                    }
                    else
                    {
                      WhileStatementSyntax whileStatement = parentNode as WhileStatementSyntax;
                      if (whileStatement != null)
                      {
                        owner = FSharpOption<SyntaxNode>.Some(whileStatement);
                      }
                      else
                      {
                        DoStatementSyntax doStatement = parentNode as DoStatementSyntax;
                        if (doStatement != null)
                        {
                          owner = FSharpOption<SyntaxNode>.Some(doStatement);
                        }
                        else
                        {
                          FixedStatementSyntax fixedStatement = parentNode as FixedStatementSyntax;
                          if (fixedStatement != null)
                          {
                            owner = FSharpOption<SyntaxNode>.Some(fixedStatement);
                          }
                          else
                          {
                            CheckedStatementSyntax checkedStatement = parentNode as CheckedStatementSyntax;
                            if (checkedStatement != null)
                            {
                              owner = FSharpOption<SyntaxNode>.Some(checkedStatement);
                            }
                            else
                              owner = null;
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      // With no owner, the block anchors itself; its first token is normally the opening brace.
      // The four false flags exclude zero-width, skipped, directive and documentation-comment
      // tokens.
      if (owner == null)
        return FSharpOption<SyntaxToken>.Some(block.GetFirstToken(false, false, false, false));
      parentNode = owner.Value;
      // Searches the owner and then its ancestors for the first node that IsFormattableSyntax
      // accepts and maps that node to a token. If no node matches, the result is None even though
      // an owner was found.
      return OptionModule.Map<SyntaxNode, SyntaxToken>(new TriviaFormatter.AttributeTokenLocator(), SeqModule.TryFind<SyntaxNode>(new TriviaFormatter.IsFormattableSyntax(), parentNode.AncestorsAndSelf(true)));
    }

    /// <summary>
    /// Climbs an else-if chain to its outermost if. For "if (a) {} else if (b) {} else if (c) {}"
    /// started at the if for c, the else clause leads to the if for b and then to the if for a. The
    /// if for a is not inside an else, so it is returned. If stmt is not an if statement, the
    /// caller's result comes back unchanged.
    /// </summary>
    internal static IfStatementSyntax FindRootIfStatement(SyntaxNode stmt, IfStatementSyntax result)
    {
      while (true)
      {
        IfStatementSyntax ifStatement = stmt as IfStatementSyntax;
        if (ifStatement == null)
          return result;
        ElseClauseSyntax elseClause = ifStatement.Parent as ElseClauseSyntax;
        if (elseClause == null)
          return ifStatement;
        result = ifStatement;
        stmt = elseClause.Parent;
      }
    }

    /// <summary>
    /// Always returns Some, holding null when no ancestor matches, so callers have to check the
    /// wrapped value; ResolveTokenContext does this through DefaultArg.
    /// </summary>
    internal static FSharpOption<SyntaxNode> FindFirstAncestorOrSelfLambda(SyntaxNode node)
    {
      return FSharpOption<SyntaxNode>.Some(Enumerable.FirstOrDefault<SyntaxNode>(node.AncestorsAndSelf(true), new Func<SyntaxNode, bool>(new TriviaFormatter.IsBlockOrLambdaOwnerPredicate().Invoke)));
    }

    /// <summary>
    /// Picks the anchor token for a token's context. The returned tuple carries that token, a flag
    /// that is always true and the kind argument unchanged.
    /// </summary>
    internal static Tuple<FSharpOption<SyntaxToken>, bool, int> ResolveTokenContext(SyntaxToken token, int kind, Unit unitVar)
    {
      SyntaxNode enclosingStatement;
      SyntaxNode parentNode = token.Parent;
      FSharpOption<SyntaxNode> enclosing;
      if (parentNode != null)
      {
        enclosing = FindFirstEnclosingStatementOrSelf(parentNode);
      }
      else
        enclosing = null;
      // DefaultArg turns None into null; a Some that wraps null also ends up as null, so one null
      // check covers both cases.
      enclosingStatement = Operators.DefaultArg<SyntaxNode>(enclosing, (SyntaxNode) null);
      FSharpOption<SyntaxToken> firstToken;
      if (GenericEqualityIntrinsic<SyntaxNode>(enclosingStatement, (SyntaxNode) null))
      {
        parentNode = token.Parent;
        // With no enclosing statement, the search runs from the token's parent upward for a node
        // accepted by IsFormattableNode. This step dereferences token.Parent directly.
        firstToken = OptionModule.Map<SyntaxNode, SyntaxToken>(new TriviaFormatter.AttributeTokenFinder(), SeqModule.TryFind<SyntaxNode>(new TriviaFormatter.IsFormattableNode(), parentNode.AncestorsAndSelf(true)));
      }
      else
      {
        BlockSyntax block = enclosingStatement as BlockSyntax;
        if (block != null)
        {
          firstToken = GetBlockOwnerFirstToken(block, (Unit) null);
        }
        else
        {
          IfStatementSyntax ifStatementSyntax = enclosingStatement as IfStatementSyntax;
          if (ifStatementSyntax != null)
          {
            FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> fTrue = new TriviaFormatter.IfChainRootSelector();
            // An if statement anchors at the start of whatever the curried selector returns for
            // it, with the if passed as both arguments.
            SyntaxNode topMostNode = FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast<IfStatementSyntax>(new TriviaFormatter.IfChainRootInvoker(fTrue), ifStatementSyntax, ifStatementSyntax);
            if (topMostNode != null)
              firstToken = FSharpOption<SyntaxToken>.Some(topMostNode.GetFirstToken(false, false, false, false));
            else
              firstToken = null;
          }
          else
          {
            SyntaxNode parentNode1 = token.Parent;
            FSharpOption<SyntaxNode> lambdaOwner;
            if (parentNode1 != null)
            {
              // Neither a block nor an if: the anchor is the first token of the nearest
              // ancestor-or-self that IsBlockOrLambdaOwnerPredicate accepts, or None if there is
              // none.
              lambdaOwner = FindFirstAncestorOrSelfLambda(parentNode1);
            }
            else
              lambdaOwner = null;
            parentNode = Operators.DefaultArg<SyntaxNode>(lambdaOwner, (SyntaxNode) null);
            if (parentNode != null)
              firstToken = FSharpOption<SyntaxToken>.Some(parentNode.GetFirstToken(false, false, false, false));
            else
              firstToken = null;
          }
        }
      }
      return new Tuple<FSharpOption<SyntaxToken>, bool, int>(firstToken, true, kind);
    }

    /// <summary>
    /// Like FindFirstAncestorOrSelfLambda, this wraps the first match of its predicate in Some even
    /// when the match is null.
    /// </summary>
    internal static FSharpOption<SyntaxNode> FindEnclosingBlockOrSelf(SyntaxNode node)
    {
      return FSharpOption<SyntaxNode>.Some(Enumerable.FirstOrDefault<SyntaxNode>(node.AncestorsAndSelf(true), new Func<SyntaxNode, bool>(new TriviaFormatter.IsExpressionNode().Invoke)));
    }

    /// <summary>
    /// Returns the node's own first token when the node or any ancestor passes
    /// InitializerExpressionPredicate; otherwise returns None.
    /// </summary>
    internal static FSharpOption<SyntaxToken> GetFirstTokenIfInLocalFunction(SyntaxNode node)
    {
      if (Enumerable.FirstOrDefault<SyntaxNode>(node.AncestorsAndSelf(true), new Func<SyntaxNode, bool>(new TriviaFormatter.InitializerExpressionPredicate().Invoke)) != null)
        return FSharpOption<SyntaxToken>.Some(node.GetFirstToken(false, false, false, false));
      else
        return null;
    }

    /// <summary>
    /// Chooses the declaration node that governs token. Constructor initializers are tested first,
    /// then expressions, member declarations and accessors, and the isLocalFunction predicate is
    /// tried last.
    /// </summary>
    internal static FSharpOption<SyntaxNode> GetParentDeclarationNode(SyntaxToken token, FSharpFunc<SyntaxNode, bool> isLocalFunction, SyntaxNode parent)
    {
      ConstructorInitializerSyntax initializer = parent as ConstructorInitializerSyntax;
      if (initializer != null)
      {
        // The colon of ": base(...)" belongs to the constructor, so it maps to the initializer's
        // parent; any other token in the initializer maps to the initializer itself.
        bool isColon = GenericEqualityIntrinsic<SyntaxToken>(initializer.ColonToken, token);
        SyntaxNode initializerParent = initializer.Parent;
        SyntaxNode initializerNode = initializer;
        return FSharpOption<SyntaxNode>.Some(isColon ? initializerParent : initializerNode);
      }
      ExpressionSyntax expression = parent as ExpressionSyntax;
      if (expression != null)
      {
        return FSharpOption<SyntaxNode>.Some(expression);
      }
      MemberDeclarationSyntax member = parent as MemberDeclarationSyntax;
      if (member != null)
      {
        return FSharpOption<SyntaxNode>.Some(member);
      }
      AccessorDeclarationSyntax accessor = parent as AccessorDeclarationSyntax;
      if (accessor != null)
      {
        return FSharpOption<SyntaxNode>.Some(accessor);
      }
      if (isLocalFunction.Invoke(parent))
        return FSharpOption<SyntaxNode>.Some(parent);
      else
        return null;
    }

    /// <summary>
    /// Maps a declaration node to the token that names it. Specific member kinds are tested before
    /// TypeDeclarationSyntax, and the local-function delegate is tried only when no case matches.
    /// The Unit argument is not read.
    /// </summary>
    internal static FSharpOption<SyntaxToken> GetDeclarationIdentifier(FSharpFunc<SyntaxNode, SyntaxToken> getLocalFunctionIdent, SyntaxNode parentNode, Unit unitVar)
    {
      ObjectCreationExpressionSyntax objectCreation = parentNode as ObjectCreationExpressionSyntax;
      if (objectCreation != null)
      {
        // An object creation expression has no identifier, so its new keyword is used.
        return FSharpOption<SyntaxToken>.Some(objectCreation.NewKeyword);
      }
      DelegateDeclarationSyntax delegateDeclaration = parentNode as DelegateDeclarationSyntax;
      if (delegateDeclaration != null)
      {
        return FSharpOption<SyntaxToken>.Some(delegateDeclaration.Identifier);
      }
      ConstructorDeclarationSyntax constructor = parentNode as ConstructorDeclarationSyntax;
      if (constructor != null)
      {
        return FSharpOption<SyntaxToken>.Some(constructor.Identifier);
      }
      DestructorDeclarationSyntax destructor = parentNode as DestructorDeclarationSyntax;
      if (destructor != null)
      {
        return FSharpOption<SyntaxToken>.Some(destructor.Identifier);
      }
      MethodDeclarationSyntax method = parentNode as MethodDeclarationSyntax;
      if (method != null)
      {
        return FSharpOption<SyntaxToken>.Some(method.Identifier);
      }
      OperatorDeclarationSyntax operatorDeclaration = parentNode as OperatorDeclarationSyntax;
      if (operatorDeclaration != null)
      {
        return FSharpOption<SyntaxToken>.Some(operatorDeclaration.OperatorToken);
      }
      ConversionOperatorDeclarationSyntax conversionOperator = parentNode as ConversionOperatorDeclarationSyntax;
      if (conversionOperator != null)
      {
        // A conversion operator is named by its target type, so the first token of that type is
        // used; for "implicit operator Foo.Bar" this gives Foo.
        return FSharpOption<SyntaxToken>.Some(conversionOperator.Type.GetFirstToken(false, false, false, false));
      }
      PropertyDeclarationSyntax property = parentNode as PropertyDeclarationSyntax;
      if (property != null)
      {
        return FSharpOption<SyntaxToken>.Some(property.Identifier);
      }
      IndexerDeclarationSyntax indexer = parentNode as IndexerDeclarationSyntax;
      if (indexer != null)
      {
        return FSharpOption<SyntaxToken>.Some(indexer.ThisKeyword);
      }
      TypeDeclarationSyntax typeDeclaration = parentNode as TypeDeclarationSyntax;
      if (typeDeclaration != null)
      {
        return FSharpOption<SyntaxToken>.Some(typeDeclaration.Identifier);
      }
      NamespaceDeclarationSyntax namespaceDeclaration = parentNode as NamespaceDeclarationSyntax;
      if (namespaceDeclaration != null)
      {
        // For a qualified name such as "namespace A.B", the first token of the name, A, is
        // returned.
        return FSharpOption<SyntaxToken>.Some(namespaceDeclaration.Name.GetFirstToken(false, false, false, false));
      }
      AccessorDeclarationSyntax accessor = parentNode as AccessorDeclarationSyntax;
      if (accessor != null)
      {
        return FSharpOption<SyntaxToken>.Some(accessor.Keyword);
      }
      // The delegate signals that nothing was found by returning a default token of kind None,
      // which is turned into an F# None here.
      SyntaxToken identifier = getLocalFunctionIdent.Invoke(parentNode);
      if (!identifier.IsKind(SyntaxKind.None))
        return FSharpOption<SyntaxToken>.Some(identifier);
      else
        return null;
    }
  }
}
