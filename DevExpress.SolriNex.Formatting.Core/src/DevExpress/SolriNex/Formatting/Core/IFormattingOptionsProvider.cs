/*
 * Contract mapping a document path to the FormattingOptions to use for it.
 */
namespace DevExpress.SolriNex.Formatting.Core
{
    public partial interface IFormattingOptionsProvider
    {
        FormattingOptions GetOptions(string documentPath);
    }
}
