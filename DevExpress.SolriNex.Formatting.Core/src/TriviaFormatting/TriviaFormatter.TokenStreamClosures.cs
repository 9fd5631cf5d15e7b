/*
 * These closures are the function objects the trivia formatter hands to F# list and sequence
 * operations: folds, maps, collects and predicates over token stream items, syntax nodes, tokens
 * and trivia. Each one keeps what it captured in fields set by its constructor and does its work
 * in Invoke, mostly by passing that state on to TokenStream, FormattingContext, the visitors or
 * RetainTrivia. Several switch on the Tag of a TokenStreamItem to tell plain tokens, trivia gaps,
 * handled trivia gaps and nested streams apart. The two-argument closures derive from
 * OptimizedClosures, so a caller can pass both arguments in one call. Invoke never writes to a
 * closure's own fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using DevExpress.SolriNex.Formatting.Core;

namespace TriviaFormatting {

	internal static partial class TriviaFormatter
	{
		/// <summary>
		/// A curried three-argument function that adds the context, keep options, user trivia pairs
		/// and trivia kind map it captured, then forwards everything to RetainTrivia; the three
		/// call arguments are passed on after those four, in the same order.
		/// </summary>
		[Serializable]
		internal sealed class KeepTriviaClosure : OptimizedClosures.FSharpFunc<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FormattingContext context;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FormattingTrivia.KeepTriviaOptions keepOpts;

			/// <summary>
			/// User trivia paired with a token, the same shape that UserTriviaTokenPairer produces
			/// for each UserTrivia.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpList<Tuple<UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>> users0;

			/// <summary>
			/// Maps a trivia to its kind; it is passed by reference, so RetainTrivia sees the same
			/// dictionary on every call.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public Dictionary<Microsoft.CodeAnalysis.SyntaxTrivia, SyntaxUtils.TriviaKind> kinds;

			[DebuggerNonUserCode]
			internal KeepTriviaClosure(FormattingContext context, FormattingTrivia.KeepTriviaOptions keepOpts, FSharpList<Tuple<UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>> users0, Dictionary<Microsoft.CodeAnalysis.SyntaxTrivia, SyntaxUtils.TriviaKind> kinds)
			{
				this.context = context;
				this.keepOpts = keepOpts;
				this.users0 = users0;
				this.kinds = kinds;
			}

			/// <summary>
			/// The three lists are handed to RetainTrivia as they are, with no checks; an empty
			/// list reaches it unchanged.
			/// </summary>
			public override FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> Invoke(FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> exists, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> users, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> state)
			{
				return TriviaFormatter.RetainTrivia(context, keepOpts, users0, kinds, exists, users, state);
			}
		}

		/// <summary>
		/// A fold step over stream items whose state is (last token seen, whether anything so far
		/// spans more than one line).
		/// </summary>
		[Serializable]
		internal sealed class MultiLineTokenFolder : OptimizedClosures.FSharpFunc<Tuple<Microsoft.CodeAnalysis.SyntaxToken, bool>, TokenStreamItem, Tuple<Microsoft.CodeAnalysis.SyntaxToken, bool>>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public TokenStream @this;
			internal MultiLineTokenFolder(TokenStream @this)
			{
			    this.@this = @this;
			}

			/// <summary>
			/// The flag only ever turns on: once true, every later item keeps it true. For example,
			/// folding [token a; gap with a line break; token b] from (x, false) gives (a, a is
			/// multi-line), then (a, true), then (b, true).
			/// </summary>
			public override Tuple<Microsoft.CodeAnalysis.SyntaxToken, bool> Invoke(Tuple<Microsoft.CodeAnalysis.SyntaxToken, bool> tupledArg, TokenStreamItem item)
			{
				Microsoft.CodeAnalysis.SyntaxToken lastToken = tupledArg.Item1;
				bool isMultiLine = tupledArg.Item2;
				TokenStreamItem tokenStreamItem = item;
				switch (tokenStreamItem.Tag)
				{
				// The default branch stands for the token case and casts the item to TokenItem, so
				// the item's tag must be TokenItem here.
				default:
				{
					TokenStreamItem.TokenItem tokenItem = (TokenStreamItem.TokenItem)tokenStreamItem;
					Microsoft.CodeAnalysis.SyntaxToken token = tokenItem.item;
					// Whether a single token spans lines, such as a verbatim string, comes from
					// the shared syntax token stream, not from the token itself.
					ITokenContentInfo contentInfo = this.@this.context.syntaxTokenStream.GetTokenContentInfo(token);
					Microsoft.CodeAnalysis.SyntaxToken resultToken = token;
					bool resultMultiLine;
					if (isMultiLine)
					{
						resultMultiLine = true;
					}
					else
					{
						resultMultiLine = contentInfo.IsMultiLine;
					}
					return new Tuple<Microsoft.CodeAnalysis.SyntaxToken, bool>(resultToken, resultMultiLine);
				}
				// A trivia gap holds no token, so the last token carries over and only its line
				// breaks can set the flag.
				case TokenStreamItem.Tags.TriviaItem:
				{
					TokenStreamItem.TriviaItem triviaItem = (TokenStreamItem.TriviaItem)tokenStreamItem;
					TriviaData triviaData = triviaItem.item;
					return new Tuple<Microsoft.CodeAnalysis.SyntaxToken, bool>(lastToken, isMultiLine || triviaData.tokenStream.GetTriviaInfo(triviaData.triviaInfoIdx).ContainsLineBreaks);
				}
				// A nested stream moves the last token on to that stream's last token and adds the
				// stream's own multi-line result.
				case TokenStreamItem.Tags.StreamItem:
				{
					TokenStreamItem.StreamItem streamItem = (TokenStreamItem.StreamItem)tokenStreamItem;
					TokenStream stream = streamItem.item;
					return new Tuple<Microsoft.CodeAnalysis.SyntaxToken, bool>(stream.GetLastToken(), isMultiLine || stream.IsMultiLine());
				}
				// Handled gaps are measured the same way as unhandled ones.
				case TokenStreamItem.Tags.HandledTriviaItem:
				{
					TokenStreamItem.HandledTriviaItem handledTriviaItem = (TokenStreamItem.HandledTriviaItem)tokenStreamItem;
					TriviaData triviaData = handledTriviaItem.item;
					return new Tuple<Microsoft.CodeAnalysis.SyntaxToken, bool>(lastToken, isMultiLine || triviaData.tokenStream.GetTriviaInfo(triviaData.triviaInfoIdx).ContainsLineBreaks);
				}
				}
			}
		}

		/// <summary>
		/// Maps one stream item to the trivia gaps it holds, so that a collect over a list of items
		/// yields every gap in order.
		/// </summary>
		[Serializable]
		internal sealed class TriviaCollector : FSharpFunc<TokenStreamItem, FSharpList<TriviaData>>
		{
			[DebuggerNonUserCode]
			internal TriviaCollector()
			{
			}

			public override FSharpList<TriviaData> Invoke(TokenStreamItem streamItemArg)
			{
				TokenStreamItem tokenStreamItem = streamItemArg;
				switch (tokenStreamItem.Tag)
				{
				// Plain tokens hold no gap and add nothing.
				default:
					return FSharpList<TriviaData>.Empty;
				case TokenStreamItem.Tags.TriviaItem:
				{
					TriviaData item = ((TokenStreamItem.TriviaItem)tokenStreamItem).item;
					return FSharpList<TriviaData>.Cons(item, FSharpList<TriviaData>.Empty);
				}
				case TokenStreamItem.Tags.HandledTriviaItem:
				{
					TriviaData item = ((TokenStreamItem.HandledTriviaItem)tokenStreamItem).item;
					return FSharpList<TriviaData>.Cons(item, FSharpList<TriviaData>.Empty);
				}
				// Nested streams give back all of their gaps, through GetAllTriviaData.
				case TokenStreamItem.Tags.StreamItem:
				{
					TokenStreamItem.StreamItem streamItem = (TokenStreamItem.StreamItem)tokenStreamItem;
					return streamItem.item.GetAllTriviaData();
				}
				}
			}
		}

		/// <summary>
		/// Takes the first token of any item kind from the item itself; the option is None when the
		/// item has no token.
		/// </summary>
		[Serializable]
		internal sealed class FirstTokenSelector : FSharpFunc<TokenStreamItem, FSharpOption<Microsoft.CodeAnalysis.SyntaxToken>>
		{
			[DebuggerNonUserCode]
			internal FirstTokenSelector()
			{
			}

			public override FSharpOption<Microsoft.CodeAnalysis.SyntaxToken> Invoke(TokenStreamItem item)
			{
				return item.GetFirstToken();
			}
		}

		/// <summary>
		/// A fold step that appends the full text of each item, trivia included, to the string
		/// built so far; start it from an empty accumulator to get the text of the whole list.
		/// </summary>
		[Serializable]
		internal sealed class FullStringAccumulator : OptimizedClosures.FSharpFunc<string, TokenStreamItem, string>
		{
			public TokenStream @this;
			internal FullStringAccumulator(TokenStream @this)
			{
			    this.@this = @this;
			}

			public override string Invoke(string acc, TokenStreamItem elem)
			{
				return acc + this.@this.toFullString(elem);
			}
		}

		/// <summary>
		/// Maps a token to the column it now sits at in the shared syntax token stream.
		/// </summary>
		[Serializable]
		internal sealed class ColumnSelector : FSharpFunc<Microsoft.CodeAnalysis.SyntaxToken, int>
		{
			public FormattingContext context;

			[DebuggerNonUserCode]
			internal ColumnSelector(FormattingContext context)
			{
				this.context = context;
			}

			public override int Invoke(Microsoft.CodeAnalysis.SyntaxToken token)
			{
				return context.syntaxTokenStream.GetCurrentColumn(token);
			}
		}

		/// <summary>
		/// A curried (node, value) predicate that asks the captured stream whether it is long or
		/// multi-line, checked against the captured parent stream and the node-to-stream map.
		/// </summary>
		[Serializable]
		internal sealed class LongOrMultiLineCheck : OptimizedClosures.FSharpFunc<Microsoft.CodeAnalysis.SyntaxNode, int, bool>
		{
			public TokenStream @this;

			public TokenStream parentStream;

			public Dictionary<Microsoft.CodeAnalysis.SyntaxNode, TokenStream> streams;
			internal LongOrMultiLineCheck(TokenStream @this, TokenStream parentStream, Dictionary<Microsoft.CodeAnalysis.SyntaxNode, TokenStream> streams)
			{
			    this.@this = @this;
			    this.parentStream = parentStream;
			    this.streams = streams;
			}

			public override bool Invoke(Microsoft.CodeAnalysis.SyntaxNode node, int value)
			{
				return this.@this.IsLongOrMultiLine(parentStream, streams, node, value);
			}
		}

		/// <summary>
		/// A map step that gives unhandled trivia gaps a length predicate tied to the parent
		/// stream; tokens, handled gaps and nested streams pass through untouched.
		/// </summary>
		[Serializable]
		internal sealed class TriviaLongPredicateUpdater : FSharpFunc<TokenStreamItem, TokenStreamItem>
		{
			public TokenStream @this;

			public FormattingContext context;

			public TokenStream parentStream;

			public Dictionary<Microsoft.CodeAnalysis.SyntaxNode, TokenStream> streams;
			internal TriviaLongPredicateUpdater(TokenStream @this, FormattingContext context, TokenStream parentStream, Dictionary<Microsoft.CodeAnalysis.SyntaxNode, TokenStream> streams)
			{
			    this.@this = @this;
			    this.context = context;
			    this.parentStream = parentStream;
			    this.streams = streams;
			}

			public override TokenStreamItem Invoke(TokenStreamItem item)
			{
				if (item.Tag == TokenStreamItem.Tags.TriviaItem)
				{
					TokenStreamItem.TriviaItem triviaItem = (TokenStreamItem.TriviaItem)item;
					TriviaData data = triviaItem.item;
					FSharpFunc<Microsoft.CodeAnalysis.SyntaxNode, FSharpFunc<int, bool>> fSharpFunc = new TriviaFormatter.LongOrMultiLineCheck(this.@this, parentStream, streams);
					// A new TriviaData is built from the same token pair, not changed in place;
					// the item stays a TriviaItem, so it is still unhandled.
					return TokenStreamItem.NewTriviaItem(new TriviaData(context, data.token1, data.token2, fSharpFunc, false));
				}
				return item;
			}
		}

		/// <summary>
		/// A predicate that ignores both its arguments and reads isLong from the captured
		/// TriviaData on each call.
		/// </summary>
		[Serializable]
		internal sealed class IsLongPredicate : OptimizedClosures.FSharpFunc<Microsoft.CodeAnalysis.SyntaxNode, int, bool>
		{
			public TriviaData data;

			[DebuggerNonUserCode]
			internal IsLongPredicate(TriviaData data)
			{
				this.data = data;
			}

			public override bool Invoke(Microsoft.CodeAnalysis.SyntaxNode node, int value)
			{
				return data.isLong;
			}
		}

		/// <summary>
		/// Does the same as LongOrMultiLineCheck; ItemChildrenUpdater uses this one for gaps it
		/// marks as handled.
		/// </summary>
		[Serializable]
		internal sealed class LongOrMultiLinePredicate : OptimizedClosures.FSharpFunc<Microsoft.CodeAnalysis.SyntaxNode, int, bool>
		{
			public TokenStream @this;

			public TokenStream parentStream;

			public Dictionary<Microsoft.CodeAnalysis.SyntaxNode, TokenStream> streams;
			internal LongOrMultiLinePredicate(TokenStream @this, TokenStream parentStream, Dictionary<Microsoft.CodeAnalysis.SyntaxNode, TokenStream> streams)
			{
			    this.@this = @this;
			    this.parentStream = parentStream;
			    this.streams = streams;
			}

			public override bool Invoke(Microsoft.CodeAnalysis.SyntaxNode node, int value)
			{
				return this.@this.IsLongOrMultiLine(parentStream, streams, node, value);
			}
		}

		/// <summary>
		/// A map step that walks the items of one stream and marks gaps as handled, recursing into
		/// nested streams that are not yet handled.
		/// </summary>
		[Serializable]
		internal sealed class ItemChildrenUpdater : FSharpFunc<TokenStreamItem, TokenStreamItem>
		{
			public TokenStream @this;

			public FormattingContext context;

			public TokenStream parentStream;

			public Dictionary<Microsoft.CodeAnalysis.SyntaxNode, TokenStream> streams;
			internal ItemChildrenUpdater(TokenStream @this, FormattingContext context, TokenStream parentStream, Dictionary<Microsoft.CodeAnalysis.SyntaxNode, TokenStream> streams)
			{
			    this.@this = @this;
			    this.context = context;
			    this.parentStream = parentStream;
			    this.streams = streams;
			}

			public override TokenStreamItem Invoke(TokenStreamItem item)
			{
				TokenStreamItem tokenStreamItem = item;
				switch (tokenStreamItem.Tag)
				{
				case TokenStreamItem.Tags.HandledTriviaItem:
				{
					TriviaData data = ((TokenStreamItem.HandledTriviaItem)item).item;
					// Trivia that is already handled keeps its stored isLong result through
					// IsLongPredicate instead of being measured again against the parent stream;
					// a gap that waits for a length, measured before the lines around it changed
					// (a short accessor after another on a long line), is measured anew.
					return TokenStreamItem.NewHandledTriviaItem(new TriviaData(context, data.token1, data.token2, data.waitsForLength ? (FSharpFunc<Microsoft.CodeAnalysis.SyntaxNode, FSharpFunc<int, bool>>)new TriviaFormatter.RelaidLongPredicate(context) : new TriviaFormatter.IsLongPredicate(data), false));
				}
				// An unhandled gap becomes handled, with a predicate that checks the parent stream
				// for length or line breaks.
				case TokenStreamItem.Tags.TriviaItem:
				{
					TriviaData data = ((TokenStreamItem.TriviaItem)item).item;
					FSharpFunc<Microsoft.CodeAnalysis.SyntaxNode, FSharpFunc<int, bool>> fSharpFunc = new TriviaFormatter.LongOrMultiLinePredicate(this.@this, parentStream, streams);
					return TokenStreamItem.NewHandledTriviaItem(new TriviaData(context, data.token1, data.token2, fSharpFunc, false));
				}
				// Only a stream that is not yet handled is rebuilt from its updated children, with
				// the same context, parent and map passed down; a handled stream drops out of the
				// switch and is returned as it is.
				case TokenStreamItem.Tags.StreamItem:
				{
					TokenStreamItem.StreamItem streamItem = (TokenStreamItem.StreamItem)item;
					TokenStream tokenStream = streamItem.item;
					if (!tokenStream.handled)
					{
						tokenStream = streamItem.item;
						FSharpList<TokenStreamItem> items = tokenStream.UpdateChildren(context, parentStream, streams);
						return TokenStreamItem.NewStreamItem(new TokenStream(context, items));
					}
					break;
				}
				}
				// Plain tokens and handled nested streams reach this point unchanged.
				return item;
			}
		}

		/// <summary>
		/// Adapts RecursiveVisitor.Visit to an F# function so it can be passed to an iteration over
		/// nodes; the Unit result is null, which is how F# represents unit.
		/// </summary>
		[Serializable]
		internal sealed class VisitorAction : FSharpFunc<Microsoft.CodeAnalysis.SyntaxNode, Unit>
		{
			public RecursiveVisitor @this;

			public override Unit Invoke(Microsoft.CodeAnalysis.SyntaxNode node)
			{
				this.@this.Visit(node);
				return null;
			}
		}

		/// <summary>
		/// Tests at run time whether a node is of type T, so a generic filter over nodes can pick
		/// one syntax type.
		/// </summary>
		[Serializable]
		internal sealed class TypeTestPredicate<T> : FSharpFunc<Microsoft.CodeAnalysis.SyntaxNode, bool> where T : Microsoft.CodeAnalysis.SyntaxNode
		{
			[DebuggerNonUserCode]
			internal TypeTestPredicate()
			{
			}

			public override bool Invoke(Microsoft.CodeAnalysis.SyntaxNode x)
			{
				return LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<T>(x);
			}
		}

		/// <summary>
		/// Reads the cascade indent set in a token's options, or 0 when no options are stored for
		/// that token.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.Closure)]
		[Serializable]
		internal sealed class IndentLevelGetter
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public IndentLevelVisitor @this;
			internal IndentLevelGetter(IndentLevelVisitor @this)
			{
			    this.@this = @this;
			}

			internal int Invoke(Microsoft.CodeAnalysis.SyntaxToken token)
			{
				FSharpOption<TokenOptions> options = @this.context.GetTokenOptions.Invoke(token);
				// A None F# option is null, so this check tells whether the token has options.
				if (options != null)
				{
					return options.Value.cascadeIndent;
				}
				return 0;
			}
		}

		/// <summary>
		/// Raises a child node's indent to at least the parent node's indent plus delta, and never
		/// lowers it.
		/// </summary>
		[Serializable]
		internal sealed class IndentAdjuster : FSharpFunc<Microsoft.CodeAnalysis.SyntaxNode, Unit>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public IndentLevelVisitor @this;

			public Microsoft.CodeAnalysis.SyntaxNode node;

			public int delta;
			internal IndentAdjuster(IndentLevelVisitor @this, Microsoft.CodeAnalysis.SyntaxNode node, int delta)
			{
			    this.@this = @this;
			    this.node = node;
			    this.delta = delta;
			}

			public override Unit Invoke(Microsoft.CodeAnalysis.SyntaxNode child)
			{
				// For example, parent indent 2 and delta 1 give a target of 3: a child at 1 is set
				// to 3, while a child at 3 or 4 is left alone.
				int targetIndent = this.@this.getIndent.Invoke(node) + delta;
				int childIndent = this.@this.getIndent.Invoke(child);
				if (targetIndent > childIndent)
				{
					// setIndent is curried: the indent level first, then the node it applies to.
					return FSharpFunc<int, Microsoft.CodeAnalysis.SyntaxNode>.InvokeFast<Unit>(this.@this.setIndent, targetIndent, child);
				}
				return null;
			}
		}

		/// <summary>
		/// A fold step over token indexes that turns the shared syntax token stream into stream
		/// items, each token paired with the gap that follows it.
		/// </summary>
		[Serializable]
		internal sealed class TokenStreamFolder : OptimizedClosures.FSharpFunc<FSharpList<TokenStreamItem>, int, FSharpList<TokenStreamItem>>
		{
			public FormatterVisitor @this;

			public ISyntaxTokenStream tokenStream;
			internal TokenStreamFolder(FormatterVisitor @this, ISyntaxTokenStream tokenStream)
			{
			    this.@this = @this;
			    this.tokenStream = tokenStream;
			}

			public override FSharpList<TokenStreamItem> Invoke(FSharpList<TokenStreamItem> state, int idx)
			{
				Microsoft.CodeAnalysis.SyntaxToken token = tokenStream.GetToken(idx);
				Microsoft.CodeAnalysis.SyntaxToken nextToken = tokenStream.GetToken(idx + 1);
				// The gap's trivia are this token's trailing trivia followed by the next token's
				// leading trivia; the token at idx + 1 is always read as the gap's right edge.
				FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> trivias = SeqModule.ToList<Microsoft.CodeAnalysis.SyntaxTrivia>(SeqModule.Append<Microsoft.CodeAnalysis.SyntaxTrivia>(token.TrailingTrivia, nextToken.LeadingTrivia));
				TriviaData triviaData = new TriviaData(@this.context.syntaxTokenStream, token, nextToken, false, false, trivias);
				// Items are pushed onto the front, so the list comes out backwards: from an empty
				// state, index 0 gives [gap 0-1; token 0], and index 1 then gives [gap 1-2; token
				// 1; gap 0-1; token 0].
				return FSharpList<TokenStreamItem>.Cons(TokenStreamItem.NewHandledTriviaItem(triviaData), FSharpList<TokenStreamItem>.Cons(TokenStreamItem.NewTokenItem(token), state));
			}
		}

		/// <summary>
		/// True for any StatementSyntax, which in Roslyn includes BlockSyntax; false for
		/// expressions, declarations that are not statements, and null.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.Closure)]
		[Serializable]
		internal sealed class IsBlockOrBody
		{
			internal bool Invoke(Microsoft.CodeAnalysis.SyntaxNode n)
			{
				object x = n;
				return x is StatementSyntax;
			}
		}

		/// <summary>
		/// Uses the same test as IsBlockOrBody: any StatementSyntax, blocks included.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.Closure)]
		[Serializable]
		internal sealed class IsStatementFunc
		{
			internal bool Invoke(Microsoft.CodeAnalysis.SyntaxNode n)
			{
				object x = n;
				return x is StatementSyntax;
			}
		}

		/// <summary>
		/// Pairs each UserTrivia with the one token it captured, giving the (UserTrivia, token)
		/// tuples held by KeepTriviaClosure.users0.
		/// </summary>
		[Serializable]
		internal sealed class UserTriviaTokenPairer : FSharpFunc<UserTrivia, Tuple<UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public Microsoft.CodeAnalysis.SyntaxToken token;

			[DebuggerNonUserCode]
			internal UserTriviaTokenPairer(Microsoft.CodeAnalysis.SyntaxToken token)
			{
				this.token = token;
			}

			public override Tuple<UserTrivia, Microsoft.CodeAnalysis.SyntaxToken> Invoke(UserTrivia i)
			{
				return new Tuple<UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>(i, token);
			}
		}

		/// <summary>
		/// Returns true only for #region and #endregion directive trivia; every other kind,
		/// whitespace included, gives false.
		/// </summary>
		[Serializable]
		internal sealed class IsWhitespaceTriviaKind : FSharpFunc<Microsoft.CodeAnalysis.SyntaxTrivia, bool>
		{
			[DebuggerNonUserCode]
			internal IsWhitespaceTriviaKind()
			{
			}

			public override bool Invoke(Microsoft.CodeAnalysis.SyntaxTrivia trivia)
			{
				switch (trivia.Kind())
				{
				case SyntaxKind.RegionDirectiveTrivia:
				case SyntaxKind.EndRegionDirectiveTrivia:
					return true;
				default:
					return false;
				}
			}
		}

		/// <summary>
		/// Every call returns the same end-of-line trivia marked with regionLineAnnotation,
		/// whatever the index; the mark lets later passes find these line breaks again.
		/// </summary>
		[Serializable]
		internal sealed class RegionLineTriviaFactory : FSharpFunc<int, Microsoft.CodeAnalysis.SyntaxTrivia>
		{
			[DebuggerNonUserCode]
			internal RegionLineTriviaFactory()
			{
			}

			public override Microsoft.CodeAnalysis.SyntaxTrivia Invoke(int index)
			{
				Microsoft.CodeAnalysis.SyntaxTrivia item = SyntaxUtils.endOfLine;
				// Roslyn trivia cannot be changed, so WithAdditionalAnnotations returns a new
				// annotated copy and leaves the shared endOfLine as it was.
				return item.WithAdditionalAnnotations(FormattingTrivia.regionLineAnnotation);
			}
		}

		/// <summary>
		/// A fold step that ORs predicates over one captured trivia; once the state is true, no
		/// later predicate is called.
		/// </summary>
		[Serializable]
		internal sealed class TriviaPredicateFold<T> : OptimizedClosures.FSharpFunc<bool, FSharpFunc<T, bool>, bool>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public T trivia;

			[DebuggerNonUserCode]
			internal TriviaPredicateFold(T trivia)
			{
				this.trivia = trivia;
			}

			public override bool Invoke(bool state, FSharpFunc<T, bool> func)
			{
				if (state)
				{
					return true;
				}
				return func.Invoke(trivia);
			}
		}

		/// <summary>
		/// True if any predicate in the list holds for the captured value, and false for an empty
		/// list. For example, [comment test; region test] on a #region trivia goes false, then
		/// false, then true.
		/// </summary>
		[Serializable]
		internal sealed class TriviaPredicateAny<T> : FSharpFunc<FSharpList<FSharpFunc<T, bool>>, bool>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public T trivia;

			[DebuggerNonUserCode]
			internal TriviaPredicateAny(T trivia)
			{
				this.trivia = trivia;
			}

			public override bool Invoke(FSharpList<FSharpFunc<T, bool>> funcs)
			{
				return ListModule.Fold<FSharpFunc<T, bool>, bool>(new TriviaFormatter.TriviaPredicateFold<T>(trivia), false, funcs);
			}
		}

		/// <summary>
		/// Returns true for single-line and multi-line comments and for both kinds of documentation
		/// comment; it returns false for preprocessor directives.
		/// </summary>
		[Serializable]
		internal sealed class IsCommentOrDirectiveTrivia : FSharpFunc<Microsoft.CodeAnalysis.SyntaxTrivia, bool>
		{
			[DebuggerNonUserCode]
			internal IsCommentOrDirectiveTrivia()
			{
			}

			public override bool Invoke(Microsoft.CodeAnalysis.SyntaxTrivia t)
			{
				if (SyntaxKind.SingleLineCommentTrivia == t.Kind() || SyntaxKind.MultiLineCommentTrivia == t.Kind())
				{
					return true;
				}
				if (SyntaxKind.SingleLineDocumentationCommentTrivia == t.Kind())
				{
					return true;
				}
				return SyntaxKind.MultiLineDocumentationCommentTrivia == t.Kind();
			}
		}

		[Serializable]
		internal sealed class IsRegionOrPragmaTrivia : FSharpFunc<Microsoft.CodeAnalysis.SyntaxTrivia, bool>
		{
			[DebuggerNonUserCode]
			internal IsRegionOrPragmaTrivia()
			{
			}

			public override bool Invoke(Microsoft.CodeAnalysis.SyntaxTrivia trivia)
			{
				switch (trivia.Kind())
				{
				case SyntaxKind.IfDirectiveTrivia:
				case SyntaxKind.ElifDirectiveTrivia:
				case SyntaxKind.ElseDirectiveTrivia:
				case SyntaxKind.EndIfDirectiveTrivia:
				case SyntaxKind.RegionDirectiveTrivia:
				case SyntaxKind.EndRegionDirectiveTrivia:
				case SyntaxKind.ErrorDirectiveTrivia:
				case SyntaxKind.WarningDirectiveTrivia:
				case SyntaxKind.LineDirectiveTrivia:
				case SyntaxKind.PragmaWarningDirectiveTrivia:
				case SyntaxKind.PragmaChecksumDirectiveTrivia:
					return true;
				default:
					return false;
				}
			}
		}

		/// <summary>
		/// True only for disabled text, the source inside a conditional branch that is not
		/// compiled.
		/// </summary>
		[Serializable]
		internal sealed class IsSpecificTriviaKind : FSharpFunc<Microsoft.CodeAnalysis.SyntaxTrivia, bool>
		{
			[DebuggerNonUserCode]
			internal IsSpecificTriviaKind()
			{
			}

			public override bool Invoke(Microsoft.CodeAnalysis.SyntaxTrivia t)
			{
				return SyntaxKind.DisabledTextTrivia == t.Kind();
			}
		}

		[Serializable]
		internal sealed partial class KeepMatchingTrivia : FSharpFunc<Microsoft.CodeAnalysis.SyntaxTrivia, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>
		{
			[DebuggerNonUserCode]
			internal KeepMatchingTrivia()
			{
			}
		}
	}
}
