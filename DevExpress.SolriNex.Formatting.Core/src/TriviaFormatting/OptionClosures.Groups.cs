/*
 * Small F# function objects and visitors that reduce formatting option values to what
 * FormattingOptions stores. The pair closures map each wrapping, spaces, braces, blank-lines or
 * other option to a tuple of the option and its info field, and RegionOptionFinder picks out the
 * payload of region blank-lines options. The group pickers receive one FormattingOptions instance,
 * share it with their caller and write each visited option into the field of its group through
 * pick. Because pick never overwrites a field that already holds Some, the order in which options
 * are visited decides which option of a group is kept. Every Visit method returns null, which is
 * how F# represents unit.
 */
using System;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.FSharp.Core;

namespace TriviaFormatting
{
  internal static partial class OptionClosures
  {
    /// <summary>
    /// Builds an (option, info) tuple from a wrapping option; the info is read from the option
    /// itself, not computed, so both tuple items always describe the same option.
    /// </summary>
    [Serializable]
    internal sealed class WrappingOptionInfoPair : FSharpFunc<WrappingOptionWithInfo, Tuple<WrappingOptionWithInfo, FormattingOptionInfo>>
    {
      public override Tuple<WrappingOptionWithInfo, FormattingOptionInfo> Invoke(WrappingOptionWithInfo option) { return Tuple.Create(option, option.info); }
    }

    /// <summary>
    /// The same pairing as WrappingOptionInfoPair, for spaces options.
    /// </summary>
    [Serializable]
    internal sealed class SpacesOptionInfoPair : FSharpFunc<SpacesOptionWithInfo, Tuple<SpacesOptionWithInfo, FormattingOptionInfo>>
    {
      public override Tuple<SpacesOptionWithInfo, FormattingOptionInfo> Invoke(SpacesOptionWithInfo option) { return Tuple.Create(option, option.info); }
    }

    /// <summary>
    /// The same pairing as WrappingOptionInfoPair, for braces options.
    /// </summary>
    [Serializable]
    internal sealed class BracesOptionInfoPair : FSharpFunc<BracesOptionWithInfo, Tuple<BracesOptionWithInfo, FormattingOptionInfo>>
    {
      public override Tuple<BracesOptionWithInfo, FormattingOptionInfo> Invoke(BracesOptionWithInfo option) { return Tuple.Create(option, option.info); }
    }

    /// <summary>
    /// The same pairing as WrappingOptionInfoPair, for blank-lines options.
    /// </summary>
    [Serializable]
    internal sealed class BlankLinesOptionInfoPair : FSharpFunc<BlankLinesOptionWithInfo, Tuple<BlankLinesOptionWithInfo, FormattingOptionInfo>>
    {
      public override Tuple<BlankLinesOptionWithInfo, FormattingOptionInfo> Invoke(BlankLinesOptionWithInfo option) { return Tuple.Create(option, option.info); }
    }

    /// <summary>
    /// The same pairing as WrappingOptionInfoPair, for the remaining option kinds.
    /// </summary>
    [Serializable]
    internal sealed class OtherOptionInfoPair : FSharpFunc<OtherOptionWithInfo, Tuple<OtherOptionWithInfo, FormattingOptionInfo>>
    {
      public override Tuple<OtherOptionWithInfo, FormattingOptionInfo> Invoke(OtherOptionWithInfo option) { return Tuple.Create(option, option.info); }
    }

    /// <summary>
    /// The region blank lines of the first enabled region option; the formatting context keeps
    /// them for documentation comments.
    /// </summary>
    [Serializable]
    internal sealed class RegionOptionFinder : FSharpFunc<BlankLinesOptionWithInfo, FSharpOption<FullBlankLinesOptions>>
    {
      public override FSharpOption<FullBlankLinesOptions> Invoke(BlankLinesOptionWithInfo option)
      {
        // The as-cast tests the union case: for any blank-lines case other than RegionBlankLines
        // it yields null.
        BlankLinesOption.RegionBlankLines region = option.option as BlankLinesOption.RegionBlankLines;
        // A null FSharpOption is None, so a non-region option yields None and a region option
        // yields Some of its FullBlankLinesOptions payload.
        return region != null ? FSharpOption<FullBlankLinesOptions>.Some(region.item) : null;
      }
    }

