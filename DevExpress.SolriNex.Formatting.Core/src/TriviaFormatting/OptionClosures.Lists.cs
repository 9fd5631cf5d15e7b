/*
 * Builds the option tables the trivia formatter uses for parameter lists, argument lists,
 * initializers and type parameter lists; each table is an F# list that pairs a token kind with the
 * trivia options for that kind. Each list form has three closures: one fed by wrap options only,
 * one fed by wrap plus spaces options, and a generic spaces-only one, reached through a type
 * function or, for argument lists, a generic factory. The list and initializer rows built from
 * wrap options carry the group's Priority inside the kind, while the spaces-only rows carry
 * priority 0. The closures capture the FormattingOptions, and most also capture the token being
 * formatted. That token is read to tell whether its list is empty, to judge the gap before an open
 * parenthesis, and to find what follows a close. Initializer builders take kind selectors, so one
 * set of closures serves array, collection and object initializers.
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
    /// A list kind for an option entry. Entries match tokens by tag, so the pair only carries the
    /// group's wrap priority; the token's own kind, with its position, reaches the trivia
    /// function.
    /// </summary>
    internal static TokenKind listKind(int tag, int priority)
    {
      // The second slot is always 0 here; for example, listKind(97, 3) yields
      // CommaOfParameterList((3, 0)).
      Tuple<int, int> item = Tuple.Create(priority, 0);
      switch (tag)
      {
        case 95: return TokenKind.NewOpenParenOfParameterList(item);
        case 96: return TokenKind.NewCloseParenOfParameterList(item);
        case 97: return TokenKind.NewCommaOfParameterList(item);
        case 152: return TokenKind.NewOpenBracketOfParameterList(item);
        case 153: return TokenKind.NewCloseBracketOfParameterList(item);
        case 154: return TokenKind.NewOpenParenOfArgumentList(item);
        case 155: return TokenKind.NewCloseParenOfArgumentList(item);
        case 156: return TokenKind.NewOpenBracketOfArgumentList(item);
        case 157: return TokenKind.NewCloseBracketOfArgumentList(item);
        // Every tag not listed above lands here, including 158, which argumentRows passes for its
        // commas; an unrecognised tag therefore also yields the argument-list comma kind rather
        // than failing.
        default: return TokenKind.NewCommaOfArgumentList(item);
      }
    }

    /// <summary>
    /// Yields one row per tag, in the order given, and every row shares the same options value;
    /// with no tags the result is the empty list. For example, listRows(o, 2, 95, 152) gives
    /// [(OpenParenOfParameterList((2, 0)), o), (OpenBracketOfParameterList((2, 0)), o)]. Because c
    /// is generic, the same helper carries full wrap options or the generic spaces-only tuples.
    /// </summary>
    internal static FSharpList<Tuple<TokenKind, c>> listRows<c>(c options, int priority, params int[] tags)
    {
      return ListModule.OfSeq(tags.Select(tag => Tuple.Create(listKind(tag, priority), options)));
    }

    /// <summary>
    /// An empty parameter or argument list gets the withinEmpty spaces between its parentheses.
    /// </summary>
    internal static bool isEmptyList(SyntaxToken token)
    {
      // The parameter-list parent is tested first; BaseParameterListSyntax covers both
      // parenthesised and bracketed parameter lists.
      BaseParameterListSyntax parameters = token.Parent as BaseParameterListSyntax;
      if (parameters != null)
        return parameters.Parameters.Count == 0;
      BaseArgumentListSyntax arguments = token.Parent as BaseArgumentListSyntax;
      // A token whose parent is neither list type, such as a brace, counts as not empty, so
      // callers fall back to the ordinary within setting.
      return arguments != null && arguments.Arguments.Count == 0;
    }

    /// <summary>
    /// The spaces before the open parenthesis or bracket of a list apply where it follows the name
    /// it belongs to (a method, type, this, base, an operator, or a call or index it applies to);
    /// elsewhere, as before the parameters of a lambda, the gap keeps the one space it had or none.
    /// </summary>
    internal static SpacesKind listOpenBefore(SyntaxToken token, SpacesKind before)
    {
      // Only open parentheses and brackets are adjusted; any other token keeps the configured
      // value unchanged.
      if (!token.IsKind(SyntaxKind.OpenParenToken) && !token.IsKind(SyntaxKind.OpenBracketToken))
        return before;
      SyntaxToken previous = token.GetPreviousToken();
      // These previous tokens mark a name-like head for the list: `Foo(`, `Foo<T>(`, `this(`,
      // `base(`, `f()(` or `a[0][1]`. In each of these cases the configured spacing applies.
      switch (previous.Kind())
      {
        case SyntaxKind.IdentifierToken:
        case SyntaxKind.GreaterThanToken:
        case SyntaxKind.ThisKeyword:
        case SyntaxKind.BaseKeyword:
        case SyntaxKind.CloseParenToken:
        case SyntaxKind.CloseBracketToken:
          return before;
      }
      // A keyword type such as `int`, or an operator token inside an operator or conversion
      // operator declaration (for example `operator +(`), also counts as the list's owner.
      if (previous.Parent is PredefinedTypeSyntax || previous.Parent is OperatorDeclarationSyntax || previous.Parent is ConversionOperatorDeclarationSyntax)
        return before;
      // Otherwise the current gap is kept. Any whitespace or line-end trivia on either side of the
      // gap gives one Space, and none gives NoSpace. For example, `= (a, b) =>` keeps its space,
      // while `Run((a) => a)` keeps none after the outer parenthesis.
      bool spaced = previous.TrailingTrivia.Concat(token.LeadingTrivia).Any(t => t.IsKind(SyntaxKind.WhitespaceTrivia) || t.IsKind(SyntaxKind.EndOfLineTrivia));
      return spaced ? SpacesKind.Space : SpacesKind.NoSpace;
    }

    /// <summary>
    /// Parameter lists: the open parenthesis wraps by FirstWrap, the commas by RestWrap; the close
    /// parenthesis stays with the last parameter.
    /// </summary>
    internal static KindOptionsList parameterRows(FormattingOptions options, DeclarationParameterListOptions w, SpacesKind before, SpacesKind within, SpacesKind beforeSeparator, SpacesKind afterSeparator, UserTriviaList afterClose)
    {
      // Rows are grouped as open parenthesis or bracket, then commas, then close, all at
      // w.Priority. The close row reuses within as its leading spaces, so the inside of both ends
      // matches: `( a )` or `(a)`.
      return concat(
        listRows(options.getOptions(before, within, w.FirstWrap, w.FirstAlignment.Item1, w.FirstAlignment.Item2), w.Priority, 95, 152),
        listRows(options.getOptions(beforeSeparator, afterSeparator, w.RestWrap, w.RestAlignment.Item1, w.RestAlignment.Item2), w.Priority, 97),
        listRows(fixedTrivia(options, spaces(within), afterClose), w.Priority, 96, 153));
    }

    [Serializable]
    internal sealed class ParameterListOptionsSelector : FSharpFunc<DeclarationParameterListOptions, KindOptionsList>
    {
      /// <summary>
      /// Both fields are set once by the constructor; token is the token being formatted, read for
      /// the open-paren gap and for what follows the close.
      /// </summary>
      public FormattingOptions @this;
      public SyntaxToken token;

      internal ParameterListOptionsSelector(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override KindOptionsList Invoke(DeclarationParameterListOptions w)
      {
        // With wrap options alone the spacing is fixed to `M(int a, int b)`: no space inside the
        // parentheses or before a comma, and one space after. listOpenBefore can still turn the
        // gap before the parenthesis into Space, as before a lambda's parameters.
        return parameterRows(@this, w, listOpenBefore(token, SpacesKind.NoSpace), SpacesKind.NoSpace, SpacesKind.NoSpace, SpacesKind.Space, closeTrail(token));
      }
    }

    [Serializable]
    internal sealed class ParameterListSpacesSelector : OptimizedClosures.FSharpFunc<DeclarationParameterListOptions, ParameterListSpacesOption, KindOptionsList>
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal ParameterListSpacesSelector(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override KindOptionsList Invoke(DeclarationParameterListOptions w, ParameterListSpacesOption s)
      {
        // An empty list takes withinEmpty instead of within, so `M( )` and `M(a)` can be spaced
        // independently.
        return parameterRows(@this, w, listOpenBefore(token, s.beforeParen), isEmptyList(token) ? s.withinEmpty : s.within, s.beforeSeparator, s.afterSeparator, closeTrail(token));
      }
    }

    [Serializable]
    internal sealed class ParameterListSpaces<A, B> : FSharpFunc<ParameterListSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<A, FSharpFunc<B, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal ParameterListSpaces(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<A, FSharpFunc<B, TriviaPair>>, bool, int>>> Invoke(ParameterListSpacesOption s)
      {
        // within is computed once and shared by the open row's trailing side and the close row's
        // leading side.
        UserTriviaList within = spaces(isEmptyList(token) ? s.withinEmpty : s.within);
        // Every group uses priority 0 because no wrap option is present. The commas go through
        // getSpacesExistOptions2 with the token, while the open and close rows use fixed trivia
        // pairs.
        return ListModule.Concat(new[] {
          listRows(@this.getTriviaOptions<UserTriviaList, UserTriviaList, A, B>(spaces(listOpenBefore(token, s.beforeParen)), within), 0, 95, 152),
          listRows(@this.getSpacesExistOptions2<A, B>(token, s.beforeSeparator, s.afterSeparator), 0, 97),
          listRows(@this.getTriviaOptions<UserTriviaList, UserTriviaList, A, B>(within, closeTrail(token)), 0, 96, 153) });
      }
    }

    [Serializable]
    internal sealed class ParameterListTypeFunction : TwoLevelTypeFunction
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal ParameterListTypeFunction(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      /// <summary>
      /// Supplies the spaces-only table for whatever trivia-function argument types A and B the
      /// caller requests.
      /// </summary>
      internal override object Build<A, B>()
      {
        return new ParameterListSpaces<A, B>(@this, token);
      }
    }

    /// <summary>
    /// Argument lists wrap like parameter lists. Without spaces (afterClose null) only the open
    /// parenthesis and the commas, which wrap, get entries.
    /// </summary>
    internal static KindOptionsList argumentRows(FormattingOptions options, InvocationArgumentListOptions w, SpacesKind before, SpacesKind within, SpacesKind beforeSeparator, SpacesKind afterSeparator, UserTriviaList afterClose, SpacesKind beforeColon, SpacesKind afterColon)
    {
      // A null afterClose is the wrap-only case: only the open parenthesis or bracket rows (154,
      // 156) and the comma row (158) are built, and the close and colon arguments are ignored.
      if (afterClose == null)
        return concat(
          listRows(options.getOptions(before, within, w.FirstWrap, w.FirstAlignment.Item1, w.FirstAlignment.Item2), w.Priority, 154, 156),
          listRows(options.getOptions(beforeSeparator, afterSeparator, w.RestWrap, w.RestAlignment.Item1, w.RestAlignment.Item2), w.Priority, 158));
      // The full form adds the close rows (155, 157), again reusing within on their leading side,
      // and a colon entry, 253, built through entries, which takes no priority.
      return concat(
        listRows(options.getOptions(before, within, w.FirstWrap, w.FirstAlignment.Item1, w.FirstAlignment.Item2), w.Priority, 154, 156),
        listRows(options.getOptions(beforeSeparator, afterSeparator, w.RestWrap, w.RestAlignment.Item1, w.RestAlignment.Item2), w.Priority, 158),
        listRows(fixedTrivia(options, spaces(within), afterClose), w.Priority, 155, 157),
        entries(fixedTrivia(options, spaces(beforeColon), spaces(afterColon)), 253));
    }

    /// <summary>
    /// After the close parenthesis of an argument list: a line break that follows it stays, and
    /// otherwise the close token's rule applies.
    /// </summary>
    internal static UserTriviaList afterClose(FormattingOptions options, SyntaxToken token, UserTriviaList exist)
    {
      // If the trivia that already follows the close contains a line break, it is kept whole, so a
      // call that ends a line stays there; otherwise the result comes from closeTrail(token).
      return ListModule.Exists(new NewLineTriviaPredicate(), exist) ? exist : closeTrail(token);
    }

    [Serializable]
    internal sealed class ArgumentListOptionsSelector : FSharpFunc<InvocationArgumentListOptions, KindOptionsList>
    {
      public FormattingOptions @this;

      internal ArgumentListOptionsSelector(FormattingOptions @this)
      {
        this.@this = @this;
      }

      public override KindOptionsList Invoke(InvocationArgumentListOptions w)
      {
        // This selector captures no token, so listOpenBefore is not applied and the gap before the
        // open parenthesis stays NoSpace. The null afterClose leaves out the close and colon rows
        // entirely.
        return argumentRows(@this, w, SpacesKind.NoSpace, SpacesKind.NoSpace, SpacesKind.NoSpace, SpacesKind.Space, null, SpacesKind.NoSpace, SpacesKind.Space);
      }
    }

    [Serializable]
    internal sealed class ArgumentListSpacesSelector : OptimizedClosures.FSharpFunc<InvocationArgumentListOptions, ArgumentListSpacesOption, KindOptionsList>
    {
      public FormattingOptions @this;
      public SyntaxToken token;
      /// <summary>
      /// exist is the trivia currently after the token, consulted by afterClose to decide whether
      /// an existing line break survives.
      /// </summary>
      public UserTriviaList exist;

      internal ArgumentListSpacesSelector(FormattingOptions @this, SyntaxToken token, UserTriviaList exist)
      {
        this.@this = @this;
        this.token = token;
        this.exist = exist;
      }

      public override KindOptionsList Invoke(InvocationArgumentListOptions w, ArgumentListSpacesOption s)
      {
        // An empty argument list takes withinEmpty, and afterClose decides between the existing
        // trailing trivia and the closeTrail rule.
        return argumentRows(@this, w, listOpenBefore(token, s.before), isEmptyList(token) ? s.withinEmpty : s.within, s.beforeSeparator, s.afterSeparator, afterClose(@this, token, exist), s.beforeColon, s.afterColon);
      }
    }

    [Serializable]
    internal sealed class ArgumentSpacesBuilder<a, b> : FSharpFunc<ArgumentListSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;
      public SyntaxToken token;
      public UserTriviaList exist;

      internal ArgumentSpacesBuilder(FormattingOptions @this, SyntaxToken token, UserTriviaList exist)
      {
        this.@this = @this;
        this.token = token;
        this.exist = exist;
      }

      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(ArgumentListSpacesOption s)
      {
        // within is shared by the open rows and the close rows, as in argumentRows, and every row
        // here carries priority 0.
        UserTriviaList within = spaces(isEmptyList(token) ? s.withinEmpty : s.within);
        return ListModule.Concat(new[] {
          listRows(@this.getTriviaOptions<UserTriviaList, UserTriviaList, a, b>(spaces(listOpenBefore(token, s.before)), within), 0, 154, 156),
          listRows(@this.getSpacesExistOptions2<a, b>(token, s.beforeSeparator, s.afterSeparator), 0, 158),
          listRows(@this.getTriviaOptions<UserTriviaList, UserTriviaList, a, b>(within, afterClose(@this, token, exist)), 0, 155, 157),
          fixedRows<a, b>(@this, spaces(s.beforeColon), spaces(s.afterColon), 253) });
      }
    }

    /// <summary>
    /// Generic factory for the spaces-only argument table; the caller chooses a and b, which fix
    /// the trivia function's argument types.
    /// </summary>
    internal static FSharpFunc<ArgumentListSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>> ArgumentSpacesOptions<a, b>(FormattingOptions @this, SyntaxToken token, UserTriviaList exist)
    {
      return new ArgumentSpacesBuilder<a, b>(@this, token, exist);
    }

    /// <summary>
    /// Before a close brace or bracket that wraps: the aligned line when the option wraps for this
    /// length, the within spaces otherwise.
    /// </summary>
    [Serializable]
    internal sealed class ClosingLeadFunction : FSharpFunc<bool, UserTriviaList>
    {
      /// <summary>
      /// wrap decides whether the close breaks, align positions the broken line, and unwrapped is
      /// the trivia used when it does not break.
      /// </summary>
      public WrapOption wrap;
      public Tuple<AlignKind, int> align;
      public UserTriviaList unwrapped;

      internal ClosingLeadFunction(WrapOption wrap, Tuple<AlignKind, int> align, UserTriviaList unwrapped)
      {
        this.wrap = wrap;
        this.align = align;
        this.unwrapped = unwrapped;
      }

      public override UserTriviaList Invoke(bool isLong)
      {
        // isLong is passed to wraps together with the option. When that test is true the close
        // starts an aligned line, and otherwise it gets the within spaces, as in `{ 1, 2 }`.
        return wraps(wrap, isLong) ? alignedLine(align) : unwrapped;
      }
    }

    /// <summary>
    /// Initializers: the open brace wraps its first element by FirstWrap, the commas by RestWrap,
    /// the close brace by ClosingWrap.
    /// </summary>
    internal static FSharpList<Tuple<a, TriviaOptions>> initializerRows<a>(FormattingOptions options, InitializerExpressionOptions w, SpacesKind within, SpacesKind beforeSeparator, SpacesKind afterSeparator, FSharpFunc<Tuple<int, int>, a> openBrace, FSharpFunc<Tuple<int, int>, a> comma, FSharpFunc<Tuple<int, int>, a> closeBrace)
    {
      // Open brace, comma and close brace all receive the same (Priority, 0) pair through the
      // caller's kind selectors.
      Tuple<int, int> item = Tuple.Create(w.Priority, 0);
      // The close brace's leading trivia is computed later by ClosingLeadFunction, and its
      // trailing side is always empty. The flag is true only when ClosingWrap is the WrapIfLong
      // case, and the int is ClosingAlignment's second item.
      TriviaOptions close = options.getTriviaOptionsWrap<bool, UserTriviaList, UserTriviaList, bool, int, TokenKind>(new ClosingLeadFunction(w.ClosingWrap, w.ClosingAlignment, spaces(within)), UserTriviaList.Empty, w.ClosingWrap is WrapOption.WrapIfLong, w.ClosingAlignment.Item2);
      // The open brace always gets one space before it, as in `new[] {`, and within after it. The
      // commas follow RestWrap, and the close takes the options built above.
      return ListModule.OfArray(new[] {
        Tuple.Create(openBrace.Invoke(item), options.getOptions(SpacesKind.Space, within, w.FirstWrap, w.FirstAlignment.Item1, w.FirstAlignment.Item2)),
        Tuple.Create(comma.Invoke(item), options.getOptions(beforeSeparator, afterSeparator, w.RestWrap, w.RestAlignment.Item1, w.RestAlignment.Item2)),
        Tuple.Create(closeBrace.Invoke(item), close) });
    }

    [Serializable]
    internal sealed class InitializerOptionsSelector<a> : FSharpFunc<InitializerExpressionOptions, FSharpList<Tuple<a, TriviaOptions>>>
    {
      public FormattingOptions @this;
      public FSharpFunc<Tuple<int, int>, a> openBrace;
      public FSharpFunc<Tuple<int, int>, a> comma;
      public FSharpFunc<Tuple<int, int>, a> closeBrace;

      internal InitializerOptionsSelector(FormattingOptions @this, FSharpFunc<Tuple<int, int>, a> openBrace, FSharpFunc<Tuple<int, int>, a> comma, FSharpFunc<Tuple<int, int>, a> closeBrace)
      {
        this.@this = @this;
        this.openBrace = openBrace;
        this.comma = comma;
        this.closeBrace = closeBrace;
      }

      public override FSharpList<Tuple<a, TriviaOptions>> Invoke(InitializerExpressionOptions w)
      {
        // Wrap options alone fix the spacing as `{ 1, 2 }`: one space inside the braces, none
        // before a comma and one after.
        return initializerRows(@this, w, SpacesKind.Space, SpacesKind.NoSpace, SpacesKind.Space, openBrace, comma, closeBrace);
      }
    }

    [Serializable]
    internal sealed class InitializerSpacesSelector<a> : OptimizedClosures.FSharpFunc<InitializerExpressionOptions, InitializerSpacesOption, FSharpList<Tuple<a, TriviaOptions>>>
    {
      public FormattingOptions @this;
      public SyntaxToken token;
      public FSharpFunc<Tuple<int, int>, a> openBrace;
      public FSharpFunc<Tuple<int, int>, a> comma;
      public FSharpFunc<Tuple<int, int>, a> closeBrace;

      internal InitializerSpacesSelector(FormattingOptions @this, SyntaxToken token, FSharpFunc<Tuple<int, int>, a> openBrace, FSharpFunc<Tuple<int, int>, a> comma, FSharpFunc<Tuple<int, int>, a> closeBrace)
      {
        this.@this = @this;
        this.token = token;
        this.openBrace = openBrace;
        this.comma = comma;
        this.closeBrace = closeBrace;
      }

      public override FSharpList<Tuple<a, TriviaOptions>> Invoke(InitializerExpressionOptions w, InitializerSpacesOption s)
      {
        // The spaces option supplies withinBraces and the comma spacing, while wrapping still
        // comes from w.
        return initializerRows(@this, w, s.withinBraces, s.beforeSeparator, s.afterSeparator, openBrace, comma, closeBrace);
      }
    }

    [Serializable]
    internal sealed class InitializerSpaces<a, A, B> : FSharpFunc<InitializerSpacesOption, FSharpList<Tuple<a, Tuple<FSharpFunc<A, FSharpFunc<B, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;
      public SyntaxToken token;
      public FSharpFunc<Tuple<int, int>, a> openBrace;
      public FSharpFunc<Tuple<int, int>, a> comma;
      public FSharpFunc<Tuple<int, int>, a> closeBrace;

      internal InitializerSpaces(FormattingOptions @this, SyntaxToken token, FSharpFunc<Tuple<int, int>, a> openBrace, FSharpFunc<Tuple<int, int>, a> comma, FSharpFunc<Tuple<int, int>, a> closeBrace)
      {
        this.@this = @this;
        this.token = token;
        this.openBrace = openBrace;
        this.comma = comma;
        this.closeBrace = closeBrace;
      }

      public override FSharpList<Tuple<a, Tuple<FSharpFunc<A, FSharpFunc<B, TriviaPair>>, bool, int>>> Invoke(InitializerSpacesOption s)
      {
        // The pair (0, 0) means these spaces-only rows carry no wrap priority.
        Tuple<int, int> item = Tuple.Create(0, 0);
        UserTriviaList within = spaces(s.withinBraces);
        // The open brace is fixed to DomainHelpers.WS before and within after, and the close brace
        // to within before and nothing after. Only the comma consults the token, through
        // getSpacesExistOptions2.
        return ListModule.OfArray(new[] {
          Tuple.Create(openBrace.Invoke(item), @this.getTriviaOptions<UserTriviaList, UserTriviaList, A, B>(trivia(DomainHelpers.WS), within)),
          Tuple.Create(comma.Invoke(item), @this.getSpacesExistOptions2<A, B>(token, s.beforeSeparator, s.afterSeparator)),
          Tuple.Create(closeBrace.Invoke(item), @this.getTriviaOptions<UserTriviaList, UserTriviaList, A, B>(within, UserTriviaList.Empty)) });
      }
    }

    [Serializable]
    internal sealed class InitializerSpacesTypeFunction<a> : TwoLevelTypeFunction
    {
      public FormattingOptions @this;
      public SyntaxToken token;
      public FSharpFunc<Tuple<int, int>, a> openBrace;
      public FSharpFunc<Tuple<int, int>, a> comma;
      public FSharpFunc<Tuple<int, int>, a> closeBrace;

      internal InitializerSpacesTypeFunction(FormattingOptions @this, SyntaxToken token, FSharpFunc<Tuple<int, int>, a> openBrace, FSharpFunc<Tuple<int, int>, a> comma, FSharpFunc<Tuple<int, int>, a> closeBrace)
      {
        this.@this = @this;
        this.token = token;
        this.openBrace = openBrace;
        this.comma = comma;
        this.closeBrace = closeBrace;
      }

      /// <summary>
      /// Builds the spaces-only initializer table for type arguments A and B, keeping the kind type
      /// a chosen at construction.
      /// </summary>
      internal override object Build<A, B>()
      {
        return new InitializerSpaces<a, A, B>(@this, token, openBrace, comma, closeBrace);
      }
    }

    [Serializable]
    internal sealed class InitializerOptionsBuilder<a> : OptimizedClosures.FSharpFunc<FSharpOption<InitializerExpressionOptions>, FSharpOption<InitializerSpacesOption>, FSharpList<Tuple<a, TriviaOptions>>>
    {
      public FormattingOptions @this;
      /// <summary>
      /// wrapping serves the wrap-only case, spacesFunction the spaces-only case once specialized,
      /// and combined the case with both options; collectWrappingSpaces receives all three.
      /// </summary>
      public FSharpFunc<InitializerExpressionOptions, FSharpList<Tuple<a, TriviaOptions>>> wrapping;
      public FSharpTypeFunc spacesFunction;
      public FSharpFunc<InitializerExpressionOptions, FSharpFunc<InitializerSpacesOption, FSharpList<Tuple<a, TriviaOptions>>>> combined;

      internal InitializerOptionsBuilder(FormattingOptions @this, FSharpFunc<InitializerExpressionOptions, FSharpList<Tuple<a, TriviaOptions>>> wrapping, FSharpTypeFunc spacesFunction, FSharpFunc<InitializerExpressionOptions, FSharpFunc<InitializerSpacesOption, FSharpList<Tuple<a, TriviaOptions>>>> combined)
      {
        this.@this = @this;
        this.wrapping = wrapping;
        this.spacesFunction = spacesFunction;
        this.combined = combined;
      }

      public override FSharpList<Tuple<a, TriviaOptions>> Invoke(FSharpOption<InitializerExpressionOptions> w, FSharpOption<InitializerSpacesOption> s)
      {
        // Specializing with bool and then TokenKind gives the trivia function the shape
        // FSharpFunc<bool, FSharpFunc<TokenKind, TriviaPair>>, so each row's options become
        // TriviaOptions, the same shape wrapping and combined produce. If the type function
        // returns anything else, the cast throws InvalidCastException.
        FSharpFunc<InitializerSpacesOption, FSharpList<Tuple<a, TriviaOptions>>> spacesOnly = (FSharpFunc<InitializerSpacesOption, FSharpList<Tuple<a, TriviaOptions>>>)((FSharpTypeFunc)spacesFunction.Specialize<bool>()).Specialize<TokenKind>();
        // Either option may be None; collectWrappingSpaces takes both options together with the
        // three builders.
        return @this.collectWrappingSpaces(wrapping, spacesOnly, combined, w, s);
      }
    }

    /// <summary>
    /// Array, collection and object initializers share one builder; only the kinds differ.
    /// </summary>
    [Serializable]
    internal abstract class InitializerMapper : OptimizedClosures.FSharpFunc<SyntaxToken, Tuple<KindSelector, KindSelector, KindSelector>, FSharpOption<InitializerExpressionOptions>, FSharpOption<InitializerSpacesOption>, KindOptionsList>
    {
      public FormattingOptions @this;

      internal InitializerMapper(FormattingOptions @this)
      {
        this.@this = @this;
      }

      public override KindOptionsList Invoke(SyntaxToken token, Tuple<KindSelector, KindSelector, KindSelector> kinds, FSharpOption<InitializerExpressionOptions> w, FSharpOption<InitializerSpacesOption> s)
      {
        // The three selectors in kinds are passed to collectInitializerOptions in tuple order. The
        // resulting curried function is applied to w and s in one step through InvokeFast.
        return FSharpFunc<FSharpOption<InitializerExpressionOptions>, FSharpOption<InitializerSpacesOption>>.InvokeFast(@this.collectInitializerOptions(token, kinds.Item1, kinds.Item2, kinds.Item3), w, s);
      }
    }

    /// <summary>
    /// This subclass and the two that follow add no members; what they produce depends entirely on
    /// the kinds tuple passed to Invoke.
    /// </summary>
    [Serializable]
    internal sealed class ArrayInitializerMapper : InitializerMapper
    {
      internal ArrayInitializerMapper(FormattingOptions @this) : base(@this)
      {
      }
    }

    [Serializable]
    internal sealed class CollectionInitializerMapper : InitializerMapper
    {
      internal CollectionInitializerMapper(FormattingOptions @this) : base(@this)
      {
      }
    }

    [Serializable]
    internal sealed class ObjectInitializerMapper : InitializerMapper
    {
      internal ObjectInitializerMapper(FormattingOptions @this) : base(@this)
      {
      }
    }

    /// <summary>
    /// The nine selectors below each wrap the pair from initializerRows or InitializerSpaces,
    /// (Priority, 0) or (0, 0), in one initializer token kind, matching the openBrace, comma and
    /// closeBrace parameters.
    /// </summary>
    [Serializable]
    internal sealed class ArrayOpenBraceKind : FSharpFunc<Tuple<int, int>, TokenKind>
    {
      public override TokenKind Invoke(Tuple<int, int> item) { return TokenKind.NewOpenBraceOfArrayInitializer(item); }
    }

    [Serializable]
    internal sealed class ArrayCommaKind : FSharpFunc<Tuple<int, int>, TokenKind>
    {
      public override TokenKind Invoke(Tuple<int, int> item) { return TokenKind.NewCommaOfArrayInitializer(item); }
    }

    [Serializable]
    internal sealed class ArrayCloseBraceKind : FSharpFunc<Tuple<int, int>, TokenKind>
    {
      public override TokenKind Invoke(Tuple<int, int> item) { return TokenKind.NewCloseBraceOfArrayInitializer(item); }
    }

    [Serializable]
    internal sealed class CollectionOpenBraceKind : FSharpFunc<Tuple<int, int>, TokenKind>
    {
      public override TokenKind Invoke(Tuple<int, int> item) { return TokenKind.NewOpenBraceOfCollectionInitializer(item); }
    }

    [Serializable]
    internal sealed class CollectionCommaKind : FSharpFunc<Tuple<int, int>, TokenKind>
    {
      public override TokenKind Invoke(Tuple<int, int> item) { return TokenKind.NewCommaOfCollectionInitializer(item); }
    }

    [Serializable]
    internal sealed class CollectionCloseBraceKind : FSharpFunc<Tuple<int, int>, TokenKind>
    {
      public override TokenKind Invoke(Tuple<int, int> item) { return TokenKind.NewCloseBraceOfCollectionInitializer(item); }
    }

    [Serializable]
    internal sealed class ObjectOpenBraceKind : FSharpFunc<Tuple<int, int>, TokenKind>
    {
      public override TokenKind Invoke(Tuple<int, int> item) { return TokenKind.NewOpenBraceOfObjectInitializer(item); }
    }

    [Serializable]
    internal sealed class ObjectCommaKind : FSharpFunc<Tuple<int, int>, TokenKind>
    {
      public override TokenKind Invoke(Tuple<int, int> item) { return TokenKind.NewCommaOfObjectInitializer(item); }
    }

    [Serializable]
    internal sealed class ObjectCloseBraceKind : FSharpFunc<Tuple<int, int>, TokenKind>
    {
      public override TokenKind Invoke(Tuple<int, int> item) { return TokenKind.NewCloseBraceOfObjectInitializer(item); }
    }

    /// <summary>
    /// Type parameter lists: the commas wrap by Wrap and Alignment, and each constraint clause
    /// starts a line one step in when WrapConstraints is set.
    /// </summary>
    internal static KindOptionsList typeParameterRows(FormattingOptions options, TypeParameterOptions w, SpacesKind beforeAngle, SpacesKind within, SpacesKind beforeSeparator, SpacesKind afterSeparator, SpacesKind beforeColon, SpacesKind afterColon, UserTriviaList afterAngle)
    {
      // With WrapConstraints set, each constraint clause starts a new line one step in, passed as
      // newLine(DomainHelpers.Decl, 1); otherwise it follows the previous text after
      // DomainHelpers.WS.
      UserTriviaList beforeWhere = w.WrapConstraints ? newLine(DomainHelpers.Decl, 1) : trivia(DomainHelpers.WS);
      // Rows 254 and 255 share within on their inner sides, and only 256 carries wrap options.
      // Tags 258 and 259 share the constraint rule; these rows come through entries and carry no
      // group priority.
      return concat(
        entries(fixedTrivia(options, spaces(beforeAngle), spaces(within)), 254),
        entries(fixedTrivia(options, spaces(within), afterAngle), 255),
        entries(options.getOptions(beforeSeparator, afterSeparator, w.Wrap, w.Alignment.Item1, w.Alignment.Item2), 256),
        entries(fixedTrivia(options, spaces(beforeColon), spaces(afterColon)), 257),
        entries(fixedTrivia(options, beforeWhere, trivia(DomainHelpers.WS)), 258, 259));
    }

    [Serializable]
    internal sealed class TypeParameterOptionsSelector : FSharpFunc<TypeParameterOptions, KindOptionsList>
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal TypeParameterOptionsSelector(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override KindOptionsList Invoke(TypeParameterOptions w)
      {
        // Wrap options alone fix the spacing to no space before or inside the angle brackets, none
        // before a comma and one after, and one space on each side of the colon.
        return typeParameterRows(@this, w, SpacesKind.NoSpace, SpacesKind.NoSpace, SpacesKind.NoSpace, SpacesKind.Space, SpacesKind.Space, SpacesKind.Space, closeTrail(token));
      }
    }

    [Serializable]
    internal sealed class TypeParameterListSpacesSelector : OptimizedClosures.FSharpFunc<TypeParameterOptions, TypeParameterListSpacesOption, KindOptionsList>
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal TypeParameterListSpacesSelector(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override KindOptionsList Invoke(TypeParameterOptions w, TypeParameterListSpacesOption s)
      {
        // Every spacing value comes from the spaces option, and the trailing trivia after the
        // closing angle still comes from closeTrail(token).
        return typeParameterRows(@this, w, s.beforeParamAngle, s.withinAngles, s.beforeSeparator, s.afterSeparator, s.beforeColon, s.afterColon, closeTrail(token));
      }
    }

    [Serializable]
    internal sealed class TypeParameterSpaces<A, B> : FSharpFunc<TypeParameterListSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<A, FSharpFunc<B, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal TypeParameterSpaces(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<A, FSharpFunc<B, TriviaPair>>, bool, int>>> Invoke(TypeParameterListSpacesOption s)
      {
        UserTriviaList within = spaces(s.withinAngles);
        // This spaces-only table has no rows for 258 and 259; constraint clause placement appears
        // only when wrap options are present, through typeParameterRows.
        return ListModule.Concat(new[] {
          fixedRows<A, B>(@this, spaces(s.beforeParamAngle), within, 254),
          fixedRows<A, B>(@this, within, closeTrail(token), 255),
          spaceRows<A, B>(@this, token, s.beforeSeparator, s.afterSeparator, 256),
          fixedRows<A, B>(@this, spaces(s.beforeColon), spaces(s.afterColon), 257) });
      }
    }

    [Serializable]
    internal sealed class TypeParameterSpacesTypeFunction : TwoLevelTypeFunction
    {
      public FormattingOptions @this;
      public SyntaxToken token;

      internal TypeParameterSpacesTypeFunction(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      /// <summary>
      /// Builds the spaces-only type parameter table for the trivia-function argument types A and B
      /// chosen by the caller.
      /// </summary>
      internal override object Build<A, B>()
      {
        return new TypeParameterSpaces<A, B>(@this, token);
      }
    }
  }
}
