using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.CodeAnalysis.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using UserTriviaList = Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>;
using TriviaPair = System.Tuple<Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>>;
using TriviaFunc = Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<DevExpress.SolriNex.Formatting.Core.TokenKind, System.Tuple<Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>>>>;
using TriviaOptions = System.Tuple<Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<DevExpress.SolriNex.Formatting.Core.TokenKind, System.Tuple<Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>>>>, bool, int>;
using KindOptions = System.Tuple<DevExpress.SolriNex.Formatting.Core.TokenKind, System.Tuple<Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<DevExpress.SolriNex.Formatting.Core.TokenKind, System.Tuple<Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>>>>, bool, int>>;
using KindOptionsList = Microsoft.FSharp.Collections.FSharpList<System.Tuple<DevExpress.SolriNex.Formatting.Core.TokenKind, System.Tuple<Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<DevExpress.SolriNex.Formatting.Core.TokenKind, System.Tuple<Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>>>>, bool, int>>>;
using FlatKindOptions = System.Tuple<DevExpress.SolriNex.Formatting.Core.TokenKind, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<DevExpress.SolriNex.Formatting.Core.TokenKind, System.Tuple<Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>>>>, bool, int>;
using FlatKindOptionsList = Microsoft.FSharp.Collections.FSharpList<System.Tuple<DevExpress.SolriNex.Formatting.Core.TokenKind, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<DevExpress.SolriNex.Formatting.Core.TokenKind, System.Tuple<Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>>>>, bool, int>>;
using KindSelector = Microsoft.FSharp.Core.FSharpFunc<System.Tuple<int, int>, DevExpress.SolriNex.Formatting.Core.TokenKind>;
using Service = System.Tuple<Microsoft.FSharp.Core.FSharpFunc<Microsoft.CodeAnalysis.SyntaxNode, bool>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.CodeAnalysis.SyntaxNode, Microsoft.CodeAnalysis.SyntaxToken>>;

namespace TriviaFormatting
{
  /// <summary>
  /// The closures and helpers behind FormattingOptions, FormattingContext and IndentLevelMap. Each
  /// option group becomes a list of (TokenKind, trivia options) entries here: the trivia options
  /// give, for a long or short construct and the token's own kind, the user trivia before and
  /// after a token of that kind.
  /// </summary>
  internal static partial class OptionClosures
  {
    internal static UserTriviaList trivia(params UserTrivia[] items)
    {
      return ListModule.OfArray(items);
    }

    /// <summary>
    /// One WS for Space, nothing for any other SpacesKind.
    /// </summary>
    internal static UserTriviaList spaces(SpacesKind kind)
    {
      return kind.Tag == SpacesKind.Tags.Space ? trivia(DomainHelpers.WS) : UserTriviaList.Empty;
    }

    /// <summary>
    /// The anchor an alignment is measured from, as getOptions maps it: any kind without a
    /// branch of its own aligns like an expression.
    /// </summary>
    internal static BasedOnKind basedOn(AlignKind align)
    {
      switch (align.Tag)
      {
        case AlignKind.Tags.Stmt: return DomainHelpers.Stmt;
        case AlignKind.Tags.DeclName: return DomainHelpers.DeclName;
        case AlignKind.Tags.Decl: return DomainHelpers.Decl;
        case AlignKind.Tags.FirstItem: return DomainHelpers.FirstItem;
        case AlignKind.Tags.FirstDot: return DomainHelpers.FirstDot;
        default: return DomainHelpers.Exp;
      }
    }

    /// <summary>
    /// A line break followed by the indent of the given anchor plus level indentation steps.
    /// </summary>
    internal static UserTriviaList newLine(BasedOnKind anchor, int level)
    {
      return trivia(DomainHelpers.EOL, UserTrivia.NewIndent(Tuple.Create(anchor, level)));
    }

    internal static UserTriviaList alignedLine(Tuple<AlignKind, int> align)
    {
      return newLine(basedOn(align.Item1), align.Item2);
    }

    /// <summary>
    /// count blank lines in front of the given trivia: each is one more line break.
    /// </summary>
    internal static UserTriviaList blankLines(int count, UserTriviaList tail)
    {
      UserTriviaList result = tail;
      for (int i = 0; i < count; i++)
        result = UserTriviaList.Cons(DomainHelpers.EOL, result);
      return result;
    }

