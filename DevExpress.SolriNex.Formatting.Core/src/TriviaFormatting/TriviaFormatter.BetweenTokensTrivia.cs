/*
 * Works out how the trivia between two adjacent tokens is rewritten during formatting, plus small
 * helpers used around it. ResolveBetweenTokensTrivia joins the first token's trailing trivia with
 * the second token's leading trivia and splits the result into kept and rejected lists using the
 * region and blank-line options. It merges any per-token user trivia and, when some exists, passes
 * everything to ResolveTokenTrivia. ReplaceTokenTrivia records a new trivia list on the context's
 * token stream under the first token. The other methods find enclosing nodes, give an indent delta
 * for member access on an invocation, and build merged user-trivia lists by consing onto an
 * accumulator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using ResultState = System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Tuple<Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>, Microsoft.CodeAnalysis.SyntaxToken>>, Microsoft.FSharp.Core.FSharpOption<System.Tuple<Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>, Microsoft.CodeAnalysis.SyntaxToken>>>;
using ResultPair = System.Tuple<bool, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>;
using UserTriviaState = Microsoft.FSharp.Core.FSharpOption<System.Tuple<Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>, Microsoft.CodeAnalysis.SyntaxToken>>;

namespace TriviaFormatting
{
	internal static partial class TriviaFormatter
	{
		/// <summary>
		/// Returns a triple whose first flag is true when the kept/rejected split changed the
		/// trivia; the second flag and the list come from ResolveTokenTrivia when user trivia
		/// exists, otherwise they are false and the kept list or an empty list.
		/// </summary>
		internal static Tuple<bool, bool, FSharpList<SyntaxTrivia>> ResolveBetweenTokensTrivia(FSharpOption<TokenOptions> token2Options, SyntaxToken token2, FSharpOption<TokenOptions> token1Options, SyntaxToken token1, FSharpFunc<SyntaxNode, FSharpFunc<int, bool>> isLongOrMultiline, FormattingContext context, Unit unitVar)
		{
			GeneralOptions generalOptions = context.options.general;
			SyntaxNode parent1 = token1.Parent;
			// node1 is null when token1 has no parent or no ancestor is found; flag is true only
			// when both nodes exist, and it selects the keep-trivia options together with the
			// braces context.
			SyntaxNode node1 = Operators.DefaultArg<SyntaxNode>((object)parent1 != null ? FindNearestAncestorOrSelf(parent1) : null, null);
			SyntaxNode parent2 = token2.Parent;
			SyntaxNode node2 = Operators.DefaultArg<SyntaxNode>((object)parent2 != null ? FindNearestAncestorOrSelfAlt(parent2) : null, null);
			bool flag = (object)node1 != null && (object)node2 != null;

			SyntaxKind kind1 = Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(token1);
			SyntaxKind kind2 = Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(token2);
			SyntaxUtils.BracesContext bracesContext;
			// For example, '{' then '}' gives InBraces, '{' then an identifier gives
			// AfterOpenBrace, and ';' then '}' gives BeforeCloseBrace.
			if (kind1 == SyntaxKind.OpenBraceToken)
			{
				if (kind2 == SyntaxKind.CloseBraceToken)
					bracesContext = SyntaxUtils.BracesContext.InBraces;
				else
					bracesContext = SyntaxUtils.BracesContext.AfterOpenBrace;
			}
			else if (kind2 == SyntaxKind.CloseBraceToken)
				bracesContext = SyntaxUtils.BracesContext.BeforeCloseBrace;
			else
				bracesContext = SyntaxUtils.BracesContext.NoBraces;

			FormattingTrivia.KeepTriviaOptions triviaOptions = FormattingTrivia.getKeepTriviaOptions(context, flag, bracesContext);
			// This value is passed both to isLongOrMultiline for each token and onward to
			// ResolveTokenTrivia.
			int maxBlankLines = generalOptions.RightMarginValue;

			ResultState token1States;
			if (token1Options != null)
			{
				TokenOptions options1 = token1Options.Value;
				// The provider gets whether the satisfied node is long or multiline plus the token
				// kind, and returns two user-trivia lists; Item1 is later used as the leading part
				// and Item2 as the trailing part.
				Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>> split1 = FSharpFunc<bool, TokenKind>.InvokeFast<Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>(options1.provider, FSharpFunc<SyntaxNode, int>.InvokeFast<bool>(isLongOrMultiline, options1.satisfiedNode, maxBlankLines), options1.kind);
				token1States = new ResultState(UserTriviaState.Some(Tuple.Create(split1.Item1, token1)), UserTriviaState.Some(Tuple.Create(split1.Item2, token1)));
			}
			else
				token1States = new ResultState(null, null);
			// Only token1's trailing part is used, because only trivia after token1 lies between
			// the two tokens.
			UserTriviaState token1Trailing = token1States.Item2;

			ResultState token2States;
			if (token2Options != null)
			{
				TokenOptions options2 = token2Options.Value;
				Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>> split2 = FSharpFunc<bool, TokenKind>.InvokeFast<Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>(options2.provider, FSharpFunc<SyntaxNode, int>.InvokeFast<bool>(isLongOrMultiline, options2.satisfiedNode, maxBlankLines), options2.kind);
				token2States = new ResultState(UserTriviaState.Some(Tuple.Create(split2.Item1, token2)), UserTriviaState.Some(Tuple.Create(split2.Item2, token2)));
			}
			else
				token2States = new ResultState(null, null);
			// Symmetrically, only token2's leading part matters here.
			UserTriviaState token2Leading = token2States.Item1;

			FSharpOption<FSharpList<Tuple<UserTrivia, SyntaxToken>>> userTrivia;
			if (token1Trailing != null && token2Leading != null)
			{
				Tuple<FSharpList<UserTrivia>, SyntaxToken> s1 = token1Trailing.Value;
				Tuple<FSharpList<UserTrivia>, SyntaxToken> s2 = token2Leading.Value;
				// When both tokens contribute, their lists are merged with each entry tagged by
				// its token, and the merged list is reversed before use.
				userTrivia = FSharpOption<FSharpList<Tuple<UserTrivia, SyntaxToken>>>.Some(ListModule.Reverse<Tuple<UserTrivia, SyntaxToken>>(MergeTriviaLists(s1.Item2, s2.Item2, s1.Item1, s2.Item1, FSharpList<Tuple<UserTrivia, SyntaxToken>>.Empty)));
			}
			else if (token1Trailing != null)
			{
				Tuple<FSharpList<UserTrivia>, SyntaxToken> s1 = token1Trailing.Value;
				// With one side only, each user trivia is simply paired with its own token;
				// userTrivia stays null only when neither token has options.
				userTrivia = FSharpOption<FSharpList<Tuple<UserTrivia, SyntaxToken>>>.Some(ListModule.Map<UserTrivia, Tuple<UserTrivia, SyntaxToken>>((FSharpFunc<UserTrivia, Tuple<UserTrivia, SyntaxToken>>)new PairTriviaWithToken(s1.Item2), s1.Item1));
			}
			else if (token2Leading != null)
			{
				Tuple<FSharpList<UserTrivia>, SyntaxToken> s2 = token2Leading.Value;
				userTrivia = FSharpOption<FSharpList<Tuple<UserTrivia, SyntaxToken>>>.Some(ListModule.Map<UserTrivia, Tuple<UserTrivia, SyntaxToken>>((FSharpFunc<UserTrivia, Tuple<UserTrivia, SyntaxToken>>)new PairTriviaWithToken(s2.Item2), s2.Item1));
			}
			else
				userTrivia = null;

			// The real trivia between the tokens, in source order: token1's trailing trivia
			// followed by token2's leading trivia.
			FSharpList<SyntaxTrivia> trivia = SeqModule.ToList<SyntaxTrivia>(SeqModule.Append<SyntaxTrivia>((IEnumerable<SyntaxTrivia>)token1.TrailingTrivia, (IEnumerable<SyntaxTrivia>)token2.LeadingTrivia));
			bool isDocComment = ListModule.Exists<SyntaxTrivia>((FSharpFunc<SyntaxTrivia, bool>)new IsDocumentationTrivia(), trivia);
			FSharpOption<FullBlankLinesOptions> region = context.regionOptions;
			// Region blank-line rules apply only when documentation trivia is present and region
			// options are set; otherwise all trivia is kept, none is rejected, and the changed
			// flag is false.
			ResultPair tuple2 = isDocComment && region != null ? regionBlankLines(triviaOptions, trivia, region) : new ResultPair(false, trivia, FSharpList<SyntaxTrivia>.Empty);
			bool changed = tuple2.Item1;
			FSharpList<SyntaxTrivia> keepList = tuple2.Item2;
			FSharpList<SyntaxTrivia> rejectList = tuple2.Item3;
			ResultPair tuple3 = new ResultPair(changed, keepList, rejectList);
			FSharpOption<int> blankLinesBefore = triviaOptions.KeepMaxLinesDeclarations2;
			FSharpOption<int> blankLinesAfter = triviaOptions.KeepMaxLinesCode2;
			ResultPair tuple4;
			// With neither blank-line limit set, the region result is used unchanged.
			if (blankLinesBefore == null && blankLinesAfter == null)
			{
				tuple4 = tuple3;
			}
			else
			{
				// Classifies the kept trivia starting from TriviaStartEnd with empty accumulators;
				// the resulting pairs are reversed before their kinds are recorded.
				FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> list = ListModule.Reverse<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>(ClassifyTriviaRun(keepList, SyntaxUtils.TriviaKind.TriviaStartEnd, FSharpList<SyntaxTrivia>.Empty, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>.Empty));
				Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> triviaKinds = new Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind>();
				// Map runs only to fill triviaKinds through TriviaKindIndexRecorder; its result
				// list is discarded.
				ListModule.Map<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>((FSharpFunc<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>)new TriviaKindIndexRecorder(triviaKinds), list);
				FSharpList<SyntaxTrivia> syntaxTriviaPositioned = ListModule.Reverse<SyntaxTrivia>(CollectKeptTrivia(triviaOptions, triviaKinds, keepList, FSharpList<SyntaxTrivia>.Empty));
				FSharpList<SyntaxTrivia> syntaxTriviaNoPositions = ListModule.Filter<SyntaxTrivia>((FSharpFunc<SyntaxTrivia, bool>)new ExcludeChangedTrivia(syntaxTriviaPositioned), keepList);
				// If collection kept every item, the earlier result stands. For example, 5 kept
				// items with 3 collected gives changed true, those 3 as kept, and the rejected
				// list extended by the items picked by ExcludeChangedTrivia.
				tuple4 = syntaxTriviaPositioned.Length == keepList.Length ? tuple3 : new ResultPair(true, syntaxTriviaPositioned, Operators.op_Append<SyntaxTrivia>(rejectList, syntaxTriviaNoPositions));
			}
			ResultPair npRejectedTrivia = tuple4;
			rejectList = npRejectedTrivia.Item3;
			keepList = npRejectedTrivia.Item2;
			// Whenever user trivia exists, ResolveTokenTrivia decides the result regardless of the
			// changed flag; without it, a change returns the kept list and no change returns an
			// empty list.
			if (npRejectedTrivia.Item1)
			{
				if (userTrivia != null)
					return ResolveTokenTrivia(token2Options, token2, token1Options, isLongOrMultiline, context, triviaOptions, maxBlankLines, rejectList, keepList, userTrivia.Value, null);
				else
					return new Tuple<bool, bool, FSharpList<SyntaxTrivia>>(true, false, keepList);
			}
			else
				return userTrivia != null ? ResolveTokenTrivia(token2Options, token2, token1Options, isLongOrMultiline, context, triviaOptions, maxBlankLines, rejectList, keepList, userTrivia.Value, null) : new Tuple<bool, bool, FSharpList<SyntaxTrivia>>(false, false, FSharpList<SyntaxTrivia>.Empty);
		}

		// Converted from:
		// let exprNode (_arg1 : MemberAccessExpressionSyntax) =
		//   match _arg1.Expression with
		//   | :? InvocationExpressionSyntax -> Some <| this.getIndentDelta _arg1
		//   | _ -> None
		internal static FSharpOption<int> GetIndentDeltaForMemberAccess(IndentLevelVisitor @this, MemberAccessExpressionSyntax _arg1)
		{
			object obj = (object)_arg1.Expression;
			// Gives a delta only when the accessed expression is itself an invocation, as in
			// a().b; any other expression yields None.
			InvocationExpressionSyntax invocationExpressionSyntax = !LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<InvocationExpressionSyntax>(obj) ? (InvocationExpressionSyntax)null : (InvocationExpressionSyntax)obj;
			if (invocationExpressionSyntax != null)
				return FSharpOption<int>.Some(@this.getIndentDelta(_arg1));
			else
				return (FSharpOption<int>)null;
		}

		internal static void ReplaceTokenTrivia(FormattingContext context, SyntaxToken token1, SyntaxToken token2, FSharpList<SyntaxTrivia> trivia)
		{
			ISyntaxTokenStream syntaxTokenStream = context.syntaxTokenStream;
			SyntaxTriviaList trivs = SyntaxFactory.TriviaList((IEnumerable<SyntaxTrivia>)trivia);
			// The new list covers the whole gap from token1 to token2 and is registered under
			// token1, so token2's own leading trivia is not changed separately here.
			ITriviaInfo triviaInfo = (ITriviaInfo)new ChangedTriviaInfo(syntaxTokenStream, token1, token2, trivs);
			syntaxTokenStream.ChangeTrivia(token1, triviaInfo);
		}

		internal static FSharpOption<SyntaxNode> FindAncestorBlock(SyntaxNode _arg1)
		{
			// AncestorsAndSelf(true) keeps climbing out of structured trivia. FirstOrDefault
			// yields null when nothing matches, and that result is still wrapped in Some.
			return FSharpOption<SyntaxNode>.Some(Enumerable.FirstOrDefault<SyntaxNode>((IEnumerable<SyntaxNode>)_arg1.AncestorsAndSelf(true), new Func<SyntaxNode, bool>(new IsBlockOrBody().Invoke)));
		}

		internal static FSharpOption<SyntaxNode> FindAncestorStatement(SyntaxNode _arg1)
		{
			// Same search as FindAncestorBlock with the statement predicate, and also wrapped in
			// Some even when no node matches.
			return FSharpOption<SyntaxNode>.Some(Enumerable.FirstOrDefault<SyntaxNode>((IEnumerable<SyntaxNode>)_arg1.AncestorsAndSelf(true), new Func<SyntaxNode, bool>(new IsStatementFunc().Invoke)));
		}

		internal static FSharpList<Tuple<UserTrivia, SyntaxToken>> AppendTrailingUserTrivia(SyntaxToken token1, SyntaxToken token2, FSharpList<Tuple<UserTrivia, SyntaxToken>> state, FSharpList<UserTrivia> r2, FSharpList<UserTrivia> r1, UserTrivia h1, Unit unitVar0)
		{
			// Takes h1 from token1's list, tags it with token1 and conses it onto state, then
			// continues merging the remaining r1 and r2. Consing puts the newest pair first, so a
			// list built this way is in reverse order.
			return MergeTrivia(token1, token2, r1, r2, FSharpList<Tuple<UserTrivia, SyntaxToken>>.Cons(new Tuple<UserTrivia, SyntaxToken>(h1, token1), state));
		}

		internal static FSharpList<Tuple<UserTrivia, SyntaxToken>> AppendLeadingUserTrivia(SyntaxToken token1, SyntaxToken token2, FSharpList<Tuple<UserTrivia, SyntaxToken>> state, FSharpList<UserTrivia> r2, FSharpList<UserTrivia> r1, UserTrivia h2, Unit unitVar0)
		{
			// Mirror of AppendTrailingUserTrivia: h2 is taken from token2's list and tagged with
			// token2 before merging continues.
			return MergeTrivia(token1, token2, r1, r2, FSharpList<Tuple<UserTrivia, SyntaxToken>>.Cons(new Tuple<UserTrivia, SyntaxToken>(h2, token2), state));
		}
	}
}
