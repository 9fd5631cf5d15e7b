/*
 * Resolves, for a Roslyn syntax token, the formatting rule that applies to it, expressed as a
 * token kind paired with a trivia-producing function, a wrap-if-long flag and an indent amount.
 * GetKindOptions first searches the prebuilt flat list in options. Only if that finds nothing does
 * it build a per-token list through tokenRelatedOptions, which runs thirty option sources and
 * flattens their results with transformOptions. The per-construct methods such as ternaryOptions
 * or lambdaOptions read one to three optional settings fields and dispatch through the collect
 * helpers, which call the function matching whichever settings are present and give an empty list
 * when none are. The remaining helpers build the trivia tuples themselves, either from wrap, align
 * and space settings or from the whitespace already around the token.
 */
namespace DevExpress.SolriNex.Formatting.Core
{
  using System;
  using System.Collections.Generic;
  using Microsoft.CodeAnalysis;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  using TriviaFormatting;

  using GeneralOptionsF = DevExpress.SolriNex.Formatting.Core.GeneralOptions;
  using WrappingOptionWithInfoF = DevExpress.SolriNex.Formatting.Core.WrappingOptionWithInfo;
  using SpacesOptionWithInfoF = DevExpress.SolriNex.Formatting.Core.SpacesOptionWithInfo;
  using BracesOptionWithInfoF = DevExpress.SolriNex.Formatting.Core.BracesOptionWithInfo;
  using BlankLinesOptionWithInfoF = DevExpress.SolriNex.Formatting.Core.BlankLinesOptionWithInfo;
  using OtherOptionWithInfoF = DevExpress.SolriNex.Formatting.Core.OtherOptionWithInfo;

  using FormattingOptionInfoF = DevExpress.SolriNex.Formatting.Core.FormattingOptionInfo;

  using KindOptionsList = Microsoft.FSharp.Collections.FSharpList<System.Tuple<TokenKind, System.Tuple<Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<TokenKind, System.Tuple<Microsoft.FSharp.Collections.FSharpList<UserTrivia>, Microsoft.FSharp.Collections.FSharpList<UserTrivia>>>>, bool, int>>>;
  using FlatKindOptions = System.Tuple<TokenKind, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<TokenKind, System.Tuple<Microsoft.FSharp.Collections.FSharpList<UserTrivia>, Microsoft.FSharp.Collections.FSharpList<UserTrivia>>>>, bool, int>;
  using FlatKindOptionsList = Microsoft.FSharp.Collections.FSharpList<System.Tuple<TokenKind, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<TokenKind, System.Tuple<Microsoft.FSharp.Collections.FSharpList<UserTrivia>, Microsoft.FSharp.Collections.FSharpList<UserTrivia>>>>, bool, int>>;
  using TokenOptionsSource = Microsoft.FSharp.Core.FSharpFunc<Microsoft.CodeAnalysis.SyntaxToken, Microsoft.FSharp.Collections.FSharpList<System.Tuple<TokenKind, System.Tuple<Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<TokenKind, System.Tuple<Microsoft.FSharp.Collections.FSharpList<UserTrivia>, Microsoft.FSharp.Collections.FSharpList<UserTrivia>>>>, bool, int>>>>;
  using TriviaOptionsF = System.Tuple<Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<TokenKind, System.Tuple<Microsoft.FSharp.Collections.FSharpList<UserTrivia>, Microsoft.FSharp.Collections.FSharpList<UserTrivia>>>>, bool, int>;
  using KindSelector = Microsoft.FSharp.Core.FSharpFunc<System.Tuple<int, int>, TokenKind>;

  [Serializable]

  public partial class FormattingOptions {

    /// <summary>
    /// Full per-category option collections, returned unchanged by WrappingOptions, SpacesOptions
    /// and the other category properties below.
    /// </summary>
    internal IEnumerable<WrappingOptionWithInfoF> wrappingOptions;
    internal IEnumerable<SpacesOptionWithInfoF> spacesOptions;
    internal IEnumerable<OtherOptionWithInfoF> otherOptions;
    internal GeneralOptions general;
    internal IEnumerable<BracesOptionWithInfoF> bracesOptions;
    internal IEnumerable<BlankLinesOptionWithInfoF> blankLinesOptions;
    /// <summary>
    /// Per-category F# lists exposed by the Enabled* properties; lists of this shape are what
    /// enableFilter produces, holding only the option part of each accepted (option, info) pair.
    /// </summary>
    internal FSharpList<WrappingOptionWithInfoF> enabledWrappingOptions;
    internal FSharpList<SpacesOptionWithInfoF> enabledSpacingOptions;
    internal FSharpList<BracesOptionWithInfoF> enabledBracesOptions;
    internal FSharpList<BlankLinesOptionWithInfoF> enabledBlankLinesOptions;
    internal FSharpList<OtherOptionWithInfoF> enabledOtherOptions;
    /// <summary>
    /// Per-construct wrapping settings. Each is an F# option, and an absent setting is null at
    /// runtime, which is what the collect helpers test with != null. arrayInitializer,
    /// collectionInitializer and objectInitializer share the InitializerExpressionOptions type but
    /// are read by different builders.
    /// </summary>
    internal FSharpOption<TypeParameterOptions> typeParams;
    internal FSharpOption<TernaryExpressionOptions> ternary;
    internal FSharpOption<RelationalExpressionOptions> relational;
    internal FSharpOption<DeclarationParameterListOptions> parameters;
    internal FSharpOption<InitializerExpressionOptions> objectInitializer;
    internal FSharpOption<LogicalExpressionOptions> logical;
    internal FSharpOption<LambdaExpressionOptions> lambda;
    internal FSharpOption<CtorInitWrappingOptions> ctorInitWrapping;
    internal FSharpOption<InitializerExpressionOptions> collectionInitializer;
    internal FSharpOption<CoalesceExpressionOptions> coalesce;
    internal FSharpOption<BitwiseExpressionOptions> bitwise;
    internal FSharpOption<BinaryExpressionOptions> binary;
    internal FSharpOption<BaseListWrappingOptions> baseListWrapping;
    internal FSharpOption<AssignmentExpressionOptions> assignment;
    internal FSharpOption<ArrowExpressionOptions> arrow;
    internal FSharpOption<InitializerExpressionOptions> arrayInitializer;
    internal FSharpOption<InvocationArgumentListOptions> arguments;

    /// <summary>
    /// Per-construct spacing settings, paired with the wrapping settings above by the builders;
    /// typeOfSpaces is the field read by expressionOptions, and initializerSpaces is shared by the
    /// array, collection and object initializer builders.
    /// </summary>
    internal FSharpOption<UnaryExpressionSpacesOption> unaryExpressionSpaces;
    internal FSharpOption<TypeParameterListSpacesOption> typeParamSpaces;
    internal FSharpOption<ExpressionSpacesOption> typeOfSpaces;
    internal FSharpOption<TypeArgumentListSpacesOption> typeArgSpaces;
    internal FSharpOption<TernaryExpressionSpacesOption> ternarySpaces;
    internal FSharpOption<StatementSpacesOption> statementSpaces;
    internal FSharpOption<RelationalExpressionSpacesOption> relationalExpressionSpaces;
    internal FSharpOption<ParameterListSpacesOption> parameterSpaces;
    internal FSharpOption<LogicalExpressionSpacesOption> logicalExpressionSpaces;
    internal FSharpOption<LambdaExpressionSpacesOption> lambdaSpaces;
    internal FSharpOption<InitializerSpacesOption> initializerSpaces;
    internal FSharpOption<CtorInitSpacesOption> ctorInitSpaces;
    internal FSharpOption<CoalesceExpressionSpacesOption> coalesceExpressionSpaces;
    internal FSharpOption<BitwiseExpressionSpacesOption> bitwiseExpressionSpaces;
    internal FSharpOption<BinaryExpressionSpacesOption> binaryExpressionSpaces;
    internal FSharpOption<BaseListSpacesOption> baseListSpaces;
    internal FSharpOption<AttributeListSpacesOption> attributeSpaces;
    internal FSharpOption<AssignmentExpressionSpacesOption> assignmentExpressionSpaces;
    internal FSharpOption<ArrowExpressionSpacesOption> arrowSpaces;
    internal FSharpOption<ArgumentListSpacesOption> argumentSpaces;

    /// <summary>
    /// Brace settings by declaration or block kind; anonymousMethodBraces is read both by
    /// anonymousMethodOptions and as the third setting in lambdaOptions.
    /// </summary>
    internal FSharpOption<BracesOptions> typeBraces;
    internal FSharpOption<BracesOptions> statementBraces;
    internal FSharpOption<BracesOptions> propertyBraces;
    internal FSharpOption<BracesOptions> namespaceBraces;
    internal FSharpOption<BracesOptions> methodBraces;
    internal FSharpOption<BracesOptions> anonymousMethodBraces;
    internal FSharpOption<BracesOptions> accessorBraces;