    /// <summary>
    /// Ends the line after a statement, member or brace. The next line is indented like the
    /// enclosing declaration or statement plus level steps: a step back for each statement the
    /// token ends as the body of another one (if (a) return;), and before the next section of a
    /// switch. Before a close brace that lays out its own line only the line break is given (two
    /// indents would add up), nothing where it wraps if long (its length decides) or never wraps
    /// on a block that fits on one line; before any
    /// other close brace the line is a step back. Before else,
    /// catch, finally or the while of a do their own option decides; without one they stay on
    /// their line, or on a line of their own aligned with their statement.
    /// </summary>
    internal static UserTriviaList lineEnd(FormattingOptions options, SyntaxToken token, BasedOnKind anchor, int level)
    {
      SyntaxToken next = token.GetNextToken();
      if (next.IsKind(SyntaxKind.ElseKeyword) || next.IsKind(SyntaxKind.CatchKeyword) || next.IsKind(SyntaxKind.FinallyKeyword) || (next.IsKind(SyntaxKind.WhileKeyword) && next.Parent is DoStatementSyntax))
      {
        if (options.placeOnNewLine != null)
          return UserTriviaList.Empty;
        bool onNewLine = token.TrailingTrivia.Concat(next.LeadingTrivia).Any(t => t.IsKind(SyntaxKind.EndOfLineTrivia));
        // The statement before else is the body of its if: one step back to the if.
        bool ifBody = token.Parent is StatementSyntax && !(token.Parent is BlockSyntax) && token.Parent.Parent is IfStatementSyntax && next.IsKind(SyntaxKind.ElseKeyword);
        return onNewLine ? newLine(anchor, level - embeddedDepth(token) - (ifBody ? 1 : 0)) : existTrail(options, token);
      }
      // A close brace that wraps if long brings its own line in a long block and stays on the
      // line in a short one; one that never wraps stays on the line of a block that fits on it.
      if (next.IsKind(SyntaxKind.CloseBraceToken) && (closeBraceWrap(options, next) is WrapOption.WrapIfLong || joinsLine(options, next)))
        return UserTriviaList.Empty;
      if (next.IsKind(SyntaxKind.EndOfFileToken) || (next.IsKind(SyntaxKind.CloseBraceToken) && closeBraceLaidOut(options, next)))
        return trivia(DomainHelpers.EOL);
      // A block on one line whose braces no option lays out stays on its line.
      BlockSyntax block = token.Parent?.AncestorsAndSelf().OfType<StatementSyntax>().FirstOrDefault(s => s.Parent is BlockSyntax && s.GetLastToken() == token)?.Parent as BlockSyntax;
      if ((next.IsKind(SyntaxKind.CloseBraceToken) && onOneLine(next.Parent)) || (block != null && onOneLine(block) && !closeBraceLaidOut(options, block.CloseBraceToken)))
        return keepSpace(token);
      if (block != null && joinsLine(options, block.CloseBraceToken))
        return trivia(DomainHelpers.WS);
      // So does an accessor in an accessor list that goes on one line.
      AccessorListSyntax accessors = token.Parent?.AncestorsAndSelf().OfType<AccessorDeclarationSyntax>().FirstOrDefault(a => a.GetLastToken() == token)?.Parent as AccessorListSyntax;
      if (accessors != null && joinsLine(options, accessors.CloseBraceToken))
        return trivia(DomainHelpers.WS);
      level -= embeddedDepth(token);
      if (next.IsKind(SyntaxKind.CloseBraceToken))
        level -= 1;
      else if ((next.IsKind(SyntaxKind.CaseKeyword) || next.IsKind(SyntaxKind.DefaultKeyword)) && next.Parent is SwitchLabelSyntax && !(token.Parent is SwitchLabelSyntax))
        level -= 1;
      return newLine(anchor, level);
    }

    internal static UserTriviaList lineEnd(FormattingOptions options, SyntaxToken token, int level)
    {
      return lineEnd(options, token, DomainHelpers.Decl, level);
    }

    internal static bool onOneLine(SyntaxNode node)
    {
      return node != null && !node.DescendantTrivia(node.Span).Any(t => t.IsKind(SyntaxKind.EndOfLineTrivia));
    }

    /// <summary>
    /// One space after the token where its gap has any, none where it has none.
    /// </summary>
    internal static UserTriviaList keepSpace(SyntaxToken token)
    {
      bool spaced = token.TrailingTrivia.Concat(token.GetNextToken().LeadingTrivia).Any(t => t.IsKind(SyntaxKind.WhitespaceTrivia) || t.IsKind(SyntaxKind.EndOfLineTrivia));
      return spaced ? trivia(DomainHelpers.WS) : UserTriviaList.Empty;
    }

    /// <summary>
    /// After a close parenthesis, bracket or angle: nothing before the tokens that never take a
    /// space before them (the next token decides for a brace or an arrow), and otherwise one space
    /// where there was one, as before "is", ":" or "where".
    /// </summary>
    internal static UserTriviaList closeTrail(SyntaxToken token)
    {
      switch (token.GetNextToken().Kind())
      {
        case SyntaxKind.SemicolonToken:
        case SyntaxKind.CommaToken:
        case SyntaxKind.CloseParenToken:
        case SyntaxKind.CloseBracketToken:
        case SyntaxKind.CloseBraceToken:
        case SyntaxKind.DotToken:
        case SyntaxKind.QuestionToken:
        case SyntaxKind.OpenParenToken:
        case SyntaxKind.OpenBracketToken:
        case SyntaxKind.OpenBraceToken:
        case SyntaxKind.EqualsGreaterThanToken:
        case SyntaxKind.MinusGreaterThanToken:
        case SyntaxKind.PlusPlusToken:
        case SyntaxKind.MinusMinusToken:
        case SyntaxKind.ExclamationToken:
          return UserTriviaList.Empty;
        default:
          return keepSpace(token);
      }
    }

    /// <summary>
    /// How many statements the token ends as the embedded body of another statement: 1 for the
    /// semicolon of "if (a) return;", and for the close brace of "if (a) while (b) { }", whose
    /// lines are measured from the statement that owns the brace. An if after else stays on the
    /// else's line and adds none.
    /// </summary>
    internal static int embeddedDepth(SyntaxToken token)
    {
      if (token.IsKind(SyntaxKind.CloseBraceToken))
      {
        SyntaxNode owner = token.Parent is BlockSyntax ? token.Parent.Parent : token.Parent;
        return embeddedDepth(token, owner is ElseClauseSyntax ? owner.Parent : owner as StatementSyntax);
      }
      return token.IsKind(SyntaxKind.SemicolonToken) ? embeddedDepth(token, token.Parent as StatementSyntax) : 0;
    }

