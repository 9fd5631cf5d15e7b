/*
 * Merges the existing trivia list `exists` with the list `users` while controlling end-of-line
 * trivia, and tags trivia by where they fall around comments and preprocessor directives.
 * FormatTrivia loops over both lists and tries a fixed series of end-of-line and whitespace
 * patterns, one of them handled by MatchWhitespaceEol. When no pattern matches, it copies `users`
 * entries into an accumulator that grows at its head, so the accumulator holds trivia newest
 * first. AssignTriviaKinds splits a trivia list into groups, each ended by a comment or directive,
 * and hands each group to TransitionTriviaState5. That method folds the group into a result list
 * with a folder chosen by the old and new kind.
 */
using System;
using System.Collections.Generic;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static SyntaxUtils;
using DevExpress.SolriNex.Formatting.Core;
using V = System.Collections.Generic.Dictionary<Microsoft.CodeAnalysis.SyntaxTrivia, SyntaxUtils.TriviaKind>;
using TriviaMatch = Microsoft.FSharp.Core.FSharpOption<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>;

namespace TriviaFormatting {
    internal static partial class TriviaFormatter {
        /// <summary>
        /// Handles the case where exactly an end-of-line and then a whitespace remain in `exists`.
        /// If `users` holds a single end-of-line, both trivia are pushed onto state. If `users` is
        /// empty, eol is kept only when checkCanKeepEOL allows it or stateEndsEOL reports false for
        /// state. Any other shape of `users` returns null, so FormatTrivia moves on to its later
        /// patterns. unitVar is not read.
        /// </summary>
        internal static TriviaMatch MatchWhitespaceEol(FormattingTrivia.KeepTriviaOptions keepOpts, V kinds, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia ws, SyntaxTrivia eol, Unit unitVar) {
            // An FSharpList is empty exactly when TailOrNull is null, so this checks that `users`
            // has at least one element.
            if (users.TailOrNull != null)
            {
                // Exactly one entry is left in `users`, and it is an end-of-line.
                if (users.TailOrNull.TailOrNull == null && users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia)
                {
                    FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol);
                    return FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)));
                }
                return null;
            }
            var keepEol = FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol) || !FormattingTrivia.stateEndsEOL(state);
            // Both branches push onto the head of state, so ws ends up ahead of eol in this
            // newest-first list.
            var trivia = keepEol
                ? FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state))
                : FSharpList<SyntaxTrivia>.Cons(ws, state);
            return FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(trivia);
        }

        /// <summary>
        /// Runs as a loop rather than by recursion. Each pass either applies the first pattern that
        /// matches the current heads and counts of `exists` and `users`, or copies one `users`
        /// entry and drops one `exists` entry. state is returned newest first.
        /// </summary>
        internal static FSharpList<SyntaxTrivia> FormatTrivia(FormattingTrivia.KeepTriviaOptions keepOpts, V kinds, FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state) {
            while (true)
            {
                TriviaMatch next = null;

                // Pattern 1: `exists` has at least two entries, and the first two are both
                // end-of-lines.
                if (exists.TailOrNull != null && exists.TailOrNull.TailOrNull != null)
                {
                    var those = exists.TailOrNull;
                    var eol = exists.HeadOrDefault;
                    var second = those.HeadOrDefault;
                    if (eol.Kind() == SyntaxKind.EndOfLineTrivia && second.Kind() == SyntaxKind.EndOfLineTrivia)
                    {
                        var canKeepEOL = FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol);
                        // The first end-of-line is pushed only when checkCanKeepEOL allows it;
                        // otherwise it is dropped.
                        var stripped = canKeepEOL ? FSharpList<SyntaxTrivia>.Cons(eol, state) : state;
                        // A leading end-of-line in `users` is consumed only when the existing one
                        // was kept, so one line break does not come from both lists.
                        var _users = users.TailOrNull != null && users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia && canKeepEOL
                            ? users.TailOrNull
                            : users;
                        // Only the head of `exists` is removed, so the next pass sees the second
                        // end-of-line again. A run of three end-of-lines is therefore handled one
                        // pair at a time.
                        next = TriviaMatch.Some(Tuple.Create(those, _users, stripped));
                    }
                }

                // Pattern 2 applies only when exactly two entries remain in `exists`, in the order
                // end-of-line then whitespace.
                if (next == null && exists.TailOrNull != null && exists.TailOrNull.TailOrNull != null && exists.TailOrNull.TailOrNull.TailOrNull == null)
                {
                    var eol = exists.HeadOrDefault;
                    var ws = exists.TailOrNull.HeadOrDefault;
                    if (eol.Kind() == SyntaxKind.EndOfLineTrivia && ws.Kind() == SyntaxKind.WhitespaceTrivia)
                    {
                        next = MatchWhitespaceEol(keepOpts, kinds, users, state, ws, eol, null);
                    }
                }

                // Pattern 3: exactly one whitespace entry remains in `exists`.
                if (next == null && exists.TailOrNull != null && exists.TailOrNull.TailOrNull == null)
                {
                    var ws = exists.HeadOrDefault;
                    if (ws.Kind() == SyntaxKind.WhitespaceTrivia)
                    {
                        if (users.TailOrNull == null)
                        {
                            next = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(ws, state));
                        }
                        else if (users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia)
                        {
                            var eol = users.HeadOrDefault;
                            if (users.TailOrNull.TailOrNull == null)
                            {
                                next = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)));
                            }
                            else
                            {
                                // ws stays in `exists`, so the next pass tries the same whitespace
                                // against the rest of `users`.
                                next = TriviaMatch.Some(Tuple.Create(FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Empty), users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(eol, state)));
                            }
                        }
                    }
                }

                // Pattern 4: `exists` is used up and `users` starts with an end-of-line.
                if (next == null && exists.TailOrNull == null && users.TailOrNull != null)
                {
                    var eol = users.HeadOrDefault;
                    if (eol.Kind() == SyntaxKind.EndOfLineTrivia)
                    {
                        if (users.TailOrNull.TailOrNull == null)
                        {
                            next = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(eol, state));
                        }
                        else
                        {
                            // The rest of `users` is copied by the used-up-`exists` branch below
                            // unless it also starts with an end-of-line, which matches this
                            // pattern again.
                            next = TriviaMatch.Some(Tuple.Create(FSharpList<SyntaxTrivia>.Empty, users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(eol, state)));
                        }
                    }
                }

                // A match replaces all three lists at once and restarts the pattern checks from
                // the top.
                if (next != null)
                {
                    exists = next.Value.Item1;
                    users = next.Value.Item2;
                    state = next.Value.Item3;
                    continue;
                }

                if (users.TailOrNull == null)
                {
                    return state;
                }
                if (exists.TailOrNull == null)
                {
                    // Reversing `users` and placing it in front of state keeps state newest first.
                    // For example, `users` [a; b] and state [x] give [b; a; x].
                    return Operators.op_Append<SyntaxTrivia>(ListModule.Reverse<SyntaxTrivia>(users), state);
                }
                // No pattern matched: one `users` entry is taken and one `exists` entry is
                // skipped, so the two lists advance in step.
                state = FSharpList<SyntaxTrivia>.Cons(users.HeadOrDefault, state);
                users = users.TailOrNull;
                exists = exists.TailOrNull;
            }
        }

        /// <summary>
        /// Only four transitions add trivia: StartEnd or Middle moving to Middle or End. Each one
        /// folds the trivia into result with its own folder and returns the new kind. Any other
        /// pair returns newState and leaves result unchanged, so the trivia is not added.
        /// </summary>
        internal static Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>> TransitionTriviaState5<T>(TriviaKind currentState, TriviaKind newState, FSharpList<T> trivia, FSharpList<Tuple<T, TriviaKind>> result) {
            if (currentState.IsTriviaStartEnd)
            {
                if (newState.IsTriviaMiddle)
                {
                    // The fold visits trivia from its head. A list built by AssignTriviaKinds has
                    // the separator first, then the trivia before it from newest to oldest.
                    return Tuple.Create(TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, TriviaKind>>>(new AppendMiddleTrivia<T>(), result, trivia));
                }
                if (newState.IsTriviaEnd)
                {
                    return Tuple.Create(TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, TriviaKind>>>(new AppendEndTrivia<T>(), result, trivia));
                }
            }
            else if (currentState.IsTriviaMiddle)
            {
                if (newState.IsTriviaMiddle)
                {
                    return Tuple.Create(TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, TriviaKind>>>(new ContinueMiddleTrivia<T>(), result, trivia));
                }
                if (newState.IsTriviaEnd)
                {
                    return Tuple.Create(TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, TriviaKind>>>(new ContinueEndTrivia<T>(), result, trivia));
                }
            }
            return Tuple.Create(newState, result);
        }

        /// <summary>
        /// Comments and directives act as separators here. Other trivia wait in stateList until the
        /// next separator sends the whole group on as Middle. Whatever is left at the end is sent
        /// as End. Example starting in StartEnd with [ws; comment; eol]: the comment sends
        /// [comment; ws] as Middle with AppendMiddleTrivia, and the end sends [eol] as End with
        /// ContinueEndTrivia.
        /// </summary>
        internal static FSharpList<Tuple<SyntaxTrivia, TriviaKind>> AssignTriviaKinds(FSharpList<SyntaxTrivia> exists, TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, TriviaKind>> result) {
            while (true)
            {
                if (exists.TailOrNull == null)
                {
                    // `exists` is used up: the pending group, which may be empty, is closed with
                    // End, and only the result list is returned.
                    return TransitionTriviaState5(currentState, TriviaKind.TriviaEnd, stateList, result).Item2;
                }
                var trivia = exists.HeadOrDefault;
                bool separates;
                switch (trivia.Kind())
                {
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
                        separates = true;
                        break;
                    default:
                        separates = false;
                        break;
                }
                if (separates)
                {
                    // The separator is consed onto the group, so it heads the list passed to the
                    // fold.
                    var next = TransitionTriviaState5(currentState, TriviaKind.TriviaMiddle, FSharpList<SyntaxTrivia>.Cons(trivia, stateList), result);
                    exists = exists.TailOrNull;
                    currentState = next.Item1;
                    // The group is cleared so that each separator closes only the trivia gathered
                    // since the previous one.
                    stateList = FSharpList<SyntaxTrivia>.Empty;
                    result = next.Item2;
                }
                else
                {
                    exists = exists.TailOrNull;
                    stateList = FSharpList<SyntaxTrivia>.Cons(trivia, stateList);
                }
            }
        }
    }
}
