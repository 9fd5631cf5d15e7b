using System;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Core;

public static partial class SyntaxUtils
{
    /// <summary>The token that stands for "no token" (RawKind 0).</summary>
    public static readonly SyntaxToken defaultToken = default(SyntaxToken);

    /// <summary>
    /// Climbs from expr while the nodes are of type T and returns the outermost one; result is
    /// returned when expr is not a T. For b * c in a + b * c (both binary) it gives a + b * c.
    /// </summary>
    public static SyntaxNode getTopExpressionOfType<T>(SyntaxNode expr, SyntaxNode result) where T : SyntaxNode
    {
        while (expr is T)
        {
            result = expr;
            expr = expr.Parent;
        }
        return result;
    }

    /// <summary>As getTopExpressionOfType, climbing only through the nodes that cond accepts.</summary>
    public static SyntaxNode getTopExpressionOfTypeCond<T>(SyntaxNode expr, SyntaxNode result, FSharpFunc<SyntaxNode, bool> cond) where T : SyntaxNode
    {
        while (expr is T && cond.Invoke(expr))
        {
            result = expr;
            expr = expr.Parent;
        }
        return result;
    }

    /// <summary>The nearest statement that holds the node, or the node itself; None outside statements.</summary>
    public static FSharpOption<SyntaxNode> getParentStmt(SyntaxNode node)
    {
        SyntaxNode stmt = node.AncestorsAndSelf().FirstOrDefault(n => n is StatementSyntax);
        return stmt == null ? null : FSharpOption<SyntaxNode>.Some(stmt);
    }

    /// <summary>The nearest member declaration that holds the node, or the node itself; None outside members.</summary>
    public static FSharpOption<SyntaxNode> getParentMember(SyntaxNode node)
    {
        SyntaxNode member = node.AncestorsAndSelf().FirstOrDefault(n => n is MemberDeclarationSyntax);
        return member == null ? null : FSharpOption<SyntaxNode>.Some(member);
    }

    /// <summary>The first if of an else-if chain: for if a … else if b, starting at b, the if on a.</summary>
    public static IfStatementSyntax SkipIfElse(IfStatementSyntax ifStatement)
    {
        while (ifStatement.Parent is ElseClauseSyntax elseClause && elseClause.Parent is IfStatementSyntax outer)
            ifStatement = outer;
        return ifStatement;
    }

    /// <summary>The nearest if statement that holds the node, or the node itself; null when there is none.</summary>
    public static IfStatementSyntax getParentIf(SyntaxNode node)
    {
        return node.AncestorsAndSelf().OfType<IfStatementSyntax>().FirstOrDefault();
    }
}
