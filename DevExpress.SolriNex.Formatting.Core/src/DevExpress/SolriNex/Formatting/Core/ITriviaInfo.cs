/*
 * Describes the trivia between two tokens, Token1 and Token2, of one stream, exposing its text,
 * its line breaks and its space count.
 */
using Microsoft.CodeAnalysis;

namespace DevExpress.SolriNex.Formatting.Core
{
    public partial interface ITriviaInfo
    {
        ISyntaxTokenStream Stream { get; }
        SyntaxToken Token1 { get; }
        SyntaxToken Token2 { get; }
        string ToFullString();
        bool ContainsLineBreaks { get; }
        int GetSpaces();
    }
}
