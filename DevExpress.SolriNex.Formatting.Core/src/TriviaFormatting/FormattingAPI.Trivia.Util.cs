/*
 * Helpers for a pass that merges user trivia into existing Roslyn trivia, working on F# lists. One
 * method groups existing trivia into runs that end at comments and directives. The others decide,
 * case by case, which line-end, whitespace, comment or directive trivia to push onto an
 * accumulated state list. State lists are built with Cons, so the head is the most recently added
 * trivia and the list reads in reverse source order. KeepTrailingEol tries one extra case and then
 * hands off to KeepEolTrivia, which either returns the finished state or continues through the
 * caller-supplied curried nextFunc; both Split methods return Some of a triple whose last item is
 * the new state.
 */
using System;
using System.Collections.Generic;

using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using DevExpress.SolriNex.Formatting.Core;
using static SyntaxUtils;

using TriviaListTriple = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>;

namespace TriviaFormatting {
    internal static partial class TriviaFormatter {
        /// <summary>
        /// Splits the existing trivia into runs that each end at a comment or directive. Each run
        /// goes to FoldTriviaState with TriviaMiddle, any leftover tail goes with TriviaEnd, and
        /// only the folded result list is returned. Example: [ws, comment, eol] folds [comment, ws]
        /// as a middle run, then [eol] as the end run.
        /// </summary>
        internal static FSharpList<Tuple<SyntaxTrivia, TriviaKind>> TagTriviaKinds(FSharpList<SyntaxTrivia> exists, TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, TriviaKind>> result) {
            // On an F# list a null TailOrNull marks the empty list, so the loop runs once per
            // trivia.
            while (exists.TailOrNull != null) {
                var x = exists.HeadOrDefault;
                if (x.IsKind(SyntaxKind.SingleLineCommentTrivia) ||
                    x.IsKind(SyntaxKind.MultiLineCommentTrivia) ||
                    x.IsKind(SyntaxKind.SingleLineDocumentationCommentTrivia) ||
                    x.IsKind(SyntaxKind.MultiLineDocumentationCommentTrivia) ||
                    x.IsKind(SyntaxKind.RegionDirectiveTrivia) ||
                    x.IsKind(SyntaxKind.EndRegionDirectiveTrivia) ||
                    x.IsKind(SyntaxKind.IfDirectiveTrivia) ||
                    x.IsKind(SyntaxKind.ElifDirectiveTrivia) ||
                    x.IsKind(SyntaxKind.ElseDirectiveTrivia) ||
                    x.IsKind(SyntaxKind.EndIfDirectiveTrivia) ||
                    x.IsKind(SyntaxKind.ErrorDirectiveTrivia) ||
                    x.IsKind(SyntaxKind.WarningDirectiveTrivia) ||
                    x.IsKind(SyntaxKind.LineDirectiveTrivia) ||
                    x.IsKind(SyntaxKind.PragmaWarningDirectiveTrivia) ||
                    x.IsKind(SyntaxKind.PragmaChecksumDirectiveTrivia)) {
                    // The run is passed newest-first with the comment or directive at its head,
                    // and the returned state carries into the next fold.
                    var newResult = FoldTriviaState<SyntaxTrivia>(currentState, TriviaKind.TriviaMiddle, FSharpList<SyntaxTrivia>.Cons(x, stateList), result);
                    currentState = newResult.Item1;
                    // A fresh run starts after each fold, so no trivia is folded twice.
                    stateList = ListModule.Empty<SyntaxTrivia>();
                    result = newResult.Item2;
                } else {
                    // Plain trivia such as whitespace or line ends only accumulate until the next
                    // comment, directive or the end of the list.
                    stateList = FSharpList<SyntaxTrivia>.Cons(x, stateList);
                }
                exists = exists.TailOrNull;
            }
            // Runs even for an empty list or one ending on a comment, in which case the end run is
            // empty.
            return FoldTriviaState<SyntaxTrivia>(currentState, TriviaKind.TriviaEnd, stateList, result).Item2;
        }

