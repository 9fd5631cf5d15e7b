using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.Text;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
    public partial class TriviaInfo
    {
        /// <summary>The gap between two tokens as the source has it, measured with the stream's tab size.</summary>
        public TriviaInfo(ISyntaxTokenStream stream, SyntaxToken token1, SyntaxToken token2)
        {
            this.stream = stream;
            this.token1 = token1;
            this.token2 = token2;
            this.triviaContents = TriviaContentInfoBuilder.Build(token1, token2, stream.TabSize);
        }
    }

    /// <summary>
    /// The gap between two tokens after formatting replaced its trivia: everything is read from
    /// the new trivia list.
    /// </summary>
    public partial class ChangedTriviaInfo
    {
        public ChangedTriviaInfo(ISyntaxTokenStream stream, SyntaxToken token1, SyntaxToken token2, SyntaxTriviaList newTrivia)
        {
            this.stream = stream;
            this.token1 = token1;
            this.token2 = token2;
            this.newTrivia = newTrivia;
            this.triviaContents = TriviaContentInfoBuilder.Update(new TriviaContentInfo { tabSize = stream.TabSize }, newTrivia);
        }

        public ISyntaxTokenStream Stream => stream;

        public SyntaxToken Token1 => token1;

        public SyntaxToken Token2 => token2;

        public bool ContainsLineBreaks => triviaContents.eolCount > 0;

        /// <summary>Columns taken after the last line break: spaces, tabs by tab size, and other trivia.</summary>
        public int GetSpaces()
        {
            return triviaContents.trailingSpaceCount + triviaContents.trailingTabCount * stream.TabSize + triviaContents.trailingTriviaLength;
        }
    }

    public partial class TriviaContentInfoBuilder
    {
        /// <summary>The trailing trivia of the first token, then the leading trivia of the second.</summary>
        public static TriviaContentInfo Build(SyntaxTriviaList trailing, SyntaxTriviaList leading, int tabSize)
        {
            return Update(Update(new TriviaContentInfo { tabSize = tabSize }, trailing), leading);
        }
    }

    public partial class SyntaxNodeTextInfo
    {
        public SyntaxNodeTextInfo(SyntaxNode root, SourceText text)
        {
            this.root = root;
            this.text = text;
            this.firstToken = root.GetFirstToken(includeZeroWidth: true);
            this.lastToken = root.GetLastToken(includeZeroWidth: true);
        }

        /// <summary>The tokens whose full span meets the span, in order; tokens inside trivia are not among them.</summary>
        public IEnumerable<SyntaxToken> GetTokens(TextSpan span)
        {
            return root.DescendantTokens(span);
        }

        public IEnumerable<SyntaxToken> GetAllTokens()
        {
            return root.DescendantTokens();
        }

        public bool IsFirst(SyntaxToken token)
        {
            return token == firstToken;
        }

        public bool IsLast(SyntaxToken token)
        {
            return token == lastToken;
        }
    }

    /// <summary>
    /// The view of a node whose tree has no source text at hand: the text is built from the
    /// tree's nodes, so token positions still index it.
    /// </summary>
    [Serializable]
    public class SyntaxNodeInfo : SyntaxNodeTextInfo
    {
        public SyntaxNodeInfo(SyntaxNode root) : base(root, root.SyntaxTree.GetText())
        {
        }
    }

    /// <summary>Folds and tests over sequences, and the column step for one character.</summary>
    public static class SeqExtensions
    {
        public static TState Fold<T, TState>(this IEnumerable<T> source, TState state, Func<TState, T, TState> folder)
        {
            foreach (T item in source)
                state = folder(state, item);
            return state;
        }

        public static bool Exists<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            return source.Any(predicate);
        }

        /// <summary>The column after one character: a tab moves to the next tab stop.</summary>
        public static int UpdateColumnCount(this int column, int tabSize, char c)
        {
            return c == '\t' ? column + tabSize - column % tabSize : column + 1;
        }
    }
}

namespace TriviaFormatting
{
    using DevExpress.SolriNex.Formatting.Core;

    internal static partial class ColumnFormatting
    {
        /// <summary>
        /// The view of a node over its tree's source text; None when the tree has not its text at
        /// hand, and the node's own text is used then.
        /// </summary>
        internal static FSharpOption<ISyntaxTreeInfo> TryCreate(SyntaxNode root, SyntaxTree tree)
        {
            if (tree.TryGetText(out SourceText text))
                return FSharpOption<ISyntaxTreeInfo>.Some(new SyntaxNodeTextInfo(root, text));
            return null;
        }
    }
}
