using System;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core
{
  /// <summary>
  /// visitor for assigning indent levels (in associated token stream items) to the syntax nodes
  /// </summary>
  [Serializable]
  public class IndentLevelVisitor : RecursiveVisitor
  {
    internal FormattingContext context;

    /// <summary>
    /// given a syntax node get the indent of the corresponding stream
    /// </summary>
    internal FSharpFunc<SyntaxNode, int> getIndent;

    /// <summary>
    /// given an indent level and a syntax node, set the indent of the associated stream
    /// </summary>
    internal FSharpFunc<int, FSharpFunc<SyntaxNode, Unit>> setIndent;

    public IndentLevelVisitor(FormattingContext context)
    {
      this.context = context;
      getIndent = context.indentMap.GetIndent;
      setIndent = context.indentMap.SetIndent;
    }

    /// <summary>
    /// set the indent level of nodes fulfilling the filter based on the overall indent at the node and indent delta
    /// </summary>
    public void SetChildrenPartition<T>(SyntaxNode node) where T : SyntaxNode
    {
      // Reads the parent indent before any child is changed, so every child gets the same base.
      var indent = getIndent.Invoke(node);
      var delta = getIndentDelta(node);
      var partition =
        ListModule.Partition<SyntaxNode>(
          new TriviaFormatter.TypeTestPredicate<T>(),
          SeqModule.ToList<SyntaxNode>(node.ChildNodes()));

      // Children of type T, such as a nested binary in a chain, stay at the parent indent; the
      // others get indent plus delta, so a chain indents only once.
      var nodesSat = partition.Item1;
      var nodesUnsat = partition.Item2;

      // setIndent is curried: applying the level first gives a per-node setter.
      ListModule.Iterate<SyntaxNode>(setIndent.Invoke(indent), nodesSat);
      ListModule.Iterate<SyntaxNode>(setIndent.Invoke(indent + delta), nodesUnsat);
    }

    /// <summary>
    /// this node gets a single nested level in its subtree
    /// </summary>
    public override void VisitBinaryExpression(BinaryExpressionSyntax node)
    {
      SetChildrenPartition<BinaryExpressionSyntax>(node);
      base.VisitBinaryExpression(node);
    }

    /// <summary>
    /// this node gets a single nested level in its subtree
    /// </summary>
    public override void VisitAssignmentExpression(AssignmentExpressionSyntax node)
    {
      SetChildrenPartition<AssignmentExpressionSyntax>(node);
      base.VisitAssignmentExpression(node);
    }

    public override void VisitInvocationExpression(InvocationExpressionSyntax node)
    {
      // check whether the expression is a member access with name on separate lines
      var memberAccess = node.Expression as MemberAccessExpressionSyntax;
      FSharpOption<int> memberAccessDelta =
        memberAccess != null ? TriviaFormatter.GetIndentDeltaForMemberAccess(this, memberAccess) : null;
      // With no member access, or no delta for it, the value is 0 and every child keeps the parent
      // indent.
      var identLevel = Operators.DefaultArg(memberAccessDelta, 0);

      if (identLevel > 0)
      {
        var indent = getIndent.Invoke(node);
        // The callee keeps the call's indent and only the argument list moves in, e.g. indent 2
        // with delta 1 puts the arguments at 3.
        setIndent.Invoke(indent).Invoke(node.Expression);
        setIndent.Invoke(indent + identLevel).Invoke(node.ArgumentList);
      }
      else
      {
        setChildrenIndentSame(node);
      }

      // Indents are set before the base visit, so children read the updated values when visited.
      base.VisitInvocationExpression(node);
    }

    /// <summary>
    /// this node gets a single nested level in its subtree
    /// </summary>
    public override void VisitConditionalExpression(ConditionalExpressionSyntax node)
    {
      setChildrenIndentPlusOneIfWrap(node);
      base.VisitConditionalExpression(node);
    }

    /// <summary>
    /// this node gets a single nested level in its subtree
    /// </summary>
    public override void VisitArgumentList(ArgumentListSyntax node)
    {
      setChildrenIndentPlusOneIfWrap(node);
      base.VisitArgumentList(node);
    }

    public override void DefaultVisit(SyntaxNode node)
    {
      // Any node without a rule of its own passes its indent to its children unchanged.
      setChildrenIndentSame(node);
      base.DefaultVisit(node);
    }

    internal int getIndentDelta(SyntaxNode node)
    {
      var indentLevelGetter = new TriviaFormatter.IndentLevelGetter(this);
      // Max throws on a node with no child tokens; callers here pass only nodes that have them.
      return node.ChildTokens().Max(new Func<SyntaxToken, int>(indentLevelGetter.Invoke));
    }

    /// <summary>
    /// set indent of all child nodes based on given delta
    /// </summary>
    internal void setChildrenIndent(SyntaxNode node, int delta)
    {
      SeqModule.Iterate<SyntaxNode>(new TriviaFormatter.IndentAdjuster(this, node, delta), node.ChildNodes());
    }

    internal void setChildrenIndentPlusOneIfWrap(SyntaxNode node)
    {
      setChildrenIndent(node, getIndentDelta(node));
    }

    internal void setChildrenIndentSame(SyntaxNode node)
    {
      setChildrenIndent(node, 0);
    }
  }
}
