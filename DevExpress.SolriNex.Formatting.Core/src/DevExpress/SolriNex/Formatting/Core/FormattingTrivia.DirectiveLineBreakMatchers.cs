/*
 * Pattern-matching steps over F# lists of Roslyn trivia that recognize preprocessor-directive
 * shapes such as end-of-line, directive, whitespace and end-of-line, or a run of disabled text.
 * Each step takes the accumulated state, a list of user trivia and the remaining trivia, and
 * either returns null (F# None) or Some of a triple: the trivia still to match, the user list left
 * over, and the new state. Matched items are consed onto the front of the state, so it holds the
 * newest item first. Three matchers pass the pieces they split off to continuation objects, whose
 * results become their own.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        /// <summary>
        /// Matches end-of-line, a directive, whitespace and end-of-line at the head of trivia, then
        /// passes the pieces and everything after the fourth item to a SpacingTriviaContinuation
        /// and returns its result unchanged. For example, [EOL, #region, WS, EOL, X] reaches the
        /// continuation with rest = [X]; [EOL, #region, EOL] returns null because the third item is
        /// not whitespace.
        /// </summary>
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> TryMatchSpaceBeforeTrivia(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> trivia)
        {
            // An F# list cell's TailOrNull is null only for the empty list, so each nested test of
            // a cell's tail proves one more element exists; four levels mean at least four items.
            if (trivia.TailOrNull != null)
            {
                var firstCell = trivia;
                if (firstCell.TailOrNull.TailOrNull != null)
                {
                    var secondCell = firstCell.TailOrNull;
                    if (secondCell.TailOrNull.TailOrNull != null)
                    {
                        var thirdCell = secondCell.TailOrNull;
                        if (thirdCell.TailOrNull.TailOrNull != null)
                        {
                            var fourthCell = thirdCell.TailOrNull;
                            // These four reads come after the length checks, so each head is a
                            // real trivia and never the default placeholder of an empty cell.
                            var third = thirdCell.HeadOrDefault;
                            var fourth = fourthCell.HeadOrDefault;
                            var first = firstCell.HeadOrDefault;
                            var second = secondCell.HeadOrDefault;
                            var isDirective = false;
                            // Eleven directive kinds count here; #define, #undef, #nullable and
                            // other directive kinds leave isDirective false and the match fails.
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
                                }
                            }
                            // The directive test comes first so the kinds of the third and fourth
                            // items only matter once the line opens with end-of-line and a
                            // directive.
                            if (isDirective && third.Kind() == SyntaxKind.WhitespaceTrivia && fourth.Kind() == SyntaxKind.EndOfLineTrivia)
                            {
                                var rest = fourthCell.TailOrNull;
                                // The continuation receives state and users untouched; any change
                                // to them happens inside it, so this method adds nothing to state
                                // itself.
                                var continuation = new SpacingTriviaContinuation(state, users, third, rest, fourth, first, second);
                                return continuation.Invoke(default(Unit));
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Matches end-of-line followed by a directive, then passes the tail after the directive
        /// and the full original trivia list to a DirectiveCommentMatcher and returns its result.
        /// Needs at least two items; [EOL] or [EOL, WS, #if] returns null.
        /// </summary>
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> TryMatchSpaceThenKeywordTrivia(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> trivia)
        {
            if (trivia.TailOrNull != null)
            {
                var firstCell = trivia;
                // Two items are enough here because the shape inspects only the end-of-line and
                // the directive.
                if (firstCell.TailOrNull.TailOrNull != null)
                {
                    var secondCell = firstCell.TailOrNull;
                    var first = firstCell.HeadOrDefault;
                    var second = secondCell.HeadOrDefault;
                    var isDirective = false;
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
                        }
                    }
                    if (isDirective)
                    {
                        var rest = secondCell.TailOrNull;
                        // The unmodified trivia goes in alongside the split pieces, so the matcher
                        // can still fall back to the whole input.
                        var matcher = new DirectiveCommentMatcher(state, users, rest, first, second, trivia);
                        return matcher.Invoke(default(Unit));
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Matches end-of-line, whitespace and a directive, in that order, and hands the pieces,
        /// the tail after the directive and the original list to a DirectiveTriviaMatcher. Needs at
        /// least three items; for [EOL, WS, #endif, Y] the tail is [Y].
        /// </summary>
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> TryMatchSpaceThenEndOfLineRun(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, KeepTriviaOptions general, FSharpList<SyntaxTrivia> trivia)
        {
            if (trivia.TailOrNull != null)
            {
                var firstCell = trivia;
                if (firstCell.TailOrNull.TailOrNull != null)
                {
                    var secondCell = firstCell.TailOrNull;
                    if (secondCell.TailOrNull.TailOrNull != null)
                    {
                        var thirdCell = secondCell.TailOrNull;
                        var second = secondCell.HeadOrDefault;
                        var first = firstCell.HeadOrDefault;
                        var third = thirdCell.HeadOrDefault;
                        var isDirective = false;
                        // The directive test here applies to the third item, not the second,
                        // because indentation sits between the line break and the directive.
                        if (first.Kind() == SyntaxKind.EndOfLineTrivia && second.Kind() == SyntaxKind.WhitespaceTrivia)
                        {
                            switch (third.Kind())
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
                            }
                        }
                        if (isDirective)
                        {
                            var rest = thirdCell.TailOrNull;
                            // As with the other continuations, state and users are passed through
                            // and the matcher's result is returned as is.
                            var matcher = new DirectiveTriviaMatcher(state, users, second, rest, first, third, trivia);
                            return matcher.Invoke(default(Unit));
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Matches whitespace followed by a directive and returns one of two results depending on
        /// the user list, so it never returns null once that shape is found.
        /// </summary>
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> TryMatchEndOfLineBeforeSpace(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> trivia)
        {
            if (trivia.TailOrNull != null)
            {
                var firstCell = trivia;
                if (firstCell.TailOrNull.TailOrNull != null)
                {
                    var secondCell = firstCell.TailOrNull;
                    var first = firstCell.HeadOrDefault;
                    var second = secondCell.HeadOrDefault;
                    var isDirective = false;
                    // Unlike the matchers above, the shape starts with whitespace and has no
                    // leading end-of-line.
                    if (first.Kind() == SyntaxKind.WhitespaceTrivia)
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
                        }
                    }
                    if (isDirective)
                    {
                        var rest = secondCell.TailOrNull;
                        // If the user list is empty or does not start with end-of-line, this
                        // branch is skipped and the directive pair itself is consumed below.
                        if (users.TailOrNull != null)
                        {
                            var userHead = users.HeadOrDefault;
                            if (userHead.Kind() == SyntaxKind.EndOfLineTrivia)
                            {
                                var userRest = users.TailOrNull;
                                // This consumes only the user's end-of-line and leaves trivia
                                // exactly as given. For example, users [EOL_u, Z] with trivia [WS,
                                // #endif] gives ([WS, #endif], [Z], EOL_u :: state), so a later
                                // call sees the same whitespace and directive again.
                                return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(trivia, userRest, FSharpList<SyntaxTrivia>.Cons(userHead, state)));
                            }
                        }
                        // Whitespace is pushed first and the directive second, so the directive
                        // ends up on top of the state. With trivia [WS, #endif, Y] the result is
                        // ([Y], users, #endif :: WS :: state).
                        return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, users, FSharpList<SyntaxTrivia>.Cons(second, FSharpList<SyntaxTrivia>.Cons(first, state))));
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Matches a list of exactly two items, a directive then whitespace, and keeps the
        /// whitespace as the only trivia left to match.
        /// </summary>
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> TryMatchTrailingEndOfLine(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> trivia)
        {
            if (trivia.TailOrNull != null)
            {
                var firstCell = trivia;
                if (firstCell.TailOrNull.TailOrNull != null)
                {
                    var secondCell = firstCell.TailOrNull;
                    // This test requires the list to end after the second item; a third item of
                    // any kind makes the method return null.
                    if (secondCell.TailOrNull.TailOrNull == null)
                    {
                        var second = secondCell.HeadOrDefault;
                        var first = firstCell.HeadOrDefault;
                        var isDirective = false;
                        switch (first.Kind())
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
                        }
                        // Here the directive must be the first item, with the whitespace after it,
                        // the reverse of the order the whitespace-then-directive matcher accepts.
                        if (isDirective && second.Kind() == SyntaxKind.WhitespaceTrivia)
                        {
                            if (users.TailOrNull != null)
                            {
                                var userHead = users.HeadOrDefault;
                                if (userHead.Kind() == SyntaxKind.EndOfLineTrivia)
                                {
                                    var userRest = users.TailOrNull;
                                    // A leading user end-of-line is taken as well and placed above
                                    // the directive in the state: for users [EOL_u, Z] the result
                                    // is ([WS], [Z], EOL_u :: directive :: state).
                                    return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(second, FSharpList<SyntaxTrivia>.Empty), userRest, FSharpList<SyntaxTrivia>.Cons(userHead, FSharpList<SyntaxTrivia>.Cons(first, state))));
                                }
                            }
                            // Without a user end-of-line only the directive moves to the state,
                            // and users come back unchanged.
                            return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(second, FSharpList<SyntaxTrivia>.Empty), users, FSharpList<SyntaxTrivia>.Cons(first, state)));
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Takes one directive from the head of trivia and pushes it onto the state. The user value
        /// is generic and is returned untouched, so this matcher can run with any kind of user
        /// data.
        /// </summary>
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, T, FSharpList<SyntaxTrivia>>> TryMatchKeywordTrivia<T>(FSharpList<SyntaxTrivia> state, T users, FSharpList<SyntaxTrivia> trivia)
        {
            if (trivia.TailOrNull != null)
            {
                var head = trivia.HeadOrDefault;
                var isDirective = false;
                switch (head.Kind())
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
                }
                if (isDirective)
                {
                    var rest = trivia.TailOrNull;
                    // Only the single directive is consumed; whitespace or end-of-line around it
                    // must be taken by other matchers.
                    return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, T, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, T, FSharpList<SyntaxTrivia>>(rest, users, FSharpList<SyntaxTrivia>.Cons(head, state)));
                }
            }
            return null;
        }

        /// <summary>
        /// Takes a single disabled-text item, the text inside an inactive conditional branch, from
        /// the head of trivia onto the state, passing the user value through unchanged. Any other
        /// head kind, or an empty list, gives null.
        /// </summary>
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, T, FSharpList<SyntaxTrivia>>> TryMatchLeadingTriviaOfKind<T>(FSharpList<SyntaxTrivia> state, T users, FSharpList<SyntaxTrivia> trivia)
        {
            if (trivia.TailOrNull != null)
            {
                var head = trivia.HeadOrDefault;
                // Only DisabledTextTrivia qualifies.
                if (head.Kind() == SyntaxKind.DisabledTextTrivia)
                {
                    var rest = trivia.TailOrNull;
                    return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, T, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, T, FSharpList<SyntaxTrivia>>(rest, users, FSharpList<SyntaxTrivia>.Cons(head, state)));
                }
            }
            return null;
        }

        /// <summary>
        /// Advances through two lists together while they agree. When both exists and users are
        /// non-empty and their heads are equal, it drops both heads and pushes the one from exists
        /// onto the state. Either list being empty, or the heads differing, gives null.
        /// </summary>
        public static FSharpOption<Tuple<FSharpList<T>, FSharpList<T>, FSharpList<T>>> TryMatchEqualHeads<T>(FSharpList<T> state, FSharpList<T> users, FSharpList<T> exists)
        {
            if (exists.TailOrNull != null)
            {
                if (users.TailOrNull != null)
                {
                    var userHead = users.HeadOrDefault;
                    var existingHead = exists.HeadOrDefault;
                    // F# generic equality is used here, so for SyntaxTrivia the outcome depends on
                    // that type's own Equals rather than on the trivia's text.
                    if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(existingHead, userHead))
                    {
                        var userRest = users.TailOrNull;
                        var existingRest = exists.TailOrNull;
                        // The remaining exists list comes first in the triple, matching the
                        // trivia-first order of the other matchers, so any of them can be tried in
                        // the same position.
                        return FSharpOption<Tuple<FSharpList<T>, FSharpList<T>, FSharpList<T>>>.Some(new Tuple<FSharpList<T>, FSharpList<T>, FSharpList<T>>(existingRest, userRest, FSharpList<T>.Cons(existingHead, state)));
                    }
                }
            }
            return null;
        }
    }
}
