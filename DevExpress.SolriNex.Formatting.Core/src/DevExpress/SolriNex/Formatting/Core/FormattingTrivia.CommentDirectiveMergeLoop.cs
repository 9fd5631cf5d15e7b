/*
 * Merges two trivia lists into one. Invoke walks the exists list a few trivia at a time and
 * matches fixed patterns of line breaks, whitespace, comments, documentation comments and
 * preprocessor directives. Each match decides which trivia to keep, drop, re-indent or replace,
 * and may consume trivia from the head of the users list. Kept trivia are pushed onto the front of
 * state, so state holds the output newest-first. Each pass turns the triple (exists, users, state)
 * into a new triple; when no pattern applies, the remaining lists go to the triviaFolder field
 * together with this instance. Several patterns are handed to helper folders, and their None
 * result lets matching go on to later patterns.
 */
using System;
using System.Text.RegularExpressions;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TriviaList = Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>;
using Step = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        internal sealed partial class TriviaFolder2 : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>
        {
            /// <summary>
            /// Loops in place of recursion. Each pass reads up to four trivia from exists, tries
            /// the patterns in a fixed order, takes the first step that matches and rebinds the
            /// three parameters to it. Patterns run from more specific to more general, so moving
            /// one can change which step wins; for example, the identical-trivia test runs before
            /// all the others. The inline patterns each shorten exists or users.
            /// </summary>
            public override FSharpList<SyntaxTrivia> Invoke(FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state)
            {
                while (true)
                {
                    // head holds the first count trivia of exists. after[i] is exists with its
                    // first i items removed, so after[count] is whatever follows the last item
                    // peeked.
                    SyntaxTrivia[] head = new SyntaxTrivia[4];
                    TriviaList[] after = new TriviaList[5];
                    after[0] = exists;
                    int count = 0;
                    // Stops at four items or at the end of exists; on an empty list count stays 0
                    // and every kind below reads None.
                    while (count < 4 && !after[count].IsEmpty)
                    {
                        head[count] = after[count].Head;
                        after[count + 1] = after[count].Tail;
                        count++;
                    }
                    // Positions past the end get SyntaxKind.None; each pattern also checks count,
                    // so it never reads an unfilled head slot.
                    SyntaxKind k0 = count > 0 ? head[0].Kind() : SyntaxKind.None;
                    SyntaxKind k1 = count > 1 ? head[1].Kind() : SyntaxKind.None;
                    SyntaxKind k2 = count > 2 ? head[2].Kind() : SyntaxKind.None;
                    SyntaxKind k3 = count > 3 ? head[3].Kind() : SyntaxKind.None;
                    // Only the head of users is inspected. Every later use of users.Head is
                    // guarded by userEol, except the identical-trivia test, which checks IsEmpty
                    // itself.
                    bool userEol = !users.IsEmpty && users.Head.Kind() == SyntaxKind.EndOfLineTrivia;
                    bool userWhitespace = !users.IsEmpty && users.Head.Kind() == SyntaxKind.WhitespaceTrivia;

                    // Stays null until a pattern matches. Each later test starts with next ==
                    // null, so only the first match counts.
                    Step next = null;

                    // identical trivia on both sides
                    if (count >= 1 && !users.IsEmpty && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<SyntaxTrivia>(head[0], users.Head))
                    {
                        // A trivia equal in both lists, such as a shared line break, is emitted
                        // once and consumed from both lists.
                        next = Tuple.Create(after[1], users.Tail, TriviaList.Cons(head[0], state));
                    }
                    // line break marked as a region line
                    if (next == null && count >= 1 && k0 == SyntaxKind.EndOfLineTrivia && head[0].HasAnnotation(FormattingTrivia.regionLineAnnotation))
                    {
                        // The region-line break is kept as it is, and a user line break at the
                        // head of users is consumed without being emitted.
                        next = Tuple.Create(after[1], userEol ? users.Tail : users, TriviaList.Cons(head[0], state));
                    }
                    // whitespace, single-line comment, line break
                    if (next == null && count >= 3 && k0 == SyntaxKind.WhitespaceTrivia && k1 == SyntaxKind.SingleLineCommentTrivia && k2 == SyntaxKind.EndOfLineTrivia)
                    {
                        // With a user line break waiting, the whitespace and comment are emitted
                        // but the existing break is pushed back onto exists, so the next pass can
                        // match it against the user's break, for instance by the identical-trivia
                        // test. Without a user break, all three are emitted.
                        if (userEol)
                        {
                            next = Tuple.Create(TriviaList.Cons(head[2], after[3]), users, TriviaList.Cons(head[1], TriviaList.Cons(head[0], state)));
                        }
                        else
                        {
                            next = Tuple.Create(after[3], users, TriviaList.Cons(head[2], TriviaList.Cons(head[1], TriviaList.Cons(head[0], state))));
                        }
                    }
                    // single-line comment, line break
                    if (next == null && count >= 2 && k0 == SyntaxKind.SingleLineCommentTrivia && k1 == SyntaxKind.EndOfLineTrivia)
                    {
                        // Same rule without leading whitespace: the comment is emitted, and the
                        // break is either pushed back for the next pass or emitted at once.
                        if (userEol)
                        {
                            next = Tuple.Create(TriviaList.Cons(head[1], after[2]), users, TriviaList.Cons(head[0], state));
                        }
                        else
                        {
                            next = Tuple.Create(after[2], users, TriviaList.Cons(head[1], TriviaList.Cons(head[0], state)));
                        }
                    }
                    // line break, whitespace, single-line comment, line break
                    if (next == null && count >= 4 && k0 == SyntaxKind.EndOfLineTrivia && k1 == SyntaxKind.WhitespaceTrivia && k2 == SyntaxKind.SingleLineCommentTrivia && k3 == SyntaxKind.EndOfLineTrivia)
                    {
                        // LeadingIndentFolder gets the indent source, all four peeked items and
                        // the whole of exists. A None result lets later patterns try instead.
                        next = ValueOrNull(new LeadingIndentFolder(userInd, users, state, head[1], after[4], head[3], head[0], head[2], exists).Invoke(null));
                    }
                    // multi-line comment re-indented to the user's indent
                    if (next == null && count >= 3 && k0 == SyntaxKind.EndOfLineTrivia && k1 == SyntaxKind.WhitespaceTrivia && k2 == SyntaxKind.MultiLineCommentTrivia)
                    {
                        // Prefers the indent from userInd and falls back to the whitespace already
                        // in front of the comment.
                        SyntaxTrivia indent = Operators.DefaultArg<SyntaxTrivia>(userInd.Invoke(null), head[1]);
                        string text = head[2].ToString();
                        string indentText = indent.ToString();
                        SyntaxTrivia item = SyntaxFactory.SyntaxTrivia(SyntaxKind.MultiLineCommentTrivia, Regex.Replace(text, "\r\n *", "\r\n" + indentText));
                        // The existing whitespace is replaced by the chosen indent in the output,
                        // and the line break before it is kept.
                        next = Tuple.Create(after[3], users, TriviaList.Cons(item, TriviaList.Cons(indent, TriviaList.Cons(head[0], state))));
                    }
                    // line break followed by a comment
                    if (next == null && count >= 2 && k0 == SyntaxKind.EndOfLineTrivia && (k1 == SyntaxKind.SingleLineCommentTrivia || k1 == SyntaxKind.MultiLineCommentTrivia))
                    {
                        // There is no existing whitespace to fall back on here, so without a user
                        // indent the comment follows the break directly.
                        FSharpOption<SyntaxTrivia> indent = userInd.Invoke(null);
                        TriviaList newState;
                        if (indent == null)
                        {
                            newState = TriviaList.Cons(head[1], TriviaList.Cons(head[0], state));
                        }
                        else
                        {
                            newState = TriviaList.Cons(head[1], TriviaList.Cons(indent.Value, TriviaList.Cons(head[0], state)));
                        }
                        next = Tuple.Create(after[2], users, newState);
                    }
                    // whitespace followed by a comment
                    if (next == null && count >= 2 && k0 == SyntaxKind.WhitespaceTrivia && (k1 == SyntaxKind.SingleLineCommentTrivia || k1 == SyntaxKind.MultiLineCommentTrivia))
                    {
                        // With no user trivia left, the whitespace before the comment is dropped
                        // and only the comment is emitted.
                        if (users.IsEmpty)
                        {
                            next = Tuple.Create(after[2], users, TriviaList.Cons(head[1], state));
                        }
                        else
                        {
                            next = Tuple.Create(after[2], users, TriviaList.Cons(head[1], TriviaList.Cons(head[0], state)));
                        }
                    }
                    // a lone comment
                    if (next == null && count >= 1 && (k0 == SyntaxKind.SingleLineCommentTrivia || k0 == SyntaxKind.MultiLineCommentTrivia))
                    {
                        // A comment that no earlier pattern matched is emitted unchanged.
                        next = Tuple.Create(after[1], users, TriviaList.Cons(head[0], state));
                    }
                    // line break, whitespace, documentation comment, directive
                    if (next == null && count >= 4 && k0 == SyntaxKind.EndOfLineTrivia && k1 == SyntaxKind.WhitespaceTrivia && k2 == SyntaxKind.SingleLineDocumentationCommentTrivia && IsDirectiveKind(k3))
                    {
                        // The user's line break takes the place of the existing one in front of
                        // the indented documentation comment and directive. The existing break,
                        // head[0], is dropped.
                        if (userEol)
                        {
                            next = Tuple.Create(after[4], users.Tail, TriviaList.Cons(head[3], TriviaList.Cons(head[2], TriviaList.Cons(head[1], TriviaList.Cons(users.Head, state)))));
                        }
                        else
                        {
                            next = Tuple.Create(after[4], users, TriviaList.Cons(head[3], TriviaList.Cons(head[2], TriviaList.Cons(head[1], TriviaList.Cons(head[0], state)))));
                        }
                    }
                    // whitespace, documentation comment, whitespace
                    if (next == null && count >= 3 && k0 == SyntaxKind.WhitespaceTrivia && k1 == SyntaxKind.SingleLineDocumentationCommentTrivia && k2 == SyntaxKind.WhitespaceTrivia)
                    {
                        // Only the user's break is emitted, and exists is left whole, so the same
                        // trivia are tried again against the rest of users.
                        if (userEol)
                        {
                            next = Tuple.Create(exists, users.Tail, TriviaList.Cons(users.Head, state));
                        }
                        else if (userWhitespace)
                        {
                            // When users starts with whitespace, the trailing existing whitespace
                            // is dropped, and the user's whitespace stays in users.
                            next = Tuple.Create(after[3], users, TriviaList.Cons(head[1], TriviaList.Cons(head[0], state)));
                        }
                        else
                        {
                            next = Tuple.Create(after[3], users, TriviaList.Cons(head[2], TriviaList.Cons(head[1], TriviaList.Cons(head[0], state))));
                        }
                    }
                    // whitespace, documentation comment, line break, whitespace
                    if (next == null && count >= 4 && k0 == SyntaxKind.WhitespaceTrivia && k1 == SyntaxKind.SingleLineDocumentationCommentTrivia && k2 == SyntaxKind.EndOfLineTrivia && k3 == SyntaxKind.WhitespaceTrivia)
                    {
                        // The user's break is emitted first and the existing break, head[2], is
                        // dropped. The indent, the comment and the following whitespace are kept.
                        if (userEol)
                        {
                            next = Tuple.Create(after[4], users.Tail, TriviaList.Cons(head[3], TriviaList.Cons(head[1], TriviaList.Cons(head[0], TriviaList.Cons(users.Head, state)))));
                        }
                        else
                        {
                            next = Tuple.Create(after[4], users, TriviaList.Cons(head[3], TriviaList.Cons(head[2], TriviaList.Cons(head[1], TriviaList.Cons(head[0], state)))));
                        }
                    }
                    // whitespace, documentation comment, line break
                    if (next == null && count >= 3 && k0 == SyntaxKind.WhitespaceTrivia && k1 == SyntaxKind.SingleLineDocumentationCommentTrivia && k2 == SyntaxKind.EndOfLineTrivia)
                    {
                        if (userEol)
                        {
                            // The user's break is emitted ahead of the indent and comment, taking
                            // the place of the existing trailing break, which is dropped.
                            next = Tuple.Create(after[3], users.Tail, TriviaList.Cons(head[1], TriviaList.Cons(head[0], TriviaList.Cons(users.Head, state))));
                        }
                        else
                        {
                            next = Tuple.Create(after[3], users, TriviaList.Cons(head[2], TriviaList.Cons(head[1], TriviaList.Cons(head[0], state))));
                        }
                    }
                    // documentation comment, whitespace
                    if (next == null && count >= 2 && k0 == SyntaxKind.SingleLineDocumentationCommentTrivia && k1 == SyntaxKind.WhitespaceTrivia)
                    {
                        // As with the other documentation-comment patterns, a waiting user break
                        // is emitted on its own and exists is retried unchanged.
                        if (userEol)
                        {
                            next = Tuple.Create(exists, users.Tail, TriviaList.Cons(users.Head, state));
                        }
                        else
                        {
                            next = Tuple.Create(after[2], users, TriviaList.Cons(head[1], TriviaList.Cons(head[0], state)));
                        }
                    }
                    // whitespace, multi-line documentation comment, line break
                    if (next == null && count >= 3 && k0 == SyntaxKind.WhitespaceTrivia && k1 == SyntaxKind.MultiLineDocumentationCommentTrivia && k2 == SyntaxKind.EndOfLineTrivia)
                    {
                        // Multi-line documentation comments follow the same rule: a user break is
                        // emitted first and exists is retried; otherwise the whitespace, comment
                        // and break are kept.
                        if (userEol)
                        {
                            next = Tuple.Create(exists, users.Tail, TriviaList.Cons(users.Head, state));
                        }
                        else
                        {
                            next = Tuple.Create(after[3], users, TriviaList.Cons(head[2], TriviaList.Cons(head[1], TriviaList.Cons(head[0], state))));
                        }
                    }
                    // multi-line documentation comment, line break
                    if (next == null && count >= 2 && k0 == SyntaxKind.MultiLineDocumentationCommentTrivia && k1 == SyntaxKind.EndOfLineTrivia)
                    {
                        // Same rule for a multi-line documentation comment without leading
                        // whitespace.
                        if (userEol)
                        {
                            next = Tuple.Create(exists, users.Tail, TriviaList.Cons(users.Head, state));
                        }
                        else
                        {
                            next = Tuple.Create(after[2], users, TriviaList.Cons(head[1], TriviaList.Cons(head[0], state)));
                        }
                    }
                    // exactly: line break, directive, whitespace
                    if (next == null && count >= 3 && after[3].IsEmpty && k0 == SyntaxKind.EndOfLineTrivia && IsDirectiveKind(k1) && k2 == SyntaxKind.WhitespaceTrivia)
                    {
                        // Applies only when these three items make up all of exists, since
                        // after[3] must be empty.
                        TriviaList remainingUsers;
                        if (userEol)
                        {
                            remainingUsers = users.Tail;
                        }
                        else if (userWhitespace && users.Tail.IsEmpty)
                        {
                            // A lone user whitespace is discarded, leaving users empty.
                            remainingUsers = TriviaList.Empty;
                        }
                        else
                        {
                            remainingUsers = users;
                        }
                        // The break and the directive are emitted, and the trailing whitespace is
                        // left as the only item of exists for the next pass.
                        next = Tuple.Create(TriviaList.Cons(head[2], TriviaList.Empty), remainingUsers, TriviaList.Cons(head[1], TriviaList.Cons(head[0], state)));
                    }
                    // line break, directive, whitespace, line break
                    if (next == null && count >= 4 && k0 == SyntaxKind.EndOfLineTrivia && IsDirectiveKind(k1) && k2 == SyntaxKind.WhitespaceTrivia && k3 == SyntaxKind.EndOfLineTrivia)
                    {
                        // Each directive-line helper folder returns an optional step. None passes
                        // matching on to the next, shorter directive pattern.
                        next = ValueOrNull(new KeepEolFolder(users, state, head[2], after[4], head[3], head[0], head[1]).Invoke(null));
                    }
                    // line break, directive, line break
                    if (next == null && count >= 3 && k0 == SyntaxKind.EndOfLineTrivia && IsDirectiveKind(k1) && k2 == SyntaxKind.EndOfLineTrivia)
                    {
                        next = ValueOrNull(new TrailingEolFolder(users, state, after[3], head[2], head[0], head[1]).Invoke(null));
                    }
                    // line break, directive
                    if (next == null && count >= 2 && k0 == SyntaxKind.EndOfLineTrivia && IsDirectiveKind(k1))
                    {
                        // BlankLineFolder also receives the whole of exists along with the peeked
                        // break and directive.
                        next = ValueOrNull(new BlankLineFolder(users, state, after[2], head[0], head[1], exists).Invoke(null));
                    }
                    // whitespace, directive
                    if (next == null && count >= 2 && k0 == SyntaxKind.WhitespaceTrivia && IsDirectiveKind(k1))
                    {
                        // A waiting user break is emitted on its own and exists is retried;
                        // otherwise the whitespace and directive are emitted.
                        if (userEol)
                        {
                            next = Tuple.Create(exists, users.Tail, TriviaList.Cons(users.Head, state));
                        }
                        else
                        {
                            next = Tuple.Create(after[2], users, TriviaList.Cons(head[1], TriviaList.Cons(head[0], state)));
                        }
                    }
                    // whitespace before a line break is dropped
                    if (next == null && count >= 2 && k0 == SyntaxKind.WhitespaceTrivia && k1 == SyntaxKind.EndOfLineTrivia)
                    {
                        // The whitespace is removed without being emitted, and the break stays at
                        // the head for the next pass; for example, [whitespace, break, x] becomes
                        // [break, x].
                        next = Tuple.Create(TriviaList.Cons(head[1], after[2]), users, state);
                    }
                    // exactly: directive, whitespace
                    if (next == null && count >= 2 && after[2].IsEmpty && IsDirectiveKind(k0) && k1 == SyntaxKind.WhitespaceTrivia)
                    {
                        // Applies only when these two items make up all of exists. The directive
                        // is emitted, followed in output order by the user break when there is
                        // one. The whitespace remains as the last item of exists.
                        if (userEol)
                        {
                            next = Tuple.Create(TriviaList.Cons(head[1], TriviaList.Empty), users.Tail, TriviaList.Cons(users.Head, TriviaList.Cons(head[0], state)));
                        }
                        else
                        {
                            next = Tuple.Create(TriviaList.Cons(head[1], TriviaList.Empty), users, TriviaList.Cons(head[0], state));
                        }
                    }
                    // a lone directive
                    if (next == null && count >= 1 && IsDirectiveKind(k0))
                    {
                        // Directives and disabled text that no earlier pattern matched pass
                        // through unchanged.
                        next = Tuple.Create(after[1], users, TriviaList.Cons(head[0], state));
                    }
                    // disabled text
                    if (next == null && count >= 1 && k0 == SyntaxKind.DisabledTextTrivia)
                    {
                        next = Tuple.Create(after[1], users, TriviaList.Cons(head[0], state));
                    }
                    // line break, whitespace, directive
                    if (next == null && count >= 3 && k0 == SyntaxKind.EndOfLineTrivia && k1 == SyntaxKind.WhitespaceTrivia && IsDirectiveKind(k2))
                    {
                        // RegionLineFolder gets the break, the indent, the directive and the whole
                        // of exists. None lets the blank-line patterns below try.
                        next = ValueOrNull(new RegionLineFolder(users, state, head[1], after[3], head[0], head[2], exists).Invoke(null));
                    }
                    // line break, whitespace, line break
                    if (next == null && count >= 3 && k0 == SyntaxKind.EndOfLineTrivia && k1 == SyntaxKind.WhitespaceTrivia && k2 == SyntaxKind.EndOfLineTrivia)
                    {
                        // checkCanKeepEOL decides, from the output so far, keepOpts and kinds,
                        // whether this break may stay. If it may not, the break and the whitespace
                        // are both dropped, and only the second break is left in exists.
                        bool canKeep = FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, head[0]);
                        TriviaList newState = canKeep ? TriviaList.Cons(head[1], TriviaList.Cons(head[0], state)) : state;
                        next = Tuple.Create(TriviaList.Cons(head[2], after[3]), users, newState);
                    }
                    // two line breaks
                    if (next == null && count >= 2 && k0 == SyntaxKind.EndOfLineTrivia && k1 == SyntaxKind.EndOfLineTrivia)
                    {
                        // When the first break is kept, a user break at the head of users is
                        // consumed along with it; otherwise users is left untouched. The second
                        // break is always pushed back, so a run of breaks is checked one break per
                        // pass.
                        bool canKeep = FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, head[0]);
                        TriviaList newState = canKeep ? TriviaList.Cons(head[0], state) : state;
                        TriviaList remainingUsers = (userEol && canKeep) ? users.Tail : users;
                        next = Tuple.Create(TriviaList.Cons(head[1], after[2]), remainingUsers, newState);
                    }
                    // line break, whitespace
                    if (next == null && count >= 2 && k0 == SyntaxKind.EndOfLineTrivia && k1 == SyntaxKind.WhitespaceTrivia)
                    {
                        // A kept break goes to CommentSpacingFolder. If that folder returns None,
                        // the last pattern below cannot match, because more items follow, and
                        // control goes to triviaFolder.
                        if (FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, head[0]))
                        {
                            next = ValueOrNull(new CommentSpacingFolder(users, state, head[1], after[2], head[0]).Invoke(null));
                        }
                        else
                        {
                            // A break that may not be kept is removed without being emitted, and
                            // the whitespace becomes the head of exists.
                            next = Tuple.Create(TriviaList.Cons(head[1], after[2]), users, state);
                        }
                    }
                    // a final line break the user followed by whitespace
                    if (next == null && count >= 1 && k0 == SyntaxKind.EndOfLineTrivia && FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, head[0]))
                    {
                        // Handles only a break that is the last item of exists while whitespace
                        // heads users: the break is kept and the user whitespace is discarded. Any
                        // other case leaves next null.
                        if (after[1].IsEmpty && userWhitespace)
                        {
                            next = Tuple.Create(after[1], users.Tail, TriviaList.Cons(head[0], state));
                        }
                    }

                    if (next == null)
                    {
                        // No pattern matched. The remaining lists go to triviaFolder with this
                        // instance as its first argument, and its result becomes the method's
                        // result.
                        return FSharpFunc<FSharpFunc<TriviaList, FSharpFunc<TriviaList, FSharpFunc<TriviaList, TriviaList>>>, TriviaList>.InvokeFast(triviaFolder, this, exists, users, state);
                    }
                    // Rebinding the parameters replaces a recursive call, so long trivia lists do
                    // not deepen the stack.
                    exists = next.Item1;
                    users = next.Item2;
                    state = next.Item3;
                }
            }

            /// <summary>
            /// Turns an F# option from a helper folder into a step or null. F# represents None as
            /// null, which is what the check relies on.
            /// </summary>
            private static Step ValueOrNull(FSharpOption<Step> option)
            {
                return option == null ? null : option.Value;
            }

            /// <summary>
            /// Lists the directive kinds these patterns treat as directives. Other kinds, such as
            /// #define, #undef or #nullable, return false and so fall through to other patterns or
            /// to triviaFolder.
            /// </summary>
            private static bool IsDirectiveKind(SyntaxKind kind)
            {
                switch (kind)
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
                        return true;
                    default:
                        return false;
                }
            }
        }
    }
}
