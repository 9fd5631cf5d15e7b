using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using ColumnFormatting = global::TriviaFormatting.ColumnFormatting;

namespace DevExpress.SolriNex.Formatting.Core {
	public partial class SyntaxTokenStream : ISyntaxTokenStream {
		/// <summary>
		/// getColumnInner points the calculator at itself and must be set before DirectInvoke. The
		/// trivia for each gap is chosen by kind, and counting starts at 0.
		/// </summary>
		internal int GetColumn(ITokenInfo tokenInfo, string kind) {
			var columnCalc = new ColumnFormatting.ColumnCalcFactory(this, null);
			columnCalc.getColumnInner = columnCalc;
			columnCalc.DirectInvoke<ITriviaInfo>();
			return FSharpFunc<SyntaxTokenStream, ITokenInfo>.InvokeFast<FSharpFunc<Tuple<ITokenInfo, ITokenInfo>, ITriviaInfo>, int, int>(new ColumnFormatting.ColumnCalcBinder(columnCalc), this, tokenInfo, new ColumnFormatting.TriviaInfoByKindFunc(this, kind), 0);
		}

		/// <summary>
		/// Indices outside the list, including -1 for tokens not in the stream, yield a None-kind
		/// token instead of throwing.
		/// </summary>
		internal Microsoft.CodeAnalysis.SyntaxToken getToken(int idx) {
			bool outOfRange;
			if (idx < 0) {
				outOfRange = true;
			}
			else {
				outOfRange = idx >= tokens.Count;
			}
			if (outOfRange) {
				return SyntaxFactory.Token(SyntaxKind.None);
			}
			else {
				return tokens[idx];
			}
		}

		internal int getTokenIndex(Microsoft.CodeAnalysis.SyntaxToken token) {
			int res = 0;
			bool succ = tokensMap.TryGetValue(token, out res);
			int v = res;
			if (succ) {
				return v;
			}
			else {
				return -1;
			}
		}

		/// <summary>
		/// Gap idx lies between tokens idx and idx+1. For the last index, token idx+1 is the
		/// None-kind token. The entry is built once and never replaced by ChangeTrivia.
		/// </summary>
		internal ITriviaInfo getSourceTriviaInfo(ISyntaxTokenStream stream, int idx) {
			ITriviaInfo res = null;
			bool succ = sourceTrivia.TryGetValue(idx, out res);
			ITriviaInfo v = res;
			if (succ) {
				return v;
			}
			else {
				Microsoft.CodeAnalysis.SyntaxToken t1 = stream.GetToken(idx);
				Microsoft.CodeAnalysis.SyntaxToken t2 = stream.GetToken(idx + 1);
				ITriviaInfo i = new TriviaInfo(stream, t1, t2);
				IndexMap<ITriviaInfo> __ = sourceTrivia;__.items[idx] = i;
				return i;
			}
		}

		/// <summary>
		/// Only token1's index is used; token2 does not affect the result.
		/// </summary>
		internal ITriviaInfo getSourceTriviaInfoByTokens(ISyntaxTokenStream stream, ITokenInfo token1, ITokenInfo token2) {
			SyntaxTokenStream __ = this;
			int idx = token1.Index;
			return __.getSourceTriviaInfo(stream, idx);
		}

		/// <summary>
		/// A planned change for idx wins; otherwise the cached source gap is returned.
		/// </summary>
		internal ITriviaInfo getCurrentTriviaInfo(ISyntaxTokenStream stream, int idx) {
			SyntaxTokenStream __ = this;
			ITriviaInfo res = null;
			bool succ = changedTrivia.TryGetValue(idx, out res);
			ITriviaInfo v = res;
			if (succ) {
				return v;
			}
			else {
				return __.getSourceTriviaInfo(stream, idx);
			}
		}

		internal ITriviaInfo getCurrentTriviaInfoByTokens(ISyntaxTokenStream stream, ITokenInfo token1, ITokenInfo token2) {
			SyntaxTokenStream __ = this;
			int idx = token1.Index;
			return __.getCurrentTriviaInfo(stream, idx);
		}