    /// <summary>
    /// Keeps the first value stored in a slot. FSharpOption None is null, so ?? replaces only an
    /// empty slot. Example: current None and value a give Some a; a later call with current Some a
    /// and value b still returns Some a.
    /// </summary>
    internal static FSharpOption<T> pick<T>(FSharpOption<T> current, T value)
    {
      return current ?? FSharpOption<T>.Some(value);
    }

    /// <summary>
    /// Puts each enabled wrapping option into its group; the first enabled option of a group wins.
    /// Chained method calls and query expressions have no group of their own.
    /// </summary>
    [Serializable]
    internal sealed class WrappingGroupPicker : WrappingOptionVisitor<Unit>
    {
      /// <summary>
      /// The options object being filled. It is shared with the caller and changed in place by
      /// every Visit call that writes a field.
      /// </summary>
      public FormattingOptions @this;

      internal WrappingGroupPicker(FormattingOptions @this)
      {
        this.@this = @this;
      }

      /// <summary>
      /// Each Visit method stores p0 in its group's field through pick and returns null as unit.
      /// The generic T0 is not used.
      /// </summary>
      public override Unit VisitAssignmentExpression<T0>(AssignmentExpressionOptions p0) { @this.assignment = pick(@this.assignment, p0); return null; }
      /// <summary>
      /// Array, collection and object initializers all carry InitializerExpressionOptions, but each
      /// writes its own field. Which field is filled depends on the visited case, not on the
      /// payload type.
      /// </summary>
      public override Unit VisitArrayInitializer<T0>(InitializerExpressionOptions p0) { @this.arrayInitializer = pick(@this.arrayInitializer, p0); return null; }
      public override Unit VisitArrowExpression<T0>(ArrowExpressionOptions p0) { @this.arrow = pick(@this.arrow, p0); return null; }
      public override Unit VisitBaseList<T0>(BaseListWrappingOptions p0) { @this.baseListWrapping = pick(@this.baseListWrapping, p0); return null; }
      public override Unit VisitBinaryExpression<T0>(BinaryExpressionOptions p0) { @this.binary = pick(@this.binary, p0); return null; }
      public override Unit VisitBitwiseExpression<T0>(BitwiseExpressionOptions p0) { @this.bitwise = pick(@this.bitwise, p0); return null; }
      /// <summary>
      /// Stores nothing, so visiting this option leaves every field of FormattingOptions unchanged.
      /// </summary>
      public override Unit VisitChainedMethodCalls<T0>(ChainedMethodCallsOptions p0) { return null; }
      public override Unit VisitCoalesceExpression<T0>(CoalesceExpressionOptions p0) { @this.coalesce = pick(@this.coalesce, p0); return null; }
      public override Unit VisitCollectionInitializer<T0>(InitializerExpressionOptions p0) { @this.collectionInitializer = pick(@this.collectionInitializer, p0); return null; }
      public override Unit VisitCtorInit<T0>(CtorInitWrappingOptions p0) { @this.ctorInitWrapping = pick(@this.ctorInitWrapping, p0); return null; }
      public override Unit VisitDeclarationParameterList<T0>(DeclarationParameterListOptions p0) { @this.parameters = pick(@this.parameters, p0); return null; }
      public override Unit VisitInvocationArgumentList<T0>(InvocationArgumentListOptions p0) { @this.arguments = pick(@this.arguments, p0); return null; }
      public override Unit VisitLambdaExpression<T0>(LambdaExpressionOptions p0) { @this.lambda = pick(@this.lambda, p0); return null; }
      public override Unit VisitLogicalExpression<T0>(LogicalExpressionOptions p0) { @this.logical = pick(@this.logical, p0); return null; }
      public override Unit VisitObjectInitializer<T0>(InitializerExpressionOptions p0) { @this.objectInitializer = pick(@this.objectInitializer, p0); return null; }
      /// <summary>
      /// Stores nothing, like the chained method calls case.
      /// </summary>
      public override Unit VisitQueryExpression<T0>(QueryExpressionOptions p0) { return null; }
      public override Unit VisitRelationalExpression<T0>(RelationalExpressionOptions p0) { @this.relational = pick(@this.relational, p0); return null; }
      public override Unit VisitTernaryExpression<T0>(TernaryExpressionOptions p0) { @this.ternary = pick(@this.ternary, p0); return null; }
      public override Unit VisitTypeParameterList<T0>(TypeParameterOptions p0) { @this.typeParams = pick(@this.typeParams, p0); return null; }
    }

    [Serializable]
    internal sealed class SpacesGroupPicker : SpacesOptionVisitor<Unit>
    {
      /// <summary>
      /// The options object being filled, changed in place exactly like the one in
      /// WrappingGroupPicker.
      /// </summary>
      public FormattingOptions @this;

