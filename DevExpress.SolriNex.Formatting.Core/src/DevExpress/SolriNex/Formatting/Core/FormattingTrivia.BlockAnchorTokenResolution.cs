/*
 * Finds, for a token, the first token of the statement or construct it belongs to by climbing the
 * Roslyn syntax tree. TriviaContext drives the search. It looks up the enclosing node, then hands
 * a block to BlockAnchorToken, climbs an if statement's else-if chain through
 * TopIfStatementFinder, IfStatementMapper and ElseChainTopFinder, and otherwise takes the nearest
 * statement ancestor. The small function objects share no state beyond what their constructors
 * capture, and every result is an F# option where null stands for None. Expression and initializer
 * finders run the same nearest-ancestor search for other node kinds.
 */
namespace DevExpress.SolriNex.Formatting.Core
{
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp.Syntax;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public static partial class FormattingTrivia
    {
        internal sealed partial class BlockAnchorToken : FSharpFunc<Unit, FSharpOption<SyntaxToken>>
        {
            /// <summary>
            /// Chooses the node that owns this block. Lambdas and the loop-like statements (for,
            /// foreach, using, lock, while, do, fixed, checked) own it directly. A block under an
            /// if, or under an else of an if, goes to the if-chain helpers with that if passed as
            /// both start and fallback. Any other parent, or an else whose parent is not an if,
            /// leaves statement as None.
            /// </summary>
            public override FSharpOption<SyntaxToken> Invoke(Unit unitVar)
            {
                FSharpOption<SyntaxNode> statement;
                SyntaxNode parent = block.Parent;
                if (parent is SimpleLambdaExpressionSyntax || parent is ParenthesizedLambdaExpressionSyntax)
                {
                    statement = FSharpOption<SyntaxNode>.Some(parent);
                }
                else
                {
                    IfStatementSyntax ifStatementSyntax = parent as IfStatementSyntax;
                    if (ifStatementSyntax != null)
                    {
                        FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner = new ElseChainTopIfFinder();
                        statement = FSharpOption<SyntaxNode>.Some(FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast<IfStatementSyntax>(new IfStatementTopMapper(getTopIfStatementInner), ifStatementSyntax, ifStatementSyntax));
                    }
                    else
                    {
                        ElseClauseSyntax elseClause = parent as ElseClauseSyntax;
                        if (elseClause != null)
                        {
                            IfStatementSyntax outerIf = elseClause.Parent as IfStatementSyntax;
                            if (outerIf != null)
                            {
                                FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner = new ElseChainTopIfFinderCopy();
                                statement = FSharpOption<SyntaxNode>.Some(FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast<IfStatementSyntax>(new ElseIfTopMapper(getTopIfStatementInner), outerIf, outerIf));
                            }
                            else
                            {
                                statement = null;
                            }
                        }
                        else if (parent is ForStatementSyntax
                            || parent is ForEachStatementSyntax
                            || parent is UsingStatementSyntax
                            || parent is LockStatementSyntax
                            || parent is WhileStatementSyntax
                            || parent is DoStatementSyntax
                            || parent is FixedStatementSyntax
                            || parent is CheckedStatementSyntax)
                        {
                            statement = FSharpOption<SyntaxNode>.Some(parent);
                        }
                        else
                        {
                            statement = null;
                        }
                    }
                }
                // None is null here. This is the case with no owning statement, such as a method
                // body or a bare nested block, so the block's opening brace is the anchor.
                if (statement == null)
                {
                    // The four false arguments skip zero-width tokens, skipped tokens, directives
                    // and documentation comments when taking the first token.
                    return FSharpOption<SyntaxToken>.Some(block.GetFirstToken(false, false, false, false));
                }
                SyntaxNode owner = statement.Value;
                FSharpFunc<SyntaxNode, bool> isTarget = new IsAncestorTarget();
                // Walks upward from the owner, crossing out of structured trivia, and maps the
                // first node the filter accepts to a token. If no node matches, TryFind gives None
                // and Map keeps it None.
                return OptionModule.Map<SyntaxNode, SyntaxToken>(new AttributeEndTokenLocator(), SeqModule.TryFind<SyntaxNode>(new AncestorTargetFilter(isTarget), owner.AncestorsAndSelf(true)));
            }
        }

        /// <summary>
        /// Two-argument closure that climbs an else-if chain to its outermost if. stmt is the node
        /// under test and result is the last if already confirmed. Applied to one argument, it
        /// yields a partial application that TopIfStatementFinder wraps.
        /// </summary>
        [Serializable]
        internal sealed class ElseChainTopFinder : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax>
        {
            [DebuggerNonUserCode]
            internal ElseChainTopFinder()
            {
            }

            /// <summary>
            /// Trace for if (a) {} else if (b) {} else if (c) {}, starting at the c if. Its parent
            /// is an else whose parent is the b if, so result becomes c and stmt becomes b. The b
            /// if sits in the else of a, so stmt becomes the a if. The a if's parent is not an
            /// else, so a is returned.
            /// </summary>
            public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result)
            {
                while (true)
                {
                    IfStatementSyntax ifSyntax = stmt as IfStatementSyntax;
                    // Reached when an else clause's parent is not an if, or when the first call
                    // passes a non-if. The last if seen, or the caller's fallback, is returned.
                    if (ifSyntax == null)
                    {
                        return result;
                    }
                    ElseClauseSyntax elseClause = ifSyntax.Parent as ElseClauseSyntax;
                    if (elseClause == null)
                    {
                        return ifSyntax;
                    }
                    // A loop instead of recursion, so long else-if chains do not grow the stack.
                    result = ifSyntax;
                    stmt = elseClause.Parent;
                }
            }
        }

