/*
 * Works out which token an indentation request should line up with, and how wide the resulting
 * whitespace is. CreateIndentTrivia3 branches on the start case of a UserTrivia.Indent. Each
 * branch, or a helper such as GetNodeAlignmentToken or GetFirstListItemToken, walks up from the
 * token to an enclosing node and returns a tuple of an optional anchor token, a flag and a level
 * count. The anchor's current column plus levels times IndentationSize then becomes a
 * WhitespaceTrivia. The remaining methods are tree-walking helpers for ancestor lookup,
 * top-expression start tokens, member access operators and else-if chains. F# option values are
 * used throughout, with None represented as null.
 */
#pragma warning disable 1591

namespace TriviaFormatting
{
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using global::System;
    using global::System.Linq;
    using global::System.Text.RegularExpressions;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Collections.Immutable;
    using global::System.Threading.Tasks;

    using global::Microsoft.CodeAnalysis;
    using global::Microsoft.CodeAnalysis.Text;
    using global::Microsoft.CodeAnalysis.Simplification;
    using global::Microsoft.CodeAnalysis.CSharp;
    using global::Microsoft.CodeAnalysis.CSharp.Syntax;
    using global::DevExpress.SolriNex.Formatting.Core;

    internal static partial class TriviaFormatter
    {
        /// <summary>
        /// Finds the token's parent, or its nearest ancestor, chosen by AlignmentNodeSelector, and
        /// returns the token that continuation text should align with. The flag is always false and
        /// kind_1 is passed back unchanged as the level count. service carries a declaration
        /// predicate used by the selector and a first-token function used by the fallback branch.
        /// </summary>
        internal static
            Tuple<FSharpOption<Microsoft.CodeAnalysis.SyntaxToken>, bool, int>
            GetNodeAlignmentToken(Microsoft.CodeAnalysis.SyntaxToken token, int kind_1, Tuple<FSharpFunc<Microsoft.CodeAnalysis.SyntaxNode, bool>, FSharpFunc<Microsoft.CodeAnalysis.SyntaxNode, Microsoft.CodeAnalysis.SyntaxToken>> service, Microsoft.FSharp.Core.Unit unitVar)
        {
            var isConstructorLikeDeclaration = service.Item1;
            var getFirstToken = service.Item2;
            // A token without a parent yields a null node. That node fails every type test below
            // and reaches GetDeclarationIdentifier2 as null. AncestorsAndSelf(true) also climbs
            // out of structured trivia into the enclosing tree.
            var _arg7 = token.Parent != null
                          ? Microsoft.FSharp.Core.Operators.DefaultArg<Microsoft.CodeAnalysis.SyntaxNode>(
                                Microsoft.FSharp.Collections.SeqModule.TryPick<Microsoft.CodeAnalysis.SyntaxNode, Microsoft.CodeAnalysis.SyntaxNode>(
                                    new AlignmentNodeSelector(token, isConstructorLikeDeclaration),
                                    token.Parent.AncestorsAndSelf(true)),
                                null)
                          : null;
            Microsoft.CodeAnalysis.SyntaxNode node_1 = _arg7;
            FSharpOption<Microsoft.CodeAnalysis.SyntaxToken> matchValue = null;
            // A constructor initializer anchors on its own first token, the colon before base or
            // this.
            if (node_1 is Microsoft.CodeAnalysis.CSharp.Syntax.ConstructorInitializerSyntax) {
                Microsoft.CodeAnalysis.CSharp.Syntax.ConstructorInitializerSyntax
                    ctorInitializer = (Microsoft.CodeAnalysis.CSharp.Syntax.ConstructorInitializerSyntax
                    )node_1;
                matchValue = Microsoft.FSharp.Core.FSharpOption<Microsoft.CodeAnalysis.SyntaxToken>.Some(
                                 ctorInitializer.GetFirstToken(false, false, false, false));
            } else {
                // For an invocation such as a.b(x), the anchor is a, the first token of the
                // invoked expression, not the name just before the parenthesis.
                if (node_1 is Microsoft.CodeAnalysis.CSharp.Syntax.InvocationExpressionSyntax) {
                    Microsoft.CodeAnalysis.CSharp.Syntax.InvocationExpressionSyntax invocation = (
                       Microsoft.CodeAnalysis.CSharp.Syntax.InvocationExpressionSyntax)node_1;
                    matchValue = Microsoft.FSharp.Core.FSharpOption<Microsoft.CodeAnalysis.SyntaxToken>.Some(
                                     invocation.Expression.GetFirstToken(false, false, false, false));
                } else {
                    // A member access likewise anchors on the start of its receiver, so for
                    // foo.Bar.Baz the anchor is foo.
                    if (node_1 is Microsoft.CodeAnalysis.CSharp.Syntax.MemberAccessExpressionSyntax) {
                        Microsoft.CodeAnalysis.CSharp.Syntax.MemberAccessExpressionSyntax
                            memberAccess = (Microsoft.CodeAnalysis.CSharp.Syntax.MemberAccessExpressionSyntax
                            )node_1;
                        matchValue = Microsoft.FSharp.Core.FSharpOption<Microsoft.CodeAnalysis.SyntaxToken>.Some(
                                         memberAccess.Expression.GetFirstToken(false, false, false, false));
                    } else {
                        // A parenthesized lambda anchors on its first token, which is the opening
                        // parenthesis or a leading modifier such as async.
                        if (node_1 is Microsoft.CodeAnalysis.CSharp.Syntax.ParenthesizedLambdaExpressionSyntax) {
                            Microsoft.CodeAnalysis.CSharp.Syntax.ParenthesizedLambdaExpressionSyntax
                                lambda = (Microsoft.CodeAnalysis.CSharp.Syntax.ParenthesizedLambdaExpressionSyntax
                                )node_1;
                            matchValue = Microsoft.FSharp.Core.FSharpOption<Microsoft.CodeAnalysis.SyntaxToken>.Some(
                                             lambda.GetFirstToken(false, false, false, false));
                        } else {
                            // An anonymous method anchors on the delegate keyword itself, even
                            // when a modifier precedes it.
                            if (node_1 is Microsoft.CodeAnalysis.CSharp.Syntax.AnonymousMethodExpressionSyntax) {
                                Microsoft.CodeAnalysis.CSharp.Syntax.AnonymousMethodExpressionSyntax
                                    anonmethod = (Microsoft.CodeAnalysis.CSharp.Syntax.AnonymousMethodExpressionSyntax
                                    )node_1;
                                matchValue = Microsoft.FSharp.Core.FSharpOption<Microsoft.CodeAnalysis.SyntaxToken>.Some(
                                                 anonmethod.DelegateKeyword);
                            } else {
                                // An initializer with a parent anchors on the parent's first
                                // token. For new List<int> { 1, 2 }, that token is new.
                                Microsoft.CodeAnalysis.CSharp.Syntax.InitializerExpressionSyntax
                                    init = node_1 as Microsoft.CodeAnalysis.CSharp.Syntax.InitializerExpressionSyntax;
                                if (init != null && !(object.ReferenceEquals(init.Parent, null))) {
                                    matchValue = Microsoft.FSharp.Core.FSharpOption<Microsoft.CodeAnalysis.SyntaxToken>.Some(
                                                     init.Parent.GetFirstToken(false, false, false, false));
                                } else {
                                    // Any other node, including null, is resolved by
                                    // GetDeclarationIdentifier2 using the service's first-token
                                    // function.
                                    matchValue = GetDeclarationIdentifier2(getFirstToken, node_1, null);
                                }
                            }
                        }
                    }
                }
            }
            var kind = kind_1;
            return new Tuple<FSharpOption<Microsoft.CodeAnalysis.SyntaxToken>, bool, int>(matchValue, false, kind);
        }