        /// <summary>
        /// Merges user trivia into the reversed state against the existing list one step per call,
        /// either recursing through nextFunc with (exists, users, state) or returning the finished
        /// state.
        /// </summary>
        internal static FSharpList<SyntaxTrivia> KeepEolTrivia(
            FormattingTrivia.KeepTriviaOptions keepOpts,
            Dictionary<SyntaxTrivia, TriviaKind> kinds,
            FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> nextFunc,
            FSharpList<SyntaxTrivia> exists,
            FSharpList<SyntaxTrivia> users,
            FSharpList<SyntaxTrivia> state,
            Unit unitVar) {
            // Exactly one existing whitespace while users start with a line end: the user line end
            // is taken, but the existing whitespace stays so the next step can still match it.
            if (exists.TailOrNull != null &&
                exists.TailOrNull.TailOrNull == null &&
                users.TailOrNull != null &&
                exists.HeadOrDefault.IsKind(SyntaxKind.WhitespaceTrivia) &&
                users.HeadOrDefault.IsKind(SyntaxKind.EndOfLineTrivia)) {
                var x = users.HeadOrDefault;
                var restOfUsers = users.TailOrNull;
                var newState = FSharpList<SyntaxTrivia>.Cons(x, state);
                return FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast(nextFunc, exists, restOfUsers, newState);
            } else if (exists.TailOrNull != null &&
                exists.TailOrNull.TailOrNull == null &&
                users.TailOrNull == null &&
                exists.HeadOrDefault.IsKind(SyntaxKind.EndOfLineTrivia) &&
                FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, exists.HeadOrDefault)) {
                // Reached when the only existing trivia is a line end, users are exhausted and
                // checkCanKeepEOL allows it; the line end is kept and recursion stops.
                var x = exists.HeadOrDefault;
                return FSharpList<SyntaxTrivia>.Cons(x, state);
            } else if (users.TailOrNull != null) {
                // Each user trivia is taken in place of one existing trivia, so both lists shrink
                // by one per step.
                if (exists.TailOrNull != null) {
                    var x = users.HeadOrDefault;
                    var restOfUsers = users.TailOrNull;
                    var newExists = exists.TailOrNull;
                    var newState = FSharpList<SyntaxTrivia>.Cons(x, state);
                    return FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast(nextFunc, newExists, restOfUsers, newState);
                } else {
                    // With no existing trivia left, the remaining users are reversed before being
                    // prepended so the state stays newest-first; users [a, b] on state [s] give
                    // [b, a, s].
                    var setOfUsers = ListModule.Reverse(users);
                    var mergedList = ListModule.Append(setOfUsers, state);
                    return mergedList;
                }
            } else {
                // No user trivia remains, so any unmatched existing trivia is not added.
                return state;
            }
        }

        /// <summary>
        /// Adds one case ahead of KeepEolTrivia: a lone existing whitespace is kept when users are
        /// exhausted and the state already ends with a line end or a directive.
        /// </summary>
        internal static FSharpList<SyntaxTrivia> KeepTrailingEol(
            FormattingTrivia.KeepTriviaOptions keepOpts,
            Dictionary<SyntaxTrivia, TriviaKind> kinds,
            FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> nextFunc,
            FSharpList<SyntaxTrivia> exists,
            FSharpList<SyntaxTrivia> users,
            FSharpList<SyntaxTrivia> state) {
            bool checkEol;
            // The state head is the last trivia emitted, so this tests what the whitespace would
            // follow.
            if (state.TailOrNull != null && state.HeadOrDefault.IsKind(SyntaxKind.EndOfLineTrivia)) {
                checkEol = true;
            } else if (state.TailOrNull != null && (state.HeadOrDefault.IsKind(SyntaxKind.RegionDirectiveTrivia) ||
                        state.HeadOrDefault.IsKind(SyntaxKind.EndRegionDirectiveTrivia) ||
                        state.HeadOrDefault.IsKind(SyntaxKind.IfDirectiveTrivia) ||
                        state.HeadOrDefault.IsKind(SyntaxKind.ElifDirectiveTrivia) ||
                        state.HeadOrDefault.IsKind(SyntaxKind.ElseDirectiveTrivia) ||
                        state.HeadOrDefault.IsKind(SyntaxKind.EndIfDirectiveTrivia) ||
                        state.HeadOrDefault.IsKind(SyntaxKind.ErrorDirectiveTrivia) ||
                        state.HeadOrDefault.IsKind(SyntaxKind.WarningDirectiveTrivia) ||
                        state.HeadOrDefault.IsKind(SyntaxKind.LineDirectiveTrivia) ||
                        state.HeadOrDefault.IsKind(SyntaxKind.PragmaWarningDirectiveTrivia) ||
                        state.HeadOrDefault.IsKind(SyntaxKind.PragmaChecksumDirectiveTrivia))) {
                checkEol = true;
            } else {
                checkEol = false;
            }

            // Example: exists [ws], users [] and a line end at the state head give ws consed onto
            // the state; with a comment at the head instead, control falls through to
            // KeepEolTrivia.
            if (exists.TailOrNull != null && exists.TailOrNull.TailOrNull == null
                && users.TailOrNull == null
                && exists.HeadOrDefault.IsKind(SyntaxKind.WhitespaceTrivia)
                && checkEol) {
                var x = exists.HeadOrDefault;
                return FSharpList<SyntaxTrivia>.Cons(x, state);
            }
            // The trailing argument is the F# unit value, which is null in C#.
            return KeepEolTrivia(keepOpts, kinds, nextFunc, exists, users, state, null);
        }