    /// <summary>
    /// Blank-line settings: type and namespace use FullBlankLinesOptions while property, method and
    /// field use AroundBlankLinesOptions, and that type fixes the blank-lines selector signatures
    /// in typeOptions, namespaceOptions, methodOptions, propertyOptions and fieldOptions.
    /// </summary>
    internal FSharpOption<FullBlankLinesOptions> typeLines;
    internal FSharpOption<AroundBlankLinesOptions> propertyLines;
    internal FSharpOption<FullBlankLinesOptions> namespaceLines;
    internal FSharpOption<AroundBlankLinesOptions> methodLines;
    internal FSharpOption<AroundBlankLinesOptions> fieldLines;

    /// <summary>
    /// Read by placeOnNewLineOptions, which builds no entries from it when it is None.
    /// </summary>
    internal FSharpOption<PlaceOnNewLineOptions> placeOnNewLine;

    /// <summary>
    /// Space settings around braces; closeBraceLeadingTrivia starts from beforeCloseBrace both for
    /// a statement-aligned wrap and for an unwrapped close brace.
    /// </summary>
    internal SpacesKind beforeOpenBrace;
    internal SpacesKind beforeCloseBrace;
    internal SpacesKind afterOpenBrace;

    /// <summary>
    /// Token kinds grouped by role for type declarations; allTypeOptions2 maps the open, prevClose,
    /// lastClose, firstFirst and firstNext lists, each with the value given for its role, and
    /// concatenates them in that order.
    /// </summary>
    internal FSharpList<TokenKind> openTypeList;
    internal FSharpList<TokenKind> closeTypeList;
    internal FSharpList<TokenKind> prevCloseTypeList;
    internal FSharpList<TokenKind> lastCloseTypeList;
    internal FSharpList<TokenKind> firstFirstTypeList;
    internal FSharpList<TokenKind> firstNextTypeList;

    /// <summary>
    /// The same role grouping for method declarations.
    /// </summary>
    internal FSharpList<TokenKind> openMethList;
    internal FSharpList<TokenKind> closeMethList;
    internal FSharpList<TokenKind> prevCloseMethList;
    internal FSharpList<TokenKind> lastCloseMethList;
    internal FSharpList<TokenKind> firstFirstMethList;
    internal FSharpList<TokenKind> firstNextMethList;
    
    /// <summary>
    /// The role grouping for properties, with two extra roles, lastPrev and lastLast.
    /// </summary>
    internal FSharpList<TokenKind> openPropList;
    internal FSharpList<TokenKind> closePropList;
    internal FSharpList<TokenKind> prevClosePropList;
    internal FSharpList<TokenKind> lastClosePropList;
    internal FSharpList<TokenKind> firstFirstPropList;
    internal FSharpList<TokenKind> firstNextPropList;
    internal FSharpList<TokenKind> lastPrevPropList;
    internal FSharpList<TokenKind> lastLastPropList;

    /// <summary>
    /// Flattens a list holding one nested kind-options list per source into a single flat list of
    /// (kind, trivia function, flag, indent) tuples. tokenRelatedOptions invokes it directly, so it
    /// must be assigned before GetKindOptions reaches that fallback.
    /// </summary>
    internal FSharpFunc<FSharpList<KindOptionsList>, FlatKindOptionsList> transformOptions;
    /// <summary>
    /// Flat list that GetKindOptions searches first for every token; the per-token list is built
    /// only when this search yields nothing.
    /// </summary>
    internal FlatKindOptionsList options;

    /// <summary>
    /// Each category property returns its backing field directly, with no copying or filtering.
    /// </summary>
    public GeneralOptionsF GeneralOptions {
      get { return general; }
    }

    public IEnumerable<WrappingOptionWithInfoF> WrappingOptions {
      get { return wrappingOptions; }
    }

    public IEnumerable<SpacesOptionWithInfoF> SpacesOptions {
      get { return spacesOptions; }
    }

    public IEnumerable<BracesOptionWithInfoF> BracesOptions {
      get { return bracesOptions; }
    }

    public IEnumerable<BlankLinesOptionWithInfoF> BlankLinesOptions {
      get { return blankLinesOptions; }
    }

    public IEnumerable<OtherOptionWithInfoF> OtherOptions {
      get { return otherOptions; }
    }

    /// <summary>
    /// The Enabled* properties hand out the stored F# lists without conversion.
    /// </summary>
    public FSharpList<WrappingOptionWithInfoF> EnabledWrappingOptions {
      get { return enabledWrappingOptions; }
    }

    /// <summary>
    /// Backed by enabledSpacingOptions, whose name differs from the property's.
    /// </summary>
    public FSharpList<SpacesOptionWithInfoF> EnabledSpacesOptions {
      get { return enabledSpacingOptions; }
    }

    public FSharpList<BracesOptionWithInfoF> EnabledBracesOptions {
      get { return enabledBracesOptions; }
    }

    public FSharpList<BlankLinesOptionWithInfoF> EnabledBlankLinesOptions {
      get { return enabledBlankLinesOptions; }
    }

    public FSharpList<OtherOptionWithInfoF> EnabledOtherOptions {
      get { return enabledOtherOptions; }
    }

    /// <summary>
    /// Finds the options for one token in two stages. The finder captures the token and the service
    /// pair (a node predicate and a node-to-token function) and tests one flat entry, and the
    /// matcher lifts that test over a whole flat list. The prebuilt options list is tried first. A
    /// None result, which is null at runtime, makes the method build tokenRelatedOptions(token) and
    /// search it with the same matcher. A match in options therefore always wins, and the per-token
    /// list is never built when that first search succeeds.
    /// </summary>
    public FSharpOption<TokenOptions> GetKindOptions(SyntaxToken token, Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service) {
      var self = this;
      FSharpFunc<FlatKindOptions, FSharpOption<TokenOptions>> finder = new OptionClosures.TokenOptionsFinder(token, service);
      FSharpFunc<FlatKindOptionsList, FSharpOption<TokenOptions>> o1 = new OptionClosures.TokenOptionsMatcher(finder);
      FSharpOption<TokenOptions> result = o1.Invoke(options);
      return result == null ? o1.Invoke(self.tokenRelatedOptions(token)) : result;
    }

    /// <summary>
    /// Returns a function, not a list. Given a sequence of a, the pipeline maps each element to a
    /// (b, info) pair with map, keeps the pairs EnabledOptionPredicate accepts, and then keeps only
    /// the b of each pair. Building the function touches no sequence; all the work happens each
    /// time the returned function is invoked.
    /// </summary>
    internal FSharpFunc<IEnumerable<a>, FSharpList<b>> enableFilter<a, b>(FSharpFunc<a, Tuple<b, FormattingOptionInfoF>> map) {
      FSharpFunc<Tuple<b, FormattingOptionInfoF>, bool> isEnabled = new OptionClosures.EnabledOptionPredicate<b>();
      FSharpFunc<FSharpList<Tuple<b, FormattingOptionInfoF>>, FSharpList<Tuple<b, FormattingOptionInfoF>>> filter1 = new OptionClosures.EnabledOptionsFilter<b>(isEnabled);
      // The mapper is handed the filter, so mapping and enabled-filtering form one stage that runs
      // before the selection stage built next.
      FSharpFunc<IEnumerable<a>, FSharpList<Tuple<b, FormattingOptionInfoF>>> mapXyIterable = new OptionClosures.EnabledOptionsMapper<a, b>(map, filter1);
      FSharpFunc<Tuple<b, FormattingOptionInfoF>, b> selectOption = new OptionClosures.OptionInfoSelector<b>();
      FSharpFunc<FSharpList<Tuple<b, FormattingOptionInfoF>>, FSharpList<b>> map1 = new OptionClosures.OptionListSelector<b>(selectOption);
      return new OptionClosures.EnableFilterPipeline<a, b>(mapXyIterable, map1);
    }

