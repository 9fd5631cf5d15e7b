/*
 * Closure objects, written as F# function subclasses, find the anchor token for a formatting
 * decision about a given token. SpacingTokenResolver climbs from the token's parent to the first
 * ancestor that a supplied filter picks, then maps that node to a representative token.
 * Declarations and other nodes fall back to DeclarationTokenFinder, and finally to a supplied
 * local-function lookup. FirstListElementTokenResolver instead finds the nearest enclosing
 * parameter, argument, initializer or base list and anchors on its first element. Both resolvers
 * return the optional token, false, and the kind they were built with.
 */
using System;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        /// <summary>
        /// Maps parentNode to the token that names or introduces its declaration. Each branch tests
        /// one runtime type, and the first match wins; a null parentNode matches none of them and
        /// reaches the lookup. Enum declarations are not TypeDeclarationSyntax in Roslyn, so they
        /// also fall through to the lookup.
        /// </summary>
        internal sealed class DeclarationTokenFinder : FSharpFunc<Unit, FSharpOption<SyntaxToken>>
        {
            /// <summary>
            /// Last-resort lookup; a result of kind None means the node has no usable identifier.
            /// </summary>
            public FSharpFunc<SyntaxNode, SyntaxToken> getLocalFunctionIdent;
            public SyntaxNode parentNode;

            internal DeclarationTokenFinder(FSharpFunc<SyntaxNode, SyntaxToken> getLocalFunctionIdent, SyntaxNode parentNode)
            {
                this.getLocalFunctionIdent = getLocalFunctionIdent;
                this.parentNode = parentNode;
            }

            public override FSharpOption<SyntaxToken> Invoke(Unit unitVar)
            {
                // An object creation anchors on its `new` keyword, not on the type name.
                ObjectCreationExpressionSyntax objectCreation = parentNode as ObjectCreationExpressionSyntax;
                if (objectCreation != null)
                {
                    return FSharpOption<SyntaxToken>.Some(objectCreation.NewKeyword);
                }
                DelegateDeclarationSyntax delegateDeclaration = parentNode as DelegateDeclarationSyntax;
                if (delegateDeclaration != null)
                {
                    return FSharpOption<SyntaxToken>.Some(delegateDeclaration.Identifier);
                }
                ConstructorDeclarationSyntax constructorDeclaration = parentNode as ConstructorDeclarationSyntax;
                if (constructorDeclaration != null)
                {
                    return FSharpOption<SyntaxToken>.Some(constructorDeclaration.Identifier);
                }
                DestructorDeclarationSyntax destructorDeclaration = parentNode as DestructorDeclarationSyntax;
                if (destructorDeclaration != null)
                {
                    return FSharpOption<SyntaxToken>.Some(destructorDeclaration.Identifier);
                }
                MethodDeclarationSyntax methodDeclaration = parentNode as MethodDeclarationSyntax;
                if (methodDeclaration != null)
                {
                    return FSharpOption<SyntaxToken>.Some(methodDeclaration.Identifier);
                }
                OperatorDeclarationSyntax operatorDeclaration = parentNode as OperatorDeclarationSyntax;
                if (operatorDeclaration != null)
                {
                    // Operators have no identifier, so the operator symbol is used, e.g. `+` in
                    // `operator +`.
                    return FSharpOption<SyntaxToken>.Some(operatorDeclaration.OperatorToken);
                }
                ConversionOperatorDeclarationSyntax conversionOperatorDeclaration = parentNode as ConversionOperatorDeclarationSyntax;
                if (conversionOperatorDeclaration != null)
                {
                    // Conversion operators have no name token; the first token of the target type
                    // is used, e.g. `List` for `implicit operator List<int>(...)`.
                    return FSharpOption<SyntaxToken>.Some(conversionOperatorDeclaration.Type.GetFirstToken(false, false, false, false));
                }
                PropertyDeclarationSyntax propertyDeclaration = parentNode as PropertyDeclarationSyntax;
                if (propertyDeclaration != null)
                {
                    return FSharpOption<SyntaxToken>.Some(propertyDeclaration.Identifier);
                }
                IndexerDeclarationSyntax indexerDeclaration = parentNode as IndexerDeclarationSyntax;
                if (indexerDeclaration != null)
                {
                    return FSharpOption<SyntaxToken>.Some(indexerDeclaration.ThisKeyword);
                }
                TypeDeclarationSyntax typeDeclaration = parentNode as TypeDeclarationSyntax;
                if (typeDeclaration != null)
                {
                    return FSharpOption<SyntaxToken>.Some(typeDeclaration.Identifier);
                }
                NamespaceDeclarationSyntax namespaceDeclaration = parentNode as NamespaceDeclarationSyntax;
                if (namespaceDeclaration != null)
                {
                    // A dotted namespace name anchors on its first part, e.g. `A` for `namespace
                    // A.B`.
                    return FSharpOption<SyntaxToken>.Some(namespaceDeclaration.Name.GetFirstToken(false, false, false, false));
                }
                AccessorDeclarationSyntax accessorDeclaration = parentNode as AccessorDeclarationSyntax;
                if (accessorDeclaration != null)
                {
                    // Accessors anchor on their keyword such as `get`, `set`, `add` or `remove`.
                    return FSharpOption<SyntaxToken>.Some(accessorDeclaration.Keyword);
                }
                SyntaxToken localFunctionIdent = getLocalFunctionIdent.Invoke(parentNode);
                // A null FSharpOption is F# None, so a node no branch recognises yields no anchor.
                return localFunctionIdent.IsKind(SyntaxKind.None)
                    ? null
                    : FSharpOption<SyntaxToken>.Some(localFunctionIdent);
            }
        }

        /// <summary>
        /// Chooses the anchor token by the kind of construct that encloses the token, using the
        /// predicate and lookup carried in service.
        /// </summary>
        internal sealed class SpacingTokenResolver : FSharpFunc<Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>>
        {
            public SyntaxToken token;
            /// <summary>
            /// Passed through unchanged into the third element of the result.
            /// </summary>
            public int Kind;
            /// <summary>
            /// Item1 is handed to ConstructorInitializerParent together with the token; Item2 is
            /// the local-function identifier lookup for DeclarationTokenFinder.
            /// </summary>
            public Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service;

            internal SpacingTokenResolver(SyntaxToken token, int kind, Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service)
            {
                this.token = token;
                this.Kind = kind;
                this.service = service;
            }

            public override Tuple<FSharpOption<SyntaxToken>, bool, int> Invoke(Unit unitVar)
            {
                FSharpFunc<SyntaxNode, bool> predicate = service.Item1;
                FSharpFunc<SyntaxNode, SyntaxToken> getLocalFunctionIdent = service.Item2;
                FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> initializerParent = new ConstructorInitializerParent(token, predicate);
                // The combined function acts as the chooser for TryPick, which returns the first
                // Some it produces.
                FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> nodeFilter = new OptionalNodeFilter(initializerParent);

                SyntaxNode tokenParent = token.Parent;
                SyntaxNode anchorNode;
                // A token without a parent, such as a default token, has no ancestors, so it gets
                // no anchor node and goes straight to the declaration fallback.
                if (tokenParent != null)
                {
                    // AncestorsAndSelf(true) starts at the token's own parent and also climbs out
                    // of structured trivia; DefaultArg turns None into null so the type tests
                    // below simply fail.
                    anchorNode = Operators.DefaultArg(SeqModule.TryPick(nodeFilter, tokenParent.AncestorsAndSelf(true)), (SyntaxNode)null);
                }
                else
                {
                    anchorNode = null;
                }

                FSharpOption<SyntaxToken> anchorToken;
                ConstructorInitializerSyntax constructorInitializer = anchorNode as ConstructorInitializerSyntax;
                InvocationExpressionSyntax invocation = anchorNode as InvocationExpressionSyntax;
                MemberAccessExpressionSyntax memberAccess = anchorNode as MemberAccessExpressionSyntax;
                ParenthesizedLambdaExpressionSyntax lambda = anchorNode as ParenthesizedLambdaExpressionSyntax;
                AnonymousMethodExpressionSyntax anonymousMethod = anchorNode as AnonymousMethodExpressionSyntax;
                InitializerExpressionSyntax initializer = anchorNode as InitializerExpressionSyntax;
                if (constructorInitializer != null)
                {
                    // A constructor initializer's first token is its colon, so `: base(x)` anchors
                    // on `:`.
                    anchorToken = FSharpOption<SyntaxToken>.Some(constructorInitializer.GetFirstToken(false, false, false, false));
                }
                else if (invocation != null)
                {
                    // Anchors on the start of the called expression, e.g. `a` in `a.b.C(x)`, so
                    // the whole call chain lines up with its first token.
                    anchorToken = FSharpOption<SyntaxToken>.Some(invocation.Expression.GetFirstToken(false, false, false, false));
                }
                else if (memberAccess != null)
                {
                    anchorToken = FSharpOption<SyntaxToken>.Some(memberAccess.Expression.GetFirstToken(false, false, false, false));
                }
                else if (lambda != null)
                {
                    // The lambda's first token is its `(` unless a modifier such as `async` comes
                    // first.
                    anchorToken = FSharpOption<SyntaxToken>.Some(lambda.GetFirstToken(false, false, false, false));
                }
                else if (anonymousMethod != null)
                {
                    // Uses the `delegate` keyword even when a modifier such as `async` precedes
                    // it.
                    anchorToken = FSharpOption<SyntaxToken>.Some(anonymousMethod.DelegateKeyword);
                }
                else if (initializer != null && initializer.Parent != null)
                {
                    // Anchors on the owner of the braces, e.g. `new` in `new List<int> { 1, 2 }`.
                    anchorToken = FSharpOption<SyntaxToken>.Some(initializer.Parent.GetFirstToken(false, false, false, false));
                }
                else
                {
                    // Every other node, including null, goes to the declaration lookup, which may
                    // still return None.
                    anchorToken = new DeclarationTokenFinder(getLocalFunctionIdent, anchorNode).Invoke(null);
                }
                return new Tuple<FSharpOption<SyntaxToken>, bool, int>(anchorToken, false, Kind);
            }
        }

        /// <summary>
        /// Accepts a node whose runtime type is one of the four list or initializer base types or
        /// derives from one of them.
        /// </summary>
        internal sealed class IsSeparatedListNode : FSharpFunc<SyntaxNode, bool>
        {
            internal IsSeparatedListNode()
            {
            }

            public override bool Invoke(SyntaxNode node)
            {
                Type nodeType = node.GetType();
                return IsOrDerivesFrom(nodeType, typeof(BaseParameterListSyntax))
                    || IsOrDerivesFrom(nodeType, typeof(BaseArgumentListSyntax))
                    || IsOrDerivesFrom(nodeType, typeof(InitializerExpressionSyntax))
                    || IsOrDerivesFrom(nodeType, typeof(BaseListSyntax));
            }

            private static bool IsOrDerivesFrom(Type type, Type baseType)
            {
                // The subclass test lets abstract bases such as BaseArgumentListSyntax match their
                // concrete lists, for example ArgumentListSyntax and BracketedArgumentListSyntax.
                return type == baseType || type.IsSubclassOf(baseType);
            }
        }

        /// <summary>
        /// Wraps a node's first real token in Some, skipping zero-width, skipped, directive and
        /// documentation tokens.
        /// </summary>
        internal sealed class FirstTokenSelector6 : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>>
        {
            internal FirstTokenSelector6()
            {
            }

            public override FSharpOption<SyntaxToken> Invoke(SyntaxNode node)
            {
                return FSharpOption<SyntaxToken>.Some(node.GetFirstToken(false, false, false, false));
            }
        }

        /// <summary>
        /// Anchors a token on the first element of the innermost list that contains it. For
        /// example, `b` in `Foo(a, b)` anchors on `a`, and `IB` in `class C : IA, IB` anchors on
        /// `IA`.
        /// </summary>
        internal sealed class FirstListElementTokenResolver : FSharpFunc<Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>>
        {
            public SyntaxToken token;
            public int Kind;

            internal FirstListElementTokenResolver(SyntaxToken token, int kind)
            {
                this.token = token;
                this.Kind = kind;
            }

            public override Tuple<FSharpOption<SyntaxToken>, bool, int> Invoke(Unit unitVar)
            {
                // TryFind stops at the nearest match, so for `x` in `Foo(Bar(x), y)` the list is
                // Bar's argument list and the anchor is `x` itself.
                SyntaxNode listNode = Operators.DefaultArg(SeqModule.TryFind(new IsSeparatedListNode(), token.Parent.AncestorsAndSelf(true)), (SyntaxNode)null);

                ParameterListSyntax parameterList = listNode as ParameterListSyntax;
                BracketedParameterListSyntax bracketedParameterList = listNode as BracketedParameterListSyntax;
                ArgumentListSyntax argumentList = listNode as ArgumentListSyntax;
                BracketedArgumentListSyntax bracketedArgumentList = listNode as BracketedArgumentListSyntax;
                InitializerExpressionSyntax initializer = listNode as InitializerExpressionSyntax;
                BaseListSyntax baseList = listNode as BaseListSyntax;

                SyntaxNode firstElement;
                if (parameterList != null)
                {
                    firstElement = parameterList.Parameters.FirstOrDefault();
                }
                else if (bracketedParameterList != null)
                {
                    firstElement = bracketedParameterList.Parameters.FirstOrDefault();
                }
                else if (argumentList != null)
                {
                    firstElement = argumentList.Arguments.FirstOrDefault();
                }
                else if (bracketedArgumentList != null)
                {
                    firstElement = bracketedArgumentList.Arguments.FirstOrDefault();
                }
                else if (initializer != null)
                {
                    firstElement = initializer.Expressions.FirstOrDefault();
                }
                else if (baseList != null)
                {
                    firstElement = baseList.Types.FirstOrDefault();
                }
                else
                {
                    // A node that matches the list test but is none of the six handled types gets
                    // no element.
                    firstElement = null;
                }

                FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> firstToken = new FirstTokenSelector6();
                // An empty list gives FirstOrDefault null, which becomes None; this is the same
                // null-as-None rule used by DeclarationTokenFinder.
                FSharpOption<SyntaxToken> anchorToken = firstElement != null ? firstToken.Invoke(firstElement) : null;
                // As in SpacingTokenResolver, the flag is always false and the kind is passed
                // through.
                return new Tuple<FSharpOption<SyntaxToken>, bool, int>(anchorToken, false, Kind);
            }
        }

        /// <summary>
        /// Forwards each member access to InnerMapper unchanged and adds no behaviour of its own.
        /// </summary>
        internal sealed class MemberAccessMapper : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
        {
            public FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> InnerMapper;

            internal MemberAccessMapper(FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> innerMapper)
            {
                this.InnerMapper = innerMapper;
            }

            public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax memberAccess)
            {
                return InnerMapper.Invoke(memberAccess);
            }
        }

        /// <summary>
        /// Partially applies the curried getBottomMemberAccessExprInner to one expression and
        /// returns the remaining member-access function, wrapped in MemberAccessMapper.
        /// </summary>
        internal sealed class BottomMemberAccessBinder2 : FSharpFunc<ExpressionSyntax, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>>
        {
            public FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner;

            internal BottomMemberAccessBinder2(FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner)
            {
                this.getBottomMemberAccessExprInner = getBottomMemberAccessExprInner;
            }

            public override FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Invoke(ExpressionSyntax expression)
            {
                FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> func = getBottomMemberAccessExprInner.Invoke(expression);
                return new MemberAccessMapper(func);
            }
        }

        internal sealed partial class BottomMemberAccessFinder3 : OptimizedClosures.FSharpFunc<SyntaxNode, MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
        {
            /// <summary>
            /// Holds no fields; as a two-argument optimized closure it takes a node and a member
            /// access and returns a member access.
            /// </summary>
            internal BottomMemberAccessFinder3()
            {
            }
        }
    }
}
