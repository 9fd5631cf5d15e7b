/*
 * Computes the whitespace trivia that indents a token by finding an anchor token elsewhere in the
 * syntax tree and measuring from that anchor's column. IndentTriviaFactory reads the indent
 * request from a user trivia and picks an anchor strategy from its BasedOnKind tag. Each strategy
 * yields a triple: an optional anchor token, a flag for adding the indent map's level, and an
 * indent count. The closures below supply some of these strategies: one finds the first element of
 * an enclosing parameter, argument, initializer or base list, and a curried recursive search walks
 * a fluent call chain down to its innermost member access so that its dot can serve as the anchor.
 * Columns, tab settings and the indent map come from the shared FormattingContext.
 */
namespace DevExpress.SolriNex.Formatting.Core {
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp;
    using Microsoft.CodeAnalysis.CSharp.Syntax;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using System;
    using System.Linq;

    public static partial class FormattingTrivia {
        internal sealed partial class FirstListElementFinder : FSharpFunc<Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>> {
            /// <summary>
            /// Returns the first token of the first element in the nearest list-like node around
            /// Token, paired with false (no indent-map level) and Kind as the indent count. When no
            /// such node exists or the list is empty, the token part is None (null).
            /// </summary>
            public override Tuple<FSharpOption<SyntaxToken>, bool, int> Invoke(Unit unitVar) {
                // Walks up from Token.Parent, including that node itself, and takes the first node
                // ListNodeTypeTester accepts. DefaultArg turns a miss into null, which makes every
                // cast below null and sends control to the final else.
                SyntaxNode listNode = Operators.DefaultArg<SyntaxNode>(SeqModule.TryFind<SyntaxNode>(new ListNodeTypeTester(), Token.Parent.AncestorsAndSelf(true)), null);
                ParameterListSyntax parameterList = listNode as ParameterListSyntax;
                BracketedParameterListSyntax bracketedParameterList = listNode as BracketedParameterListSyntax;
                ArgumentListSyntax argumentList = listNode as ArgumentListSyntax;
                BracketedArgumentListSyntax bracketedArgumentList = listNode as BracketedArgumentListSyntax;
                InitializerExpressionSyntax initializer = listNode as InitializerExpressionSyntax;
                BaseListSyntax baseList = listNode as BaseListSyntax;
                // At most one cast succeeds for a given node, so the chain reads that list's
                // element collection. FirstOrDefault gives null for an empty list such as "()", so
                // the token lookup below is skipped.
                SyntaxNode firstElement;
                if (parameterList != null) {
                    firstElement = parameterList.Parameters.FirstOrDefault();
                }
                else if (bracketedParameterList != null) {
                    firstElement = bracketedParameterList.Parameters.FirstOrDefault();
                }
                else if (argumentList != null) {
                    firstElement = argumentList.Arguments.FirstOrDefault();
                }
                else if (bracketedArgumentList != null) {
                    firstElement = bracketedArgumentList.Arguments.FirstOrDefault();
                }
                else if (initializer != null) {
                    firstElement = initializer.Expressions.FirstOrDefault();
                }
                else if (baseList != null) {
                    firstElement = baseList.Types.FirstOrDefault();
                }
                else {
                    firstElement = null;
                }
                FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> getFirstToken = new FirstTokenSelector2();
                FSharpOption<SyntaxToken> firstToken;
                if (firstElement != null) {
                    firstToken = getFirstToken.Invoke(firstElement);
                }
                else {
                    // F# represents None as null, so this is the empty option.
                    firstToken = null;
                }
                return new Tuple<FSharpOption<SyntaxToken>, bool, int>(firstToken, false, Kind);
            }
        }

        /// <summary>
        /// Forwards to a partially applied bottom search, which lets the recursive search hand back
        /// a curried function keyed on ExpressionSyntax.
        /// </summary>
        [Serializable]
        internal sealed class MemberAccessWrapper2 : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> {
            public FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> innerFunction;
            internal MemberAccessWrapper2(FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> innerFunction) {
                this.innerFunction = innerFunction;
            }
            public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax result) {
                return innerFunction.Invoke(result);
            }
        }

        /// <summary>
        /// Curried step used by the recursive search. Applying it to an expression partially
        /// applies the wrapped two-argument search, whose one-argument Invoke yields a closure that
        /// waits for the current result; that closure is then wrapped.
        /// </summary>
        [Serializable]
        internal sealed class BottomMemberAccessFinder2 : FSharpFunc<ExpressionSyntax, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> {
            public FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner;
            internal BottomMemberAccessFinder2(FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner) {
                this.getBottomMemberAccessExprInner = getBottomMemberAccessExprInner;
            }
            public override FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Invoke(ExpressionSyntax expr) {
                FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> inner = getBottomMemberAccessExprInner.Invoke(expr);
                return new MemberAccessWrapper2(inner);
            }
        }

