/*
 * Builds an in-memory C# workspace holding one document, plus a MEF container over the formatting
 * and active-context assemblies, so tests can pull the formatting services from it. The
 * constructor adds the document, exports the workspace into the container and only then asks the
 * container for the options service to set C# tab settings. AssertSameTokens lets a test check
 * that formatting changed only layout.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using DevExpress.CodeAnalysis.LanguageSyntax;
using DevExpress.CodeAnalysis.Workspaces;
using DevExpress.CodeAnalysis.Workspaces.Formatting;
using DevExpress.CodeAnalysis.Workspaces.Utility;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Text;
using Xunit;

/// <summary>The host's part as examples/FormatFile plays it: a workspace and a MEF container.</summary>
sealed class FormattingHost : IDisposable
{
    /// <summary>
    /// Holds the project and the single document; parts exported by the container see this
    /// workspace.
    /// </summary>
    public readonly AdhocWorkspace Workspace = new AdhocWorkspace();
    public readonly CompositionContainer Container;
    public readonly Document Document;

    /// <summary>
    /// Tab size and indent size are both 4; useTabs picks tabs or spaces for indentation.
    /// </summary>
    public FormattingHost(string code, bool useTabs = false)
    {
        Project project = Workspace.AddProject("p", LanguageNames.CSharp);
        Document = Workspace.AddDocument(project.Id, "a.cs", SourceText.From(code));
        Container = new CompositionContainer(new AggregateCatalog(new AssemblyCatalog(typeof(IFormattingService).Assembly), new AssemblyCatalog(typeof(IActiveContextServices).Assembly)));
        // Exported before any part is requested from the container, so parts that import a
        // Workspace receive this one.
        Container.ComposeExportedValue<Workspace>(Workspace);
        ((FormattingOptionsService)Container.GetExportedValue<IFormattingOptionsService>())
            .SetLanguageTabSettings(LanguageNames.CSharp, new LanguageTabSettings(4, 4, useTabs));
        // Runs on every construction, so each host registers the C# syntax service again.
        LanguageFeatures.Register(LanguageNames.CSharp, new LanguageSyntaxService());
    }

    /// <summary>
    /// Resolved from the container on each access.
    /// </summary>
    public IFormattingService Service => Container.GetExportedValue<IFormattingService>();

    /// <summary>
    /// Cast to the concrete type so a test can set ActiveDocumentId.
    /// </summary>
    public ActiveContextServices ActiveContext => (ActiveContextServices)Container.GetExportedValue<IActiveContextServices>();

    /// <summary>
    /// Blocks on the async text read.
    /// </summary>
    public static string Text(Document document) => document.GetTextAsync().Result.ToString();

    public void Dispose() => Container.Dispose();

    /// <summary>Tokens, comments and disabled code in their order, whitespace left out.</summary>
    static string[] Content(string code)
    {
        // descendIntoTrivia makes directive tokens count as well; each token's text sits between
        // its kept leading and trailing trivia, and empty strings are dropped, so "int  x;" and
        // "int x;" both give ["int", "x", ";"].
        return CSharpSyntaxTree.ParseText(code).GetRoot().DescendantTokens(descendIntoTrivia: true)
            .SelectMany(t => t.LeadingTrivia.Select(Part).Append(t.Text).Concat(t.TrailingTrivia.Select(Part)))
            .Where(s => s.Length > 0).ToArray();
    }

    static string Part(SyntaxTrivia trivia)
    {
        // Comments and disabled text are kept with all whitespace removed, so re-indenting inside
        // them still compares equal; any other trivia gives "" and is dropped.
        bool kept = trivia.IsKind(SyntaxKind.SingleLineCommentTrivia) || trivia.IsKind(SyntaxKind.MultiLineCommentTrivia) || trivia.IsKind(SyntaxKind.DisabledTextTrivia);
        return kept ? string.Concat(trivia.ToString().Where(c => !char.IsWhiteSpace(c))) : "";
    }

    /// <summary>Only whitespace, line breaks and indentation may differ.</summary>
    public static void AssertSameTokens(string input, string output)
    {
        // Compares the two token sequences element by element.
        Assert.Equal(Content(input), Content(output));
    }
}
