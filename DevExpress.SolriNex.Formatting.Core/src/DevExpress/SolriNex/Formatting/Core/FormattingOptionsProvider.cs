/*
 * Builds one FormattingOptions from the Default record of each option category and exports the
 * provider through MEF as IFormattingOptionsProvider. Each record field is an F# option. Add turns
 * a set field into an enabled entry tagged with a name and id, and skips an unset field. Or runs
 * first for the braces, blank-lines and place-on-new-line fields, replacing an unset field with a
 * fallback record so those entries are always present. The collected lists go straight into the
 * FormattingOptions constructor, which does the filtering and group picking.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
  /// <summary>
  /// Gives every document the options built from the records' Default values: each option that a
  /// record sets is enabled and named by the id its repository keys the option's preview with.
  /// Option groups left unset take the defaults of their own records (braces, blank lines, placing
  /// on a new line); spaces and wrapping have none.
  /// </summary>
  [Export(typeof(IFormattingOptionsProvider))]
  public class FormattingOptionsProvider : IFormattingOptionsProvider
  {
    /// <summary>
    /// The lists are created anew on each call, so a returned FormattingOptions shares none of them
    /// with the result of another call.
    /// </summary>
    public FormattingOptions GetOptions(string documentPath)
    {
      // Each category record and each fallback record is read once into a local. bracesDefault,
      // full and around are not options of their own; they are the records Or falls back to for
      // braces and blank lines.
      SpacesOptions spaces = SpacesOptions.Default;
      WrappingOptions wrap = WrappingOptions.Default;
      AllBracesOptions braces = AllBracesOptions.Default;
      BlankLinesOptions lines = BlankLinesOptions.Default;
      OtherOptions other = OtherOptions.Default;
      BracesOptions bracesDefault = BracesOptions.Default;
      FullBlankLinesOptions full = FullBlankLinesOptions.Default;
      AroundBlankLinesOptions around = AroundBlankLinesOptions.Default;

      // Nineteen wrapping groups are offered, none with a fallback, so only fields set in
      // WrappingOptions.Default become entries; list order follows the Add calls.
      var wrapping = new List<WrappingOptionWithInfo>();
      Add(wrapping, wrap.Ternary, WrappingOption.NewTernaryExpression, "TernaryExpression", WrappingOptionsRepository.ternaryExpressionOptionId, (o, i) => new WrappingOptionWithInfo(o, i));
      Add(wrapping, wrap.Query, WrappingOption.NewQueryExpression, "QueryExpression", WrappingOptionsRepository.queryExpressionOptionId, (o, i) => new WrappingOptionWithInfo(o, i));
      Add(wrapping, wrap.Binary, WrappingOption.NewBinaryExpression, "BinaryExpression", WrappingOptionsRepository.binaryExpressionOptionId, (o, i) => new WrappingOptionWithInfo(o, i));
      Add(wrapping, wrap.Relational, WrappingOption.NewRelationalExpression, "RelationalExpression", WrappingOptionsRepository.relationalExpressionOptionId, (o, i) => new WrappingOptionWithInfo(o, i));
      // The bitwise id is a string literal rather than a WrappingOptionsRepository constant.
      Add(wrapping, wrap.Bitwise, WrappingOption.NewBitwiseExpression, "BitwiseExpression", "{fea50ebc-99c9-4599-9b55-bf2961b9cc95}", (o, i) => new WrappingOptionWithInfo(o, i));
      Add(wrapping, wrap.Assignment, WrappingOption.NewAssignmentExpression, "AssignmentExpression", WrappingOptionsRepository.assignmentExpressionOptionId, (o, i) => new WrappingOptionWithInfo(o, i));
      Add(wrapping, wrap.Logical, WrappingOption.NewLogicalExpression, "LogicalExpression", WrappingOptionsRepository.logicalExpressionOptionId, (o, i) => new WrappingOptionWithInfo(o, i));
      Add(wrapping, wrap.Parameters, WrappingOption.NewDeclarationParameterList, "DeclarationParameterList", WrappingOptionsRepository.wrapParametersOptionId, (o, i) => new WrappingOptionWithInfo(o, i));
      Add(wrapping, wrap.Arguments, WrappingOption.NewInvocationArgumentList, "InvocationArgumentList", WrappingOptionsRepository.wrapArgumentsOptionId, (o, i) => new WrappingOptionWithInfo(o, i));
      Add(wrapping, wrap.ArrayInitializer, WrappingOption.NewArrayInitializer, "ArrayInitializer", WrappingOptionsRepository.wrapArrayInitializerOptionId, (o, i) => new WrappingOptionWithInfo(o, i));
      Add(wrapping, wrap.CollectionInitializer, WrappingOption.NewCollectionInitializer, "CollectionInitializer", WrappingOptionsRepository.wrapCollectionInitializerOptionId, (o, i) => new WrappingOptionWithInfo(o, i));
      Add(wrapping, wrap.ObjectInitializer, WrappingOption.NewObjectInitializer, "ObjectInitializer", WrappingOptionsRepository.wrapObjectInitializerOptionId, (o, i) => new WrappingOptionWithInfo(o, i));
      Add(wrapping, wrap.ChainedMethodCalls, WrappingOption.NewChainedMethodCalls, "ChainedMethodCalls", WrappingOptionsRepository.wrapChainedMethodCallsOptionId, (o, i) => new WrappingOptionWithInfo(o, i));
      Add(wrapping, wrap.Lambda, WrappingOption.NewLambdaExpression, "LambdaExpression", WrappingOptionsRepository.wrapLambdaExpressionOptionId, (o, i) => new WrappingOptionWithInfo(o, i));
      Add(wrapping, wrap.Arrow, WrappingOption.NewArrowExpression, "ArrowExpression", WrappingOptionsRepository.arrowExpressionOptionId, (o, i) => new WrappingOptionWithInfo(o, i));
      Add(wrapping, wrap.TypeParameters, WrappingOption.NewTypeParameterList, "TypeParameterList", WrappingOptionsRepository.typeParamListOptionId, (o, i) => new WrappingOptionWithInfo(o, i));
      Add(wrapping, wrap.Coalesce, WrappingOption.NewCoalesceExpression, "CoalesceExpression", WrappingOptionsRepository.coalesceExpressionOptionId, (o, i) => new WrappingOptionWithInfo(o, i));
      Add(wrapping, wrap.BaseList, WrappingOption.NewBaseListWrapping, "BaseListWrapping", WrappingOptionsRepository.baseListWrappingOptionId, (o, i) => new WrappingOptionWithInfo(o, i));
      // Like the bitwise entry, the CtorInit id is given as a string literal.
      Add(wrapping, wrap.CtorInit, WrappingOption.NewCtorInitWrapping, "CtorInitWrapping", "{4db5e14f-8f4c-416f-9b59-7e9239f2150e}", (o, i) => new WrappingOptionWithInfo(o, i));

      // The spaces ids are the keys of SpacesOptionsRepository's previews.
      var spacing = new List<SpacesOptionWithInfo>();
      // Twenty spaces groups are offered, again added only when the Default field is set. Some
      // union case names differ from the field names; for example, ArgumentSpaces becomes
      // ArgumentListSpaces.
      Add(spacing, spaces.BinaryExpressionSpaces, SpacesOption.NewBinaryExpressionSpaces, "BinaryExpressionSpaces", "{a4f7d021-5762-49a9-956e-040794d03b98}", (o, i) => new SpacesOptionWithInfo(o, i));
      Add(spacing, spaces.RelationalExpressionSpaces, SpacesOption.NewRelationalExpressionSpaces, "RelationalExpressionSpaces", "{a957508f-bb2d-484c-b792-7eba9a44f0d4}", (o, i) => new SpacesOptionWithInfo(o, i));
      Add(spacing, spaces.BitwiseExpressionSpaces, SpacesOption.NewBitwiseExpressionSpaces, "BitwiseExpressionSpaces", "{12b5408f-751d-4709-908f-d269e40b26ab}", (o, i) => new SpacesOptionWithInfo(o, i));
      Add(spacing, spaces.AssignmentExpressionSpaces, SpacesOption.NewAssignmentExpressionSpaces, "AssignmentExpressionSpaces", "{6bd37f4f-1c00-4c06-a83a-2746936e6c8b}", (o, i) => new SpacesOptionWithInfo(o, i));
      Add(spacing, spaces.LogicalExpressionSpaces, SpacesOption.NewLogicalExpressionSpaces, "LogicalExpressionSpaces", "{1be4039d-43ba-4867-b1c6-1453ef76638b}", (o, i) => new SpacesOptionWithInfo(o, i));
      Add(spacing, spaces.ArgumentSpaces, SpacesOption.NewArgumentListSpaces, "ArgumentListSpaces", "{20314921-1cb7-4b58-a259-e7200cfd1014}", (o, i) => new SpacesOptionWithInfo(o, i));
      Add(spacing, spaces.ParameterSpaces, SpacesOption.NewParameterListSpaces, "ParameterListSpaces", "{b031d570-6511-4aa1-8dbb-075d09d9ed72}", (o, i) => new SpacesOptionWithInfo(o, i));
      Add(spacing, spaces.InitializerSpaces, SpacesOption.NewInitializerSpaces, "InitializerSpaces", "{ca5e97ed-0399-47cd-8bc2-8c2677f273ed}", (o, i) => new SpacesOptionWithInfo(o, i));
      Add(spacing, spaces.LambdaExpressionSpaces, SpacesOption.NewLambdaExpressionSpaces, "LambdaExpressionSpaces", "{bd007738-8ed3-480b-8618-0c8841c68fb1}", (o, i) => new SpacesOptionWithInfo(o, i));
      Add(spacing, spaces.ArrowExpressionSpaces, SpacesOption.NewArrowExpressionSpaces, "ArrowExpressionSpaces", "{e677064b-b741-49b6-b6ad-b2634258bbed}", (o, i) => new SpacesOptionWithInfo(o, i));
      Add(spacing, spaces.StatementSpaces, SpacesOption.NewStatementSpaces, "StatementSpaces", "{b6cc94db-d940-47bc-9e4c-46e7d397e829}", (o, i) => new SpacesOptionWithInfo(o, i));
      Add(spacing, spaces.UnaryExpressionSpaces, SpacesOption.NewUnaryExpressionSpaces, "UnaryExpressionSpaces", "{8e1642cf-2fd0-4bd8-b0f9-a289bf7f889a}", (o, i) => new SpacesOptionWithInfo(o, i));
      Add(spacing, spaces.ExpressionSpaces, SpacesOption.NewExpressionSpaces, "ExpressionSpaces", "{07d202aa-0580-489b-9883-c3a9d2f750f6}", (o, i) => new SpacesOptionWithInfo(o, i));
      Add(spacing, spaces.TernarySpaces, SpacesOption.NewTernaryExpressionSpaces, "TernaryExpressionSpaces", "{43888577-23ae-4e8c-9103-b0e8b006dffd}", (o, i) => new SpacesOptionWithInfo(o, i));
      Add(spacing, spaces.TypeParameterSpaces, SpacesOption.NewTypeParameterListSpaces, "TypeParameterListSpaces", "{1ee97312-d3a8-49b0-b557-e396e73a7898}", (o, i) => new SpacesOptionWithInfo(o, i));
      Add(spacing, spaces.TypeArgumentSpaces, SpacesOption.NewTypeArgumentListSpaces, "TypeArgumentListSpaces", "{3d7f395a-bb87-43c2-b483-45b0e5662607}", (o, i) => new SpacesOptionWithInfo(o, i));
      Add(spacing, spaces.AttributeSpaces, SpacesOption.NewAttributeListSpaces, "AttributeListSpaces", "{a8d62687-d898-460d-9322-1088c09f5d9b}", (o, i) => new SpacesOptionWithInfo(o, i));
      Add(spacing, spaces.CoalesceExpressionSpaces, SpacesOption.NewCoalesceExpressionSpaces, "CoalesceExpressionSpaces", "{35f5e5b0-a043-4989-8680-da5aa592ece0}", (o, i) => new SpacesOptionWithInfo(o, i));
      Add(spacing, spaces.BaseListSpaces, SpacesOption.NewBaseListSpaces, "BaseListSpaces", "{c63dcf47-261a-4a10-9a4d-5ca4957f5061}", (o, i) => new SpacesOptionWithInfo(o, i));
      Add(spacing, spaces.CtorInitSpaces, SpacesOption.NewCtorInitSpaces, "CtorInitSpaces", "{6c1b5b15-b7c8-4b91-ad28-a52e7389dc9b}", (o, i) => new SpacesOptionWithInfo(o, i));

      // The braces ids are the keys of BracesOptionsRepository's previews.
      var bracing = new List<BracesOptionWithInfo>();
      // Every brace group falls back to the same BracesOptions.Default record, so Or always yields
      // Some and all seven entries are added. A group set in AllBracesOptions.Default keeps its
      // own value.
      Add(bracing, Or(braces.Namespace, bracesDefault), BracesOption.NewNamespaceBraces, "NamespaceBraces", "{95544f1e-a8ad-42c7-a7d2-2a147291d4ef}", (o, i) => new BracesOptionWithInfo(o, i));
      Add(bracing, Or(braces.Type, bracesDefault), BracesOption.NewTypeBraces, "TypeBraces", "{f788644a-acf4-4a51-8ef8-43ff863a3b14}", (o, i) => new BracesOptionWithInfo(o, i));
      Add(bracing, Or(braces.Method, bracesDefault), BracesOption.NewMethodBraces, "MethodBraces", "{e17f171b-b192-4eea-a017-4f4216755705}", (o, i) => new BracesOptionWithInfo(o, i));
      Add(bracing, Or(braces.Property, bracesDefault), BracesOption.NewPropertyBraces, "PropertyBraces", "{3920243c-1bac-46ce-960d-e4186d99c187}", (o, i) => new BracesOptionWithInfo(o, i));
      Add(bracing, Or(braces.Accessor, bracesDefault), BracesOption.NewAccessorBraces, "AccessorBraces", "{1952ca32-6dff-414c-b446-9c19dabedcc4}", (o, i) => new BracesOptionWithInfo(o, i));
      Add(bracing, Or(braces.AnonymousMethod, bracesDefault), BracesOption.NewAnonymousMethodBraces, "AnonymousMethodBraces", "{5c85c8c8-501e-4a52-a990-2df5c9f068e6}", (o, i) => new BracesOptionWithInfo(o, i));
      Add(bracing, Or(braces.Statement, bracesDefault), BracesOption.NewStatementBraces, "StatementBraces", "{96acee87-0d55-4a99-9c55-49009b17f258}", (o, i) => new BracesOptionWithInfo(o, i));

      // The blank lines ids are the keys of BlankLinesOptionsRepository's previews; single-line
      // methods share the methods' preview.
      var blankLines = new List<BlankLinesOptionWithInfo>();
      // Region, namespace and type fall back to FullBlankLinesOptions.Default. Method, single-line
      // method, property and field fall back to AroundBlankLinesOptions.Default, and
      // KeepBlankLines falls back to its own default. All eight entries are therefore always
      // added.
      Add(blankLines, Or(lines.Region, full), BlankLinesOption.NewRegionBlankLines, "RegionBlankLines", "{2472bf47-25d5-4ee5-b32e-a449368f4f54}", (o, i) => new BlankLinesOptionWithInfo(o, i));
      Add(blankLines, Or(lines.Namespace, full), BlankLinesOption.NewNamespaceBlankLines, "NamespaceBlankLines", "{bb382922-7592-4784-b2b6-d8f2d45e781e}", (o, i) => new BlankLinesOptionWithInfo(o, i));
      Add(blankLines, Or(lines.Type, full), BlankLinesOption.NewTypeBlankLines, "TypeBlankLines", "{6af89027-bc30-4f97-81b2-e0996057e015}", (o, i) => new BlankLinesOptionWithInfo(o, i));
      Add(blankLines, Or(lines.Method, around), BlankLinesOption.NewMethodBlankLines, "MethodBlankLines", "{98bb29c0-29cd-4469-8111-cb6386a100b5}", (o, i) => new BlankLinesOptionWithInfo(o, i));
      Add(blankLines, Or(lines.SingleLineMethod, around), BlankLinesOption.NewSingleLineMethodBlankLines, "SingleLineMethodBlankLines", "{98bb29c0-29cd-4469-8111-cb6386a100b5}", (o, i) => new BlankLinesOptionWithInfo(o, i));
      Add(blankLines, Or(lines.Property, around), BlankLinesOption.NewPropertyBlankLines, "PropertyBlankLines", "{8b8c25a9-aee1-4a03-8c6f-d333d1df8978}", (o, i) => new BlankLinesOptionWithInfo(o, i));
      Add(blankLines, Or(lines.Field, around), BlankLinesOption.NewFieldBlankLines, "FieldBlankLines", "{580b30b6-a81a-42d0-8a86-2019e1ad9c7c}", (o, i) => new BlankLinesOptionWithInfo(o, i));
      Add(blankLines, Or(lines.KeepBlankLines, KeepBlankLinesOptions.Default), BlankLinesOption.NewKeepBlankLines, "KeepBlankLines", "{d9ff8757-a6ef-4339-8b3e-59bf54f00734}", (o, i) => new BlankLinesOptionWithInfo(o, i));

      var others = new List<OtherOptionWithInfo>();
      // PlaceOnNewLine also has a fallback, so the others list always holds exactly this one
      // entry.
      Add(others, Or(other.PlaceOnNewLine, PlaceOnNewLineOptions.Default), OtherOption.NewPlaceOnNewLine, "PlaceOnNewLine", "{7b13bb67-6fc9-44dd-87a1-ea1dc649d561}", (o, i) => new OtherOptionWithInfo(o, i));

      // General options come straight from GeneralOptions.Default and carry no name, id or enabled
      // flag.
      return new FormattingOptions(GeneralOptions.Default, wrapping, spacing, bracing, blankLines, others);
    }

    /// <summary>
    /// Because FSharpOption uses null for None, ?? swaps in Some(defaultValue) only when the field
    /// is unset, and Some(x) passes through unchanged. So Or(None, d) is Some d and Or(Some x, d)
    /// is Some x, which means Add always appends when it is given Or's result.
    /// </summary>
    static FSharpOption<T> Or<T>(FSharpOption<T> value, T defaultValue)
    {
      return value ?? FSharpOption<T>.Some(defaultValue);
    }

    /// <summary>
    /// Appends one entry when value is set. option wraps the record in its union case, which is
    /// paired with a FormattingOptionInfo of name, id and an enabled flag that is always true here,
    /// and withInfo turns the pair into the list's element type. For wrap.Ternary = Some r this
    /// appends new WrappingOptionWithInfo(WrappingOption.NewTernaryExpression(r), info). For None,
    /// nothing is appended and neither delegate is called.
    /// </summary>
    static void Add<TRecord, TOption, TWithInfo>(List<TWithInfo> list, FSharpOption<TRecord> value, Func<TRecord, TOption> option, string name, string id, Func<TOption, FormattingOptionInfo, TWithInfo> withInfo)
    {
      if (value != null)
        list.Add(withInfo(option(value.Value), new FormattingOptionInfo(name, id, true)));
    }
  }
}