        /// <summary>
        /// Adapts the partially applied chain finder to a one-argument function. The second
        /// argument supplied by InvokeFast reaches Inner as the fallback result.
        /// </summary>
        [Serializable]
        internal sealed class IfStatementMapper : FSharpFunc<IfStatementSyntax, IfStatementSyntax>
        {
            /// <summary>
            /// The chain finder already applied to its starting node, waiting for the fallback if.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IfStatementSyntax, IfStatementSyntax> Inner;

            [DebuggerNonUserCode]
            internal IfStatementMapper(FSharpFunc<IfStatementSyntax, IfStatementSyntax> inner)
            {
                this.Inner = inner;
            }

            public override IfStatementSyntax Invoke(IfStatementSyntax ifStatement)
            {
                return this.Inner.Invoke(ifStatement);
            }
        }

        /// <summary>
        /// Curried form of the chain search: the first argument is the starting if and the second
        /// is the fallback. InvokeFast with two arguments applies them in turn, so passing the same
        /// if twice returns the outermost if of its chain.
        /// </summary>
        [Serializable]
        internal sealed class TopIfStatementFinder : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;

            [DebuggerNonUserCode]
            internal TopIfStatementFinder(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner)
            {
                this.getTopIfStatementInner = getTopIfStatementInner;
            }

