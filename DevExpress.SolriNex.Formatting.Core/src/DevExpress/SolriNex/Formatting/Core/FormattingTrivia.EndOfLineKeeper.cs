/*
 * Classifies and regroups C# syntax trivia for formatting, using F# lists, options and curried
 * functions. TriviaKindChanger2 walks a trivia list and gathers plain trivia into a pending run.
 * It hands each run that ends in a comment or directive, and then the final remainder, to
 * changeTriviaKindState, which returns the next state and the growing kinded result.
 * TriviaKindRecorder4 copies trivia-kind pairs into a dictionary. EndOfLineKeeper uses such a
 * dictionary with the keep options to decide whether an end-of-line trivia goes between a
 * whitespace trivia and the gathered state.
 */
namespace DevExpress.SolriNex.Formatting.Core {
	using global::System;
	using global::System.Collections.Generic;
	using global::Microsoft.CodeAnalysis;
	using global::Microsoft.CodeAnalysis.CSharp;
	using global::Microsoft.FSharp.Collections;
	using global::Microsoft.FSharp.Core;
	using TriviaKind = SyntaxUtils.TriviaKind;
	using KindedTriviaList = global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<global::Microsoft.CodeAnalysis.SyntaxTrivia, SyntaxUtils.TriviaKind>>;
	using KindStateChanger = global::Microsoft.FSharp.Core.FSharpFunc<SyntaxUtils.TriviaKind, global::Microsoft.FSharp.Core.FSharpFunc<SyntaxUtils.TriviaKind, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Collections.FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<global::Microsoft.CodeAnalysis.SyntaxTrivia, SyntaxUtils.TriviaKind>>, global::System.Tuple<SyntaxUtils.TriviaKind, global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<global::Microsoft.CodeAnalysis.SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>>>;

	public static partial class FormattingTrivia {
		internal sealed partial class TriviaKindChanger2 : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, TriviaKind, FSharpList<SyntaxTrivia>, KindedTriviaList, KindedTriviaList> {
			/// <summary>
			/// exists is the trivia still to scan, stateList the pending run and result the kinded
			/// list built so far; the loop consumes one head per pass instead of recursing.
			/// </summary>
			public override KindedTriviaList Invoke(FSharpList<SyntaxTrivia> exists, TriviaKind currentState,
				FSharpList<SyntaxTrivia> stateList,
				KindedTriviaList result) {
				// Example: exists = [ws, //c, eol] gives stateList [ws], then a TriviaMiddle call
				// with [//c, ws], then a TriviaEnd call with [eol].
				while (true) {
					// A null TailOrNull marks the empty F# list, so this branch runs only when a
					// head exists.
					if (exists.TailOrNull != null) {
						var firstTrivia = exists.HeadOrDefault;
						// Comments and preprocessor directives close the pending run.
						if (firstTrivia.Kind() is SyntaxKind.SingleLineCommentTrivia ||
						    firstTrivia.Kind() is SyntaxKind.MultiLineCommentTrivia ||
						    firstTrivia.Kind() is SyntaxKind.SingleLineDocumentationCommentTrivia ||
						    firstTrivia.Kind() is SyntaxKind.MultiLineDocumentationCommentTrivia ||
						    firstTrivia.Kind() is SyntaxKind.IfDirectiveTrivia ||
						    firstTrivia.Kind() is SyntaxKind.ElifDirectiveTrivia ||
						    firstTrivia.Kind() is SyntaxKind.ElseDirectiveTrivia ||
						    firstTrivia.Kind() is SyntaxKind.EndIfDirectiveTrivia ||
						    firstTrivia.Kind() is SyntaxKind.RegionDirectiveTrivia ||
						    firstTrivia.Kind() is SyntaxKind.EndRegionDirectiveTrivia ||
						    firstTrivia.Kind() is SyntaxKind.ErrorDirectiveTrivia ||
						    firstTrivia.Kind() is SyntaxKind.WarningDirectiveTrivia ||
						    firstTrivia.Kind() is SyntaxKind.LineDirectiveTrivia ||
						    firstTrivia.Kind() is SyntaxKind.PragmaWarningDirectiveTrivia ||
						    firstTrivia.Kind() is SyntaxKind.PragmaChecksumDirectiveTrivia
						) {
							var tail = exists.TailOrNull;
							// The comment or directive is consed onto the run, so it is the head
							// of the list passed with TriviaMiddle.
							var changer = (KindStateChanger)changeTriviaKindState.Specialize<SyntaxTrivia>();
							var tuple = FSharpFunc<TriviaKind, TriviaKind>.InvokeFast(changer, currentState,
								TriviaKind.TriviaMiddle, FSharpList<SyntaxTrivia>.Cons(firstTrivia, stateList),
								result);
							result = tuple.Item2;
							// Clearing the run means the next group starts empty instead of
							// repeating trivia already handed over.
							stateList = FSharpList<SyntaxTrivia>.Empty;
							currentState = tuple.Item1;
							exists = tail;
							continue;
						}
					}
					// At the end of the input the remainder, possibly empty, is flushed with
					// TriviaEnd, and only the list half of the returned pair is kept.
					if (exists.TailOrNull == null) {
						var changer = (KindStateChanger)changeTriviaKindState.Specialize<SyntaxTrivia>();
						var tuple = FSharpFunc<TriviaKind, TriviaKind>.InvokeFast(changer, currentState,
							TriviaKind.TriviaEnd,
							stateList, result);
						return tuple.Item2;
					}
					else {
						var tail = exists.TailOrNull;
						var head = exists.HeadOrDefault;
						// Cons prepends, so stateList holds the run in reverse source order.
						stateList = FSharpList<SyntaxTrivia>.Cons(head, stateList);
						exists = tail;
					}
				}
			}
		}