    internal static int embeddedDepth(SyntaxToken token, SyntaxNode statement)
    {
      int depth = 0;
      while (statement != null && statement.Parent != null && statement.Parent.GetLastToken() == token)
      {
        SyntaxNode parent = statement.Parent;
        if (parent is ElseClauseSyntax)
        {
          if (!(statement is IfStatementSyntax))
            depth++;
          statement = parent.Parent;
        }
        else if (parent is IfStatementSyntax || parent is CommonForEachStatementSyntax || parent is ForStatementSyntax || parent is WhileStatementSyntax || parent is UsingStatementSyntax || parent is LockStatementSyntax || parent is FixedStatementSyntax)
        {
          depth++;
          statement = parent;
        }
        else
          break;
      }
      return depth;
    }

    /// <summary>
    /// Whether the close brace gets its own line from a braces group, so that the token before it
    /// must give no indent of its own.
    /// </summary>
    internal static bool closeBraceLaidOut(FormattingOptions options, SyntaxToken brace)
    {
      foreach (Tuple<TokenKind, SyntaxNode> kind in tokenKinds(brace, null))
      {
        int tag = kind.Item1.Tag;
        if (tag >= TokenKind.Tags.CloseBraceOfNamespaceDeclaration && tag <= TokenKind.Tags.CloseBraceOfPrevNamespaceDeclaration) return options.namespaceBraces != null;
        if (tag >= TokenKind.Tags.CloseBraceOfClassDeclaration && tag <= TokenKind.Tags.CloseBraceOfPrevEnumDeclaration) return options.typeBraces != null;
        if (tag >= TokenKind.Tags.CloseBraceOfConstructorDeclaration && tag <= TokenKind.Tags.CloseBraceOfPrevMethodDeclaration) return options.methodBraces != null;
        if (tag >= TokenKind.Tags.CloseBraceOfPropertyDeclaration && tag <= TokenKind.Tags.CloseBraceOfPrevEventDeclaration) return options.propertyBraces != null;
        if (tag == TokenKind.Tags.CloseBraceOfAccessorDeclaration) return options.accessorBraces != null;
        if (tag >= TokenKind.Tags.CloseBraceOfAnonymousMethodDeclaration && tag <= TokenKind.Tags.CloseBraceOfParenthesizedLambda) return options.anonymousMethodBraces != null;
        if (tag >= TokenKind.Tags.CloseBraceOfIfStatement && tag <= TokenKind.Tags.CloseBraceOfUncheckedStatement) return options.statementBraces != null;
        if (tag == TokenKind.Tags.CloseBraceOfArrayInitializer || tag == TokenKind.Tags.CloseBraceOfCollectionInitializer || tag == TokenKind.Tags.CloseBraceOfObjectInitializer) return options.initializerSpaces != null || options.arrayInitializer != null || options.collectionInitializer != null || options.objectInitializer != null;
      }
      return false;
    }

    /// <summary>
    /// How the close brace's braces group wraps it; null without a group.
    /// </summary>
    internal static WrapOption closeBraceWrap(FormattingOptions options, SyntaxToken brace)
    {
      FSharpOption<BracesOptions> group = bracesGroup(options, brace);
      return group != null ? group.Value.WrapCloseBrace : null;
    }

    /// <summary>
    /// The braces group of the close brace; null without one.
    /// </summary>
    internal static FSharpOption<BracesOptions> bracesGroup(FormattingOptions options, SyntaxToken brace)
    {
      foreach (Tuple<TokenKind, SyntaxNode> kind in tokenKinds(brace, null))
      {
        int tag = kind.Item1.Tag;
        FSharpOption<BracesOptions> group =
          tag >= TokenKind.Tags.CloseBraceOfNamespaceDeclaration && tag <= TokenKind.Tags.CloseBraceOfPrevNamespaceDeclaration ? options.namespaceBraces :
          tag >= TokenKind.Tags.CloseBraceOfClassDeclaration && tag <= TokenKind.Tags.CloseBraceOfPrevEnumDeclaration ? options.typeBraces :
          tag >= TokenKind.Tags.CloseBraceOfConstructorDeclaration && tag <= TokenKind.Tags.CloseBraceOfPrevMethodDeclaration ? options.methodBraces :
          tag >= TokenKind.Tags.CloseBraceOfPropertyDeclaration && tag <= TokenKind.Tags.CloseBraceOfPrevEventDeclaration ? options.propertyBraces :
          tag == TokenKind.Tags.CloseBraceOfAccessorDeclaration ? options.accessorBraces :
          tag >= TokenKind.Tags.CloseBraceOfAnonymousMethodDeclaration && tag <= TokenKind.Tags.CloseBraceOfParenthesizedLambda ? options.anonymousMethodBraces :
          tag >= TokenKind.Tags.CloseBraceOfIfStatement && tag <= TokenKind.Tags.CloseBraceOfUncheckedStatement ? options.statementBraces : null;
        if (group != null)
          return group;
      }
      return null;
    }

    /// <summary>
    /// Whether the close brace never wraps and its block fits on one line.
    /// </summary>
    internal static bool joinsLine(FormattingOptions options, SyntaxToken brace)
    {
      return closeBraceWrap(options, brace) is WrapOption._NoWrap && fitsOneLine(options, brace.Parent);
    }

