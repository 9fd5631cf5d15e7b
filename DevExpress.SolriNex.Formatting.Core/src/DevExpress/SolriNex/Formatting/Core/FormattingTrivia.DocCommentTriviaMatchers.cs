/*
 * Matchers that each test the head of an existing trivia list for a fixed run of whitespace,
 * end-of-line and documentation-comment trivia and, on a match, return the rest of that list, the
 * rest of the user list and a new output state. Output is built by consing onto state, so the
 * newest trivia sits at the head and the list reads in reverse. A null result, which F# treats as
 * None, means no match, and the caller keeps its three inputs as they were. When the user list
 * starts with an end-of-line, each matcher takes that line break from the user list.
 */
using System;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Core;
using TriviaList = Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>;

namespace DevExpress.SolriNex.Formatting.Core
{
    using TriviaMatch = FSharpOption<Tuple<TriviaList, TriviaList, TriviaList>>;

    public static partial class FormattingTrivia
    {
        /// <summary>
        /// Matches whitespace, a single-line documentation comment, an end-of-line and whitespace
        /// at the head of exists; four length checks come first because Head on an empty F# list
        /// throws.
        /// </summary>
        public static TriviaMatch MatchWhitespaceLineSequence(TriviaList state, TriviaList users, TriviaList exists)
        {
            if (exists.IsEmpty)
                return null;
            var second = exists.Tail;
            if (second.IsEmpty)
                return null;
            var third = second.Tail;
            if (third.IsEmpty)
                return null;
            var fourth = third.Tail;
            if (fourth.IsEmpty)
                return null;

            var leading = exists.Head;
            var comment = second.Head;
            var lineEnd = third.Head;
            var trailing = fourth.Head;
            if (comment.Kind() != SyntaxKind.SingleLineDocumentationCommentTrivia
                || leading.Kind() != SyntaxKind.WhitespaceTrivia
                || lineEnd.Kind() != SyntaxKind.EndOfLineTrivia
                || trailing.Kind() != SyntaxKind.WhitespaceTrivia)
                return null;

            var rest = fourth.Tail;
            // With a user line break, the existing end-of-line is dropped and the user's one is
            // pushed first, so state reads forward as user EOL, whitespace, comment, whitespace,
            // while the four existing trivia are still consumed.
            if (!users.IsEmpty && users.Head.Kind() == SyntaxKind.EndOfLineTrivia)
            {
                var user = users.Head;
                return TriviaMatch.Some(Tuple.Create(rest, users.Tail,
                    TriviaList.Cons(trailing, TriviaList.Cons(comment, TriviaList.Cons(leading, TriviaList.Cons(user, state))))));
            }
            return TriviaMatch.Some(Tuple.Create(rest, users,
                TriviaList.Cons(trailing, TriviaList.Cons(lineEnd, TriviaList.Cons(comment, TriviaList.Cons(leading, state))))));
        }

        public static TriviaMatch MatchWhitespaceLineEnd(TriviaList state, TriviaList users, TriviaList exists)
        {
            if (exists.IsEmpty)
                return null;
            var second = exists.Tail;
            if (second.IsEmpty)
                return null;

            var comment = exists.Head;
            var whitespace = second.Head;
            if (comment.Kind() != SyntaxKind.SingleLineDocumentationCommentTrivia || whitespace.Kind() != SyntaxKind.WhitespaceTrivia)
                return null;

            var rest = second.Tail;
            // Here exists is returned unconsumed and only the user's end-of-line moves to state,
            // so a repeat call sees the same comment again with one fewer user line break.
            if (!users.IsEmpty && users.Head.Kind() == SyntaxKind.EndOfLineTrivia)
                return TriviaMatch.Some(Tuple.Create(exists, users.Tail, TriviaList.Cons(users.Head, state)));
            return TriviaMatch.Some(Tuple.Create(rest, users, TriviaList.Cons(whitespace, TriviaList.Cons(comment, state))));
        }

