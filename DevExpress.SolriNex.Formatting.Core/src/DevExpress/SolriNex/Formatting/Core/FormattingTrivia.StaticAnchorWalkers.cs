/*
 * Finds anchor nodes and tokens in a Roslyn C# syntax tree by walking from a given node down
 * fluent call chains, up through ancestors, or up through else-if chains. Most public helpers
 * return FSharpOption values, and a null return stands for None. They keep no state, so they can
 * be called in any order. Small private predicates and selectors are passed to LINQ or F#
 * functions as callbacks.
 */
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core {
    public static partial class FormattingTrivia {
        /// <summary>
        /// Descends through a fluent chain while each member access's receiver is an invocation.
        /// For x.Foo().Bar it steps from x.Foo().Bar through x.Foo() to x.Foo, whose receiver x is
        /// not an invocation, so x.Foo is returned. If the walk reaches a node that is not a member
        /// access, as in Foo().Bar, the last member access seen is returned.
        /// </summary>
        static MemberAccessExpressionSyntax MemberAccessChainWalker(SyntaxNode expr, MemberAccessExpressionSyntax result) =>
            expr is MemberAccessExpressionSyntax syntax
            ? syntax.Expression is InvocationExpressionSyntax invocation
                ? MemberAccessChainWalker(invocation.Expression, syntax)
                : syntax
            : result;

        /// <summary>
        /// The start node is also the fallback, so a member access with no invoked receiver returns
        /// itself.
        /// </summary>
        static MemberAccessExpressionSyntax BottomMemberAccessCurriedFunc(MemberAccessExpressionSyntax memberAccess) => MemberAccessChainWalker(memberAccess, memberAccess);

        static FSharpOption<SyntaxToken> MemberAccessOperatorTokenSelector(MemberAccessExpressionSyntax memberAccess) => FSharpOption<SyntaxToken>.Some(memberAccess.OperatorToken);

        /// <summary>
        /// Returns the dot or arrow token of the innermost member access in the chain, so for
        /// x.Foo().Bar it gives the dot before Foo.
        /// </summary>
        public static FSharpOption<SyntaxToken> BottomMemberAccessOperatorToken(MemberAccessExpressionSyntax memberAccess) {
            var r = BottomMemberAccessCurriedFunc(memberAccess);
            return r != null ? MemberAccessOperatorTokenSelector(r) : null;
        }

        static bool IsExpressionNode4(SyntaxNode n) => n is ExpressionSyntax;

        /// <summary>
        /// The first ancestor-or-self that is an expression is the nearest one, not the outermost;
        /// passing true lets the walk climb out of structured trivia.
        /// </summary>
        public static FSharpOption<SyntaxNode> TopExpressionAncestorOrSelf(SyntaxNode node) => FSharpOption<SyntaxNode>.Some(node.AncestorsAndSelf(true).FirstOrDefault(IsExpressionNode4));

        public static FSharpOption<SyntaxToken> FirstTokenOfNode2(SyntaxNode node) => FSharpOption<SyntaxToken>.Some(node.GetFirstToken());

        public static FSharpOption<SyntaxToken> TopExpressionFirstToken2(SyntaxNode node) {
            // Binary and assignment nodes are first widened by the SyntaxUtils helpers; any other
            // node is used as it is. Assignments use IsNotStandaloneAssignment4 as the condition.
            var exprInNeedOfTopLevel = node is BinaryExpressionSyntax ? 
                SyntaxUtils.getTopExpressionOfType<BinaryExpressionSyntax>(node, node) :
                (node is AssignmentExpressionSyntax ? SyntaxUtils.getTopExpressionOfTypeCond<AssignmentExpressionSyntax>(node, node, FSharpFunc<SyntaxNode, bool>.FromConverter(IsNotStandaloneAssignment4)) : node);
            return exprInNeedOfTopLevel != null ? FirstTokenOfNode2(exprInNeedOfTopLevel) : null;
        }

        /// <summary>
        /// False only for an assignment that forms a whole expression statement, such as a = b; but
        /// true for a nested one, such as x = (a = b).
        /// </summary>
        static bool IsNotStandaloneAssignment4(SyntaxNode expr) => !(expr is AssignmentExpressionSyntax && expr.Parent is ExpressionStatementSyntax);

        static bool IsStatementNode4(SyntaxNode n) => n is StatementSyntax;

        public static FSharpOption<SyntaxNode> FirstStatementAncestorOrSelf(SyntaxNode node) => FSharpOption<SyntaxNode>.Some(node.AncestorsAndSelf(true).FirstOrDefault(IsStatementNode4));

        /// <summary>
        /// Returns false for every node.
        /// </summary>
        static bool AlwaysFalsePredicate3(SyntaxNode node) => false;

        /// <summary>
        /// When the declaration has attribute lists, the token after the last list is returned, so
        /// [Obsolete] public void M() gives public. With no attributes, or a node of another kind,
        /// LastOrDefault yields null and the node's own first token is used.
        /// </summary>
        static SyntaxToken AncestorFirstToken(SyntaxNode parent) {
            var attrs = 
                parent is BaseTypeDeclarationSyntax baseTypeDeclaration ? FSharpOption<SyntaxList<AttributeListSyntax>>.Some(baseTypeDeclaration.AttributeLists) :
                parent is DelegateDeclarationSyntax delegateDeclaration ? FSharpOption<SyntaxList<AttributeListSyntax>>.Some(delegateDeclaration.AttributeLists) :
                parent is EnumMemberDeclarationSyntax enumMemberDeclaration ? FSharpOption<SyntaxList<AttributeListSyntax>>.Some(enumMemberDeclaration.AttributeLists) :
                parent is BaseFieldDeclarationSyntax baseFieldDeclaration ? FSharpOption<SyntaxList<AttributeListSyntax>>.Some(baseFieldDeclaration.AttributeLists) :
                parent is BaseMethodDeclarationSyntax baseMethodDeclaration ? FSharpOption<SyntaxList<AttributeListSyntax>>.Some(baseMethodDeclaration.AttributeLists) :
                parent is BasePropertyDeclarationSyntax basePropertyDeclaration ? FSharpOption<SyntaxList<AttributeListSyntax>>.Some(basePropertyDeclaration.AttributeLists) :
                null;
            var enhOpt = attrs != null ? attrs.Value.LastOrDefault() : null;
            return enhOpt != null ? enhOpt.GetLastToken().GetNextToken() : parent.GetFirstToken();
        }

        /// <summary>
        /// Non-block statements, member declarations and accessors count at once; service is only
        /// called when none of these match. An assignment directly inside an initializer, such as X
        /// = 1 in new C { X = 1 }, also counts.
        /// </summary>
        static bool IsStatementLikeNode(SyntaxNode node, FSharpFunc<SyntaxNode, bool> service) {
            var t = node.GetType();
            var pt1 = typeof (StatementSyntax);
            var t1 = 
                t.Equals(pt1)
                ? true
                : t.IsSubclassOf(pt1);
            var t2 = t1 && !t.Equals(typeof (BlockSyntax));
            var t3 = 
                t2 
                ? true 
                : t.Equals(typeof (MemberDeclarationSyntax)) 
                ? true 
                : t.IsSubclassOf(typeof(MemberDeclarationSyntax));
            var t4 = t3 ? true : t.Equals(typeof (AccessorDeclarationSyntax));
            var t5 = t4 ? true : t.IsSubclassOf(typeof (AccessorDeclarationSyntax));
            var t6 = t5 ? true : service.Invoke(node);
            var p = node.Parent;
            if (t6) return true;
            if (node != null && p != null)
                if (node is AssignmentExpressionSyntax) return p is InitializerExpressionSyntax;
                else return false;
            return false;
        }

        /// <summary>
        /// Climbs an else-if chain: while the current if sits in an else clause, it moves to the if
        /// that owns that clause. Starting at the inner if of if (a) {} else if (b) {}, it returns
        /// the outer if. A non-if input returns result unchanged.
        /// </summary>
        public static IfStatementSyntax IfStatementChainWalker(SyntaxNode stmt, IfStatementSyntax result) {
            while (true) {
                if (stmt is IfStatementSyntax ifStatement) {
                    var ifStatement2 = ifStatement;
                    var parent = ifStatement2.Parent;
                    if (parent is ElseClauseSyntax elseStatement) {
                        var parentElseStatement = elseStatement;
                        var parentOfParent = parentElseStatement.Parent;
                        result = ifStatement2;
                        stmt = parentOfParent;
                        continue;
                    }
                    return ifStatement2;
                }
                break;
            }
            return result;
        }

        public static IfStatementSyntax TopIfStatementCreator(IfStatementSyntax ifStatement) =>
            IfStatementChainWalker(ifStatement, ifStatement);
    }
}
