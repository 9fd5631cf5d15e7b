/*
 * Checks how FormattingOptions classifies one token into TokenOptions, with its TokenKind,
 * wrapping data and trivia Provider, and then formats whole documents with hand-built options
 * through Formatting.getFormattedText. Provider is curried: first whether the line is long, then
 * the kind, and it returns the trivia before and after the token. The Service pair is passed to
 * every call so local functions can be classified like declarations.
 */
using System;
using System.Collections;
using System.Linq;
using DevExpress.CodeAnalysis.Workspaces.Formatting;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.CodeAnalysis.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;

public class OptionTriviaTests
{
    /// <summary>
    /// F# structural equality, needed to compare FSharpList values of UserTrivia by content.
    /// </summary>
    static readonly IEqualityComparer Eq = LanguagePrimitives.GenericEqualityComparer;
    /// <summary>
    /// The first function reports whether a node is a local function statement; the second returns
    /// its identifier, or a default token for any other node.
    /// </summary>
    static readonly Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> Service = Tuple.Create(
        FSharpFunc<SyntaxNode, bool>.FromConverter(n => n is LocalFunctionStatementSyntax),
        FSharpFunc<SyntaxNode, SyntaxToken>.FromConverter(n => n is LocalFunctionStatementSyntax f ? f.Identifier : default(SyntaxToken)));

    static FormattingOptionInfo Info(string name, bool enabled = true) => new FormattingOptionInfo(name, name, enabled);

    static FormattingOptions Options(WrappingOptionWithInfo[] wrapping, SpacesOptionWithInfo[] spaces, BracesOptionWithInfo[] braces, BlankLinesOptionWithInfo[] lines)
    {
        // No Other options, so each test controls only the four groups it passes.
        return new FormattingOptions(new GeneralOptions(120, false, false), wrapping, spaces, braces, lines, new OtherOptionWithInfo[0]);
    }

    static void AssertTrivia(FSharpList<UserTrivia> actual, params UserTrivia[] expected)
    {
        // On failure the message lists the actual trivia.
        Assert.True(ListModule.OfArray(expected).Equals(actual, Eq), string.Join(", ", actual.Select(t => t.ToString())));
    }

    [Fact]
    public void BinaryOperatorGetsItsSpacesAndWrapsBeforeItWhenLong()
    {
        FormattingOptions options = Options(
            new[] { new WrappingOptionWithInfo(WrappingOption.NewBinaryExpression(new BinaryExpressionOptions(WrapOption.NewWrapIfLong(WrapKind.WrapBefore), Tuple.Create(AlignKind.WithStatement, 1))), Info("wrap")) },
            new[] { new SpacesOptionWithInfo(SpacesOption.NewBinaryExpressionSpaces(new BinaryExpressionSpacesOption(SpacesKind.Space)), Info("spaces")) },
            new BracesOptionWithInfo[0], new BlankLinesOptionWithInfo[0]);
        SyntaxNode root = CSharpSyntaxTree.ParseText("class C { int M() { return a+b+c; } }").GetRoot();
        // "a+b+c" parses as (a+b)+c, so the last plus is the outer expression's operator.
        SyntaxToken plus = root.DescendantTokens().Last(t => t.IsKind(SyntaxKind.PlusToken));

        // Value unwraps the F# option; null means no enabled option matches the token.
        TokenOptions found = options.GetKindOptions(plus, Service).Value;

        Assert.True(found.Kind.IsPlusOfBinaryExpression);
        Assert.True(found.HasWrapIfLong);
        // The cascade indent 1 comes from the align tuple's offset.
        Assert.Equal(1, found.CascadeIndent);
        // The whole chain a + b + c decides whether it is long.
        Assert.Equal("a+b+c", found.SatisfiedNode.ToString());
        // Short line: one space on each side, from the spaces option.
        Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>> shortLine = found.Provider.Invoke(false).Invoke(found.Kind);
        AssertTrivia(shortLine.Item1, DomainHelpers.WS);
        AssertTrivia(shortLine.Item2, DomainHelpers.WS);
        // Long line: WrapBefore puts a line break and a one-step statement indent before the
        // operator, and the space after it stays.
        Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>> longLine = found.Provider.Invoke(true).Invoke(found.Kind);
        AssertTrivia(longLine.Item1, DomainHelpers.EOL, UserTrivia.NewIndent(Tuple.Create(DomainHelpers.Stmt, 1)));
        AssertTrivia(longLine.Item2, DomainHelpers.WS);
    }

    [Fact]
    public void DisabledOptionGivesNoTrivia()
    {
        FormattingOptions options = Options(new WrappingOptionWithInfo[0],
            new[] { new SpacesOptionWithInfo(SpacesOption.NewBinaryExpressionSpaces(new BinaryExpressionSpacesOption(SpacesKind.Space)), Info("spaces", false)) },
            new BracesOptionWithInfo[0], new BlankLinesOptionWithInfo[0]);
        SyntaxToken plus = CSharpSyntaxTree.ParseText("class C { int M() { return a+b; } }").GetRoot().DescendantTokens().First(t => t.IsKind(SyntaxKind.PlusToken));

        // The disabled spaces option is filtered out, and with no other option the token gets no
        // TokenOptions at all.
        Assert.Empty(options.EnabledSpacesOptions);
        Assert.Null(options.GetKindOptions(plus, Service));
    }

