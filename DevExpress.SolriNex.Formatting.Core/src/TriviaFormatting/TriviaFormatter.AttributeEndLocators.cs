/*
 * These classes are F# function objects that the trivia formatter passes around to find tokens and
 * classify syntax nodes. One pair returns the token where a declaration starts once its attribute
 * lists are skipped. A group of predicates says whether a node counts as a statement, member,
 * accessor, initializer assignment, expression, initializer or list container. The rest wrap
 * curried functions: they capture arguments and forward calls to the formatter's if-statement,
 * anchor-node and member-access helpers. None of them keeps state beyond the fields set in its
 * constructor.
 */
using System;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Core;

namespace TriviaFormatting
{
    internal static partial class TriviaFormatter
    {
        internal sealed partial class AttributeEndTokenFinder2 : FSharpFunc<SyntaxNode, SyntaxToken>
        {
            /// <summary>
            /// Returns the first token after a declaration's attributes, so for `[Obsolete] public
            /// void M()` it returns `public`. Nodes with no attribute lists, and node kinds not
            /// listed below, get their own first token instead.
            /// </summary>
            public override SyntaxToken Invoke(SyntaxNode parent)
            {
                // The nullable wrapper separates node kinds that are not matched here (null) from
                // matched declarations whose attribute list is empty. Both cases still end at the
                // parent's first token.
                SyntaxList<AttributeListSyntax>? attributeLists;
                switch (parent)
                {
                    case BaseTypeDeclarationSyntax typeDeclaration:
                        attributeLists = typeDeclaration.AttributeLists;
                        break;
                    case DelegateDeclarationSyntax delegateDeclaration:
                        attributeLists = delegateDeclaration.AttributeLists;
                        break;
                    case EnumMemberDeclarationSyntax enumMemberDeclaration:
                        attributeLists = enumMemberDeclaration.AttributeLists;
                        break;
                    case BaseFieldDeclarationSyntax fieldDeclaration:
                        attributeLists = fieldDeclaration.AttributeLists;
                        break;
                    case BaseMethodDeclarationSyntax methodDeclaration:
                        attributeLists = methodDeclaration.AttributeLists;
                        break;
                    case BasePropertyDeclarationSyntax propertyDeclaration:
                        attributeLists = propertyDeclaration.AttributeLists;
                        break;
                    // Any other node, such as an accessor, a parameter or a statement, lands here,
                    // so attributes on those nodes are not skipped.
                    default:
                        attributeLists = null;
                        break;
                }

                // LastOrDefault gives null for an empty list, so a declaration with no attributes
                // takes the same path as an unmatched node kind.
                AttributeListSyntax lastAttributeList = attributeLists.HasValue ? attributeLists.Value.LastOrDefault() : null;
                if (lastAttributeList != null)
                {
                    // The last token of the last list is its closing `]`, and the next token after
                    // it is the first modifier or keyword of the declaration.
                    return lastAttributeList.GetLastToken().GetNextToken();
                }

                return parent.GetFirstToken();
            }
        }

        [Serializable]
        internal sealed class AncestorPredicate3 : FSharpFunc<SyntaxNode, bool>
        {
            internal AncestorPredicate3()
            {
            }

            /// <summary>
            /// Uses reflection so that each check reads as "is this type or a subclass of it". It
            /// matches any statement except a plain block, any member declaration, any accessor,
            /// and an assignment sitting directly in an initializer, such as `X = 1` in `new C { X
            /// = 1 }`.
            /// </summary>
            public override bool Invoke(SyntaxNode node)
            {
                Type nodeType = node.GetType();

                // Only a node whose exact type is BlockSyntax is excluded, so a block never counts
                // as a statement here.
                bool isStatement = (nodeType == typeof(StatementSyntax) || nodeType.IsSubclassOf(typeof(StatementSyntax)))
                    && nodeType != typeof(BlockSyntax);
                bool isMember = nodeType == typeof(MemberDeclarationSyntax) || nodeType.IsSubclassOf(typeof(MemberDeclarationSyntax));
                bool isAccessor = nodeType == typeof(AccessorDeclarationSyntax) || nodeType.IsSubclassOf(typeof(AccessorDeclarationSyntax));

                if (isStatement || isMember || isAccessor)
                {
                    return true;
                }

                // The parent check keeps ordinary assignments out. Only member assignments inside
                // object or collection initializers qualify.
                return node is AssignmentExpressionSyntax && node.Parent is InitializerExpressionSyntax;
            }
        }

        [Serializable]
        internal sealed class ElseClauseStatementSelector : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax>
        {
            internal ElseClauseStatementSelector()
            {
            }