      internal SpacesGroupPicker(FormattingOptions @this)
      {
        this.@this = @this;
      }

      /// <summary>
      /// Each spaces option goes to one field through pick, so the first option visited in a group
      /// is kept and the rest are dropped.
      /// </summary>
      public override Unit VisitBinaryExpressionSpaces<T0>(BinaryExpressionSpacesOption p0) { @this.binaryExpressionSpaces = pick(@this.binaryExpressionSpaces, p0); return null; }
      public override Unit VisitRelationalExpressionSpaces<T0>(RelationalExpressionSpacesOption p0) { @this.relationalExpressionSpaces = pick(@this.relationalExpressionSpaces, p0); return null; }
      public override Unit VisitBitwiseExpressionSpaces<T0>(BitwiseExpressionSpacesOption p0) { @this.bitwiseExpressionSpaces = pick(@this.bitwiseExpressionSpaces, p0); return null; }
      public override Unit VisitAssignmentExpressionSpaces<T0>(AssignmentExpressionSpacesOption p0) { @this.assignmentExpressionSpaces = pick(@this.assignmentExpressionSpaces, p0); return null; }
      public override Unit VisitLogicalExpressionSpaces<T0>(LogicalExpressionSpacesOption p0) { @this.logicalExpressionSpaces = pick(@this.logicalExpressionSpaces, p0); return null; }
      public override Unit VisitArgumentListSpaces<T0>(ArgumentListSpacesOption p0) { @this.argumentSpaces = pick(@this.argumentSpaces, p0); return null; }
      public override Unit VisitParameterListSpaces<T0>(ParameterListSpacesOption p0) { @this.parameterSpaces = pick(@this.parameterSpaces, p0); return null; }
      public override Unit VisitInitializerSpaces<T0>(InitializerSpacesOption p0) { @this.initializerSpaces = pick(@this.initializerSpaces, p0); return null; }
      public override Unit VisitLambdaExpressionSpaces<T0>(LambdaExpressionSpacesOption p0) { @this.lambdaSpaces = pick(@this.lambdaSpaces, p0); return null; }
      public override Unit VisitArrowExpressionSpaces<T0>(ArrowExpressionSpacesOption p0) { @this.arrowSpaces = pick(@this.arrowSpaces, p0); return null; }
      public override Unit VisitStatementSpaces<T0>(StatementSpacesOption p0) { @this.statementSpaces = pick(@this.statementSpaces, p0); return null; }
      public override Unit VisitUnaryExpressionSpaces<T0>(UnaryExpressionSpacesOption p0) { @this.unaryExpressionSpaces = pick(@this.unaryExpressionSpaces, p0); return null; }
      /// <summary>
      /// General expression spaces land in typeOfSpaces; no other visit of this picker writes that
      /// field.
      /// </summary>
      public override Unit VisitExpressionSpaces<T0>(ExpressionSpacesOption p0) { @this.typeOfSpaces = pick(@this.typeOfSpaces, p0); return null; }
      /// <summary>
      /// This visit is named without the Spaces suffix, but like the others it fills its own field,
      /// ternarySpaces.
      /// </summary>
      public override Unit VisitTernaryExpression<T0>(TernaryExpressionSpacesOption p0) { @this.ternarySpaces = pick(@this.ternarySpaces, p0); return null; }
      public override Unit VisitTypeParameterListSpaces<T0>(TypeParameterListSpacesOption p0) { @this.typeParamSpaces = pick(@this.typeParamSpaces, p0); return null; }
      public override Unit VisitTypeArgumentListSpaces<T0>(TypeArgumentListSpacesOption p0) { @this.typeArgSpaces = pick(@this.typeArgSpaces, p0); return null; }
      public override Unit VisitAttributeListSpaces<T0>(AttributeListSpacesOption p0) { @this.attributeSpaces = pick(@this.attributeSpaces, p0); return null; }
      public override Unit VisitCoalesceExpressionSpaces<T0>(CoalesceExpressionSpacesOption p0) { @this.coalesceExpressionSpaces = pick(@this.coalesceExpressionSpaces, p0); return null; }
      public override Unit VisitBaseListSpaces<T0>(BaseListSpacesOption p0) { @this.baseListSpaces = pick(@this.baseListSpaces, p0); return null; }
      public override Unit VisitCtorInitSpaces<T0>(CtorInitSpacesOption p0) { @this.ctorInitSpaces = pick(@this.ctorInitSpaces, p0); return null; }
    }

