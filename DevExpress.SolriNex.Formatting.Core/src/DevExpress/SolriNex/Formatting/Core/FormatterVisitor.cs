/*
 * Builds a formatted TokenStream for each C# syntax node by folding the node's children and tokens
 * into an item list, then updating that list's trivia against streams that have already been
 * built. Each finished stream is cached in streams under its node, so later parents and the stream
 * updaters can look up the streams of their children. Children are laid out again only for nodes
 * in updateChildrenSet whose stream spans several lines. The compilation unit's stream is also
 * wrapped between the leading trivia of its first token and the trailing trivia of its last token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core
{
  /// <summary>
  /// visitor for assigning formatted tokenstreams to each node in the syntax tree
  /// </summary>
  [Serializable]
  public class FormatterVisitor : CSharpSyntaxVisitor<TokenStream>
  {
    /// <summary>
    /// Shared with every stream this visitor creates, and read for the source token stream in
    /// LeaveExistingFormatting and VisitCompilationUnit.
    /// </summary>
    internal FormattingContext context;

    /// <summary>
    /// Nodes whose children are laid out again once their stream is multiline; this file only reads
    /// the set.
    /// </summary>
    internal HashSet<SyntaxNode> updateChildrenSet;

    /// <summary>
    /// Each handled node's final stream, passed to UpdateTrivia and UpdateChildren so they can find
    /// the streams of child nodes.
    /// </summary>
    internal Dictionary<SyntaxNode, TokenStream> streams;

    public FormatterVisitor(FormattingContext context)
    {
      this.context = context;
      updateChildrenSet = new HashSet<SyntaxNode>();
      streams = new Dictionary<SyntaxNode, TokenStream>();
    }

    /// <summary>
    /// Every node other than the compilation unit gets the stream of its children and tokens.
    /// </summary>
    public override TokenStream DefaultVisit(SyntaxNode node)
    {
      // The cast throws InvalidCastException for a node that is not a CSharpSyntaxNode.
      return HandleChildNodesAndTokens((CSharpSyntaxNode)node);
    }

    public TokenStream LeaveExistingFormatting(SyntaxNode node)
    {
      var stream = context.syntaxTokenStream;
      var firstToken = node.GetFirstToken();
      var tokenInfo1 = stream.GetTokenInfo(firstToken);
      var lastToken = node.GetLastToken();
      var tokenInfo2 = stream.GetTokenInfo(lastToken);

      // Count is last index minus first index, clamped at zero: tokens 10 to 14 give indices 10 to
      // 13, and token 14 is added on its own below.
      var indices = Enumerable.Range(tokenInfo1.Index, Math.Max(0, tokenInfo2.Index - tokenInfo1.Index));

      var items =
        ListModule.Fold<int, FSharpList<TokenStreamItem>>(
          new TriviaFormatter.TokenStreamFolder(this, stream),
          FSharpList<TokenStreamItem>.Empty,
          SeqModule.ToList<int>(indices));

      // The fold conses to the front, so the last token is consed first and the whole list is then
      // reversed into source order.
      var allItems = ListModule.Reverse(FSharpList<TokenStreamItem>.Cons(TokenStreamItem.NewTokenItem(lastToken), items));

      return new TokenStream(context, allItems, true);
    }

    public TokenStream HandleChildNodesAndTokens(CSharpSyntaxNode node)
    {
      var childList = ((SyntaxNode)node).ChildNodesAndTokens();

      var items =
        ListModule.Reverse(
          SeqModule.Fold<SyntaxNodeOrToken, FSharpList<TokenStreamItem>>(
            new TriviaFormatter.TokenStreamBuilder(this),
            FSharpList<TokenStreamItem>.Empty,
            childList));

      var newStream = new TokenStream(context, items);
      // The new stream acts as its own parent, so its items are judged against this node's layout.
      var newItems = newStream.UpdateTrivia(context, newStream, streams);
      var updatedStream = new TokenStream(context, newItems);

      TokenStream tempWithUpdatedChildren;
      // Single-line streams keep their children as they are, even for nodes in the set.
      if (updateChildrenSet.Contains(node) && updatedStream.isMultiline)
      {
        var updatedChildren = updatedStream.UpdateChildren(context, updatedStream, streams);
        tempWithUpdatedChildren = new TokenStream(context, updatedChildren);
      }
      else
      {
        tempWithUpdatedChildren = updatedStream;
      }

      // Dictionary.Add throws on a duplicate key, so each node can be handled only once per
      // visitor.
      streams.Add(node, tempWithUpdatedChildren);
      return tempWithUpdatedChildren;
    }

    /// <summary>
    /// visit compilation unit node
    /// </summary>
    public override TokenStream VisitCompilationUnit(CompilationUnitSyntax node)
    {
      var stream = HandleChildNodesAndTokens(node);
      var first = stream.GetFirstToken();
      var last = stream.lastToken;
      // The default token stands for the start of the file, so this trivia runs up to the first
      // token.
      var trivia1 = new TriviaData(context.syntaxTokenStream, SyntaxUtils.defaultToken, first, false, false,
                                   SeqModule.ToList<SyntaxTrivia>(first.LeadingTrivia));
      var trivia2 = new TriviaData(context.syntaxTokenStream, last, SyntaxUtils.defaultToken, false, false,
                                   SeqModule.ToList<SyntaxTrivia>(last.TrailingTrivia));

      return new TokenStream(context,
        FSharpList<TokenStreamItem>.Cons(TokenStreamItem.NewTriviaItem(trivia1),
          FSharpList<TokenStreamItem>.Cons(TokenStreamItem.NewStreamItem(stream),
            FSharpList<TokenStreamItem>.Cons(TokenStreamItem.NewTriviaItem(trivia2),
              FSharpList<TokenStreamItem>.Empty))));
    }
  }
}