        /// <summary>
        /// Recursive search for the innermost member access of a fluent call chain, given the node
        /// to inspect and the best match so far. Example: for a.B().C, the outer access's
        /// Expression is the invocation a.B(), so the search recurses into a.B with a.B().C as the
        /// result; a is not an invocation, so a.B is returned.
        /// </summary>
        [Serializable]
        internal sealed class BottomMemberAccessSearch : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<SyntaxNode, MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> {
            internal BottomMemberAccessSearch() {
            }
            public override MemberAccessExpressionSyntax Invoke(SyntaxNode expr, MemberAccessExpressionSyntax result) {
                MemberAccessExpressionSyntax memberAccess = expr as MemberAccessExpressionSyntax;
                if (memberAccess != null) {
                    InvocationExpressionSyntax invocation = memberAccess.Expression as InvocationExpressionSyntax;
                    if (invocation != null) {
                        // InvokeFast applies the curried step to invocation.Expression and then to
                        // memberAccess. The current access therefore becomes the fallback when the
                        // callee is not itself a member access: for Foo().Bar, the callee Foo
                        // stops the walk and Foo().Bar is kept.
                        return FSharpFunc<ExpressionSyntax, MemberAccessExpressionSyntax>.InvokeFast<MemberAccessExpressionSyntax>(new BottomMemberAccessFinder2(this), invocation.Expression, memberAccess);
                    }
                    // The receiver is not a call, so this access is the bottom of the chain.
                    return memberAccess;
                }
                // The node is not a member access, so the deepest access found so far is returned.
                return result;
            }
        }

