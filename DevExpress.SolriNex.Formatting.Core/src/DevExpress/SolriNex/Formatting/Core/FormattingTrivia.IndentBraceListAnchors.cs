/*
 * Finds, for a given syntax token, another token in the Roslyn syntax tree to line up against. The
 * logic is packaged as F# function objects so that it can be passed around and invoked later.
 * IndentByBraces climbs from the token to the first ancestor its anchor predicate accepts, then
 * maps that node to a leading token, falling back to DeclaredNameTokenFunc for declarations.
 * FirstListElementTokenLocator instead finds the enclosing parameter, argument, initializer or
 * base list and returns the first token of that list's first element. Both return a triple of the
 * optional token, false and the Kind they were built with, while the member-access classes only
 * wrap and forward curried functions.
 */
using DevExpress.SolriNex.Core.Formatting;
using DevExpress.Text;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.OptimizedClosures;
using System;
using System.Linq;
using DevExpress.SolriNex.Core;
using DevExpress.Logs;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        internal sealed partial class DeclaredNameTokenFunc : FSharpFunc<Unit, FSharpOption<SyntaxToken>>
        {
            /// <summary>
            /// Maps a declaration node to the token that names it. Methods, constructors,
            /// destructors, delegates, properties and types give their identifier, while object
            /// creation, indexers and accessors give their keyword (new, this, get or set and the
            /// like). Operators give the operator token, and conversion operators give the first
            /// token of their target type.
            /// </summary>
            public override FSharpOption<SyntaxToken> Invoke(Unit unitVar)
            {
                if (parentNode is ObjectCreationExpressionSyntax objectCreation)
                    return FSharpOption<SyntaxToken>.Some(objectCreation.NewKeyword);
                if (parentNode is DelegateDeclarationSyntax delegateDeclaration)
                    return FSharpOption<SyntaxToken>.Some(delegateDeclaration.Identifier);
                if (parentNode is ConstructorDeclarationSyntax constructorDeclaration)
                    return FSharpOption<SyntaxToken>.Some(constructorDeclaration.Identifier);
                if (parentNode is DestructorDeclarationSyntax destructorDeclaration)
                    return FSharpOption<SyntaxToken>.Some(destructorDeclaration.Identifier);
                if (parentNode is MethodDeclarationSyntax methodDeclaration)
                    return FSharpOption<SyntaxToken>.Some(methodDeclaration.Identifier);
                if (parentNode is OperatorDeclarationSyntax operatorDeclaration)
                    return FSharpOption<SyntaxToken>.Some(operatorDeclaration.OperatorToken);
                if (parentNode is ConversionOperatorDeclarationSyntax conversionOperator)
                    return FSharpOption<SyntaxToken>.Some(conversionOperator.Type.GetFirstToken());
                if (parentNode is PropertyDeclarationSyntax propertyDeclaration)
                    return FSharpOption<SyntaxToken>.Some(propertyDeclaration.Identifier);
                if (parentNode is IndexerDeclarationSyntax indexerDeclaration)
                    return FSharpOption<SyntaxToken>.Some(indexerDeclaration.ThisKeyword);
                // Covers class, struct, interface and record declarations, which all derive from
                // TypeDeclarationSyntax.
                if (parentNode is TypeDeclarationSyntax typeDeclaration)
                    return FSharpOption<SyntaxToken>.Some(typeDeclaration.Identifier);
                // For a dotted name such as A.B.C the returned token is A.
                if (parentNode is NamespaceDeclarationSyntax namespaceDeclaration)
                    return FSharpOption<SyntaxToken>.Some(namespaceDeclaration.Name.GetFirstToken());
                if (parentNode is AccessorDeclarationSyntax accessorDeclaration)
                    return FSharpOption<SyntaxToken>.Some(accessorDeclaration.Keyword);

                // Any other node goes to getLocalFunctionIdent, which signals that there is no
                // name with a token of kind None. That case becomes FSharpOption None rather than
                // Some of an empty token.
                SyntaxToken localFunctionIdent = getLocalFunctionIdent.Invoke(parentNode);
                if (!localFunctionIdent.IsKind(SyntaxKind.None))
                    return FSharpOption<SyntaxToken>.Some(localFunctionIdent);
                return FSharpOption<SyntaxToken>.None;
            }
        }

        /// <summary>
        /// Walks up from token to an anchor node and returns the token that anchor starts with,
        /// paired with false and Kind.
        /// </summary>
        [Serializable]
        internal sealed class IndentByBraces : FSharpFunc<Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>>
        {
            /// <summary>
            /// Not used in the lookup; it is returned unchanged as the third item of the result.
            /// </summary>
            public int Kind;
            public SyntaxToken token;
            /// <summary>
            /// Item1 decides which ancestor counts as the anchor, and Item2 extracts a local
            /// function identifier and is handed on to DeclaredNameTokenFunc.
            /// </summary>
            public Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service;

            internal IndentByBraces(int kind, SyntaxToken token, Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service)
            {
                this.Kind = kind;
                this.token = token;
                this.service = service;
            }

            public override Tuple<FSharpOption<SyntaxToken>, bool, int> Invoke(Unit unitVar)
            {
                FSharpFunc<SyntaxNode, bool> isAnchor = service.Item1;
                FSharpFunc<SyntaxNode, SyntaxToken> getLocalFunctionIdent = service.Item2;
                // PredicateAdapter wraps this selector so that SeqModule.TryPick can apply it to
                // each ancestor in turn.
                FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> selectAnchor = new ParentAnchorSelector(token, isAnchor);
                SyntaxNode parent = token.Parent;
                // AncestorsAndSelf(true) starts at the token's own parent and also climbs out of
                // structured trivia. TryPick stops at the first node the selector picks, and
                // DefaultArg turns "none found" into null.
                SyntaxNode anchor = parent != null
                    ? Operators.DefaultArg<SyntaxNode>(SeqModule.TryPick<SyntaxNode, SyntaxNode>(new PredicateAdapter(selectAnchor), parent.AncestorsAndSelf(true)), null)
                    : null;

                FSharpOption<SyntaxToken> result;
                // The first matching case wins. Invocations and member accesses anchor on the
                // first token of the receiver expression, so Foo.Bar(x) gives Foo. An initializer
                // with a parent anchors on that parent's first token, so new List<int> { 1 } gives
                // new. A null anchor matches no case and falls through to the declared-name
                // lookup.
                if (anchor is ConstructorInitializerSyntax constructorInitializer)
                    result = FSharpOption<SyntaxToken>.Some(constructorInitializer.GetFirstToken());
                else if (anchor is InvocationExpressionSyntax invocation)
                    result = FSharpOption<SyntaxToken>.Some(invocation.Expression.GetFirstToken());
                else if (anchor is MemberAccessExpressionSyntax memberAccess)
                    result = FSharpOption<SyntaxToken>.Some(memberAccess.Expression.GetFirstToken());
                else if (anchor is ParenthesizedLambdaExpressionSyntax lambda)
                    result = FSharpOption<SyntaxToken>.Some(lambda.GetFirstToken());
                else if (anchor is AnonymousMethodExpressionSyntax anonymousMethod)
                    result = FSharpOption<SyntaxToken>.Some(anonymousMethod.DelegateKeyword);
                else if (anchor is InitializerExpressionSyntax initializer && initializer.Parent != null)
                    result = FSharpOption<SyntaxToken>.Some(initializer.Parent.GetFirstToken());
                else
                    result = new DeclaredNameTokenFunc(getLocalFunctionIdent, anchor).Invoke(null);

                // The middle item is always false on this path.
                return new Tuple<FSharpOption<SyntaxToken>, bool, int>(result, false, Kind);
            }
        }

        /// <summary>
        /// Accepts nodes that hold a comma-separated sequence: round or bracketed parameter and
        /// argument lists, object, collection and array initializers, and a type's base list.
        /// </summary>
        [Serializable]
        internal sealed class IsListNodePredicate : FSharpFunc<SyntaxNode, bool>
        {
            internal IsListNodePredicate()
            {
            }

            public override bool Invoke(SyntaxNode node)
            {
                return node is BaseParameterListSyntax
                    || node is BaseArgumentListSyntax
                    || node is InitializerExpressionSyntax
                    || node is BaseListSyntax;
            }
        }

        /// <summary>
        /// Always returns Some, so callers must rule out a missing node before invoking it.
        /// </summary>
        [Serializable]
        internal sealed class FirstTokenSelector5 : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>>
        {
            internal FirstTokenSelector5()
            {
            }

            public override FSharpOption<SyntaxToken> Invoke(SyntaxNode node)
            {
                return FSharpOption<SyntaxToken>.Some(node.GetFirstToken());
            }
        }

        /// <summary>
        /// Returns the first token of the first element in the list that encloses token, together
        /// with false and Kind.
        /// </summary>
        [Serializable]
        internal sealed class FirstListElementTokenLocator : FSharpFunc<Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>>
        {
            public int Kind;
            public SyntaxToken token;

            internal FirstListElementTokenLocator(int kind, SyntaxToken token)
            {
                this.Kind = kind;
                this.token = token;
            }

            public override Tuple<FSharpOption<SyntaxToken>, bool, int> Invoke(Unit unitVar)
            {
                // TryFind returns the nearest node, starting with token.Parent itself, that
                // IsListNodePredicate accepts. token.Parent is read without a null check, so the
                // token must be attached to a node.
                SyntaxNode listNode = Operators.DefaultArg<SyntaxNode>(SeqModule.TryFind<SyntaxNode>(new IsListNodePredicate(), token.Parent.AncestorsAndSelf(true)), null);

                SyntaxNode firstElement;
                // Each list type keeps its elements under a different property, so each case reads
                // its own collection. FirstOrDefault yields null for an empty list: Foo() gives
                // null, while Foo(a, b) gives the argument a.
                if (listNode is ParameterListSyntax parameterList)
                    firstElement = parameterList.Parameters.FirstOrDefault();
                else if (listNode is BracketedParameterListSyntax bracketedParameterList)
                    firstElement = bracketedParameterList.Parameters.FirstOrDefault();
                else if (listNode is ArgumentListSyntax argumentList)
                    firstElement = argumentList.Arguments.FirstOrDefault();
                else if (listNode is BracketedArgumentListSyntax bracketedArgumentList)
                    firstElement = bracketedArgumentList.Arguments.FirstOrDefault();
                else if (listNode is InitializerExpressionSyntax initializer)
                    firstElement = initializer.Expressions.FirstOrDefault();
                else if (listNode is BaseListSyntax baseList)
                    firstElement = baseList.Types.FirstOrDefault();
                else
                    firstElement = null;

                FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> selectFirstToken = new FirstTokenSelector5();
                // When no list is found or the list is empty, the result is None instead of a
                // token.
                FSharpOption<SyntaxToken> result = firstElement != null
                    ? selectFirstToken.Invoke(firstElement)
                    : FSharpOption<SyntaxToken>.None;
                return new Tuple<FSharpOption<SyntaxToken>, bool, int>(result, false, Kind);
            }
        }

        /// <summary>
        /// Forwards each member access expression to the wrapped function and returns that
        /// function's result unchanged.
        /// </summary>
        [Serializable]
        internal sealed class MemberAccessTransform : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
        {
            public FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Inner;

            internal MemberAccessTransform(FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> inner)
            {
                this.Inner = inner;
            }

            public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax memberAccess)
            {
                return Inner.Invoke(memberAccess);
            }
        }

        /// <summary>
        /// Applies the curried getBottomMemberAccessExprInner to an expression and wraps the
        /// function it returns in MemberAccessTransform. The expression is therefore fixed before
        /// any member access is supplied.
        /// </summary>
        [Serializable]
        internal sealed class MemberAccessChainBuilder : FSharpFunc<ExpressionSyntax, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>>
        {
            public FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner;

            internal MemberAccessChainBuilder(FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner)
            {
                this.getBottomMemberAccessExprInner = getBottomMemberAccessExprInner;
            }

            public override FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Invoke(ExpressionSyntax expression)
            {
                FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> inner = getBottomMemberAccessExprInner.Invoke(expression);
                return new MemberAccessTransform(inner);
            }
        }

        [Serializable]
        internal sealed partial class MemberAccessChainWalker : FSharpFunc<SyntaxNode, MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
        {
            /// <summary>
            /// The walker captures no values when it is built; both the node and the member access
            /// arrive as arguments of the two-argument F# function.
            /// </summary>
            internal MemberAccessChainWalker()
            {
            }
        }
    }
}