        /// <summary>
        /// Finds the nearest container accepted by IsListContainerNode and returns the first token
        /// of its first item. Continuation lines of a parameter, argument, initializer or base list
        /// then line up with that item. The flag is false and kind_1 is returned unchanged as the
        /// level count.
        /// </summary>
        internal static
            Tuple<FSharpOption<Microsoft.CodeAnalysis.SyntaxToken>, bool, int>
            GetFirstListItemToken(Microsoft.CodeAnalysis.SyntaxToken token, int kind_1, Microsoft.FSharp.Core.Unit unitVar)
        {
            // token.Parent is dereferenced without a null check, so the token must have a parent.
            var _arg6 = Microsoft.FSharp.Collections.SeqModule.TryFind<Microsoft.CodeAnalysis.SyntaxNode>(
                            new IsListContainerNode(),
                            token.Parent.AncestorsAndSelf(true));
            var node_1 = Microsoft.FSharp.Core.Operators.DefaultArg<Microsoft.CodeAnalysis.SyntaxNode>(_arg6, null);
            // Stays null when no container was found or the container is of a type not listed
            // below. For Foo(a, b) the chosen item is the argument a.
            Microsoft.CodeAnalysis.SyntaxNode tmpvar_1 = null;
            if (node_1 is Microsoft.CodeAnalysis.CSharp.Syntax.ParameterListSyntax) {
                Microsoft.CodeAnalysis.CSharp.Syntax.ParameterListSyntax
                    parameters = (Microsoft.CodeAnalysis.CSharp.Syntax.ParameterListSyntax)node_1;
                var parameter_1 = System.Linq.Enumerable.FirstOrDefault<Microsoft.CodeAnalysis.CSharp.Syntax.ParameterSyntax>(
                                      parameters.Parameters);
                tmpvar_1 = parameter_1;
            } else if (node_1 is Microsoft.CodeAnalysis.CSharp.Syntax.BracketedParameterListSyntax) {
                Microsoft.CodeAnalysis.CSharp.Syntax.BracketedParameterListSyntax
                    parameters = (Microsoft.CodeAnalysis.CSharp.Syntax.BracketedParameterListSyntax)node_1;
                var parameter_1 = System.Linq.Enumerable.FirstOrDefault<Microsoft.CodeAnalysis.CSharp.Syntax.ParameterSyntax>(
                                      parameters.Parameters);
                tmpvar_1 = parameter_1;
            } else if (node_1 is Microsoft.CodeAnalysis.CSharp.Syntax.ArgumentListSyntax) {
                Microsoft.CodeAnalysis.CSharp.Syntax.ArgumentListSyntax arguments = (
                       Microsoft.CodeAnalysis.CSharp.Syntax.ArgumentListSyntax)node_1;
                var argument = System.Linq.Enumerable.FirstOrDefault<Microsoft.CodeAnalysis.CSharp.Syntax.ArgumentSyntax>(
                                   arguments.Arguments);
                tmpvar_1 = argument;
            } else if (node_1 is Microsoft.CodeAnalysis.CSharp.Syntax.BracketedArgumentListSyntax) {
                Microsoft.CodeAnalysis.CSharp.Syntax.BracketedArgumentListSyntax
                    arguments = (Microsoft.CodeAnalysis.CSharp.Syntax.BracketedArgumentListSyntax)node_1;
                var argument = System.Linq.Enumerable.FirstOrDefault<Microsoft.CodeAnalysis.CSharp.Syntax.ArgumentSyntax>(
                                   arguments.Arguments);
                tmpvar_1 = argument;
            } else if (node_1 is Microsoft.CodeAnalysis.CSharp.Syntax.InitializerExpressionSyntax) {
                Microsoft.CodeAnalysis.CSharp.Syntax.InitializerExpressionSyntax
                    init = (Microsoft.CodeAnalysis.CSharp.Syntax.InitializerExpressionSyntax)node_1;
                var expression_1 = System.Linq.Enumerable.FirstOrDefault<Microsoft.CodeAnalysis.CSharp.Syntax.ExpressionSyntax>(
                                       init.Expressions);
                tmpvar_1 = expression_1;
            } else if (node_1 is Microsoft.CodeAnalysis.CSharp.Syntax.BaseListSyntax) {
                Microsoft.CodeAnalysis.CSharp.Syntax.BaseListSyntax
                    baseListSyntax = (Microsoft.CodeAnalysis.CSharp.Syntax.BaseListSyntax)node_1;
                var type_1 = System.Linq.Enumerable.FirstOrDefault<Microsoft.CodeAnalysis.CSharp.Syntax.BaseTypeSyntax>(
                                 baseListSyntax.Types);
                tmpvar_1 = type_1;
            }
            Microsoft.CodeAnalysis.SyntaxNode node_2 = tmpvar_1;
            FSharpOption<Microsoft.CodeAnalysis.SyntaxToken> item1 = null;
            // An empty list also gives a null first item, so the anchor is None and the caller
            // measures from column 0.
            if (!(node_2 == null)) {
                Microsoft.CodeAnalysis.SyntaxNode n = node_2;
                item1 = Microsoft.FSharp.Core.FSharpOption<Microsoft.CodeAnalysis.SyntaxToken>.Some(n.GetFirstToken(false, false, false, false));
            }
            var item2 = false;
            var kind = kind_1;
            return new Tuple<FSharpOption<Microsoft.CodeAnalysis.SyntaxToken>, bool, int>(item1, item2, kind);
        }