        /// <summary>
        /// Matches whitespace, a multi-line documentation comment and an end-of-line, consuming all
        /// three only when no user line break is waiting.
        /// </summary>
        public static TriviaMatch MatchSpacedEolSequence(TriviaList state, TriviaList users, TriviaList exists)
        {
            if (exists.IsEmpty)
                return null;
            var second = exists.Tail;
            if (second.IsEmpty)
                return null;
            var third = second.Tail;
            if (third.IsEmpty)
                return null;

            var leading = exists.Head;
            var comment = second.Head;
            var lineEnd = third.Head;
            if (comment.Kind() != SyntaxKind.MultiLineDocumentationCommentTrivia
                || leading.Kind() != SyntaxKind.WhitespaceTrivia
                || lineEnd.Kind() != SyntaxKind.EndOfLineTrivia)
                return null;

            var rest = third.Tail;
            if (!users.IsEmpty && users.Head.Kind() == SyntaxKind.EndOfLineTrivia)
                return TriviaMatch.Some(Tuple.Create(exists, users.Tail, TriviaList.Cons(users.Head, state)));
            return TriviaMatch.Some(Tuple.Create(rest, users,
                TriviaList.Cons(lineEnd, TriviaList.Cons(comment, TriviaList.Cons(leading, state)))));
        }

        /// <summary>
        /// Same rule as the matcher above, but without the leading whitespace: a multi-line
        /// documentation comment followed by an end-of-line.
        /// </summary>
        public static TriviaMatch MatchLeadingTriviaPair(TriviaList state, TriviaList users, TriviaList exists)
        {
            if (exists.IsEmpty)
                return null;
            var second = exists.Tail;
            if (second.IsEmpty)
                return null;

            var comment = exists.Head;
            var lineEnd = second.Head;
            if (comment.Kind() != SyntaxKind.MultiLineDocumentationCommentTrivia || lineEnd.Kind() != SyntaxKind.EndOfLineTrivia)
                return null;

            var rest = second.Tail;
            if (!users.IsEmpty && users.Head.Kind() == SyntaxKind.EndOfLineTrivia)
                return TriviaMatch.Some(Tuple.Create(exists, users.Tail, TriviaList.Cons(users.Head, state)));
            return TriviaMatch.Some(Tuple.Create(rest, users, TriviaList.Cons(lineEnd, TriviaList.Cons(comment, state))));
        }

        /// <summary>
        /// Because state is built in reverse, Head is the trivia pushed last, so this asks whether
        /// the output so far ends with a line break; an empty state gives false.
        /// </summary>
        public static bool stateEndsEOL(TriviaList state)
        {
            return !state.IsEmpty && state.Head.Kind() == SyntaxKind.EndOfLineTrivia;
        }

        /// <summary>
        /// Matches only when exists holds exactly one trivia and it is whitespace; a longer list
        /// returns null.
        /// </summary>
        public static TriviaMatch MatchTriviaAfterDirective(TriviaList state, TriviaList users, bool afterDirective, TriviaList exists)
        {
            if (exists.IsEmpty || !exists.Tail.IsEmpty)
                return null;

            var space = exists.Head;
            if (space.Kind() != SyntaxKind.WhitespaceTrivia)
                return null;

            // With no user trivia left, the space is pushed and the result comes from getState.
            if (users.IsEmpty)
                return getState<TriviaList, SyntaxTrivia, SyntaxTrivia>(TriviaList.Cons(space, state));

            var user = users.Head;
            // A lone user end-of-line is dropped when afterDirective is true; otherwise it is
            // pushed before the space, so state reads forward as EOL, space.
            if (users.Tail.IsEmpty && user.Kind() == SyntaxKind.EndOfLineTrivia)
            {
                var newState = afterDirective
                    ? TriviaList.Cons(space, state)
                    : TriviaList.Cons(space, TriviaList.Cons(user, state));
                return getState<TriviaList, SyntaxTrivia, SyntaxTrivia>(newState);
            }
            // More user trivia follow the line break, so the space is handed back as a one-item
            // existing list to be matched again after the pushed EOL.
            if (user.Kind() == SyntaxKind.EndOfLineTrivia)
                return TriviaMatch.Some(Tuple.Create(TriviaList.Cons(space, TriviaList.Empty), users.Tail, TriviaList.Cons(user, state)));
            return null;
        }
    }
}