    /// <summary>
    /// Builds the trivia tuple for a wrappable token from two space settings, a wrap choice and an
    /// alignment given as kind plus offset. A one-space list and an end-of-line-plus-indent list
    /// are computed up front. WrappingTriviaFunction captures both lists together with every raw
    /// argument and takes a bool and a TokenKind when invoked. The flag and indent in the tuple
    /// come from the wrap choice alone.
    /// </summary>
    internal Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int> getOptions(SpacesKind spaces_0, SpacesKind spaces_1, WrapOption wrap, AlignKind align_0, int align_1) {
      // Only spaces_1 feeds this list: Space gives [WS] and every other tag leaves it empty.
      // spaces_0 reaches the closure only as a raw argument.
      FSharpList<UserTrivia> spaces = FSharpList<UserTrivia>.Empty;
      switch (spaces_1.Tag) {
        case SpacesKind.Tags.Space:
          spaces = FSharpList<UserTrivia>.Cons(DomainHelpers.WS, spaces);
          break;
      }

      UserTrivia eol = DomainHelpers.EOL;
      UserTrivia indentation;
      // Maps the alignment kind to the matching DomainHelpers anchor and keeps align_1 as the
      // offset; any tag not listed falls to default and anchors on Exp. For example, DeclName with
      // align_1 = 4 gives Indent(DeclName, 4).
      switch (align_0.Tag) {
        case AlignKind.Tags.Stmt:
          indentation = UserTrivia.NewIndent(Tuple.Create(DomainHelpers.Stmt, align_1));
          break;
        case AlignKind.Tags.DeclName:
          indentation = UserTrivia.NewIndent(Tuple.Create(DomainHelpers.DeclName, align_1));
          break;
        case AlignKind.Tags.Decl:
          indentation = UserTrivia.NewIndent(Tuple.Create(DomainHelpers.Decl, align_1));
          break;
        case AlignKind.Tags.FirstItem:
          indentation = UserTrivia.NewIndent(Tuple.Create(DomainHelpers.FirstItem, align_1));
          break;
        case AlignKind.Tags.FirstDot:
          indentation = UserTrivia.NewIndent(Tuple.Create(DomainHelpers.FirstDot, align_1));
          break;
        default:
          indentation = UserTrivia.NewIndent(Tuple.Create(DomainHelpers.Exp, align_1));
          break;
      }

      // The wrapped form is [EOL; Indent(anchor, align_1)], with the line break first.
      FSharpList<UserTrivia> wrapping = FSharpList<UserTrivia>.Cons(eol, FSharpList<UserTrivia>.Cons(indentation, FSharpList<UserTrivia>.Empty));
      FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>> getTrivia = new OptionClosures.WrappingTriviaFunction(spaces_0, spaces_1, wrap, align_0, align_1, spaces, wrapping);
      // Worked cases: WrapIfLong with align_1 = 4 gives (getTrivia, true, 4); _NoWrap with align_1
      // = 4 gives (getTrivia, false, 0); Wrap with align_1 = 4 gives (getTrivia, false, 4).
      bool longOption = wrap is WrapOption.WrapIfLong;
      int align1 = wrap is WrapOption._NoWrap ? 0 : align_1;

      return Tuple.Create(getTrivia, longOption, align1);
    }

    /// <summary>
    /// Spaces-only tuple: the closure holds the lead and trail settings, and the flag and indent
    /// are fixed at false and 0 because this path involves no wrapping.
    /// </summary>
    internal Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int> getSpacesOptions<a, b>(SpacesKind lead, SpacesKind trail) {
      FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>> trivia = new OptionClosures.SpacesOptionsFactory<a, b>(lead, trail);
      return Tuple.Create(trivia, false, 0);
    }

    /// <summary>
    /// Like getTriviaOptions, except that isLong and indent are passed through unchanged instead of
    /// being fixed. lead has type a -&gt; b, matching the closure's first argument, while trail is
    /// a plain value of type c.
    /// </summary>
    internal Tuple<FSharpFunc<a, FSharpFunc<f, Tuple<b, c>>>, d, e> getTriviaOptionsWrap<a, b, c, d, e, f>(FSharpFunc<a, b> lead, c trail, d isLong, e indent) {
      FSharpFunc<a, FSharpFunc<f, Tuple<b, c>>> trivia = new OptionClosures.TriviaWrapOptionsFactory<a, b, c, f>(lead, trail);
      return Tuple.Create(trivia, isLong, indent);
    }

    /// <summary>
    /// Puts two fixed trivia values into the two-argument function shape used by every kind-options
    /// entry, with flag false and indent 0. The factory receives only lead and trail, so nothing
    /// from the later call arguments is captured when the tuple is built.
    /// </summary>
    internal Tuple<FSharpFunc<c, FSharpFunc<d, Tuple<a, b>>>, bool, int> getTriviaOptions<a, b, c, d>(a lead, b trail) {
      FSharpFunc<c, FSharpFunc<d, Tuple<a, b>>> trivia = new OptionClosures.TriviaOptionsFactory<a, b, c, d>(lead, trail);
      return Tuple.Create(trivia, false, 0);
    }

    /// <summary>
    /// Returns a function over an optional setting. The collector receives func together with a
    /// selector that holds the empty list as its default value, the value on hand when the option
    /// carries nothing.
    /// </summary>
    internal FSharpFunc<FSharpOption<a>, FSharpList<b>> collectOptions<a, b>(FSharpFunc<a, FSharpList<b>> func) {
      FSharpList<b> defaultValue = FSharpList<b>.Empty;
      FSharpFunc<FSharpOption<FSharpList<b>>, FSharpList<b>> lambda = new OptionClosures.DefaultListSelector<b>(defaultValue);
      return new OptionClosures.OptionListCollector<a, b>(func, lambda);
    }

    /// <summary>
    /// Four-way dispatch over two optional settings, where null is F# None. Both present calls the
    /// two-argument funcFormatting with both values, a single present setting goes to its own
    /// function, and neither gives the empty list. For example, braces = Some x with blankLines =
    /// None returns funcBraces(x). Callers must pass the functions in the order braces-only,
    /// blank-lines-only, combined.
    /// </summary>
    internal FSharpList<b> collectBracesBlankLines<a, b, c>(FSharpFunc<a, FSharpList<b>> funcBraces, FSharpFunc<c, FSharpList<b>> funcBlankLines, FSharpFunc<a, FSharpFunc<c, FSharpList<b>>> funcFormatting, FSharpOption<a> braces, FSharpOption<c> blankLines) {
      if (braces != null) {
        if (blankLines != null) {
          a visitorBraces = braces.Value;
          c visitorBlankLines = blankLines.Value;
          // InvokeFast applies the curried function to both values in one call.
          return FSharpFunc<a, c>.InvokeFast(funcFormatting, visitorBraces, visitorBlankLines);
        }
        else {
          a visitorBraces = braces.Value;
          return funcBraces.Invoke(visitorBraces);
        }
      }
      else if (blankLines != null) {
        c visitorBlankLines = blankLines.Value;
        return funcBlankLines.Invoke(visitorBlankLines);
      }
      else {
        return FSharpList<b>.Empty;
      }
    }

    /// <summary>
    /// The same dispatch as collectBracesBlankLines, for a wrapping setting and a spaces setting;
    /// most expression builders go through it, for example binaryOptions with binary and
    /// binaryExpressionSpaces.
    /// </summary>
    internal FSharpList<b> collectWrappingSpaces<a, b, c>(FSharpFunc<a, FSharpList<b>> funcWrapping, FSharpFunc<c, FSharpList<b>> funcSpaces, FSharpFunc<a, FSharpFunc<c, FSharpList<b>>> funcFormatting, FSharpOption<a> wrapping, FSharpOption<c> spaces) {
      if (wrapping != null) {
        if (spaces != null) {
          a visitorWrapping = wrapping.Value;
          c visitorSpaces = spaces.Value;
          return FSharpFunc<a, c>.InvokeFast(funcFormatting, visitorWrapping, visitorSpaces);
        }
        else {
          a visitorWrapping = wrapping.Value;
          return funcWrapping.Invoke(visitorWrapping);
        }
      }
      else if (spaces != null) {
        c visitorSpaces = spaces.Value;
        return funcSpaces.Invoke(visitorSpaces);
      }
      else {
        return FSharpList<b>.Empty;
      }
    }

    /// <summary>
    /// The same dispatch again, with spaces first and braces second; statementOptions passes
    /// statementSpaces and then statementBraces in that order.
    /// </summary>
    internal FSharpList<b> collectSpacesBraces<a, b, c>(FSharpFunc<a, FSharpList<b>> funcSpaces, FSharpFunc<c, FSharpList<b>> funcBraces, FSharpFunc<a, FSharpFunc<c, FSharpList<b>>> funcFormatting, FSharpOption<a> spaces, FSharpOption<c> braces) {
      if (spaces != null) {
        if (braces != null) {
          a visitorSpaces = spaces.Value;
          c visitorBraces = braces.Value;
          return FSharpFunc<a, c>.InvokeFast(funcFormatting, visitorSpaces, visitorBraces);
        }
        else {
          a visitorSpaces = spaces.Value;
          return funcSpaces.Invoke(visitorSpaces);
        }
      }
      else if (braces != null) {
        c visitorBraces = braces.Value;
        return funcBraces.Invoke(visitorBraces);
      }
      else {
        return FSharpList<b>.Empty;
      }
    }