        /// <summary>
        /// Wraps expr in an InvocationChainRewriter, returned as an F# function from one member
        /// access to another.
        /// </summary>
        internal static
            FSharpFunc<Microsoft.CodeAnalysis.CSharp.Syntax.MemberAccessExpressionSyntax
                , Microsoft.CodeAnalysis.CSharp.Syntax.MemberAccessExpressionSyntax>
            CreateMemberAccessSelector(Microsoft.CodeAnalysis.SyntaxNode expr)
        {
            return new InvocationChainRewriter(expr);
        }

        /// <summary>
        /// Applies a MemberAccessCurryFactory to the node, passing it as both curried arguments,
        /// and returns the operator token of the access it yields. A null result gives None.
        /// </summary>
        internal static FSharpOption<Microsoft.CodeAnalysis.SyntaxToken> GetMemberAccessOperatorToken(Microsoft.CodeAnalysis.CSharp.Syntax.MemberAccessExpressionSyntax _arg1)
        {
            Microsoft.CodeAnalysis.CSharp.Syntax.MemberAccessExpressionSyntax
                access =
                    Microsoft.FSharp.Core.FSharpFunc<Microsoft.CodeAnalysis.CSharp.Syntax.MemberAccessExpressionSyntax
                        , Microsoft.CodeAnalysis.CSharp.Syntax.MemberAccessExpressionSyntax>.InvokeFast<Microsoft.CodeAnalysis.CSharp.Syntax.MemberAccessExpressionSyntax>(
                        new MemberAccessCurryFactory(), _arg1, _arg1);
            if (access != null) {
                Microsoft.CodeAnalysis.CSharp.Syntax.MemberAccessExpressionSyntax a = access;
                return Microsoft.FSharp.Core.FSharpOption<Microsoft.CodeAnalysis.SyntaxToken>.Some(a.OperatorToken);
            }
            return null;
        }

