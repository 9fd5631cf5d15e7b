/*
 * Decides which trivia a formatter keeps and walks syntax trees upward. CollectKeptTrivia2
 * consumes a trivia list from the front. It asks FormattingTrivia.checkCanKeepEOL, using the
 * options, the kind map and what has been kept so far, which newlines survive. Directive lines and
 * whitespace-newline pairs go to MatchDirectiveLine and MatchWhitespaceEol. The other helpers
 * climb from a node to a matching ancestor, to an expression's first token, or to the first if of
 * an else-if chain.
 */
namespace TriviaFormatting
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Microsoft.CodeAnalysis;
  using Microsoft.CodeAnalysis.CSharp;
  using Microsoft.CodeAnalysis.CSharp.Syntax;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;

  internal static partial class TriviaFormatter
  {
    /// <summary>
    /// Each kept item is consed onto state, so the result lists kept trivia back to front relative
    /// to exists, newest at the head.
    /// </summary>
    internal static FSharpList<SyntaxTrivia> CollectKeptTrivia2(global::DevExpress.SolriNex.Formatting.Core.FormattingTrivia.KeepTriviaOptions keepOpts, Dictionary<SyntaxTrivia, global::SyntaxUtils.TriviaKind> kinds, FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> state)
    {
      while (true)
      {
        FSharpList<SyntaxTrivia> doc = FSharpList<SyntaxTrivia>.Empty;
        // On an F# list TailOrNull is null only for the empty list, so hasTwo means at least two
        // items and hasThree at least three.
        bool hasTwo = exists.TailOrNull != null && exists.TailOrNull.TailOrNull != null;
        bool hasThree = hasTwo && exists.TailOrNull.TailOrNull.TailOrNull != null;
        FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> matched = null;

        // An end of line, then whitespace, then a preprocessor directive is handed whole to
        // MatchDirectiveLine along with the trivia after the directive.
        if (hasThree && exists.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia && exists.TailOrNull.HeadOrDefault.Kind() == SyntaxKind.WhitespaceTrivia)
        {
          switch (exists.TailOrNull.TailOrNull.HeadOrDefault.Kind())
          {
            case SyntaxKind.IfDirectiveTrivia:
            case SyntaxKind.ElifDirectiveTrivia:
            case SyntaxKind.ElseDirectiveTrivia:
            case SyntaxKind.EndIfDirectiveTrivia:
            case SyntaxKind.RegionDirectiveTrivia:
            case SyntaxKind.EndRegionDirectiveTrivia:
            case SyntaxKind.ErrorDirectiveTrivia:
            case SyntaxKind.WarningDirectiveTrivia:
            case SyntaxKind.LineDirectiveTrivia:
            case SyntaxKind.PragmaWarningDirectiveTrivia:
            case SyntaxKind.PragmaChecksumDirectiveTrivia:
              matched = MatchDirectiveLine(state, doc, exists.TailOrNull.HeadOrDefault, exists.TailOrNull.TailOrNull.TailOrNull, exists.HeadOrDefault, exists.TailOrNull.TailOrNull.HeadOrDefault, null);
              break;
          }
        }
        // A match supplies the remaining input as Item1 and the new kept list as Item3; Item2 is
        // ignored.
        if (matched != null)
        {
          exists = matched.Value.Item1;
          state = matched.Value.Item3;
          continue;
        }

        // On a whitespace-only line, the first newline and its whitespace are kept or dropped
        // together, and the second newline is judged on the next pass. Example: [EOL, WS, EOL, X]
        // with keeping allowed gives state WS::EOL::state and exists [EOL, X].
        if (hasThree && exists.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia && exists.TailOrNull.HeadOrDefault.Kind() == SyntaxKind.WhitespaceTrivia && exists.TailOrNull.TailOrNull.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia)
        {
          SyntaxTrivia eol = exists.HeadOrDefault;
          SyntaxTrivia ws = exists.TailOrNull.HeadOrDefault;
          bool canKeep = global::DevExpress.SolriNex.Formatting.Core.FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol);
          state = canKeep ? FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)) : state;
          exists = exists.TailOrNull.TailOrNull;
          continue;
        }

        // Only the first of two adjacent newlines is judged here; the second becomes the head next
        // time.
        if (hasTwo && exists.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia && exists.TailOrNull.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia)
        {
          SyntaxTrivia eol = exists.HeadOrDefault;
          bool canKeep = global::DevExpress.SolriNex.Formatting.Core.FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol);
          state = canKeep ? FSharpList<SyntaxTrivia>.Cons(eol, state) : state;
          exists = exists.TailOrNull;
          continue;
        }

        // If MatchWhitespaceEol returns None, control falls through to the single-item step below.
        if (hasTwo && exists.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia && exists.TailOrNull.HeadOrDefault.Kind() == SyntaxKind.WhitespaceTrivia)
        {
          if (global::DevExpress.SolriNex.Formatting.Core.FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, exists.HeadOrDefault))
          {
            matched = MatchWhitespaceEol(state, doc, exists.TailOrNull.HeadOrDefault, exists.TailOrNull.TailOrNull, exists.HeadOrDefault, null);
            if (matched != null)
            {
              exists = matched.Value.Item1;
              state = matched.Value.Item3;
              continue;
            }
          }
          else
          {
            // Only the newline is dropped; the whitespace becomes the head and the default step
            // then keeps it.
            exists = exists.TailOrNull;
            continue;
          }
        }

        // Stops on the empty list; a one-item list has a non-null empty tail and still goes
        // through the step below.
        if (exists.TailOrNull == null)
          return state;

        SyntaxTrivia head = exists.HeadOrDefault;
        // Lone newlines depend on checkCanKeepEOL, while every other trivia kind is always kept.
        if (head.Kind() == SyntaxKind.EndOfLineTrivia)
        {
          bool canKeep = global::DevExpress.SolriNex.Formatting.Core.FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, head);
          state = canKeep ? FSharpList<SyntaxTrivia>.Cons(head, state) : state;
        }
        else
          state = FSharpList<SyntaxTrivia>.Cons(head, state);
        exists = exists.TailOrNull;
      }
    }

    /// <summary>
    /// Searches upward, leaving structured trivia, for the first node ExpressionNodePredicate
    /// accepts; the result is always Some, holding null when nothing matches.
    /// </summary>
    internal static FSharpOption<SyntaxNode> FindFirstAncestorOrSelf2(SyntaxNode node)
    {
      return FSharpOption<SyntaxNode>.Some(Enumerable.FirstOrDefault<SyntaxNode>(node.AncestorsAndSelf(true), new ExpressionNodePredicate().Invoke));
    }

    internal static FSharpOption<SyntaxToken> GetExpressionStartToken(SyntaxNode node)
    {
      SyntaxNode topNode;
      if (node is BinaryExpressionSyntax)
        topNode = global::SyntaxUtils.getTopExpressionOfType<BinaryExpressionSyntax>(node, node);
      else if (node is AssignmentExpressionSyntax)
        topNode = global::SyntaxUtils.getTopExpressionOfTypeCond<AssignmentExpressionSyntax>(node, node, new ExpressionCondition());
      else
        topNode = node;
      // The false flags leave out zero-width, skipped, directive and documentation-comment tokens;
      // a null topNode yields None.
      if (topNode != null)
        return FSharpOption<SyntaxToken>.Some(topNode.GetFirstToken(false, false, false, false));
      return null;
    }

    /// <summary>
    /// Same upward search as FindFirstAncestorOrSelf2, with SecondRuleMatcher as the test.
    /// </summary>
    internal static FSharpOption<SyntaxNode> FindFirstAncestorOrSelfByRule(SyntaxNode node)
    {
      return FSharpOption<SyntaxNode>.Some(Enumerable.FirstOrDefault<SyntaxNode>(node.AncestorsAndSelf(true), new SecondRuleMatcher().Invoke));
    }

    /// <summary>
    /// Climbs an else-if chain to its first if. Starting at the inner if of "if (a) {} else if (b)
    /// {}", its parent else clause leads to if (a), which has no else-clause parent and is
    /// returned. A non-if stmt returns result unchanged.
    /// </summary>
    internal static IfStatementSyntax FindRootIfStatement2(SyntaxNode stmt, IfStatementSyntax result)
    {
      while (true)
      {
        IfStatementSyntax ifs = stmt as IfStatementSyntax;
        if (ifs == null)
          return result;
        ElseClauseSyntax elseClause = ifs.Parent as ElseClauseSyntax;
        if (elseClause == null)
          return ifs;
        stmt = elseClause.Parent;
        // result holds the last if seen, returned if the climb reaches a non-if node.
        result = ifs;
      }
    }

    /// <summary>
    /// Performs the same climb as FindRootIfStatement2.
    /// </summary>
    internal static IfStatementSyntax FindRootIfStatementAlt(SyntaxNode stmt, IfStatementSyntax result)
    {
      while (true)
      {
        IfStatementSyntax ifs = stmt as IfStatementSyntax;
        if (ifs == null)
          return result;
        ElseClauseSyntax elseClause = ifs.Parent as ElseClauseSyntax;
        if (elseClause == null)
          return ifs;
        stmt = elseClause.Parent;
        result = ifs;
      }
    }
  }
}