    /// <summary>
    /// Braces that never wrap keep their block on one line; a block that cannot be, for a comment
    /// or directive inside it that keeps its line or content on several lines, has its content
    /// and close brace on lines of their own, as has one with declarations or switch sections in
    /// it, which take lines of their own.
    /// </summary>
    internal static BracesOptions oneLineOrWrapped(FormattingOptions options, BracesOptions braces, SyntaxToken token)
    {
      if (!(braces.WrapCloseBrace is WrapOption._NoWrap) || fitsOneLine(options, token.Parent))
        return braces;
      // A statement block's close brace stands at its statement (the first if of an else-if
      // chain), as its content is measured.
      braces = braces.WithWrapCloseBrace(WrapOption.NewWrap(WrapKind.WrapBefore));
      return token.Parent is BlockSyntax && token.Parent.Parent != null && statementBraceIndex(token.Parent.Parent) >= 0 ? braces.WithAlignCloseBrace(Tuple.Create(AlignKind.WithStatement, 0)) : braces;
    }

    internal static bool fitsOneLine(FormattingOptions options, SyntaxNode node)
    {
      if (node == null)
        return true;
      if (node.DescendantNodes().Any(n => (n is MemberDeclarationSyntax && !(n is EnumMemberDeclarationSyntax)) || n is SwitchSectionSyntax))
        return false;
      SourceText text = node.SyntaxTree.GetText();
      SyntaxToken open = node.ChildTokens().FirstOrDefault(t => t.IsKind(SyntaxKind.OpenBraceToken));
      SyntaxToken close = node.ChildTokens().LastOrDefault(t => t.IsKind(SyntaxKind.CloseBraceToken));
      if (open.IsKind(SyntaxKind.None) || close.IsKind(SyntaxKind.None))
        return true;
      // Content on several lines, which no option joins (statements, blank lines between them),
      // or a block inside whose braces always wrap splits the block too.
      if (node.DescendantTokens().Any(t => t.IsKind(SyntaxKind.CloseBraceToken) && t.Parent != node && closeBraceWrap(options, t) is WrapOption.Wrap))
        return false;
      // Line breaks that this run takes out do not count: those inside a block within that it
      // puts on one line, before an open brace that never wraps, or before what place-on-new-line
      // puts after a close brace.
      SyntaxToken firstIn = open.GetNextToken(), lastIn = close.GetPreviousToken();
      if (node.DescendantTrivia().Any(t => t.IsKind(SyntaxKind.EndOfLineTrivia) && t.SpanStart > firstIn.SpanStart && t.SpanStart < lastIn.SpanStart
        && !t.Token.Parent.AncestorsAndSelf().TakeWhile(n => n != node).Any(n => n is BlockSyntax block && t.SpanStart > block.OpenBraceToken.SpanStart && t.SpanStart < block.CloseBraceToken.SpanStart && joinsLine(options, block.CloseBraceToken))
        && !joinsPreviousLine(options, t.Token.SpanStart > t.SpanStart ? t.Token : t.Token.GetNextToken())))
        return false;
      return !node.DescendantTrivia(TextSpan.FromBounds(open.Span.End, close.SpanStart)).Any(t => t.IsKind(SyntaxKind.SingleLineCommentTrivia) || TriviaFormatter.endsLine(t)
        || (t.IsKind(SyntaxKind.MultiLineCommentTrivia) && text.ToString(TextSpan.FromBounds(text.Lines.GetLineFromPosition(t.SpanStart).Start, t.SpanStart)).Trim().Length == 0));
    }

    /// <summary>
    /// Whether the token goes on the line of the token before it: an open brace that never wraps,
    /// an if that place-on-new-line puts after else, or an else, catch, finally or while of a do
    /// that it puts after a close brace.
    /// </summary>
    internal static bool joinsPreviousLine(FormattingOptions options, SyntaxToken token)
    {
      if (token.IsKind(SyntaxKind.OpenBraceToken))
      {
        FSharpOption<BracesOptions> group = bracesGroup(options, token.Parent.ChildTokens().LastOrDefault(t => t.IsKind(SyntaxKind.CloseBraceToken)));
        return group != null && group.Value.WrapOpenBrace is WrapOption._NoWrap;
      }
      if (options.placeOnNewLine != null && token.IsKind(SyntaxKind.IfKeyword) && token.Parent.Parent is ElseClauseSyntax)
        return true;
      if (options.placeOnNewLine == null || !afterOwnBlock(token))
        return false;
      PlaceOnNewLineOptions p = options.placeOnNewLine.Value;
      switch (token.Kind())
      {
        case SyntaxKind.ElseKeyword: return !p.ElseOnNewLine;
        case SyntaxKind.CatchKeyword: return !p.CatchOnNewLine;
        case SyntaxKind.FinallyKeyword: return !p.FinallyOnNewLine;
        case SyntaxKind.WhileKeyword: return token.Parent is DoStatementSyntax && !p.WhileOnNewLine;
        default: return false;
      }
    }

    /// <summary>
    /// Whether the token follows the close brace of a block of its own statement: an else after
    /// the block of its if, the while of a do after the do's, a catch or finally after the try's
    /// or a catch's.
    /// </summary>
    internal static bool afterOwnBlock(SyntaxToken token)
    {
      SyntaxToken before = token.GetPreviousToken();
      SyntaxNode owner = before.Parent is BlockSyntax ? before.Parent.Parent : null;
      if (owner is CatchClauseSyntax)
        owner = owner.Parent;
      return before.IsKind(SyntaxKind.CloseBraceToken) && owner != null && (owner == token.Parent || owner == token.Parent?.Parent);
    }

