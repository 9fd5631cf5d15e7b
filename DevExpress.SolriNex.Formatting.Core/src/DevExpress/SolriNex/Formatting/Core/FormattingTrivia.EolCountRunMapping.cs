/*
 * Splits a list of syntax trivia into runs that end at comments or preprocessor directives, and
 * passes each run through the changeTriviaKindState function to build a list of trivia paired with
 * a TriviaKind. TriviaKindResolver turns such pairs back into plain trivia and writes each pair
 * into a trivia-to-kind dictionary as it goes. That dictionary type is what EndOfLineTriviaEmitter
 * and GeneralTriviaFilter take as kinds. The emitter uses it, with checkCanKeepEOL, to decide
 * whether an end-of-line trivia goes in front of a whitespace trivia. Each class is an F# function
 * object, so its captured values are public fields set once in the constructor.
 */
using System;
using System.ComponentModel.Composition;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.CodeAnalysis.CSharp.Formatting;
using Microsoft.CodeAnalysis.Formatting;
using DevExpress.CodeAnalysis.CSharp.Refactoring;
using System.Collections.Generic;
using DevExpress.CodeAnalysis.CSharp.Syntax;
using DevExpress.CodeAnalysis;
using Microsoft.FSharp;

namespace DevExpress.SolriNex.Formatting.Core {
	using Helpers;
	using Microsoft.FSharp.Core;
	using Microsoft.FSharp.Collections;
	using Microsoft.FSharp.Linq;
	public static partial class FormattingTrivia {
		internal sealed partial class EolCountMapper : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>> {
			static bool isStateChangingTrivia(SyntaxTrivia trivia) {
				switch(trivia.Kind()) {
					case SyntaxKind.SingleLineCommentTrivia:
					case SyntaxKind.MultiLineCommentTrivia:
					case SyntaxKind.SingleLineDocumentationCommentTrivia:
					case SyntaxKind.MultiLineDocumentationCommentTrivia:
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
			/// <summary>
			/// A loop walks exists while stateList collects the current run by consing, so the run
			/// is in reverse order. For example, [ws; eol; comment; ws] yields the run [comment;
			/// eol; ws] as TriviaMiddle, then [ws] as TriviaEnd.
			/// </summary>
			public override FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> Invoke(FSharpList<SyntaxTrivia> exists, SyntaxUtils.TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> result) {
				var changeState = (FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>>>)changeTriviaKindState.Specialize<SyntaxTrivia>();
				while(true) {
					// An F# list is empty exactly when TailOrNull is null. The pending run, even
					// if it is empty, is flushed as TriviaEnd, and only the result list is
					// returned while the final state is discarded.
					if(exists.TailOrNull == null) {
						return FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind>.InvokeFast(changeState, currentState, SyntaxUtils.TriviaKind.TriviaEnd, stateList, result).Item2;
					}
					var headOrDefault = exists.HeadOrDefault;
					var tailOrNull = exists.TailOrNull;
					// The comment or directive is consed onto the run it closes, so it heads that
					// run. stateList is then cleared so that the next run starts empty.
					if(isStateChangingTrivia(headOrDefault)) {
						var newstate = FSharpList<SyntaxTrivia>.Cons(headOrDefault, stateList);
						var tupledArg = FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind>.InvokeFast(changeState, currentState, SyntaxUtils.TriviaKind.TriviaMiddle, newstate, result);
						currentState = tupledArg.Item1;
						result = tupledArg.Item2;
						stateList = FSharpList<SyntaxTrivia>.Empty;
						exists = tailOrNull;
						continue;
					}
					stateList = FSharpList<SyntaxTrivia>.Cons(headOrDefault, stateList);
					exists = tailOrNull;
				}
			}
		}
		[Serializable]
		internal sealed class TriviaKindResolver : FSharpFunc<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia> {
			public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map;
			internal TriviaKindResolver(Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map) {
				this.map = map;
			}
			public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind> tupledArg) {
				var trivia = tupledArg.Item1;
				// Dictionary.Add throws if the same trivia value was already recorded, so each
				// trivia may pass through this resolver only once per map.
				map.Add(trivia, tupledArg.Item2);
				return trivia;
			}
		}
		[Serializable]
		internal sealed class EndOfLineTriviaEmitter : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> {
			public KeepTriviaOptions general;
			public bool isHasEOL;
			public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds;
			public FSharpList<SyntaxTrivia> users;
			public FSharpList<SyntaxTrivia> state;
			public SyntaxTrivia WhitespaceTrivia;
			public SyntaxTrivia EndOfLineTrivia;
			internal EndOfLineTriviaEmitter(KeepTriviaOptions general, bool isHasEOL, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia ws, SyntaxTrivia eol) {
				this.general = general;
				this.isHasEOL = isHasEOL;
				this.kinds = kinds;
				this.users = users;
				this.state = state;
				this.WhitespaceTrivia = ws;
				this.EndOfLineTrivia = eol;
			}
			/// <summary>
			/// Yields null, which is F# None, unless users is empty or holds exactly one
			/// end-of-line trivia. Every Some result has WhitespaceTrivia at its head.
			/// </summary>
			public override FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar) {
				if(users.TailOrNull != null) {
					var headOrDefault = users.HeadOrDefault;
					// For a single end-of-line user trivia, the EOL is dropped only when
					// checkCanKeepEOL refuses it and isHasEOL is set. Otherwise EndOfLineTrivia
					// goes between the whitespace and state.
					if(users.TailOrNull.TailOrNull == null && headOrDefault.Kind() == SyntaxKind.EndOfLineTrivia) {
						var dropEOL = !checkCanKeepEOL(state, general, kinds, EndOfLineTrivia) && isHasEOL;
						var newState = dropEOL
							? FSharpList<SyntaxTrivia>.Cons(WhitespaceTrivia, state)
							: FSharpList<SyntaxTrivia>.Cons(WhitespaceTrivia, FSharpList<SyntaxTrivia>.Cons(EndOfLineTrivia, state));
						return getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(newState);
					}
					return null;
				}
				// With no user trivia, the EOL is kept if checkCanKeepEOL allows it, or if neither
				// isHasEOL is set nor state already ends in an EOL. For example, false, false and
				// false gives keepEOL true and the result [ws; eol; ...state].
				var keepEOL = checkCanKeepEOL(state, general, kinds, EndOfLineTrivia) || !(isHasEOL || stateEndsEOL(state));
				var resultState = keepEOL
					? FSharpList<SyntaxTrivia>.Cons(WhitespaceTrivia, FSharpList<SyntaxTrivia>.Cons(EndOfLineTrivia, state))
					: FSharpList<SyntaxTrivia>.Cons(WhitespaceTrivia, state);
				return getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(resultState);
			}
		}
		[Serializable]
		internal sealed partial class GeneralTriviaFilter : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> {
			/// <summary>
			/// These hold the same option, flag and kind dictionary that EndOfLineTriviaEmitter
			/// receives, captured here for this filter's three-list function.
			/// </summary>
			public KeepTriviaOptions general;
			public bool isHasEOL;
			public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds;
			internal GeneralTriviaFilter(KeepTriviaOptions general, bool isHasEOL, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds) {
				this.general = general;
				this.isHasEOL = isHasEOL;
				this.kinds = kinds;
			}
		}
	}
}
