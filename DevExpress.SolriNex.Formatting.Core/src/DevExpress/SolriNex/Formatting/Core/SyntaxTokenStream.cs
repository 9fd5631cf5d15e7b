/*
 * Declares the state of the token stream and implements ISyntaxTokenStream explicitly. Almost
 * every interface member forwards to the same class's public or internal members, so calls through
 * the interface match direct calls. treeInfo answers questions about the original source. tokens
 * and tokensMap tie positions to tokens. The three IndexMaps cache content lengths, record
 * original trivia, and hold trivia edits, all keyed by token index.
 */
using System;

namespace DevExpress.SolriNex.Formatting.Core {
	[Serializable]
	public partial class SyntaxTokenStream : ISyntaxTokenStream {
		/// <summary>
		/// GetSourceText and GetSourceTreeColumn read from this, so their results ignore any trivia
		/// edits.
		/// </summary>
		internal ISyntaxTreeInfo treeInfo;
		
		internal int tabSize;
		
		/// <summary>
		/// The list order defines the trivia keys: key i is the gap between tokens[i] and
		/// tokens[i+1].
		/// </summary>
		internal System.Collections.Generic.List<Microsoft.CodeAnalysis.SyntaxToken> tokens;
		
		/// <summary>
		/// This is the reverse lookup of tokens. A token that is absent maps to -1 in
		/// getTokenIndex.
		/// </summary>
		internal System.Collections.Generic.Dictionary<Microsoft.CodeAnalysis.SyntaxToken,int> tokensMap;
		
		/// <summary>
		/// Caches each token's length and multi-line flag by index. getTokenContentInfo fills an
		/// entry on the first request for that index.
		/// </summary>
		internal IndexMap<TokenContentInfo> tokenContentMap;
		
		/// <summary>
		/// Each TriviaInfo is built lazily from tokens idx and idx+1. At the last index, idx+1 is
		/// out of range and yields a None token.
		/// </summary>
		internal IndexMap<ITriviaInfo> sourceTrivia;
		
		/// <summary>
		/// getCurrentTriviaInfo checks these edits before it falls back to sourceTrivia.
		/// </summary>
		internal IndexMap<ITriviaInfo> changedTrivia;

		int ISyntaxTokenStream.TabSize {get{
				return tabSize;
			}}

		int ISyntaxTokenStream.Count {get{
				return tokens.Count;
			}}

		Microsoft.CodeAnalysis.SyntaxToken ISyntaxTokenStream.GetToken(int idx) {
			return getToken(idx);
		}

		ITokenInfo ISyntaxTokenStream.GetTokenInfo(Microsoft.CodeAnalysis.SyntaxToken token) {
			SyntaxTokenStream __ = this;
			return __.GetTokenInfo(token);
		}

		ITokenContentInfo ISyntaxTokenStream.GetTokenContentInfo(Microsoft.CodeAnalysis.SyntaxToken token) {
			SyntaxTokenStream __ = this;
			return __.GetTokenContentInfo(token);
		}

		bool ISyntaxTokenStream.IsMultiLineToken(Microsoft.CodeAnalysis.SyntaxToken token) {
			SyntaxTokenStream __ = this;
			return __.GetTokenContentInfo(token).IsMultiLine;
		}

		ITokenInfo ISyntaxTokenStream.GetPrevTokenInfo(ITokenInfo token) {
			SyntaxTokenStream __ = this;
			return __.GetPrevTokenInfo(token);
		}

		ITokenInfo ISyntaxTokenStream.GetNextTokenInfo(ITokenInfo token) {
			SyntaxTokenStream __ = this;
			return __.GetNextTokenInfo(token);
		}

		int ISyntaxTokenStream.GetTokenIndex(Microsoft.CodeAnalysis.SyntaxToken token) {
			SyntaxTokenStream __ = this;
			return __.getTokenIndex(token);
		}

		/// <summary>
		/// This passes the stream itself as the ISyntaxTokenStream argument, so later token lookups
		/// go through the interface.
		/// </summary>
		ITriviaInfo ISyntaxTokenStream.GetTriviaInfo(int idx) {
			SyntaxTokenStream __ = this;ISyntaxTokenStream stream = this;
			return __.getCurrentTriviaInfo(stream, idx);
		}

		ITriviaInfo ISyntaxTokenStream.GetTriviaInfo(ITokenInfo token1, ITokenInfo token2) {
			SyntaxTokenStream __ = this;
			return __.GetTriviaInfo(token1,token2);
		}

		ITriviaInfo ISyntaxTokenStream.GetTriviaInfo(Microsoft.CodeAnalysis.SyntaxToken token1, Microsoft.CodeAnalysis.SyntaxToken token2) {
			SyntaxTokenStream __ = this;
			return __.GetTriviaInfo(token1,token2);
		}

		void ISyntaxTokenStream.ChangeTrivia(int idx, ITriviaInfo trivia) {
			IndexMap<ITriviaInfo> __ = changedTrivia;__.items[idx] = trivia;
		}

		void ISyntaxTokenStream.ChangeTrivia(Microsoft.CodeAnalysis.SyntaxToken token, ITriviaInfo trivia) {
			ChangeTrivia(token,trivia);
		}

		string ISyntaxTokenStream.GetSourceText(Microsoft.CodeAnalysis.SyntaxToken token1, Microsoft.CodeAnalysis.SyntaxToken token2) {
			return treeInfo.GetText(token1,token2);
		}

		int ISyntaxTokenStream.GetCurrentColumn(Microsoft.CodeAnalysis.SyntaxToken token) {
			SyntaxTokenStream __ = this;
			return __.GetCurrentColumn(__.GetTokenInfo(token));
		}

		int ISyntaxTokenStream.GetCurrentColumn(ITokenInfo token) {
			return GetCurrentColumn(token);
		}

		int ISyntaxTokenStream.GetSourceColumn(Microsoft.CodeAnalysis.SyntaxToken token) {
			SyntaxTokenStream __ = this;
			return __.GetSourceColumn(__.GetTokenInfo(token));
		}

		int ISyntaxTokenStream.GetSourceColumn(ITokenInfo token) {
			return GetSourceColumn(token);
		}

		/// <summary>
		/// This uses the tabSize argument, not the field.
		/// </summary>
		int ISyntaxTokenStream.GetSourceTreeColumn(int tabSize, Microsoft.CodeAnalysis.SyntaxToken token) {
			return treeInfo.GetColumn(tabSize,token);
		}

		string ISyntaxTokenStream.ToFullString() {
			SyntaxTokenStream __ = this;
			return __.ToFullString();
		}

		string ISyntaxTokenStream.ToFullStringWithLeadingAndTrailing() {
			SyntaxTokenStream __ = this;
			return __.ToFullStringWithLeadingAndTrailing();
		}
	}
}
