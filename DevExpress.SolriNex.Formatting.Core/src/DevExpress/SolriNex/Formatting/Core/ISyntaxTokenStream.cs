/*
 * Contract for an indexed sequence of Roslyn tokens in which the trivia between two neighbouring
 * tokens is read and replaced through ITriviaInfo objects. Tokens are reached by index or wrapped
 * as ITokenInfo for stepwise navigation, and the stream also reports tab size, columns and source
 * text spans.
 */
using Microsoft.CodeAnalysis;

namespace DevExpress.SolriNex.Formatting.Core
{
    public partial interface ISyntaxTokenStream
    {
        int TabSize { get; }
        int Count { get; }
        SyntaxToken GetToken(int index);
        ITokenInfo GetTokenInfo(SyntaxToken token);
        ITokenContentInfo GetTokenContentInfo(SyntaxToken token);
        bool IsMultiLineToken(SyntaxToken token);
        ITokenInfo GetPrevTokenInfo(ITokenInfo info);
        ITokenInfo GetNextTokenInfo(ITokenInfo info);
        int GetTokenIndex(SyntaxToken token);
        ITriviaInfo GetTriviaInfo(int index);
        ITriviaInfo GetTriviaInfo(ITokenInfo token1, ITokenInfo token2);
        ITriviaInfo GetTriviaInfo(SyntaxToken token1, SyntaxToken token2);
        /// <summary>
        /// Roslyn SyntaxToken values are immutable, so new trivia is handed to the stream, by
        /// trivia index or by token, rather than set on a token.
        /// </summary>
        void ChangeTrivia(int index, ITriviaInfo triviaInfo);
        void ChangeTrivia(SyntaxToken token, ITriviaInfo triviaInfo);
        string GetSourceText(SyntaxToken token1, SyntaxToken token2);
        int GetCurrentColumn(SyntaxToken arg);
        int GetCurrentColumn(ITokenInfo info);
        int GetSourceColumn(SyntaxToken arg);
        int GetSourceColumn(ITokenInfo arg);
        int GetSourceTreeColumn(int arg1, SyntaxToken arg2);
        string ToFullString();
        string ToFullStringWithLeadingAndTrailing();
    }
}
