/*
 * Decides how a matched run of end-of-line, whitespace and directive trivia merges with the
 * leading trivia of a second list, `users`. Each matcher inspects at most the first three items of
 * `users` and consumes zero, one or two of them. It pushes the kept items onto `state`, a
 * head-first accumulator in which the outermost cons is the newest item. It returns Some of a
 * triple: the next pending list, what is left of `users`, and the new accumulator. All lists are
 * immutable, so each result shares tails with its inputs instead of changing them.
 */
using CSharpExtensions = Microsoft.CodeAnalysis.CSharp.CSharpExtensions;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;
using System.Runtime.CompilerServices;

namespace TriviaFormatting
{
    internal static partial class TriviaFormatter
    {
        /// <summary>
        /// Handles an end-of-line, a directive, then a second end-of-line. If `users` starts with
        /// two end-of-lines, both are consumed. If it starts with one, that one is consumed, and
        /// `eol2` goes back onto the pending list to be matched again. Otherwise `users` is
        /// untouched. For example, `users` = [EOL, EOL, X] gives (rest, [X],
        /// eol2::directive::eol1::state).
        /// </summary>
        [SpecialName]
        internal static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> MatchDoubleEolDirective(FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> rest, SyntaxTrivia eol2, SyntaxTrivia eol1, SyntaxTrivia directive, Unit unitVar)
        {
            // `TailOrNull` is null only for an empty list, so a non-null tail of the tail means
            // `users` holds at least two items.
            if (users.TailOrNull != null && users.TailOrNull.TailOrNull != null)
            {
                FSharpList<SyntaxTrivia> tail = users.TailOrNull;
                SyntaxTrivia second = tail.HeadOrDefault;
                SyntaxTrivia first = users.HeadOrDefault;
                if (CSharpExtensions.Kind(first) == SyntaxKind.EndOfLineTrivia && CSharpExtensions.Kind(second) == SyntaxKind.EndOfLineTrivia)
                {
                    // Both leading end-of-lines of `users` are dropped, and all three matched
                    // items are kept in their original order.
                    return new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, tail.TailOrNull, FSharpList<SyntaxTrivia>.Cons(eol2, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(eol1, state)))));
                }
            }
            if (users.TailOrNull != null)
            {
                SyntaxTrivia head = users.HeadOrDefault;
                if (CSharpExtensions.Kind(head) == SyntaxKind.EndOfLineTrivia)
                {
                    // Only one end-of-line can be paired here. `eol2` is not committed, so the
                    // next step sees it again at the head of the pending list.
                    return new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(eol2, rest), users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(eol1, state))));
                }
            }
            // Reached when `users` is empty or does not start with an end-of-line, so none of
            // `users` is consumed.
            return new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, users, FSharpList<SyntaxTrivia>.Cons(eol2, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(eol1, state)))));
        }

        /// <summary>
        /// Handles an end-of-line followed by a directive. Two leading end-of-lines in `users` take
        /// precedence over one, and that case restarts matching from `all`.
        /// </summary>
        [SpecialName]
        internal static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> MatchEolDirectiveSequence(FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> rest, SyntaxTrivia eol, SyntaxTrivia directive, FSharpList<SyntaxTrivia> all, Unit unitVar)
        {
            if (users.TailOrNull != null && users.TailOrNull.TailOrNull != null)
            {
                FSharpList<SyntaxTrivia> tail = users.TailOrNull;
                SyntaxTrivia second = tail.HeadOrDefault;
                SyntaxTrivia first = users.HeadOrDefault;
                if (CSharpExtensions.Kind(first) == SyntaxKind.EndOfLineTrivia && CSharpExtensions.Kind(second) == SyntaxKind.EndOfLineTrivia)
                {
                    // Restart case: the pending list becomes `all`, and only the first user
                    // end-of-line is committed. `second` is consed back onto the rest of the tail,
                    // so the result equals `users` minus its head. The matched `eol` and
                    // `directive` are not pushed.
                    return new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(all, FSharpList<SyntaxTrivia>.Cons(second, tail.TailOrNull), FSharpList<SyntaxTrivia>.Cons(first, state)));
                }
            }
            if (users.TailOrNull != null)
            {
                SyntaxTrivia head = users.HeadOrDefault;
                if (CSharpExtensions.Kind(head) == SyntaxKind.EndOfLineTrivia)
                {
                    // One leading end-of-line in `users` is consumed, and `eol` then `directive`
                    // are committed.
                    return new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(eol, state))));
                }
            }
            // No leading end-of-line: `users` is left as it is and the pair is still committed.
            return new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, users, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(eol, state))));
        }

        /// <summary>
        /// Like the end-of-line/directive matcher, but with a whitespace item that is committed
        /// between `eol` and `directive`. The resulting order is eol, ws, directive, whatever order
        /// the parameters appear in.
        /// </summary>
        [SpecialName]
        internal static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> MatchWhitespaceEolDirective(FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia ws, FSharpList<SyntaxTrivia> rest, SyntaxTrivia eol, SyntaxTrivia directive, FSharpList<SyntaxTrivia> all, Unit unitVar)
        {
            if (users.TailOrNull != null && users.TailOrNull.TailOrNull != null)
            {
                FSharpList<SyntaxTrivia> tail = users.TailOrNull;
                SyntaxTrivia second = tail.HeadOrDefault;
                SyntaxTrivia first = users.HeadOrDefault;
                if (CSharpExtensions.Kind(first) == SyntaxKind.EndOfLineTrivia && CSharpExtensions.Kind(second) == SyntaxKind.EndOfLineTrivia)
                {
                    // Same restart as in the plain sequence matcher. The pending list becomes
                    // `all`, and one user end-of-line is committed. `ws`, `eol` and `directive`
                    // are left uncommitted.
                    return new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(all, FSharpList<SyntaxTrivia>.Cons(second, tail.TailOrNull), FSharpList<SyntaxTrivia>.Cons(first, state)));
                }
            }
            if (users.TailOrNull != null)
            {
                SyntaxTrivia head = users.HeadOrDefault;
                if (CSharpExtensions.Kind(head) == SyntaxKind.EndOfLineTrivia)
                {
                    // With [EOL, X] in `users`, the result is (rest, [X],
                    // directive::ws::eol::state).
                    return new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)))));
                }
            }
            return new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, users, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)))));
        }

        /// <summary>
        /// Handles whitespace, a directive, then an end-of-line. It is the only matcher here that
        /// can return None. That happens when `users` begins end-of-line, whitespace, directive,
        /// for any of the eleven directive kinds listed below. For `#if`, `#elif` and `#region` it
        /// defers to the whitespace/end-of-line/directive matcher. In the remaining cases it
        /// commits eol, ws, directive and consumes at most one user end-of-line.
        /// </summary>
        [SpecialName]
        internal static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> MatchWhitespaceDirectiveEol(FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia ws, FSharpList<SyntaxTrivia> rest, SyntaxTrivia eol, SyntaxTrivia directive, FSharpList<SyntaxTrivia> all, Unit unitVar)
        {
            if (users.TailOrNull != null && users.TailOrNull.TailOrNull != null)
            {
                FSharpList<SyntaxTrivia> tail = users.TailOrNull;
                // `tail` having two items means `users` has at least three, so `third` exists.
                if (tail.TailOrNull.TailOrNull != null)
                {
                    FSharpList<SyntaxTrivia> tail2 = tail.TailOrNull;
                    SyntaxTrivia second = tail.HeadOrDefault;
                    SyntaxTrivia first = users.HeadOrDefault;
                    SyntaxTrivia third = tail2.HeadOrDefault;
                    if (CSharpExtensions.Kind(first) == SyntaxKind.EndOfLineTrivia && CSharpExtensions.Kind(second) == SyntaxKind.WhitespaceTrivia)
                    {
                        switch (CSharpExtensions.Kind(third))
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
                                // FSharpOption represents None as null, so this reports no match
                                // to the caller.
                                return null;
                        }
                    }
                }
            }
            // This check comes after the None check. So an `#if`, `#elif` or `#region` is still
            // rejected when `users` looks like end-of-line, whitespace, directive. Once delegated,
            // two leading user end-of-lines trigger the restart from `all`.
            switch (CSharpExtensions.Kind(directive))
            {
                case SyntaxKind.IfDirectiveTrivia:
                case SyntaxKind.ElifDirectiveTrivia:
                case SyntaxKind.RegionDirectiveTrivia:
                    return MatchWhitespaceEolDirective(users, state, ws, rest, eol, directive, all, null);
            }
            // Unlike the delegated path, two leading end-of-lines do not restart here. Only the
            // first is consumed.
            if (users.TailOrNull != null)
            {
                SyntaxTrivia head = users.HeadOrDefault;
                if (CSharpExtensions.Kind(head) == SyntaxKind.EndOfLineTrivia)
                {
                    return new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)))));
                }
            }
            return new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, users, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)))));
        }

        /// <summary>
        /// Handles whitespace followed by an end-of-line, with four cases tried in order.
        /// End-of-line then whitespace in `users` consumes both. A lone leading end-of-line commits
        /// that user item and sends `ws` back to the pending list. Leading whitespace consumes it.
        /// Otherwise `users` is untouched.
        /// </summary>
        [SpecialName]
        internal static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> MatchLeadingWhitespaceEol(FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia ws, FSharpList<SyntaxTrivia> rest, SyntaxTrivia eol, Unit unitVar)
        {
            if (users.TailOrNull != null && users.TailOrNull.TailOrNull != null)
            {
                FSharpList<SyntaxTrivia> tail = users.TailOrNull;
                SyntaxTrivia second = tail.HeadOrDefault;
                SyntaxTrivia first = users.HeadOrDefault;
                if (CSharpExtensions.Kind(first) == SyntaxKind.EndOfLineTrivia && CSharpExtensions.Kind(second) == SyntaxKind.WhitespaceTrivia)
                {
                    // The two user items are dropped, and `eol` then `ws` are committed in their
                    // place.
                    return new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, tail.TailOrNull, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state))));
                }
            }
            if (users.TailOrNull != null)
            {
                SyntaxTrivia head = users.HeadOrDefault;
                if (CSharpExtensions.Kind(head) == SyntaxKind.EndOfLineTrivia)
                {
                    // The user's own end-of-line `head` is committed instead of `eol`, which is
                    // discarded. For example, `users` = [EOL, X] gives (ws::rest, [X],
                    // head::state).
                    return new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(ws, rest), users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(head, state)));
                }
            }
            if (users.TailOrNull != null)
            {
                SyntaxTrivia head = users.HeadOrDefault;
                if (CSharpExtensions.Kind(head) == SyntaxKind.WhitespaceTrivia)
                {
                    // Only reached when the head is not an end-of-line. A leading whitespace item
                    // in `users` is dropped in favour of the matched pair.
                    return new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state))));
                }
            }
            // `users` is empty or starts with something other than end-of-line or whitespace, so
            // it passes through unchanged.
            return new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, users, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state))));
        }
    }
}
