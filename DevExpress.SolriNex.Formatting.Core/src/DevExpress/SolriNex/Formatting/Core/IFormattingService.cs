/*
 * Formatting contract: a formatted Roslyn Document comes back as a return value, because Documents
 * are immutable, with an overload for explicit FormattingOptions.
 */
using Microsoft.CodeAnalysis;

namespace DevExpress.SolriNex.Formatting.Core
{
    public partial interface IFormattingService
    {
        void FormatActiveDocument();
        Document FormatDocument(Document doc);
        Document FormatDocumentWithOptions(Document doc, FormattingOptions options);
    }
}
