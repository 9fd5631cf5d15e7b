/*
 * Builds, for each group of formatting options, the list that pairs token kinds with the trivia to
 * place before and after those tokens. The groups are namespace, type, method, property and field
 * blank lines, braces, statement spaces, lambda arrows, and placing else, while, catch and
 * finally. Static helpers compute the trivia lists: open and close brace trivia, afterCloseBrace,
 * firstLead and oneLineBreak. bracesRows and linesRows then join these into per-kind rows. Each
 * small closure class captures the FormattingOptions and the current token, so the option
 * machinery can call it later with an option value and get its rows. A row's value is a function
 * from (isLong, kind) to leading and trailing trivia, plus a flag tied to wrap-if-long handling
 * and an alignment number.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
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
  internal static partial class OptionClosures
  {
    /// <summary>
    /// Before an open brace: its own aligned line when the option wraps, the given spaces
    /// otherwise. After it the content starts a new line one step in, after the blank lines
    /// within; a close brace that never wraps keeps the whole block on one line instead, and one
    /// that wraps if long does so in a short block.
    /// </summary>
    internal static TriviaOptions openBraceTrivia(FormattingOptions options, SyntaxToken token, BracesOptions braces, SpacesKind before, SpacesKind after, int withinLines)
    {
      // With no content anchor given, the lines inside the braces are measured from the
      // declaration (Decl).
      return openBraceTrivia(options, token, braces, before, after, withinLines, DomainHelpers.Decl);
    }

    /// <summary>
    /// content is the anchor of the lines inside: the declaration or statement around the brace,
    /// or, for statement blocks, the statement the block belongs to (the first if of an else-if
    /// chain).
    /// </summary>
    internal static TriviaOptions openBraceTrivia(FormattingOptions options, SyntaxToken token, BracesOptions braces, SpacesKind before, SpacesKind after, int withinLines, BasedOnKind content)
    {
      // oneLineOrWrapped returns the brace settings to use for this token; every step below reads
      // the returned settings, not the caller's argument.
      braces = oneLineOrWrapped(options, braces, token);
      // The lead before the brace is a function of isLong, built from whether the brace wraps, how
      // it aligns and the spaces asked for before it. OpenBraceTriviaFunction or
      // getTriviaOptionsWrap calls it once the construct's length is known.
      ClosingLeadFunction lead = new ClosingLeadFunction(braces.WrapOpenBrace, braces.AlignOpenBrace, spaces(before));
      // The trail used when the content moves off the brace's line: withinLines blank lines
      // combined with a new line one step in from content.
      UserTriviaList wrapped = blankLines(withinLines, newLine(content, 1));
      // A close brace that wraps if long takes the content with it: on lines of its own in a long
      // block, on the brace's line in a short one.
      if (braces.WrapCloseBrace is WrapOption.WrapIfLong)
        return Tuple.Create<TriviaFunc, bool, int>(new OpenBraceTriviaFunction(lead, wrapped, spaces(after)), true, braces.AlignOpenBrace.Item2);
      // A close brace that never wraps keeps the content on the brace's line, after the requested
      // spaces. Any other close-brace setting except wrap-if-long (handled above) always puts the
      // content on the new line from wrapped.
      UserTriviaList trail = braces.WrapCloseBrace is WrapOption._NoWrap ? spaces(after) : wrapped;
      // Here the flag is whether the open brace, not the close brace, wraps if long, and the int
      // is the open brace's alignment amount.
      return options.getTriviaOptionsWrap<bool, UserTriviaList, UserTriviaList, bool, int, TokenKind>(lead, trail, braces.WrapOpenBrace is WrapOption.WrapIfLong, braces.AlignOpenBrace.Item2);
    }

    /// <summary>
    /// The two-argument trivia function for the wrap-if-long close-brace case. It returns the
    /// stored lead for isLong, then wrapped for a long block or unwrapped (the after spaces) for a
    /// short one.
    /// </summary>
    [Serializable]
    internal sealed class OpenBraceTriviaFunction : OptimizedClosures.FSharpFunc<bool, TokenKind, TriviaPair>
    {
      public FSharpFunc<bool, UserTriviaList> lead;
      public UserTriviaList wrapped;
      public UserTriviaList unwrapped;

      internal OpenBraceTriviaFunction(FSharpFunc<bool, UserTriviaList> lead, UserTriviaList wrapped, UserTriviaList unwrapped)
      {
        this.lead = lead;
        this.wrapped = wrapped;
        this.unwrapped = unwrapped;
      }

      public override TriviaPair Invoke(bool isLong, TokenKind kind)
      {
        // Example: isLong true gives (lead(true), wrapped), so the content starts a new line;
        // isLong false gives (lead(false), the after spaces).
        return Tuple.Create(lead.Invoke(isLong), isLong ? wrapped : unwrapped);
      }
    }

    /// <summary>
    /// Before a close brace: the lines closeBraceLeadingTrivia lays out, or the given spaces when
    /// a wrap-if-long brace belongs to a short block.
    /// </summary>
    [Serializable]
    internal sealed class CloseBraceLeadFunction : FSharpFunc<bool, UserTriviaList>
    {
      public UserTriviaList wrapped;
      public WrapOption wrap;
      public UserTriviaList unwrapped;

      internal CloseBraceLeadFunction(UserTriviaList wrapped, WrapOption wrap, UserTriviaList unwrapped)
      {
        this.wrapped = wrapped;
        this.wrap = wrap;
        this.unwrapped = unwrapped;
      }

      public override UserTriviaList Invoke(bool isLong)
      {
        // Only a WrapIfLong brace depends on length, and only a short block gets the unwrapped
        // spaces. Every other wrap setting gets the wrapped lines whatever isLong is.
        return wrap is WrapOption.WrapIfLong && !isLong ? unwrapped : wrapped;
      }
    }

    /// <summary>
    /// Leading trivia for a close brace comes from closeBraceLeadingTrivia with the within blank
    /// lines, and the caller's trail goes after the brace. The flag is whether the close brace
    /// wraps if long, and the int is its alignment amount.
    /// </summary>
    internal static TriviaOptions closeBraceTrivia(FormattingOptions options, SyntaxToken token, BracesOptions braces, int withinLines, SpacesKind beforeClose, UserTriviaList trail)
    {
      // Applies the same oneLineOrWrapped adjustment as openBraceTrivia before any setting is
      // read.
      braces = oneLineOrWrapped(options, braces, token);
      UserTriviaList wrapped = options.closeBraceLeadingTrivia(token, braces.WrapCloseBrace, braces.AlignCloseBrace.Item1, braces.AlignCloseBrace.Item2, blankLines(withinLines, UserTriviaList.Empty));
      return options.getTriviaOptionsWrap<bool, UserTriviaList, UserTriviaList, bool, int, TokenKind>(new CloseBraceLeadFunction(wrapped, braces.WrapCloseBrace, spaces(beforeClose)), trail, braces.WrapCloseBrace is WrapOption.WrapIfLong, braces.AlignCloseBrace.Item2);
    }

    /// <summary>
    /// After a close brace: nothing where the construct goes on (else, catch, finally, the while
    /// of a do, or a parenthesis, comma, semicolon or dot after a lambda or initializer), a space
    /// before the initializer of a property, and otherwise the blank lines and the end of the
    /// line. The next line is measured from the statement a statement block belongs to (the first
    /// if of an else-if chain), or from the declaration or statement the brace closes.
    /// </summary>
    internal static UserTriviaList afterCloseBrace(FormattingOptions options, SyntaxToken token, int blank)
    {
      // The choice below depends on the token that follows the brace, not on the brace itself.
      SyntaxToken next = token.GetNextToken();
      switch (next.Kind())
      {
        // These tokens carry on the expression the brace ends, such as a lambda argument or an
        // initializer, so nothing is added after the brace.
        case SyntaxKind.CloseParenToken:
        case SyntaxKind.CloseBracketToken:
        case SyntaxKind.CommaToken:
        case SyntaxKind.SemicolonToken:
        case SyntaxKind.DotToken:
          return UserTriviaList.Empty;
        // An accessor list's close brace followed by = is a property with an initializer, so it
        // gets one space before the =.
        case SyntaxKind.EqualsToken:
          if (token.Parent is AccessorListSyntax)
            return trivia(DomainHelpers.WS);
          break;
      }
      // Only a block's close brace has an owner here: the block's parent, such as the if, while or
      // else clause it belongs to.
      SyntaxNode owner = token.Parent is BlockSyntax ? token.Parent.Parent : null;
      // A non-negative statementBraceIndex for the owner selects the statement (Stmt) as the
      // anchor for the next line. Anything else, including braces that do not close a block, uses
      // the declaration (Decl).
      BasedOnKind anchor = owner != null && statementBraceIndex(owner) >= 0 ? DomainHelpers.Stmt : DomainHelpers.Decl;
      UserTriviaList end = lineEnd(options, token, anchor, 0);
      // No blank lines are added when lineEnd gives nothing, or before another close brace or the
      // end of file. Example: blank 1 puts one blank line before a following member, but none
      // before the enclosing type's close brace.
      return end.IsEmpty || next.IsKind(SyntaxKind.CloseBraceToken) || next.IsKind(SyntaxKind.EndOfFileToken) ? end : blankLines(blank, end);
    }

    /// <summary>
    /// Before the first declaration of a run: the blank lines around it, except right after an
    /// open brace (the braces' within lines decide there) or at the start of the file.
    /// </summary>
    internal static UserTriviaList firstLead(SyntaxToken token, int around)
    {
      SyntaxToken previous = token.GetPreviousToken();
      // A None previous token means this is the first token of the file, so nothing goes before
      // it.
      if (previous.IsKind(SyntaxKind.None))
        return UserTriviaList.Empty;
      // Right after an open brace only a line break is given, because the brace's within lines
      // already supply the blank lines there. Elsewhere, around blank lines come before the break.
      return previous.IsKind(SyntaxKind.OpenBraceToken) ? trivia(DomainHelpers.EOL) : blankLines(around, trivia(DomainHelpers.EOL));
    }

    /// <summary>
    /// Pairs every kind with the same options value, keeping the order of kinds, so one value
    /// serves a whole list of token kinds.
    /// </summary>
    internal static FSharpList<Tuple<TokenKind, c>> kindRows<c>(FSharpList<TokenKind> kinds, c options)
    {
      return ListModule.Map(new OpenBraceTokenMapper<c>(options), kinds);
    }

    /// <summary>
    /// The existing trivia before a close brace with its first line break only: the blank lines
    /// before it are the existing ones that the keep-blank-lines limits keep.
    /// </summary>
    internal static UserTriviaList oneLineBreak(UserTriviaList lead)
    {
      // broken lives outside the lambda and changes as Where walks the list, so the result relies
      // on a single in-order pass over lead.
      bool broken = false;
      return ListModule.OfSeq(lead.Where(t =>
      {
        // Counts as a line break either a generated EndOfLine entry or existing EndOfLineTrivia
        // kept from the source.
        bool eol = t.Tag == UserTrivia.Tags.EndOfLine || (t is UserTrivia.ExistTrivia e && e.item.IsKind(SyntaxKind.EndOfLineTrivia));
        // The first line break is kept and every later one is dropped, while comments and other
        // trivia always stay. Example: [EOL, EOL, comment, EOL] becomes [EOL, comment].
        bool keep = !(eol && broken);
        broken |= eol;
        return keep;
      }));
    }

    /// <summary>
    /// The entries of a blank-lines group alone: the first tokens of declarations get the blank
    /// lines before them, the ends of declarations the blank lines after them, and an open brace
    /// the blank lines within.
    /// </summary>
    internal static FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> linesRows<a, b>(FormattingOptions options, SyntaxToken token, int around, int within, int nextLines, FSharpList<TokenKind> open, FSharpList<TokenKind> ends, FSharpList<TokenKind> first, FSharpList<TokenKind> next)
    {
      // Builds four groups in order. Open braces keep their existing lead and get within blank
      // lines and a new line after. Ends get their lead cut to one line break (nothing before a
      // semicolon) and afterCloseBrace with around lines after. First tokens get firstLead, and
      // next tokens get nextLines blank lines and a break; both keep their existing trailing
      // trivia.
      return ListModule.Concat(new[] {
        kindRows(open, options.getTriviaOptions<UserTriviaList, UserTriviaList, a, b>(existLead(options, token), blankLines(within, newLine(DomainHelpers.Decl, 1)))),
        kindRows(ends, options.getTriviaOptions<UserTriviaList, UserTriviaList, a, b>(token.IsKind(SyntaxKind.SemicolonToken) ? UserTriviaList.Empty : oneLineBreak(existLead(options, token)), afterCloseBrace(options, token, around))),
        kindRows(first, options.getTriviaOptions<UserTriviaList, UserTriviaList, a, b>(firstLead(token, around), existTrail(options, token))),
        kindRows(next, options.getTriviaOptions<UserTriviaList, UserTriviaList, a, b>(blankLines(nextLines, trivia(DomainHelpers.EOL)), existTrail(options, token))) });
    }

    /// <summary>
    /// The entries of a braces group with or without its blank lines. With blank lines the ends
    /// are the Prev and Last close kinds and the first tokens get their lines too.
    /// </summary>
    internal static KindOptionsList bracesRows(FormattingOptions options, SyntaxToken token, BracesOptions braces, int around, int within, int nextLines, bool withLines, FSharpList<TokenKind> open, FSharpList<TokenKind> close, FSharpList<TokenKind> ends, FSharpList<TokenKind> first, FSharpList<TokenKind> next)
    {
      // The open brace uses the options' brace spacing. The within lines go after the open brace
      // and also into the close brace's lead.
      TriviaOptions openValue = openBraceTrivia(options, token, braces, options.beforeOpenBrace, options.afterOpenBrace, within);
      // Without blank lines, the trivia after the close brace adds no blank lines (0 instead of
      // around).
      TriviaOptions closeValue = closeBraceTrivia(options, token, braces, within, options.beforeCloseBrace, afterCloseBrace(options, token, withLines ? around : 0));
      // Without lines, only the open and close rows are built and ends, first and next are never
      // read, which is why callers pass null for them in that case.
      if (!withLines)
        return ListModule.Append(kindRows(open, openValue), kindRows(close, closeValue));
      // With lines, a semicolon end gets no lead and the after-brace line end, while a close-brace
      // end reuses closeValue. First and next rows go through fixedTrivia with their blank-line
      // leads and existing trailing trivia.
      return ListModule.Concat(new[] {
        kindRows(open, openValue),
        kindRows(ends, token.IsKind(SyntaxKind.SemicolonToken) ? fixedTrivia(options, UserTriviaList.Empty, afterCloseBrace(options, token, around)) : closeValue),
        kindRows(first, fixedTrivia(options, firstLead(token, around), existTrail(options, token))),
        kindRows(next, fixedTrivia(options, blankLines(nextLines, trivia(DomainHelpers.EOL)), existTrail(options, token))) });
    }

    internal static FSharpList<TokenKind> kinds(params int[] tags)
    {
      // Looks each tag up in kindsByTag; the resulting list keeps the order in which the tags are
      // given.
      return ListModule.OfSeq(tags.Select(tag => kindsByTag[tag]));
    }

    /// <summary>
    /// Namespace braces alone: no blank lines, and only the open and close brace rows.
    /// </summary>
    [Serializable]
    internal sealed class NamespaceBracesSelector : FSharpFunc<BracesOptions, KindOptionsList>
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal NamespaceBracesSelector(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override KindOptionsList Invoke(BracesOptions braces)
      {
        return bracesRows(@this, token, braces, 0, 0, 0, false, kinds(TokenKind.Tags.OpenBraceOfNamespaceDeclaration), kinds(TokenKind.Tags.CloseBraceOfNamespaceDeclaration), null, null, null);
      }
    }

    /// <summary>
    /// Namespace braces together with blank lines: Around gives both the lines after a namespace
    /// and before the next one, and Within gives the lines inside the braces.
    /// </summary>
    [Serializable]
    internal sealed class NamespaceBlankLinesSelector : OptimizedClosures.FSharpFunc<BracesOptions, FullBlankLinesOptions, KindOptionsList>
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal NamespaceBlankLinesSelector(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override KindOptionsList Invoke(BracesOptions braces, FullBlankLinesOptions lines)
      {
        return bracesRows(@this, token, braces, lines.Around, lines.Within, lines.Around, true, kinds(TokenKind.Tags.OpenBraceOfNamespaceDeclaration), kinds(TokenKind.Tags.CloseBraceOfNamespaceDeclaration), kinds(TokenKind.Tags.CloseBraceOfPrevNamespaceDeclaration, TokenKind.Tags.CloseBraceOfLastNamespaceDeclaration), kinds(TokenKind.Tags.FirstTokenOfFirstNamespaceDeclaration), kinds(TokenKind.Tags.FirstTokenOfNextNamespaceDeclaration));
      }
    }

    /// <summary>
    /// Namespace blank lines alone. It is generic over the trivia function's two argument types, so
    /// any specialization the option machinery needs can be built.
    /// </summary>
    [Serializable]
    internal sealed class NamespaceLines<a, b> : FSharpFunc<FullBlankLinesOptions, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal NamespaceLines(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(FullBlankLinesOptions lines)
      {
        return linesRows<a, b>(@this, token, lines.Around, lines.Within, lines.Around, kinds(TokenKind.Tags.OpenBraceOfNamespaceDeclaration), kinds(TokenKind.Tags.CloseBraceOfPrevNamespaceDeclaration, TokenKind.Tags.CloseBraceOfLastNamespaceDeclaration), kinds(TokenKind.Tags.FirstTokenOfFirstNamespaceDeclaration), kinds(TokenKind.Tags.FirstTokenOfNextNamespaceDeclaration));
      }
    }

    internal static FSharpFunc<FullBlankLinesOptions, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>> NamespaceBlankLinesOptions<a, b>(FormattingOptions @this, SyntaxToken token)
    {
      return new NamespaceLines<a, b>(@this, token);
    }

    /// <summary>
    /// Type braces alone; the kind lists come from fields on the options object rather than fixed
    /// tags.
    /// </summary>
    [Serializable]
    internal sealed class TypeBracesSelector : FSharpFunc<BracesOptions, KindOptionsList>
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal TypeBracesSelector(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override KindOptionsList Invoke(BracesOptions braces)
      {
        return bracesRows(@this, token, braces, 0, 0, 0, false, @this.openTypeList, @this.closeTypeList, null, null, null);
      }
    }

    /// <summary>
    /// Types with both groups: allTypeOptions2 pairs each of the type kind lists with its value.
    /// </summary>
    [Serializable]
    internal sealed class TypeBlankLinesSelector : OptimizedClosures.FSharpFunc<BracesOptions, FullBlankLinesOptions, KindOptionsList>
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal TypeBlankLinesSelector(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override KindOptionsList Invoke(BracesOptions braces, FullBlankLinesOptions lines)
      {
        // A single close value serves both the Prev and the Last close positions.
        TriviaOptions close = closeBraceTrivia(@this, token, braces, lines.Within, @this.beforeCloseBrace, afterCloseBrace(@this, token, lines.Around));
        // Arguments in order: the open brace, the same close trivia twice, the first-token lead,
        // and the next-token lead with around blank lines.
        return @this.allTypeOptions2(
          openBraceTrivia(@this, token, braces, @this.beforeOpenBrace, @this.afterOpenBrace, lines.Within),
          close,
          close,
          fixedTrivia(@this, firstLead(token, lines.Around), existTrail(@this, token)),
          fixedTrivia(@this, blankLines(lines.Around, trivia(DomainHelpers.EOL)), existTrail(@this, token)));
      }
    }

    [Serializable]
    internal sealed class TypeLines<a, b> : FSharpFunc<FullBlankLinesOptions, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal TypeLines(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(FullBlankLinesOptions lines)
      {
        // The ends for types are the prev-close list followed by the last-close list, and rows
        // come out in that order.
        return linesRows<a, b>(@this, token, lines.Around, lines.Within, lines.Around, @this.openTypeList, ListModule.Append(@this.prevCloseTypeList, @this.lastCloseTypeList), @this.firstFirstTypeList, @this.firstNextTypeList);
      }
    }

    internal static FSharpFunc<FullBlankLinesOptions, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>> TypeBlankLinesOptions<a, b>(FormattingOptions @this, SyntaxToken token)
    {
      return new TypeLines<a, b>(@this, token);
    }

    /// <summary>
    /// Method braces alone, with zero blank lines and only open and close rows.
    /// </summary>
    [Serializable]
    internal sealed class MethodBracesSelector : FSharpFunc<BracesOptions, KindOptionsList>
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal MethodBracesSelector(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override KindOptionsList Invoke(BracesOptions braces)
      {
        return bracesRows(@this, token, braces, 0, 0, 0, false, @this.openMethList, @this.closeMethList, null, null, null);
      }
    }

    /// <summary>
    /// Methods with both groups; the blank lines around a method also separate two methods of a
    /// run (the Next kinds).
    /// </summary>
    [Serializable]
    internal sealed class MethodAroundBlankLinesSelector : OptimizedClosures.FSharpFunc<BracesOptions, AroundBlankLinesOptions, KindOptionsList>
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal MethodAroundBlankLinesSelector(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override KindOptionsList Invoke(BracesOptions braces, AroundBlankLinesOptions lines)
      {
        // Methods have no within setting, so the within lines are 0; AroundLines serves both after
        // a method and before the next one.
        return bracesRows(@this, token, braces, lines.AroundLines, 0, lines.AroundLines, true, @this.openMethList, @this.closeMethList, ListModule.Append(@this.prevCloseMethList, @this.lastCloseMethList), @this.firstFirstMethList, @this.firstNextMethList);
      }
    }

    [Serializable]
    internal sealed class MethodLines<a, b> : FSharpFunc<AroundBlankLinesOptions, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal MethodLines(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(AroundBlankLinesOptions lines)
      {
        // The open list is empty, so in the blank-lines group alone method open braces get no row;
        // the lines inside methods are not set here.
        return linesRows<a, b>(@this, token, lines.AroundLines, 0, lines.AroundLines, FSharpList<TokenKind>.Empty, ListModule.Append(@this.prevCloseMethList, @this.lastCloseMethList), @this.firstFirstMethList, @this.firstNextMethList);
      }
    }

    internal static FSharpFunc<AroundBlankLinesOptions, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>> MethodBlankLinesOptions<a, b>(FormattingOptions @this, SyntaxToken token)
    {
      return new MethodLines<a, b>(@this, token);
    }

    /// <summary>
    /// Property braces alone, with zero blank lines and only open and close rows.
    /// </summary>
    [Serializable]
    internal sealed class PropertyBracesSelector : FSharpFunc<BracesOptions, KindOptionsList>
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal PropertyBracesSelector(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override KindOptionsList Invoke(BracesOptions braces)
      {
        return bracesRows(@this, token, braces, 0, 0, 0, false, @this.openPropList, @this.closePropList, null, null, null);
      }
    }

    /// <summary>
    /// Properties end with a close brace or, expression-bodied or initialized, with a semicolon:
    /// both get the blank lines after them.
    /// </summary>
    [Serializable]
    internal sealed class PropertyAroundBlankLinesSelector : OptimizedClosures.FSharpFunc<BracesOptions, AroundBlankLinesOptions, KindOptionsList>
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal PropertyAroundBlankLinesSelector(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override KindOptionsList Invoke(BracesOptions braces, AroundBlankLinesOptions lines)
      {
        // The four end lists are joined in this order, and their rows come out in the same order.
        FSharpList<TokenKind> ends = ListModule.Concat(new[] { @this.prevClosePropList, @this.lastClosePropList, @this.lastPrevPropList, @this.lastLastPropList });
        return bracesRows(@this, token, braces, lines.AroundLines, 0, lines.AroundLines, true, @this.openPropList, @this.closePropList, ends, @this.firstFirstPropList, @this.firstNextPropList);
      }
    }

    [Serializable]
    internal sealed class PropertyLines<a, b> : FSharpFunc<AroundBlankLinesOptions, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal PropertyLines(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(AroundBlankLinesOptions lines)
      {
        FSharpList<TokenKind> ends = ListModule.Concat(new[] { @this.prevClosePropList, @this.lastClosePropList, @this.lastPrevPropList, @this.lastLastPropList });
        // As for methods, the open list is empty, so property open braces get no row in the
        // blank-lines group alone.
        return linesRows<a, b>(@this, token, lines.AroundLines, 0, lines.AroundLines, FSharpList<TokenKind>.Empty, ends, @this.firstFirstPropList, @this.firstNextPropList);
      }
    }

    /// <summary>
    /// Builds PropertyLines for whatever two type arguments the caller asks for. Build returns
    /// object, so the caller must cast the result.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeFunction : TwoLevelTypeFunction
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal PropertyTypeFunction(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      internal override object Build<A, B>()
      {
        return new PropertyLines<A, B>(@this, token);
      }
    }

    /// <summary>
    /// Fields and event fields: a run of them stays together, with the blank lines around the
    /// run only.
    /// </summary>
    [Serializable]
    internal sealed class FieldLinesSelector<a, b> : FSharpFunc<AroundBlankLinesOptions, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal FieldLinesSelector(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(AroundBlankLinesOptions lines)
      {
        // The last field's semicolon gets around blank lines after it, and earlier semicolons get
        // none, so a run stays together. The first field's first token gets firstLead, and later
        // fields' first tokens only a line break.
        return ListModule.Concat(new[] {
          fixedRows<a, b>(@this, UserTriviaList.Empty, afterCloseBrace(@this, token, lines.AroundLines), TokenKind.Tags.SemicolonOfLastFieldDeclaration, TokenKind.Tags.SemicolonOfLastEventFieldDeclaration),
          fixedRows<a, b>(@this, UserTriviaList.Empty, afterCloseBrace(@this, token, 0), TokenKind.Tags.SemicolonOfPrevFieldDeclaration, TokenKind.Tags.SemicolonOfPrevEventFieldDeclaration),
          fixedRows<a, b>(@this, firstLead(token, lines.AroundLines), existTrail(@this, token), TokenKind.Tags.FirstTokenOfFirstFieldDeclaration, TokenKind.Tags.FirstTokenOfFirstEventFieldDeclaration),
          fixedRows<a, b>(@this, trivia(DomainHelpers.EOL), existTrail(@this, token), TokenKind.Tags.FirstTokenOfNextFieldDeclaration, TokenKind.Tags.FirstTokenOfNextEventFieldDeclaration) });
      }
    }

    /// <summary>
    /// Adds nothing to OptionApplier; it fixes the type arguments for field rows.
    /// </summary>
    [Serializable]
    internal sealed class FieldOptionsSelector<a, b> : OptionApplier<AroundBlankLinesOptions, Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>
    {
      internal FieldOptionsSelector(FormattingOptions @this) : base(@this)
      {
      }
    }

    /// <summary>
    /// else, the while of a do, catch and finally go on a line of their own, aligned with their
    /// statement, when the option says so, and stay after the close brace otherwise.
    /// </summary>
    [Serializable]
    internal sealed class PlaceOnNewLineTokenSelector<a, b> : FSharpFunc<PlaceOnNewLineOptions, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal PlaceOnNewLineTokenSelector(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      /// <summary>
      /// onNewLine puts the keyword on a new line at the declaration anchor's indent; otherwise one
      /// space separates it from the close brace.
      /// </summary>
      internal static UserTriviaList lead(bool onNewLine)
      {
        return onNewLine ? newLine(DomainHelpers.Decl, 0) : trivia(DomainHelpers.WS);
      }

      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(PlaceOnNewLineOptions p)
      {
        // After else, catch, finally and the while of a do the gap keeps its trivia: the
        // parenthesis and the brace after them follow their own options (a block's brace that
        // statement braces lay out takes its line from them). Any statement after else but a
        // block or another if goes on the next line, one step in, unless it stood on the else's
        // line; an if goes on the else's line, the next of its chain.
        ElseClauseSyntax elseClause = token.Parent as ElseClauseSyntax;
        // True when no end of line lies between this token and the next one, whether in this
        // token's trailing trivia or the next token's leading trivia.
        bool bodyOnLine = !token.TrailingTrivia.Concat(token.GetNextToken().LeadingTrivia).Any(t => t.IsKind(SyntaxKind.EndOfLineTrivia));
        // Checked in order: an else whose statement is neither a block nor an if, and was not on
        // the else's line, moves it to a new line one step from the statement. A block gets
        // nothing when statementBraces is set, and an if gets one space. Everything else keeps its
        // existing trailing trivia, including tokens outside an else clause.
        UserTriviaList afterElse = elseClause != null && !(elseClause.Statement is BlockSyntax || elseClause.Statement is IfStatementSyntax || bodyOnLine) ? newLine(DomainHelpers.Stmt, 1) : elseClause?.Statement is BlockSyntax && @this.statementBraces != null ? UserTriviaList.Empty : elseClause?.Statement is IfStatementSyntax ? trivia(DomainHelpers.WS) : existTrail(@this, token);
        // An else, or the while of a do, after a statement without braces keeps its own line if it had one.
        SyntaxToken before = token.GetPreviousToken();
        // An end of line before the token keeps it on its own line at the statement's indent,
        // unless afterOwnBlock holds for the token.
        bool onOwnLine = !afterOwnBlock(token) && before.TrailingTrivia.Concat(token.LeadingTrivia).Any(t => t.IsKind(SyntaxKind.EndOfLineTrivia));
        // One row per keyword. Only else and the while of a do use onOwnLine, only else takes
        // afterElse as its trail, and catch and finally follow their option alone.
        return ListModule.Concat(new[] {
          fixedRows<a, b>(@this, onOwnLine ? newLine(DomainHelpers.Stmt, 0) : lead(p.ElseOnNewLine), afterElse, TokenKind.Tags.ElseOfElseClause),
          fixedRows<a, b>(@this, onOwnLine ? newLine(DomainHelpers.Stmt, 0) : lead(p.WhileOnNewLine), existTrail(@this, token), TokenKind.Tags.WhileOfDoStatement),
          fixedRows<a, b>(@this, lead(p.CatchOnNewLine), existTrail(@this, token), TokenKind.Tags.CatchOfCatchClause),
          fixedRows<a, b>(@this, lead(p.FinallyOnNewLine), existTrail(@this, token), TokenKind.Tags.FinallyOfFinallyClause) });
      }
    }

    /// <summary>
    /// Adds nothing to OptionApplier; it fixes the type arguments for the placement rows.
    /// </summary>
    [Serializable]
    internal sealed class PlaceOnNewLineOptionsSelector<a, b> : OptionApplier<PlaceOnNewLineOptions, Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>
    {
      internal PlaceOnNewLineOptionsSelector(FormattingOptions @this) : base(@this)
      {
      }
    }

    /// <summary>
    /// Braces of accessors and anonymous methods: one BracesOptions group with the kinds the
    /// caller names.
    /// </summary>
    [Serializable]
    internal sealed class ElementBracesSelector<a> : FSharpFunc<BracesOptions, FSharpList<Tuple<a, TriviaOptions>>>
    {
      public FormattingOptions @this;
      public SyntaxToken token;
      public FSharpList<a> openBraces;
      public FSharpList<a> closeBraces;

      internal ElementBracesSelector(FormattingOptions @this, SyntaxToken token, FSharpList<a> openBraces, FSharpList<a> closeBraces)
      {
        this.@this = @this;
        this.token = token;
        this.openBraces = openBraces;
        this.closeBraces = closeBraces;
      }

      /// <summary>
      /// Both braces use zero within lines and no blank lines after the close brace. The one open
      /// value is paired with every open kind, and the one close value with every close kind.
      /// </summary>
      public override FSharpList<Tuple<a, TriviaOptions>> Invoke(BracesOptions braces)
      {
        TriviaOptions open = openBraceTrivia(@this, token, braces, @this.beforeOpenBrace, @this.afterOpenBrace, 0);
        TriviaOptions close = closeBraceTrivia(@this, token, braces, 0, @this.beforeCloseBrace, afterCloseBrace(@this, token, 0));
        return ListModule.Append(ListModule.Map(new KindValuePairing<a, TriviaOptions>(open), openBraces), ListModule.Map(new KindValuePairing<a, TriviaOptions>(close), closeBraces));
      }
    }

    [Serializable]
    internal sealed class ElementBracesOptionsMapper<a> : OptionApplier<BracesOptions, Tuple<a, TriviaOptions>>
    {
      internal ElementBracesOptionsMapper(FormattingOptions @this) : base(@this)
      {
      }
    }

    /// <summary>
    /// Lambda and anonymous method braces, spaced by the three given settings.
    /// </summary>
    [Serializable]
    internal sealed class AnonymousBraces : FSharpFunc<BracesOptions, KindOptionsList>
    {
      public FormattingOptions @this;
      public SpacesKind beforeOpen;
      public SpacesKind afterOpen;
      public SpacesKind beforeClose;
      public SyntaxToken token;

      internal AnonymousBraces(FormattingOptions @this, SpacesKind beforeOpen, SpacesKind afterOpen, SpacesKind beforeClose, SyntaxToken token)
      {
        this.@this = @this;
        this.beforeOpen = beforeOpen;
        this.afterOpen = afterOpen;
        this.beforeClose = beforeClose;
        this.token = token;
      }

      /// <summary>
      /// The three open kinds of anonymous methods and lambdas share one open value, and the three
      /// close kinds one close value; within lines are zero.
      /// </summary>
      public override KindOptionsList Invoke(BracesOptions braces)
      {
        return ListModule.Append(
          entries(openBraceTrivia(@this, token, braces, beforeOpen, afterOpen, 0), TokenKind.Tags.OpenBraceOfAnonymousMethodDeclaration, TokenKind.Tags.OpenBraceOfSimpleLambda, TokenKind.Tags.OpenBraceOfParenthesizedLambda),
          entries(closeBraceTrivia(@this, token, braces, 0, beforeClose, afterCloseBrace(@this, token, 0)), TokenKind.Tags.CloseBraceOfAnonymousMethodDeclaration, TokenKind.Tags.CloseBraceOfSimpleLambda, TokenKind.Tags.CloseBraceOfParenthesizedLambda));
      }
    }

    internal static FSharpFunc<BracesOptions, KindOptionsList> AnonymousMethodBracesOptions(FormattingOptions @this, SpacesKind beforeOpen, SpacesKind afterOpen, SpacesKind beforeClose, SyntaxToken token)
    {
      return new AnonymousBraces(@this, beforeOpen, afterOpen, beforeClose, token);
    }

    /// <summary>
    /// The generic lambda arrow mapping: whatever trivia options it is given go to the arrows of
    /// both lambda forms.
    /// </summary>
    [Serializable]
    internal sealed class LambdaArrowTypeFunction : FSharpTypeFunc
    {
      /// <summary>
      /// Builds a LambdaArrowPairing for T, so one type function serves both the TriviaOptions rows
      /// and the generic spacing rows.
      /// </summary>
      public override object Specialize<T>()
      {
        return new LambdaArrowPairing<T>();
      }
    }

    [Serializable]
    internal sealed class LambdaArrowPairing<T> : FSharpFunc<T, FSharpList<Tuple<TokenKind, T>>>
    {
      public override FSharpList<Tuple<TokenKind, T>> Invoke(T options)
      {
        // The => of both lambda forms gets the same options value.
        return kindRows(kinds(TokenKind.Tags.EqualsGreaterThanOfSimpleLambda, TokenKind.Tags.EqualsGreaterThanOfParenthesizedLambda), options);
      }
    }

    internal static KindOptionsList lambdaArrows(FSharpTypeFunc arrowFunction, TriviaOptions options)
    {
      // Specialize returns object; for TriviaOptions it yields a function from TriviaOptions to
      // KindOptionsList, which the cast names.
      return ((FSharpFunc<TriviaOptions, KindOptionsList>)arrowFunction.Specialize<TriviaOptions>()).Invoke(options);
    }

    [Serializable]
    internal sealed class LambdaOptionsSelector : FSharpFunc<LambdaExpressionOptions, KindOptionsList>
    {
      public FormattingOptions @this;
      public FSharpTypeFunc arrowFunction;

      internal LambdaOptionsSelector(FormattingOptions @this, FSharpTypeFunc arrowFunction)
      {
        this.@this = @this;
        this.arrowFunction = arrowFunction;
      }

      public override KindOptionsList Invoke(LambdaExpressionOptions w)
      {
        // Wrapping alone: one space on each side of the arrow, with the wrap setting and the
        // alignment taken from the lambda options.
        return lambdaArrows(arrowFunction, @this.getOptions(SpacesKind.Space, SpacesKind.Space, w.WrapLambda, w.Align.Item1, w.Align.Item2));
      }
    }

    [Serializable]
    internal sealed class LambdaSpaces<A, B> : FSharpFunc<LambdaExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<A, FSharpFunc<B, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;
      public SyntaxToken token;
      public FSharpTypeFunc arrowFunction;

      internal LambdaSpaces(FormattingOptions @this, SyntaxToken token, FSharpTypeFunc arrowFunction)
      {
        this.@this = @this;
        this.token = token;
        this.arrowFunction = arrowFunction;
      }

      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<A, FSharpFunc<B, TriviaPair>>, bool, int>>> Invoke(LambdaExpressionSpacesOption s)
      {
        // The same spacing option goes before and after the arrow.
        Tuple<FSharpFunc<A, FSharpFunc<B, TriviaPair>>, bool, int> options = @this.getSpacesExistOptions2<A, B>(token, s.aroundLambdaArrow, s.aroundLambdaArrow);
        return ((FSharpFunc<Tuple<FSharpFunc<A, FSharpFunc<B, TriviaPair>>, bool, int>, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<A, FSharpFunc<B, TriviaPair>>, bool, int>>>>)arrowFunction.Specialize<Tuple<FSharpFunc<A, FSharpFunc<B, TriviaPair>>, bool, int>>()).Invoke(options);
      }
    }

    [Serializable]
    internal sealed class LambdaSpacesTypeFunction : TwoLevelTypeFunction
    {
      public FormattingOptions @this;
      public SyntaxToken token;
      public FSharpTypeFunc arrowFunction;

      internal LambdaSpacesTypeFunction(FormattingOptions @this, SyntaxToken token, FSharpTypeFunc arrowFunction)
      {
        this.@this = @this;
        this.token = token;
        this.arrowFunction = arrowFunction;
      }

      /// <summary>
      /// Builds LambdaSpaces for whatever two type arguments the caller asks for, returned as
      /// object.
      /// </summary>
      internal override object Build<A, B>()
      {
        return new LambdaSpaces<A, B>(@this, token, arrowFunction);
      }
    }

    [Serializable]
    internal sealed class LambdaOptionsSpacesSelector : OptimizedClosures.FSharpFunc<LambdaExpressionOptions, LambdaExpressionSpacesOption, KindOptionsList>
    {
      public FormattingOptions @this;
      public FSharpTypeFunc arrowFunction;

      internal LambdaOptionsSpacesSelector(FormattingOptions @this, FSharpTypeFunc arrowFunction)
      {
        this.@this = @this;
        this.arrowFunction = arrowFunction;
      }

      public override KindOptionsList Invoke(LambdaExpressionOptions w, LambdaExpressionSpacesOption s)
      {
        // Spaces and wrapping together: the spacing option replaces the fixed single spaces that
        // LambdaOptionsSelector uses.
        return lambdaArrows(arrowFunction, @this.getOptions(s.aroundLambdaArrow, s.aroundLambdaArrow, w.WrapLambda, w.Align.Item1, w.Align.Item2));
      }
    }

    [Serializable]
    internal sealed class LambdaBracesSelector : OptimizedClosures.FSharpFunc<LambdaExpressionOptions, BracesOptions, KindOptionsList>
    {
      public FormattingOptions @this;
      public FSharpTypeFunc arrowFunction;
      public FSharpFunc<BracesOptions, KindOptionsList> braces;

      internal LambdaBracesSelector(FormattingOptions @this, FSharpTypeFunc arrowFunction, FSharpFunc<BracesOptions, KindOptionsList> braces)
      {
        this.@this = @this;
        this.arrowFunction = arrowFunction;
        this.braces = braces;
      }

      public override KindOptionsList Invoke(LambdaExpressionOptions w, BracesOptions b)
      {
        // The arrow rows come first, followed by the rows from the captured braces function.
        return ListModule.Append(new LambdaOptionsSelector(@this, arrowFunction).Invoke(w), braces.Invoke(b));
      }
    }

    [Serializable]
    internal sealed class LambdaSpacesSelector : OptimizedClosures.FSharpFunc<LambdaExpressionSpacesOption, BracesOptions, KindOptionsList>
    {
      public FormattingOptions @this;
      public SyntaxToken token;
      public FSharpTypeFunc arrowFunction;

      internal LambdaSpacesSelector(FormattingOptions @this, SyntaxToken token, FSharpTypeFunc arrowFunction)
      {
        this.@this = @this;
        this.token = token;
        this.arrowFunction = arrowFunction;
      }

      public override KindOptionsList Invoke(LambdaExpressionSpacesOption s, BracesOptions b)
      {
        // Fixes the generic trivia function's argument types to bool and TokenKind, which are the
        // types the KindOptionsList rows use.
        KindOptionsList arrows = new LambdaSpaces<bool, TokenKind>(@this, token, arrowFunction).Invoke(s);
        // The arrow spacing also goes before the lambda's open brace, and one space goes after the
        // open brace and before the close brace.
        return ListModule.Append(arrows, AnonymousMethodBracesOptions(@this, s.aroundLambdaArrow, SpacesKind.Space, SpacesKind.Space, token).Invoke(b));
      }
    }

    [Serializable]
    internal sealed class LambdaSpacesBracesSelector : OptimizedClosures.FSharpFunc<LambdaExpressionOptions, LambdaExpressionSpacesOption, BracesOptions, KindOptionsList>
    {
      public FormattingOptions @this;
      public SyntaxToken token;
      public FSharpTypeFunc arrowFunction;

      internal LambdaSpacesBracesSelector(FormattingOptions @this, SyntaxToken token, FSharpTypeFunc arrowFunction)
      {
        this.@this = @this;
        this.token = token;
        this.arrowFunction = arrowFunction;
      }

      public override KindOptionsList Invoke(LambdaExpressionOptions w, LambdaExpressionSpacesOption s, BracesOptions b)
      {
        KindOptionsList arrows = new LambdaOptionsSpacesSelector(@this, arrowFunction).Invoke(w, s);
        // Like LambdaSpacesSelector, but the arrow rows also carry the wrapping and alignment
        // options.
        return ListModule.Append(arrows, AnonymousMethodBracesOptions(@this, s.aroundLambdaArrow, SpacesKind.Space, SpacesKind.Space, token).Invoke(b));
      }
    }

    /// <summary>
    /// After the close parenthesis of a statement: a space before a block (the brace decides its
    /// line), a nested using on the next line at the same indent, nothing before an empty
    /// statement, and any other statement on the next line one step in.
    /// </summary>
    internal static UserTriviaList afterStatementParen(SyntaxToken token)
    {
      StatementSyntax body;
      // Only statements with one embedded body are listed. Others, such as switch and catch, get
      // one space after their close parenthesis.
      switch (token.Parent)
      {
        case IfStatementSyntax s: body = s.Statement; break;
        case ForStatementSyntax s: body = s.Statement; break;
        case CommonForEachStatementSyntax s: body = s.Statement; break;
        case UsingStatementSyntax s: body = s.Statement; break;
        case LockStatementSyntax s: body = s.Statement; break;
        case FixedStatementSyntax s: body = s.Statement; break;
        case WhileStatementSyntax s: body = s.Statement; break;
        default: return trivia(DomainHelpers.WS);
      }
      if (body is BlockSyntax)
        return trivia(DomainHelpers.WS);
      if (body is EmptyStatementSyntax)
        return UserTriviaList.Empty;
      // Stacked usings, as in using (a) using (b) { }, keep the inner using at the outer one's
      // indent.
      if (body is UsingStatementSyntax && token.Parent is UsingStatementSyntax)
        return newLine(DomainHelpers.Decl, 0);
      // Example: if (x) return; puts return on the next line, one step in from the anchor.
      return newLine(DomainHelpers.Decl, 1);
    }

    /// <summary>
    /// After a case label: the section's statements one step further in than the label, or the
    /// next label of the same section at the label's indent.
    /// </summary>
    internal static UserTriviaList afterCaseColon(SyntaxToken token)
    {
      SyntaxToken next = token.GetNextToken();
      // A braced section body, as in case 1: { … }, keeps the brace on the label's line after a
      // space.
      if (next.IsKind(SyntaxKind.OpenBraceToken))
        return trivia(DomainHelpers.WS);
      // Offsets are counted from the declaration anchor. Example: after case 1:, a following case
      // 2: goes at step 1 and a statement at step 2.
      return newLine(DomainHelpers.Decl, next.Parent is SwitchLabelSyntax ? 1 : 2);
    }

    [Serializable]
    internal sealed class StatementSpaces<A, B> : FSharpFunc<StatementSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<A, FSharpFunc<B, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal StatementSpaces(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<A, FSharpFunc<B, TriviaPair>>, bool, int>>> Invoke(StatementSpacesOption s)
      {
        // The within spaces go after each statement's open parenthesis and before its close
        // parenthesis.
        UserTriviaList within = spaces(s.withinStatementParentheses);
        // Rows in order: open parentheses, close parentheses, statement semicolons with a line end
        // after, for-loop semicolons with their own spaces, and case and default colons.
        return ListModule.Concat(new[] {
          fixedRows<A, B>(@this, spaces(s.beforeStatementParentheses), within, TokenKind.Tags.OpenParenOfIfStatement, TokenKind.Tags.OpenParenOfForStatement, TokenKind.Tags.OpenParenOfForEachStatement, TokenKind.Tags.OpenParenOfUsingStatement, TokenKind.Tags.OpenParenOfLockStatement, TokenKind.Tags.OpenParenOfFixedStatement, TokenKind.Tags.OpenParenOfWhileStatement, TokenKind.Tags.OpenParenOfCatchDeclaration, TokenKind.Tags.OpenParenOfSwitchStatement),
          fixedRows<A, B>(@this, within, afterStatementParen(token), TokenKind.Tags.CloseParenOfIfStatement, TokenKind.Tags.CloseParenOfForStatement, TokenKind.Tags.CloseParenOfForEachStatement, TokenKind.Tags.CloseParenOfUsingStatement, TokenKind.Tags.CloseParenOfLockStatement, TokenKind.Tags.CloseParenOfFixedStatement, TokenKind.Tags.CloseParenOfWhileStatement, TokenKind.Tags.CloseParenOfCatchDeclaration, TokenKind.Tags.CloseParenOfSwitchStatement),
          fixedRows<A, B>(@this, spaces(s.beforeSemicolon), lineEnd(@this, token, 0), TokenKind.Tags.SemicolonOfReturnStatement, TokenKind.Tags.SemicolonOfBreakStatement, TokenKind.Tags.SemicolonOfContinueStatement, TokenKind.Tags.SemicolonOfThrowStatement, TokenKind.Tags.SemicolonOfYieldReturnStatement, TokenKind.Tags.SemicolonOfYieldBreakStatement, TokenKind.Tags.SemicolonOfLocalDeclarationStatement, TokenKind.Tags.SemicolonOfExpressionStatement),
          fixedRows<A, B>(@this, spaces(s.beforeForSemicolon), spaces(s.afterForSemicolon), TokenKind.Tags.SemicolonOfForStatement),
          fixedRows<A, B>(@this, spaces(s.beforeCaseColon), afterCaseColon(token), TokenKind.Tags.ColonOfCaseSwitchLabel, TokenKind.Tags.ColonOfDefaultSwitchLabel) });
      }
    }

    [Serializable]
    internal sealed class StatementSpacesTypeFunction : TwoLevelTypeFunction
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal StatementSpacesTypeFunction(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      internal override object Build<A, B>()
      {
        return new StatementSpaces<A, B>(@this, token);
      }
    }

    /// <summary>
    /// Statement braces (if, loops, using, lock, switch, else, do, fixed, checked).
    /// </summary>
    [Serializable]
    internal sealed class StatementBracesSelector : FSharpFunc<BracesOptions, KindOptionsList>
    {
      public FormattingOptions @this;
      public SyntaxToken token;
      public SpacesKind leading;
      public SpacesKind inner;
      public SpacesKind trailing;

      internal StatementBracesSelector(FormattingOptions @this, SyntaxToken token, SpacesKind leading, SpacesKind inner, SpacesKind trailing)
      {
        this.@this = @this;
        this.token = token;
        this.leading = leading;
        this.inner = inner;
        this.trailing = trailing;
      }

      public override KindOptionsList Invoke(BracesOptions braces)
      {
        // Statement braces anchor the content to the statement (Stmt), not to the declaration.
        // Both braces use zero within lines and add no blank lines after the close brace.
        return ListModule.Append(
          entries(openBraceTrivia(@this, token, braces, leading, inner, 0, DomainHelpers.Stmt), TokenKind.Tags.OpenBraceOfIfStatement, TokenKind.Tags.OpenBraceOfForStatement, TokenKind.Tags.OpenBraceOfForEachStatement, TokenKind.Tags.OpenBraceOfUsingStatement, TokenKind.Tags.OpenBraceOfLockStatement, TokenKind.Tags.OpenBraceOfSwitchStatement, TokenKind.Tags.OpenBraceOfWhileStatement, TokenKind.Tags.OpenBraceOfElseStatement, TokenKind.Tags.OpenBraceOfDoStatement, TokenKind.Tags.OpenBraceOfFixedStatement, TokenKind.Tags.OpenBraceOfCheckedStatement, TokenKind.Tags.OpenBraceOfUncheckedStatement),
          entries(closeBraceTrivia(@this, token, braces, 0, trailing, afterCloseBrace(@this, token, 0)), TokenKind.Tags.CloseBraceOfIfStatement, TokenKind.Tags.CloseBraceOfForStatement, TokenKind.Tags.CloseBraceOfForEachStatement, TokenKind.Tags.CloseBraceOfUsingStatement, TokenKind.Tags.CloseBraceOfLockStatement, TokenKind.Tags.CloseBraceOfSwitchStatement, TokenKind.Tags.CloseBraceOfWhileStatement, TokenKind.Tags.CloseBraceOfElseStatement, TokenKind.Tags.CloseBraceOfDoStatement, TokenKind.Tags.CloseBraceOfFixedStatement, TokenKind.Tags.CloseBraceOfCheckedStatement, TokenKind.Tags.CloseBraceOfUncheckedStatement));
      }
    }

    [Serializable]
    internal sealed class StatementSpacesSelector : OptimizedClosures.FSharpFunc<StatementSpacesOption, BracesOptions, KindOptionsList>
    {
      public FormattingOptions @this;
      public SyntaxToken token;
      public SpacesKind leading;
      public SpacesKind inner;
      public SpacesKind trailing;

      internal StatementSpacesSelector(FormattingOptions @this, SyntaxToken token, SpacesKind leading, SpacesKind inner, SpacesKind trailing)
      {
        this.@this = @this;
        this.token = token;
        this.leading = leading;
        this.inner = inner;
        this.trailing = trailing;
      }

      public override KindOptionsList Invoke(StatementSpacesOption s, BracesOptions braces)
      {
        // The statement spacing rows come first, followed by the statement brace rows.
        return ListModule.Append(new StatementSpaces<bool, TokenKind>(@this, token).Invoke(s), new StatementBracesSelector(@this, token, leading, inner, trailing).Invoke(braces));
      }
    }

    /// <summary>
    /// Pairs a kind of any type with the value given to the mapper.
    /// </summary>
    [Serializable]
    internal sealed class KindValuePairing<a, c> : FSharpFunc<a, Tuple<a, c>>
    {
      public c value;

      internal KindValuePairing(c value)
      {
        this.value = value;
      }

      public override Tuple<a, c> Invoke(a kind)
      {
        return Tuple.Create(kind, value);
      }
    }

    /// <summary>
    /// Pairs a kind with the value given to the mapper; allTypeOptions2 uses one mapper per
    /// position so that each of its kind lists gets its own value.
    /// </summary>
    [Serializable]
    internal sealed class OpenBraceTokenMapper<a> : FSharpFunc<TokenKind, Tuple<TokenKind, a>>
    {
      public a value;

      internal OpenBraceTokenMapper(a value)
      {
        this.value = value;
      }

      public override Tuple<TokenKind, a> Invoke(TokenKind kind)
      {
        return Tuple.Create(kind, value);
      }
    }

    /// <summary>
    /// Pairs each kind with the stored value exactly as OpenBraceTokenMapper does.
    /// </summary>
    [Serializable]
    internal sealed class PrevCloseBraceTokenMapper<a> : FSharpFunc<TokenKind, Tuple<TokenKind, a>>
    {
      public a value;

      internal PrevCloseBraceTokenMapper(a value)
      {
        this.value = value;
      }

      public override Tuple<TokenKind, a> Invoke(TokenKind kind)
      {
        return Tuple.Create(kind, value);
      }
    }

    /// <summary>
    /// Pairs each kind with the stored value exactly as OpenBraceTokenMapper does.
    /// </summary>
    [Serializable]
    internal sealed class LastCloseBraceTokenMapper<a> : FSharpFunc<TokenKind, Tuple<TokenKind, a>>
    {
      public a value;

      internal LastCloseBraceTokenMapper(a value)
      {
        this.value = value;
      }

      public override Tuple<TokenKind, a> Invoke(TokenKind kind)
      {
        return Tuple.Create(kind, value);
      }
    }

    /// <summary>
    /// Pairs each kind with the stored value exactly as OpenBraceTokenMapper does.
    /// </summary>
    [Serializable]
    internal sealed class FirstBeforeTokenMapper<a> : FSharpFunc<TokenKind, Tuple<TokenKind, a>>
    {
      public a value;

      internal FirstBeforeTokenMapper(a value)
      {
        this.value = value;
      }

      public override Tuple<TokenKind, a> Invoke(TokenKind kind)
      {
        return Tuple.Create(kind, value);
      }
    }

    /// <summary>
    /// Pairs each kind with the stored value exactly as OpenBraceTokenMapper does.
    /// </summary>
    [Serializable]
    internal sealed class NextBeforeTokenMapper<a> : FSharpFunc<TokenKind, Tuple<TokenKind, a>>
    {
      public a value;

      internal NextBeforeTokenMapper(a value)
      {
        this.value = value;
      }

      public override Tuple<TokenKind, a> Invoke(TokenKind kind)
      {
        return Tuple.Create(kind, value);
      }
    }

    /// <summary>
    /// A close brace of a statement on its own line, aligned with the statement it closes.
    /// </summary>
    internal static UserTriviaList WrapStatementCloseBrace(SpacesKind start, Unit unitVar)
    {
      // Always the same result: a new line at indent 0 from the declaration anchor.
      return newLine(DomainHelpers.Decl, 0);
    }

    /// <summary>
    /// A close brace on its own line, aligned as the option says.
    /// </summary>
    internal static UserTriviaList WrapCloseBrace(AlignKind align_0, int align_1, Unit unitVar)
    {
      // basedOn turns the align kind into the anchor, and align_1 gives the number of indent steps
      // from it.
      return newLine(basedOn(align_0), align_1);
    }

    /// <summary>
    /// A close brace that stays on the line, after the given spaces.
    /// </summary>
    internal static UserTriviaList ArrangeCloseBrace(SpacesKind start, Unit unitVar)
    {
      return spaces(start);
    }

    /// <summary>
    /// Pairs the blank lines within the braces with the first token and the brace's own line
    /// with the second, newest first onto acc.
    /// </summary>
    internal static FSharpList<Tuple<UserTrivia, SyntaxToken>> CollectTriviaTokens(SyntaxToken token1, SyntaxToken token2, UserTriviaList withinEOLs, UserTriviaList lastLine, FSharpList<Tuple<UserTrivia, SyntaxToken>> acc)
    {
      // Conses all of withinEOLs first and then all of lastLine, each item onto the front.
      // Example: withinEOLs [a, b], lastLine [c] and an empty acc give [(c, token2), (b, token1),
      // (a, token1)].
      while (true)
      {
        // TailOrNull is null only for the empty list, so this tests whether items remain.
        if (withinEOLs.TailOrNull != null)
        {
          acc = FSharpList<Tuple<UserTrivia, SyntaxToken>>.Cons(Tuple.Create(withinEOLs.HeadOrDefault, token1), acc);
          withinEOLs = withinEOLs.TailOrNull;
          continue;
        }
        if (lastLine.TailOrNull != null)
        {
          acc = FSharpList<Tuple<UserTrivia, SyntaxToken>>.Cons(Tuple.Create(lastLine.HeadOrDefault, token2), acc);
          lastLine = lastLine.TailOrNull;
          continue;
        }
        return acc;
      }
    }

    [Serializable]
    internal sealed class LeadingTriviaExtractor : FSharpFunc<Tuple<UserTrivia, SyntaxToken>, UserTrivia>
    {
      /// <summary>
      /// Keeps the trivia of a pair and drops its token, turning a list of (trivia, token) pairs
      /// back into trivia.
      /// </summary>
      public override UserTrivia Invoke(Tuple<UserTrivia, SyntaxToken> pair)
      {
        return pair.Item1;
      }
    }
  }
}