    /// <summary>
    /// True when the option puts a line break at its token: always for Wrap, and for WrapIfLong
    /// only when the construct is long or spans lines.
    /// </summary>
    internal static bool wraps(WrapOption wrap, bool isLong)
    {
      return wrap is WrapOption.Wrap || (wrap is WrapOption.WrapIfLong && isLong);
    }

    internal static bool wrapsBefore(WrapOption wrap)
    {
      WrapOption.WrapIfLong wrapIfLong = wrap as WrapOption.WrapIfLong;
      WrapOption.Wrap wrapAlways = wrap as WrapOption.Wrap;
      WrapKind kind = wrapIfLong != null ? wrapIfLong.item : wrapAlways != null ? wrapAlways.item : null;
      return kind != null && kind.Tag == WrapKind.WrapBefore.Tag;
    }

    internal static KindOptions entry(TokenKind kind, TriviaOptions options)
    {
      return Tuple.Create(kind, options);
    }

    internal static KindOptionsList entries(TriviaOptions options, params int[] tags)
    {
      return ListModule.OfSeq(tags.Select(tag => entry(kindsByTag[tag], options)));
    }

    internal static KindOptionsList concat(params KindOptionsList[] lists)
    {
      return ListModule.Concat(lists);
    }

    /// <summary>
    /// Trivia that does not depend on the length of the construct.
    /// </summary>
    internal static TriviaOptions fixedTrivia(FormattingOptions options, UserTriviaList lead, UserTriviaList trail)
    {
      return options.getTriviaOptions<UserTriviaList, UserTriviaList, bool, TokenKind>(lead, trail);
    }

    /// <summary>
    /// The trivia already around the token, kept as it is.
    /// </summary>
    internal static UserTriviaList existLead(FormattingOptions options, SyntaxToken token)
    {
      return options.getExistLeadingTrivia(token);
    }

    internal static UserTriviaList existTrail(FormattingOptions options, SyntaxToken token)
    {
      return options.getExistTrailingTrivia(token);
    }

    [Serializable]
    internal sealed class TokenOptionsFinder : FSharpFunc<FlatKindOptions, FSharpOption<TokenOptions>>
    {
      public SyntaxToken token;

      public Service service;

      /// <summary>
      /// The token's kinds are worked out on the first entry and kept for the rest of the list.
      /// </summary>
      internal FSharpList<Tuple<TokenKind, SyntaxNode>> kinds;

      internal TokenOptionsFinder(SyntaxToken token, Service service)
      {
        this.token = token;
        this.service = service;
      }

      /// <summary>
      /// An entry matches when the token stands for a kind with the entry's tag; the data of a
      /// list kind belongs to the token, so the token's own kind goes into the options.
      /// </summary>
      public override FSharpOption<TokenOptions> Invoke(FlatKindOptions entry)
      {
        if (kinds == null)
          kinds = tokenKinds(token, service);
        foreach (Tuple<TokenKind, SyntaxNode> kind in kinds)
        {
          if (kind.Item1.Tag == entry.Item1.Tag)
            return FSharpOption<TokenOptions>.Some(new TokenOptions(entry.Item2, kind.Item2, entry.Item3, entry.Item4, kind.Item1));
        }
        return null;
      }
    }

    [Serializable]
    internal sealed class TokenOptionsMatcher : FSharpFunc<FlatKindOptionsList, FSharpOption<TokenOptions>>
    {
      public FSharpFunc<FlatKindOptions, FSharpOption<TokenOptions>> finder;

      internal TokenOptionsMatcher(FSharpFunc<FlatKindOptions, FSharpOption<TokenOptions>> finder)
      {
        this.finder = finder;
      }

      /// <summary>
      /// The first entry in list order that matches wins.
      /// </summary>
      public override FSharpOption<TokenOptions> Invoke(FlatKindOptionsList list)
      {
        return ListModule.TryPick(finder, list);
      }
    }

    [Serializable]
    internal sealed class EnabledOptionPredicate<b> : FSharpFunc<Tuple<b, FormattingOptionInfo>, bool>
    {
      public override bool Invoke(Tuple<b, FormattingOptionInfo> pair)
      {
        return pair.Item2.IsEnabled;
      }
    }

    [Serializable]
    internal sealed class EnabledOptionsFilter<b> : FSharpFunc<FSharpList<Tuple<b, FormattingOptionInfo>>, FSharpList<Tuple<b, FormattingOptionInfo>>>
    {
      public FSharpFunc<Tuple<b, FormattingOptionInfo>, bool> isEnabled;

      internal EnabledOptionsFilter(FSharpFunc<Tuple<b, FormattingOptionInfo>, bool> isEnabled)
      {
        this.isEnabled = isEnabled;
      }

      public override FSharpList<Tuple<b, FormattingOptionInfo>> Invoke(FSharpList<Tuple<b, FormattingOptionInfo>> list)
      {
        return ListModule.Filter(isEnabled, list);
      }
    }

    [Serializable]
    internal sealed class EnabledOptionsMapper<a, b> : FSharpFunc<IEnumerable<a>, FSharpList<Tuple<b, FormattingOptionInfo>>>
    {
      public FSharpFunc<a, Tuple<b, FormattingOptionInfo>> map;

      public FSharpFunc<FSharpList<Tuple<b, FormattingOptionInfo>>, FSharpList<Tuple<b, FormattingOptionInfo>>> filter;

