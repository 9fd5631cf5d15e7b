using System;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        /// <summary>
        /// The step of a trivia merge that ends it: nothing is left of the existing or the user
        /// trivia, and state is what was built.
        /// </summary>
        public static FSharpOption<Tuple<FSharpList<TExists>, FSharpList<TUsers>, TState>> getState<TState, TExists, TUsers>(TState state)
        {
            return FSharpOption<Tuple<FSharpList<TExists>, FSharpList<TUsers>, TState>>.Some(
                new Tuple<FSharpList<TExists>, FSharpList<TUsers>, TState>(FSharpList<TExists>.Empty, FSharpList<TUsers>.Empty, state));
        }

        /// <summary>True when item is not in list (by structural equality).</summary>
        public static bool notContains<T>(FSharpList<T> list, T item)
        {
            return !ListModule.Contains(item, list);
        }

        /// <summary>
        /// The line breaks at the head of state (newest first), whitespace between them skipped:
        /// the blank lines just emitted.
        /// </summary>
        public static int countSeqEol(FSharpList<SyntaxTrivia> state)
        {
            int count = 0;
            for (; state.TailOrNull != null; state = state.TailOrNull)
            {
                SyntaxKind kind = state.HeadOrDefault.Kind();
                if (kind == SyntaxKind.EndOfLineTrivia)
                    count++;
                else if (kind != SyntaxKind.WhitespaceTrivia)
                    break;
            }
            return count;
        }
    }
}