    [Fact]
    public void DeclarationsOfARunAreToldApartByTheirNeighbours()
    {
        FormattingOptions options = Options(new WrappingOptionWithInfo[0], new SpacesOptionWithInfo[0],
            new[] { new BracesOptionWithInfo(BracesOption.NewMethodBraces(BracesOptions.Default), Info("braces")) },
            new[] { new BlankLinesOptionWithInfo(BlankLinesOption.NewMethodBlankLines(new AroundBlankLinesOptions(2)), Info("lines")) });
        // The field comes first, so M is the first method and K the next one.
        SyntaxNode root = CSharpSyntaxTree.ParseText("class C { int f; void M() { } void K() { } }").GetRoot();
        SyntaxToken[] voids = root.DescendantTokens().Where(t => t.IsKind(SyntaxKind.VoidKeyword)).ToArray();
        // Only block braces count, which leaves out the class's closing brace.
        SyntaxToken[] closes = root.DescendantTokens().Where(t => t.IsKind(SyntaxKind.CloseBraceToken) && t.Parent is BlockSyntax).ToArray();

        Assert.True(options.GetKindOptions(voids[0], Service).Value.Kind.IsFirstTokenOfFirstMethodDeclaration);
        Assert.True(options.GetKindOptions(voids[1], Service).Value.Kind.IsFirstTokenOfNextMethodDeclaration);
        Assert.True(options.GetKindOptions(closes[0], Service).Value.Kind.IsCloseBraceOfPrevMethodDeclaration);
        Assert.True(options.GetKindOptions(closes[1], Service).Value.Kind.IsCloseBraceOfLastMethodDeclaration);
        // Two blank lines before the second method: three line breaks.
        TokenOptions next = options.GetKindOptions(voids[1], Service).Value;
        AssertTrivia(next.Provider.Invoke(false).Invoke(next.Kind).Item1, DomainHelpers.EOL, DomainHelpers.EOL, DomainHelpers.EOL);
    }

    /// <summary>
    /// Each call builds a fresh workspace; indentation is 4 spaces, and both Service functions are
    /// passed.
    /// </summary>
    static string Format(string code, FormattingOptions options)
    {
        AdhocWorkspace workspace = new AdhocWorkspace();
        Project project = workspace.AddProject("p", LanguageNames.CSharp);
        Document document = workspace.AddDocument(project.Id, "a.cs", SourceText.From(code));
        return Formatting.getFormattedText(document, new LanguageTabSettings(4, 4, false), options, Service.Item1, Service.Item2).ToString();
    }

    /// <summary>
    /// The FormattingJobTests set without wrapping, binary and relational spacing, and namespace or
    /// anonymous-method braces.
    /// </summary>
    static FormattingOptions LayoutOptions()
    {
        SpacesKind S = SpacesKind.Space, N = SpacesKind.NoSpace;
        BracesOptions ownLine = new BracesOptions(WrapOption.NewWrap(WrapKind.WrapBefore), Tuple.Create(AlignKind.WithDeclaration, 0), WrapOption.NewWrap(WrapKind.WrapBefore), Tuple.Create(AlignKind.WithDeclaration, 0));
        BracesOptions statement = new BracesOptions(WrapOption.NewWrap(WrapKind.WrapBefore), Tuple.Create(AlignKind.WithStatement, 0), WrapOption.NewWrap(WrapKind.WrapBefore), Tuple.Create(AlignKind.WithStatement, 0));
        return Options(new WrappingOptionWithInfo[0],
            new[] {
                new SpacesOptionWithInfo(SpacesOption.NewAssignmentExpressionSpaces(new AssignmentExpressionSpacesOption(S)), Info("assign")),
                new SpacesOptionWithInfo(SpacesOption.NewArgumentListSpaces(new ArgumentListSpacesOption(N, N, N, N, S, N, S)), Info("args")),
                new SpacesOptionWithInfo(SpacesOption.NewStatementSpaces(new StatementSpacesOption(S, N, N, N, S, N)), Info("statements")),
            },
            new[] {
                new BracesOptionWithInfo(BracesOption.NewTypeBraces(ownLine), Info("type")),
                new BracesOptionWithInfo(BracesOption.NewMethodBraces(ownLine), Info("method")),
                new BracesOptionWithInfo(BracesOption.NewStatementBraces(statement), Info("statement")),
            },
            new[] { new BlankLinesOptionWithInfo(BlankLinesOption.NewMethodBlankLines(new AroundBlankLinesOptions(1)), Info("lines")) });
    }

    [Fact]
    public void DocumentIsIndentedByNestingAndSpacedByTheOptions()
    {
        string formatted = Format("class C{\nint x;\n    void M(int a){\n if(a>0){ x=a; }\n          Call( a,x );\n    }\n  void K() { }\n}\n", LayoutOptions());

        // "a>0" stays tight because no relational spacing option is given; statement spacing adds
        // the space after "if", and the argument list option turns "Call( a,x )" into "Call(a,
        // x)".
        Assert.Equal("class C\n{\n    int x;\n\n    void M(int a)\n    {\n        if (a>0)\n        {\n            x = a;\n        }\n        Call(a, x);\n    }\n\n    void K()\n    {\n    }\n}\n", formatted);
    }

    [Fact]
    public void CommentsAndDirectivesStayWhereTheyStand()
    {
        string formatted = Format("class C {\n  int x;   // trailing\n#region R\n    // about M\n  void M() { /* inner */ x=1; }\n#endregion\n}\n", LayoutOptions());

        // The comment after M's open brace stays on the brace line while the statement moves down;
        // directives stay at column 0 and a blank line comes after the field.
        Assert.Equal("class C\n{\n    int x; // trailing\n\n#region R\n    // about M\n    void M()\n    { /* inner */\n        x = 1;\n    }\n#endregion\n}\n", formatted);
    }
}
