/*
 * Finds anchor tokens and nodes in a Roslyn syntax tree by walking up from a token or node.
 * GetScopeToken is the entry point for a token. It reduces the token's parent to a statement node,
 * then branches on whether that node is a block, an if statement or something else. Blocks go to
 * GetBlockOwnerToken2, which picks the lambda, if/else or loop-like statement that owns the block.
 * GetParentAnchorNode and GetDeclarationIdentifier3 handle declarations: the first picks the
 * anchoring node and the second picks that declaration's naming token. None of the shown methods
 * touch shared fields, so they need no call order; F# options use null for None throughout.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Linq;

namespace TriviaFormatting
{
    internal static partial class TriviaFormatter
    {
        /// <summary>
        /// Picks the token a block is anchored to, using the statement or lambda that directly owns
        /// it. When the block's parent is not a recognised owner, the anchor is the block's own
        /// first token, its opening brace. Otherwise the owner's ancestors-and-self are searched
        /// with AncestorPredicate3 and the match is mapped through AttributeEndTokenFinder2, so the
        /// result can still be None. The Unit parameter is not read.
        /// </summary>
        internal static FSharpOption<SyntaxToken> GetBlockOwnerToken2(
            BlockSyntax block,
            Unit unitVar
        )
        {
            FSharpOption<SyntaxNode> fSharpOption;
            SyntaxNode syntaxNode = block.Parent;
            // Both casts are done before the branches; a parent has one runtime type, so at most
            // one of the type tests below succeeds.
            IfStatementSyntax ifStatementSyntax = syntaxNode as IfStatementSyntax;
            ElseClauseSyntax elseClauseSyntax = syntaxNode as ElseClauseSyntax;
            FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> func;
            if (syntaxNode is SimpleLambdaExpressionSyntax || syntaxNode is ParenthesizedLambdaExpressionSyntax)
            {
                fSharpOption = FSharpOption<SyntaxNode>.Some(syntaxNode);
            }
            else if (ifStatementSyntax != null)
            {
                // For a block directly under an if, the combiner built from IfStatementSelector is
                // invoked with that same if statement as both curried arguments, and the node it
                // returns becomes the owner.
                func = new IfStatementSelector();
                fSharpOption = FSharpOption<SyntaxNode>.Some(FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast<IfStatementSyntax>(new IfStatementCombiner(func), ifStatementSyntax, ifStatementSyntax));
            }
            else if (elseClauseSyntax != null)
            {
                // A block that is the body of an else clause is attributed to the if statement
                // holding that else, resolved through ElseIfStatementSelector in the same
                // two-argument way.
                IfStatementSyntax v = elseClauseSyntax.Parent as IfStatementSyntax;
                if (v != null)
                {
                    func = new ElseIfStatementSelector();
                    fSharpOption = FSharpOption<SyntaxNode>.Some(FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast<IfStatementSyntax>(new ElseIfStatementCombiner(func), v, v));
                }
                else
                {
                    // Leaves the owner as None, which sends control to the first-token fallback
                    // below.
                    fSharpOption = null;
                }
            }
            else if (syntaxNode is ForStatementSyntax
                || syntaxNode is ForEachStatementSyntax
                || syntaxNode is UsingStatementSyntax
                || syntaxNode is LockStatementSyntax
                || syntaxNode is WhileStatementSyntax
                || syntaxNode is DoStatementSyntax
                || syntaxNode is FixedStatementSyntax
                || syntaxNode is CheckedStatementSyntax)
            {
                // Loop, using, lock, fixed and checked statements own their block directly, e.g.
                // the for statement in for (...) { }.
                fSharpOption = FSharpOption<SyntaxNode>.Some(syntaxNode);
            }
            else
            {
                fSharpOption = null;
            }
            // None is null here, so this one test covers both unrecognised parents and an else
            // clause with no if above it.
            if (fSharpOption == null)
            {
                return FSharpOption<SyntaxToken>.Some(block.GetFirstToken(false, false, false, false));
            }
            syntaxNode = fSharpOption.Value;
            // The owner is only the starting point: the anchor comes from the first node on its
            // ancestor-or-self path accepted by AncestorPredicate3, converted by
            // AttributeEndTokenFinder2.
            return OptionModule.Map<SyntaxNode, SyntaxToken>(new AttributeEndTokenFinder2(), SeqModule.TryFind<SyntaxNode>(new AncestorPredicate3(), syntaxNode.AncestorsAndSelf(true)));
        }

        /// <summary>
        /// Walks up an else-if chain to its outermost if. For if (a) {} else if (b) {} else if (c)
        /// {}, starting at the c statement: its else clause leads to b, b's leads to a, and a has
        /// no else clause above it, so a is returned. If stmt is not an if statement, result is
        /// returned unchanged: the caller's value on the first pass, or the last if visited.
        /// </summary>
        internal static IfStatementSyntax FindRootIfStatement4(
            SyntaxNode stmt,
            IfStatementSyntax result
        )
        {
            while (true)
            {
                IfStatementSyntax ifStatementSyntax = stmt as IfStatementSyntax;
                if (ifStatementSyntax == null)
                {
                    return result;
                }
                // An if statement not nested in an else clause is the root of its chain.
                ElseClauseSyntax elseClauseSyntax = ifStatementSyntax.Parent as ElseClauseSyntax;
                if (elseClauseSyntax == null)
                {
                    return ifStatementSyntax;
                }
                result = ifStatementSyntax;
                // The else clause's parent is the if statement owning it, so the walk continues
                // from there.
                stmt = elseClauseSyntax.Parent;
            }
        }

        internal static FSharpOption<SyntaxNode> FindFirstAncestorOrSelf3(
            SyntaxNode _arg1
        )
        {
            // Returns Some even when no ancestor satisfies IsStatementNode; then it wraps null,
            // and callers unwrap it with DefaultArg and test for null.
            return FSharpOption<SyntaxNode>.Some(_arg1.AncestorsAndSelf(true).FirstOrDefault(new IsStatementNode().Invoke));
        }

        /// <summary>
        /// Resolves the scope anchor for token t and returns it in a tuple with true and kind_1
        /// passed through unchanged. The token's parent is reduced with FindStatementNodeOrSelf,
        /// and the node found selects one of four routes: no node, a block, an if statement, or any
        /// other node. The Unit parameter is not read.
        /// </summary>
        internal static Tuple<FSharpOption<SyntaxToken>, bool, int> GetScopeToken(
            SyntaxToken t,
            int kind_1,
            Unit unitVar
        )
        {
            SyntaxNode syntaxNode = t.Parent;
            FSharpOption<SyntaxNode> fSharpOption;
            // A token without a parent gives None instead of a lookup.
            if (syntaxNode != null)
            {
                fSharpOption = FindStatementNodeOrSelf(syntaxNode);
            }
            else
            {
                fSharpOption = null;
            }
            // DefaultArg turns both None and Some(null) into null, so a single null test handles
            // both.
            SyntaxNode syntaxNode2 = Operators.DefaultArg<SyntaxNode>(fSharpOption, null);
            FSharpOption<SyntaxToken> v;
            if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<SyntaxNode>(syntaxNode2, null))
            {
                syntaxNode = t.Parent;
                // With no statement node, the anchor comes from the first ancestor-or-self of the
                // parent matching ScopeNodePredicate, mapped through AttributeEndTokenFinder; it
                // is None if nothing matches.
                v = OptionModule.Map<SyntaxNode, SyntaxToken>(new AttributeEndTokenFinder(), SeqModule.TryFind<SyntaxNode>(new ScopeNodePredicate(), syntaxNode.AncestorsAndSelf(true)));
            }
            else
            {
                BlockSyntax blockSyntax = syntaxNode2 as BlockSyntax;
                if (blockSyntax != null)
                {
                    BlockSyntax item = blockSyntax;
                    // Blocks defer to their owning statement or lambda through
                    // GetBlockOwnerToken2.
                    v = GetBlockOwnerToken2(item, null);
                }
                else
                {
                    IfStatementSyntax ifStatementSyntax = syntaxNode2 as IfStatementSyntax;
                    if (ifStatementSyntax != null)
                    {
                        IfStatementSyntax ifStatementSyntax2 = ifStatementSyntax;
                        FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> fSharpFunc = new ElseClauseStatementSelector();
                        // The if statement is passed as both arguments to the pair built from
                        // ElseClauseStatementSelector; a null result gives None, otherwise the
                        // anchor is the returned node's first token.
                        syntaxNode = FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast<IfStatementSyntax>(new IfStatementSelectorPair(fSharpFunc), ifStatementSyntax2, ifStatementSyntax2);
                        if (syntaxNode != null)
                        {
                            v = FSharpOption<SyntaxToken>.Some(syntaxNode.GetFirstToken(false, false, false, false));
                        }
                        else
                        {
                            v = null;
                        }
                    }
                    else
                    {
                        SyntaxNode syntaxNode3 = t.Parent;
                        FSharpOption<SyntaxNode> fSharpOption2;
                        if (syntaxNode3 != null)
                        {
                            // For any other node, the anchor is the first token of the first
                            // ancestor-or-self satisfying IsStatementNode, or None when there is
                            // none.
                            fSharpOption2 = FindFirstAncestorOrSelf3(syntaxNode3);
                        }
                        else
                        {
                            fSharpOption2 = null;
                        }
                        syntaxNode = Operators.DefaultArg<SyntaxNode>(fSharpOption2, null);
                        if (syntaxNode != null)
                        {
                            v = FSharpOption<SyntaxToken>.Some(syntaxNode.GetFirstToken(false, false, false, false));
                        }
                        else
                        {
                            v = null;
                        }
                    }
                }
            }
            // The middle item is true on every path; only the token option differs between routes.
            return new Tuple<FSharpOption<SyntaxToken>, bool, int>(v, true, kind_1);
        }

        internal static FSharpOption<SyntaxNode> FindFirstDeclarationOrSelf(
            SyntaxNode _arg1
        )
        {
            // Works like FindFirstAncestorOrSelf3 but uses DeclarationPredicate, and likewise
            // returns Some wrapping null when nothing matches.
            return FSharpOption<SyntaxNode>.Some(_arg1.AncestorsAndSelf(true).FirstOrDefault(new DeclarationPredicate().Invoke));
        }

        internal static FSharpOption<SyntaxToken> GetFirstTokenIfMatched(
            SyntaxNode _arg1
        )
        {
            // The first token returned is that of _arg1 itself, not of the matching ancestor; the
            // ancestor test only decides between that token and None.
            if (_arg1.AncestorsAndSelf(true).FirstOrDefault(new IsInitializerNode2().Invoke) != null)
            {
                return FSharpOption<SyntaxToken>.Some(_arg1.GetFirstToken(false, false, false, false));
            }
            return null;
        }

        /// <summary>
        /// Maps a parent node to the node that anchors token t. The checks run in order:
        /// constructor initializer, expression, member declaration, accessor, then the
        /// isLocalFunction predicate, with None when none applies. t is consulted only in the
        /// constructor initializer case.
        /// </summary>
        internal static FSharpOption<SyntaxNode> GetParentAnchorNode(
            SyntaxToken t,
            FSharpFunc<SyntaxNode, bool> isLocalFunction,
            SyntaxNode parent
        )
        {
            ConstructorInitializerSyntax constructorInitializerSyntax = parent as ConstructorInitializerSyntax;
            ConstructorInitializerSyntax constructorInitializerSyntax2;
            bool condition;
            SyntaxNode syntaxNode;
            SyntaxNode syntaxNode2;
            SyntaxNode item;
            ExpressionSyntax expressionSyntax;
            MemberDeclarationSyntax memberDeclarationSyntax;
            AccessorDeclarationSyntax accessorDeclarationSyntax;
            if (constructorInitializerSyntax != null)
            {
                constructorInitializerSyntax2 = constructorInitializerSyntax;
                // For the colon in : base(...) or : this(...), the anchor is the node holding the
                // initializer, the constructor declaration; any other token inside the initializer
                // anchors to the initializer itself.
                condition = LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<SyntaxToken>(constructorInitializerSyntax2.ColonToken, t);
                syntaxNode = ((SyntaxNode)constructorInitializerSyntax2).Parent;
                syntaxNode2 = constructorInitializerSyntax2;
                if (condition)
                {
                    item = syntaxNode;
                }
                else
                {
                    item = syntaxNode2;
                }
                return FSharpOption<SyntaxNode>.Some(item);
            }
            expressionSyntax = (parent as ExpressionSyntax);
            if (expressionSyntax != null)
            {
                syntaxNode2 = expressionSyntax;
                return FSharpOption<SyntaxNode>.Some(syntaxNode2);
            }
            memberDeclarationSyntax = (parent as MemberDeclarationSyntax);
            if (memberDeclarationSyntax != null)
            {
                syntaxNode = memberDeclarationSyntax;
                return FSharpOption<SyntaxNode>.Some(syntaxNode);
            }
            accessorDeclarationSyntax = (parent as AccessorDeclarationSyntax);
            if (accessorDeclarationSyntax != null)
            {
                AccessorDeclarationSyntax item2 = accessorDeclarationSyntax;
                return FSharpOption<SyntaxNode>.Some(item2);
            }
            // Reached only when no declaration or expression type matched, so the predicate
            // decides for all remaining kinds.
            if (isLocalFunction.Invoke(parent))
            {
                syntaxNode2 = parent;
                return FSharpOption<SyntaxNode>.Some(syntaxNode2);
            }
            return null;
        }

        /// <summary>
        /// Returns the token that names a declaration node, tested in order. Object creation gives
        /// its new keyword; delegates, constructors, destructors, methods, properties and type
        /// declarations give their identifier. Operators give their operator token, indexers give
        /// the this keyword, and accessors give their keyword, such as get. The Unit parameter is
        /// not read.
        /// </summary>
        internal static FSharpOption<SyntaxToken> GetDeclarationIdentifier3(
            FSharpFunc<SyntaxNode, SyntaxToken> getLocalFunctionIdent,
            SyntaxNode parentNode,
            Unit unitVar
        )
        {
            ObjectCreationExpressionSyntax objectCreationExpressionSyntax = parentNode as ObjectCreationExpressionSyntax;
            ObjectCreationExpressionSyntax objectCreationExpressionSyntax2;
            if (objectCreationExpressionSyntax != null)
            {
                objectCreationExpressionSyntax2 = objectCreationExpressionSyntax;
                return FSharpOption<SyntaxToken>.Some(objectCreationExpressionSyntax2.NewKeyword);
            }
            DelegateDeclarationSyntax delegateDeclarationSyntax = parentNode as DelegateDeclarationSyntax;
            DelegateDeclarationSyntax delegateDeclarationSyntax2;
            if (delegateDeclarationSyntax != null)
            {
                delegateDeclarationSyntax2 = delegateDeclarationSyntax;
                return FSharpOption<SyntaxToken>.Some(delegateDeclarationSyntax2.Identifier);
            }
            ConstructorDeclarationSyntax constructorDeclarationSyntax = parentNode as ConstructorDeclarationSyntax;
            ConstructorDeclarationSyntax constructorDeclarationSyntax2;
            if (constructorDeclarationSyntax != null)
            {
                constructorDeclarationSyntax2 = constructorDeclarationSyntax;
                return FSharpOption<SyntaxToken>.Some(constructorDeclarationSyntax2.Identifier);
            }
            DestructorDeclarationSyntax destructorDeclarationSyntax = parentNode as DestructorDeclarationSyntax;
            DestructorDeclarationSyntax destructorDeclarationSyntax2;
            if (destructorDeclarationSyntax != null)
            {
                destructorDeclarationSyntax2 = destructorDeclarationSyntax;
                return FSharpOption<SyntaxToken>.Some(destructorDeclarationSyntax2.Identifier);
            }
            MethodDeclarationSyntax methodDeclarationSyntax = parentNode as MethodDeclarationSyntax;
            MethodDeclarationSyntax item;
            if (methodDeclarationSyntax != null)
            {
                item = methodDeclarationSyntax;
                return FSharpOption<SyntaxToken>.Some(item.Identifier);
            }
            OperatorDeclarationSyntax operatorDeclarationSyntax = parentNode as OperatorDeclarationSyntax;
            OperatorDeclarationSyntax operatorDeclarationSyntax2;
            if (operatorDeclarationSyntax != null)
            {
                operatorDeclarationSyntax2 = operatorDeclarationSyntax;
                return FSharpOption<SyntaxToken>.Some(operatorDeclarationSyntax2.OperatorToken);
            }
            ConversionOperatorDeclarationSyntax conversionOperatorDeclarationSyntax = parentNode as ConversionOperatorDeclarationSyntax;
            ConversionOperatorDeclarationSyntax conversionOperatorDeclarationSyntax2;
            if (conversionOperatorDeclarationSyntax != null)
            {
                conversionOperatorDeclarationSyntax2 = conversionOperatorDeclarationSyntax;
                // A conversion operator has no identifier, so the first token of its target type
                // stands in, e.g. int in implicit operator int.
                return FSharpOption<SyntaxToken>.Some(conversionOperatorDeclarationSyntax2.Type.GetFirstToken(false, false, false, false));
            }
            PropertyDeclarationSyntax propertyDeclarationSyntax = parentNode as PropertyDeclarationSyntax;
            PropertyDeclarationSyntax propertyDeclarationSyntax2;
            if (propertyDeclarationSyntax != null)
            {
                propertyDeclarationSyntax2 = propertyDeclarationSyntax;
                return FSharpOption<SyntaxToken>.Some(propertyDeclarationSyntax2.Identifier);
            }
            IndexerDeclarationSyntax indexerDeclarationSyntax = parentNode as IndexerDeclarationSyntax;
            IndexerDeclarationSyntax indexerDeclarationSyntax2;
            if (indexerDeclarationSyntax != null)
            {
                indexerDeclarationSyntax2 = indexerDeclarationSyntax;
                return FSharpOption<SyntaxToken>.Some(indexerDeclarationSyntax2.ThisKeyword);
            }
            TypeDeclarationSyntax typeDeclarationSyntax = parentNode as TypeDeclarationSyntax;
            TypeDeclarationSyntax typeDeclarationSyntax2;
            if (typeDeclarationSyntax != null)
            {
                typeDeclarationSyntax2 = typeDeclarationSyntax;
                return FSharpOption<SyntaxToken>.Some(typeDeclarationSyntax2.Identifier);
            }
            NamespaceDeclarationSyntax namespaceDeclarationSyntax = parentNode as NamespaceDeclarationSyntax;
            NamespaceDeclarationSyntax namespaceDeclarationSyntax2;
            if (namespaceDeclarationSyntax != null)
            {
                namespaceDeclarationSyntax2 = namespaceDeclarationSyntax;
                // A namespace anchors to the first token of its name, e.g. A in namespace A.B.
                return FSharpOption<SyntaxToken>.Some(namespaceDeclarationSyntax2.Name.GetFirstToken(false, false, false, false));
            }
            AccessorDeclarationSyntax accessorDeclarationSyntax = parentNode as AccessorDeclarationSyntax;
            AccessorDeclarationSyntax accessorDeclarationSyntax2;
            if (accessorDeclarationSyntax != null)
            {
                accessorDeclarationSyntax2 = accessorDeclarationSyntax;
                return FSharpOption<SyntaxToken>.Some(accessorDeclarationSyntax2.Keyword);
            }
            SyntaxNode syntaxNode = parentNode;
            SyntaxToken fun_ = getLocalFunctionIdent.Invoke(syntaxNode);
            // Every other node goes to getLocalFunctionIdent; a token of kind None from it means
            // the node has no identifier, which yields None.
            if (!fun_.IsKind(SyntaxKind.None))
            {
                return FSharpOption<SyntaxToken>.Some(fun_);
            }
            return null;
        }
    }
}
