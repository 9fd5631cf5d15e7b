/*
 * Drives the formatting service end to end through FormattingHost: formatting with explicit
 * options, with the options chosen for the document's path, applying the result to the active
 * document, and reading the option repositories' preview code and the provider's option model.
 * Messy and Options supply the input and a fixed option set for the first test.
 */
using System;
using System.Linq;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Xunit;

/// <summary>The part's five jobs, each run as examples/FormatFile runs the part.</summary>
public class FormattingJobTests
{
    /// <summary>
    /// Mixes indent depths, missing and extra spaces, a region and an #if DEBUG block; DEBUG is not
    /// defined, so that block is disabled text and the expected output keeps it as written.
    /// </summary>
    internal const string Messy = "using System;\nnamespace Sample{\n// a messy class\n  public class Messy:IDisposable {\n int count=0;   // trailing comment\n        public Messy( int start ){count=start;}\n#region Work\n    public int Add(int a,int b)\n    {\nif(a>b){return a+b+count;}else\n        {\n            /* smaller first */ return b+a;\n        }\n    }\n#endregion\n#if DEBUG\n  void Log( string text ) { Console.WriteLine( text ); }\n#endif\n      public void Dispose(){ }\n}\n}\n";

    /// <summary>
    /// Id and name are both the given string, and the option is enabled.
    /// </summary>
    static FormattingOptionInfo Info(string name) => new FormattingOptionInfo(name, name, true);

    /// <summary>Spaces around operators and in lists, braces on their own lines, binary expressions wrapped if long.</summary>
    internal static FormattingOptions Options(GeneralOptions general, SpacesKind assignment)
    {
        SpacesKind S = SpacesKind.Space, N = SpacesKind.NoSpace;
        // Both braces wrap before themselves and align with the declaration at offset 0; the
        // statement set aligns with the statement instead.
        BracesOptions ownLine = new BracesOptions(WrapOption.NewWrap(WrapKind.WrapBefore), Tuple.Create(AlignKind.WithDeclaration, 0), WrapOption.NewWrap(WrapKind.WrapBefore), Tuple.Create(AlignKind.WithDeclaration, 0));
        BracesOptions statement = new BracesOptions(WrapOption.NewWrap(WrapKind.WrapBefore), Tuple.Create(AlignKind.WithStatement, 0), WrapOption.NewWrap(WrapKind.WrapBefore), Tuple.Create(AlignKind.WithStatement, 0));
        // Arrays in order: wrapping, spaces, braces, blank lines, other; binary expressions wrap
        // before the operator only when long, indented one step from the statement, and only the
        // assignment spacing depends on the argument.
        return new FormattingOptions(general,
            new[] { new WrappingOptionWithInfo(WrappingOption.NewBinaryExpression(new BinaryExpressionOptions(WrapOption.NewWrapIfLong(WrapKind.WrapBefore), Tuple.Create(AlignKind.WithStatement, 1))), Info("wrap")) },
            new[] {
                new SpacesOptionWithInfo(SpacesOption.NewAssignmentExpressionSpaces(new AssignmentExpressionSpacesOption(assignment)), Info("assign")),
                new SpacesOptionWithInfo(SpacesOption.NewBinaryExpressionSpaces(new BinaryExpressionSpacesOption(S)), Info("binary")),
                new SpacesOptionWithInfo(SpacesOption.NewRelationalExpressionSpaces(new RelationalExpressionSpacesOption(S)), Info("relational")),
                new SpacesOptionWithInfo(SpacesOption.NewArgumentListSpaces(new ArgumentListSpacesOption(N, N, N, N, S, N, S)), Info("args")),
                new SpacesOptionWithInfo(SpacesOption.NewParameterListSpaces(new ParameterListSpacesOption(N, N, N, N, S)), Info("params")),
                new SpacesOptionWithInfo(SpacesOption.NewStatementSpaces(new StatementSpacesOption(S, N, N, N, S, N)), Info("statements")),
            },
            new[] {
                new BracesOptionWithInfo(BracesOption.NewNamespaceBraces(ownLine), Info("namespace")),
                new BracesOptionWithInfo(BracesOption.NewTypeBraces(ownLine), Info("type")),
                new BracesOptionWithInfo(BracesOption.NewMethodBraces(ownLine), Info("method")),
                new BracesOptionWithInfo(BracesOption.NewStatementBraces(statement), Info("statement")),
                new BracesOptionWithInfo(BracesOption.NewAnonymousMethodBraces(statement), Info("anonymous")),
            },
            new[] { new BlankLinesOptionWithInfo(BlankLinesOption.NewMethodBlankLines(new AroundBlankLinesOptions(1)), Info("lines")) },
            new[] { new OtherOptionWithInfo(OtherOption.NewPlaceOnNewLine(new PlaceOnNewLineOptions(true, false, true, true)), Info("other")) });
    }