    /// <summary>
    /// Eight-way dispatch over three optional settings. All three present uses funcFormatting, each
    /// present pair uses its pair function, a single present setting uses its own function, and
    /// none gives the empty list. For example, wrapping and braces present with spaces absent calls
    /// funcWrappingBraces(wrapping, braces) and leaves spaces out entirely. lambdaOptions calls it
    /// with lambda, lambdaSpaces and anonymousMethodBraces.
    /// </summary>
    internal FSharpList<b> collectFormatting<a, b, c, d>(FSharpFunc<a, FSharpList<b>> funcWrapping, FSharpFunc<c, FSharpList<b>> funcSpaces, FSharpFunc<d, FSharpList<b>> funcBraces, FSharpFunc<a, FSharpFunc<c, FSharpList<b>>> funcWrappingSpaces, FSharpFunc<a, FSharpFunc<d, FSharpList<b>>> funcWrappingBraces, FSharpFunc<c, FSharpFunc<d, FSharpList<b>>> funcSpacesBraces, FSharpFunc<a, FSharpFunc<c, FSharpFunc<d, FSharpList<b>>>> funcFormatting, FSharpOption<a> wrapping, FSharpOption<c> spaces, FSharpOption<d> braces) {
      if (wrapping != null) {
        if (spaces != null) {
          if (braces != null) {
            a visitorWrapping = wrapping.Value;
            c visitorSpaces = spaces.Value;
            d visitorBraces = braces.Value;
            // Three-argument InvokeFast applies the fully curried function in one call.
            return FSharpFunc<a, c>.InvokeFast(funcFormatting, visitorWrapping, visitorSpaces, visitorBraces);
          }
          else {
            a visitorWrapping = wrapping.Value;
            c visitorSpaces = spaces.Value;
            return FSharpFunc<a, c>.InvokeFast(funcWrappingSpaces, visitorWrapping, visitorSpaces);
          }
        }
        else if (braces != null) {
          a visitorWrapping = wrapping.Value;
          d visitorBraces = braces.Value;
          return FSharpFunc<a, d>.InvokeFast(funcWrappingBraces, visitorWrapping, visitorBraces);
        }
        else {
          a visitorWrapping = wrapping.Value;
          return funcWrapping.Invoke(visitorWrapping);
        }
      }
      else if (spaces != null) {
        if (braces != null) {
          c visitorSpaces = spaces.Value;
          d visitorBraces = braces.Value;
          return FSharpFunc<c, d>.InvokeFast(funcSpacesBraces, visitorSpaces, visitorBraces);
        }
        else {
          c visitorSpaces = spaces.Value;
          return funcSpaces.Invoke(visitorSpaces);
        }
      }
      else if (braces != null) {
        d visitorBraces = braces.Value;
        return funcBraces.Invoke(visitorBraces);
      }
      else {
        return FSharpList<b>.Empty;
      }
    }

    /// <summary>
    /// Converts each Roslyn trivia item in input order and materializes the result as an F# list,
    /// so the sequence is enumerated once here and callers receive a finished list.
    /// </summary>
    internal FSharpList<UserTrivia> getExistingTrivia(IEnumerable<SyntaxTrivia> allTrivia) {
      return SeqModule.ToList(SeqModule.Map<SyntaxTrivia, UserTrivia>(new OptionClosures.SyntaxTriviaConverter(), allTrivia));
    }

    /// <summary>
    /// Collects the whole gap after the token: its own trailing trivia followed by the next token's
    /// leading trivia. The four false arguments leave zero-width, skipped, directive and
    /// documentation-comment tokens out of the search for the next token.
    /// </summary>
    internal FSharpList<UserTrivia> getExistTrailingTrivia(SyntaxToken token) {
      var self = this;
      SyntaxToken nextToken = token.GetNextToken(false, false, false, false);
      return self.getExistingTrivia(SeqModule.Append<SyntaxTrivia>(token.TrailingTrivia, nextToken.LeadingTrivia));
    }

    /// <summary>
    /// Mirror of getExistTrailingTrivia for the gap before the token: the previous token's trailing
    /// trivia first, then this token's leading trivia, in source order.
    /// </summary>
    internal FSharpList<UserTrivia> getExistLeadingTrivia(SyntaxToken token) {
      var self = this;
      SyntaxToken previousToken = token.GetPreviousToken(false, false, false, false);
      return self.getExistingTrivia(SeqModule.Append<SyntaxTrivia>(previousToken.TrailingTrivia, token.LeadingTrivia));
    }

    /// <summary>
    /// Returns exist unchanged when NewLineTriviaPredicate matches any element of it; otherwise the
    /// whole gap is replaced by the configured spacing. Example: exist = [WS; WS] with no match and
    /// around = Space gives [WS], collapsing two spaces into one, while the same exist with any
    /// other tag gives []. The space list is built before the check, so around is read even when
    /// exist is kept.
    /// </summary>
    internal FSharpList<UserTrivia> newTrivia(FSharpList<UserTrivia> exist, SpacesKind around) {
      bool exists = ListModule.Exists<UserTrivia>(new OptionClosures.NewLineTriviaPredicate(), exist);
      FSharpList<UserTrivia> space = FSharpList<UserTrivia>.Empty;
      switch (around.Tag) {
        case SpacesKind.Tags.Space:
          space = FSharpList<UserTrivia>.Cons(DomainHelpers.WS, space);
          break;
      }

      if (exists) {
        return exist;
      }
      else {
        return space;
      }
    }

    /// <summary>
    /// Both sides use the same spacing setting. The leading gap comes from the previous token's
    /// trailing plus this token's leading trivia, and the trailing gap from this token's trailing
    /// plus the next token's leading trivia. Both then go into a fixed tuple with flag false and
    /// indent 0.
    /// </summary>
    internal Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int> getSpacesExistOptions<a, b>(SyntaxToken token, SpacesKind around) {
      var self = this;
      FSharpList<UserTrivia> leading = self.newTrivia(self.getExistLeadingTrivia(token), around);
      FSharpList<UserTrivia> trailing = self.newTrivia(self.getExistTrailingTrivia(token), around);
      return self.getTriviaOptions<FSharpList<UserTrivia>, FSharpList<UserTrivia>, a, b>(leading, trailing);
    }

    /// <summary>
    /// Same as getSpacesExistOptions, but with separate settings for the leading and trailing gaps.
    /// </summary>
    internal Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int> getSpacesExistOptions2<a, b>(SyntaxToken token, SpacesKind lead, SpacesKind trail) {
      var self = this;
      FSharpList<UserTrivia> l = self.newTrivia(self.getExistLeadingTrivia(token), lead);
      FSharpList<UserTrivia> t = self.newTrivia(self.getExistTrailingTrivia(token), trail);
      return self.getTriviaOptions<FSharpList<UserTrivia>, FSharpList<UserTrivia>, a, b>(l, t);
    }

    /// <summary>
    /// Builds the ternary entries from the ternary wrapping and ternarySpaces settings. In the call
    /// to collectWrappingSpaces, t1 fills funcWrapping, s2 funcSpaces and s1 funcFormatting. Only
    /// the spaces-only function captures the token. It is instantiated with bool and TokenKind, the
    /// argument types of every flat entry.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> ternaryOptions(SyntaxToken token) {
      FSharpFunc<TernaryExpressionOptions, KindOptionsList> t1 = new OptionClosures.TernaryOptionsSelector(this);
      FSharpFunc<TernaryExpressionOptions, FSharpFunc<TernaryExpressionSpacesOption, KindOptionsList>> s1 = new OptionClosures.TernarySpacesOptionsSelector(this);
      FSharpFunc<TernaryExpressionSpacesOption, KindOptionsList> s2 = OptionClosures.TernarySpacesOptions<bool, TokenKind>(this, token);
      return this.collectWrappingSpaces(t1, s2, s1, ternary, ternarySpaces);
    }

