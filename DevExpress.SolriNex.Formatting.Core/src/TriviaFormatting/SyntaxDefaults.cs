/*
 * Shared Roslyn values created once by a static constructor: a token of kind None and an
 * end-of-line trivia.
 */
using System;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;

namespace TriviaFormatting
{
    internal static class SyntaxDefaults
    {
        internal static readonly SyntaxToken EmptyToken;
        internal static readonly SyntaxTrivia NewLineTrivia;

        static SyntaxDefaults()
        {
            EmptyToken = SyntaxFactory.Token(SyntaxKind.None);
            // Environment.NewLine makes this carriage return plus line feed on Windows and a
            // single line feed on Linux and macOS.
            NewLineTrivia = SyntaxFactory.SyntaxTrivia(SyntaxKind.EndOfLineTrivia, Environment.NewLine);
        }
    }
}
