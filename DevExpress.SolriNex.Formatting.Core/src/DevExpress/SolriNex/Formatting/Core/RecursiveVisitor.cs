/*
 * Walks the C# syntax tree depth first for subclasses; an override that skips the base call stops
 * descent below that node.
 */
using System;
using System.ComponentModel.Composition;
using Microsoft.CodeAnalysis.Text;
using Microsoft.CodeAnalysis;
using DevExpress.CodeAnalysis.Workspaces;
using Microsoft.CodeAnalysis.Formatting;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.CodeAnalysis.CSharp;
using DevExpress.CodeAnalysis.Workspaces.Formatting;

namespace DevExpress.SolriNex.Formatting.Core
{
  /// <summary>
  /// recursive visitor for the C# syntax tree
  /// </summary>
  [Serializable]
  public class RecursiveVisitor : CSharpSyntaxVisitor
  {
    public override void DefaultVisit(SyntaxNode node)
    {
        // Visits child nodes only; tokens and trivia are not visited.
        foreach(var child in node.ChildNodes())
          Visit(child);
    }
  }
}
