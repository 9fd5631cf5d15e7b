/*
 * Finds the tokens the formatter anchors on: the first token of the first element in the nearest
 * enclosing parameter, argument, initializer or base list around a token, and the operator token
 * of the innermost member access in a chained call. Every piece is an F# function object (an
 * FSharpFunc subclass) called through Invoke or InvokeFast, and a null FSharpOption result means
 * None. On the list path, ListElementTokenSelector searches the token's ancestors with
 * ListSyntaxNodePredicate, picks the first element by node type, then reads its first token with
 * FirstTokenSelector. On the member-access path, BottomOperatorTokenSelector enters
 * BottomMemberAccessFinder through the Currier/Forwarder pair, the finder recurses through the
 * Binder/Wrapper pair, and OperatorTokenSelector reads the resulting dot.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Linq;
namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        /// <summary>
        /// Used with SeqModule.TryFind over an ancestor sequence, so the nearest node matching any
        /// of the four list families wins.
        /// </summary>
        [Serializable]
        internal sealed class ListSyntaxNodePredicate : FSharpFunc<SyntaxNode, bool>
        {
            internal ListSyntaxNodePredicate()
            {
            }

            public override bool Invoke(SyntaxNode node)
            {
                Type nodeType = node.GetType();
                // The equality test matches a node of exactly that type, and IsSubclassOf matches
                // derived types such as ParameterListSyntax under BaseParameterListSyntax.
                return nodeType == typeof(BaseParameterListSyntax) || nodeType.IsSubclassOf(typeof(BaseParameterListSyntax))
                    || nodeType == typeof(BaseArgumentListSyntax) || nodeType.IsSubclassOf(typeof(BaseArgumentListSyntax))
                    || nodeType == typeof(InitializerExpressionSyntax) || nodeType.IsSubclassOf(typeof(InitializerExpressionSyntax))
                    || nodeType == typeof(BaseListSyntax) || nodeType.IsSubclassOf(typeof(BaseListSyntax));
            }
        }

        [Serializable]
        internal sealed class FirstTokenSelector : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>>
        {
            internal FirstTokenSelector()
            {
            }

            public override FSharpOption<SyntaxToken> Invoke(SyntaxNode node)
            {
                // With all four flags false, zero-width, skipped, directive and
                // documentation-comment tokens are left out when picking the first token. The
                // result is always Some.
                return FSharpOption<SyntaxToken>.Some(node.GetFirstToken(false, false, false, false));
            }
        }

        /// <summary>
        /// Captures a token and Kind, and on a Unit call returns the first token of the first
        /// element of the list around that token, a constant false and Kind unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ListElementTokenSelector : FSharpFunc<Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>>
        {
            public SyntaxToken token;
            public int Kind;

            internal ListElementTokenSelector(SyntaxToken token, int kind)
            {
                this.token = token;
                this.Kind = kind;
            }

            public override Tuple<FSharpOption<SyntaxToken>, bool, int> Invoke(Unit unitVar)
            {
                // The search starts at token.Parent, so the token's own node can match, and passes
                // true so the walk ascends out of trivia. When nothing matches, DefaultArg yields
                // null and every type test below fails.
                SyntaxNode listNode = Operators.DefaultArg(SeqModule.TryFind(new ListSyntaxNodePredicate(), token.Parent.AncestorsAndSelf(true)), null);
                SyntaxNode firstElement;
                // Dispatches on the concrete list type. A subclass of the four base types not
                // named here ends with a null firstElement.
                var parameterList = listNode as ParameterListSyntax;
                if (parameterList != null)
                {
                    firstElement = parameterList.Parameters.FirstOrDefault();
                }
                else
                {
                    var bracketedParameterList = listNode as BracketedParameterListSyntax;
                    if (bracketedParameterList != null)
                    {
                        firstElement = bracketedParameterList.Parameters.FirstOrDefault();
                    }
                    else
                    {
                        var argumentList = listNode as ArgumentListSyntax;
                        if (argumentList != null)
                        {
                            firstElement = argumentList.Arguments.FirstOrDefault();
                        }
                        else
                        {
                            var bracketedArgumentList = listNode as BracketedArgumentListSyntax;
                            if (bracketedArgumentList != null)
                            {
                                firstElement = bracketedArgumentList.Arguments.FirstOrDefault();
                            }
                            else
                            {
                                var initializer = listNode as InitializerExpressionSyntax;
                                if (initializer != null)
                                {
                                    firstElement = initializer.Expressions.FirstOrDefault();
                                }
                                else
                                {
                                    var baseList = listNode as BaseListSyntax;
                                    // For a base list such as `class C : IA, IB`, this picks the
                                    // IA type syntax.
                                    firstElement = baseList != null ? baseList.Types.FirstOrDefault() : null;
                                }
                            }
                        }
                    }
                }
                FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> selectFirstToken = new FirstTokenSelector();
                // A null element gives null, which is None. For example, an empty argument list in
                // `Foo()` yields None.
                FSharpOption<SyntaxToken> firstToken = firstElement != null ? selectFirstToken.Invoke(firstElement) : null;
                // The second item is always false here, and Kind passes through untouched.
                return new Tuple<FSharpOption<SyntaxToken>, bool, int>(firstToken, false, Kind);
            }
        }

        /// <summary>
        /// Second half of a recursion step: passes the fallback member access to a finder that
        /// already has its expression bound.
        /// </summary>
        [Serializable]
        internal sealed class MemberAccessWrapper : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
        {
            public FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Inner;

            internal MemberAccessWrapper(FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> inner)
            {
                this.Inner = inner;
            }

            public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax result)
            {
                return Inner.Invoke(result);
            }
        }

        /// <summary>
        /// Binds the next expression to the finder, then wraps the partial application so the
        /// fallback can be supplied next.
        /// </summary>
        [Serializable]
        internal sealed class BottomMemberAccessBinder : FSharpFunc<ExpressionSyntax, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>>
        {
            public FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner;

            internal BottomMemberAccessBinder(FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner)
            {
                this.getBottomMemberAccessExprInner = getBottomMemberAccessExprInner;
            }

            public override FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Invoke(ExpressionSyntax expr)
            {
                return new MemberAccessWrapper(getBottomMemberAccessExprInner.Invoke(expr));
            }
        }

        /// <summary>
        /// Two-argument closure: the expression to inspect and the member access returned if that
        /// expression is not a member access. For `a.B().C().D` it passes through `.D` and `.C` and
        /// returns `a.B`, the member access nearest the start of the chain.
        /// </summary>
        [Serializable]
        internal sealed class BottomMemberAccessFinder : OptimizedClosures.FSharpFunc<SyntaxNode, MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
        {
            internal BottomMemberAccessFinder()
            {
            }

            public override MemberAccessExpressionSyntax Invoke(SyntaxNode expr, MemberAccessExpressionSyntax result)
            {
                var memberAccess = expr as MemberAccessExpressionSyntax;
                if (memberAccess != null)
                {
                    // The walk goes deeper only through an invocation. The member access in
                    // `(a.B).C` stops here because its receiver is a parenthesized expression.
                    var invocation = memberAccess.Expression as InvocationExpressionSyntax;
                    if (invocation != null)
                    {
                        // Recurses into the invocation's target, making this member access the new
                        // fallback.
                        return FSharpFunc<ExpressionSyntax, MemberAccessExpressionSyntax>.InvokeFast<MemberAccessExpressionSyntax>(new BottomMemberAccessBinder(this), invocation.Expression, memberAccess);
                    }
                    // The receiver is not a call, for example `a` in `a.B`, so this is the bottom
                    // of the chain.
                    return memberAccess;
                }
                // Reached when the callee is not a member access, as with `Foo` in `Foo().D`. The
                // last member access seen, `.D`, is returned.
                return result;
            }
        }

        [Serializable]
        internal sealed class MemberAccessForwarder : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
        {
            public FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Inner;

            internal MemberAccessForwarder(FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> inner)
            {
                this.Inner = inner;
            }

            public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax result)
            {
                return Inner.Invoke(result);
            }
        }

        /// <summary>
        /// Entry point with the same shape as the Binder/Wrapper pair, taking a
        /// MemberAccessExpressionSyntax as the first argument instead of any ExpressionSyntax.
        /// </summary>
        [Serializable]
        internal sealed class BottomMemberAccessCurrier : FSharpFunc<MemberAccessExpressionSyntax, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>>
        {
            public FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner;

            internal BottomMemberAccessCurrier(FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner)
            {
                this.getBottomMemberAccessExprInner = getBottomMemberAccessExprInner;
            }

            public override FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Invoke(MemberAccessExpressionSyntax expr)
            {
                return new MemberAccessForwarder(getBottomMemberAccessExprInner.Invoke(expr));
            }
        }

        [Serializable]
        internal sealed class OperatorTokenSelector : FSharpFunc<MemberAccessExpressionSyntax, FSharpOption<SyntaxToken>>
        {
            internal OperatorTokenSelector()
            {
            }

            public override FSharpOption<SyntaxToken> Invoke(MemberAccessExpressionSyntax memberAccess)
            {
                // Always Some, holding the member access's operator token, usually the dot.
                return FSharpOption<SyntaxToken>.Some(memberAccess.OperatorToken);
            }
        }

        [Serializable]
        internal sealed class BottomOperatorTokenSelector : FSharpFunc<MemberAccessExpressionSyntax, FSharpOption<SyntaxToken>>
        {
            internal BottomOperatorTokenSelector()
            {
            }

            /// <summary>
            /// Returns the operator token of the bottom member access, for example the dot in `a.B`
            /// for `a.B().C().D`.
            /// </summary>
            public override FSharpOption<SyntaxToken> Invoke(MemberAccessExpressionSyntax memberAccess)
            {
                FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner = new BottomMemberAccessFinder();
                // Passing memberAccess as both the expression and the fallback means a non-null
                // input always yields a member access: either itself or one deeper in the chain.
                MemberAccessExpressionSyntax bottomMemberAccess = FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>.InvokeFast<MemberAccessExpressionSyntax>(new BottomMemberAccessCurrier(getBottomMemberAccessExprInner), memberAccess, memberAccess);
                FSharpFunc<MemberAccessExpressionSyntax, FSharpOption<SyntaxToken>> selectOperatorToken = new OperatorTokenSelector();
                if (bottomMemberAccess != null)
                {
                    return selectOperatorToken.Invoke(bottomMemberAccess);
                }
                // Reached only when the finder returns null, which here means a null input; the
                // result is None.
                return null;
            }
        }

        [Serializable]
        internal sealed partial class IndentationTriviaFactory : FSharpFunc<Unit, SyntaxTrivia>
        {
            /// <summary>
            /// Function from Unit to SyntaxTrivia; these three captured values are set only by the
            /// constructor below.
            /// </summary>
            public FormattingContext context;
            public UserTrivia user;
            public SyntaxToken token;

            internal IndentationTriviaFactory(FormattingContext context, UserTrivia user, SyntaxToken token)
            {
                this.context = context;
                this.user = user;
                this.token = token;
            }
        }
    }
}