        /// <summary>
        /// Builds the whitespace trivia for one indent request. user must be the UserTrivia.Indent
        /// case, since the cast throws for any other case. Its item pairs the start kind with a
        /// level count named padding. Every branch fills _27 with an anchor, a flag and that level
        /// count.
        /// </summary>
        internal static
            Microsoft.CodeAnalysis.SyntaxTrivia
            CreateIndentTrivia3(DevExpress.SolriNex.Formatting.Core.FormattingContext context, DevExpress.SolriNex.Formatting.Core.UserTrivia user, Microsoft.CodeAnalysis.SyntaxToken token, Microsoft.FSharp.Core.Unit unitVar)
        {
            var _8 = ((DevExpress.SolriNex.Formatting.Core.UserTrivia.Indent)user).item;
            var start = _8.Item1;
            var padding = _8.Item2;
            var tabSettings = context.tabSettings;
            var service = context.service;
            var isConstructorLikeDeclaration = service.Item1;
            Tuple<FSharpOption<Microsoft.CodeAnalysis.SyntaxToken>, bool, int> _27 = null;
            // Tag 1 delegates to ResolveTokenAnchor. Tag 2 anchors on an enclosing statement or
            // declaration and sets the flag. Tags 3 and 4 use the node and list helpers above. Tag
            // 5 anchors on a member access operator. Every other tag, 0 included, anchors on an
            // expression start.
            switch (start.Tag) {
                case 1:
                    {
                        _27 = ResolveTokenAnchor(token, padding, null);
                        break;
                    }
                case 2:
                    {
                        // When the node found by FindEnclosingDeclaration is an initializer,
                        // GetFirstTokenIfNested on its parent gets the first chance to supply the
                        // anchor.
                        var _6 = token.Parent != null
                                     ? FindEnclosingDeclaration(token.Parent)
                                     : null;
                        var node = Microsoft.FSharp.Core.Operators.DefaultArg<Microsoft.CodeAnalysis.SyntaxNode>(
                                _6, null);
                        FSharpOption<Microsoft.CodeAnalysis.SyntaxToken> nested = null;
                        if (node is Microsoft.CodeAnalysis.CSharp.Syntax.InitializerExpressionSyntax) {
                            var init = (Microsoft.CodeAnalysis.CSharp.Syntax.InitializerExpressionSyntax)node;
                            nested = init.Parent != null
                                         ? GetFirstTokenIfNested(init.Parent)
                                         : null;
                        }
                        // None is null, so the fallback runs only when no nested anchor was found.
                        // It maps the first ancestor matching IsStatementOrLocalFunctionNode
                        // through AttributeListTrailingTokenFinder, giving None if no ancestor
                        // matches. token.Parent is dereferenced here without a check.
                        var anchor = nested ?? Microsoft.FSharp.Core.OptionModule.Map<Microsoft.CodeAnalysis.SyntaxNode, Microsoft.CodeAnalysis.SyntaxToken>(
                                         new AttributeListTrailingTokenFinder(),
                                         Microsoft.FSharp.Collections.SeqModule.TryFind<Microsoft.CodeAnalysis.SyntaxNode>(
                                             new IsStatementOrLocalFunctionNode(isConstructorLikeDeclaration),
                                             token.Parent.AncestorsAndSelf(true)));
                        // true is the only flag set in this method's own branches. It lets the
                        // indent map add that node's level below.
                        _27 = new Tuple<FSharpOption<Microsoft.CodeAnalysis.SyntaxToken>, bool, int>(anchor, true, padding);
                        break;
                    }
                case 3:
                    {
                        _27 = GetNodeAlignmentToken(token, padding, service, null);
                        break;
                    }
                case 4:
                    {
                        _27 = GetFirstListItemToken(token, padding, null);
                        break;
                    }
                case 5:
                    {
                        // Only a parent of kind SimpleMemberAccessExpression qualifies. Any other
                        // parent, such as a pointer member access, gives no anchor and therefore
                        // column 0.
                        var node = token.Parent;
                        Microsoft.CodeAnalysis.CSharp.Syntax.MemberAccessExpressionSyntax
                            _26 = node != null
                                      && node.Kind() == Microsoft.CodeAnalysis.CSharp.SyntaxKind.SimpleMemberAccessExpression
                                      ? node as Microsoft.CodeAnalysis.CSharp.Syntax.MemberAccessExpressionSyntax
                                      : null;
                        var operatorToken = _26 != null
                                                ? GetMemberAccessOperatorToken(_26)
                                                : null;
                        _27 = new Tuple<FSharpOption<Microsoft.CodeAnalysis.SyntaxToken>, bool, int>(operatorToken, false, padding);
                        break;
                    }
                default:
                    {
                        // The default case finds a node with FindFirstAncestorOrSelf2 and asks
                        // GetExpressionStartToken for its starting token. A parentless token gives
                        // no anchor.
                        var _6 = token.Parent != null
                                     ? FindFirstAncestorOrSelf2(token.Parent)
                                     : null;
                        var node = Microsoft.FSharp.Core.Operators.DefaultArg<Microsoft.CodeAnalysis.SyntaxNode>(
                                _6, null);
                        var firstToken = node != null
                                             ? GetExpressionStartToken(node)
                                             : null;
                        _27 = new Tuple<FSharpOption<Microsoft.CodeAnalysis.SyntaxToken>, bool, int>(firstToken, false, padding);
                        break;
                    }
            }
            var tmpvar_1 = _27;
            var wordOpt = tmpvar_1.Item1;
            var parent = tmpvar_1.Item2;
            var depth = tmpvar_1.Item3;
            var pad = 0;
            // Without an anchor, pad stays 0 and the width comes from levels alone.
            if (wordOpt != null) {
                var word = wordOpt.Value;
                pad = context.syntaxTokenStream.GetCurrentColumn(word);
            }
            // The indent map is consulted only when the level count is non-zero and the branch set
            // the flag. Otherwise the mapped indent of token.Parent is ignored.
            var extra = depth != 0 && parent
                          ? context.indentMap.GetIndent.Invoke(token.Parent)
                          : 0;
            // Example: anchor at column 8, IndentationSize 4, depth 1, flag true, map returning 2
            // gives a width of 8 + 4 × (1 + 2) = 20. With depth 0 the width is just the anchor
            // column.
            return
                Microsoft.CodeAnalysis.CSharp.SyntaxFactory.SyntaxTrivia(
                    Microsoft.CodeAnalysis.CSharp.SyntaxKind.WhitespaceTrivia,
                    tabSettings.GetIndentationString(pad + tabSettings.IndentationSize * (depth + extra)));
        }