		/// <summary>
		/// Calculates the number of characters to represent given triviaInfo.
		/// </summary>
		internal int calcSpaces(ITriviaInfo triviaInfo) {
			return triviaInfo.GetSpaces();
		}
		/// <summary>
		/// Return true if it contains linebreaks; otherwise false.
		/// </summary>
		internal bool containsLineBreaks(ITriviaInfo triviaInfo) {
			return triviaInfo.ContainsLineBreaks;
		}
		/// <summary>
		/// Computes the length of token.
		/// If there's no line breaks inside the token, returns the length and false; otherwise, compute the length of the text that start from the last line break to the end of token and return it, and true.
		/// </summary>
		internal Tuple<int, bool> calcTokenLength(ISyntaxTokenStream stream, Microsoft.CodeAnalysis.SyntaxToken token) {
			// Width is measured on the token text without trivia.
			string text = token.ToString();
			int tabs;
			string restLines;
			int firstLineBreakIndex;
			System.Collections.Generic.IEnumerable<char> charsSpan;
			if (Microsoft.FSharp.Collections.SeqModule.Exists<char>(new ColumnFormatting.NewLineCharTestB(), text)) {
				tabs = stream.TabSize;
				string restLines_;
				if (text != null) {
					// Only the text after the last '\n' counts, since it ends on the token's final
					// line. Despite its name, firstLineBreakIndex holds that last position here
					// and is later reused as a length.
					firstLineBreakIndex = text.LastIndexOf('\n');
					if (firstLineBreakIndex >= 0) {
						restLines_ = text.Substring(firstLineBreakIndex + 1);
					}
					else {
						restLines_ = text;
					}
				}
				else {
					restLines_ = null;
				}
				restLines = restLines_;
				int v;
				// When the text has no '\n' although the line-break test passed, the whole text is
				// measured with a different accumulator.
				if (string.Equals(restLines, text)) {
					firstLineBreakIndex = text.Length;
					charsSpan = text.Take(firstLineBreakIndex);
					v = Microsoft.FSharp.Collections.SeqModule.Fold<char, int>(new ColumnFormatting.TabStopAccumulator(tabs), 0, charsSpan) - 0 + 0;
				}
				else {
					firstLineBreakIndex = restLines.Length;
					charsSpan = restLines.Take(firstLineBreakIndex);
					v = Microsoft.FSharp.Collections.SeqModule.Fold<char, int>(new ColumnFormatting.TabColumnAccumulator(tabs), 0, charsSpan) - 0;
				}
				return new Tuple<int, bool>(v, true);
			}
			else {
				// Tabs make width depend on where the token starts. The fold starts from the
				// token's source column and subtracts it again, so only the token's own width
				// remains.
				if (Microsoft.FSharp.Collections.SeqModule.Exists<char>(new ColumnFormatting.TabCharTest(), text)) {
					tabs = stream.TabSize;
					firstLineBreakIndex = stream.GetSourceTreeColumn(tabs, token);
					int lastIndex = text.Length;
					charsSpan = text.Take(lastIndex);
					return new Tuple<int, bool>(Microsoft.FSharp.Collections.SeqModule.Fold<char, int>(new ColumnFormatting.TabAwareColumnAccumulator(tabs), firstLineBreakIndex, charsSpan) - firstLineBreakIndex, false);
				}
				else {
					// Without line breaks or tabs, the width is the span length.
					TextSpan span = token.Span;
					return new Tuple<int, bool>(span.Length, false);
				}
			}
		}
		/// <summary>
		/// Calculates the information, the length of text that never contain any linebreaks, related to token.
		/// </summary>
		internal TokenContentInfo calcTokenContentInfo(ISyntaxTokenStream stream, ITokenInfo token) {
			SyntaxTokenStream __ = this;
			Tuple<int, bool> pair = __.calcTokenLength(stream, token.Token);
			int length = pair.Item1;
			bool isMultiLine = pair.Item2;
			var pair2 = new TokenContentInfo();
			pair2.length = length;
			pair2.isMultiLine = isMultiLine;
			return pair2;
		}
		/// <summary>
		/// Get the information related to the length in a token.
		/// </summary>
		internal TokenContentInfo getTokenContentInfo(ISyntaxTokenStream stream, ITokenInfo token) {
			SyntaxTokenStream __ = this;
			// Cached by token index, so the first result for an index is reused.
			int idx = token.Index;
			TokenContentInfo res = null;
			bool succ = tokenContentMap.TryGetValue(idx, out res);
			TokenContentInfo v = res;
			if (succ) {
				return v;
			}
			else {
				TokenContentInfo i = __.calcTokenContentInfo(stream, token);
				IndexMap<TokenContentInfo> __1 = tokenContentMap;__1.items[idx] = i;
				return i;
			}
		}
		/// <summary>
		/// Computes the length of token.
		/// If a token contain any line breaks, returns the length of text from the last line break to the rest of token and true; otherwise return the length of the entire token and false.
		/// </summary>
		internal Tuple<int, bool> getTokenLength(ISyntaxTokenStream stream, Microsoft.CodeAnalysis.SyntaxToken token) {
			// Reads through the stream's GetTokenContentInfo rather than calling calcTokenLength
			// directly.
			ITokenContentInfo t = stream.GetTokenContentInfo(token);
			return new Tuple<int, bool>(t.Length, t.IsMultiLine);
		}
	}
}
