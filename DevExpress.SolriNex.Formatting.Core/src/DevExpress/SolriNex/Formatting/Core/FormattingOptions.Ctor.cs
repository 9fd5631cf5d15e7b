/*
 * Turns six categories of user options into the lookup state the formatter reads. The constructor
 * keeps each raw sequence and filters it down to its enabled options. It then hands every enabled
 * option to a group picker bound to this instance. Next it fills fixed brace spacing and the
 * token-kind lists for type, method and property members. Last, it builds options from the
 * wrapping and spaces group fields, so that step must stay after the picker loops. wrappingOnly
 * decides, per wrapping group, whether that group's entries are computed here once or left empty.
 */
namespace DevExpress.SolriNex.Formatting.Core
{
  using System;
  using System.Collections.Generic;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  using TriviaFormatting;

  using KindOptionsList = Microsoft.FSharp.Collections.FSharpList<System.Tuple<TokenKind, System.Tuple<Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<TokenKind, System.Tuple<Microsoft.FSharp.Collections.FSharpList<UserTrivia>, Microsoft.FSharp.Collections.FSharpList<UserTrivia>>>>, bool, int>>>;

  public partial class FormattingOptions {

    /// <summary>
    /// Keeps every option as given, filters the enabled ones, puts the first enabled option of
    /// each group into its field, and precomputes the entries that do not depend on a token.
    /// </summary>
    public FormattingOptions(GeneralOptions general, IEnumerable<WrappingOptionWithInfo> wrappingOptions, IEnumerable<SpacesOptionWithInfo> spacesOptions, IEnumerable<BracesOptionWithInfo> bracesOptions, IEnumerable<BlankLinesOptionWithInfo> blankLinesOptions, IEnumerable<OtherOptionWithInfo> otherOptions) {
      // The raw sequences are stored as references beside the enabled subsets worked out below,
      // and each subset is made from the same sequence.
      this.general = general;
      this.wrappingOptions = wrappingOptions;
      this.spacesOptions = spacesOptions;
      this.bracesOptions = bracesOptions;
      this.blankLinesOptions = blankLinesOptions;
      this.otherOptions = otherOptions;

      // Each category gets its own enableFilter, built from a closure for that option type and
      // applied to the raw sequence. The enabled lists it returns are what the picker loops walk
      // and what getFormattedText reads through enabledBlankLinesOptions when it looks for region
      // options.
      enabledWrappingOptions = enableFilter<WrappingOptionWithInfo, WrappingOptionWithInfo>(new OptionClosures.WrappingOptionInfoPair()).Invoke(wrappingOptions);
      enabledSpacingOptions = enableFilter<SpacesOptionWithInfo, SpacesOptionWithInfo>(new OptionClosures.SpacesOptionInfoPair()).Invoke(spacesOptions);
      enabledBracesOptions = enableFilter<BracesOptionWithInfo, BracesOptionWithInfo>(new OptionClosures.BracesOptionInfoPair()).Invoke(bracesOptions);
      enabledBlankLinesOptions = enableFilter<BlankLinesOptionWithInfo, BlankLinesOptionWithInfo>(new OptionClosures.BlankLinesOptionInfoPair()).Invoke(blankLinesOptions);
      enabledOtherOptions = enableFilter<OtherOptionWithInfo, OtherOptionWithInfo>(new OptionClosures.OtherOptionInfoPair()).Invoke(otherOptions);

      // A new picker bound to this visits each enabled option in turn. These loops must run before
      // the options list at the end, which reads group fields such as ternary and ternarySpaces.
      foreach (WrappingOptionWithInfo option in enabledWrappingOptions)
        new OptionClosures.WrappingGroupPicker(this).Visit(option.option);
      foreach (SpacesOptionWithInfo option in enabledSpacingOptions)
        new OptionClosures.SpacesGroupPicker(this).Visit(option.option);
      foreach (BracesOptionWithInfo option in enabledBracesOptions)
        new OptionClosures.BracesGroupPicker(this).Visit(option.option);
      foreach (BlankLinesOptionWithInfo option in enabledBlankLinesOptions)
        new OptionClosures.BlankLinesGroupPicker(this).Visit(option.option);
      foreach (OtherOptionWithInfo option in enabledOtherOptions)
        new OptionClosures.OtherGroupPicker(this).Visit(option.option);

      // No option group holds the spaces inside declaration braces: they stay one space apart,
      // as in "{ get; set; }".
      beforeOpenBrace = SpacesKind.Space;
      afterOpenBrace = SpacesKind.Space;
      beforeCloseBrace = SpacesKind.Space;

      // Type members use four kinds each: class, interface, struct and enum. Each group has six
      // lists: open brace, close brace, close brace of the previous member, close brace of the
      // last member, first token of the first member and first token of the next one.
      openTypeList = ListModule.OfArray(new[] { TokenKind.OpenBraceOfClassDeclaration, TokenKind.OpenBraceOfInterfaceDeclaration, TokenKind.OpenBraceOfStructDeclaration, TokenKind.OpenBraceOfEnumDeclaration });
      closeTypeList = ListModule.OfArray(new[] { TokenKind.CloseBraceOfClassDeclaration, TokenKind.CloseBraceOfInterfaceDeclaration, TokenKind.CloseBraceOfStructDeclaration, TokenKind.CloseBraceOfEnumDeclaration });
      prevCloseTypeList = ListModule.OfArray(new[] { TokenKind.CloseBraceOfPrevClassDeclaration, TokenKind.CloseBraceOfPrevInterfaceDeclaration, TokenKind.CloseBraceOfPrevStructDeclaration, TokenKind.CloseBraceOfPrevEnumDeclaration });
      lastCloseTypeList = ListModule.OfArray(new[] { TokenKind.CloseBraceOfLastClassDeclaration, TokenKind.CloseBraceOfLastInterfaceDeclaration, TokenKind.CloseBraceOfLastStructDeclaration, TokenKind.CloseBraceOfLastEnumDeclaration });
      firstFirstTypeList = ListModule.OfArray(new[] { TokenKind.FirstTokenOfFirstClassDeclaration, TokenKind.FirstTokenOfFirstInterfaceDeclaration, TokenKind.FirstTokenOfFirstStructDeclaration, TokenKind.FirstTokenOfFirstEnumDeclaration });
      firstNextTypeList = ListModule.OfArray(new[] { TokenKind.FirstTokenOfNextClassDeclaration, TokenKind.FirstTokenOfNextInterfaceDeclaration, TokenKind.FirstTokenOfNextStructDeclaration, TokenKind.FirstTokenOfNextEnumDeclaration });

      // A method declared without a body ends with its semicolon, which stands in for the close
      // brace.
      openMethList = ListModule.OfArray(new[] { TokenKind.OpenBraceOfConstructorDeclaration, TokenKind.OpenBraceOfDestructorDeclaration, TokenKind.OpenBraceOfMethodDeclaration });
      // The open and close lists hold three kinds: constructor, destructor and method. The
      // previous, last and first-token lists add a fourth kind, which is the semicolon or the
      // single-line method form.
      closeMethList = ListModule.OfArray(new[] { TokenKind.CloseBraceOfConstructorDeclaration, TokenKind.CloseBraceOfDestructorDeclaration, TokenKind.CloseBraceOfMethodDeclaration });
      prevCloseMethList = ListModule.OfArray(new[] { TokenKind.CloseBraceOfPrevConstructorDeclaration, TokenKind.CloseBraceOfPrevDestructorDeclaration, TokenKind.CloseBraceOfPrevMethodDeclaration, TokenKind.SemicolonOfPrevMethodDeclaration });
      lastCloseMethList = ListModule.OfArray(new[] { TokenKind.CloseBraceOfLastConstructorDeclaration, TokenKind.CloseBraceOfLastDestructorDeclaration, TokenKind.CloseBraceOfLastMethodDeclaration, TokenKind.SemicolonOfLastMethodDeclaration });
      firstFirstMethList = ListModule.OfArray(new[] { TokenKind.FirstTokenOfFirstConstructorDeclaration, TokenKind.FirstTokenOfFirstDestructorDeclaration, TokenKind.FirstTokenOfFirstMethodDeclaration, TokenKind.FirstTokenOfFirstSingleLineMethodDeclaration });
      firstNextMethList = ListModule.OfArray(new[] { TokenKind.FirstTokenOfNextConstructorDeclaration, TokenKind.FirstTokenOfNextDestructorDeclaration, TokenKind.FirstTokenOfNextMethodDeclaration, TokenKind.FirstTokenOfNextSingleLineMethodDeclaration });

      // Properties, indexers and events form one group of three kinds; only the property kind also
      // has semicolon entries.
      openPropList = ListModule.OfArray(new[] { TokenKind.OpenBraceOfPropertyDeclaration, TokenKind.OpenBraceOfIndexerDeclaration, TokenKind.OpenBraceOfEventDeclaration });
      closePropList = ListModule.OfArray(new[] { TokenKind.CloseBraceOfPropertyDeclaration, TokenKind.CloseBraceOfIndexerDeclaration, TokenKind.CloseBraceOfEventDeclaration });
      prevClosePropList = ListModule.OfArray(new[] { TokenKind.CloseBraceOfPrevPropertyDeclaration, TokenKind.CloseBraceOfPrevIndexerDeclaration, TokenKind.CloseBraceOfPrevEventDeclaration });
      lastClosePropList = ListModule.OfArray(new[] { TokenKind.CloseBraceOfLastPropertyDeclaration, TokenKind.CloseBraceOfLastIndexerDeclaration, TokenKind.CloseBraceOfLastEventDeclaration });
      firstFirstPropList = ListModule.OfArray(new[] { TokenKind.FirstTokenOfFirstPropertyDeclaration, TokenKind.FirstTokenOfFirstIndexerDeclaration, TokenKind.FirstTokenOfFirstEventDeclaration });
      firstNextPropList = ListModule.OfArray(new[] { TokenKind.FirstTokenOfNextPropertyDeclaration, TokenKind.FirstTokenOfNextIndexerDeclaration, TokenKind.FirstTokenOfNextEventDeclaration });
      // lastPrevPropList and lastLastPropList each hold a single kind: the semicolon of the
      // previous or of the last property declaration.
      lastPrevPropList = ListModule.OfArray(new[] { TokenKind.SemicolonOfPrevPropertyDeclaration });
      lastLastPropList = ListModule.OfArray(new[] { TokenKind.SemicolonOfLastPropertyDeclaration });

      // The combining closure is kept in transformOptions as well as applied here. It receives
      // eleven per-group entry lists, one per wrapping group paired with its spaces group, and its
      // result becomes options.
      transformOptions = new OptionClosures.KindOptionsFlattener();
      // Each item comes from wrappingOnly. With ternary set and ternarySpaces unset, the ternary
      // entries are computed here. With ternarySpaces set, that item is an empty list.
      options = transformOptions.Invoke(ListModule.OfArray(new[] {
        wrappingOnly(new OptionClosures.TernaryOptionsSelector(this), ternary, ternarySpaces),
        wrappingOnly(new OptionClosures.BinaryOptionsSelector(this), binary, binaryExpressionSpaces),
        wrappingOnly(new OptionClosures.RelationalOptionsSelector(this), relational, relationalExpressionSpaces),
        wrappingOnly(new OptionClosures.BitwiseOptionsSelector(this), bitwise, bitwiseExpressionSpaces),
        wrappingOnly(new OptionClosures.LogicalOptionsSelector(this), logical, logicalExpressionSpaces),
        wrappingOnly(new OptionClosures.CoalesceOptionsSelector(this), coalesce, coalesceExpressionSpaces),
        wrappingOnly(new OptionClosures.AssignmentOptionsSelector(this), assignment, assignmentExpressionSpaces),
        wrappingOnly(new OptionClosures.ArrowWrappingSelector(this), arrow, arrowSpaces),
        wrappingOnly(new OptionClosures.BaseListOptionsSelector(this), baseListWrapping, baseListSpaces),
        wrappingOnly(new OptionClosures.CtorInitOptionsSelector(this), ctorInitWrapping, ctorInitSpaces),
        wrappingOnly(new OptionClosures.ArgumentListOptionsSelector(this), arguments, argumentSpaces)
      }));
    }

    /// <summary>
    /// A wrapping group whose spaces group is unset gives the same entries for every token, so
    /// they can be worked out once; with spaces the entries keep the token's own line breaks and
    /// are built per token.
    /// </summary>
    internal KindOptionsList wrappingOnly<a, b>(FSharpFunc<a, KindOptionsList> wrapping, FSharpOption<a> wrappingGroup, FSharpOption<b> spacesGroup) {
      // FSharpOption represents None as null, so the null test means the spaces group is unset.
      // For example, binaryExpressionSpaces unset gives collectOptions's entries for binary, while
      // binaryExpressionSpaces set gives KindOptionsList.Empty whatever binary holds. An unset
      // wrappingGroup is still passed to collectOptions when the spaces group is unset.
      return spacesGroup == null ? collectOptions(wrapping).Invoke(wrappingGroup) : KindOptionsList.Empty;
    }
  }
}