        /// <summary>
        /// Returns the node itself or its nearest ancestor matching ExpressionPredicate. The result
        /// is always Some, and wraps null when nothing matches, so callers must test the value as
        /// well as the option.
        /// </summary>
        internal static FSharpOption<Microsoft.CodeAnalysis.SyntaxNode> FindScopeNodeOrSelf(Microsoft.CodeAnalysis.SyntaxNode _arg1)
        {
            return Microsoft.FSharp.Core.FSharpOption<Microsoft.CodeAnalysis.SyntaxNode>.Some(
                       System.Linq.Enumerable.FirstOrDefault<Microsoft.CodeAnalysis.SyntaxNode>(
                           _arg1.AncestorsAndSelf(true),
                           new Func<Microsoft.CodeAnalysis.SyntaxNode, bool>(new ExpressionPredicate().Invoke)));
        }

        /// <summary>
        /// For a binary expression, the start node comes from SyntaxUtils.getTopExpressionOfType.
        /// For an assignment, it comes from getTopExpressionOfTypeCond filtered by
        /// AssignmentNotStatementPredicate. Any other node is used as is. The method returns that
        /// node's first token, or None when the helper returns null.
        /// </summary>
        internal static FSharpOption<Microsoft.CodeAnalysis.SyntaxToken> GetTopExpressionToken(Microsoft.CodeAnalysis.SyntaxNode _arg1)
        {
            SyntaxNode tmpvar_ = null;
            if (_arg1 is Microsoft.CodeAnalysis.CSharp.Syntax.BinaryExpressionSyntax) {
                tmpvar_ = SyntaxUtils.getTopExpressionOfType<Microsoft.CodeAnalysis.CSharp.Syntax.BinaryExpressionSyntax>(_arg1, _arg1);
            } else {
                if (_arg1 is Microsoft.CodeAnalysis.CSharp.Syntax.AssignmentExpressionSyntax) {
                    tmpvar_ = SyntaxUtils.getTopExpressionOfTypeCond<Microsoft.CodeAnalysis.CSharp.Syntax.
                               AssignmentExpressionSyntax>(_arg1, _arg1, new AssignmentNotStatementPredicate());
                } else {
                    tmpvar_ = _arg1;
                }
            }
            Microsoft.CodeAnalysis.SyntaxNode node_ = tmpvar_;
            if (node_ != null) {
                Microsoft.CodeAnalysis.SyntaxNode node = node_;
                return Microsoft.FSharp.Core.FSharpOption<Microsoft.CodeAnalysis.SyntaxToken>.Some(node.GetFirstToken(false, false, false, false));
            }
            return null;
        }