    [Fact]
    public void DocumentFormattedWithGivenOptionsFollowsThem()
    {
        using var host = new FormattingHost(Messy);

        // Both calls start from host.Document, which stays the original Messy text because the
        // formatted documents are returned, not stored.
        string spaced = FormattingHost.Text(host.Service.FormatDocumentWithOptions(host.Document, Options(GeneralOptions.Default, SpacesKind.Space)));
        string tight = FormattingHost.Text(host.Service.FormatDocumentWithOptions(host.Document, Options(GeneralOptions.Default, SpacesKind.NoSpace)));

        // No option covers the base list, so "Messy:IDisposable" keeps its tight colon; directives
        // stay at column 0, the disabled #if body is untouched, and MethodBlankLines(1) puts one
        // blank line between members.
        Assert.Equal("using System;\nnamespace Sample\n{\n    // a messy class\n    public class Messy:IDisposable\n    {\n        int count = 0; // trailing comment\n\n        public Messy(int start)\n        {\n            count = start;\n        }\n\n#region Work\n        public int Add(int a, int b)\n        {\n            if (a > b)\n            {\n                return a + b + count;\n            }\n            else\n            {\n                /* smaller first */ return b + a;\n            }\n        }\n#endregion\n#if DEBUG\n  void Log( string text ) { Console.WriteLine( text ); }\n#endif\n\n        public void Dispose()\n        {\n        }\n    }\n}\n", spaced);
        FormattingHost.AssertSameTokens(Messy, spaced);
        // Only the assignment spacing differs: "count = 0" and "count = start" both become
        // "count=", and nothing else changes.
        Assert.Equal(spaced.Replace("count = ", "count="), tight);
    }

    [Fact]
    public void DocumentFormattedWithItsPathsOptionsTakesTheHostsTabs()
    {
        // Uneven indents and braces on the declaration lines, formatted with the options the
        // service picks itself.
        const string code = "namespace N {\nclass C {\n  int a;\n      int b;\n}\n}\n";
        using var spaces = new FormattingHost(code);
        using var tabs = new FormattingHost(code, useTabs: true);

        string withSpaces = FormattingHost.Text(spaces.Service.FormatDocument(spaces.Document));
        string withTabs = FormattingHost.Text(tabs.Service.FormatDocument(tabs.Document));

        // The options chosen for this path keep the braces on the declaration lines, unlike the
        // explicit set above.
        Assert.Equal("namespace N {\n    class C {\n        int a;\n        int b;\n    }\n}\n", withSpaces);
        // Each 4-space indent unit becomes one tab, so the 8 spaces before "int a;" become two
        // tabs.
        Assert.Equal(withSpaces.Replace("    ", "\t"), withTabs);
    }

    [Fact]
    public void ActiveDocumentIsFormattedInItsWorkspace()
    {
        using var host = new FormattingHost(Messy);
        IFormattingService service = host.Service;

        // No active document has been set yet, so the workspace text stays Messy.
        service.FormatActiveDocument();
        Assert.Equal(Messy, FormattingHost.Text(host.Workspace.CurrentSolution.GetDocument(host.Document.Id)));

        // Once the active document is set, the next call formats it and applies the result to the
        // workspace.
        host.ActiveContext.ActiveDocumentId = host.Document.Id;
        service.FormatActiveDocument();
        string applied = FormattingHost.Text(host.Workspace.CurrentSolution.GetDocument(host.Document.Id));
        // The applied text matches FormatDocument's result, so both routes format with the same
        // options.
        Assert.Equal(FormattingHost.Text(service.FormatDocument(host.Document)), applied);
        Assert.NotEqual(Messy, applied);
    }

