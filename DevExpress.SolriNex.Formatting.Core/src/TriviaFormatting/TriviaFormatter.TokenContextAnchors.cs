/*
 * Finds the anchor token that trivia near a given syntax token is lined up against, returning F#
 * options where null stands for None. GetTokenContext is the entry point. It looks for the nearest
 * selecting ancestor of the token's parent and then branches. Blocks go to GetBlockOwnerToken, if
 * statements go through a folding helper, and anything else takes the first token of the node
 * FindEnclosingNode returns. GetParentTarget and GetDeclarationToken pick a target node and its
 * naming token, with caller-supplied functions deciding local functions. FindOutermostIf climbs
 * else-if chains. All members are static and share no state.
 */
using System;
using System.Linq;

using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TriviaFormatting {
    internal static partial class TriviaFormatter {
        /// <summary>
        /// Picks the owner of a block from the block's direct parent only. When no owner is chosen,
        /// the anchor is the block's own first token, so this branch always returns Some.
        /// </summary>
        internal static FSharpOption<SyntaxToken> GetBlockOwnerToken(BlockSyntax block, Unit unitVar) {
            SyntaxNode parent = block.Parent;
            FSharpOption<SyntaxNode> owner;
            // Lambdas own their body block directly.
            if (parent is SimpleLambdaExpressionSyntax simpleLambdaExpr) {
                owner = FSharpOption<SyntaxNode>.Some(simpleLambdaExpr);
            } else if (parent is ParenthesizedLambdaExpressionSyntax paraLambdaExpr) {
                owner = FSharpOption<SyntaxNode>.Some(paraLambdaExpr);
            } else if (parent is IfStatementSyntax ifStmt) {
                FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> outerIf = new OuterIfSelector();
                // InvokeFast applies the curried selector to ifStmt as both arguments, so the
                // starting node and the starting result are the same statement.
                owner = FSharpOption<SyntaxNode>.Some(FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast<IfStatementSyntax>(new IfStatementCurrier(outerIf), ifStmt, ifStmt));
            } else if (parent is ElseClauseSyntax elseClause) {
                // A block that is an else body is owned through the if statement holding that
                // else. An else with any other parent leaves the owner as None.
                if (elseClause.Parent is IfStatementSyntax ifStmt_1) {
                    FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> elseIf = new ElseIfSelector();
                    owner = FSharpOption<SyntaxNode>.Some(FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast<IfStatementSyntax>(new ElseIfFactory(elseIf), ifStmt_1, ifStmt_1));
                } else {
                    owner = null;
                }
            } else if (parent is ForStatementSyntax forStmt) {
                // Loop, using, lock, fixed and checked statements own their block directly.
                owner = FSharpOption<SyntaxNode>.Some(forStmt);
            } else if (parent is ForEachStatementSyntax forEachStmt) {
                owner = FSharpOption<SyntaxNode>.Some(forEachStmt);
            } else if (parent is UsingStatementSyntax usingStmt) {
                owner = FSharpOption<SyntaxNode>.Some(usingStmt);
            } else if (parent is LockStatementSyntax lockStmt) {
                owner = FSharpOption<SyntaxNode>.Some(lockStmt);
            } else if (parent is WhileStatementSyntax whileStmt) {
                owner = FSharpOption<SyntaxNode>.Some(whileStmt);
            } else if (parent is DoStatementSyntax doStmt) {
                owner = FSharpOption<SyntaxNode>.Some(doStmt);
            } else if (parent is FixedStatementSyntax fixedStmt) {
                owner = FSharpOption<SyntaxNode>.Some(fixedStmt);
            } else if (parent is CheckedStatementSyntax checkedStmt) {
                owner = FSharpOption<SyntaxNode>.Some(checkedStmt);
            } else {
                // Any other parent, such as a method declaration, falls back to the block's first
                // token below.
                owner = null;
            }
            // owner == null is how None is tested here.
            if (owner == null) {
                return FSharpOption<SyntaxToken>.Some(block.GetFirstToken(false, false, false, false));
            }
            SyntaxNode ownerNode = owner.Value;
            // Searching outward from the owner, the first ancestor-or-self accepted by
            // BlockOwnerPredicate is mapped by AttributeListEndLocator. If nothing is accepted the
            // result is None, unlike the no-owner path.
            return OptionModule.Map<SyntaxNode, SyntaxToken>(new AttributeListEndLocator(), SeqModule.TryFind<SyntaxNode>(new BlockOwnerPredicate(), ownerNode.AncestorsAndSelf(true)));
        }

        /// <summary>
        /// While stmt is an if statement sitting in an else clause, this moves up to the if that
        /// holds the else. For `if (a) {} else if (b) {} else if (c) {}` started at `if (c)`, it
        /// goes to `if (b)`, then to `if (a)`, whose parent is not an else, so `if (a)` is
        /// returned.
        /// </summary>
        internal static IfStatementSyntax FindOutermostIf(SyntaxNode stmt, IfStatementSyntax result) {
            while (stmt is IfStatementSyntax statement) {
                IfStatementSyntax statement_1 = statement;
                SyntaxNode statement_2 = statement_1.Parent;
                if (statement_2 is ElseClauseSyntax elseClause) {
                    ElseClauseSyntax elseClause_1 = elseClause;
                    SyntaxNode statement_3 = elseClause_1.Parent;
                    result = statement_1;
                    stmt = statement_3;
                } else {
                    return statement_1;
                }
            }
            // Reached only when stmt is not an if statement, for example on entry, so the caller's
            // result comes back unchanged.
            return result;
        }

        /// <summary>
        /// FirstOrDefault yields null when EnclosingNodePredicate2 accepts nothing, so the result
        /// is Some(null) rather than None. Callers unwrap it with DefaultArg and test for null.
        /// </summary>
        internal static FSharpOption<SyntaxNode> FindEnclosingNode(SyntaxNode node) =>
            FSharpOption<SyntaxNode>.Some(Enumerable.FirstOrDefault(node.AncestorsAndSelf(true), new Func<SyntaxNode, bool>(new EnclosingNodePredicate2().Invoke)));

        /// <summary>
        /// Returns the anchor token, a flag that is always true here, and kind_1 passed through
        /// unchanged.
        /// </summary>
        internal static Tuple<FSharpOption<SyntaxToken>, bool, int> GetTokenContext(SyntaxToken t, int kind_1, Unit unitVar) {
            SyntaxNode parent = t.Parent;
            // A parentless token skips the ancestor search and is treated as having no selecting
            // ancestor.
            FSharpOption<SyntaxNode> found = parent != null ? FindNearestSelectingAncestor(parent) : null;
            // DefaultArg turns None into null so the branches below test a single value.
            SyntaxNode parentNode = Operators.DefaultArg<SyntaxNode>(found, null);
            FSharpOption<SyntaxToken> first_2;
            // With no selecting ancestor, the anchor comes from the first ancestor-or-self
            // accepted by AncestorOwnerPredicate, mapped through AncestorTokenMapper.
            if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<SyntaxNode>(parentNode, null)) {
                SyntaxNode tokenParent = t.Parent;
                // A token with no parent has no owner either, and the anchor is None.
                first_2 = tokenParent == null ? null : OptionModule.Map<SyntaxNode, SyntaxToken>(new AncestorTokenMapper(), SeqModule.TryFind<SyntaxNode>(new AncestorOwnerPredicate(), tokenParent.AncestorsAndSelf(true)));
            } else if (parentNode is BlockSyntax block) {
                // Blocks reuse the owner rules, including the fallback to the block's own first
                // token.
                first_2 = GetBlockOwnerToken(block, null);
            } else if (parentNode is IfStatementSyntax ifStmt) {
                FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> ifFolder = new IfStatementFolder();
                // Same two-argument pattern as in GetBlockOwnerToken. A null result gives None
                // instead of a token.
                SyntaxNode ifStatement_1 = FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast<IfStatementSyntax>(new IfStatementChainWrapper(ifFolder), ifStmt, ifStmt);
                if (ifStatement_1 != null) {
                    // GetFirstToken with all four flags false skips zero-width, skipped, directive
                    // and documentation-comment tokens.
                    first_2 = FSharpOption<SyntaxToken>.Some(ifStatement_1.GetFirstToken(false, false, false, false));
                } else {
                    first_2 = null;
                }
            } else {
                SyntaxNode userBlockNode = t.Parent;
                // This search starts again from the token's own parent, not from the selecting
                // ancestor found above.
                FSharpOption<SyntaxNode> parent_1 = userBlockNode != null ? FindEnclosingNode(userBlockNode) : null;
                SyntaxNode parentNode_1 = Operators.DefaultArg<SyntaxNode>(parent_1, null);
                // Catches the Some(null) case that FindEnclosingNode produces when nothing
                // matches.
                if (parentNode_1 != null) {
                    first_2 = FSharpOption<SyntaxToken>.Some(parentNode_1.GetFirstToken(false, false, false, false));
                } else {
                    first_2 = null;
                }
            }
            return new Tuple<FSharpOption<SyntaxToken>, bool, int>(first_2, true, kind_1);
        }

        /// <summary>
        /// Same Some(null) pattern as FindEnclosingNode, with IsExpressionPredicate choosing the
        /// node.
        /// </summary>
        internal static FSharpOption<SyntaxNode> FindOwningNode(SyntaxNode node) =>
            FSharpOption<SyntaxNode>.Some(Enumerable.FirstOrDefault(node.AncestorsAndSelf(true), new Func<SyntaxNode, bool>(new IsExpressionPredicate().Invoke)));

        /// <summary>
        /// Returns the first token of node itself, not of the matching ancestor, once any
        /// ancestor-or-self passes InitializerFilter. Otherwise it returns None.
        /// </summary>
        internal static FSharpOption<SyntaxToken> GetTokenIfInMatch(SyntaxNode node) {
            if (Enumerable.FirstOrDefault(node.AncestorsAndSelf(true), new Func<SyntaxNode, bool>(new InitializerFilter().Invoke)) != null) {
                return FSharpOption<SyntaxToken>.Some(node.GetFirstToken(false, false, false, false));
            }
            return null;
        }

        internal static FSharpOption<SyntaxNode> GetParentTarget(SyntaxToken t, FSharpFunc<SyntaxNode, bool> isLocalFunction, SyntaxNode parent) {
            // ConstructorInitializerSyntax is neither an expression nor a member declaration, so
            // it needs its own case.
            if (parent is ConstructorInitializerSyntax constructorInitializer) {
                // In `Foo() : base(1)`, the colon targets the constructor declaration, while
                // `base` and the argument tokens target the initializer.
                bool isColon = constructorInitializer.ColonToken == t;
                return FSharpOption<SyntaxNode>.Some(isColon ? constructorInitializer.Parent : constructorInitializer);
            }
            if (parent is ExpressionSyntax expression) {
                return FSharpOption<SyntaxNode>.Some(expression);
            }
            if (parent is MemberDeclarationSyntax memberDeclaration) {
                return FSharpOption<SyntaxNode>.Some(memberDeclaration);
            }
            // Accessors are not MemberDeclarationSyntax, so they are checked separately.
            if (parent is AccessorDeclarationSyntax accessorDeclaration) {
                return FSharpOption<SyntaxNode>.Some(accessorDeclaration);
            }
            // The caller's predicate is consulted only after every built-in case has failed.
            if (isLocalFunction.Invoke(parent)) {
                return FSharpOption<SyntaxNode>.Some(parent);
            }
            return null;
        }

        /// <summary>
        /// Returns the token that names the declaration. That is the identifier for most kinds,
        /// `new` for object creation, the operator symbol for operators, `this` for indexers, and
        /// the get/set-style keyword for accessors.
        /// </summary>
        internal static FSharpOption<SyntaxToken> GetDeclarationToken(FSharpFunc<SyntaxNode, SyntaxToken> getLocalFunctionIdent, SyntaxNode parentNode, Unit unitVar) {
            if (parentNode is ObjectCreationExpressionSyntax objectCreationExpr) {
                ObjectCreationExpressionSyntax objectCreationExpr_1 = objectCreationExpr;
                // Object creation is an expression, not a declaration, and is anchored on its
                // `new` keyword.
                return FSharpOption<SyntaxToken>.Some(objectCreationExpr_1.NewKeyword);
            } else if (parentNode is DelegateDeclarationSyntax delegateDeclaration) {
                DelegateDeclarationSyntax delegateDeclaration_1 = delegateDeclaration;
                return FSharpOption<SyntaxToken>.Some(delegateDeclaration_1.Identifier);
            } else if (parentNode is ConstructorDeclarationSyntax constructorDeclaration) {
                ConstructorDeclarationSyntax constructorDeclaration_1 = constructorDeclaration;
                return FSharpOption<SyntaxToken>.Some(constructorDeclaration_1.Identifier);
            } else if (parentNode is DestructorDeclarationSyntax destructorDeclaration) {
                DestructorDeclarationSyntax destructorDeclaration_1 = destructorDeclaration;
                return FSharpOption<SyntaxToken>.Some(destructorDeclaration_1.Identifier);
            } else if (parentNode is MethodDeclarationSyntax methodDeclaration) {
                MethodDeclarationSyntax methodDeclaration_1 = methodDeclaration;
                return FSharpOption<SyntaxToken>.Some(methodDeclaration_1.Identifier);
            } else if (parentNode is OperatorDeclarationSyntax operatorDeclaration) {
                OperatorDeclarationSyntax operatorDeclaration_1 = operatorDeclaration;
                return FSharpOption<SyntaxToken>.Some(operatorDeclaration_1.OperatorToken);
            } else if (parentNode is ConversionOperatorDeclarationSyntax conversionOperator) {
                ConversionOperatorDeclarationSyntax conversionOperator_1 = conversionOperator;
                // Conversion operators anchor on the first token of the target type, for example
                // `int` in `explicit operator int(...)`.
                return FSharpOption<SyntaxToken>.Some(conversionOperator_1.Type.GetFirstToken(false, false, false, false));
            } else if (parentNode is PropertyDeclarationSyntax propertyDeclaration) {
                PropertyDeclarationSyntax propertyDeclaration_1 = propertyDeclaration;
                return FSharpOption<SyntaxToken>.Some(propertyDeclaration_1.Identifier);
            } else if (parentNode is IndexerDeclarationSyntax indexerDeclaration) {
                IndexerDeclarationSyntax indexerDeclaration_1 = indexerDeclaration;
                return FSharpOption<SyntaxToken>.Some(indexerDeclaration_1.ThisKeyword);
            } else if (parentNode is TypeDeclarationSyntax typeDeclaration) {
                // Placed after the constructor, method and other member cases; enum declarations
                // are not TypeDeclarationSyntax and fall through to the local-function path.
                TypeDeclarationSyntax typeDeclaration_1 = typeDeclaration;
                return FSharpOption<SyntaxToken>.Some(typeDeclaration_1.Identifier);
            } else if (parentNode is NamespaceDeclarationSyntax namespaceDeclaration) {
                NamespaceDeclarationSyntax namespaceDeclaration_1 = namespaceDeclaration;
                // For `namespace A.B` the anchor is `A`, the first token of the name.
                return FSharpOption<SyntaxToken>.Some(namespaceDeclaration_1.Name.GetFirstToken(false, false, false, false));
            } else if (parentNode is AccessorDeclarationSyntax accessorDeclaration) {
                AccessorDeclarationSyntax accessorDeclaration_1 = accessorDeclaration;
                return FSharpOption<SyntaxToken>.Some(accessorDeclaration_1.Keyword);
            }
            SyntaxNode localFunctionNode = parentNode;
            // Every unmatched node, not only local functions, reaches the caller's function.
            SyntaxToken localFunctionIdent = getLocalFunctionIdent.Invoke(localFunctionNode);
            // A token of kind None, such as a default SyntaxToken, means no identifier was found,
            // so the result is None.
            if (!localFunctionIdent.IsKind(SyntaxKind.None))
                return FSharpOption<SyntaxToken>.Some(localFunctionIdent);
            else {
                return null;
            }
        }
    }
}