        /// <summary>
        /// Same search as FindScopeNodeOrSelf but with StatementNodeMatcher. It is likewise always
        /// Some, possibly wrapping null.
        /// </summary>
        internal static FSharpOption<Microsoft.CodeAnalysis.SyntaxNode> FindStatementNodeOrSelf(Microsoft.CodeAnalysis.SyntaxNode _arg1)
        {
            return Microsoft.FSharp.Core.FSharpOption<Microsoft.CodeAnalysis.SyntaxNode>.Some(
                       System.Linq.Enumerable.FirstOrDefault<Microsoft.CodeAnalysis.SyntaxNode>(
                           _arg1.AncestorsAndSelf(true),
                           new Func<Microsoft.CodeAnalysis.SyntaxNode, bool>(new StatementNodeMatcher().Invoke)));
        }

        /// <summary>
        /// Walks up an else-if chain to its head. For if (A) … else if (B) … else if (C) …,
        /// starting at C: its parent is an else clause, so stmt becomes B. B likewise climbs to A.
        /// A's parent is not an else clause, so A is returned.
        /// </summary>
        internal static
            Microsoft.CodeAnalysis.CSharp.Syntax.IfStatementSyntax
            FindOutermostIfStatement(Microsoft.CodeAnalysis.SyntaxNode stmt, Microsoft.CodeAnalysis.CSharp.Syntax.IfStatementSyntax result)
        {
            while (stmt is Microsoft.CodeAnalysis.CSharp.Syntax.IfStatementSyntax) {
                Microsoft.CodeAnalysis.CSharp.Syntax.IfStatementSyntax
                    ifStatement = (Microsoft.CodeAnalysis.CSharp.Syntax.IfStatementSyntax)stmt;
                var parent = ifStatement.Parent as Microsoft.CodeAnalysis.CSharp.Syntax.ElseClauseSyntax;
                if (parent == null) {
                    return ifStatement;
                }
                stmt = parent.Parent;
                // result remembers the last if visited. It is returned only when the loop ends
                // because stmt is not an if statement, and a stmt that is not an if at all returns
                // the caller's result unchanged.
                result = ifStatement;
            }
            return result;
        }

        /// <summary>
        /// Runs the same upward walk as FindOutermostIfStatement and returns the same if statement
        /// for the same input: the head of the chain reached from stmt. When stmt is not an if
        /// statement, it returns the result passed in.
        /// </summary>
        internal static
            Microsoft.CodeAnalysis.CSharp.Syntax.IfStatementSyntax
            FindLastIfInElseChain(Microsoft.CodeAnalysis.SyntaxNode stmt, Microsoft.CodeAnalysis.CSharp.Syntax.IfStatementSyntax result)
        {
            while (stmt is Microsoft.CodeAnalysis.CSharp.Syntax.IfStatementSyntax) {
                Microsoft.CodeAnalysis.CSharp.Syntax.IfStatementSyntax
                    ifStatement = (Microsoft.CodeAnalysis.CSharp.Syntax.IfStatementSyntax)stmt;
                var parent = ifStatement.Parent as Microsoft.CodeAnalysis.CSharp.Syntax.ElseClauseSyntax;
                if (parent == null) {
                    return ifStatement;
                }
                stmt = parent.Parent;
                result = ifStatement;
            }
            return result;
        }
    }
}
#pragma warning restore 1591