    [Serializable]
    internal sealed class BracesGroupPicker : BracesOptionVisitor<Unit>
    {
      /// <summary>
      /// The options object being filled, changed in place exactly like the one in
      /// WrappingGroupPicker.
      /// </summary>
      public FormattingOptions @this;

      internal BracesGroupPicker(FormattingOptions @this)
      {
        this.@this = @this;
      }

      /// <summary>
      /// All seven brace visits carry the same BracesOptions type, so only the visited case decides
      /// which of the seven fields is written.
      /// </summary>
      public override Unit VisitNamespace<T0>(BracesOptions parameter) { @this.namespaceBraces = pick(@this.namespaceBraces, parameter); return null; }
      public override Unit VisitType<T0>(BracesOptions parameter) { @this.typeBraces = pick(@this.typeBraces, parameter); return null; }
      public override Unit VisitMethod<T0>(BracesOptions parameter) { @this.methodBraces = pick(@this.methodBraces, parameter); return null; }
      public override Unit VisitProperty<T0>(BracesOptions parameter) { @this.propertyBraces = pick(@this.propertyBraces, parameter); return null; }
      public override Unit VisitAccessor<T0>(BracesOptions parameter) { @this.accessorBraces = pick(@this.accessorBraces, parameter); return null; }
      public override Unit VisitAnonymousMethod<T0>(BracesOptions parameter) { @this.anonymousMethodBraces = pick(@this.anonymousMethodBraces, parameter); return null; }
      public override Unit VisitStatement<T0>(BracesOptions parameter) { @this.statementBraces = pick(@this.statementBraces, parameter); return null; }
    }

    /// <summary>
    /// Region lines go to the formatting context and the keep-lines limits are read per gap by
    /// getKeepTriviaOptions, so neither has a group here; methods and single-line methods share
    /// one group.
    /// </summary>
    [Serializable]
    internal sealed class BlankLinesGroupPicker : BlankLinesOptionVisitor<Unit>
    {
      /// <summary>
      /// The options object being filled, changed in place exactly like the one in
      /// WrappingGroupPicker.
      /// </summary>
      public FormattingOptions @this;

      internal BlankLinesGroupPicker(FormattingOptions @this)
      {
        this.@this = @this;
      }

      public override Unit VisitRegion<T1>(FullBlankLinesOptions p) { return null; }
      /// <summary>
      /// Namespace and type lines use the full blank-lines options; the member visits below use the
      /// around options.
      /// </summary>
      public override Unit VisitNamespace<T2>(FullBlankLinesOptions p) { @this.namespaceLines = pick(@this.namespaceLines, p); return null; }
      public override Unit VisitType<T3>(FullBlankLinesOptions p) { @this.typeLines = pick(@this.typeLines, p); return null; }
      public override Unit VisitMethod<T4>(AroundBlankLinesOptions p) { @this.methodLines = pick(@this.methodLines, p); return null; }
      /// <summary>
      /// Writes the same field as VisitMethod, so whichever of the two is visited first fills
      /// methodLines and the other is dropped by pick.
      /// </summary>
      public override Unit VisitSingleLineMethod<T5>(AroundBlankLinesOptions p) { @this.methodLines = pick(@this.methodLines, p); return null; }
      public override Unit VisitProperty<T6>(AroundBlankLinesOptions p) { @this.propertyLines = pick(@this.propertyLines, p); return null; }
      public override Unit VisitField<T7>(AroundBlankLinesOptions p) { @this.fieldLines = pick(@this.fieldLines, p); return null; }
      public override Unit VisitKeepBlankLines<T8>(KeepBlankLinesOptions p) { return null; }
    }

    [Serializable]
    internal sealed class OtherGroupPicker : OtherOptionVisitor<Unit>
    {
      /// <summary>
      /// The options object being filled, changed in place exactly like the one in
      /// WrappingGroupPicker.
      /// </summary>
      public FormattingOptions @this;

      internal OtherGroupPicker(FormattingOptions @this)
      {
        this.@this = @this;
      }

      /// <summary>
      /// The only case of the other options; it fills placeOnNewLine through pick, so the first
      /// visited option is kept.
      /// </summary>
      public override Unit VisitPlaceOnNewLine<T0>(PlaceOnNewLineOptions p) { @this.placeOnNewLine = pick(@this.placeOnNewLine, p); return null; }
    }
  }
}
