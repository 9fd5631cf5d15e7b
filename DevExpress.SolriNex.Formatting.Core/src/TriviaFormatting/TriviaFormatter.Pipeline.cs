using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.SolriNex.Formatting.Core;
using DevExpress.CodeAnalysis.Workspaces.Formatting;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TriviaFormatting
{
  internal static partial class TriviaFormatter
  {
    /// <summary>
    /// Lays out the gap between two neighbouring tokens from their options and records it in the
    /// token stream. Without a length test (null) no construct counts as long, so wrap-if-long
    /// options keep their tokens on the line.
    /// </summary>
    internal static void FormatBetweenTokens(FormattingContext context, SyntaxToken token1, SyntaxToken token2, FSharpOption<TokenOptions> token1Options, FSharpOption<TokenOptions> token2Options, FSharpFunc<SyntaxNode, FSharpFunc<int, bool>> isLongOrMultiline)
    {
      FSharpFunc<SyntaxNode, FSharpFunc<int, bool>> isLong = isLongOrMultiline ?? new NeverSkipNodePredicate();
      Tuple<bool, bool, FSharpList<SyntaxTrivia>> result = ResolveBetweenTokensTrivia(token2Options, token2, token1Options, token1, isLong, context, null);
      // A gap the options keep as it stands, its spaces only, is one that no option lays out.
      bool laidOut = result.Item1 && (result.Item3.IsEmpty || !ListModule.ForAll(new IsExistingSpace(), result.Item3));
      FSharpList<SyntaxTrivia> trivia = laidOut ? result.Item3 : existingLineStart(token1, token2);
      // So is the spacing of one that the options left as it stood but for line breaks taken out.
      if ((!laidOut || ListModule.ForAll(new IsExistingTrivia(), trivia)) && !context.options.general.KeepExistSpacesValue)
        trivia = plainSpaces(token1, token2, trivia);
      if (trivia == null)
        return;
      // A line the options start without an indent, or with the indent it had, gets the indent
      // of its place in the braces, before the block comments that begin it.
      List<SyntaxTrivia> items = trivia.ToList();
      int lineEnd = items.FindLastIndex(t => t.IsKind(SyntaxKind.EndOfLineTrivia) || endsLine(t));
      List<SyntaxTrivia> lead = items.Skip(lineEnd + 1).TakeWhile(t => t.IsKind(SyntaxKind.WhitespaceTrivia)).ToList();
      if (lineEnd >= 0 && items.Skip(lineEnd + 1).All(t => t.IsKind(SyntaxKind.WhitespaceTrivia) || t.IsKind(SyntaxKind.MultiLineCommentTrivia)))
      {
        // Whitespace still in the tree is the existing indent, kept through; an indent the
        // options worked out is new trivia and stays.
        bool kept = lead.All(t => t.SyntaxTree != null);
        FSharpOption<SyntaxTrivia> indent = kept ? lineStartIndent(context, token2) : null;
        // The spaces after such comments are one each where existing spaces are not kept.
        IEnumerable<SyntaxTrivia> comments = items.Skip(lineEnd + 1 + lead.Count).Select(t => t.IsKind(SyntaxKind.WhitespaceTrivia) && t.SyntaxTree != null && !context.options.general.KeepExistSpacesValue ? SyntaxFactory.Space : t);
        if (indent != null)
          trivia = ListModule.OfSeq(items.Take(lineEnd + 1).Concat(new[] { indent.Value }).Concat(comments));
        else if (!laidOut)
          return;
      }
      ReplaceTokenTrivia(context, token1, token2, alignCommentLines(context, token2, trivia));
    }

    /// <summary>
    /// Comments on lines of their own take the indent of the line the gap ends on, the second
    /// token's line, one step further in before a close brace or bracket, with the lines inside;
    /// directives go to column 0, and lines of disabled code keep theirs.
    /// </summary>
    internal static FSharpList<SyntaxTrivia> alignCommentLines(FormattingContext context, SyntaxToken token, FSharpList<SyntaxTrivia> trivia)
    {
      List<SyntaxTrivia> items = trivia.ToList();
      int lastBreak = items.FindLastIndex(t => t.IsKind(SyntaxKind.EndOfLineTrivia) || endsLine(t));
      if (lastBreak < 0 || items.Skip(lastBreak + 1).Any(t => !t.IsKind(SyntaxKind.WhitespaceTrivia)))
        return trivia;
      List<SyntaxTrivia> indent = items.Skip(lastBreak + 1).ToList();
      if (token.IsKind(SyntaxKind.CloseBraceToken) || token.IsKind(SyntaxKind.CloseBracketToken) && inBraces(token.Parent))
        indent = new List<SyntaxTrivia> { stepIn(context, indent) };
      List<SyntaxTrivia> result = new List<SyntaxTrivia>();
      List<SyntaxTrivia> pending = new List<SyntaxTrivia>();
      bool lineStart = false;
      foreach (SyntaxTrivia t in items.Take(lastBreak + 1))
      {
        if (lineStart && t.IsKind(SyntaxKind.WhitespaceTrivia))
        {
          pending.Add(t);
          continue;
        }
        bool comment = t.IsKind(SyntaxKind.SingleLineCommentTrivia) || t.IsKind(SyntaxKind.MultiLineCommentTrivia) || t.IsKind(SyntaxKind.SingleLineDocumentationCommentTrivia) || t.IsKind(SyntaxKind.MultiLineDocumentationCommentTrivia);
        if (lineStart && comment)
        {
          result.AddRange(indent);
          if (t.IsKind(SyntaxKind.SingleLineDocumentationCommentTrivia))
          {
            result.AddRange(reindentDocumentation(t, string.Concat(indent.Select(i => i.ToFullString()))));
            pending.Clear();
            lineStart = true;
            continue;
          }
        }
        else if (!t.IsKind(SyntaxKind.EndOfLineTrivia) && !(lineStart && t.IsDirective))
          result.AddRange(pending);
        pending.Clear();
        result.Add(t);
        lineStart = t.IsKind(SyntaxKind.EndOfLineTrivia) || endsLine(t);
      }
      result.AddRange(items.Skip(lastBreak + 1));
      return ListModule.OfSeq(result);
    }

    /// <summary>
    /// The given indent one indentation step further in.
    /// </summary>
    internal static SyntaxTrivia stepIn(FormattingContext context, IEnumerable<SyntaxTrivia> indent)
    {
      int column = SeqModule.Fold<char, int>(new ColumnFormatting.TabWidthAccumulator(context.syntaxTokenStream.TabSize), 0, string.Concat(indent.Select(t => t.ToFullString())));
      return indentAt(context, column + context.tabSettings.IndentationSize).Value;
    }

    /// <summary>
    /// A gap no option lays out still gets its second token indented when that token, or block
    /// comments before it, start a line: the gap without the whitespace after its last line end.
    /// Null when the token does not start a line.
    /// </summary>
    internal static FSharpList<SyntaxTrivia> existingLineStart(SyntaxToken token1, SyntaxToken token2)
    {
      List<SyntaxTrivia> gap = token1.TrailingTrivia.Concat(token2.LeadingTrivia).ToList();
      int lineEnd = gap.FindLastIndex(t => t.IsKind(SyntaxKind.EndOfLineTrivia) || endsLine(t));
      if (token1.IsKind(SyntaxKind.None) || lineEnd < 0 || gap.Skip(lineEnd + 1).Any(t => !t.IsKind(SyntaxKind.WhitespaceTrivia) && !t.IsKind(SyntaxKind.MultiLineCommentTrivia)))
        return null;
      return ListModule.OfSeq(gap.Take(lineEnd + 1).Concat(gap.Skip(lineEnd + 1).SkipWhile(t => t.IsKind(SyntaxKind.WhitespaceTrivia))));
    }

    /// <summary>
    /// Where the existing spaces are not kept, a gap no option lays out (the part up to its last
    /// line end, or the whole gap on one line) has one space for each run of spaces between
    /// tokens and comments on a line, none after ( or [ and before ; , ) or ]. Null for a gap that
    /// is kept as it stands.
    /// </summary>
    internal static FSharpList<SyntaxTrivia> plainSpaces(SyntaxToken token1, SyntaxToken token2, FSharpList<SyntaxTrivia> lineStart)
    {
      List<SyntaxTrivia> gap = lineStart?.ToList() ?? token1.TrailingTrivia.Concat(token2.LeadingTrivia).ToList();
      if (token1.IsKind(SyntaxKind.None) || (lineStart == null && gap.Any(t => t.IsKind(SyntaxKind.EndOfLineTrivia) || endsLine(t))))
        return lineStart;
      List<SyntaxTrivia> result = new List<SyntaxTrivia>();
      for (int i = 0; i < gap.Count; i++)
      {
        bool lineEdge = i > 0 && (gap[i - 1].IsKind(SyntaxKind.EndOfLineTrivia) || endsLine(gap[i - 1])) || i + 1 < gap.Count && (gap[i + 1].IsKind(SyntaxKind.EndOfLineTrivia) || gap[i + 1].IsDirective);
        if (!gap[i].IsKind(SyntaxKind.WhitespaceTrivia) || lineEdge)
          result.Add(gap[i]);
        else if (!(i == 0 && (token1.IsKind(SyntaxKind.OpenParenToken) || token1.IsKind(SyntaxKind.OpenBracketToken))) && !(i == gap.Count - 1 && (token2.IsKind(SyntaxKind.SemicolonToken) || token2.IsKind(SyntaxKind.CommaToken) || token2.IsKind(SyntaxKind.CloseParenToken) || token2.IsKind(SyntaxKind.CloseBracketToken))))
          result.Add(SyntaxFactory.Space);
      }
      return ListModule.OfSeq(result);
    }

    /// <summary>
    /// A documentation comment of several /// lines is one trivia; its lines after the first get
    /// the given indent too.
    /// </summary>
    internal static IEnumerable<SyntaxTrivia> reindentDocumentation(SyntaxTrivia documentation, string indent)
    {
      string[] lines = documentation.ToFullString().Split('\n');
      for (int i = 1; i < lines.Length; i++)
        if (lines[i].TrimStart().StartsWith("///"))
          lines[i] = indent + lines[i].TrimStart();
      return SyntaxFactory.ParseLeadingTrivia(string.Join("\n", lines));
    }

    /// <summary>
    /// The indent of a token that starts a line the options gave no indent for: one step in from
    /// the open brace of the block, type or namespace around it, or at the level of that brace's
    /// owner for the close brace itself; embedded statements, catch, finally and else, open braces
    /// of bodies, labels and the lines of initializers and other braces as told below; column 0
    /// in the file itself; other lines one step in from the statement or member they continue.
    /// </summary>
    internal static FSharpOption<SyntaxTrivia> lineStartIndent(FormattingContext context, SyntaxToken token)
    {
      if (token.IsKind(SyntaxKind.EndOfFileToken) || token.Parent == null)
        return null;
      SyntaxNode container;
      int level;
      if (token.IsKind(SyntaxKind.CloseBraceToken) || token.IsKind(SyntaxKind.CloseBracketToken) && inBraces(token.Parent))
      {
        container = token.Parent;
        level = 0;
      }
      else
      {
        SyntaxNode line = token.Parent;
        while (line.Parent != null && line.Parent.GetFirstToken() == token)
          line = line.Parent;
        container = line.Parent;
        level = 1;
        // An embedded statement, the body of if, else, for, while and the like without braces,
        // stands one step in from its statement.
        if (line is StatementSyntax && (container is StatementSyntax || container is ElseClauseSyntax) && !(line is BlockSyntax || container is BlockSyntax || container is LabeledStatementSyntax))
          return FSharpOption<SyntaxTrivia>.Some(CreateIndentTrivia(context, UserTrivia.NewIndent(Tuple.Create(DomainHelpers.Stmt, 1)), token.GetPreviousToken(), null));
        // A catch or finally stands at its try, the open brace of a body at the statement or
        // declaration that owns it.
        if (line is CatchClauseSyntax || line is FinallyClauseSyntax || line is BlockSyntax && !(container is BlockSyntax || container is SwitchSectionSyntax || container is LabeledStatementSyntax))
          return FSharpOption<SyntaxTrivia>.Some(CreateIndentTrivia(context, UserTrivia.NewIndent(Tuple.Create(DomainHelpers.Stmt, 0)), container.GetFirstToken(), null));
        // An else at the line of its if, the open brace of an accessor list, and of the braces
        // and brackets told below but for an element of others, at the line of its owner, a
        // labeled statement at its label's.
        if (line is ElseClauseSyntax || line is AccessorListSyntax || container is LabeledStatementSyntax || (token.IsKind(SyntaxKind.OpenBraceToken) || token.IsKind(SyntaxKind.OpenBracketToken)) && inBraces(token.Parent) && !inBraces(container))
          return indentFrom(context, line.GetFirstToken() != token ? line.GetFirstToken() : container.GetFirstToken(), 0);
        // Attribute lists after the first one begin lines of their declaration.
        if (line is AttributeListSyntax)
          container = container?.Parent;
        // Statements of a switch section stand one step in from its labels.
        if (container is SwitchSectionSyntax)
        {
          container = container.Parent;
          level = line is SwitchLabelSyntax ? 1 : 2;
        }
      }
      // The lines inside the braces of an initializer, an anonymous object, a switch expression or
      // a property pattern, or the brackets of a collection or a list pattern, stand one step in
      // from the line of the open brace, the close brace at it.
      if (inBraces(container))
        return indentFrom(context, container.ChildTokens().First(t => t.IsKind(SyntaxKind.OpenBraceToken) || t.IsKind(SyntaxKind.OpenBracketToken)), level);
      if (container is CompilationUnitSyntax || container is FileScopedNamespaceDeclarationSyntax)
        return indentAt(context, 0);
      if (container == null || !(container is BlockSyntax || container is BaseTypeDeclarationSyntax || container is NamespaceDeclarationSyntax || container is AccessorListSyntax || container is SwitchStatementSyntax))
        return continuationIndent(context, token);
      SyntaxToken open = container.ChildTokens().FirstOrDefault(t => t.IsKind(SyntaxKind.OpenBraceToken));
      if (open.IsKind(SyntaxKind.None) || open == token)
        return null;
      // A block of a switch section, a label or another block is measured from the line of its
      // open brace.
      if (container is BlockSyntax && (container.Parent is SwitchSectionSyntax || container.Parent is LabeledStatementSyntax || container.Parent is BlockSyntax))
        return indentFrom(context, open, level);
      // A statement block is measured from its statement (the first if of an else-if chain), as
      // the braces options measure it.
      BasedOnKind anchor = container is BlockSyntax && container.Parent != null && OptionClosures.statementBraceIndex(container.Parent) >= 0 ? DomainHelpers.Stmt : DomainHelpers.Decl;
      UserTrivia indent = UserTrivia.NewIndent(Tuple.Create(anchor, level));
      return FSharpOption<SyntaxTrivia>.Some(CreateIndentTrivia(context, indent, open, null));
    }

    /// <summary>
    /// A line inside a statement, member, label or element of braces or brackets that begins on
    /// an earlier line stands one step in from the first line of that statement, member, label or
    /// element; the first token after a member's attribute lists stands at it. None outside them.
    /// </summary>
    internal static FSharpOption<SyntaxTrivia> continuationIndent(FormattingContext context, SyntaxToken token)
    {
      SyntaxNode owner = token.Parent.AncestorsAndSelf().FirstOrDefault(n => (n is StatementSyntax || n is MemberDeclarationSyntax || n is AccessorDeclarationSyntax || n is SwitchLabelSyntax || inBraces(n.Parent)) && n.GetFirstToken() != token);
      if (owner == null)
        return null;
      bool afterAttributes = token.GetPreviousToken().Parent is AttributeListSyntax attributes && attributes.Parent == owner;
      return indentFrom(context, owner.GetFirstToken(), afterAttributes ? 0 : 1);
    }

    /// <summary>
    /// The braces of an initializer, an anonymous object, a switch expression or a property
    /// pattern, the brackets of a collection or a list pattern.
    /// </summary>
    internal static bool inBraces(SyntaxNode node)
    {
      return node is InitializerExpressionSyntax || node is AnonymousObjectCreationExpressionSyntax || node is SwitchExpressionSyntax || node is PropertyPatternClauseSyntax || node is CollectionExpressionSyntax || node is ListPatternSyntax;
    }

    /// <summary>
    /// level indentation steps in from the start of the line the given token stands on, before
    /// any comment that begins it, as the lines are laid out so far.
    /// </summary>
    internal static FSharpOption<SyntaxTrivia> indentFrom(FormattingContext context, SyntaxToken token, int level)
    {
      ISyntaxTokenStream stream = context.syntaxTokenStream;
      SyntaxToken previous = token.GetPreviousToken();
      for (; !previous.IsKind(SyntaxKind.None) && !stream.GetTriviaInfo(stream.GetTokenIndex(previous)).ToFullString().Contains('\n'); previous = token.GetPreviousToken())
        token = previous;
      string gap = previous.IsKind(SyntaxKind.None) ? token.LeadingTrivia.ToFullString() : stream.GetTriviaInfo(stream.GetTokenIndex(previous)).ToFullString();
      return indentAt(context, stream.GetCurrentColumn(token) - gap.Substring(gap.LastIndexOf('\n') + 1).TrimStart().Length + context.tabSettings.IndentationSize * level);
    }

    internal static FSharpOption<SyntaxTrivia> indentAt(FormattingContext context, int column)
    {
      return FSharpOption<SyntaxTrivia>.Some(SyntaxFactory.SyntaxTrivia(SyntaxKind.WhitespaceTrivia, context.tabSettings.GetIndentationString(column)));
    }

    /// <summary>
    /// The region blank-lines rules on a gap without the whitespace before its directives, which
    /// stand at column 0, so that the rules see a directive alike however it was indented; applied
    /// again while they take out more, as each pass takes out one line break of a run. Returns
    /// whether they changed the gap, what they keep and what they take out.
    /// </summary>
    internal static Tuple<bool, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> regionBlankLines(FormattingTrivia.KeepTriviaOptions keepOpts, FSharpList<SyntaxTrivia> trivia, FSharpOption<FullBlankLinesOptions> region)
    {
      List<SyntaxTrivia> items = trivia.ToList();
      FSharpList<SyntaxTrivia> kept = ListModule.OfSeq(items.Where((t, i) => !(t.IsKind(SyntaxKind.WhitespaceTrivia) && i + 1 < items.Count && items[i + 1].IsDirective)));
      FSharpList<SyntaxTrivia> rejected = FSharpList<SyntaxTrivia>.Empty;
      while (true)
      {
        Tuple<bool, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> pass = KeepBlankLinesTrivia(keepOpts, kept, region, null);
        rejected = ListModule.Append(rejected, pass.Item3);
        if (pass.Item2.Length >= kept.Length)
          return Tuple.Create(pass.Item1, pass.Item2, rejected);
        kept = pass.Item2;
      }
    }

    internal static bool isLayout(SyntaxTrivia trivia)
    {
      return trivia.IsKind(SyntaxKind.WhitespaceTrivia) || trivia.IsKind(SyntaxKind.EndOfLineTrivia);
    }

    /// <summary>
    /// Trivia that ends its own line: directives and documentation comments hold their line
    /// break.
    /// </summary>
    internal static bool endsLine(SyntaxTrivia trivia)
    {
      return trivia.IsDirective || trivia.IsKind(SyntaxKind.SingleLineDocumentationCommentTrivia) || trivia.IsKind(SyntaxKind.DisabledTextTrivia);
    }

    /// <summary>
    /// Pushes the existing line breaks of a run onto state, newest first, as far as the blank
    /// line limits allow, and at least the given number. Returns the new state.
    /// </summary>
    internal static FSharpList<SyntaxTrivia> keepLineBreaks(FormattingTrivia.KeepTriviaOptions keepOpts, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds, IEnumerable<SyntaxTrivia> run, int atLeast, FSharpList<SyntaxTrivia> state)
    {
      int kept = 0;
      foreach (SyntaxTrivia eol in run.Where(t => t.IsKind(SyntaxKind.EndOfLineTrivia)))
      {
        if (kept < atLeast || FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol))
        {
          state = FSharpList<SyntaxTrivia>.Cons(eol, state);
          kept++;
        }
      }
      for (; kept < atLeast; kept++)
        state = FSharpList<SyntaxTrivia>.Cons(SyntaxUtils.endOfLine, state);
      return state;
    }

    internal static FSharpList<SyntaxTrivia> pushAll(IEnumerable<SyntaxTrivia> trivia, FSharpList<SyntaxTrivia> state)
    {
      foreach (SyntaxTrivia t in trivia)
        state = FSharpList<SyntaxTrivia>.Cons(t, state);
      return state;
    }

    /// <summary>
    /// Merges the existing trivia of a gap with the user's layout; state is built newest first.
    /// Comments, directives and other non-layout trivia always stay, in their order. A comment
    /// that stood on a line of its own keeps its line (with the blank lines the limits allow, and
    /// the user's blank lines before the first such line) and takes the indent of the user's
    /// layout; one that stood on the line keeps a space before it.
    /// After the last of them the user's layout decides: its line breaks (or as many existing
    /// ones as the limits keep, if more) and its indent, or, without a line break, its spaces,
    /// unless a line must end after a single-line comment or the existing breaks are to be kept.
    /// Only the user's spaces and line breaks count; its comments come from the existing trivia.
    /// </summary>
    internal static FSharpList<SyntaxTrivia> RetainTrivia(FormattingContext context, FormattingTrivia.KeepTriviaOptions keepOpts, FSharpList<Tuple<UserTrivia, SyntaxToken>> users0, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds, FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state)
    {
      List<SyntaxTrivia> layout = users.Where(isLayout).ToList();
      int lastEol = layout.FindLastIndex(t => t.IsKind(SyntaxKind.EndOfLineTrivia));
      int userEols = layout.Count(t => t.IsKind(SyntaxKind.EndOfLineTrivia));
      List<SyntaxTrivia> userIndent = lastEol >= 0 ? layout.Skip(lastEol + 1).ToList() : null;
      // With the user's line breaks filtered out by the blank line limits, the indent still comes
      // from the user's layout as it was given.
      if (userIndent == null)
      {
        FSharpOption<Tuple<UserTrivia, SyntaxToken>> indent = ListModule.TryFind(new IsIndentTrivia(), users0);
        if (indent != null)
          userIndent = new List<SyntaxTrivia> { CreateIndentTrivia(context, indent.Value.Item1, indent.Value.Item2, null) };
      }

      List<SyntaxTrivia> run = new List<SyntaxTrivia>();
      bool needsLineBreak = false;
      bool atLineStart = false;
      // The user's blank lines go before the first comment or opening directive on a line of its
      // own, which belongs to the second token like the token's own line; a closing directive
      // (#endif, #endregion, #else, #elif) still belongs to what stands before it.
      bool blankLinesPlaced = false;
      // A block comment that begins a line and has the second token after it on that line.
      bool leadsLine = false;
      foreach (SyntaxTrivia trivia in exists)
      {
        if (isLayout(trivia))
        {
          run.Add(trivia);
          continue;
        }
        leadsLine = trivia.IsKind(SyntaxKind.MultiLineCommentTrivia) && (needsLineBreak || atLineStart || run.Any(t => t.IsKind(SyntaxKind.EndOfLineTrivia)));
        List<SyntaxTrivia> runIndent = run.Skip(run.FindLastIndex(t => t.IsKind(SyntaxKind.EndOfLineTrivia)) + 1).ToList();
        if (needsLineBreak || run.Any(t => t.IsKind(SyntaxKind.EndOfLineTrivia)))
        {
          bool closing = trivia.IsKind(SyntaxKind.EndIfDirectiveTrivia) || trivia.IsKind(SyntaxKind.EndRegionDirectiveTrivia) || trivia.IsKind(SyntaxKind.ElseDirectiveTrivia) || trivia.IsKind(SyntaxKind.ElifDirectiveTrivia);
          int lineBreaks = blankLinesPlaced || closing ? 1 : Math.Max(1, userEols);
          state = keepLineBreaks(keepOpts, kinds, run, lineBreaks - (atLineStart ? 1 : 0), state);
          blankLinesPlaced |= !closing;
          if (!trivia.IsDirective && !trivia.IsKind(SyntaxKind.DisabledTextTrivia))
            state = pushAll(userIndent ?? runIndent, state);
        }
        else if (!atLineStart && run.Count > 0)
          state = keepOpts.KeepExistSpaces2 ? pushAll(run, state) : FSharpList<SyntaxTrivia>.Cons(SyntaxFactory.Space, state);
        else if (atLineStart && !trivia.IsDirective && !trivia.IsKind(SyntaxKind.DisabledTextTrivia))
          state = pushAll(userIndent ?? runIndent, state);
        state = FSharpList<SyntaxTrivia>.Cons(trivia, state);
        needsLineBreak = trivia.IsKind(SyntaxKind.SingleLineCommentTrivia);
        atLineStart = endsLine(trivia);
        run.Clear();
      }

      bool runBreaks = run.Any(t => t.IsKind(SyntaxKind.EndOfLineTrivia));
      List<SyntaxTrivia> existingIndent = run.Skip(run.FindLastIndex(t => t.IsKind(SyntaxKind.EndOfLineTrivia)) + 1).ToList();
      if (leadsLine && !runBreaks)
        return run.Count == 0 ? state : keepOpts.KeepExistSpaces2 ? pushAll(run, state) : FSharpList<SyntaxTrivia>.Cons(SyntaxFactory.Space, state);
      if (userEols > 0)
      {
        // A directive or documentation comment already ended the line: one break fewer.
        int atLeast = Math.Max(needsLineBreak ? 1 : 0, (blankLinesPlaced ? 1 : userEols) - (atLineStart ? 1 : 0));
        state = keepLineBreaks(keepOpts, kinds, run, atLeast, state);
        return pushAll(userIndent, state);
      }
      if (needsLineBreak || atLineStart)
      {
        state = keepLineBreaks(keepOpts, kinds, run, needsLineBreak ? 1 : 0, state);
        return pushAll(userIndent ?? existingIndent, state);
      }
      if (runBreaks && keepOpts.KeepExistLineBreaks2)
      {
        state = keepLineBreaks(keepOpts, kinds, run, 1, state);
        return pushAll(existingIndent, state);
      }
      if (keepOpts.KeepExistSpaces2 && !runBreaks && run.Count > 0)
        return pushAll(run, state);
      return pushAll(layout, state);
    }

    /// <summary>
    /// The length test of a gap that waits for a length, laid out again once the lines around it
    /// changed: its construct is long when it spans lines in the source or, put on one line, would
    /// reach past the margin from where it now starts; its own line breaks do not count.
    /// </summary>
    [Serializable]
    internal sealed class RelaidLongPredicate : OptimizedClosures.FSharpFunc<SyntaxNode, int, bool>
    {
      public FormattingContext context;

      internal RelaidLongPredicate(FormattingContext context)
      {
        this.context = context;
      }

      public override bool Invoke(SyntaxNode node, int margin)
      {
        if (!OptionClosures.onOneLine(node))
          return true;
        // Its width with each gap as it stands, a gap now broken counted as one space.
        ISyntaxTokenStream stream = context.syntaxTokenStream;
        SyntaxToken first = node.GetFirstToken(), last = node.GetLastToken();
        int width = 0;
        for (SyntaxToken token = first; ; token = token.GetNextToken())
        {
          width += token.Span.Length;
          if (token == last || token.IsKind(SyntaxKind.None))
            break;
          string gap = stream.GetTriviaInfo(stream.GetTokenIndex(token)).ToFullString();
          width += gap.Contains('\n') ? 1 : gap.Length;
        }
        return stream.GetCurrentColumn(first) + width > margin;
      }
    }

    /// <summary>
    /// Whitespace still in the tree: spaces of a gap as they stand.
    /// </summary>
    [Serializable]
    internal sealed class IsExistingSpace : FSharpFunc<SyntaxTrivia, bool>
    {
      public override bool Invoke(SyntaxTrivia trivia)
      {
        return trivia.IsKind(SyntaxKind.WhitespaceTrivia) && trivia.SyntaxTree != null;
      }
    }

    /// <summary>
    /// Trivia still in the tree.
    /// </summary>
    [Serializable]
    internal sealed class IsExistingTrivia : FSharpFunc<SyntaxTrivia, bool>
    {
      public override bool Invoke(SyntaxTrivia trivia)
      {
        return trivia.SyntaxTree != null;
      }
    }

    [Serializable]
    internal sealed class IsIndentTrivia : FSharpFunc<Tuple<UserTrivia, SyntaxToken>, bool>
    {
      public override bool Invoke(Tuple<UserTrivia, SyntaxToken> user)
      {
        return user.Item1.Tag == UserTrivia.Tags.Indent;
      }
    }
  }

  internal static partial class FormattingHelpers
  {
    /// <summary>
    /// Formats a document that has a syntax tree; any other document gives None.
    /// </summary>
    internal static FSharpOption<Document> FormatDocumentText(Document doc, FormattingOptions options, FSharpFunc<SyntaxNode, bool> service_0, FSharpFunc<SyntaxNode, SyntaxToken> service_1, ILanguageTabSettings tabSettings)
    {
      if (!doc.SupportsSyntaxTree)
        return null;
      return GetFormattedDocument(options, tabSettings, service_0, service_1, doc);
    }
  }
}
