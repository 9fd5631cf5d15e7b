/*
 * Matchers that move a directive or a whitespace run into an output trivia list, steered by the
 * end-of-line and whitespace trivia at the front of a separate pending list. Each method takes the
 * remaining input (rest), the pending list (users) and the output so far (state), and returns a
 * new rest, users and state as one triple. New items are consed onto the front of state, so output
 * is built newest-first and nested Cons calls push their innermost argument first. The leading
 * trivia of users decide what is emitted, what is dropped from users and what goes back onto rest.
 * Only MatchIndentedDirective can return null, which is how an F# option represents None; every
 * other path returns Some.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Core;
using TriviaList = Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>;
using TriviaMatch = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>;

namespace TriviaFormatting
{
    internal static partial class TriviaFormatter
    {
        /// <summary>
        /// With users = [EOL, EOL, x], both breaks leave users and eol1, directive and eol2 are all
        /// emitted. With users = [EOL, x], one break leaves users, eol1 and directive are emitted,
        /// and eol2 goes back to the head of rest. With any other users, users is unchanged and all
        /// three are emitted.
        /// </summary>
        internal static FSharpOption<TriviaMatch> MatchDirectiveBetweenEols(TriviaList users, TriviaList state, TriviaList rest, SyntaxTrivia eol2, SyntaxTrivia eol1, SyntaxTrivia directive, Unit unitVar)
        {
            // An empty FSharpList has a null TailOrNull, so two non-null tails mean users holds at
            // least two elements.
            if (users.TailOrNull != null && users.TailOrNull.TailOrNull != null)
            {
                SyntaxTrivia first = users.HeadOrDefault;
                SyntaxTrivia second = users.TailOrNull.HeadOrDefault;
                if (first.IsKind(SyntaxKind.EndOfLineTrivia) && second.IsKind(SyntaxKind.EndOfLineTrivia))
                {
                    // eol1 is consed first and eol2 last, so eol2 ends at the head of state, the
                    // reverse of source order.
                    return FSharpOption<TriviaMatch>.Some(new TriviaMatch(rest, users.TailOrNull.TailOrNull, TriviaList.Cons(eol2, TriviaList.Cons(directive, TriviaList.Cons(eol1, state)))));
                }
            }
            // A non-null tail means users is not empty, so HeadOrDefault returns a real element
            // rather than a default.
            if (users.TailOrNull != null && users.HeadOrDefault.IsKind(SyntaxKind.EndOfLineTrivia))
            {
                return FSharpOption<TriviaMatch>.Some(new TriviaMatch(TriviaList.Cons(eol2, rest), users.TailOrNull, TriviaList.Cons(directive, TriviaList.Cons(eol1, state))));
            }
            return FSharpOption<TriviaMatch>.Some(new TriviaMatch(rest, users, TriviaList.Cons(eol2, TriviaList.Cons(directive, TriviaList.Cons(eol1, state)))));
        }

        /// <summary>
        /// With two leading breaks, only the first break moves to state and the second stays at the
        /// head of users. Rest is replaced by all, and neither eol nor directive is emitted on that
        /// path. With one or no leading break, it acts like the later branches of
        /// MatchDirectiveBetweenEols, but with no second break to emit or return.
        /// </summary>
        internal static FSharpOption<TriviaMatch> MatchDirectiveWithTail(TriviaList users, TriviaList state, TriviaList rest, SyntaxTrivia eol, SyntaxTrivia directive, TriviaList all, Unit unitVar)
        {
            if (users.TailOrNull != null && users.TailOrNull.TailOrNull != null)
            {
                SyntaxTrivia first = users.HeadOrDefault;
                SyntaxTrivia second = users.TailOrNull.HeadOrDefault;
                if (first.IsKind(SyntaxKind.EndOfLineTrivia) && second.IsKind(SyntaxKind.EndOfLineTrivia))
                {
                    return FSharpOption<TriviaMatch>.Some(new TriviaMatch(all, TriviaList.Cons(second, users.TailOrNull.TailOrNull), TriviaList.Cons(first, state)));
                }
            }
            if (users.TailOrNull != null && users.HeadOrDefault.IsKind(SyntaxKind.EndOfLineTrivia))
            {
                return FSharpOption<TriviaMatch>.Some(new TriviaMatch(rest, users.TailOrNull, TriviaList.Cons(directive, TriviaList.Cons(eol, state))));
            }
            return FSharpOption<TriviaMatch>.Some(new TriviaMatch(rest, users, TriviaList.Cons(directive, TriviaList.Cons(eol, state))));
        }

        /// <summary>
        /// Same three cases as MatchDirectiveWithTail, except that ws is emitted between eol and
        /// directive.
        /// </summary>
        internal static FSharpOption<TriviaMatch> MatchWhitespaceDirectiveLine(TriviaList users, TriviaList state, SyntaxTrivia ws, TriviaList rest, SyntaxTrivia eol, SyntaxTrivia directive, TriviaList all, Unit unitVar)
        {
            if (users.TailOrNull != null && users.TailOrNull.TailOrNull != null)
            {
                SyntaxTrivia first = users.HeadOrDefault;
                SyntaxTrivia second = users.TailOrNull.HeadOrDefault;
                if (first.IsKind(SyntaxKind.EndOfLineTrivia) && second.IsKind(SyntaxKind.EndOfLineTrivia))
                {
                    return FSharpOption<TriviaMatch>.Some(new TriviaMatch(all, TriviaList.Cons(second, users.TailOrNull.TailOrNull), TriviaList.Cons(first, state)));
                }
            }
            if (users.TailOrNull != null && users.HeadOrDefault.IsKind(SyntaxKind.EndOfLineTrivia))
            {
                return FSharpOption<TriviaMatch>.Some(new TriviaMatch(rest, users.TailOrNull, TriviaList.Cons(directive, TriviaList.Cons(ws, TriviaList.Cons(eol, state)))));
            }
            return FSharpOption<TriviaMatch>.Some(new TriviaMatch(rest, users, TriviaList.Cons(directive, TriviaList.Cons(ws, TriviaList.Cons(eol, state)))));
        }

        /// <summary>
        /// Returns null when users starts with a break, then whitespace, then one of the directive
        /// kinds listed. Otherwise it delegates or emits eol, ws and directive.
        /// </summary>
        internal static FSharpOption<TriviaMatch> MatchIndentedDirective(TriviaList users, TriviaList state, SyntaxTrivia ws, TriviaList rest, SyntaxTrivia eol, SyntaxTrivia directive, TriviaList all, Unit unitVar)
        {
            // Three non-null tails mean users has at least three elements, so reading the third
            // head is valid.
            if (users.TailOrNull != null && users.TailOrNull.TailOrNull != null && users.TailOrNull.TailOrNull.TailOrNull != null)
            {
                SyntaxTrivia first = users.HeadOrDefault;
                SyntaxTrivia second = users.TailOrNull.HeadOrDefault;
                SyntaxTrivia third = users.TailOrNull.TailOrNull.HeadOrDefault;
                if (first.IsKind(SyntaxKind.EndOfLineTrivia) && second.IsKind(SyntaxKind.WhitespaceTrivia))
                {
                    SyntaxKind thirdKind = third.Kind();
                    if (thirdKind == SyntaxKind.IfDirectiveTrivia
                        || thirdKind == SyntaxKind.ElifDirectiveTrivia
                        || thirdKind == SyntaxKind.ElseDirectiveTrivia
                        || thirdKind == SyntaxKind.EndIfDirectiveTrivia
                        || thirdKind == SyntaxKind.RegionDirectiveTrivia
                        || thirdKind == SyntaxKind.EndRegionDirectiveTrivia
                        || thirdKind == SyntaxKind.ErrorDirectiveTrivia
                        || thirdKind == SyntaxKind.WarningDirectiveTrivia
                        || thirdKind == SyntaxKind.LineDirectiveTrivia
                        || thirdKind == SyntaxKind.PragmaWarningDirectiveTrivia
                        || thirdKind == SyntaxKind.PragmaChecksumDirectiveTrivia)
                    {
                        return null;
                    }
                }
            }
            SyntaxKind directiveKind = directive.Kind();
            // Only #if, #elif and #region reach the two-break case of
            // MatchWhitespaceDirectiveLine. Other directive kinds go straight to the one-break and
            // no-break cases below.
            if (directiveKind == SyntaxKind.IfDirectiveTrivia || directiveKind == SyntaxKind.ElifDirectiveTrivia || directiveKind == SyntaxKind.RegionDirectiveTrivia)
            {
                return MatchWhitespaceDirectiveLine(users, state, ws, rest, eol, directive, all, null);
            }
            // Same as the last two branches of MatchWhitespaceDirectiveLine: a leading break is
            // dropped from users, and eol, ws and directive are emitted in every case.
            if (users.TailOrNull != null && users.HeadOrDefault.IsKind(SyntaxKind.EndOfLineTrivia))
            {
                return FSharpOption<TriviaMatch>.Some(new TriviaMatch(rest, users.TailOrNull, TriviaList.Cons(directive, TriviaList.Cons(ws, TriviaList.Cons(eol, state)))));
            }
            return FSharpOption<TriviaMatch>.Some(new TriviaMatch(rest, users, TriviaList.Cons(directive, TriviaList.Cons(ws, TriviaList.Cons(eol, state)))));
        }

        /// <summary>
        /// With users = [EOL, WS, x], both leave users and eol then ws are emitted. With users =
        /// [EOL, x], that break from users is emitted instead of eol, and ws goes back onto rest. A
        /// leading whitespace alone is dropped and eol, ws are emitted. Otherwise users is
        /// unchanged and eol, ws are emitted.
        /// </summary>
        internal static FSharpOption<TriviaMatch> MatchWhitespaceEol2(TriviaList users, TriviaList state, SyntaxTrivia ws, TriviaList rest, SyntaxTrivia eol, Unit unitVar)
        {
            if (users.TailOrNull != null && users.TailOrNull.TailOrNull != null)
            {
                SyntaxTrivia first = users.HeadOrDefault;
                SyntaxTrivia second = users.TailOrNull.HeadOrDefault;
                if (first.IsKind(SyntaxKind.EndOfLineTrivia) && second.IsKind(SyntaxKind.WhitespaceTrivia))
                {
                    return FSharpOption<TriviaMatch>.Some(new TriviaMatch(rest, users.TailOrNull.TailOrNull, TriviaList.Cons(ws, TriviaList.Cons(eol, state))));
                }
            }
            if (users.TailOrNull != null && users.HeadOrDefault.IsKind(SyntaxKind.EndOfLineTrivia))
            {
                // The emitted item is users' own head, not the eol parameter, so the eol parameter
                // is left out of state on this path.
                return FSharpOption<TriviaMatch>.Some(new TriviaMatch(TriviaList.Cons(ws, rest), users.TailOrNull, TriviaList.Cons(users.HeadOrDefault, state)));
            }
            if (users.TailOrNull != null && users.HeadOrDefault.IsKind(SyntaxKind.WhitespaceTrivia))
            {
                return FSharpOption<TriviaMatch>.Some(new TriviaMatch(rest, users.TailOrNull, TriviaList.Cons(ws, TriviaList.Cons(eol, state))));
            }
            return FSharpOption<TriviaMatch>.Some(new TriviaMatch(rest, users, TriviaList.Cons(ws, TriviaList.Cons(eol, state))));
        }
    }
}