      internal EnabledOptionsMapper(FSharpFunc<a, Tuple<b, FormattingOptionInfo>> map, FSharpFunc<FSharpList<Tuple<b, FormattingOptionInfo>>, FSharpList<Tuple<b, FormattingOptionInfo>>> filter)
      {
        this.map = map;
        this.filter = filter;
      }

      public override FSharpList<Tuple<b, FormattingOptionInfo>> Invoke(IEnumerable<a> items)
      {
        return filter.Invoke(SeqModule.ToList(SeqModule.Map(map, items)));
      }
    }

    [Serializable]
    internal sealed class OptionInfoSelector<b> : FSharpFunc<Tuple<b, FormattingOptionInfo>, b>
    {
      public override b Invoke(Tuple<b, FormattingOptionInfo> pair)
      {
        return pair.Item1;
      }
    }

    [Serializable]
    internal sealed class OptionListSelector<b> : FSharpFunc<FSharpList<Tuple<b, FormattingOptionInfo>>, FSharpList<b>>
    {
      public FSharpFunc<Tuple<b, FormattingOptionInfo>, b> selectOption;

      internal OptionListSelector(FSharpFunc<Tuple<b, FormattingOptionInfo>, b> selectOption)
      {
        this.selectOption = selectOption;
      }

      public override FSharpList<b> Invoke(FSharpList<Tuple<b, FormattingOptionInfo>> list)
      {
        return ListModule.Map(selectOption, list);
      }
    }

    [Serializable]
    internal sealed class EnableFilterPipeline<a, b> : FSharpFunc<IEnumerable<a>, FSharpList<b>>
    {
      public FSharpFunc<IEnumerable<a>, FSharpList<Tuple<b, FormattingOptionInfo>>> mapXyIterable;

      public FSharpFunc<FSharpList<Tuple<b, FormattingOptionInfo>>, FSharpList<b>> map1;

      internal EnableFilterPipeline(FSharpFunc<IEnumerable<a>, FSharpList<Tuple<b, FormattingOptionInfo>>> mapXyIterable, FSharpFunc<FSharpList<Tuple<b, FormattingOptionInfo>>, FSharpList<b>> map1)
      {
        this.mapXyIterable = mapXyIterable;
        this.map1 = map1;
      }

      public override FSharpList<b> Invoke(IEnumerable<a> items)
      {
        return map1.Invoke(mapXyIterable.Invoke(items));
      }
    }

    /// <summary>
    /// The trivia of a wrapping option. Unwrapped, the token gets spaces_0 before and spaces_1
    /// after it; wrapped, the line break and indent go before the token for WrapBefore and after it
    /// for WrapAfter, and the other side keeps its spaces.
    /// </summary>
    [Serializable]
    internal sealed class WrappingTriviaFunction : OptimizedClosures.FSharpFunc<bool, TokenKind, TriviaPair>
    {
      public SpacesKind spaces_0;
      public SpacesKind spaces_1;
      public WrapOption wrap;
      public AlignKind align_0;
      public int align_1;
      public UserTriviaList spaces;
      public UserTriviaList wrapping;

      internal WrappingTriviaFunction(SpacesKind spaces_0, SpacesKind spaces_1, WrapOption wrap, AlignKind align_0, int align_1, UserTriviaList spaces, UserTriviaList wrapping)
      {
        this.spaces_0 = spaces_0;
        this.spaces_1 = spaces_1;
        this.wrap = wrap;
        this.align_0 = align_0;
        this.align_1 = align_1;
        this.spaces = spaces;
        this.wrapping = wrapping;
      }

      public override TriviaPair Invoke(bool isLong, TokenKind kind)
      {
        UserTriviaList lead = OptionClosures.spaces(spaces_0);
        if (!wraps(wrap, isLong))
          return Tuple.Create(lead, spaces);
        return wrapsBefore(wrap) ? Tuple.Create(wrapping, spaces) : Tuple.Create(lead, wrapping);
      }
    }

    [Serializable]
    internal sealed class SpacesOptionsFactory<a, b> : OptimizedClosures.FSharpFunc<a, b, TriviaPair>
    {
      public SpacesKind lead;
      public SpacesKind trail;

      internal SpacesOptionsFactory(SpacesKind lead, SpacesKind trail)
      {
        this.lead = lead;
        this.trail = trail;
      }

      public override TriviaPair Invoke(a isLong, b kind)
      {
        return Tuple.Create(spaces(lead), spaces(trail));
      }
    }

    [Serializable]
    internal sealed class TriviaWrapOptionsFactory<a, b, c, f> : OptimizedClosures.FSharpFunc<a, f, Tuple<b, c>>
    {
      public FSharpFunc<a, b> lead;
      public c trail;

      internal TriviaWrapOptionsFactory(FSharpFunc<a, b> lead, c trail)
      {
        this.lead = lead;
        this.trail = trail;
      }

      public override Tuple<b, c> Invoke(a isLong, f kind)
      {
        return Tuple.Create(lead.Invoke(isLong), trail);
      }
    }

    [Serializable]
    internal sealed class TriviaOptionsFactory<a, b, c, d> : OptimizedClosures.FSharpFunc<c, d, Tuple<a, b>>
    {
      public a lead;
      public b trail;

      internal TriviaOptionsFactory(a lead, b trail)
      {
        this.lead = lead;
        this.trail = trail;
      }

      public override Tuple<a, b> Invoke(c isLong, d kind)
      {
        return Tuple.Create(lead, trail);
      }
    }

