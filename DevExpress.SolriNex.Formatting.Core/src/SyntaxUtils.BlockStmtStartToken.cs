/*
 * Finds, for a C# block, the syntax token where the construct that owns the block starts, using F#
 * function objects over the Roslyn syntax tree. BlockStmtStartTokenProvider looks at the block's
 * parent. For lambdas, if/else, loops, using, lock, fixed and checked, it climbs from that owner
 * with BoundaryNodeTest to the nearest enclosing statement, member, accessor, local function or
 * initializer assignment. For any other parent it falls back to the block's own first token. The
 * if-related closures walk an else-if chain to its outermost if, and the smaller selectors map a
 * node to its first token, its nearest statement or its declaring owner.
 */
using System;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class SyntaxUtils {
    internal sealed partial class BoundaryNodeTest : FSharpFunc<SyntaxNode, bool> {
        /// <summary>
        /// Decides whether an ancestor ends the upward search. Any statement except a bare block
        /// counts, as do member declarations, accessors and nodes the stored isLocalFunction
        /// accepts. Blocks are skipped so the search passes through them to the statement that owns
        /// them.
        /// </summary>
        public override bool Invoke(SyntaxNode node) {
            var nodeType = node.GetType();
            bool isStatement = nodeType == typeof(StatementSyntax) || nodeType.IsSubclassOf(typeof(StatementSyntax));
            if ((isStatement && nodeType != typeof(BlockSyntax))
                || node is MemberDeclarationSyntax
                || node is AccessorDeclarationSyntax
                || isLocalFunction.Invoke(node))
                return true;
            // A node with no parent here is a root that matched none of the kinds above, so it
            // cannot be an initializer assignment.
            var parent = node.Parent;
            if (parent == null)
                return false;
            // Matches a member assignment inside an object or collection initializer, such as X =
            // 1 in new C { X = 1 }, so a lambda body there is bounded by that assignment.
            return node is AssignmentExpressionSyntax && parent is InitializerExpressionSyntax;
        }
    }

    /// <summary>
    /// Computes the start token for one stored block when invoked with unit.
    /// </summary>
    [Serializable]
    internal sealed class BlockStmtStartTokenProvider : FSharpFunc<Unit, FSharpOption<SyntaxToken>> {
        public BlockSyntax block;

        internal BlockStmtStartTokenProvider(BlockSyntax block) {
            this.block = block;
        }

        public override FSharpOption<SyntaxToken> Invoke(Unit unitVar) {
            FSharpOption<SyntaxNode> nOpt;
            // Only these parent kinds select an owner. Any other parent, or a block with no
            // parent, leaves nOpt as None.
            switch (block.Parent) {
                case SimpleLambdaExpressionSyntax simpleLambda:
                    nOpt = FSharpOption<SyntaxNode>.Some(simpleLambda);
                    break;
                case ParenthesizedLambdaExpressionSyntax parenthesizedLambda:
                    nOpt = FSharpOption<SyntaxNode>.Some(parenthesizedLambda);
                    break;
                case IfStatementSyntax ifStmt: {
                    FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatement = new IfStatementInnerFunc();
                    // Resolves an if statement that owns the block through the if-chain closures
                    // before using it as the owner.
                    nOpt = FSharpOption<SyntaxNode>.Some(FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast<IfStatementSyntax>(new IfStatementTopSelector(getTopIfStatement), ifStmt, ifStmt));
                    break;
                }
                // An else block is resolved through the if statement that holds the else clause.
                // If that parent is not an if, the default branch applies.
                case ElseClauseSyntax elseClause when elseClause.Parent is IfStatementSyntax parentTernaryCondition: {
                    FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatement = new ElseIfStatementInnerFunc();
                    nOpt = FSharpOption<SyntaxNode>.Some(FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast<IfStatementSyntax>(new ElseIfStatementTopSelector(getTopIfStatement), parentTernaryCondition, parentTernaryCondition));
                    break;
                }
                case ForStatementSyntax forStmt:
                    nOpt = FSharpOption<SyntaxNode>.Some(forStmt);
                    break;
                case ForEachStatementSyntax forEachStmt:
                    nOpt = FSharpOption<SyntaxNode>.Some(forEachStmt);
                    break;
                case UsingStatementSyntax usingBlock:
                    nOpt = FSharpOption<SyntaxNode>.Some(usingBlock);
                    break;
                case LockStatementSyntax lockBlock:
                    nOpt = FSharpOption<SyntaxNode>.Some(lockBlock);
                    break;
                case WhileStatementSyntax whileStmt:
                    nOpt = FSharpOption<SyntaxNode>.Some(whileStmt);
                    break;
                case DoStatementSyntax doStmt:
                    nOpt = FSharpOption<SyntaxNode>.Some(doStmt);
                    break;
                case FixedStatementSyntax fixedStmt:
                    nOpt = FSharpOption<SyntaxNode>.Some(fixedStmt);
                    break;
                case CheckedStatementSyntax checkedStmt:
                    nOpt = FSharpOption<SyntaxNode>.Some(checkedStmt);
                    break;
                default:
                    nOpt = FSharpOption<SyntaxNode>.None;
                    break;
            }
            // An F# None is null at run time, so this case is the fallback path for parents that
            // were not matched.
            switch (nOpt) {
                case null:
                    // With no recognised owner, the block's own opening brace is the start token.
                    return FSharpOption<SyntaxToken>.Some(block.GetFirstToken());
                default:
                    var node = nOpt.Value;
                    FSharpFunc<SyntaxNode, bool> isLocalFunction = new LocalFunctionTest();
                    // Searches from the owner upward, including the owner itself. Loop-like
                    // statements match themselves at once. A lambda in an argument, such as
                    // list.ForEach(x => { }), climbs past the invocation to its expression
                    // statement.
                    var nodesOpt = SeqModule.TryFind<SyntaxNode>(new BoundaryNodeTest(isLocalFunction), node.AncestorsAndSelf());
                    // When no boundary ancestor exists, Option.map keeps None, so the whole result
                    // is None.
                    var scopeOpt = OptionModule.Map<SyntaxNode, SyntaxToken>(new LocalFunctionIdentGetter(), nodesOpt);
                    return scopeOpt;
            }
        }
    }

    [Serializable]
    internal sealed class IfStmtTokenSelector : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax> {
        internal IfStmtTokenSelector() {
        }

        /// <summary>
        /// Walks an else-if chain upward. For if (a) {} else if (b) {} else if (c) {}, starting at
        /// the if (c), it steps through each else clause to the if that holds it and returns if
        /// (a), the first one whose parent is not an else clause.
        /// </summary>
        public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result) {
            while (stmt is IfStatementSyntax ifStmt) {
                if (!(ifStmt.Parent is ElseClauseSyntax elseClause))
                    return ifStmt;
                result = ifStmt;
                stmt = elseClause.Parent;
            }
            // Reached only when stmt is not an if statement, in which case the caller's result
            // comes back unchanged.
            return result;
        }
    }

    [Serializable]
    internal sealed class IfStatementMapper : FSharpFunc<IfStatementSyntax, IfStatementSyntax> {
        public FSharpFunc<IfStatementSyntax, IfStatementSyntax> InnerFunction;

        internal IfStatementMapper(FSharpFunc<IfStatementSyntax, IfStatementSyntax> innerFunction) {
            this.InnerFunction = innerFunction;
        }

        /// <summary>
        /// Forwards directly to the wrapped function.
        /// </summary>
        public override IfStatementSyntax Invoke(IfStatementSyntax result) {
            return InnerFunction.Invoke(result);
        }
    }

    [Serializable]
    internal sealed class IfStmtTokenCombiner : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> {
        public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;

        internal IfStmtTokenCombiner(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner) {
            this.getTopIfStatementInner = getTopIfStatementInner;
        }

        /// <summary>
        /// Applies the curried inner function to stmt first and wraps the partially applied result
        /// so it can take the second argument later.
        /// </summary>
        public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax stmt) {
            var inner = getTopIfStatementInner.Invoke(stmt);
            return new IfStatementMapper(inner);
        }
    }

    [Serializable]
    internal sealed class IfStmtStartTokenSelector : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> {
        internal IfStmtStartTokenSelector() {
        }

        /// <summary>
        /// Always yields Some with the node's first token.
        /// </summary>
        public override FSharpOption<SyntaxToken> Invoke(SyntaxNode node) {
            return FSharpOption<SyntaxToken>.Some(node.GetFirstToken());
        }
    }

    [Serializable]
    internal sealed class IsStatementNode {
        public IsStatementNode() {
        }

        internal bool Invoke(SyntaxNode n) {
            return n is StatementSyntax;
        }
    }

    [Serializable]
    internal sealed class ParentStmtOwnerSelector : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
        internal ParentStmtOwnerSelector() {
        }

        /// <summary>
        /// Picks the nearest statement among the node and its ancestors, testing the node itself
        /// first.
        /// </summary>
        public override FSharpOption<SyntaxNode> Invoke(SyntaxNode node) {
            return FSharpOption<SyntaxNode>.Some(node.AncestorsAndSelf().FirstOrDefault(new IsStatementNode().Invoke));
        }
    }

    [Serializable]
    internal sealed class ParentStmtOwnerTokenSelector : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> {
        internal ParentStmtOwnerTokenSelector() {
        }

        /// <summary>
        /// Yields Some with the first token of the given node.
        /// </summary>
        public override FSharpOption<SyntaxToken> Invoke(SyntaxNode node) {
            return FSharpOption<SyntaxToken>.Some(node.GetFirstToken());
        }
    }

    [Serializable]
    internal sealed class DeclIdentifierLookupClosure : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
        public SyntaxToken token;
        public FSharpFunc<SyntaxNode, bool> isLocalFunction;

        internal DeclIdentifierLookupClosure(SyntaxToken token, FSharpFunc<SyntaxNode, bool> isLocalFunction) {
            this.token = token;
            this.isLocalFunction = isLocalFunction;
        }

        /// <summary>
        /// Maps an ancestor to the node that owns token. For public C() : base(1), a token equal to
        /// the colon gives the constructor declaration, while any other token, such as base, gives
        /// the initializer itself. Expressions, members, accessors and local functions map to
        /// themselves. Every other node returns null, which is None.
        /// </summary>
        public override FSharpOption<SyntaxNode> Invoke(SyntaxNode parent) {
            switch (parent) {
                case ConstructorInitializerSyntax ctrInit:
                    return FSharpOption<SyntaxNode>.Some(ctrInit.ColonToken.Equals(token) ? ctrInit.Parent : ctrInit);
                case ExpressionSyntax ex:
                    return FSharpOption<SyntaxNode>.Some(ex);
                case MemberDeclarationSyntax mb:
                    return FSharpOption<SyntaxNode>.Some(mb);
                case AccessorDeclarationSyntax accDecl:
                    return FSharpOption<SyntaxNode>.Some(accDecl);
                default:
                    var localDecl = isLocalFunction.Invoke(parent);
                    return localDecl ? FSharpOption<SyntaxNode>.Some(parent) : null;
            }
        }
    }

    [Serializable]
    internal sealed class DeclIdentifierPickSelector : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
        public FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> predicate;

        internal DeclIdentifierPickSelector(FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> predicate) {
            this.predicate = predicate;
        }

        /// <summary>
        /// Forwards each node to the stored predicate unchanged.
        /// </summary>
        public override FSharpOption<SyntaxNode> Invoke(SyntaxNode parent) {
            return predicate.Invoke(parent);
        }
    }

    [Serializable]
    internal sealed partial class LocalFunctionIdentifierProvider : FSharpFunc<Unit, FSharpOption<SyntaxToken>> {
        /// <summary>
        /// Both fields are set only by the constructor.
        /// </summary>
        public FSharpFunc<SyntaxNode, SyntaxToken> getLocalFunctionIdent;
        public SyntaxNode parentNode;

        internal LocalFunctionIdentifierProvider(FSharpFunc<SyntaxNode, SyntaxToken> getLocalFunctionIdent, SyntaxNode parentNode) {
            this.getLocalFunctionIdent = getLocalFunctionIdent;
            this.parentNode = parentNode;
        }
    }
}
