/*
 * Holds the data types behind trivia-aware formatting of Roslyn syntax trees: a factory that
 * chooses a tree-info object for a root node, counters that describe the trivia between tokens,
 * token positions inside a token stream, trivia descriptors, and two integer-keyed lookup maps.
 * TokenInfo and TriviaInfo keep no links or text of their own. They pass navigation and
 * source-text requests to the ISyntaxTokenStream they hold, so that stream must be set before
 * those members are called.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.CodeAnalysis;

namespace DevExpress.SolriNex.Formatting.Core {
	[Serializable()]
	public class SyntaxTreeInfo {
		public static ISyntaxTreeInfo Create(SyntaxNode root) {
			// A node that is not attached to a tree skips column formatting and goes straight to
			// the fallback.
			var t = root.SyntaxTree;
			// F# represents None as null, so null here means the same as TryCreate returning no
			// result.
			FSharpOption<ISyntaxTreeInfo> info = t != null ? TriviaFormatting.ColumnFormatting.TryCreate(root, t) : null;
			// DefaultArg returns the fallback when info is None. C# evaluates arguments first, so
			// a SyntaxNodeInfo is built on every call, even when TryCreate succeeds.
			return Operators.DefaultArg<ISyntaxTreeInfo>(info, new SyntaxNodeInfo(root));
		}
	}
	[Serializable()]
	public class TriviaContentInfo {
		internal int length;
		public int Length {
			get {
				return this.length;
			}
			set {
				this.length = value;
			}
		}
		internal int tabSize;
		public int TabSize {
			get {
				return this.tabSize;
			}
			set {
				this.tabSize = value;
			}
		}
		/// <summary>
		/// TriviaInfo reports line breaks when this count is above zero.
		/// </summary>
		internal int eolCount;
		public int EolCount {
			get {
				return this.eolCount;
			}
			set {
				this.eolCount = value;
			}
		}
		internal int trailingSpaceCount;
		public int TrailingSpaceCount {
			get {
				return this.trailingSpaceCount;
			}
			set {
				this.trailingSpaceCount = value;
			}
		}
		internal int trailingTabCount;
		public int TrailingTabCount {
			get {
				return this.trailingTabCount;
			}
			set {
				this.trailingTabCount = value;
			}
		}
		internal int trailingOtherSpaceCount;
		public int TrailingOtherSpaceCount {
			get {
				return this.trailingOtherSpaceCount;
			}
			set {
				this.trailingOtherSpaceCount = value;
			}
		}
		internal int trailingTriviaLength;
		public int TrailingTriviaLength {
			get {
				return this.trailingTriviaLength;
			}
			set {
				this.trailingTriviaLength = value;
			}
		}
		internal bool containsComments;
		public bool ContainsComments {
			get {
				return this.containsComments;
			}
			set {
				this.containsComments = value;
			}
		}
		internal bool containsSkippedTokens;
		public bool ContainsSkippedTokens {
			get {
				return this.containsSkippedTokens;
			}
			set {
				this.containsSkippedTokens = value;
			}
		}
		internal bool containsDisabledText;
		public bool ContainsDisabledText {
			get {
				return this.containsDisabledText;
			}
			set {
				this.containsDisabledText = value;
			}
		}
		internal bool containsPreprocessorDirective;
		public bool ContainsPreprocessorDirective {
			get {
				return this.containsPreprocessorDirective;
			}
			set {
				this.containsPreprocessorDirective = value;
			}
		}
	}
	[Serializable()]
	public class TokenContentInfo : ITokenContentInfo {
		internal bool isMultiLine;
		public bool IsMultiLine {
			get {
				return this.isMultiLine;
			}
			set {
				this.isMultiLine = value;
			}
		}
		internal int length;
		public int Length {
			get {
				return this.length;
			}
			set {
				this.length = value;
			}
		}
	}
	[Serializable()]
	public struct TokenInfo : IEquatable<TokenInfo>, System.Collections.IStructuralEquatable, ITokenInfo {
		internal ISyntaxTokenStream stream;
		internal SyntaxToken token;
		internal int index;
		public int GetHashCode(System.Collections.IEqualityComparer comp) {
			int num = 0;
			// Each step hashes one field and mixes in the previous value shifted both ways. With
			// num starting at 0 and index 3, the first step gives -1640531527 + 3 = -1640531524.
			// The token and then the stream are folded in after that.
			num = -1640531527 + (index + ((num << 6) + (num >> 2)));
			num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<SyntaxToken>(comp, token) + ((num << 6) + (num >> 2)));
			num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ISyntaxTokenStream>(comp, stream) + ((num << 6) + (num >> 2)));
			return num;
		}
		public override int GetHashCode() {
			// Uses F#'s generic comparer so the hash follows F# structural rules for the stream
			// and token.
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}
		public bool Equals(Object obj, System.Collections.IEqualityComparer comp) {
			if (!(obj is TokenInfo)) return false;
			else {
				TokenInfo other = (TokenInfo)obj;
				// Short-circuits in the order stream, token, index, and returns false for any
				// object that is not a TokenInfo.
				return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ISyntaxTokenStream>(comp, stream, other.stream) ? (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<SyntaxToken>(comp, token, other.token) ? index == other.index : false) : false;
			}
		}
		public TokenInfo(ISyntaxTokenStream stream, SyntaxToken token, int index) {
			this.stream = stream;
			this.token = token;
			this.index = index;
		}
		public ISyntaxTokenStream Stream {
			get {
				return this.stream;
			}
		}
		public SyntaxToken Token {
			get {
				return this.token;
			}
		}
		public int Index {
			get {
				return this.index;
			}
		}
		public ITokenInfo GetPrevious() {
			// The stream decides which neighbour comes before or after this value. A default
			// TokenInfo has a null stream, and this call cannot work on it.
			return stream.GetPrevTokenInfo(this);
		}
		public ITokenInfo GetNext() {
			return stream.GetNextTokenInfo(this);
		}
		/// <summary>
		/// The explicit interface members return the same fields and make the same stream calls as
		/// the public members above.
		/// </summary>
		ISyntaxTokenStream ITokenInfo.Stream {
			get {
				return this.stream;
			}
		}
		SyntaxToken ITokenInfo.Token {
			get {
				return this.token;
			}
		}
		int ITokenInfo.Index {
			get {
				return this.index;
			}
		}
		ITokenInfo ITokenInfo.GetPrevious() {
			return this.stream.GetPrevTokenInfo(this);
		}
		ITokenInfo ITokenInfo.GetNext() {
			return this.stream.GetNextTokenInfo(this);
		}
		public bool Equals(TokenInfo obj) {
			// This is the IEquatable path used by generic collections. It checks fields in the
			// same order as the comparer-based overload.
			return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ISyntaxTokenStream>(stream, obj.stream) ? (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<SyntaxToken>(token, obj.token) ? index == obj.index : false) : false;
		}
		public override bool Equals(Object obj) {
			return obj is TokenInfo ? this.Equals((TokenInfo)obj) : false;
		}
	}
	[Serializable()]
	public partial class TriviaInfo : ITriviaInfo {
		/// <summary>
		/// token1 and token2 bound the trivia. ToFullString asks the stream for the source text
		/// between them.
		/// </summary>
		internal SyntaxToken token2;
		internal SyntaxToken token1;
		internal ISyntaxTokenStream stream;
		internal TriviaContentInfo triviaContents;
		public ISyntaxTokenStream Stream {
			get {
				return this.stream;
			}
		}
		public SyntaxToken Token1 {
			get {
				return this.token1;
			}
		}
		public SyntaxToken Token2 {
			get {
				return this.token2;
			}
		}
		public bool ContainsLineBreaks {
			get {
				// Needs triviaContents to be set, because a null value throws here.
				return this.triviaContents.eolCount > 0;
			}
		}
		public int GetSpaces() {
			var t = this.stream.TabSize;
			// Gives the width in columns after the last line break. With 2 spaces, 1 tab, a stream
			// tab size of 4 and a trailingTriviaLength of 0, the result is 2 + 4 + 0 = 6. The tab
			// size comes from the stream, not from triviaContents.
			return this.triviaContents.trailingSpaceCount + this.triviaContents.trailingTabCount * t + this.triviaContents.trailingTriviaLength;
		}
		ISyntaxTokenStream DevExpress.SolriNex.Formatting.Core.ITriviaInfo.Stream {
			get {
				return this.stream;
			}
		}
		SyntaxToken DevExpress.SolriNex.Formatting.Core.ITriviaInfo.Token1 {
			get {
				return this.token1;
			}
		}
		SyntaxToken DevExpress.SolriNex.Formatting.Core.ITriviaInfo.Token2 {
			get {
				return this.token2;
			}
		}
		string DevExpress.SolriNex.Formatting.Core.ITriviaInfo.ToFullString() {
			return this.stream.GetSourceText(this.token1, this.token2);
		}
		bool DevExpress.SolriNex.Formatting.Core.ITriviaInfo.ContainsLineBreaks {
			get {
				return this.triviaContents.eolCount > 0;
			}
		}
		int DevExpress.SolriNex.Formatting.Core.ITriviaInfo.GetSpaces() {
			return this.GetSpaces();
		}
	}
	[Serializable()]
	public partial class ChangedTriviaInfo : ITriviaInfo {
		internal SyntaxToken token2;
		internal SyntaxToken token1;
		internal ISyntaxTokenStream stream;
		internal SyntaxTriviaList newTrivia;
		internal TriviaContentInfo triviaContents;
		string DevExpress.SolriNex.Formatting.Core.ITriviaInfo.ToFullString() {
			// The text comes from the replacement trivia list, not from the source between the two
			// tokens.
			return this.newTrivia.ToFullString();
		}
	}
	[Serializable()]
	public class IndexMap<T> {
		/// <summary>
		/// Must be assigned before any call. Both Set and Add overwrite an existing key, so Add
		/// does not throw on a duplicate index.
		/// </summary>
		internal Dictionary<int, T> items;
		public bool TryGetValue(int idx, out T v) {
			T item;
			var returnValue = items.TryGetValue(idx, out item);
			v = item;
			return returnValue;
		}
		public void Set(int idx, T v) {
			items[idx] = v;
		}
		public void Add(int idx, T v) {
			items[idx] = v;
		}
	}
	[Serializable()]
	public class ArrayIndexMap<T> {
		internal FSharpOption<T>[] items;
		internal FSharpOption<T> itemBelow;
		internal FSharpOption<T> itemAbove;
		public bool TryGetValue(int idx, out T v) {
			// Valid indexes run from -1 to items.Length. -1 and Length use the two extra slots.
			// With five items, index 5 reads itemAbove and index 6 throws. A null slot is None,
			// which means nothing has been set there.
			var item = idx == -1 ? itemBelow : idx == items.Length ? itemAbove : items[idx];
			if (item != null) {
				v = item.Value;
				return true;
			}
			v = default(T);
			return false;
		}
		public void Set(int idx, T v) {
			// Every value is wrapped in Some, so a stored null reference still reads back as
			// present, with TryGetValue returning true.
			if (idx == -1) itemBelow = FSharpOption<T>.Some(v);
			else if (idx == items.Length) itemAbove = FSharpOption<T>.Some(v);
			else items[idx] = FSharpOption<T>.Some(v);
		}
	}
}
