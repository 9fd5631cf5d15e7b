/*
 * Helpers for a trivia formatter over Roslyn C# syntax, built on F# lists, options and function
 * objects. The main path merges the trivia lists of two neighbouring tokens: MergeTriviaLists
 * walks both lists at once and hands most choices to four small helpers, which cons the kept
 * trivia and its owning token onto an accumulator and call back into MergeTriviaLists. A second
 * group picks a separator count between region directives, other directives and comments, and
 * returns an F# option where null means no rule applies. The rest build a starting walker state
 * and move a trivia-kind state forward while folding trivia into a tagged result list. The class
 * holds no fields, so accumulators travel as parameters and return values.
 */
namespace TriviaFormatting {
	using System;
	using System.Linq;
	using Microsoft.CodeAnalysis.CSharp;
	using Microsoft.FSharp.Core;

	static partial class TriviaFormatter {
		/// <summary>
		/// Walks from node outward through its parents and returns the first node that
		/// NodeSelectorFirst accepts, wrapped in Some. The true argument lets the walk continue
		/// from structured trivia into the node that holds it.
		/// </summary>
		internal static FSharpOption<Microsoft.CodeAnalysis.SyntaxNode> FindNearestAncestorOrSelf(Microsoft.CodeAnalysis.SyntaxNode node) => FSharpOption<Microsoft.CodeAnalysis.SyntaxNode>.Some((from cont in node.AncestorsAndSelf(true) select cont).FirstOrDefault<Microsoft.CodeAnalysis.SyntaxNode>(new NodeSelectorFirst().Invoke));
		/// <summary>
		/// Same walk as FindNearestAncestorOrSelf, but NodeSelectorSecond chooses the match.
		/// </summary>
		internal static FSharpOption<Microsoft.CodeAnalysis.SyntaxNode> FindNearestAncestorOrSelfAlt(Microsoft.CodeAnalysis.SyntaxNode node) => FSharpOption<Microsoft.CodeAnalysis.SyntaxNode>.Some((from cont in node.AncestorsAndSelf(true) select cont).FirstOrDefault<Microsoft.CodeAnalysis.SyntaxNode>(new NodeSelectorSecond().Invoke));
		/// <summary>
		/// Keeps h1, the head of the first token's list, paired with token1, and drops the heads of
		/// both lists, because r1 and r2 are the tails left after taking the heads. r2 comes before
		/// r1 here, but MergeTriviaLists receives them in r1, r2 order. The unit argument carries
		/// no data.
		/// </summary>
		internal static Microsoft.FSharp.Collections.FSharpList<Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>> MergeWithLeftTrivia(Microsoft.CodeAnalysis.SyntaxToken token1, Microsoft.CodeAnalysis.SyntaxToken token2, Microsoft.FSharp.Collections.FSharpList<Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>> state, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia> r2, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia> r1, DevExpress.SolriNex.Formatting.Core.UserTrivia h1, Microsoft.FSharp.Core.Unit unitVar0) => MergeTriviaLists(token1, token2, r1, r2, Microsoft.FSharp.Collections.FSharpList<Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>>.Cons(new Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>(h1, token1), state));
		/// <summary>
		/// Mirror of MergeWithLeftTrivia: keeps h2 with token2 and still drops both heads, so the
		/// first token's head trivia is discarded in favour of the second one.
		/// </summary>
		internal static Microsoft.FSharp.Collections.FSharpList<Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>> MergeWithRightTrivia(Microsoft.CodeAnalysis.SyntaxToken token1, Microsoft.CodeAnalysis.SyntaxToken token2, Microsoft.FSharp.Collections.FSharpList<Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>> state, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia> r2, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia> r1, DevExpress.SolriNex.Formatting.Core.UserTrivia h2, Microsoft.FSharp.Core.Unit unitVar0) => MergeTriviaLists(token1, token2, r1, r2, Microsoft.FSharp.Collections.FSharpList<Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>>.Cons(new Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>(h2, token2), state));
		/// <summary>
		/// Keeps h1 with token1 and consumes only the first list's head. tl2 is passed whole, so
		/// the second head is compared again on the next step.
		/// </summary>
		internal static Microsoft.FSharp.Collections.FSharpList<Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>> MergeLeftRemainder(Microsoft.CodeAnalysis.SyntaxToken token1, Microsoft.CodeAnalysis.SyntaxToken token2, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia> tl2, Microsoft.FSharp.Collections.FSharpList<Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>> state, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia> r1, DevExpress.SolriNex.Formatting.Core.UserTrivia h1, Microsoft.FSharp.Core.Unit unitVar0) => MergeTriviaLists(token1, token2, r1, tl2, Microsoft.FSharp.Collections.FSharpList<Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>>.Cons(new Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>(h1, token1), state));
		/// <summary>
		/// Keeps h2 with token2 and consumes only the second list's head. tl1 is passed whole, so
		/// the first head, an Indent at the one call site, waits for the next comparison.
		/// </summary>
		internal static Microsoft.FSharp.Collections.FSharpList<Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>> MergeRightRemainder(Microsoft.CodeAnalysis.SyntaxToken token1, Microsoft.CodeAnalysis.SyntaxToken token2, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia> tl1, Microsoft.FSharp.Collections.FSharpList<Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>> state, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia> r2, DevExpress.SolriNex.Formatting.Core.UserTrivia h2, Microsoft.FSharp.Core.Unit unitVar0) => MergeTriviaLists(token1, token2, tl1, r2, Microsoft.FSharp.Collections.FSharpList<Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>>.Cons(new Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>(h2, token2), state));
		/// <summary>
		/// Merges the trivia owned by token1 (tl1) with the trivia owned by token2 (tl2) into
		/// (trivia, owner token) pairs. Each call consumes at least one head, so the recursion ends
		/// when both lists are empty. Each choice is consed onto state, so the result is in reverse
		/// order. Example: token1 `{`, token2 `}`, tl1 = [EndOfLine; Indent], tl2 = [Whitespace;
		/// Indent] with unequal indents. Step one keeps EndOfLine for token1 and drops Whitespace;
		/// step two keeps token2's Indent. The result is [(Indent, token2); (EndOfLine, token1)].
		/// </summary>
		internal static Microsoft.FSharp.Collections.FSharpList<Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>> MergeTriviaLists(Microsoft.CodeAnalysis.SyntaxToken token1, Microsoft.CodeAnalysis.SyntaxToken token2, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia> tl1, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia> tl2, Microsoft.FSharp.Collections.FSharpList<Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>> state) {
			// An F# list is empty when TailOrNull is null, so this tests whether tl1 still has a
			// head.
			if (tl1.TailOrNull != null) {
				var list1 = tl1;
				// An ExistTrivia left on the first side with nothing opposite is dropped, not
				// kept.
				if (tl2.TailOrNull == null && list1.HeadOrDefault.Tag == DevExpress.SolriNex.Formatting.Core.UserTrivia.Tags.ExistTrivia) {
					tl1 = list1.TailOrNull;
					return MergeTriviaLists(token1, token2, tl1, tl2, state);
				};
			};
			// Same dropping rule for a leftover ExistTrivia on the second side.
			if (tl1.TailOrNull == null && tl2.TailOrNull != null) {
				var list2 = tl2;
				if (list2.HeadOrDefault.Tag == DevExpress.SolriNex.Formatting.Core.UserTrivia.Tags.ExistTrivia) {
					tl2 = list2.TailOrNull;
					return MergeTriviaLists(token1, token2, tl1, tl2, state);
				};
			};
			if (tl1.TailOrNull != null) {
				var list1 = tl1;
				if (tl2.TailOrNull != null) {
					var list2 = tl2;
					var rest2 = list2.TailOrNull;
					var rest1 = list1.TailOrNull;
					var head2 = list2.HeadOrDefault;
					var head1 = list1.HeadOrDefault;
					// The checks on head2 run before the equality and head1 checks, so when both
					// heads are ExistTrivia the first one is kept. A Whitespace on the second side
					// yields to an EndOfLine on the first side.
					switch (head2.Tag) {
						case DevExpress.SolriNex.Formatting.Core.UserTrivia.Tags.Whitespace:
							if (head1.Tag == DevExpress.SolriNex.Formatting.Core.UserTrivia.Tags.EndOfLine) {
								return MergeWithLeftTrivia(token1, token2, state, rest2, rest1, head1, null);
							};
							break;
						case DevExpress.SolriNex.Formatting.Core.UserTrivia.Tags.ExistTrivia:
							return MergeWithLeftTrivia(token1, token2, state, rest2, rest1, head1, null);
					};
					// Identical heads are written once, under token1.
					if (head1.Equals(head2, LanguagePrimitives.GenericEqualityComparer)) {
						return MergeWithLeftTrivia(token1, token2, state, rest2, rest1, head1, null);
					};
					// An ExistTrivia on the first side yields to any second head. A Whitespace on
					// the first side yields to an EndOfLine on the second side.
					switch (head1.Tag) {
						case DevExpress.SolriNex.Formatting.Core.UserTrivia.Tags.Whitespace:
							if (head2.Tag == DevExpress.SolriNex.Formatting.Core.UserTrivia.Tags.EndOfLine) {
								return MergeWithRightTrivia(token1, token2, state, rest2, rest1, head2, null);
							};
							break;
						case DevExpress.SolriNex.Formatting.Core.UserTrivia.Tags.Indent:
							// Between `{` or `,` and `}`, two Indents that are not equal resolve
							// to the closing brace's own indent.
							if (head2.Tag == DevExpress.SolriNex.Formatting.Core.UserTrivia.Tags.Indent && Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(token2) == SyntaxKind.CloseBraceToken && (Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(token1) == SyntaxKind.OpenBraceToken || Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(token1) == SyntaxKind.CommaToken)) {
								return MergeWithRightTrivia(token1, token2, state, rest2, rest1, head2, null);
							};
							break;
						case DevExpress.SolriNex.Formatting.Core.UserTrivia.Tags.ExistTrivia:
							return MergeWithRightTrivia(token1, token2, state, rest2, rest1, head2, null);
					};
					// A first-side Indent meeting a second-side EndOfLine: the line break is
					// chosen now, and the indent stays for the next round.
					if (head1.Tag == DevExpress.SolriNex.Formatting.Core.UserTrivia.Tags.Indent && head2.Tag == DevExpress.SolriNex.Formatting.Core.UserTrivia.Tags.EndOfLine) {
						return MergeRightRemainder(token1, token2, tl1, state, rest2, head2, null);
					};
					// Any other pair keeps the first head and leaves the second head for the next
					// comparison.
					return MergeLeftRemainder(token1, token2, tl2, state, rest1, head1, null);
				};
				// The second list is empty, so the remaining first-side trivia is copied one item
				// at a time under token1.
				var tail1 = list1.TailOrNull;
				var first1 = list1.HeadOrDefault;
				tl1 = tail1;
				state = Microsoft.FSharp.Collections.FSharpList<Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>>.Cons(new Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>(first1, token1), state);
				return MergeTriviaLists(token1, token2, tl1, tl2, state);
			};
			// The first list is empty, so the remaining second-side trivia is copied under token2.
			// ExistTrivia heads here were already skipped by the check above.
			if (tl2.TailOrNull != null) {
				var list2 = tl2;
				var tail2 = list2.TailOrNull;
				var first2 = list2.HeadOrDefault;
				tl2 = tail2;
				state = Microsoft.FSharp.Collections.FSharpList<Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>>.Cons(new Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, Microsoft.CodeAnalysis.SyntaxToken>(first2, token2), state);
				return MergeTriviaLists(token1, token2, tl1, tl2, state);
			};
			// Both lists are empty, so state is the finished result, still in reverse order.
			return state;
		}
		/// <summary>
		/// Maps each integer of the inclusive F# range 0..count through RegionLineEndOfLine. For
		/// example, count 2 gives three trivia, and a negative count gives an empty list.
		/// </summary>
		internal static Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> CreateTriviaList(int count) => Microsoft.FSharp.Collections.ListModule.Map<int, Microsoft.CodeAnalysis.SyntaxTrivia>(new RegionLineEndOfLine(), Microsoft.FSharp.Collections.SeqModule.ToList(Microsoft.FSharp.Core.Operators.CreateSequence(Microsoft.FSharp.Core.Operators.OperatorIntrinsics.RangeInt32(0, 1, count))));
		/// <summary>
		/// Wraps one trivia value in an AnyPredicateMatcher, a function from a list of predicates
		/// to bool. ResolveSeparatorCount calls it with two-element predicate lists.
		/// </summary>
		internal static Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpFunc<T, bool>>, bool> CreateTriviaMatcher<T>(T trivia) => new AnyPredicateMatcher<T>(trivia);
		/// <summary>
		/// Starting tuple for a directive walk: state Start, the caller's collected and removedEols
		/// values passed through as given, and an inner triple of an empty list, None (null) and
		/// another empty list.
		/// </summary>
		internal static Tuple<DevExpress.SolriNex.Formatting.Core.FormattingTrivia.DirectiveWalkerState, TCollected, TRemovedEols, Tuple<Microsoft.FSharp.Collections.FSharpList<TItem>, Microsoft.FSharp.Core.FSharpOption<TOption>, Microsoft.FSharp.Collections.FSharpList<TRest>>> CreateInitialWalkerState<TCollected, TRemovedEols, TItem, TOption, TRest>(TCollected collected, TRemovedEols removedEols) => new Tuple<DevExpress.SolriNex.Formatting.Core.FormattingTrivia.DirectiveWalkerState, TCollected, TRemovedEols, Tuple<Microsoft.FSharp.Collections.FSharpList<TItem>, Microsoft.FSharp.Core.FSharpOption<TOption>, Microsoft.FSharp.Collections.FSharpList<TRest>>>(DevExpress.SolriNex.Formatting.Core.FormattingTrivia.DirectiveWalkerState.Start, collected, removedEols, new Tuple<Microsoft.FSharp.Collections.FSharpList<TItem>, Microsoft.FSharp.Core.FSharpOption<TOption>, Microsoft.FSharp.Collections.FSharpList<TRest>>(Microsoft.FSharp.Collections.FSharpList<TItem>.Empty, null, Microsoft.FSharp.Collections.FSharpList<TRest>.Empty));
		/// <summary>
		/// Builds a RegionCountSelector over the two counts. The returned function maps an optional
		/// trivia to an optional value of type T.
		/// </summary>
		internal static Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Microsoft.CodeAnalysis.SyntaxTrivia>, Microsoft.FSharp.Core.FSharpOption<T>> CreateRegionCounter<T>(T regionCount, T endRegionCount) => new RegionCountSelector<T>(regionCount, endRegionCount);
		/// <summary>
		/// Chooses a separator count from the kinds of two trivia, sep1Trivia first and then
		/// sep2Trivia, and returns null (None) when no rule applies. within and around serve
		/// comments and other directives next to region lines. patternInput_0 to patternInput_3
		/// cover region/region, region/endregion, endregion/region and endregion/endregion.
		/// sep2Trivia comes before sep1Trivia in the parameter list. Example: a // comment followed
		/// by #endregion gives Some(within), and #region followed by #region gives
		/// Some(patternInput_0).
		/// </summary>
		internal static Microsoft.FSharp.Core.FSharpOption<int> ResolveSeparatorCount(int within, int around, int patternInput_0, int patternInput_1, int patternInput_2, int patternInput_3, Microsoft.CodeAnalysis.SyntaxTrivia sep2Trivia, Microsoft.CodeAnalysis.SyntaxTrivia sep1Trivia, Microsoft.FSharp.Core.Unit unitVar) {
			switch (Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(sep1Trivia)) {
				// Every comment kind, documentation comments included, only pairs with a region
				// line. Anything else after a comment yields None.
				case SyntaxKind.SingleLineCommentTrivia:
				case SyntaxKind.MultiLineCommentTrivia:
				case SyntaxKind.SingleLineDocumentationCommentTrivia:
				case SyntaxKind.MultiLineDocumentationCommentTrivia: {
					switch (Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(sep2Trivia)) {
						case SyntaxKind.RegionDirectiveTrivia: {
							return FSharpOption<int>.Some(around);
						};
						case SyntaxKind.EndRegionDirectiveTrivia: {
							return FSharpOption<int>.Some(within);
						};
						default: {
							return null;
						};
					};
				};
				case SyntaxKind.RegionDirectiveTrivia: {
					switch (Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(sep2Trivia)) {
						case SyntaxKind.RegionDirectiveTrivia: {
							return FSharpOption<int>.Some(patternInput_0);
						};
						case SyntaxKind.EndRegionDirectiveTrivia: {
							return FSharpOption<int>.Some(patternInput_1);
						};
						default: {
							// After #region, a trivia that is not a region line goes to the
							// matcher with EndOfLineTriviaPredicate and IsDocumentationKind. A
							// true answer gives within.
							var tokens = Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpFunc<Microsoft.CodeAnalysis.SyntaxTrivia, bool>>.Cons(new EndOfLineTriviaPredicate(), Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpFunc<Microsoft.CodeAnalysis.SyntaxTrivia, bool>>.Cons(new IsDocumentationKind(), Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpFunc<Microsoft.CodeAnalysis.SyntaxTrivia, bool>>.Empty));
							if (CreateTriviaMatcher<Microsoft.CodeAnalysis.SyntaxTrivia>(sep2Trivia).Invoke(tokens)) {
								return FSharpOption<int>.Some(within);
							};
							return null;
						};
					};
				};
				case SyntaxKind.EndRegionDirectiveTrivia: {
					switch (Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(sep2Trivia)) {
						case SyntaxKind.RegionDirectiveTrivia: {
							return FSharpOption<int>.Some(patternInput_2);
						};
						case SyntaxKind.EndRegionDirectiveTrivia: {
							return FSharpOption<int>.Some(patternInput_3);
						};
						default: {
							// After #endregion, a trivia that is not a region line goes to the
							// matcher with IsNewlineOrBlankSecond and IsPreprocessorKind. A true
							// answer gives around.
							var tokens = Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpFunc<Microsoft.CodeAnalysis.SyntaxTrivia, bool>>.Cons(new IsNewlineOrBlankSecond(), Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpFunc<Microsoft.CodeAnalysis.SyntaxTrivia, bool>>.Cons(new IsPreprocessorKind(), Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpFunc<Microsoft.CodeAnalysis.SyntaxTrivia, bool>>.Empty));
							if (CreateTriviaMatcher<Microsoft.CodeAnalysis.SyntaxTrivia>(sep2Trivia).Invoke(tokens)) {
								return FSharpOption<int>.Some(around);
							};
							return null;
						};
					};
				};
				default: {
					switch (Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(sep1Trivia)) {
						case SyntaxKind.IfDirectiveTrivia:
						case SyntaxKind.ElifDirectiveTrivia:
						case SyntaxKind.ElseDirectiveTrivia:
						case SyntaxKind.EndIfDirectiveTrivia:
						case SyntaxKind.ErrorDirectiveTrivia:
						case SyntaxKind.WarningDirectiveTrivia:
						case SyntaxKind.LineDirectiveTrivia:
						case SyntaxKind.PragmaWarningDirectiveTrivia:
						case SyntaxKind.PragmaChecksumDirectiveTrivia: {
							switch (Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(sep2Trivia)) {
								case SyntaxKind.RegionDirectiveTrivia: {
									return FSharpOption<int>.Some(around);
								};
								case SyntaxKind.EndRegionDirectiveTrivia: {
									return FSharpOption<int>.Some(within);
								};
								default: {
									return null;
								};
							};
						};
						// Other first kinds, such as #define or plain whitespace, give None.
						default: {
							return null;
						};
					};
				};
			};
		}
		/// <summary>
		/// Option front end for ResolveSeparatorCount. The values are passed on only when both sep1
		/// and sep2 are Some, with sep2's value in the sep2Trivia slot. A null (None) on either
		/// side gives None.
		/// </summary>
		internal static Microsoft.FSharp.Core.FSharpOption<int> ResolveOptionalSeparatorCount(int within, int around, int patternInput_0, int patternInput_1, int patternInput_2, int patternInput_3, Microsoft.FSharp.Core.FSharpOption<Microsoft.CodeAnalysis.SyntaxTrivia> sep1, Microsoft.FSharp.Core.FSharpOption<Microsoft.CodeAnalysis.SyntaxTrivia> sep2) {
			if (sep1 != null) {
				var sep0 = sep1;
				if (sep2 != null) {
					var sep3 = sep2;
					var sep = sep3.Value;
					var sep4 = sep0.Value;
					return ResolveSeparatorCount(within, around, patternInput_0, patternInput_1, patternInput_2, patternInput_3, sep, sep4, null);
				};
			};
			return null;
		}
		/// <summary>
		/// Keeps the elements of exist that pass an ExcludeListPredicate built from merged. F#
		/// List.filter runs at once, so the filtering happens at call time. Returns an AppendList
		/// function over the filtered list, which maps one list to another.
		/// </summary>
		internal static Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<T>, Microsoft.FSharp.Collections.FSharpList<T>> ExcludeMergedTrivia<T>(Microsoft.FSharp.Collections.FSharpList<T> exist, Microsoft.FSharp.Collections.FSharpList<T> merged) {
			var result = Microsoft.FSharp.Collections.ListModule.Filter(new ExcludeListPredicate<T>(merged), exist);
			return new AppendList<T>(result);
		}
		/// <summary>
		/// Moves a trivia-kind state to newState and, for four transitions, folds trivia into
		/// result. Middle to Middle and StartEnd to Middle use the middle folders; Middle to End
		/// and StartEnd to End use the end folders. The Alt folders serve a current TriviaMiddle.
		/// The fold walks trivia from first to last, starting from result. Example: current
		/// TriviaStartEnd and new TriviaEnd fold with AppendEndFold and return TriviaEnd.
		/// </summary>
		internal static Tuple<SyntaxUtils.TriviaKind, Microsoft.FSharp.Collections.FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> AdvanceTriviaState<T>(SyntaxUtils.TriviaKind currentState, SyntaxUtils.TriviaKind newState, Microsoft.FSharp.Collections.FSharpList<T> trivia, Microsoft.FSharp.Collections.FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> result) {
			switch (currentState.Tag) {
				case SyntaxUtils.TriviaKind.Tags.TriviaMiddle: {
					switch (newState.Tag) {
						case SyntaxUtils.TriviaKind.Tags.TriviaMiddle: {
							return new Tuple<SyntaxUtils.TriviaKind, Microsoft.FSharp.Collections.FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, Microsoft.FSharp.Collections.ListModule.Fold<T, Microsoft.FSharp.Collections.FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new AppendMiddleFoldAlt<T>(), result, trivia));
						};
						case SyntaxUtils.TriviaKind.Tags.TriviaEnd: {
							return new Tuple<SyntaxUtils.TriviaKind, Microsoft.FSharp.Collections.FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, Microsoft.FSharp.Collections.ListModule.Fold<T, Microsoft.FSharp.Collections.FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new AppendEndFoldAlt<T>(), result, trivia));
						};
					};
					// A TriviaMiddle state with a new tag other than Middle or End leaves the
					// switch and reaches the return below, which leaves result unchanged.
					break;
				};
				case SyntaxUtils.TriviaKind.Tags.TriviaStartEnd: {
					switch (newState.Tag) {
						case SyntaxUtils.TriviaKind.Tags.TriviaMiddle: {
							return new Tuple<SyntaxUtils.TriviaKind, Microsoft.FSharp.Collections.FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, Microsoft.FSharp.Collections.ListModule.Fold<T, Microsoft.FSharp.Collections.FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new AppendMiddleFold<T>(), result, trivia));
						};
						case SyntaxUtils.TriviaKind.Tags.TriviaEnd: {
							return new Tuple<SyntaxUtils.TriviaKind, Microsoft.FSharp.Collections.FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, Microsoft.FSharp.Collections.ListModule.Fold<T, Microsoft.FSharp.Collections.FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new AppendEndFold<T>(), result, trivia));
						};
					};
					break;
				};
			};
			// Reached for any other current tag, or for a new tag the switches do not handle.
			// newState is returned, and trivia is not added to result.
			return new Tuple<SyntaxUtils.TriviaKind, Microsoft.FSharp.Collections.FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(newState, result);
		}
	}
}
