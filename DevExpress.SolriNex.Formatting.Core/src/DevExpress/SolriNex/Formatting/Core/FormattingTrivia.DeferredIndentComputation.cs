/*
 * Builds indentation whitespace on demand for user indent trivia and lays out how pending trivia
 * is put back around a token. ComputeDeferredTrivia finds a base token for the Indent's
 * BasedOnKind and reads that token's column. It then adds whole indent steps and turns the total
 * into a whitespace trivia through the tab settings. For the member-access case,
 * BottomOperatorTokenFinder chains BottomMemberAccessCurried, BottomMemberAccessFinder3 and
 * OperatorTokenSelector3 to reach the dot of a member access further down an a.B().C() chain.
 * PendingTriviaThunk matches the head of the user trivia list and returns the new rest, users and
 * state lists. CommentLineMatcher holds the captured lists and trivia for a comment-line match.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using CSharpExtensions = Microsoft.CodeAnalysis.CSharp.CSharpExtensions;
using FunctionConvert = Microsoft.FSharp.Core.FuncConvert;
using Unchecked = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions;
namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        internal sealed partial class BottomMemberAccessFinder3 : OptimizedClosures.FSharpFunc<SyntaxNode, MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
        {
            /// <summary>
            /// Takes a candidate node and the best member access found so far. A member access
            /// whose target is an invocation, as in a.B().C, passes the search on to the member
            /// access inside that call. A member access whose target is anything else is itself the
            /// answer.
            /// </summary>
            public override MemberAccessExpressionSyntax Invoke(SyntaxNode expr, MemberAccessExpressionSyntax result)
            {
                MemberAccessExpressionSyntax memberAccessExpr = expr as MemberAccessExpressionSyntax;
                if (memberAccessExpr != null)
                {
                    MemberAccessExpressionSyntax memberAccessExpr2 = memberAccessExpr;
                    ExpressionSyntax objExpr = memberAccessExpr2.Expression;
                    InvocationExpressionSyntax invocationExpr = objExpr as InvocationExpressionSyntax;
                    if (invocationExpr != null)
                    {
                        InvocationExpressionSyntax invocationExpr2 = invocationExpr;
                        // BottomMemberAccessBinder2 receives this finder, the invocation's callee
                        // expression (a.B for a.B().C) and the current member access as the
                        // fallback result.
                        return FSharpFunc<ExpressionSyntax, MemberAccessExpressionSyntax>.InvokeFast<MemberAccessExpressionSyntax>(new BottomMemberAccessBinder2(this), invocationExpr2.Expression, memberAccessExpr2);
                    }
                    return memberAccessExpr2;
                }
                // Any node that is not a member access gives back the previous best result
                // unchanged, so the search stops at the last member access it saw.
                return result;
            }
        }
        /// <summary>
        /// Forwards each call to the wrapped one-argument function. This lets the partial
        /// application from BottomMemberAccessCurried be returned as a plain FSharpFunc.
        /// </summary>
        [Serializable]
        internal sealed class MemberAccessWrapper3 : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Function;
            [DebuggerNonUserCode]
            internal MemberAccessWrapper3(FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> clo1)
            {
                this.Function = clo1;
            }
            public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax arg10)
            {
                return Function.Invoke(arg10);
            }
        }
        /// <summary>
        /// Curried adapter over the two-argument finder. Invoking it with the first argument gives
        /// a function that still waits for the fallback result, so FSharpFunc.InvokeFast can supply
        /// both arguments in one call.
        /// </summary>
        [Serializable]
        internal sealed class BottomMemberAccessCurried : FSharpFunc<MemberAccessExpressionSyntax, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner;
            [DebuggerNonUserCode]
            internal BottomMemberAccessCurried(FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner)
            {
                this.getBottomMemberAccessExprInner = getBottomMemberAccessExprInner;
            }
            public override FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Invoke(MemberAccessExpressionSyntax arg00)
            {
                // The first argument goes in as a SyntaxNode. What comes back is the finder partly
                // applied to it.
                FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> arg10 = getBottomMemberAccessExprInner.Invoke(arg00);
                return new MemberAccessWrapper3(arg10);
            }
        }
        /// <summary>
        /// Wraps the dot (operator token) of the given member access in Some. The member access is
        /// never null here, because the caller checks it first.
        /// </summary>
        [Serializable]
        internal sealed class OperatorTokenSelector3 : FSharpFunc<MemberAccessExpressionSyntax, FSharpOption<SyntaxToken>>
        {
            [DebuggerNonUserCode]
            internal OperatorTokenSelector3()
            {
            }
            public override FSharpOption<SyntaxToken> Invoke(MemberAccessExpressionSyntax _arg2)
            {
                return FSharpOption<SyntaxToken>.Some(_arg2.OperatorToken);
            }
        }
        /// <summary>
        /// Maps a member access to the operator token of the member access found at the bottom of
        /// its call chain, or to None.
        /// </summary>
        [Serializable]
        internal sealed class BottomOperatorTokenFinder : FSharpFunc<MemberAccessExpressionSyntax, FSharpOption<SyntaxToken>>
        {
            [DebuggerNonUserCode]
            internal BottomOperatorTokenFinder()
            {
            }
            public override FSharpOption<SyntaxToken> Invoke(MemberAccessExpressionSyntax _arg1)
            {
                MemberAccessExpressionSyntax topParent;
                FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> fun1 = new BottomMemberAccessFinder3();
                // The same member access is both the starting node and the default result. When
                // its target is not an invocation, the answer is the member access itself.
                topParent = FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>.InvokeFast<MemberAccessExpressionSyntax>(new BottomMemberAccessCurried(fun1), _arg1, _arg1);
                FSharpFunc<MemberAccessExpressionSyntax, FSharpOption<SyntaxToken>> fun2 = new OperatorTokenSelector3();
                if (topParent != null)
                {
                    return fun2.Invoke(topParent);
                }
                // A null FSharpOption is F#'s None, so with no member access the caller gets no
                // base token and falls back to column 0.
                return null;
            }
        }
        /// <summary>
        /// Deferred builder for one indent trivia. It captures the formatting context, the token
        /// being indented and the user trivia. The whitespace is only computed when the thunk is
        /// invoked with unit.
        /// </summary>
        [Serializable]
        internal sealed class ComputeDeferredTrivia : FSharpFunc<Unit, SyntaxTrivia>
        {
            public FormattingContext context;
            public SyntaxToken token;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public UserTrivia _arg1;
            [DebuggerNonUserCode]
            internal ComputeDeferredTrivia(FormattingContext context, SyntaxToken token, UserTrivia _arg1)
            {
                this.context = context;
                this.token = token;
                this._arg1 = _arg1;
            }
            public override SyntaxTrivia Invoke(Unit unitVar)
            {
                // Precondition: _arg1 must be the Indent case of UserTrivia. Any other case makes
                // this cast throw InvalidCastException.
                UserTrivia.Indent indentArg = (UserTrivia.Indent)(object)_arg1;
                var tupledArg = indentArg.item;
                BasedOnKind basedOn = tupledArg.Item1;
                int indent = tupledArg.Item2;
                DevExpress.CodeAnalysis.Workspaces.Formatting.ILanguageTabSettings tabSettings = context.TabSettings;
                var tupledArg2 = context.Service;
                // Only the first item of the service tuple is read here. It is used in case 2 to
                // skip trivial parents while searching for a statement.
                FSharpFunc<SyntaxNode, bool> isTrivialParent = tupledArg2.Item1;
                Tuple<FSharpOption<SyntaxToken>, bool, int> baseInfo;
                // Each branch yields a tuple of the base token (or None), a flag that lets the
                // IndentMap indent be added, and the number of indent steps. The flag is true only
                // in case 2 here; cases 1, 3 and 4 take it from their resolver.
                switch (basedOn.Tag)
                {
                    // Unknown tags fall into this branch. Its base is the first token of the
                    // expression found above the token's parent, and the IndentMap indent is not
                    // added.
                    case 0:
                    default:
                    {
                        SyntaxNode syntaxNode = token.Parent;
                        FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> findTopExpression = new SyntaxUtils.ExpressionParentFinder();
                        // DefaultArg turns None into a null node, and a null node in turn gives a
                        // None base token.
                        SyntaxNode node = Operators.DefaultArg<SyntaxNode>((syntaxNode != null) ? findTopExpression.Invoke(syntaxNode) : null, (SyntaxNode)null);
                        FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> getFirstToken = new SyntaxUtils.ExpressionNodeToToken();
                        FSharpOption<SyntaxToken> opToken = (node != null) ? getFirstToken.Invoke(node) : null;
                        baseInfo = new Tuple<FSharpOption<SyntaxToken>, bool, int>(opToken, false, indent);
                        break;
                    }
                    // TokenLocator works out the base token and the flag from the token and the
                    // indent count alone.
                    case 1:
                    {
                        FSharpFunc<Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>> locateToken = new TokenLocator(token, indent);
                        baseInfo = locateToken.Invoke((Unit)null);
                        break;
                    }
                    // Indent based on the enclosing initializer or statement. This branch always
                    // sets the flag, so a nonzero indent also adds the IndentMap indent of the
                    // token's parent.
                    case 2:
                    {
                        SyntaxNode syntaxNode = token.Parent;
                        FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> findExpression = new ExpressionAncestorFinder2();
                        SyntaxNode parent = Operators.DefaultArg<SyntaxNode>((syntaxNode != null) ? findExpression.Invoke(syntaxNode) : null, (SyntaxNode)null);
                        FSharpOption<SyntaxToken> maybeOpenBrace;
                        InitializerExpressionSyntax initExpr = parent as InitializerExpressionSyntax;
                        // Only an initializer expression ancestor leads to a brace token.
                        // InitializerFirstToken2 reads it from the initializer's parent, not from
                        // the initializer itself.
                        if (initExpr == null)
                        {
                            maybeOpenBrace = null;
                        }
                        else
                        {
                            syntaxNode = initExpr.Parent;
                            FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> getInitializerToken = new InitializerFirstToken2();
                            maybeOpenBrace = ((syntaxNode != null) ? getInitializerToken.Invoke(syntaxNode) : null);
                        }
                        FSharpOption<SyntaxToken> opToken;
                        if (maybeOpenBrace != null)
                        {
                            SyntaxToken value = maybeOpenBrace.Value;
                            opToken = FSharpOption<SyntaxToken>.Some(value);
                        }
                        else
                        {
                            // Without an initializer token, the base is the nearest
                            // ancestor-or-self that passes StatementDescendantTest. The token used
                            // is the one after its attributes, so attribute lists do not set the
                            // column.
                            syntaxNode = token.Parent;
                            FSharpFunc<SyntaxNode, SyntaxToken> getTokenAfterAttributes = new TokenAfterAttributes();
                            FSharpFunc<SyntaxNode, bool> isStatement = new StatementDescendantTest(isTrivialParent);
                            opToken = OptionModule.Map<SyntaxNode, SyntaxToken>(getTokenAfterAttributes, SeqModule.TryFind<SyntaxNode>(isStatement, syntaxNode.AncestorsAndSelf()));
                        }
                        baseInfo = new Tuple<FSharpOption<SyntaxToken>, bool, int>(opToken, true, indent);
                        break;
                    }
                    // SpacingTokenResolver is the only resolver that also receives the service
                    // tuple.
                    case 3:
                    {
                        FSharpFunc<Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>> resolveToken = new SpacingTokenResolver(token, indent, tupledArg2);
                        baseInfo = resolveToken.Invoke((Unit)null);
                        break;
                    }
                    // Bases the indent on the first element of a list, through
                    // FirstListElementTokenResolver.
                    case 4:
                    {
                        FSharpFunc<Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>> resolveToken = new FirstListElementTokenResolver(token, indent);
                        baseInfo = resolveToken.Invoke((Unit)null);
                        break;
                    }
                    // Aligns with a dot lower in a call chain. This applies only when the token's
                    // parent is a simple member access; any other parent gives no base token.
                    case 5:
                        {
                            SyntaxNode syntaxNode = token.Parent;
                            MemberAccessExpressionSyntax node;
                            if (syntaxNode == null)
                            {
                                node = null;
                            }
                            else
                            {
                                // The kind check excludes other member access forms, such as
                                // pointer member access, before the type test.
                                if (CSharpExtensions.Kind(syntaxNode) == SyntaxKind.SimpleMemberAccessExpression)
                                {
                                    object node2 = syntaxNode;
                                    node = ((!Unchecked.TypeTestGeneric<MemberAccessExpressionSyntax>(node2)) ? null : ((MemberAccessExpressionSyntax)node2));
                                }
                                else
                                {
                                    node = null;
                                }
                            }
                            FSharpFunc<MemberAccessExpressionSyntax, FSharpOption<SyntaxToken>> findOperatorToken = new BottomOperatorTokenFinder();
                            FSharpOption<SyntaxToken> opToken = (node != null) ? findOperatorToken.Invoke(node) : null;
                            baseInfo = new Tuple<FSharpOption<SyntaxToken>, bool, int>(opToken, false, indent);
                            break;
                        }
                }
                Tuple<FSharpOption<SyntaxToken>, bool, int> tupledArg3 = baseInfo;
                FSharpOption<SyntaxToken> baseToken = tupledArg3.Item1;
                bool opIsIndentInitList = tupledArg3.Item2;
                int opIndent = tupledArg3.Item3;
                // With no base token the indent is measured from column 0, so only the indent
                // steps count.
                int baseCol = (baseToken != null) ? context.GetTokenColumn(baseToken.Value) : 0;
                int userIndent;
                // The per-node indent from IndentMap is added only when the branch asked for it
                // and the indent count is nonzero. An Indent of 0 therefore keeps exactly the base
                // column.
                if (opIndent != 0 && opIsIndentInitList)
                {
                    userIndent = context.IndentMap.GetIndent.Invoke(token.Parent);
                }
                else
                {
                    userIndent = 0;
                }
                int indentVal = userIndent;
                // Width is the base column plus IndentationSize times the total steps. For
                // example, base column 8, size 4, opIndent 1 and userIndent 2 give 8 + 4 × 3 = 20,
                // which the tab settings turn into an indentation string.
                return SyntaxFactory.SyntaxTrivia(SyntaxKind.WhitespaceTrivia, tabSettings.GetIndentationString(baseCol + tabSettings.IndentationSize * (opIndent + indentVal)));
            }
        }
        /// <summary>
        /// Decides where the captured eol and ws trivia go, given the user trivia still pending.
        /// Every path returns Some(rest, users, state), and trivia are prepended to state, so its
        /// head holds the latest item.
        /// </summary>
        [Serializable]
        internal sealed class PendingTriviaThunk : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>
        {
            public FSharpList<SyntaxTrivia> state;
            public FSharpList<SyntaxTrivia> users;
            public SyntaxTrivia ws;
            public FSharpList<SyntaxTrivia> rest;
            public SyntaxTrivia eol;
            [DebuggerNonUserCode]
            internal PendingTriviaThunk(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, SyntaxTrivia ws, FSharpList<SyntaxTrivia> rest, SyntaxTrivia eol)
            {
                this.state = state;
                this.users = users;
                this.ws = ws;
                this.rest = rest;
                this.eol = eol;
            }
            public override FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar)
            {
                // TailOrNull is non-null only for a non-empty F# list, so each pattern below first
                // checks that users has a head.
                if (users.TailOrNull != null)
                {
                    FSharpList<SyntaxTrivia> tl = users;
                    // Needs at least two items, so the end-of-line and whitespace pair can be
                    // matched before the single end-of-line case.
                    if (tl.TailOrNull.TailOrNull != null)
                    {
                        FSharpList<SyntaxTrivia> tl2 = tl.TailOrNull;
                        SyntaxTrivia hd2 = tl2.HeadOrDefault;
                        SyntaxTrivia hd = tl.HeadOrDefault;
                        if (CSharpExtensions.Kind(hd) == SyntaxKind.EndOfLineTrivia && CSharpExtensions.Kind(hd2) == SyntaxKind.WhitespaceTrivia)
                        {
                            FSharpList<SyntaxTrivia> rest2 = tl2.TailOrNull;
                            // For users of [EOL, WS, x], the pair is dropped, users becomes [x],
                            // and the captured ws and eol go onto state in place of the user's
                            // own.
                            return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, rest2, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state))));
                        }
                    }
                }

                // Reached only when the head end-of-line is not followed by whitespace. The user's
                // end-of-line goes onto state, and ws is put back at the front of rest for later
                // use.
                if (users.TailOrNull != null)
                {
                    FSharpList<SyntaxTrivia> tl3 = users;
                    SyntaxTrivia endOfLine = tl3.HeadOrDefault;
                    if (CSharpExtensions.Kind(endOfLine) == SyntaxKind.EndOfLineTrivia)
                    {
                        FSharpList<SyntaxTrivia> newState = tl3.TailOrNull;
                        return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(ws, rest), newState, FSharpList<SyntaxTrivia>.Cons(endOfLine, state)));
                    }
                }

                // A leading user whitespace is dropped and replaced by the captured ws. The
                // captured eol also goes onto state ahead of it.
                if (users.TailOrNull != null)
                {
                    FSharpList<SyntaxTrivia> tl4 = users;
                    SyntaxTrivia whitespace = tl4.HeadOrDefault;
                    if (CSharpExtensions.Kind(whitespace) == SyntaxKind.WhitespaceTrivia)
                    {
                        FSharpList<SyntaxTrivia> newState = tl4.TailOrNull;
                        return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, newState, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state))));
                    }
                }

                // Any other head, or an empty users list, leaves users untouched and pushes ws and
                // eol onto state.
                return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, users, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state))));
            }
        }
        [Serializable]
        internal sealed partial class CommentLineMatcher : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>
        {
            /// <summary>
            /// Match inputs captured for a comment line: the state and users lists, a user-indent
            /// thunk, the whitespace and the remaining trivia.
            /// </summary>
            public FSharpList<SyntaxTrivia> state;
            public FSharpList<SyntaxTrivia> users;
            public FSharpFunc<Unit, FSharpOption<SyntaxTrivia>> userInd;
            public SyntaxTrivia ws;
            public FSharpList<SyntaxTrivia> rest;
            public SyntaxTrivia SecondEol;
            public SyntaxTrivia FirstEol;
            public SyntaxTrivia Comment;
            public FSharpList<SyntaxTrivia> all;
            /// <summary>
            /// The parameters come in the order eol2, eol1, cmt and are stored as SecondEol,
            /// FirstEol and Comment. Callers must pass the second end-of-line first.
            /// </summary>
            [DebuggerNonUserCode]
            internal CommentLineMatcher(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, FSharpFunc<Unit, FSharpOption<SyntaxTrivia>> userInd, SyntaxTrivia ws, FSharpList<SyntaxTrivia> rest, SyntaxTrivia eol2, SyntaxTrivia eol1, SyntaxTrivia cmt, FSharpList<SyntaxTrivia> all)
            {
                this.state = state;
                this.users = users;
                this.userInd = userInd;
                this.ws = ws;
                this.rest = rest;
                this.SecondEol = eol2;
                this.FirstEol = eol1;
                this.Comment = cmt;
                this.all = all;
            }
        }
    }
}