		/// <summary>
		/// Records a trivia-kind pair in the shared map and returns the trivia alone, so it can
		/// serve as a mapping function over a kinded list.
		/// </summary>
		internal sealed class TriviaKindRecorder4 : FSharpFunc<Tuple<SyntaxTrivia, TriviaKind>, SyntaxTrivia> {
			public Dictionary<SyntaxTrivia, TriviaKind> map;
			internal TriviaKindRecorder4(Dictionary<SyntaxTrivia, TriviaKind> map) {
				this.map = map;
			}
			public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, TriviaKind> tupledArg) {
				var trivia = tupledArg.Item1;
				var kind = tupledArg.Item2;
				// Dictionary.Add throws ArgumentException if this trivia is already a key.
				map.Add(trivia, kind);
				return trivia;
			}
		}

		/// <summary>
		/// Given the following trivia (users) and the gathered state, builds the state with the
		/// whitespace trivia on top, adding the end-of-line trivia first only when checkCanKeepEOL
		/// allows it.
		/// </summary>
		internal sealed class EndOfLineKeeper : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> {
			public KeepTriviaOptions keepOpts;
			public Dictionary<SyntaxTrivia, TriviaKind> kinds;
			public FSharpList<SyntaxTrivia> users;
			public FSharpList<SyntaxTrivia> state;
			public SyntaxTrivia ws;
			public SyntaxTrivia eol;
			internal EndOfLineKeeper(KeepTriviaOptions keepOpts, Dictionary<SyntaxTrivia, TriviaKind> kinds, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia ws, SyntaxTrivia eol) {
				this.keepOpts = keepOpts;
				this.kinds = kinds;
				this.users = users;
				this.state = state;
				this.ws = ws;
				this.eol = eol;
			}
			public override FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar) {
				// A non-null tail means users is not empty.
				if (users.TailOrNull != null) {
					// This branch handles a users list of exactly one trivia.
					if (users.TailOrNull.TailOrNull == null) {
						var hd = users.HeadOrDefault;
						if (hd.Kind() == SyntaxKind.EndOfLineTrivia) {
							// The list reads ws, then eol if it may be kept, then the earlier
							// state.
							var st = checkCanKeepEOL(state, keepOpts, kinds, eol) ? FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)) : FSharpList<SyntaxTrivia>.Cons(ws, state);
							return getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(st);
						}
					}
					// Null is F# None here: users held more than one trivia, or its single trivia
					// was not an end of line.
					return null;
				}
				else
					return getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(checkCanKeepEOL(state, keepOpts, kinds, eol) ? FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)) : FSharpList<SyntaxTrivia>.Cons(ws, state));
			}
		}

		internal sealed partial class EolTriviaMerger : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> {
			/// <summary>
			/// Holds the keep options and the trivia-kind map, the same inputs EndOfLineKeeper
			/// passes to checkCanKeepEOL.
			/// </summary>
			public KeepTriviaOptions keepOpts;
			public Dictionary<SyntaxTrivia, TriviaKind> kinds;
			internal EolTriviaMerger(KeepTriviaOptions keepOpts, Dictionary<SyntaxTrivia, TriviaKind> kinds) {
				this.keepOpts = keepOpts;
				this.kinds = kinds;
			}
		}
	}
}
