/*
 * Formats C# documents as an exported MEF service whose three dependencies are imported.
 * FormatActiveDocument hands the active document, if any, to FormattingHelpers together with this
 * service. getService picks the language pair of node predicate and starting-token function for
 * the active project and falls back to a default pair. formatDocumentWithOptionsAndService returns
 * the original document when the language is null or formatting yields no result.
 */
using System;
using System.ComponentModel.Composition;
using Microsoft.CodeAnalysis;
using Microsoft.FSharp.Core;
using DevExpress.CodeAnalysis.Workspaces;
using DevExpress.CodeAnalysis.Workspaces.Formatting;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core
{
  /// <summary>
  /// service for initiating formatting of CSharp documents
  /// </summary>
  [Serializable]
  [Export(typeof(IFormattingService))]
  [Export(typeof(ICodeFormattingService))]
  public partial class FormattingService : ICodeFormattingService, IFormattingService
  {
    /// <summary>
    /// Filled by MEF composition, so the field is null until the container composes this object.
    /// </summary>
    [Import(typeof(IActiveContextServices))]
    internal IActiveContextServices activeContext;

    [Import(typeof(IFormattingOptionsProvider))]
    internal IFormattingOptionsProvider optionsProvider;

    [Import(typeof(IFormattingOptionsService))]
    internal IFormattingOptionsService formattingOptions;

    void IFormattingService.FormatActiveDocument()
    {
      // retrieve active document from the context services
      var doc = activeContext.GetActiveDocument();
      // With no active document the call does nothing.
      if (doc != null)
        FormattingHelpers.FormatAndApply(this, doc);
    }

    internal Tuple<FSharpFunc<TNode, bool>, FSharpFunc<TStartNode, SyntaxToken>> getService<TNode, TStartNode>(string language)
      where TNode : SyntaxNode
    {
      // get active project - if not available, the default service is used
      var activeProject = activeContext.GetActiveProject();

      // A null FSharpOption is None, so DefaultArg supplies the default pair when there is no
      // project or no pair for the language.
      FSharpOption<Tuple<FSharpFunc<TNode, bool>, FSharpFunc<TStartNode, SyntaxToken>>> service =
        activeProject != null ? FormattingHelpers.ResolveLanguagePair<TNode, TStartNode>(language, activeProject) : null;

      return Operators.DefaultArg(service, FormattingHelpers.CreateDefaultPair<TNode, TStartNode>());
    }

    internal Document formatDocumentWithOptionsAndService(Document doc,
                                                          FormattingOptions options,
                                                          FSharpFunc<SyntaxNode, bool> service,
                                                          FSharpFunc<SyntaxNode, SyntaxToken> getStartingToken)
    {
      var language = doc.Project.Language;

      FSharpOption<Document> formatted =
        language != null
          ? FormattingHelpers.FormatWithTabSettings(this, doc, options, service, getStartingToken, language)
          : null;

      // None (no language, or no formatted result) leaves the document unchanged.
      return Operators.DefaultArg(formatted, doc);
    }
  }
}
