using System;
using Microsoft.CodeAnalysis;
using Microsoft.FSharp.Core;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core
{
  public partial class FormattingService
  {
    /// <summary>
    /// Formats the document with the options the provider gives for its path.
    /// </summary>
    public Document FormatDocument(Document doc)
    {
      return formatDocument(doc);
    }

    /// <summary>
    /// Formats the document with the given options; local functions are recognised by the
    /// syntax service of the active project's language.
    /// </summary>
    public Document FormatDocumentWithOptions(Document doc, FormattingOptions options)
    {
      Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service = getService<SyntaxNode, SyntaxNode>(doc.Project.Language);
      return formatDocumentWithOptionsAndService(doc, options, service.Item1, service.Item2);
    }

    internal Document formatDocument(Document doc)
    {
      return FormatDocumentWithOptions(doc, optionsProvider.GetOptions(doc.FilePath));
    }

    /// <summary>
    /// Applies the formatted document's solution to the workspace the document came from.
    /// </summary>
    internal bool applyChanges(Document doc, Document newDoc)
    {
      return doc.Project.Solution.Workspace.TryApplyChanges(newDoc.Project.Solution);
    }
  }
}