            /// <summary>
            /// Forwards the node and the current if statement to FindRootIfStatement4, in that
            /// order, and returns its result unchanged.
            /// </summary>
            public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result)
            {
                return FindRootIfStatement4(stmt, result);
            }
        }

        [Serializable]
        internal sealed class PartialIfStatementFunc : FSharpFunc<IfStatementSyntax, IfStatementSyntax>
        {
            /// <summary>
            /// The one-argument function that receives every call.
            /// </summary>
            public FSharpFunc<IfStatementSyntax, IfStatementSyntax> Inner;

            internal PartialIfStatementFunc(FSharpFunc<IfStatementSyntax, IfStatementSyntax> inner)
            {
                this.Inner = inner;
            }

            /// <summary>
            /// Forwards each call unchanged to Inner.
            /// </summary>
            public override IfStatementSyntax Invoke(IfStatementSyntax ifStatement)
            {
                return Inner.Invoke(ifStatement);
            }
        }

        [Serializable]
        internal sealed class IfStatementSelectorPair : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>>
        {
            public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;

            internal IfStatementSelectorPair(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner)
            {
                this.getTopIfStatementInner = getTopIfStatementInner;
            }

            /// <summary>
            /// Takes the first argument of a curried two-argument call. getTopIfStatementInner
            /// receives the if statement as a SyntaxNode, and the function it returns is wrapped so
            /// that it takes the second if statement.
            /// </summary>
            public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax ifStatement)
            {
                FSharpFunc<IfStatementSyntax, IfStatementSyntax> inner = getTopIfStatementInner.Invoke(ifStatement);
                return new PartialIfStatementFunc(inner);
            }
        }

        [Serializable]
        internal sealed class IsStatementNode
        {
            public IsStatementNode()
            {
            }

            /// <summary>
            /// A plain `is` test, so unlike AncestorPredicate3 this one also matches block
            /// statements. It does not derive from FSharpFunc, so callers invoke it directly.
            /// </summary>
            internal bool Invoke(SyntaxNode n)
            {
                return n is StatementSyntax;
            }
        }

        [Serializable]
        internal sealed class DeclarationPredicate
        {
            public DeclarationPredicate()
            {
            }

            /// <summary>
            /// Returns true for any expression node, initializer expressions included.
            /// </summary>
            internal bool Invoke(SyntaxNode n)
            {
                return n is ExpressionSyntax;
            }
        }

        [Serializable]
        internal sealed class IsInitializerNode2
        {
            public IsInitializerNode2()
            {
            }

            /// <summary>
            /// InitializerExpressionSyntax covers object, collection, array and complex element
            /// initializers, so all of them match.
            /// </summary>
            internal bool Invoke(SyntaxNode n)
            {
                return n is InitializerExpressionSyntax;
            }
        }

        [Serializable]
        internal sealed class AttributeEndTokenLocator : FSharpFunc<SyntaxNode, SyntaxToken>
        {
            internal AttributeEndTokenLocator()
            {
            }

            /// <summary>
            /// Follows the same steps as AttributeEndTokenFinder2, so it returns the same token for
            /// the same node.
            /// </summary>
            public override SyntaxToken Invoke(SyntaxNode parent)
            {
                SyntaxList<AttributeListSyntax>? attributeLists;
                switch (parent)
                {
                    case BaseTypeDeclarationSyntax typeDeclaration:
                        attributeLists = typeDeclaration.AttributeLists;
                        break;
                    case DelegateDeclarationSyntax delegateDeclaration:
                        attributeLists = delegateDeclaration.AttributeLists;
                        break;
                    case EnumMemberDeclarationSyntax enumMemberDeclaration:
                        attributeLists = enumMemberDeclaration.AttributeLists;
                        break;
                    case BaseFieldDeclarationSyntax fieldDeclaration:
                        attributeLists = fieldDeclaration.AttributeLists;
                        break;
                    case BaseMethodDeclarationSyntax methodDeclaration:
                        attributeLists = methodDeclaration.AttributeLists;
                        break;
                    case BasePropertyDeclarationSyntax propertyDeclaration:
                        attributeLists = propertyDeclaration.AttributeLists;
                        break;
                    default:
                        attributeLists = null;
                        break;
                }

                AttributeListSyntax lastAttributeList = attributeLists.HasValue ? attributeLists.Value.LastOrDefault() : null;
                if (lastAttributeList != null)
                {
                    return lastAttributeList.GetLastToken().GetNextToken();
                }

                return parent.GetFirstToken();
            }
        }

        [Serializable]
        internal sealed class IsStatementOrLocalFunctionNode2 : FSharpFunc<SyntaxNode, bool>
        {
            /// <summary>
            /// Extra test for local functions, supplied by the caller.
            /// </summary>
            public FSharpFunc<SyntaxNode, bool> isLocalFunction;

            internal IsStatementOrLocalFunctionNode2(FSharpFunc<SyntaxNode, bool> isLocalFunction)
            {
                this.isLocalFunction = isLocalFunction;
            }

            /// <summary>
            /// Applies the same statement, member and accessor tests as AncestorPredicate3, plus
            /// the local-function callback.
            /// </summary>
            public override bool Invoke(SyntaxNode node)
            {
                Type nodeType = node.GetType();

                bool isStatement = (nodeType == typeof(StatementSyntax) || nodeType.IsSubclassOf(typeof(StatementSyntax)))
                    && nodeType != typeof(BlockSyntax);
                bool isMember = nodeType == typeof(MemberDeclarationSyntax) || nodeType.IsSubclassOf(typeof(MemberDeclarationSyntax));
                bool isAccessor = nodeType == typeof(AccessorDeclarationSyntax) || nodeType.IsSubclassOf(typeof(AccessorDeclarationSyntax));

                // Because of short-circuiting, isLocalFunction runs only when the three type tests
                // have all failed.
                if (isStatement || isMember || isAccessor || isLocalFunction.Invoke(node))
                {
                    return true;
                }

                return node is AssignmentExpressionSyntax && node.Parent is InitializerExpressionSyntax;
            }
        }

        [Serializable]
        internal sealed class AnchorNodeFinder : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>
        {
            /// <summary>
            /// Token captured at construction. It is passed on each time to GetParentAnchorNode.
            /// </summary>
            public SyntaxToken Token;

            public FSharpFunc<SyntaxNode, bool> isLocalFunction;

            internal AnchorNodeFinder(SyntaxToken token, FSharpFunc<SyntaxNode, bool> isLocalFunction)
            {
                this.Token = token;
                this.isLocalFunction = isLocalFunction;
            }

            /// <summary>
            /// Forwards the captured token, the captured predicate and the given parent to
            /// GetParentAnchorNode, and returns its option result unchanged.
            /// </summary>
            public override FSharpOption<SyntaxNode> Invoke(SyntaxNode parent)
            {
                return GetParentAnchorNode(Token, isLocalFunction, parent);
            }
        }

        [Serializable]
        internal sealed class IsListContainerNode2 : FSharpFunc<SyntaxNode, bool>
        {
            internal IsListContainerNode2()
            {
            }

            /// <summary>
            /// Matches the nodes that hold comma-separated items. Examples are `(int a, int b)` and
            /// `[int i]` parameter lists, `(x, y)` and `[i]` argument lists, `{ 1, 2 }`
            /// initializers, and the `: Base, IFoo` base list of a type.
            /// </summary>
            public override bool Invoke(SyntaxNode node)
            {
                Type nodeType = node.GetType();

                return nodeType == typeof(BaseParameterListSyntax) || nodeType.IsSubclassOf(typeof(BaseParameterListSyntax))
                    || nodeType == typeof(BaseArgumentListSyntax) || nodeType.IsSubclassOf(typeof(BaseArgumentListSyntax))
                    || nodeType == typeof(InitializerExpressionSyntax) || nodeType.IsSubclassOf(typeof(InitializerExpressionSyntax))
                    || nodeType == typeof(BaseListSyntax) || nodeType.IsSubclassOf(typeof(BaseListSyntax));
            }
        }

        [Serializable]
        internal sealed class MemberAccessChainMapper : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
        {
            /// <summary>
            /// The selector built for one expression; each call is passed to it.
            /// </summary>
            public FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Inner;

            internal MemberAccessChainMapper(FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> inner)
            {
                this.Inner = inner;
            }

            /// <summary>
            /// Forwards the member access unchanged to Inner and returns its result.
            /// </summary>
            public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax memberAccess)
            {
                return Inner.Invoke(memberAccess);
            }
        }

        [Serializable]
        internal sealed class MemberAccessBinder : FSharpFunc<ExpressionSyntax, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>>
        {
            internal MemberAccessBinder()
            {
            }

            /// <summary>
            /// Applies the first argument of a curried call: it builds a selector for the
            /// expression through CreateMemberAccessSelector2. That selector is wrapped so that it
            /// takes the member access as the second argument.
            /// </summary>
            public override FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Invoke(ExpressionSyntax expression)
            {
                FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> selector = CreateMemberAccessSelector2(expression);
                return new MemberAccessChainMapper(selector);
            }
        }

        [Serializable]
        internal sealed partial class MemberAccessClosure : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
        {
            /// <summary>
            /// Node captured when the closure is created.
            /// </summary>
            public SyntaxNode expr;

            internal MemberAccessClosure(SyntaxNode expr)
            {
                this.expr = expr;
            }
        }
    }
}
