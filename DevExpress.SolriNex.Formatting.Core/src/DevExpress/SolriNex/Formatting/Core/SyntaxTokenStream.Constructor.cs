using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.CodeAnalysis;

namespace DevExpress.SolriNex.Formatting.Core
{
	public partial class SyntaxTokenStream
	{
		/// <summary>
		/// The tokens of the tree in document order, each indexed, with empty caches for token
		/// widths and for source and changed gaps.
		/// </summary>
		public SyntaxTokenStream(ISyntaxTreeInfo treeInfo, int tabSize)
		{
			this.treeInfo = treeInfo;
			this.tabSize = tabSize;
			// Tokens inside directives and other structured trivia belong to the gaps, not to the stream.
			this.tokens = treeInfo.GetAllTokens().Where(t => t.Parent == null || !t.Parent.AncestorsAndSelf(false).Any(n => n.IsStructuredTrivia)).ToList();
			this.tokensMap = new Dictionary<SyntaxToken, int>();
			for (int i = 0; i < tokens.Count; i++)
				tokensMap[tokens[i]] = i;
			this.tokenContentMap = new IndexMap<TokenContentInfo> { items = new Dictionary<int, TokenContentInfo>() };
			this.sourceTrivia = new IndexMap<ITriviaInfo> { items = new Dictionary<int, ITriviaInfo>() };
			this.changedTrivia = new IndexMap<ITriviaInfo> { items = new Dictionary<int, ITriviaInfo>() };
		}
	}
}
