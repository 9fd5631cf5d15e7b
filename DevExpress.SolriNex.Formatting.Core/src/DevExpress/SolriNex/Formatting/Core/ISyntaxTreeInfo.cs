/*
 * Contract for read-only token queries on one syntax tree: enumerating tokens, by TextSpan or all
 * of them, testing whether a token is at either end, and reading text and columns.
 */
using System.Collections.Generic;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.Text;

namespace DevExpress.SolriNex.Formatting.Core
{
    public partial interface ISyntaxTreeInfo
    {
        IEnumerable<SyntaxToken> GetTokens(TextSpan arg);
        IEnumerable<SyntaxToken> GetAllTokens();
        bool IsFirst(SyntaxToken arg);
        bool IsLast(SyntaxToken arg);
        string GetText(SyntaxToken arg1, SyntaxToken arg2);
        int GetColumn(int arg1, SyntaxToken arg2);
    }
}