    [Serializable]
    internal sealed class DefaultListSelector<b> : FSharpFunc<FSharpOption<FSharpList<b>>, FSharpList<b>>
    {
      public FSharpList<b> defaultValue;

      internal DefaultListSelector(FSharpList<b> defaultValue)
      {
        this.defaultValue = defaultValue;
      }

      public override FSharpList<b> Invoke(FSharpOption<FSharpList<b>> list)
      {
        return Operators.DefaultArg(list, defaultValue);
      }
    }

    [Serializable]
    internal sealed class OptionListCollector<a, b> : FSharpFunc<FSharpOption<a>, FSharpList<b>>
    {
      public FSharpFunc<a, FSharpList<b>> func;
      public FSharpFunc<FSharpOption<FSharpList<b>>, FSharpList<b>> lambda;

      internal OptionListCollector(FSharpFunc<a, FSharpList<b>> func, FSharpFunc<FSharpOption<FSharpList<b>>, FSharpList<b>> lambda)
      {
        this.func = func;
        this.lambda = lambda;
      }

      public override FSharpList<b> Invoke(FSharpOption<a> option)
      {
        return lambda.Invoke(OptionModule.Map(func, option));
      }
    }

    /// <summary>
    /// Applies a builder to a group that may be unset, through collectOptions.
    /// </summary>
    [Serializable]
    internal abstract class OptionApplier<TOption, TItem> : OptimizedClosures.FSharpFunc<FSharpFunc<TOption, FSharpList<TItem>>, FSharpOption<TOption>, FSharpList<TItem>>
    {
      public FormattingOptions @this;

      internal OptionApplier(FormattingOptions @this)
      {
        this.@this = @this;
      }

      public override FSharpList<TItem> Invoke(FSharpFunc<TOption, FSharpList<TItem>> builder, FSharpOption<TOption> option)
      {
        return @this.collectOptions(builder).Invoke(option);
      }
    }

    /// <summary>
    /// A type function of two type arguments: Specialize twice, then the closure is built.
    /// </summary>
    [Serializable]
    internal abstract class TwoLevelTypeFunction : FSharpTypeFunc
    {
      public override object Specialize<A>()
      {
        return new Level2<A>(this);
      }

      internal abstract object Build<A, B>();

      [Serializable]
      internal sealed class Level2<A> : FSharpTypeFunc
      {
        public TwoLevelTypeFunction outer;

        internal Level2(TwoLevelTypeFunction outer)
        {
          this.outer = outer;
        }

        public override object Specialize<B>()
        {
          return outer.Build<A, B>();
        }
      }
    }

    /// <summary>
    /// Line breaks keep the trivia as it stands: a line break or a single-line comment (which
    /// ends its line) in the gap, or a directive or other trivia kept as it is.
    /// </summary>
    [Serializable]
    internal sealed class NewLineTriviaPredicate : FSharpFunc<UserTrivia, bool>
    {
      public override bool Invoke(UserTrivia trivia)
      {
        switch (trivia.Tag)
        {
          case UserTrivia.Tags.EndOfLine:
          case UserTrivia.Tags.SingleComment:
            return true;
          case UserTrivia.Tags.ExistTrivia:
            return ((UserTrivia.ExistTrivia)trivia).item.IsDirective || ((UserTrivia.ExistTrivia)trivia).item.IsKind(SyntaxKind.SingleLineDocumentationCommentTrivia);
          default:
            return false;
        }
      }
    }

    /// <summary>
    /// Existing trivia as user trivia: line breaks and comments by their kind, anything else
    /// (whitespace, directives, documentation) kept as it is. Kept trivia gives way to what the
    /// other token of the gap asks for, so an existing indent never adds up with a new one.
    /// </summary>
    [Serializable]
    internal sealed class SyntaxTriviaConverter : FSharpFunc<SyntaxTrivia, UserTrivia>
    {
      public override UserTrivia Invoke(SyntaxTrivia trivia)
      {
        switch (trivia.Kind())
        {
          case SyntaxKind.EndOfLineTrivia:
            return DomainHelpers.EOL;
          case SyntaxKind.SingleLineCommentTrivia:
            return UserTrivia.NewSingleComment(trivia.ToString());
          case SyntaxKind.MultiLineCommentTrivia:
            return UserTrivia.NewMultiComment(trivia.ToString());
          default:
            return UserTrivia.NewExistTrivia(trivia);
        }
      }
    }

    [Serializable]
    internal sealed class GetTokenOptionsClosure : FSharpFunc<SyntaxToken, FSharpOption<TokenOptions>>
    {
      public FormattingContext @this;

      internal GetTokenOptionsClosure(FormattingContext @this)
      {
        this.@this = @this;
      }

      public override FSharpOption<TokenOptions> Invoke(SyntaxToken token)
      {
        return @this.getTokenOptions(token);
      }
    }

    [Serializable]
    internal sealed class GetIndentLevelClosure : FSharpFunc<SyntaxNode, int>
    {
      public IndentLevelMap @this;

      internal GetIndentLevelClosure(IndentLevelMap @this)
      {
        this.@this = @this;
      }

      public override int Invoke(SyntaxNode node)
      {
        return @this.getIndentLevel(node);
      }
    }

    [Serializable]
    internal sealed class SetIndentLevelClosure : OptimizedClosures.FSharpFunc<int, SyntaxNode, Unit>
    {
      public IndentLevelMap @this;

      internal SetIndentLevelClosure(IndentLevelMap @this)
      {
        this.@this = @this;
      }