    /// <summary>
    /// Same arrangement as ternaryOptions, over binary and binaryExpressionSpaces.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> binaryOptions(SyntaxToken token) {
      FSharpFunc<BinaryExpressionOptions, KindOptionsList> t1 = new OptionClosures.BinaryOptionsSelector(this);
      FSharpFunc<BinaryExpressionOptions, FSharpFunc<BinaryExpressionSpacesOption, KindOptionsList>> s1 = new OptionClosures.BinarySpacesOptionsSelector(this);
      FSharpFunc<BinaryExpressionSpacesOption, KindOptionsList> s2 = OptionClosures.BinarySpacesOptions<bool, TokenKind>(this, token);
      return this.collectWrappingSpaces(t1, s2, s1, binary, binaryExpressionSpaces);
    }

    /// <summary>
    /// Same arrangement as ternaryOptions, over relational and relationalExpressionSpaces.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> relationalOptions(SyntaxToken token) {
      FSharpFunc<RelationalExpressionOptions, KindOptionsList> t1 = new OptionClosures.RelationalOptionsSelector(this);
      FSharpFunc<RelationalExpressionOptions, FSharpFunc<RelationalExpressionSpacesOption, KindOptionsList>> s1 = new OptionClosures.RelationalSpacesOptionsSelector(this);
      FSharpFunc<RelationalExpressionSpacesOption, KindOptionsList> s2 = OptionClosures.RelationalSpacesOptions<bool, TokenKind>(this, token);
      return this.collectWrappingSpaces(t1, s2, s1, relational, relationalExpressionSpaces);
    }

    /// <summary>
    /// Same arrangement as ternaryOptions, over bitwise and bitwiseExpressionSpaces.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> bitwiseOptions(SyntaxToken token) {
      FSharpFunc<BitwiseExpressionOptions, KindOptionsList> t1 = new OptionClosures.BitwiseOptionsSelector(this);
      FSharpFunc<BitwiseExpressionOptions, FSharpFunc<BitwiseExpressionSpacesOption, KindOptionsList>> s1 = new OptionClosures.BitwiseSpacesOptionsSelector(this);
      FSharpFunc<BitwiseExpressionSpacesOption, KindOptionsList> s2 = OptionClosures.BitwiseSpacesOptions<bool, TokenKind>(this, token);
      return this.collectWrappingSpaces(t1, s2, s1, bitwise, bitwiseExpressionSpaces);
    }

    /// <summary>
    /// Unlike ternaryOptions, the combined wrapping-and-spaces selector also captures the token, so
    /// the result for both settings present can depend on the token itself.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> assignmentOptions(SyntaxToken token) {
      FSharpFunc<AssignmentExpressionOptions, KindOptionsList> t1 = new OptionClosures.AssignmentOptionsSelector(this);
      FSharpFunc<AssignmentExpressionOptions, FSharpFunc<AssignmentExpressionSpacesOption, KindOptionsList>> s1 = new OptionClosures.AssignmentSpacesOptionsSelector(this, token);
      FSharpFunc<AssignmentExpressionSpacesOption, KindOptionsList> s2 = OptionClosures.AssignmentSpacesOptions<bool, TokenKind>(this, token);
      return this.collectWrappingSpaces(t1, s2, s1, assignment, assignmentExpressionSpaces);
    }

    /// <summary>
    /// Same arrangement as ternaryOptions, over logical and logicalExpressionSpaces.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> logicalOptions(SyntaxToken token) {
      FSharpFunc<LogicalExpressionOptions, KindOptionsList> t1 = new OptionClosures.LogicalOptionsSelector(this);
      FSharpFunc<LogicalExpressionOptions, FSharpFunc<LogicalExpressionSpacesOption, KindOptionsList>> s1 = new OptionClosures.LogicalSpacesOptionsSelector(this);
      FSharpFunc<LogicalExpressionSpacesOption, KindOptionsList> s2 = OptionClosures.LogicalSpacesOptions<bool, TokenKind>(this, token);
      return this.collectWrappingSpaces(t1, s2, s1, logical, logicalExpressionSpaces);
    }

    /// <summary>
    /// Here the wrapping-only and combined selectors capture the token too. The spaces-only
    /// function comes from a generic type function: Specialize&lt;bool&gt; and then
    /// Specialize&lt;TokenKind&gt; instantiate its two type parameters, and the cast gives the
    /// concrete function type. The cast throws at runtime if that instantiation yields a different
    /// shape.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> parametersOptions(SyntaxToken token) {
      FSharpFunc<DeclarationParameterListOptions, KindOptionsList> t1 = new OptionClosures.ParameterListOptionsSelector(this, token);
      FSharpTypeFunc spacesFunction = new OptionClosures.ParameterListTypeFunction(this, token);
      FSharpFunc<DeclarationParameterListOptions, FSharpFunc<ParameterListSpacesOption, KindOptionsList>> s1 = new OptionClosures.ParameterListSpacesSelector(this, token);
      FSharpFunc<ParameterListSpacesOption, KindOptionsList> s2 = (FSharpFunc<ParameterListSpacesOption, KindOptionsList>)((FSharpTypeFunc)spacesFunction.Specialize<bool>()).Specialize<TokenKind>();
      return this.collectWrappingSpaces(t1, s2, s1, parameters, parameterSpaces);
    }

    /// <summary>
    /// Reads the trivia after the token once and gives the same list to both spaces-aware closures,
    /// so the combined path and the spaces-only path see the same gap. The wrapping-only selector
    /// receives neither the token nor that list.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> argumentsOptions(SyntaxToken token) {
      var self = this;
      FSharpList<UserTrivia> exist = self.getExistTrailingTrivia(token);
      FSharpFunc<InvocationArgumentListOptions, KindOptionsList> t1 = new OptionClosures.ArgumentListOptionsSelector(this);
      FSharpFunc<InvocationArgumentListOptions, FSharpFunc<ArgumentListSpacesOption, KindOptionsList>> s1 = new OptionClosures.ArgumentListSpacesSelector(this, token, exist);
      FSharpFunc<ArgumentListSpacesOption, KindOptionsList> s2 = OptionClosures.ArgumentSpacesOptions<bool, TokenKind>(this, token, exist);
      return self.collectWrappingSpaces(t1, s2, s1, arguments, argumentSpaces);
    }

    /// <summary>
    /// Returns a curried builder that takes the optional wrapping setting first and then the
    /// optional spaces setting. It serves initializers whose open-brace, comma and close-brace
    /// kinds come from the three selectors, each of which maps an (int, int) pair to a kind. The
    /// wrapping-only selector, the spaces type function and the combined selector are created up
    /// front and captured by the builder.
    /// </summary>
    internal FSharpFunc<FSharpOption<InitializerExpressionOptions>, FSharpFunc<FSharpOption<InitializerSpacesOption>, FSharpList<Tuple<a, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>>>> collectInitializerOptions<a>(SyntaxToken token, FSharpFunc<Tuple<int, int>, a> openBrace, FSharpFunc<Tuple<int, int>, a> comma, FSharpFunc<Tuple<int, int>, a> closeBrace) {
      FSharpFunc<InitializerExpressionOptions, FSharpList<Tuple<a, TriviaOptionsF>>> f1 = new OptionClosures.InitializerOptionsSelector<a>(this, openBrace, comma, closeBrace);
      FSharpTypeFunc spacesFunction = new OptionClosures.InitializerSpacesTypeFunction<a>(this, token, openBrace, comma, closeBrace);
      FSharpFunc<InitializerExpressionOptions, FSharpFunc<InitializerSpacesOption, FSharpList<Tuple<a, TriviaOptionsF>>>> s1 = new OptionClosures.InitializerSpacesSelector<a>(this, token, openBrace, comma, closeBrace);
      return new OptionClosures.InitializerOptionsBuilder<a>(this, f1, spacesFunction, s1);
    }

    /// <summary>
    /// Supplies array-specific kind selectors and applies the array mapper in one four-argument
    /// call to the token, the selectors, arrayInitializer and the shared initializerSpaces.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> arrayOptions(SyntaxToken token) {
      Tuple<KindSelector, KindSelector, KindSelector> kinds = new Tuple<KindSelector, KindSelector, KindSelector>(new OptionClosures.ArrayOpenBraceKind(), new OptionClosures.ArrayCommaKind(), new OptionClosures.ArrayCloseBraceKind());
      return FSharpFunc<SyntaxToken, Tuple<KindSelector, KindSelector, KindSelector>>.InvokeFast(new OptionClosures.ArrayInitializerMapper(this), token, kinds, arrayInitializer, initializerSpaces);
    }

    /// <summary>
    /// Same shape with collection selectors and collectionInitializer; spacing still comes from the
    /// shared initializerSpaces.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> collectionOptions(SyntaxToken token) {
      Tuple<KindSelector, KindSelector, KindSelector> kinds = new Tuple<KindSelector, KindSelector, KindSelector>(new OptionClosures.CollectionOpenBraceKind(), new OptionClosures.CollectionCommaKind(), new OptionClosures.CollectionCloseBraceKind());
      return FSharpFunc<SyntaxToken, Tuple<KindSelector, KindSelector, KindSelector>>.InvokeFast(new OptionClosures.CollectionInitializerMapper(this), token, kinds, collectionInitializer, initializerSpaces);
    }

    /// <summary>
    /// Same shape with object selectors and objectInitializer, again spaced by initializerSpaces.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> objectOptions(SyntaxToken token) {
      Tuple<KindSelector, KindSelector, KindSelector> kinds = new Tuple<KindSelector, KindSelector, KindSelector>(new OptionClosures.ObjectOpenBraceKind(), new OptionClosures.ObjectCommaKind(), new OptionClosures.ObjectCloseBraceKind());
      return FSharpFunc<SyntaxToken, Tuple<KindSelector, KindSelector, KindSelector>>.InvokeFast(new OptionClosures.ObjectInitializerMapper(this), token, kinds, objectInitializer, initializerSpaces);
    }

    /// <summary>
    /// Combines three settings through collectFormatting: lambda for wrapping, lambdaSpaces and
    /// anonymousMethodBraces. One arrow type function instance is passed to every selector that
    /// takes it. Argument mapping: s1 wrapping, s2 spaces, s3 braces, s4 wrapping plus spaces, s5
    /// wrapping plus braces, s6 spaces plus braces, s7 all three.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> lambdaOptions(SyntaxToken token) {
      FSharpTypeFunc arrowFunction = new OptionClosures.LambdaArrowTypeFunction();
      FSharpFunc<LambdaExpressionOptions, KindOptionsList> s1 = new OptionClosures.LambdaOptionsSelector(this, arrowFunction);
      FSharpTypeFunc spacesFunction = new OptionClosures.LambdaSpacesTypeFunction(this, token, arrowFunction);
      // The braces-only function fixes all three of its space settings to Space, and s5 captures
      // this same function for the wrapping-plus-braces case.
      FSharpFunc<BracesOptions, KindOptionsList> s3 = OptionClosures.AnonymousMethodBracesOptions(this, SpacesKind.Space, SpacesKind.Space, SpacesKind.Space, token);
      FSharpFunc<LambdaExpressionOptions, FSharpFunc<LambdaExpressionSpacesOption, KindOptionsList>> s4 = new OptionClosures.LambdaOptionsSpacesSelector(this, arrowFunction);
      FSharpFunc<LambdaExpressionOptions, FSharpFunc<BracesOptions, KindOptionsList>> s5 = new OptionClosures.LambdaBracesSelector(this, arrowFunction, s3);
      FSharpFunc<LambdaExpressionSpacesOption, FSharpFunc<BracesOptions, KindOptionsList>> s6 = new OptionClosures.LambdaSpacesSelector(this, token, arrowFunction);
      FSharpFunc<LambdaExpressionOptions, FSharpFunc<LambdaExpressionSpacesOption, FSharpFunc<BracesOptions, KindOptionsList>>> s7 = new OptionClosures.LambdaSpacesBracesSelector(this, token, arrowFunction);
      // Instantiated with bool and TokenKind and cast, as in parametersOptions.
      FSharpFunc<LambdaExpressionSpacesOption, KindOptionsList> s2 = (FSharpFunc<LambdaExpressionSpacesOption, KindOptionsList>)((FSharpTypeFunc)spacesFunction.Specialize<bool>()).Specialize<TokenKind>();
      return this.collectFormatting(s1, s2, s3, s4, s5, s6, s7, lambda, lambdaSpaces, anonymousMethodBraces);
    }

    /// <summary>
    /// Same arrangement as ternaryOptions over arrow and arrowSpaces; the wrapping-only function
    /// comes from ArrowWrappingSelector and the combined one from ArrowOptionsSelector.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> arrowOptions(SyntaxToken token) {
      FSharpFunc<ArrowExpressionOptions, KindOptionsList> t1 = new OptionClosures.ArrowWrappingSelector(this);
      FSharpFunc<ArrowExpressionOptions, FSharpFunc<ArrowExpressionSpacesOption, KindOptionsList>> s1 = new OptionClosures.ArrowOptionsSelector(this);
      FSharpFunc<ArrowExpressionSpacesOption, KindOptionsList> s2 = OptionClosures.ArrowSpacesOptions<bool, TokenKind>(this, token);
      return this.collectWrappingSpaces(t1, s2, s1, arrow, arrowSpaces);
    }

    /// <summary>
    /// Statements have no wrapping setting, so only spaces and braces are dispatched, through
    /// collectSpacesBraces. s3 fills funcSpaces, b3 funcBraces and s4 the combined function. The
    /// leading, inner and trailing spacing handed to both braces-aware selectors is fixed at Space
    /// here.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> statementOptions(SyntaxToken token) {
      FSharpTypeFunc mkSpaces = new OptionClosures.StatementSpacesTypeFunction(this, token);
      SpacesKind leading = SpacesKind.Space;
      SpacesKind inner = SpacesKind.Space;
      SpacesKind trailing = SpacesKind.Space;
      FSharpFunc<BracesOptions, KindOptionsList> b3 = new OptionClosures.StatementBracesSelector(this, token, leading, inner, trailing);
      FSharpFunc<StatementSpacesOption, FSharpFunc<BracesOptions, KindOptionsList>> s4 = new OptionClosures.StatementSpacesSelector(this, token, leading, inner, trailing);
      FSharpFunc<StatementSpacesOption, KindOptionsList> s3 = (FSharpFunc<StatementSpacesOption, KindOptionsList>)((FSharpTypeFunc)mkSpaces.Specialize<bool>()).Specialize<TokenKind>();
      return this.collectSpacesBraces(s3, b3, s4, statementSpaces, statementBraces);
    }

    /// <summary>
    /// Generic over the two trivia-function argument types, unlike the builders fixed to bool and
    /// TokenKind. With a single setting, no collect helper is needed: the selector is applied
    /// directly to the token-capturing spaces function and unaryExpressionSpaces.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> unaryExpressionOptions<a, b>(SyntaxToken token) {
      FSharpFunc<UnaryExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>>> spaces = new OptionClosures.UnarySpacesSelector<a, b>(this, token);
      return FSharpFunc<FSharpFunc<UnaryExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>>>, FSharpOption<UnaryExpressionSpacesOption>>.InvokeFast(new OptionClosures.UnaryOptionsSelector<a, b>(this), spaces, unaryExpressionSpaces);
    }

    /// <summary>
    /// Same single-setting shape as unaryExpressionOptions, reading typeOfSpaces.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> expressionOptions<a, b>(SyntaxToken token) {
      FSharpFunc<ExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>>> spaces = new OptionClosures.ExpressionSpacesSelector<a, b>(this, token);
      return FSharpFunc<FSharpFunc<ExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>>>, FSharpOption<ExpressionSpacesOption>>.InvokeFast(new OptionClosures.ExpressionOptionsSelector<a, b>(this), spaces, typeOfSpaces);
    }

    /// <summary>
    /// Same shape as parametersOptions, over typeParams and typeParamSpaces; all three pieces
    /// capture the token.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> typeParametersOptions(SyntaxToken token) {
      FSharpFunc<TypeParameterOptions, KindOptionsList> t1 = new OptionClosures.TypeParameterOptionsSelector(this, token);
      FSharpTypeFunc spacesFunction = new OptionClosures.TypeParameterSpacesTypeFunction(this, token);
      FSharpFunc<TypeParameterOptions, FSharpFunc<TypeParameterListSpacesOption, KindOptionsList>> s1 = new OptionClosures.TypeParameterListSpacesSelector(this, token);
      FSharpFunc<TypeParameterListSpacesOption, KindOptionsList> s2 = (FSharpFunc<TypeParameterListSpacesOption, KindOptionsList>)((FSharpTypeFunc)spacesFunction.Specialize<bool>()).Specialize<TokenKind>();
      return this.collectWrappingSpaces(t1, s2, s1, typeParams, typeParamSpaces);
    }

    /// <summary>
    /// Same single-setting shape as unaryExpressionOptions, over typeArgSpaces.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> typeArgumentsOptions<a, b>(SyntaxToken token) {
      FSharpFunc<TypeArgumentListSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>>> spaces = new OptionClosures.TypeArgumentSpacesSelector<a, b>(this, token);
      return FSharpFunc<FSharpFunc<TypeArgumentListSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>>>, FSharpOption<TypeArgumentListSpacesOption>>.InvokeFast(new OptionClosures.TypeArgumentOptionsSelector<a, b>(this), spaces, typeArgSpaces);
    }

    /// <summary>
    /// Same single-setting shape as unaryExpressionOptions, over attributeSpaces.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> attributesOptions<a, b>(SyntaxToken token) {
      FSharpFunc<AttributeListSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>>> spaces = new OptionClosures.AttributeSpacesSelector<a, b>(this, token);
      return FSharpFunc<FSharpFunc<AttributeListSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>>>, FSharpOption<AttributeListSpacesOption>>.InvokeFast(new OptionClosures.AttributeOptionsSelector<a, b>(this), spaces, attributeSpaces);
    }

    /// <summary>
    /// Same arrangement as ternaryOptions, over coalesce and coalesceExpressionSpaces.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> coalesceOptions(SyntaxToken token) {
      FSharpFunc<CoalesceExpressionOptions, KindOptionsList> t1 = new OptionClosures.CoalesceOptionsSelector(this);
      FSharpFunc<CoalesceExpressionOptions, FSharpFunc<CoalesceExpressionSpacesOption, KindOptionsList>> s1 = new OptionClosures.CoalesceSpacesSelector(this);
      FSharpFunc<CoalesceExpressionSpacesOption, KindOptionsList> s2 = OptionClosures.CoalesceSpacesOptions<bool, TokenKind>(this, token);
      return this.collectWrappingSpaces(t1, s2, s1, coalesce, coalesceExpressionSpaces);
    }

    /// <summary>
    /// Same arrangement as ternaryOptions, over baseListWrapping and baseListSpaces.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> baseListOptions(SyntaxToken token) {
      FSharpFunc<BaseListWrappingOptions, KindOptionsList> t1 = new OptionClosures.BaseListOptionsSelector(this);
      FSharpFunc<BaseListWrappingOptions, FSharpFunc<BaseListSpacesOption, KindOptionsList>> s1 = new OptionClosures.BaseListSpacesSelector(this);
      FSharpFunc<BaseListSpacesOption, KindOptionsList> s2 = OptionClosures.BaseListSpacesOptions<bool, TokenKind>(this, token);
      return this.collectWrappingSpaces(t1, s2, s1, baseListWrapping, baseListSpaces);
    }

    /// <summary>
    /// Same arrangement as ternaryOptions, over ctorInitWrapping and ctorInitSpaces.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> ctorInitOptions(SyntaxToken token) {
      FSharpFunc<CtorInitWrappingOptions, KindOptionsList> t1 = new OptionClosures.CtorInitOptionsSelector(this);
      FSharpFunc<CtorInitWrappingOptions, FSharpFunc<CtorInitSpacesOption, KindOptionsList>> s1 = new OptionClosures.CtorInitSpacesSelector(this);
      FSharpFunc<CtorInitSpacesOption, KindOptionsList> s2 = OptionClosures.CtorInitSpacesOptions<bool, TokenKind>(this, token);
      return this.collectWrappingSpaces(t1, s2, s1, ctorInitWrapping, ctorInitSpaces);
    }

    /// <summary>
    /// Generic brace builder. The selector captures the token and the kinds to treat as opening and
    /// closing braces, and the mapper applies it to bracesOptions. Taking lists rather than single
    /// kinds lets one call cover several brace kinds.
    /// </summary>
    internal FSharpList<Tuple<a, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> elementBraces<a>(SyntaxToken token, FSharpList<a> openBraces, FSharpList<a> closeBraces, FSharpOption<BracesOptions> bracesOptions) {
      FSharpFunc<BracesOptions, FSharpList<Tuple<a, TriviaOptionsF>>> braces = new OptionClosures.ElementBracesSelector<a>(this, token, openBraces, closeBraces);
      return FSharpFunc<FSharpFunc<BracesOptions, FSharpList<Tuple<a, TriviaOptionsF>>>, FSharpOption<BracesOptions>>.InvokeFast(new OptionClosures.ElementBracesOptionsMapper<a>(this), braces, bracesOptions);
    }

    /// <summary>
    /// One-element lists: a single open-brace kind and a single close-brace kind for accessors,
    /// read against accessorBraces.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> accessorOptions(SyntaxToken token) {
      var self = this;
      return self.elementBraces(token, FSharpList<TokenKind>.Cons(TokenKind.OpenBraceOfAccessorDeclaration, FSharpList<TokenKind>.Empty), FSharpList<TokenKind>.Cons(TokenKind.CloseBraceOfAccessorDeclaration, FSharpList<TokenKind>.Empty), accessorBraces);
    }

    /// <summary>
    /// One-element lists for anonymous-method braces, read against anonymousMethodBraces, the same
    /// setting lambdaOptions uses as its braces input.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> anonymousMethodOptions(SyntaxToken token) {
      var self = this;
      return self.elementBraces(token, FSharpList<TokenKind>.Cons(TokenKind.OpenBraceOfAnonymousMethodDeclaration, FSharpList<TokenKind>.Empty), FSharpList<TokenKind>.Cons(TokenKind.CloseBraceOfAnonymousMethodDeclaration, FSharpList<TokenKind>.Empty), anonymousMethodBraces);
    }

    /// <summary>
    /// Computes the trivia to place before a close brace. The branch is chosen by the alignment
    /// stored inside the wrap option. Stmt wraps at statement level starting from beforeCloseBrace;
    /// any other alignment wraps using the alignClose_0 and alignClose_1 arguments. A wrap option
    /// other than WrapIfLong or Wrap arranges the brace starting from beforeCloseBrace. The chosen
    /// list then goes through CollectTriviaTokens together with withinEOLs.
    /// </summary>
    internal FSharpList<UserTrivia> closeBraceLeadingTrivia(SyntaxToken token, WrapOption wrapClose, AlignKind alignClose_0, int alignClose_1, FSharpList<UserTrivia> withinEOLs) {
      FSharpList<UserTrivia> wrapg;
      SpacesKind start = beforeCloseBrace;
      WrapOption.WrapIfLong wrapIfLong = wrapClose as WrapOption.WrapIfLong;
      WrapOption.Wrap wrapAlways = wrapClose as WrapOption.Wrap;
      if (wrapIfLong != null || wrapAlways != null) {
        // The two casts are exclusive, so exactly one of them is non-null here. alignClose_0 does
        // not select the branch: Wrap(Stmt) with alignClose_0 = DeclName still takes the statement
        // path.
        int alignTag = wrapIfLong != null ? wrapIfLong.item.Tag : wrapAlways.item.Tag;
        if (alignTag == AlignKind.Tags.Stmt) {
          wrapg = OptionClosures.WrapStatementCloseBrace(start, null);
        }
        else {
          wrapg = OptionClosures.WrapCloseBrace(alignClose_0, alignClose_1, null);
        }
      }
      else {
        wrapg = OptionClosures.ArrangeCloseBrace(start, null);
      }

      FSharpList<UserTrivia> lastLine = wrapg;
      // CollectTriviaTokens receives the token as both of its first two arguments and an empty
      // accumulator, and its result is reversed before use, so the order here is the reverse of
      // the list it returns.
      FSharpList<Tuple<UserTrivia, SyntaxToken>> triviaTokens = ListModule.Reverse(OptionClosures.CollectTriviaTokens(token, token, withinEOLs, lastLine, FSharpList<Tuple<UserTrivia, SyntaxToken>>.Empty));
      // Keeps only the trivia of each (trivia, token) pair and drops the tokens.
      return ListModule.Map<Tuple<UserTrivia, SyntaxToken>, UserTrivia>(new OptionClosures.LeadingTriviaExtractor(), triviaTokens);
    }

    /// <summary>
    /// Braces-and-blank-lines dispatch over namespaceBraces and namespaceLines: t1 fills
    /// funcBraces, s2 funcBlankLines and s1 the combined function, and all three capture the token.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> namespaceOptions(SyntaxToken token) {
      FSharpFunc<BracesOptions, KindOptionsList> t1 = new OptionClosures.NamespaceBracesSelector(this, token);
      FSharpFunc<BracesOptions, FSharpFunc<FullBlankLinesOptions, KindOptionsList>> s1 = new OptionClosures.NamespaceBlankLinesSelector(this, token);
      FSharpFunc<FullBlankLinesOptions, KindOptionsList> s2 = OptionClosures.NamespaceBlankLinesOptions<bool, TokenKind>(this, token);
      return this.collectBracesBlankLines(t1, s2, s1, namespaceBraces, namespaceLines);
    }

    /// <summary>
    /// Builds one list of (kind, value) pairs from the type-role lists in a fixed group order:
    /// open, prevClose, lastClose, firstFirst, firstNext. Each mapper is built with the value for
    /// its group, and mapping keeps list length and order. For example, openTypeList = [k1] and
    /// prevCloseTypeList = [k2; k3] with the others empty give three entries: k1 from the openBrace
    /// mapper first, then k2 and k3 from the prevCloseBrace mapper.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, a>> allTypeOptions2<a>(a openBrace, a prevCloseBrace, a lastCloseBrace, a firstBefore, a nextBefore) {
      return ListModule.Concat(FSharpList<FSharpList<Tuple<TokenKind, a>>>.Cons(ListModule.Map<TokenKind, Tuple<TokenKind, a>>(new OptionClosures.OpenBraceTokenMapper<a>(openBrace), openTypeList), FSharpList<FSharpList<Tuple<TokenKind, a>>>.Cons(ListModule.Map<TokenKind, Tuple<TokenKind, a>>(new OptionClosures.PrevCloseBraceTokenMapper<a>(prevCloseBrace), prevCloseTypeList), FSharpList<FSharpList<Tuple<TokenKind, a>>>.Cons(ListModule.Map<TokenKind, Tuple<TokenKind, a>>(new OptionClosures.LastCloseBraceTokenMapper<a>(lastCloseBrace), lastCloseTypeList), FSharpList<FSharpList<Tuple<TokenKind, a>>>.Cons(ListModule.Map<TokenKind, Tuple<TokenKind, a>>(new OptionClosures.FirstBeforeTokenMapper<a>(firstBefore), firstFirstTypeList), FSharpList<FSharpList<Tuple<TokenKind, a>>>.Cons(ListModule.Map<TokenKind, Tuple<TokenKind, a>>(new OptionClosures.NextBeforeTokenMapper<a>(nextBefore), firstNextTypeList), FSharpList<FSharpList<Tuple<TokenKind, a>>>.Empty))))));
    }

    /// <summary>
    /// Same braces-and-blank-lines dispatch as namespaceOptions, over typeBraces and typeLines.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> typeOptions(SyntaxToken token) {
      FSharpFunc<BracesOptions, KindOptionsList> t1 = new OptionClosures.TypeBracesSelector(this, token);
      FSharpFunc<BracesOptions, FSharpFunc<FullBlankLinesOptions, KindOptionsList>> s1 = new OptionClosures.TypeBlankLinesSelector(this, token);
      FSharpFunc<FullBlankLinesOptions, KindOptionsList> s2 = OptionClosures.TypeBlankLinesOptions<bool, TokenKind>(this, token);
      return this.collectBracesBlankLines(t1, s2, s1, typeBraces, typeLines);
    }

    /// <summary>
    /// Braces-and-blank-lines dispatch over methodBraces and methodLines; the blank-lines selectors
    /// take AroundBlankLinesOptions rather than FullBlankLinesOptions.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> methodOptions(SyntaxToken token) {
      FSharpFunc<BracesOptions, KindOptionsList> t1 = new OptionClosures.MethodBracesSelector(this, token);
      FSharpFunc<BracesOptions, FSharpFunc<AroundBlankLinesOptions, KindOptionsList>> s1 = new OptionClosures.MethodAroundBlankLinesSelector(this, token);
      FSharpFunc<AroundBlankLinesOptions, KindOptionsList> s2 = OptionClosures.MethodBlankLinesOptions<bool, TokenKind>(this, token);
      return this.collectBracesBlankLines(t1, s2, s1, methodBraces, methodLines);
    }

    /// <summary>
    /// The blank-lines-only function is a type function instantiated with bool and TokenKind and
    /// cast, as in parametersOptions, while the braces-only and combined selectors are built
    /// directly.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> propertyOptions(SyntaxToken token) {
      FSharpFunc<BracesOptions, KindOptionsList> t1 = new OptionClosures.PropertyBracesSelector(this, token);
      FSharpTypeFunc linesFunction = new OptionClosures.PropertyTypeFunction(this, token);
      FSharpFunc<BracesOptions, FSharpFunc<AroundBlankLinesOptions, KindOptionsList>> s1 = new OptionClosures.PropertyAroundBlankLinesSelector(this, token);
      FSharpFunc<AroundBlankLinesOptions, KindOptionsList> s2 = (FSharpFunc<AroundBlankLinesOptions, KindOptionsList>)((FSharpTypeFunc)linesFunction.Specialize<bool>()).Specialize<TokenKind>();
      return this.collectBracesBlankLines(t1, s2, s1, propertyBraces, propertyLines);
    }

    /// <summary>
    /// Blank lines only, with no braces setting: the selector is applied directly to the
    /// token-capturing lines function and fieldLines.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> fieldOptions<a, b>(SyntaxToken token) {
      FSharpFunc<AroundBlankLinesOptions, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>>> lines = new OptionClosures.FieldLinesSelector<a, b>(this, token);
      return FSharpFunc<FSharpFunc<AroundBlankLinesOptions, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>>>, FSharpOption<AroundBlankLinesOptions>>.InvokeFast(new OptionClosures.FieldOptionsSelector<a, b>(this), lines, fieldLines);
    }

    /// <summary>
    /// Same single-setting shape over placeOnNewLine, with the token captured by the per-token
    /// selector.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>> placeOnNewLineOptions<a, b>(SyntaxToken token) {
      FSharpFunc<PlaceOnNewLineOptions, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>>> newLine = new OptionClosures.PlaceOnNewLineTokenSelector<a, b>(this, token);
      return FSharpFunc<FSharpFunc<PlaceOnNewLineOptions, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>>>>, FSharpOption<PlaceOnNewLineOptions>>.InvokeFast(new OptionClosures.PlaceOnNewLineOptionsSelector<a, b>(this), newLine, placeOnNewLine);
    }

    /// <summary>
    /// Fallback list for GetKindOptions. Thirty option sources, each a function from a token to a
    /// nested kind-options list, are mapped in array order through TokenRelatedOptionsFirst, which
    /// captures the token. transformOptions then flattens the resulting list of lists.
    /// ListModule.Map is eager, so every source goes through TokenRelatedOptionsFirst on each call,
    /// and the list is rebuilt for every token that misses the prebuilt options list.
    /// </summary>
    internal FSharpList<Tuple<TokenKind, FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>>, bool, int>> tokenRelatedOptions(SyntaxToken token) {
      FSharpList<TokenOptionsSource> sources = ListModule.OfArray(new TokenOptionsSource[] {
        new OptionClosures.TokenRelatedOptionsSecond(this),
        new OptionClosures.TokenRelatedOptionsThird(this),
        new OptionClosures.TokenRelatedOptionsFourth(this),
        new OptionClosures.TokenRelatedOptionsFifth(this),
        new OptionClosures.TokenRelatedOptionsSixth(this),
        new OptionClosures.TokenRelatedOptionsSeventh(this),
        new OptionClosures.TokenRelatedOptionsEighth(this),
        new OptionClosures.TokenRelatedOptionsNinth(this),
        new OptionClosures.TokenRelatedOptionsTenth(this),
        new OptionClosures.TokenRelatedOptionsEleventh(this),
        new OptionClosures.TokenRelatedOptionsTwelfth(this),
        new OptionClosures.TokenRelatedOptionsThirteenth(this),
        new OptionClosures.TokenRelatedOptionsFourteenth(this),
        new OptionClosures.TokenRelatedOptionsFifteenth(this),
        new OptionClosures.TokenRelatedOptionsSixteenth(this),
        new OptionClosures.TokenRelatedOptionsSeventeenth(this),
        new OptionClosures.TokenRelatedOptionsEighteenth(this),
        new OptionClosures.TokenRelatedOptionsNineteenth(this),
        new OptionClosures.TokenRelatedOptionsTwentieth(this),
        new OptionClosures.TokenRelatedOptionsTwentyFirst(this),
        new OptionClosures.TokenRelatedOptionsTwentySecond(this),
        new OptionClosures.TokenRelatedOptionsTwentyThird(this),
        new OptionClosures.TokenRelatedOptionsTwentyFourth(this),
        new OptionClosures.TokenRelatedOptionsTwentyFifth(this),
        new OptionClosures.TokenRelatedOptionsTwentySixth(this),
        new OptionClosures.TokenRelatedOptionsTwentySeventh(this),
        new OptionClosures.TokenRelatedOptionsTwentyEighth(this),
        new OptionClosures.TokenRelatedOptionsTwentyNinth(this),
        new OptionClosures.TokenRelatedOptionsThirtieth(this),
        new OptionClosures.TokenRelatedOptionsThirtyFirst(this)
      });
      return transformOptions.Invoke(ListModule.Map<TokenOptionsSource, KindOptionsList>(new OptionClosures.TokenRelatedOptionsFirst(token), sources));
    }
  }
}
