/*
 * Wraps one SyntaxToken with its Index in its owning ISyntaxTokenStream, so neighbours can be
 * reached step by step.
 */
using Microsoft.CodeAnalysis;

namespace DevExpress.SolriNex.Formatting.Core
{
    public partial interface ITokenInfo
    {
        ISyntaxTokenStream Stream { get; }
        SyntaxToken Token { get; }
        int Index { get; }
        ITokenInfo GetPrevious();
        ITokenInfo GetNext();
    }
}
