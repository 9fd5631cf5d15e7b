/*
 * Holds, as readonly fields, the settings for keeping existing trivia: two flags for line breaks
 * and spaces, two optional int limits and two optional brace switches split between declarations
 * and code, and three values about the surrounding braces and code context.
 */
using System;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        /// <summary>
        /// The fields of the keep-trivia record, in the order of its constructor.
        /// </summary>
        public sealed partial class KeepTriviaOptions
        {
            internal readonly bool KeepExistLineBreaks2;
            internal readonly bool KeepExistSpaces2;
            internal readonly FSharpOption<int> KeepMaxLinesDeclarations2;
            internal readonly FSharpOption<int> KeepMaxLinesCode2;
            internal readonly FSharpOption<bool> RemoveBeforeAfterBraceInDeclarations2;
            internal readonly FSharpOption<bool> RemoveBeforeAfterBraceInCode2;
            internal readonly bool IsInBeforeAfterBrace2;
            internal readonly SyntaxUtils.BracesContext BracesContextInfo;
            internal readonly bool IsInCodeContext2;
        }
    }
}
