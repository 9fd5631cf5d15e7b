/*
 * Builds a text edit that replaces the gap between two tokens with the given trivia list, rendered
 * as text.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Text;
using Microsoft.FSharp.Collections;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class Formatting
    {
        public static TextChange toTextChange(SyntaxToken token1, SyntaxToken token2, FSharpList<SyntaxTrivia> trivia)
        {
            var span = token1.Span;
            // The range runs from the end of token1's span to the start of token2's span. It
            // therefore covers token1's trailing trivia and token2's leading trivia, but not the
            // text of either token.
            var textSpan = TextSpan.FromBounds(span.End, token2.SpanStart);
            var triviaList = SyntaxFactory.TriviaList(trivia);
            return new TextChange(textSpan, triviaList.ToFullString());
        }
    }
}