    [Fact]
    public void EveryRepositoryGivesThePreviewOfItsOptions()
    {
        // The provider picks the options from the file path.
        FormattingOptions options = new FormattingOptionsProvider().GetOptions("a.cs");

        Assert.Equal("namespace Namespace1 { class Class1 { } }", BracesOptionsRepository.GetPreviewCode(options.BracesOptions.First().Info.Id));
        Assert.All(options.BracesOptions, o => Assert.NotNull(BracesOptionsRepository.GetPreviewCode(o.Info.Id)));
        Assert.All(options.BlankLinesOptions, o => Assert.NotNull(BlankLinesOptionsRepository.GetPreviewCode(o.Info.Id)));
        // Each Other option's preview holds an "} else" for the option to act on.
        Assert.All(options.OtherOptions, o => Assert.Contains("} else", OtherOptionsRepository.GetPreviewCode(o.Info.Id)));
        // Looked up by id directly, since the provider's options carry no spaces options.
        Assert.Equal("var value = 1 + 2 + 3 + 4 + 5;", SpacesOptionsRepository.GetPreviewCode("{a4f7d021-5762-49a9-956e-040794d03b98}"));
        Assert.Equal("var value = a ?? b;", WrappingOptionsRepository.GetPreviewCode(WrappingOptionsRepository.coalesceExpressionOptionId));
        // An unknown id gives null rather than an exception.
        Assert.Null(WrappingOptionsRepository.GetPreviewCode("no such option"));
    }

    /// <summary>
    /// Maps each braces case to a short name through the visitor, so the next test can check which
    /// cases are enabled and in what order.
    /// </summary>
    sealed class BracesCaseNames : BracesOptionVisitor<string>
    {
        public override string VisitNamespace<T0>(BracesOptions p) => "namespace";
        public override string VisitType<T0>(BracesOptions p) => "type";
        public override string VisitMethod<T0>(BracesOptions p) => "method";
        public override string VisitProperty<T0>(BracesOptions p) => "property";
        public override string VisitAccessor<T0>(BracesOptions p) => "accessor";
        public override string VisitAnonymousMethod<T0>(BracesOptions p) => "anonymous";
        public override string VisitStatement<T0>(BracesOptions p) => "statement";
    }

    [Fact]
    public void OptionModelListsGroupsAlignsAndTokenOptions()
    {
        FormattingOptions options = new FormattingOptionsProvider().GetOptions("a.cs");

        // All seven braces cases are enabled, in this order.
        Assert.Equal(new[] { "namespace", "type", "method", "property", "accessor", "anonymous", "statement" }, options.EnabledBracesOptions.Select(o => new BracesCaseNames().Visit(o.Option)));
        // Info is read through dynamic because the two lists hold different wrapper types.
        Assert.All(options.BlankLinesOptions.Concat<object>(options.OtherOptions), o => Assert.True(((dynamic)o).Info.Enabled));
        // The provider enables eight blank-lines options and no spaces options.
        Assert.Equal(8, options.EnabledBlankLinesOptions.Length);
        Assert.Empty(options.SpacesOptions);
        // Options print their fields (the list records once printed themselves without end).
        Assert.Contains("AfterSeparator = Space", SpacesOption.NewArgumentListSpaces(new ArgumentListSpacesOption(SpacesKind.NoSpace, SpacesKind.NoSpace, SpacesKind.NoSpace, SpacesKind.NoSpace, SpacesKind.Space, SpacesKind.NoSpace, SpacesKind.Space)).ToString());

        // The binary expression offers one group of two possible aligns.
        AlignKind[][] binary = WrappingOption.NewBinaryExpression(new BinaryExpressionOptions(WrapOption.NoWrap, Tuple.Create(AlignKind.WithStatement, 0))).GetPossibleAligns();
        Assert.Equal(new[] { AlignKind.WithExpression, AlignKind.WithStatement }, binary.Single());

        // The method body's open brace comes after the class's, so Last picks it.
        SyntaxToken open = CSharpSyntaxTree.ParseText("class C { void M() { } }").GetRoot().DescendantTokens().Where(t => t.IsKind(SyntaxKind.OpenBraceToken)).Last();
        // Stub service that recognises no node, so only ordinary declarations are classified.
        var service = Tuple.Create(Microsoft.FSharp.Core.FSharpFunc<SyntaxNode, bool>.FromConverter(n => false), Microsoft.FSharp.Core.FSharpFunc<SyntaxNode, SyntaxToken>.FromConverter(n => default(SyntaxToken)));
        // With the provider's options, the method body brace is classed as the open brace of a
        // method declaration.
        Assert.True(options.GetKindOptions(open, service).Value.Kind.IsOpenBraceOfMethodDeclaration);
    }
}
