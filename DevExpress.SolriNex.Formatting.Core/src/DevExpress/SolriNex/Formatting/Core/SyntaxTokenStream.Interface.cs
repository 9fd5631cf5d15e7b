/*
 * Holds the public side of a token stream used for formatting. It maps Roslyn syntax tokens to
 * positions in an ordered token list and hands out token and trivia records. It also computes
 * columns and rebuilds text. Trivia for the gap between tokens i and i+1 is keyed by i.
 * ChangeTrivia records edits in changedTrivia, and GetTriviaInfo returns an edit when one exists;
 * otherwise it returns a source trivia record that is built on first use and then cached. Column
 * and content calculations pass this stream into function objects from ColumnFormatting, so their
 * results depend on the stream's current trivia state.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using ColumnFormatting = global::TriviaFormatting.ColumnFormatting;

namespace DevExpress.SolriNex.Formatting.Core {
	public partial class SyntaxTokenStream : ISyntaxTokenStream {
		public int TabSize {get{
				return tabSize;
			}}

		public int Count {get{
				return tokens.Count;
			}}

		public Microsoft.CodeAnalysis.SyntaxToken GetToken(int idx) {
			return getToken(idx);
		}

		/// <summary>
		/// An index of -1 comes back when the token is not in tokensMap. A TokenInfo is still
		/// created for that token.
		/// </summary>
		public ITokenInfo GetTokenInfo(Microsoft.CodeAnalysis.SyntaxToken token) {
			SyntaxTokenStream __ = this;
			int index = __.getTokenIndex(token);
			return new TokenInfo(this, token, index);
		}

		public ITokenContentInfo GetTokenContentInfo(Microsoft.CodeAnalysis.SyntaxToken token) {
			SyntaxTokenStream __ = this;
			ITokenInfo tokenInfo = __.GetTokenInfo(token);
			return FSharpFunc<SyntaxTokenStream, ITokenInfo>.InvokeFast<TokenContentInfo>(new ColumnFormatting.TokenContentBinder(this), this, tokenInfo);
		}

		public bool IsMultiLineToken(Microsoft.CodeAnalysis.SyntaxToken token) {
			SyntaxTokenStream __ = this;
			return __.GetTokenContentInfo(token).IsMultiLine;
		}

		/// <summary>
		/// Only indices 1..Count-1 read the neighbour from the list. Index 0, -1 or out of range
		/// falls back to Roslyn's GetPreviousToken with index -1, so that result cannot key into
		/// the trivia maps. For example, index 0 returns the tree's previous token with index -1.
		/// </summary>
		public ITokenInfo GetPrevTokenInfo(ITokenInfo token) {
			SyntaxTokenStream __ = this;
			if (token.Index > 0 && token.Index < tokens.Count) {
				int idx = token.Index - 1;
				return new TokenInfo(this, __.getToken(idx), idx);
			}
			SyntaxTokenStream owner = this;
			Microsoft.CodeAnalysis.SyntaxToken token1_ = token.Token;
			return new TokenInfo(owner, token1_.GetPreviousToken(false, false, false, false), -1);
		}

		/// <summary>
		/// Only indices 0..Count-2 read the neighbour from the list. The last token (index Count-1)
		/// and unknown tokens fall back to GetNextToken on the tree, with index -1.
		/// </summary>
		public ITokenInfo GetNextTokenInfo(ITokenInfo token) {
			SyntaxTokenStream __ = this;
			if (token.Index >= 0 && token.Index < tokens.Count - 1) {
				int idx = token.Index + 1;
				return new TokenInfo(this, __.getToken(idx), idx);
			}
			SyntaxTokenStream owner = this;
			Microsoft.CodeAnalysis.SyntaxToken token1_ = token.Token;
			return new TokenInfo(owner, token1_.GetNextToken(false, false, false, false), -1);
		}

		public ITriviaInfo GetTriviaInfo(int idx) {
			SyntaxTokenStream __ = this;ISyntaxTokenStream stream = this;
			return __.getCurrentTriviaInfo(stream, idx);
		}

		/// <summary>
		/// The gap is chosen by token1.Index alone, and token2 does not affect the lookup.
		/// </summary>
		public ITriviaInfo GetTriviaInfo(ITokenInfo token1, ITokenInfo token2) {
			SyntaxTokenStream __ = this;ISyntaxTokenStream stream = this;
			return __.getCurrentTriviaInfoByTokens(stream, token1, token2);
		}

		public ITriviaInfo GetTriviaInfo(Microsoft.CodeAnalysis.SyntaxToken token1, Microsoft.CodeAnalysis.SyntaxToken token2) {
			SyntaxTokenStream __ = this;
			ITokenInfo t1 = __.GetTokenInfo(token1);
			ITokenInfo t2 = __.GetTokenInfo(token2);
			return __.GetTriviaInfo(t1,t2);
		}

		/// <summary>
		/// Overwrites any earlier edit for idx. Later GetTriviaInfo calls return this value instead
		/// of the source trivia.
		/// </summary>
		public void ChangeTrivia(int idx, ITriviaInfo trivia) {
			IndexMap<ITriviaInfo> __ = changedTrivia;__.items[idx] = trivia;
		}

		/// <summary>
		/// A token missing from the stream has index -1, so its edit is stored under key -1.
		/// </summary>
		public void ChangeTrivia(Microsoft.CodeAnalysis.SyntaxToken token, ITriviaInfo trivia) {
			SyntaxTokenStream __ = this;
			ITokenInfo info = __.GetTokenInfo(token);
			int idx = info.Index;
			IndexMap<ITriviaInfo> changed = changedTrivia;changed.items[idx] = trivia;
		}

		public string GetSourceText(Microsoft.CodeAnalysis.SyntaxToken token1, Microsoft.CodeAnalysis.SyntaxToken token2) {
			return treeInfo.GetText(token1,token2);
		}
		/// <summary>
		/// Get current column by syntax token.
		/// </summary>
		public int GetCurrentColumn(Microsoft.CodeAnalysis.SyntaxToken token) {
			SyntaxTokenStream __ = this;
			return __.GetCurrentColumn(__.GetTokenInfo(token));
		}

		/// <summary>
		/// The factory is bound to this stream before DirectInvoke runs. ColumnCalcBinderB then
		/// computes the column for the token, with TriviaSourceDispatch supplying the trivia
		/// between token pairs and 0 as the starting value.
		/// </summary>
		public int GetCurrentColumn(ITokenInfo token) {
			SyntaxTokenStream owner = null;
			var columnFactory = new ColumnFormatting.TriviaColumnFactory(owner);
			owner = this;
			columnFactory.@this = owner;
			columnFactory.DirectInvoke<ITriviaInfo>();
			return FSharpFunc<SyntaxTokenStream, ITokenInfo>.InvokeFast<FSharpFunc<Tuple<ITokenInfo, ITokenInfo>, ITriviaInfo>, int, int>(new ColumnFormatting.ColumnCalcBinderB(columnFactory), this, token, new ColumnFormatting.TriviaSourceDispatch(this), 0);
		}

		public int GetSourceColumn(Microsoft.CodeAnalysis.SyntaxToken token) {
			SyntaxTokenStream __ = this;
			return __.GetSourceColumn(__.GetTokenInfo(token));
		}

		/// <summary>
		/// This works like GetCurrentColumn, but it uses TabColumnFactory and ColumnCalcBinderC,
		/// with TriviaCurrentOrSourceFunc as the trivia lookup and 0 as the starting value.
		/// </summary>
		public int GetSourceColumn(ITokenInfo token) {
			SyntaxTokenStream owner = null;
			var columnFactory = new ColumnFormatting.TabColumnFactory(owner);
			owner = this;
			columnFactory.@this = owner;
			columnFactory.DirectInvoke<ITriviaInfo>();
			return FSharpFunc<SyntaxTokenStream, ITokenInfo>.InvokeFast<FSharpFunc<Tuple<ITokenInfo, ITokenInfo>, ITriviaInfo>, int, int>(new ColumnFormatting.ColumnCalcBinderC(columnFactory), this, token, new ColumnFormatting.TriviaCurrentOrSourceFunc(this), 0);
		}
		/// <summary>
		/// Get the current column by syntax token from treeInfo, ignoring the changed text.
		/// </summary>
		public int GetSourceTreeColumn(int tabSize, Microsoft.CodeAnalysis.SyntaxToken token) {
			return treeInfo.GetColumn(tabSize,token);
		}

		public string ToFullString() {
			SyntaxTokenStream __ = this;
			// The fold covers indices 0..Count-2, starting from an empty string. With 3 tokens, it
			// covers indices 0 and 1, and token 2 is appended afterwards. With Count 0 or 1, the
			// range is empty.
			FSharpList<int> indices = SeqModule.ToList<int>(Operators.CreateSequence<int>(Operators.OperatorIntrinsics.RangeInt32(0, 1, tokens.Count - 2)));
			string text = SeqModule.Fold<int, string>(new ColumnFormatting.TokenTextConcatenator(this), "", indices);
			// ToString gives the last token's text without its trivia. With an empty list,
			// getToken(-1) yields a None token.
			Microsoft.CodeAnalysis.SyntaxToken last = __.getToken(tokens.Count - 1);
			return text + last.ToString();
		}

		/// <summary>
		/// The leading trivia of the first token and the trailing trivia of the last token come
		/// from the syntax tree and are added around ToFullString. lastToken actually holds token
		/// 0, and nextToken holds the final token.
		/// </summary>
		public string ToFullStringWithLeadingAndTrailing() {
			SyntaxTokenStream __ = this;
			string fullString = __.ToFullString();
			Microsoft.CodeAnalysis.SyntaxToken lastToken = __.getToken(0);
			Microsoft.CodeAnalysis.SyntaxToken nextToken = __.getToken(tokens.Count - 1);
			SyntaxTriviaList leading = lastToken.LeadingTrivia;
			string paddingString = leading.ToFullString();
			SyntaxTriviaList trailing = nextToken.TrailingTrivia;
			return paddingString + fullString + trailing.ToFullString();
		}
	}
}