      public override Unit Invoke(int level, SyntaxNode node)
      {
        @this.setIndentLevel(level, node);
        return null;
      }
    }

    /// <summary>
    /// Turns the per-source lists into the flat entries GetKindOptions searches, in source order.
    /// </summary>
    [Serializable]
    internal sealed class KindOptionsFlattener : FSharpFunc<FSharpList<KindOptionsList>, FlatKindOptionsList>
    {
      public override FlatKindOptionsList Invoke(FSharpList<KindOptionsList> lists)
      {
        return ListModule.OfSeq(ListModule.Concat(lists).Select(e => Tuple.Create(e.Item1, e.Item2.Item1, e.Item2.Item2, e.Item2.Item3)));
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsFirst : FSharpFunc<FSharpFunc<SyntaxToken, KindOptionsList>, KindOptionsList>
    {
      public SyntaxToken token;

      internal TokenRelatedOptionsFirst(SyntaxToken token)
      {
        this.token = token;
      }

      public override KindOptionsList Invoke(FSharpFunc<SyntaxToken, KindOptionsList> source)
      {
        return source.Invoke(token);
      }
    }

    /// <summary>
    /// One option source of tokenRelatedOptions: the entries one *Options builder gives for a
    /// token.
    /// </summary>
    [Serializable]
    internal abstract class TokenOptionsSource : FSharpFunc<SyntaxToken, KindOptionsList>
    {
      public FormattingOptions @this;

      internal TokenOptionsSource(FormattingOptions @this)
      {
        this.@this = @this;
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsSecond : TokenOptionsSource
    {
      internal TokenRelatedOptionsSecond(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.namespaceOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsThird : TokenOptionsSource
    {
      internal TokenRelatedOptionsThird(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.typeOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsFourth : TokenOptionsSource
    {
      internal TokenRelatedOptionsFourth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.methodOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsFifth : TokenOptionsSource
    {
      internal TokenRelatedOptionsFifth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.propertyOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsSixth : TokenOptionsSource
    {
      internal TokenRelatedOptionsSixth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.fieldOptions<bool, TokenKind>(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsSeventh : TokenOptionsSource
    {
      internal TokenRelatedOptionsSeventh(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.accessorOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsEighth : TokenOptionsSource
    {
      internal TokenRelatedOptionsEighth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.anonymousMethodOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsNinth : TokenOptionsSource
    {
      internal TokenRelatedOptionsNinth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.lambdaOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsTenth : TokenOptionsSource
    {
      internal TokenRelatedOptionsTenth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.statementOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsEleventh : TokenOptionsSource
    {
      internal TokenRelatedOptionsEleventh(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.placeOnNewLineOptions<bool, TokenKind>(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsTwelfth : TokenOptionsSource
    {
      internal TokenRelatedOptionsTwelfth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.ternaryOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsThirteenth : TokenOptionsSource
    {
      internal TokenRelatedOptionsThirteenth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.binaryOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsFourteenth : TokenOptionsSource
    {
      internal TokenRelatedOptionsFourteenth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.relationalOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsFifteenth : TokenOptionsSource
    {
      internal TokenRelatedOptionsFifteenth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.bitwiseOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsSixteenth : TokenOptionsSource
    {
      internal TokenRelatedOptionsSixteenth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.logicalOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsSeventeenth : TokenOptionsSource
    {
      internal TokenRelatedOptionsSeventeenth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.coalesceOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsEighteenth : TokenOptionsSource
    {
      internal TokenRelatedOptionsEighteenth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.assignmentOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsNineteenth : TokenOptionsSource
    {
      internal TokenRelatedOptionsNineteenth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.unaryExpressionOptions<bool, TokenKind>(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsTwentieth : TokenOptionsSource
    {
      internal TokenRelatedOptionsTwentieth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.expressionOptions<bool, TokenKind>(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsTwentyFirst : TokenOptionsSource
    {
      internal TokenRelatedOptionsTwentyFirst(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.parametersOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsTwentySecond : TokenOptionsSource
    {
      internal TokenRelatedOptionsTwentySecond(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.argumentsOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsTwentyThird : TokenOptionsSource
    {
      internal TokenRelatedOptionsTwentyThird(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.arrayOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsTwentyFourth : TokenOptionsSource
    {
      internal TokenRelatedOptionsTwentyFourth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.collectionOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsTwentyFifth : TokenOptionsSource
    {
      internal TokenRelatedOptionsTwentyFifth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.objectOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsTwentySixth : TokenOptionsSource
    {
      internal TokenRelatedOptionsTwentySixth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.typeParametersOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsTwentySeventh : TokenOptionsSource
    {
      internal TokenRelatedOptionsTwentySeventh(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.typeArgumentsOptions<bool, TokenKind>(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsTwentyEighth : TokenOptionsSource
    {
      internal TokenRelatedOptionsTwentyEighth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.attributesOptions<bool, TokenKind>(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsTwentyNinth : TokenOptionsSource
    {
      internal TokenRelatedOptionsTwentyNinth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.arrowOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsThirtieth : TokenOptionsSource
    {
      internal TokenRelatedOptionsThirtieth(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.baseListOptions(token);
      }
    }

    [Serializable]
    internal sealed class TokenRelatedOptionsThirtyFirst : TokenOptionsSource
    {
      internal TokenRelatedOptionsThirtyFirst(FormattingOptions @this) : base(@this)
      {
      }

      public override KindOptionsList Invoke(SyntaxToken token)
      {
        return @this.ctorInitOptions(token);
      }
    }
  }
}
