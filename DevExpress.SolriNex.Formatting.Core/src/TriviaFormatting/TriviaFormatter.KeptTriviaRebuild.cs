/*
 * Rebuilds a trivia list by walking existing trivia (exists) alongside user trivia (users),
 * collecting kept items into state in reverse order so the newest item sits at the head.
 * RebuildKeptTrivia loops over pattern rules tried in a fixed order on the list heads, and hands
 * the case of a trailing line break plus whitespace to MatchWhitespaceEol2. Whether an existing
 * line break survives is decided by FormattingTrivia.checkCanKeepEOL from the current state,
 * options and kind map. Each matched rule yields the next exists/users/state triple, and triples
 * from FormattingTrivia.getState feed back into the loop the same way.
 */
using System;
using System.Collections.Generic;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TriviaFormatting
{
    internal static partial class TriviaFormatter
    {
        /// <summary>
        /// Produces a step only when users is empty or holds exactly one line break, and returns
        /// null otherwise so the caller tries its later rules. In both accepted cases eol goes onto
        /// state if checkCanKeepEOL allows it, then ws goes on top; the single user line break
        /// itself is never added.
        /// </summary>
        internal static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> MatchWhitespaceEol2(FormattingTrivia.KeepTriviaOptions keepOpts, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia ws, SyntaxTrivia eol, Unit unitVar)
        {
            if (!users.IsEmpty)
            {
                if (users.Tail.IsEmpty && users.Head.Kind() == SyntaxKind.EndOfLineTrivia)
                {
                    FSharpList<SyntaxTrivia> next;
                    // Makes the same choice as the empty-users branch below, with the condition
                    // written the other way round.
                    if (!FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol))
                    {
                        next = FSharpList<SyntaxTrivia>.Cons(ws, state);
                    }
                    else
                    {
                        next = FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state));
                    }
                    return FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(next);
                }
                return null;
            }

            FSharpList<SyntaxTrivia> result;
            if (FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol))
            {
                result = FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state));
            }
            else
            {
                result = FSharpList<SyntaxTrivia>.Cons(ws, state);
            }
            return FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(result);
        }

        /// <summary>
        /// Takes one item from the head of exists and users per pass; state is returned as built,
        /// newest item first.
        /// </summary>
        internal static FSharpList<SyntaxTrivia> RebuildKeptTrivia(FormattingTrivia.KeepTriviaOptions keepOpts, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds, FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state)
        {
            while (true)
            {
                // Stays null unless one of the four rules matches; the step == null guards make
                // the first matching rule win.
                FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> step = null;

                // Two line breaks in a row
                if (!exists.IsEmpty && !exists.Tail.IsEmpty
                    && exists.Head.Kind() == SyntaxKind.EndOfLineTrivia
                    && exists.Tail.Head.Kind() == SyntaxKind.EndOfLineTrivia)
                {
                    SyntaxTrivia first = exists.Head;
                    SyntaxTrivia second = exists.Tail.Head;
                    // Example: exists [a, b] (both line breaks), users [u] (a line break), empty
                    // state, checkCanKeepEOL true. State becomes [a], users becomes empty and
                    // exists becomes [b]. On the next pass no rule matches [b] and users is empty,
                    // so [a] is returned.
                    bool canKeep = FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, first);
                    FSharpList<SyntaxTrivia> nextState = canKeep ? FSharpList<SyntaxTrivia>.Cons(first, state) : state;
                    // A user line break is consumed only when the existing one was kept, so a
                    // dropped break does not also swallow the user's.
                    FSharpList<SyntaxTrivia> nextUsers = !users.IsEmpty && users.Head.Kind() == SyntaxKind.EndOfLineTrivia && canKeep ? users.Tail : users;
                    step = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(
                        Tuple.Create(FSharpList<SyntaxTrivia>.Cons(second, exists.Tail.Tail), nextUsers, nextState));
                }

                // A line break followed by whitespace at the end
                if (step == null && !exists.IsEmpty && !exists.Tail.IsEmpty && exists.Tail.Tail.IsEmpty
                    && exists.Head.Kind() == SyntaxKind.EndOfLineTrivia
                    && exists.Tail.Head.Kind() == SyntaxKind.WhitespaceTrivia)
                {
                    // Applies only when exactly these two items remain; the arguments pass the
                    // whitespace as ws and the line break as eol.
                    step = MatchWhitespaceEol2(keepOpts, kinds, users, state, exists.Tail.Head, exists.Head, null);
                }

                // Only whitespace is left
                if (step == null && !exists.IsEmpty && exists.Tail.IsEmpty
                    && exists.Head.Kind() == SyntaxKind.WhitespaceTrivia)
                {
                    SyntaxTrivia ws = exists.Head;
                    // Whitespace goes onto state alone when users has at most one line break, and
                    // that lone break is dropped.
                    if (users.IsEmpty || (users.Tail.IsEmpty && users.Head.Kind() == SyntaxKind.EndOfLineTrivia))
                    {
                        step = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(ws, state));
                    }
                    else if (users.Head.Kind() == SyntaxKind.EndOfLineTrivia)
                    {
                        // The leading user line break moves into state while the whitespace stays
                        // in exists, so this rule repeats once for each leading user break.
                        step = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(
                            Tuple.Create(FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Empty), users.Tail, FSharpList<SyntaxTrivia>.Cons(users.Head, state)));
                    }
                }

                // Nothing is left, the user list starts with a line break
                if (step == null && exists.IsEmpty && !users.IsEmpty
                    && users.Head.Kind() == SyntaxKind.EndOfLineTrivia)
                {
                    if (users.Tail.IsEmpty)
                    {
                        // A lone trailing user line break is dropped rather than added to state.
                        step = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(state);
                    }
                    else
                    {
                        step = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(
                            Tuple.Create(FSharpList<SyntaxTrivia>.Empty, users.Tail, FSharpList<SyntaxTrivia>.Cons(users.Head, state)));
                    }
                }

                if (step != null)
                {
                    exists = step.Value.Item1;
                    users = step.Value.Item2;
                    state = step.Value.Item3;
                    continue;
                }

                // Reached only when no rule matched; the checks below end the loop once either
                // list runs out.
                if (users.IsEmpty)
                {
                    return state;
                }
                if (exists.IsEmpty)
                {
                    // Reversing the leftover users before prepending keeps the whole result in the
                    // same newest-first order as state.
                    return ListModule.Append(ListModule.Reverse(users), state);
                }

                // Pairs the lists item for item: the user item takes the place of the existing
                // item at the same position.
                state = FSharpList<SyntaxTrivia>.Cons(users.Head, state);
                users = users.Tail;
                exists = exists.Tail;
            }
        }
    }
}
