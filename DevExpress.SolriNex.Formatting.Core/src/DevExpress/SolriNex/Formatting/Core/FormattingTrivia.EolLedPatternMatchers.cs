/*
 * Pattern matchers that each inspect the front of a list of Roslyn syntax trivia for a fixed
 * sequence of end-of-line, whitespace, comment or preprocessor-directive trivia. On a match they
 * consume some of it and return a tuple of the unconsumed trivia, the updated user trivia and the
 * updated state list. A matcher returns null, which is F# None, when the front does not match, so
 * a caller can try matchers in turn until one yields Some. State only grows by consing, so the
 * most recently emitted trivia sits at its head. Two matchers pass the matched pieces to closure
 * types and invoke them at once with unit, and several ask a caller-supplied function for
 * indentation trivia.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        /// <summary>
        /// Matches a list starting with two end-of-line trivia but consumes only the first, so the
        /// second EOL stays at the head of the remaining trivia for the next match to see. For
        /// example, [EOL, EOL, X] yields remaining [EOL, X].
        /// </summary>
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> MatchKeptEndOfLine(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, FormattingTrivia.KeepTriviaOptions general, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map, FSharpList<SyntaxTrivia> trivia)
        {
            // A non-empty check on trivia, then one on its tail, together require at least two
            // items before both heads are read.
            if (trivia.TailOrNull != null)
            {
                FSharpList<SyntaxTrivia> rest = trivia.TailOrNull;
                if (rest.TailOrNull != null)
                {
                    SyntaxTrivia first = trivia.HeadOrDefault;
                    SyntaxTrivia second = rest.HeadOrDefault;
                    if (first.Kind() == SyntaxKind.EndOfLineTrivia && second.Kind() == SyntaxKind.EndOfLineTrivia)
                    {
                        FSharpList<SyntaxTrivia> tail = rest.TailOrNull;
                        // The first EOL is added to state only when checkCanKeepEOL accepts it,
                        // but it is consumed from the input either way.
                        bool eolState = FormattingTrivia.checkCanKeepEOL(state, general, map, first);
                        FSharpList<SyntaxTrivia> state2;
                        if (eolState)
                        {
                            state2 = FSharpList<SyntaxTrivia>.Cons(first, state);
                        }
                        else
                        {
                            state2 = state;
                        }
                        FSharpList<SyntaxTrivia> users2;
                        // One leading EOL is taken off the user trivia only when the EOL was kept,
                        // so both lists advance together. An empty users list, or one not starting
                        // with EOL, passes through unchanged.
                        if (users.TailOrNull != null && users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia && eolState)
                        {
                            users2 = users.TailOrNull;
                        }
                        else
                        {
                            users2 = users;
                        }
                        // Tuple order is remaining trivia, users, then state.
                        return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(second, tail), users2, state2));
                    }
                }
            }
            // With fewer than two items or a pair that is not EOL, EOL, the result is None and the
            // caller's lists are untouched.
            return null;
        }

        /// <summary>
        /// Matches an end-of-line followed by a single-line or multi-line comment, consumes both
        /// and records them in state, with indentation from userInd between them when it supplies
        /// one. The users value passes through unchanged, which is why its type can be generic.
        /// </summary>
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, T, FSharpList<SyntaxTrivia>>> MatchTriviaPairWithUserIndex<T>(FSharpList<SyntaxTrivia> state, T users, FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpOption<SyntaxTrivia>> userInd, FSharpList<SyntaxTrivia> trivia)
        {
            if (trivia.TailOrNull != null)
            {
                FSharpList<SyntaxTrivia> rest = trivia.TailOrNull;
                if (rest.TailOrNull != null)
                {
                    SyntaxTrivia eol = trivia.HeadOrDefault;
                    SyntaxTrivia comment = rest.HeadOrDefault;
                    bool matched;
                    if (eol.Kind() == SyntaxKind.EndOfLineTrivia)
                    {
                        if (comment.Kind() == SyntaxKind.SingleLineCommentTrivia)
                        {
                            matched = true;
                        }
                        else
                        {
                            matched = comment.Kind() == SyntaxKind.MultiLineCommentTrivia;
                        }
                    }
                    else
                    {
                        matched = false;
                    }
                    if (matched)
                    {
                        FSharpList<SyntaxTrivia> tail = rest.TailOrNull;
                        // userInd is called only after the pattern has matched, with null as the
                        // F# unit argument, and it may return None.
                        FSharpOption<SyntaxTrivia> indent = userInd.Invoke(null);
                        FSharpList<SyntaxTrivia> state2;
                        if (indent == null)
                        {
                            // State is built newest-first, so the head is the comment, then the
                            // optional indentation, then the EOL, all ahead of the earlier state.
                            state2 = FSharpList<SyntaxTrivia>.Cons(comment, FSharpList<SyntaxTrivia>.Cons(eol, state));
                        }
                        else
                        {
                            state2 = FSharpList<SyntaxTrivia>.Cons(comment, FSharpList<SyntaxTrivia>.Cons(indent.Value, FSharpList<SyntaxTrivia>.Cons(eol, state)));
                        }
                        // Remaining trivia starts just after the comment.
                        return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, T, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, T, FSharpList<SyntaxTrivia>>(tail, users, state2));
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Matches EOL, whitespace, single-line comment, EOL at the front of the list, which needs
        /// at least four items. The outcome is left entirely to a CommentLineMatcher built from the
        /// captured pieces.
        /// </summary>
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> MatchQuadTriviaPattern(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpOption<SyntaxTrivia>> userInd, FSharpList<SyntaxTrivia> trivia)
        {
            if (trivia.TailOrNull != null)
            {
                FSharpList<SyntaxTrivia> rest1 = trivia.TailOrNull;
                if (rest1.TailOrNull != null)
                {
                    FSharpList<SyntaxTrivia> rest2 = rest1.TailOrNull;
                    if (rest2.TailOrNull != null)
                    {
                        FSharpList<SyntaxTrivia> rest3 = rest2.TailOrNull;
                        // Four nested non-empty checks guarantee that all four heads exist before
                        // they are read.
                        if (rest3.TailOrNull != null)
                        {
                            SyntaxTrivia first = trivia.HeadOrDefault;
                            SyntaxTrivia second = rest1.HeadOrDefault;
                            SyntaxTrivia third = rest2.HeadOrDefault;
                            SyntaxTrivia fourth = rest3.HeadOrDefault;
                            if (first.Kind() == SyntaxKind.EndOfLineTrivia && second.Kind() == SyntaxKind.WhitespaceTrivia && third.Kind() == SyntaxKind.SingleLineCommentTrivia && fourth.Kind() == SyntaxKind.EndOfLineTrivia)
                            {
                                // These are the items after the fourth. What is consumed and what
                                // enters state is decided by CommentLineMatcher, not here.
                                FSharpList<SyntaxTrivia> remaining = rest3.TailOrNull;
                                FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> matcher = new FormattingTrivia.CommentLineMatcher(state, users, userInd, second, remaining, fourth, first, third, trivia);
                                // The closure is run at once with null as unit, and its option
                                // result is returned as is.
                                return matcher.Invoke(null);
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Matches EOL, whitespace, multi-line comment and rebuilds the comment so that each of its
        /// continuation lines starts with the chosen indentation.
        /// </summary>
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, T, FSharpList<SyntaxTrivia>>> ReindentCommentBlock<T>(FSharpList<SyntaxTrivia> state, T users, FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpOption<SyntaxTrivia>> userInd, FSharpList<SyntaxTrivia> trivia)
        {
            if (trivia.TailOrNull != null)
            {
                FSharpList<SyntaxTrivia> rest1 = trivia.TailOrNull;
                if (rest1.TailOrNull != null)
                {
                    FSharpList<SyntaxTrivia> rest2 = rest1.TailOrNull;
                    if (rest2.TailOrNull != null)
                    {
                        SyntaxTrivia eol = trivia.HeadOrDefault;
                        SyntaxTrivia whitespace = rest1.HeadOrDefault;
                        SyntaxTrivia comment = rest2.HeadOrDefault;
                        if (eol.Kind() == SyntaxKind.EndOfLineTrivia && whitespace.Kind() == SyntaxKind.WhitespaceTrivia && comment.Kind() == SyntaxKind.MultiLineCommentTrivia)
                        {
                            FSharpList<SyntaxTrivia> tail = rest2.TailOrNull;
                            // The indentation is userInd's value when it returns Some. Otherwise
                            // it is the whitespace that preceded the comment, so the original
                            // indent is the fallback.
                            SyntaxTrivia defaultValue = Operators.DefaultArg<SyntaxTrivia>(userInd.Invoke(null), whitespace);
                            SyntaxTrivia reindented = SyntaxFactory.SyntaxTrivia(SyntaxKind.MultiLineCommentTrivia, System.Text.RegularExpressions.Regex.Replace(comment.ToString(), "\r\n *", "\r\n" + defaultValue.ToString()));
                            // The chosen indentation takes the place of the original whitespace in
                            // state. The head is the rebuilt comment, then the indentation, then
                            // the EOL, and remaining starts after the comment.
                            return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, T, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, T, FSharpList<SyntaxTrivia>>(tail, users, FSharpList<SyntaxTrivia>.Cons(reindented, FSharpList<SyntaxTrivia>.Cons(defaultValue, FSharpList<SyntaxTrivia>.Cons(eol, state)))));
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Matches a list of exactly three trivia: an EOL, one of the listed preprocessor
        /// directives, then whitespace. The EOL and the directive move into state, while the
        /// trailing whitespace comes back as the only remaining item.
        /// </summary>
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> MatchWhitespaceAroundToken<T>(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, T userInd, FSharpList<SyntaxTrivia> trivia)
        {
            if (trivia.TailOrNull != null)
            {
                FSharpList<SyntaxTrivia> rest1 = trivia.TailOrNull;
                if (rest1.TailOrNull != null)
                {
                    FSharpList<SyntaxTrivia> rest2 = rest1.TailOrNull;
                    // rest2 must hold exactly one item, so a list with a fourth trivia fails to
                    // match.
                    if (rest2.TailOrNull != null && rest2.TailOrNull.TailOrNull == null)
                    {
                        SyntaxTrivia first = trivia.HeadOrDefault;
                        SyntaxTrivia second = rest1.HeadOrDefault;
                        SyntaxTrivia third = rest2.HeadOrDefault;
                        bool isDirective;
                        if (first.Kind() == SyntaxKind.EndOfLineTrivia)
                        {
                            // Only these eleven directive kinds count. Any other kind in second
                            // position makes the match fail.
                            switch (second.Kind())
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
                                    isDirective = true;
                                    break;
                                default:
                                    isDirective = false;
                                    break;
                            }
                        }
                        else
                        {
                            isDirective = false;
                        }
                        if (isDirective && third.Kind() == SyntaxKind.WhitespaceTrivia)
                        {
                            FSharpList<SyntaxTrivia> users2;
                            // A leading EOL is dropped from users, and a users list that is a
                            // single whitespace trivia is emptied. Anything else, including an
                            // empty list, is kept.
                            if (users.TailOrNull != null && users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia)
                            {
                                users2 = users.TailOrNull;
                            }
                            else if (users.TailOrNull != null && users.TailOrNull.TailOrNull == null && users.HeadOrDefault.Kind() == SyntaxKind.WhitespaceTrivia)
                            {
                                users2 = FSharpList<SyntaxTrivia>.Empty;
                            }
                            else
                            {
                                users2 = users;
                            }
                            // Remaining becomes [whitespace] and state becomes directive, then
                            // EOL, ahead of the earlier state.
                            return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(third, FSharpList<SyntaxTrivia>.Empty), users2, FSharpList<SyntaxTrivia>.Cons(second, FSharpList<SyntaxTrivia>.Cons(first, state))));
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Matches EOL, a listed directive, then EOL at the front of the list, which needs at least
        /// three items. It defers to DeferredWhitespaceMatch, passing the items after the third
        /// trivia.
        /// </summary>
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> MatchSpacedTriviaTriple(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> trivia)
        {
            if (trivia.TailOrNull != null)
            {
                FSharpList<SyntaxTrivia> rest1 = trivia.TailOrNull;
                if (rest1.TailOrNull != null)
                {
                    FSharpList<SyntaxTrivia> rest2 = rest1.TailOrNull;
                    if (rest2.TailOrNull != null)
                    {
                        SyntaxTrivia first = trivia.HeadOrDefault;
                        SyntaxTrivia second = rest1.HeadOrDefault;
                        SyntaxTrivia third = rest2.HeadOrDefault;
                        bool isDirective;
                        if (first.Kind() == SyntaxKind.EndOfLineTrivia)
                        {
                            switch (second.Kind())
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
                                    isDirective = true;
                                    break;
                                default:
                                    isDirective = false;
                                    break;
                            }
                        }
                        else
                        {
                            isDirective = false;
                        }
                        // Unlike the whitespace matcher above, any number of items may follow the
                        // third trivia here.
                        if (isDirective && third.Kind() == SyntaxKind.EndOfLineTrivia)
                        {
                            FSharpList<SyntaxTrivia> remaining = rest2.TailOrNull;
                            FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> matcher = new FormattingTrivia.DeferredWhitespaceMatch(state, users, remaining, third, first, second);
                            // The closure is run at once with null as unit, and it alone decides
                            // the resulting lists.
                            return matcher.Invoke(null);
                        }
                    }
                }
            }
            // None is returned for fewer than three items, a non-EOL first item, an unlisted
            // directive or a non-EOL third item.
            return null;
        }
    }
}