            public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax ifStatement)
            {
                // Applying the two-argument finder to one argument produces its partial
                // application, with the if widened to SyntaxNode.
                FSharpFunc<IfStatementSyntax, IfStatementSyntax> inner = this.getTopIfStatementInner.Invoke(ifStatement);
                return new IfStatementMapper(inner);
            }
        }

        /// <summary>
        /// Wraps the node's first real token in Some. The node must not be null, which
        /// TriviaContext checks before calling.
        /// </summary>
        [Serializable]
        internal sealed class FirstTokenOfNode : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>>
        {
            [DebuggerNonUserCode]
            internal FirstTokenOfNode()
            {
            }

            public override FSharpOption<SyntaxToken> Invoke(SyntaxNode node)
            {
                return FSharpOption<SyntaxToken>.Some(node.GetFirstToken(false, false, false, false));
            }
        }

        /// <summary>
        /// Statement test, passed to LINQ as a delegate by StatementAncestorFinder.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class IsStatementNode2
        {
            public IsStatementNode2()
            {
            }

            internal bool Invoke(SyntaxNode n)
            {
                return n is StatementSyntax;
            }
        }

        [Serializable]
        internal sealed class StatementAncestorFinder : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>
        {
            [DebuggerNonUserCode]
            internal StatementAncestorFinder()
            {
            }

            public override FSharpOption<SyntaxNode> Invoke(SyntaxNode node)
            {
                // Returns Some even when no statement is found, because FirstOrDefault then puts
                // null inside Some. Callers unwrap it with DefaultArg and test for null. The
                // search includes node itself, so a parent that is already a statement is the
                // answer.
                return FSharpOption<SyntaxNode>.Some(node.AncestorsAndSelf(true).FirstOrDefault<SyntaxNode>(new Func<SyntaxNode, bool>(new IsStatementNode2().Invoke)));
            }
        }

        /// <summary>
        /// Same first-token wrapper, used on the nearest-statement branch of TriviaContext.
        /// </summary>
        [Serializable]
        internal sealed class NodeFirstToken : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>>
        {
            [DebuggerNonUserCode]
            internal NodeFirstToken()
            {
            }

            public override FSharpOption<SyntaxToken> Invoke(SyntaxNode node)
            {
                return FSharpOption<SyntaxToken>.Some(node.GetFirstToken(false, false, false, false));
            }
        }

        /// <summary>
        /// Computes on demand, for token, a tuple of the anchor token option, a constant true flag
        /// and the kind passed in.
        /// </summary>
        [Serializable]
        internal sealed class TriviaContext : FSharpFunc<Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>>
        {
            /// <summary>
            /// The token whose anchor is wanted. Its parent is where every search starts.
            /// </summary>
            public SyntaxToken token;
            /// <summary>
            /// Not read by the search; copied unchanged into the third tuple item.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Kind;

            [DebuggerNonUserCode]
            internal TriviaContext(SyntaxToken token, int kind)
            {
                this.token = token;
                this.Kind = kind;
            }

            public override Tuple<FSharpOption<SyntaxToken>, bool, int> Invoke(Unit unitVar)
            {
                SyntaxNode parent = this.token.Parent;
                FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> tryFindStatement = new FindEnclosingStatement();
                // A token without a parent skips the statement search, and every later branch that
                // starts from the parent then gives None.
                FSharpOption<SyntaxNode> option = (parent != null) ? tryFindStatement.Invoke(parent) : null;
                // DefaultArg turns None, or Some holding null, into a plain null for the checks
                // below.
                SyntaxNode item = Operators.DefaultArg<SyntaxNode>(option, null);
                FSharpOption<SyntaxToken> anchor;
                // F# generic equality against null, true when no enclosing node was found.
                if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<SyntaxNode>(item, null))
                {
                    FSharpFunc<SyntaxNode, bool> predicate = new NeverMatch();
                    // Falls back to an ancestor search from the token's parent with the given
                    // predicate. The anchor stays None if nothing matches or the parent is null.
                    anchor = (parent != null) ? OptionModule.Map<SyntaxNode, SyntaxToken>(new TokenSelector(), SeqModule.TryFind<SyntaxNode>(new MatchingAncestorFilter(predicate), parent.AncestorsAndSelf(true))) : null;
                }
                else
                {
                    BlockSyntax blockSyntax = item as BlockSyntax;
                    if (blockSyntax != null)
                    {
                        // BlockAnchorToken anchors at the statement or lambda that owns the block,
                        // or at the block's own first token.
                        FSharpFunc<Unit, FSharpOption<SyntaxToken>> getFirstTokenFromBlock = new BlockAnchorToken(blockSyntax);
                        anchor = getFirstTokenFromBlock.Invoke(null);
                    }
                    else
                    {
                        IfStatementSyntax ifStatementSyntax = item as IfStatementSyntax;
                        FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> tryGetFirstToken;
                        if (ifStatementSyntax != null)
                        {
                            FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner = new ElseChainTopFinder();
                            // The same if serves as start and fallback. For an if reached through
                            // two else-if links, this resolves to the first if of the chain, whose
                            // first token is the if keyword.
                            IfStatementSyntax topIfStatement = FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast<IfStatementSyntax>(new TopIfStatementFinder(getTopIfStatementInner), ifStatementSyntax, ifStatementSyntax);
                            tryGetFirstToken = new FirstTokenOfNode();
                            anchor = (topIfStatement != null) ? tryGetFirstToken.Invoke(topIfStatement) : null;
                        }
                        else
                        {
                            // The search restarts from the token's parent, not from item, and
                            // stops at the first StatementSyntax at or above it.
                            SyntaxNode tokenParent = this.token.Parent;
                            FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> tryFindSpecializedTopAncestor = new StatementAncestorFinder();
                            FSharpOption<SyntaxNode> nullableAncestor = (tokenParent != null) ? tryFindSpecializedTopAncestor.Invoke(tokenParent) : null;
                            SyntaxNode ancestor = Operators.DefaultArg<SyntaxNode>(nullableAncestor, null);
                            tryGetFirstToken = new NodeFirstToken();
                            anchor = (ancestor != null) ? tryGetFirstToken.Invoke(ancestor) : null;
                        }
                    }
                }
                // The flag is true on every path. The anchor may be None when no suitable ancestor
                // exists.
                return new Tuple<FSharpOption<SyntaxToken>, bool, int>(anchor, true, this.Kind);
            }
        }

        /// <summary>
        /// Expression test, passed to LINQ as a delegate by ExpressionAncestorFinder.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class IsExpressionNode2
        {
            public IsExpressionNode2()
            {
            }

            internal bool Invoke(SyntaxNode n)
            {
                return n is ExpressionSyntax;
            }
        }

        [Serializable]
        internal sealed class ExpressionAncestorFinder : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>
        {
            [DebuggerNonUserCode]
            internal ExpressionAncestorFinder()
            {
            }

            public override FSharpOption<SyntaxNode> Invoke(SyntaxNode node)
            {
                // Like the statement search, this yields Some(null) when no expression encloses
                // node, so callers must check the wrapped node.
                return FSharpOption<SyntaxNode>.Some(node.AncestorsAndSelf(true).FirstOrDefault<SyntaxNode>(new Func<SyntaxNode, bool>(new IsExpressionNode2().Invoke)));
            }
        }

        /// <summary>
        /// Matches object, collection, array and complex-element initializer braces, which Roslyn
        /// all represents as InitializerExpressionSyntax.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class IsInitializerNode
        {
            public IsInitializerNode()
            {
            }

            internal bool Invoke(SyntaxNode n)
            {
                return n is InitializerExpressionSyntax;
            }
        }

        /// <summary>
        /// Ignores its argument and always returns the first token of the node captured at
        /// construction.
        /// </summary>
        [Serializable]
        internal sealed class CapturedNodeFirstToken : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxNode node;

            [DebuggerNonUserCode]
            internal CapturedNodeFirstToken(SyntaxNode node)
            {
                this.node = node;
            }

            public override FSharpOption<SyntaxToken> Invoke(SyntaxNode ancestor)
            {
                return FSharpOption<SyntaxToken>.Some(this.node.GetFirstToken(false, false, false, false));
            }
        }

        [Serializable]
        internal sealed class InitializerTokenFinder : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>>
        {
            [DebuggerNonUserCode]
            internal InitializerTokenFinder()
            {
            }

            public override FSharpOption<SyntaxToken> Invoke(SyntaxNode node)
            {
                // Looks for the nearest initializer at or above node. If one exists, the result is
                // node's own first token, because the captured closure ignores the initializer it
                // is given. If none exists, the result is None (null).
                SyntaxNode initializer = node.AncestorsAndSelf(true).FirstOrDefault<SyntaxNode>(new Func<SyntaxNode, bool>(new IsInitializerNode().Invoke));
                FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> getFirstToken = new CapturedNodeFirstToken(node);
                if (initializer != null)
                {
                    return getFirstToken.Invoke(initializer);
                }
                return null;
            }
        }
    }
}