        /// <summary>
        /// Rebuilds a comment line, bracketed by eol1 and eol2, onto the state and chooses how many
        /// of the line ends that follow in remaining to absorb; every branch returns Some.
        /// </summary>
        internal static FSharpOption<TriviaListTriple> SplitCommentLine(
            FormattingContext context,
            FSharpList<Tuple<UserTrivia, SyntaxToken>> users,
            FSharpList<SyntaxTrivia> remaining,
            FSharpList<SyntaxTrivia> state,
            SyntaxTrivia ws,
            FSharpList<SyntaxTrivia> rest,
            SyntaxTrivia eol2,
            SyntaxTrivia eol1,
            SyntaxTrivia cmt,
            FSharpList<SyntaxTrivia> all,
            Unit unitVar) {
            // Whitespace built from the user entries replaces ws when TryCreateUserTrivia yields a
            // value; otherwise the original ws is used.
            var userWs = Operators.DefaultArg(TryCreateUserTrivia(context, users, null), ws);
            // Two leading line ends in remaining: the first goes onto the state and the second
            // stays at the front of the second list, while all is returned whole as the first
            // list; the comment pieces are not added in this branch.
            if (remaining.TailOrNull != null &&
                remaining.TailOrNull.TailOrNull != null &&
                remaining.HeadOrDefault.IsKind(SyntaxKind.EndOfLineTrivia) &&
                remaining.TailOrNull.HeadOrDefault.IsKind(SyntaxKind.EndOfLineTrivia)) {
                var firstEol = remaining.HeadOrDefault;
                var secondEol = remaining.TailOrNull.HeadOrDefault;
                var afterEols = remaining.TailOrNull.TailOrNull;
                return FSharpOption<TriviaListTriple>.Some(new TriviaListTriple(
                    all,
                    FSharpList<SyntaxTrivia>.Cons(secondEol, afterEols),
                    FSharpList<SyntaxTrivia>.Cons(firstEol, state)));
            } else if (remaining.TailOrNull != null &&
                remaining.HeadOrDefault.IsKind(SyntaxKind.EndOfLineTrivia)) {
                // One leading line end: eol2 is pushed back onto rest rather than emitted, so the
                // state reads eol1, whitespace, comment in source order.
                return FSharpOption<TriviaListTriple>.Some(new TriviaListTriple(
                    FSharpList<SyntaxTrivia>.Cons(eol2, rest),
                    remaining,
                    FSharpList<SyntaxTrivia>.Cons(cmt, FSharpList<SyntaxTrivia>.Cons(userWs, FSharpList<SyntaxTrivia>.Cons(eol1, state)))));
            } else {
                // No line end follows, so eol2 is emitted after the comment, and rest and
                // remaining pass through unchanged.
                return FSharpOption<TriviaListTriple>.Some(new TriviaListTriple(
                    rest,
                    remaining,
                    FSharpList<SyntaxTrivia>.Cons(eol2, FSharpList<SyntaxTrivia>.Cons(cmt, FSharpList<SyntaxTrivia>.Cons(userWs, FSharpList<SyntaxTrivia>.Cons(eol1, state))))));
            }
        }

        /// <summary>
        /// Does the same for a directive line, but takes its cues from the user list and always
        /// returns Some.
        /// </summary>
        internal static FSharpOption<TriviaListTriple> SplitDirectiveLine(
            FSharpList<SyntaxTrivia> users,
            FSharpList<SyntaxTrivia> state,
            SyntaxTrivia ws,
            FSharpList<SyntaxTrivia> rest,
            SyntaxTrivia eol2,
            SyntaxTrivia eol1,
            SyntaxTrivia directive,
            Unit unitVar) {
            // Two leading user line ends are both dropped, and the full line eol1, directive, ws,
            // eol2 goes onto the state.
            if (users.TailOrNull != null &&
                users.TailOrNull.TailOrNull != null &&
                users.HeadOrDefault.IsKind(SyntaxKind.EndOfLineTrivia) &&
                users.TailOrNull.HeadOrDefault.IsKind(SyntaxKind.EndOfLineTrivia)) {
                var restOfUsers = users.TailOrNull.TailOrNull;
                return FSharpOption<TriviaListTriple>.Some(new TriviaListTriple(
                    rest,
                    restOfUsers,
                    FSharpList<SyntaxTrivia>.Cons(eol2, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(eol1, state))))));
            } else if (users.TailOrNull != null &&
                users.HeadOrDefault.IsKind(SyntaxKind.EndOfLineTrivia)) {
                // One leading user line end is dropped, while ws and eol2 are pushed back onto
                // rest, so only eol1 and the directive reach the state.
                var restOfUsers = users.TailOrNull;
                return FSharpOption<TriviaListTriple>.Some(new TriviaListTriple(
                    FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol2, rest)),
                    restOfUsers,
                    FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(eol1, state))));
            } else {
                // Otherwise the user list is kept whole and the full directive line is emitted.
                return FSharpOption<TriviaListTriple>.Some(new TriviaListTriple(
                    rest,
                    users,
                    FSharpList<SyntaxTrivia>.Cons(eol2, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(eol1, state))))));
            }
        }
    }
}
