/*
 * Merges two lists of Roslyn syntax trivia, an existing list and a user-supplied one, into a
 * single list, and provides the list helpers the merge steps use. mergeTrivia and
 * mergeDirectiveTrivia run the same pipeline. First a kind-assigning pass over the existing
 * trivia, then a mapping pass that writes into a shared dictionary, then a fold over both lists
 * into a reversed accumulator. TakeSingleTrivia and TryMatchTriviaPair match small trivia shapes
 * and return null, which is F# None, when the shape does not match. Otherwise they return a triple
 * of results, remaining user trivia and the new state.
 */
using CSharpExtensions = Microsoft.CodeAnalysis.CSharp.CSharpExtensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace DevExpress.SolriNex.Formatting.Core {
	public static partial class FormattingTrivia {
		/// <summary>
		/// Matches only when pending is empty and users starts with an end-of-line trivia. For
		/// users = [EOL], the EOL is pushed onto state unless afterDirective is set, and getState
		/// builds the result. For users = [EOL; WS], it returns Some(empty, [WS], EOL :: state).
		/// </summary>
		public static FSharpOption<Tuple<FSharpList<TResult>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> TakeSingleTrivia<TItem, TResult>(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, bool afterDirective, FSharpList<TItem> pending) {
			var matchValue = pending;
			// In an F# list, a null TailOrNull marks the empty list, so any pending item makes
			// this return None.
			if (matchValue.TailOrNull == null) {
				var matchValue_1 = users;
				// True only when users has exactly one element and that element is an end-of-line.
				if ((matchValue_1.TailOrNull != null) && ((matchValue_1.TailOrNull.TailOrNull == null) && (CSharpExtensions.Kind(matchValue_1.Head) == SyntaxKind.EndOfLineTrivia))) {
					var x = matchValue_1.Head;
					// After a directive, the lone end-of-line is dropped instead of being added to
					// state.
					FSharpList<SyntaxTrivia> newState = afterDirective ? state : FSharpList<SyntaxTrivia>.Cons(x, state);
					return FormattingTrivia.getState<FSharpList<SyntaxTrivia>, TResult, SyntaxTrivia>(newState);
				} else {
					var matchValue_2 = users;
					// Users has two or more elements here. Only the leading end-of-line moves to
					// state, and the rest is handed back as the remaining users.
					if ((matchValue_2.TailOrNull != null) && (CSharpExtensions.Kind(matchValue_2.Head) == SyntaxKind.EndOfLineTrivia)) {
						var ys = matchValue_2.TailOrNull;
						var y = matchValue_2.Head;
						return FSharpOption<Tuple<FSharpList<TResult>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<TResult>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<TResult>.Empty, ys, FSharpList<SyntaxTrivia>.Cons(y, state)));
					} else {
						return null;
					}
				}
			} else {
				return null;
			}
		}

		/// <summary>
		/// Returns None unless pair is exactly [end-of-line; whitespace]. For that shape, all
		/// inputs plus both trivia are captured in an EolTriviaStep and its result is returned.
		/// </summary>
		public static FSharpOption<Tuple<FSharpList<TFirst>, FSharpList<TSecond>, FSharpList<SyntaxTrivia>>> TryMatchTriviaPair<TFirst, TSecond>(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, KeepTriviaOptions general, bool afterDirective, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map, FSharpList<SyntaxTrivia> pair) {
			var matchValue = pair;
			if (matchValue.TailOrNull != null) {
				var matchValue_1 = matchValue;
				if (matchValue_1.TailOrNull.TailOrNull != null) {
					var matchValue_2 = matchValue_1.TailOrNull;
					// Together with the checks above, this requires exactly two elements: the
					// first an end-of-line and the second whitespace.
					if ((matchValue_2.TailOrNull.TailOrNull == null) && ((CSharpExtensions.Kind(matchValue_1.Head) == SyntaxKind.EndOfLineTrivia) && (CSharpExtensions.Kind(matchValue_2.Head) == SyntaxKind.WhitespaceTrivia))) {
						var second = matchValue_2.Head;
						var first = matchValue_1.Head;
						FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<TFirst>, FSharpList<TSecond>, FSharpList<SyntaxTrivia>>>> step = new FormattingTrivia.EolTriviaStep<TFirst, TSecond>(state, users, general, afterDirective, map, second, first);
						// The step is a unit function and is called at once, so its Option result
						// is returned as is.
						return step.Invoke(null);
					} else {
						return null;
					}
				} else {
					return null;
				}
			} else {
				return null;
			}
		}

		/// <summary>
		/// Merges existing and user trivia. userInd is passed into the folder, and general controls
		/// which trivia KeepTriviaStep keeps.
		/// </summary>
		public static FSharpList<SyntaxTrivia> mergeTrivia(FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpFunc<Unit, FSharpOption<SyntaxTrivia>> userInd, KeepTriviaOptions general) {
			Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> mutmap;
			FSharpTypeFunc kindSelector = new FormattingTrivia.TriviaStateSpecializer();
			FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>> assignKinds = new FormattingTrivia.TriviaKindAssigner(kindSelector);
			// Starts the kind pass with TriviaStartEnd and empty accumulators, then reverses its
			// output.
			var snapshot1 = ListModule.Reverse(FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind>.InvokeFast(assignKinds, exists, SyntaxUtils.TriviaKind.TriviaStartEnd, FSharpList<SyntaxTrivia>.Empty, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>.Empty));
			var mutmap_1 = new Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind>();
			// ListModule.Map runs eagerly, so the recorder has finished with mutmap_1 before that
			// same dictionary reaches KeepTriviaStep and the folder.
			FSharpList<SyntaxTrivia> snapshot2 = ListModule.Map(new FormattingTrivia.TriviaKindRecorder6(mutmap_1), snapshot1);
			mutmap = mutmap_1;
			var mark = new FormattingTrivia.KeepTriviaStep(general, mutmap);
			FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> rmTriv = new FormattingTrivia.TriviaFolder3(userInd, general, mutmap, mark);
			// The folder consumes exists and users into an accumulator that starts empty. Its
			// output is reversed before it is returned.
			var results = ListModule.Reverse(FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast(rmTriv, exists, users, FSharpList<SyntaxTrivia>.Empty));
			return results;
		}

		/// <summary>
		/// Same pipeline as mergeTrivia, but with the directive kind selector and merger, no user
		/// indent function, and afterDirective passed to the merger.
		/// </summary>
		public static FSharpList<SyntaxTrivia> mergeDirectiveTrivia(FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, KeepTriviaOptions general, bool afterDirective) {
			Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> mutmap;
			FSharpTypeFunc kindSelector = new FormattingTrivia.DirectiveTypeFunc();
			FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>> collectPairs = new FormattingTrivia.DirectiveTriviaPairCollector(kindSelector);
			var snapshot1 = ListModule.Reverse(FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind>.InvokeFast(collectPairs, exists, SyntaxUtils.TriviaKind.TriviaStartEnd, FSharpList<SyntaxTrivia>.Empty, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>.Empty));
			var mutmap_1 = new Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind>();
			FSharpList<SyntaxTrivia> snapshot2 = ListModule.Map(new FormattingTrivia.DirectiveTriviaSelector(mutmap_1), snapshot1);
			mutmap = mutmap_1;
			FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> rmTriv = new FormattingTrivia.DirectiveTriviaMerger(general, afterDirective, mutmap);
			var results = ListModule.Reverse(FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast(rmTriv, exists, users, FSharpList<SyntaxTrivia>.Empty));
			return results;
		}

		/// <summary>
		/// A loop walks the list instead of recursing, so stack depth does not grow with list
		/// length. An empty list gives false.
		/// </summary>
		internal static bool ListContains<T>(T e, FSharpList<T> xs1) {
			while (true) {
				var list = xs1;
				if (list.TailOrNull != null) {
					var xs = list.TailOrNull;
					var x = list.HeadOrDefault;
					// Uses F# generic equality, which follows Equals, not reference identity.
					if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(e, x)) {
						return true;
					} else {
						xs1 = xs;
					}
				} else {
					return false;
				}
			}
		}

		/// <summary>
		/// Keeps the items of what that the predicate built over where accepts. ListModule.Filter
		/// preserves their order.
		/// </summary>
		public static FSharpList<T> filterNotContains<T>(FSharpList<T> what, FSharpList<T> where) {
			return ListModule.Filter<T>(new TriviaFormatting.TriviaFormatter.NotInListPredicate<T>(where), what);
		}
	}
}