        /// <summary>
        /// Forwards to the partially applied search when the search starts from a
        /// MemberAccessExpressionSyntax.
        /// </summary>
        [Serializable]
        internal sealed class MemberAccessChain : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> {
            public FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> innerFunction;
            internal MemberAccessChain(FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> innerFunction) {
                this.innerFunction = innerFunction;
            }
            public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax result) {
                return innerFunction.Invoke(result);
            }
        }

        /// <summary>
        /// Starting step: applies the search to its first argument and wraps the remaining
        /// one-argument function.
        /// </summary>
        [Serializable]
        internal sealed class BottomMemberAccessPartial : FSharpFunc<MemberAccessExpressionSyntax, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> {
            public FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner;
            internal BottomMemberAccessPartial(FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner) {
                this.getBottomMemberAccessExprInner = getBottomMemberAccessExprInner;
            }
            public override FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Invoke(MemberAccessExpressionSyntax expr) {
                FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> inner = getBottomMemberAccessExprInner.Invoke(expr);
                return new MemberAccessChain(inner);
            }
        }

        /// <summary>
        /// Uses the operator token of a member access, such as its dot, as the anchor, and always
        /// returns it as Some.
        /// </summary>
        [Serializable]
        internal sealed class OperatorTokenSelector2 : FSharpFunc<MemberAccessExpressionSyntax, FSharpOption<SyntaxToken>> {
            internal OperatorTokenSelector2() {
            }
            public override FSharpOption<SyntaxToken> Invoke(MemberAccessExpressionSyntax memberAccess) {
                return FSharpOption<SyntaxToken>.Some(memberAccess.OperatorToken);
            }
        }

        /// <summary>
        /// Maps a member access to the operator token of the innermost access in its chain, so
        /// continuation lines of a.B().C().D measure from the dot after a.
        /// </summary>
        [Serializable]
        internal sealed class BottomOperatorTokenSelector2 : FSharpFunc<MemberAccessExpressionSyntax, FSharpOption<SyntaxToken>> {
            internal BottomOperatorTokenSelector2() {
            }
            public override FSharpOption<SyntaxToken> Invoke(MemberAccessExpressionSyntax memberAccess) {
                FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExpr = new BottomMemberAccessSearch();
                // Passes memberAccess both as the node to inspect and as the initial result. A
                // chain with no deeper access therefore returns memberAccess itself, and the
                // result is non-null whenever the input is non-null.
                MemberAccessExpressionSyntax bottom = FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>.InvokeFast<MemberAccessExpressionSyntax>(new BottomMemberAccessPartial(getBottomMemberAccessExpr), memberAccess, memberAccess);
                FSharpFunc<MemberAccessExpressionSyntax, FSharpOption<SyntaxToken>> getOperatorToken = new OperatorTokenSelector2();
                if (bottom != null) {
                    return getOperatorToken.Invoke(bottom);
                }
                return null;
            }
        }

        /// <summary>
        /// Deferred builder of the whitespace trivia for one indent request. Trivia must be the
        /// UserTrivia.Indent case, because Invoke casts it directly and any other case throws
        /// InvalidCastException.
        /// </summary>
        [Serializable]
        internal sealed class IndentTriviaFactory : FSharpFunc<Unit, SyntaxTrivia> {
            public FormattingContext context;
            public UserTrivia Trivia;
            public SyntaxToken Token;
            internal IndentTriviaFactory(FormattingContext context, UserTrivia u, SyntaxToken t) {
                this.context = context;
                this.Trivia = u;
                this.Token = t;
            }
            /// <summary>
            /// Resolves an anchor token, converts it to a column, then adds IndentationSize for
            /// each indent level on top of that column.
            /// </summary>
            public override SyntaxTrivia Invoke(Unit unitVar) {
                UserTrivia.Indent indent = (UserTrivia.Indent)Trivia;
                Tuple<BasedOnKind, int> tuple2 = indent.item;
                BasedOnKind basedOn = tuple2.Item1;
                int indentLevel = tuple2.Item2;
                DevExpress.CodeAnalysis.Workspaces.Formatting.ILanguageTabSettings tabSettings = context.TabSettings;
                Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service = context.Service;
                FSharpFunc<SyntaxNode, bool> syntaxNodeFind = service.Item1;
                Tuple<FSharpOption<SyntaxToken>, bool, int> tuple4;
                // Each tag selects a different anchor strategy. Every branch produces the same
                // triple of anchor option, flag for adding the indent map's level, and level
                // count.
                switch (basedOn.Tag) {
                    // Delegates anchor resolution to ResolveTokenAnchor with the requested level.
                    case 1: {
                            FSharpFunc<Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>> clo;
                            clo = new ResolveTokenAnchor(Token, indentLevel);
                            tuple4 = clo.Invoke(null);
                            break;
                        }
                    // Anchors to the owner of an enclosing initializer when the nearest expression
                    // ancestor is an initializer; otherwise it anchors to the end token of a
                    // statement-boundary ancestor. Unlike the list, member-access and fallback
                    // branches, this branch sets the flag to true, so the indent map's level is
                    // also added.
                    case 2: {
                            SyntaxNode parent = Token.Parent;
                            FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> findExpression = new FirstExpressionAncestor2();
                            FSharpOption<SyntaxNode> expressionOption;
                            if (parent != null) {
                                expressionOption = findExpression.Invoke(parent);
                            }
                            else {
                                expressionOption = null;
                            }
                            SyntaxNode expression = Operators.DefaultArg<SyntaxNode>(expressionOption, null);
                            InitializerExpressionSyntax initializer = expression as InitializerExpressionSyntax;
                            FSharpOption<SyntaxToken> initializerToken = null;
                            // The anchor comes from the initializer's parent through
                            // InitializerFirstToken; a parentless initializer leaves it null.
                            if (initializer != null) {
                                SyntaxNode initializerParent = initializer.Parent;
                                FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> getInitializerToken = new InitializerFirstToken();
                                if (initializerParent != null) {
                                    initializerToken = getInitializerToken.Invoke(initializerParent);
                                }
                            }
                            FSharpOption<SyntaxToken> anchorToken;
                            // Re-wrapping the initializer's token keeps the anchor as Some. The
                            // statement-boundary search runs only when that lookup yields nothing.
                            if (initializerToken != null) {
                                anchorToken = FSharpOption<SyntaxToken>.Some(initializerToken.Value);
                            }
                            else {
                                // The boundary test uses the first function of context.Service.
                                // AttributeEndToken maps the found node to its anchor token, and a
                                // miss stays None.
                                anchorToken = OptionModule.Map<SyntaxNode, SyntaxToken>(new AttributeEndToken(), SeqModule.TryFind<SyntaxNode>(new IsStatementBoundary(syntaxNodeFind), Token.Parent.AncestorsAndSelf(true)));
                            }
                            tuple4 = new Tuple<FSharpOption<SyntaxToken>, bool, int>(anchorToken, true, indentLevel);
                            break;
                        }
                    // Delegates to TokenAnchorResolver, which also receives the whole service
                    // pair.
                    case 3: {
                            FSharpFunc<Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>> clo;
                            clo = new TokenAnchorResolver(Token, indentLevel, service);
                            tuple4 = clo.Invoke(null);
                            break;
                        }
                    // Anchors to the first element of the surrounding list. The count in this
                    // triple comes from the finder's Kind.
                    case 4: {
                            FSharpFunc<Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>> clo;
                            clo = new FirstListElementFinder(Token, indentLevel);
                            tuple4 = clo.Invoke(null);
                            break;
                        }
                    // Anchors to the dot of the innermost access in a fluent chain, but only when
                    // Token's parent has kind SimpleMemberAccessExpression. Other parents,
                    // including pointer access such as p->x, leave the anchor as None and the
                    // column at 0.
                    case 5: {
                            SyntaxNode parent = Token.Parent;
                            MemberAccessExpressionSyntax memberAccess = null;
                            if (parent != null && parent.Kind() == SyntaxKind.SimpleMemberAccessExpression) {
                                memberAccess = parent as MemberAccessExpressionSyntax;
                            }
                            FSharpFunc<MemberAccessExpressionSyntax, FSharpOption<SyntaxToken>> getOperatorToken = new BottomOperatorTokenSelector2();
                            FSharpOption<SyntaxToken> operatorToken;
                            if (memberAccess != null) {
                                operatorToken = getOperatorToken.Invoke(memberAccess);
                            }
                            else {
                                operatorToken = null;
                            }
                            tuple4 = new Tuple<FSharpOption<SyntaxToken>, bool, int>(operatorToken, false, indentLevel);
                            break;
                        }
                    // Fallback: anchors to the first token that TopExpressionFirstToken returns
                    // for the expression FirstExpressionAncestor finds from Token's parent.
                    default: {
                            SyntaxNode parent = Token.Parent;
                            FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> findExpression = new FirstExpressionAncestor();
                            FSharpOption<SyntaxNode> expressionOption;
                            if (parent != null) {
                                expressionOption = findExpression.Invoke(parent);
                            }
                            else {
                                expressionOption = null;
                            }
                            SyntaxNode expression = Operators.DefaultArg<SyntaxNode>(expressionOption, null);
                            FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> getFirstToken = new TopExpressionFirstToken();
                            FSharpOption<SyntaxToken> firstToken;
                            if (expression != null) {
                                firstToken = getFirstToken.Invoke(expression);
                            }
                            else {
                                firstToken = null;
                            }
                            tuple4 = new Tuple<FSharpOption<SyntaxToken>, bool, int>(firstToken, false, indentLevel);
                            break;
                        }
                }
                Tuple<FSharpOption<SyntaxToken>, bool, int> tuple5 = tuple4;
                FSharpOption<SyntaxToken> pointToken = tuple5.Item1;
                bool withSpace = tuple5.Item2;
                int accIndent = tuple5.Item3;
                // GetTag is 1 for Some and 0 for None (null), so a missing anchor measures from
                // column 0.
                int col = FSharpOption<SyntaxToken>.GetTag(pointToken) == 1 ? context.GetTokenColumn(pointToken.Value) : 0;
                // The indent map's level for Token.Parent is added only when the branch set the
                // flag and the count is non-zero. A count of zero adds nothing beyond the anchor
                // column.
                int indentation = accIndent == 0 ? 0 : withSpace ? context.IndentMap.GetIndent.Invoke(Token.Parent) : 0;
                SyntaxKind tok = SyntaxKind.WhitespaceTrivia;
                DevExpress.CodeAnalysis.Workspaces.Formatting.ILanguageTabSettings tabSet = tabSettings;
                int startCol = col;
                int acc = accIndent + indentation;
                // Example with IndentationSize 4: an anchor at column 8 with count 1 and no map
                // level gives 8 + 4*1 = 12. With the flag set and a map level of 2, it gives 8 +
                // 4*(1+2) = 20. The tab settings turn that column into the indentation text.
                string text = tabSet.GetIndentationString(startCol + tabSettings.IndentationSize * acc);
                return SyntaxFactory.SyntaxTrivia(tok, text);
            }
        }

        [Serializable]
        internal sealed partial class TriviaFormatterFunc : FSharpFunc<Tuple<UserTrivia, SyntaxToken>, FSharpOption<SyntaxTrivia>> {
            /// <summary>
            /// Formatting state captured at construction for use by this function.
            /// </summary>
            public FormattingContext context;
            internal TriviaFormatterFunc(FormattingContext context) {
                this.context = context;
            }
        }
    }
}
