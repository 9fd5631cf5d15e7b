/*
 * Splits trivia lists into runs and merges two trivia lists, working only on immutable F# lists.
 * ScanTriviaList cuts a trivia list after each comment, documentation comment or preprocessor
 * directive and passes each run to AdvanceTriviaState, which returns the next TriviaKind and the
 * growing list of trivia paired with their kinds. FormatTriviaList walks the existing trivia
 * alongside the users list and pushes its output onto a reversed accumulator; it hands the case of
 * an end-of-line followed by whitespace to ResolveEolSpacing. ChangeTriviaState chooses a folder
 * from the current and target TriviaKind and folds the trivia into the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static SyntaxUtils;

namespace TriviaFormatting {
	internal static partial class TriviaFormatter {
		/// <summary>
		/// The loop stands in for tail recursion. stateList collects trivia since the last cut by
		/// consing, so it holds them newest first.
		/// </summary>
		internal static FSharpList<Tuple<SyntaxTrivia, TriviaKind>> ScanTriviaList(FSharpList<SyntaxTrivia> exists, TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, TriviaKind>> result) {
			while (true) {
				// On an empty list HeadOrDefault gives a default trivia. It is not treated as
				// significant, so control reaches the end-of-list check below.
				SyntaxTrivia head = exists.HeadOrDefault;
				bool isComment;
				if (SyntaxKind.SingleLineCommentTrivia == head.Kind())
					isComment = true;
				else
					isComment = SyntaxKind.MultiLineCommentTrivia == head.Kind();
				bool isSignificant;
				if (isComment)
					isSignificant = true;
				else if (SyntaxKind.SingleLineDocumentationCommentTrivia == head.Kind())
					isSignificant = true;
				else if (SyntaxKind.MultiLineDocumentationCommentTrivia == head.Kind())
					isSignificant = true;
				else {
					switch (head.Kind()) {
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
							isSignificant = true;
							break;
						default:
							isSignificant = false;
							break;
					}
				}
				// A significant trivia closes the current run. It is consed onto the run, so it
				// comes first in the reversed list. The run is passed as a middle run, and the
				// returned kind becomes the state for the next run.
				if (isSignificant && exists.TailOrNull != null) {
					FSharpList<SyntaxTrivia> rest = exists.TailOrNull;
					Tuple<TriviaKind, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>> tuple = AdvanceTriviaState<SyntaxTrivia>(currentState, TriviaKind.TriviaMiddle, FSharpList<SyntaxTrivia>.Cons(head, stateList), result);
					result = tuple.Item2;
					stateList = FSharpList<SyntaxTrivia>.Empty;
					currentState = tuple.Item1;
					exists = rest;
					continue;
				}
				// At the end of the list the remaining run, which may be empty, is passed with
				// TriviaEnd. Only the paired list is returned, and the final kind is dropped.
				if (exists.TailOrNull == null)
					return AdvanceTriviaState<SyntaxTrivia>(currentState, TriviaKind.TriviaEnd, stateList, result).Item2;
				stateList = FSharpList<SyntaxTrivia>.Cons(head, stateList);
				exists = exists.TailOrNull;
			}
		}

		/// <summary>
		/// Called only when exists is exactly [eol; ws]. A null return is F# None and makes the
		/// caller try its later rules.
		/// </summary>
		internal static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> ResolveEolSpacing(FormattingTrivia.KeepTriviaOptions keepOpts, bool isHasEOL, Dictionary<SyntaxTrivia, TriviaKind> kinds, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia ws, SyntaxTrivia eol, Unit unitVar) {
			if (users.TailOrNull != null) {
				// A users list of exactly one end-of-line is replaced by ws and eol. The eol is
				// dropped only when it cannot be kept and isHasEOL is set.
				if (users.TailOrNull.TailOrNull == null && SyntaxKind.EndOfLineTrivia == users.HeadOrDefault.Kind()) {
					FSharpList<SyntaxTrivia> newState = (!FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol) && isHasEOL) ? FSharpList<SyntaxTrivia>.Cons(ws, state) : FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state));
					return FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(newState);
				}
				return null;
			}
			// If users is empty, the eol is kept when checkCanKeepEOL allows it. It is also kept
			// when neither isHasEOL is set nor the state already ends in an end-of-line.
			bool keepEol = FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol) || !(isHasEOL || FormattingTrivia.stateEndsEOL(state));
			FSharpList<SyntaxTrivia> resultState = keepEol ? FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)) : FSharpList<SyntaxTrivia>.Cons(ws, state);
			return FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(resultState);
		}

		/// <summary>
		/// The rules are tried in order, and the first that yields a next triple sets exists, users
		/// and state for the next pass. state is built newest first.
		/// </summary>
		internal static FSharpList<SyntaxTrivia> FormatTriviaList(FormattingTrivia.KeepTriviaOptions keepOpts, bool isHasEOL, Dictionary<SyntaxTrivia, TriviaKind> kinds, FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state) {
			while (true) {
				FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> next = null;

				// Two end-of-lines in a row: the first is dropped from exists and kept in state
				// only if checkCanKeepEOL allows it. For example, exists [EOL; EOL; WS] with
				// canKeep true pushes the first EOL and goes on with [EOL; WS].
				if (exists.TailOrNull != null && exists.TailOrNull.TailOrNull != null) {
					SyntaxTrivia first = exists.HeadOrDefault;
					FSharpList<SyntaxTrivia> rest = exists.TailOrNull;
					SyntaxTrivia second = rest.HeadOrDefault;
					if (SyntaxKind.EndOfLineTrivia == first.Kind() && SyntaxKind.EndOfLineTrivia == second.Kind()) {
						bool canKeep = FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, first);
						FSharpList<SyntaxTrivia> newState = canKeep ? FSharpList<SyntaxTrivia>.Cons(first, state) : state;
						FSharpList<SyntaxTrivia> newUsers = users;
						// A leading end-of-line in users counts as spent only when the existing
						// one was kept, so no line break is emitted twice.
						if (users.TailOrNull != null && SyntaxKind.EndOfLineTrivia == users.HeadOrDefault.Kind() && canKeep)
							newUsers = users.TailOrNull;
						next = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(second, rest.TailOrNull), newUsers, newState));
					}
				}

				if (next == null && exists.TailOrNull != null && exists.TailOrNull.TailOrNull != null && exists.TailOrNull.TailOrNull.TailOrNull == null) {
					SyntaxTrivia eol = exists.HeadOrDefault;
					SyntaxTrivia ws = exists.TailOrNull.HeadOrDefault;
					if (SyntaxKind.EndOfLineTrivia == eol.Kind() && SyntaxKind.WhitespaceTrivia == ws.Kind())
						next = ResolveEolSpacing(keepOpts, isHasEOL, kinds, users, state, ws, eol, null);
				}

				// exists is a single whitespace. Users that still hold several trivia starting
				// with an end-of-line push that end-of-line into state and loop again on the same
				// whitespace.
				if (next == null && exists.TailOrNull != null && exists.TailOrNull.TailOrNull == null && SyntaxKind.WhitespaceTrivia == exists.HeadOrDefault.Kind()) {
					SyntaxTrivia ws = exists.HeadOrDefault;
					if (users.TailOrNull == null) {
						next = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(ws, state));
					}
					else if (users.TailOrNull.TailOrNull == null && SyntaxKind.EndOfLineTrivia == users.HeadOrDefault.Kind()) {
						SyntaxTrivia eol = users.HeadOrDefault;
						FSharpList<SyntaxTrivia> newState = isHasEOL ? FSharpList<SyntaxTrivia>.Cons(ws, state) : FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state));
						next = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(newState);
					}
					else if (SyntaxKind.EndOfLineTrivia == users.HeadOrDefault.Kind()) {
						SyntaxTrivia eol = users.HeadOrDefault;
						next = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Empty), users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(eol, state)));
					}
				}

				// Once exists is empty, each leading end-of-line in users is moved into state. The
				// last one is left out when isHasEOL is set.
				if (next == null && exists.TailOrNull == null && users.TailOrNull != null && SyntaxKind.EndOfLineTrivia == users.HeadOrDefault.Kind()) {
					SyntaxTrivia eol = users.HeadOrDefault;
					if (users.TailOrNull.TailOrNull == null)
						next = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(isHasEOL ? state : FSharpList<SyntaxTrivia>.Cons(eol, state));
					else
						next = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Empty, users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(eol, state)));
				}

				if (next != null) {
					exists = next.Value.Item1;
					users = next.Value.Item2;
					state = next.Value.Item3;
					continue;
				}

				// If no rule applies and users is empty, the accumulated state is the result.
				if (users.TailOrNull == null)
					return state;
				// If exists runs out first, the remaining users are reversed and placed in front
				// of state, which keeps the newest-first order.
				if (exists.TailOrNull == null)
					return Operators.op_Append<SyntaxTrivia>(ListModule.Reverse<SyntaxTrivia>(users), state);
				// Otherwise the lists advance in step, and the users trivia is emitted in place of
				// the existing one at the same position.
				state = FSharpList<SyntaxTrivia>.Cons(users.HeadOrDefault, state);
				users = users.TailOrNull;
				exists = exists.TailOrNull;
			}
		}

		/// <summary>
		/// Folds trivia into result, starting from result, with a folder that depends on the pair
		/// of states. The folder classes are only instantiated here.
		/// </summary>
		internal static Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>> ChangeTriviaState<T>(TriviaKind currentState, TriviaKind newState, FSharpList<T> trivia, FSharpList<Tuple<T, TriviaKind>> result) {
			if (currentState.Tag == TriviaKind.Tags.TriviaStartEnd) {
				if (newState.Tag == TriviaKind.Tags.TriviaMiddle) {
					return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, TriviaKind>>>(new MiddleFolder<T>(), result, trivia));
				}
				else if (newState.Tag == TriviaKind.Tags.TriviaEnd)
				{
					return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, TriviaKind>>>(new EndFolder<T>(), result, trivia));
				}
			} if (currentState.Tag == TriviaKind.Tags.TriviaMiddle)
			{
				// From TriviaMiddle, the FromEnd folders are used. Any pair of states not listed
				// here returns newState with result unchanged and folds nothing.
				if (newState.Tag == TriviaKind.Tags.TriviaMiddle) {
					return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, TriviaKind>>>(new MiddleFromEndFolder<T>(), result, trivia));
				}
				else if (newState.Tag == TriviaKind.Tags.TriviaEnd)
				{
					return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, TriviaKind>>>(new EndFromEndFolder<T>(), result, trivia));
				}
			} return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(newState, result);
		}
	}
}
