/*
 * Merges two lists of C# syntax trivia, the trivia already in the code and the trivia the
 * formatter wants, into one list, deciding how comments, doc comments, preprocessor directives,
 * line ends and indentation whitespace are kept or swapped. Invoke runs NextStep repeatedly. Each
 * step matches the first few kinds at the head of the existing list against an ordered table of
 * rules and returns new lists plus a reversed output accumulator. Some rules are handed to helper
 * rule objects that may decline. When no rule applies, the three current lists go to the
 * triviaFolder field, along with this object.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Core;
using System;
using System.Text.RegularExpressions;
using TriviaList = Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>;
using FoldStep = Microsoft.FSharp.Core.FSharpOption<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        internal sealed partial class TriviaFolder3 : OptimizedClosures.FSharpFunc<TriviaList, TriviaList, TriviaList, TriviaList>
        {
            /// <summary>
            /// The accumulator is built by consing, so its head is the most recently emitted trivia
            /// and it reads in reverse order. The two input lists are consumed from their heads.
            /// </summary>
            public override TriviaList Invoke(TriviaList exists, TriviaList users, TriviaList state)
            {
                // Iterates instead of recursing, so long trivia runs do not grow the stack. Every
                // step built directly in NextStep shortens either exists or users, so those steps
                // cannot repeat forever.
                while (true)
                {
                    FoldStep step = this.NextStep(exists, users, state);
                    if (step == null)
                    {
                        // Passes itself to the fallback folder, which receives the current lists
                        // together with this function. The fallback can therefore hand control
                        // back into this table after handling a case the table does not cover.
                        return FSharpFunc<FSharpFunc<TriviaList, FSharpFunc<TriviaList, FSharpFunc<TriviaList, TriviaList>>>, TriviaList>.InvokeFast<TriviaList, TriviaList, TriviaList>(this.triviaFolder, this, exists, users, state);
                    }
                    exists = step.Value.Item1;
                    users = step.Value.Item2;
                    state = step.Value.Item3;
                }
            }

            /// <summary>
            /// Returns null, which is the .NET form of F# None, when no rule matches, and Some of
            /// the next triple otherwise. Rules are tried top to bottom and the first match wins,
            /// so moving a rule changes which of several overlapping patterns takes effect.
            /// </summary>
            private FoldStep NextStep(TriviaList exists, TriviaList users, TriviaList state)
            {
                if (exists.IsEmpty)
                {
                    return null;
                }
                // Looks up to four items ahead. TailOf, HeadOf and KindOf tolerate short lists:
                // missing positions read as SyntaxKind.None, which matches no rule, so patterns
                // longer than the list simply fail.
                TriviaList rest1 = exists.Tail;
                TriviaList rest2 = TailOf(rest1);
                TriviaList rest3 = TailOf(rest2);
                TriviaList rest4 = TailOf(rest3);
                SyntaxTrivia first = exists.Head;
                SyntaxTrivia second = HeadOf(rest1);
                SyntaxTrivia third = HeadOf(rest2);
                SyntaxTrivia fourth = HeadOf(rest3);
                SyntaxKind k0 = KindOf(exists);
                SyntaxKind k1 = KindOf(rest1);
                SyntaxKind k2 = KindOf(rest2);
                SyntaxKind k3 = KindOf(rest3);
                // These user fields are read only in branches that check userKind or
                // users.IsEmpty, so the default trivia for an empty list is never emitted.
                SyntaxTrivia userFirst = HeadOf(users);
                TriviaList userRest = TailOf(users);
                SyntaxKind userKind = KindOf(users);
                FoldStep result;

                // When the heads of both lists are equal, the item is emitted once and consumed
                // from both lists. This keeps the two lists aligned.
                if (!users.IsEmpty && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<SyntaxTrivia>(first, userFirst))
                {
                    return Step(rest1, userRest, TriviaList.Cons(first, state));
                }

                // A line end carrying the region annotation is always kept. A pending user line
                // end is dropped alongside it so the line break is not doubled.
                if (k0 == SyntaxKind.EndOfLineTrivia && first.HasAnnotation(FormattingTrivia.regionLineAnnotation))
                {
                    return Step(rest1, userKind == SyntaxKind.EndOfLineTrivia ? userRest : users, TriviaList.Cons(first, state));
                }

                // For whitespace, a single-line comment and a line end: if the user side also
                // starts with a line end, only the whitespace and comment are emitted. The
                // existing line end stays at the head of the list for a later step to reconcile
                // with the user one.
                if (k0 == SyntaxKind.WhitespaceTrivia && k1 == SyntaxKind.SingleLineCommentTrivia && k2 == SyntaxKind.EndOfLineTrivia)
                {
                    if (userKind == SyntaxKind.EndOfLineTrivia)
                    {
                        return Step(rest2, users, TriviaList.Cons(second, TriviaList.Cons(first, state)));
                    }
                    return Step(rest3, users, TriviaList.Cons(third, TriviaList.Cons(second, TriviaList.Cons(first, state))));
                }

                if (k0 == SyntaxKind.SingleLineCommentTrivia && k1 == SyntaxKind.EndOfLineTrivia)
                {
                    if (userKind == SyntaxKind.EndOfLineTrivia)
                    {
                        return Step(rest1, users, TriviaList.Cons(first, state));
                    }
                    return Step(rest2, users, TriviaList.Cons(second, TriviaList.Cons(first, state)));
                }

                // Delegates to a rule object. A null result means the rule declined, and matching
                // goes on with the following rules.
                if (k0 == SyntaxKind.EndOfLineTrivia && k1 == SyntaxKind.WhitespaceTrivia && k2 == SyntaxKind.SingleLineCommentTrivia && k3 == SyntaxKind.EndOfLineTrivia)
                {
                    result = new CommentSpacingRule(userInd, users, state, second, rest4, fourth, first, third, exists).Invoke(null);
                    if (result != null)
                    {
                        return result;
                    }
                }

                if (k0 == SyntaxKind.EndOfLineTrivia && k1 == SyntaxKind.WhitespaceTrivia && k2 == SyntaxKind.MultiLineCommentTrivia)
                {
                    // DefaultArg uses the user's indentation when one is offered and otherwise the
                    // existing whitespace.
                    SyntaxTrivia indent = Operators.DefaultArg<SyntaxTrivia>(userInd.Invoke(null), second);
                    string text = third.ToString();
                    string indentText = indent.ToString();
                    SyntaxTrivia comment = SyntaxFactory.SyntaxTrivia(SyntaxKind.MultiLineCommentTrivia, Regex.Replace(text, "\r\n *", string.Concat("\r\n", indentText)));
                    return Step(rest3, users, TriviaList.Cons(comment, TriviaList.Cons(indent, TriviaList.Cons(first, state))));
                }

                // A comment directly after a line end gets the user's indentation inserted between
                // them when there is one. Otherwise the two items are passed through unchanged.
                if (k0 == SyntaxKind.EndOfLineTrivia && (k1 == SyntaxKind.SingleLineCommentTrivia || k1 == SyntaxKind.MultiLineCommentTrivia))
                {
                    FSharpOption<SyntaxTrivia> indent = userInd.Invoke(null);
                    TriviaList kept = indent == null
                        ? TriviaList.Cons(second, TriviaList.Cons(first, state))
                        : TriviaList.Cons(second, TriviaList.Cons(indent.Value, TriviaList.Cons(first, state)));
                    return Step(rest2, users, kept);
                }

                // This is reached only when the earlier comment rules did not match. The leading
                // whitespace is dropped when the user list is empty, since there is no user layout
                // to align it with.
                if (k0 == SyntaxKind.WhitespaceTrivia && (k1 == SyntaxKind.SingleLineCommentTrivia || k1 == SyntaxKind.MultiLineCommentTrivia))
                {
                    if (users.IsEmpty)
                    {
                        return Step(rest2, users, TriviaList.Cons(second, state));
                    }
                    return Step(rest2, users, TriviaList.Cons(second, TriviaList.Cons(first, state)));
                }

                if (k0 == SyntaxKind.SingleLineCommentTrivia || k0 == SyntaxKind.MultiLineCommentTrivia)
                {
                    return Step(rest1, users, TriviaList.Cons(first, state));
                }

                // For a line end, whitespace, a doc comment and a directive: a user line end takes
                // the place of the existing one, which is discarded. The rest of the run is kept.
                if (k0 == SyntaxKind.EndOfLineTrivia && k1 == SyntaxKind.WhitespaceTrivia && k2 == SyntaxKind.SingleLineDocumentationCommentTrivia && IsFoldedDirective(k3))
                {
                    if (userKind == SyntaxKind.EndOfLineTrivia)
                    {
                        return Step(rest4, userRest, TriviaList.Cons(fourth, TriviaList.Cons(third, TriviaList.Cons(second, TriviaList.Cons(userFirst, state)))));
                    }
                    return Step(rest4, users, TriviaList.Cons(fourth, TriviaList.Cons(third, TriviaList.Cons(second, TriviaList.Cons(first, state)))));
                }

                // In the doc-comment rules, a user line end is emitted first while exists is left
                // unchanged. Matching is retried against the same existing run with the next user
                // item.
                if (k0 == SyntaxKind.WhitespaceTrivia && k1 == SyntaxKind.SingleLineDocumentationCommentTrivia && k2 == SyntaxKind.WhitespaceTrivia)
                {
                    if (userKind == SyntaxKind.EndOfLineTrivia)
                    {
                        return Step(exists, userRest, TriviaList.Cons(userFirst, state));
                    }
                    // When the user side supplies whitespace, the whitespace after the doc comment
                    // is dropped.
                    if (userKind == SyntaxKind.WhitespaceTrivia)
                    {
                        return Step(rest3, users, TriviaList.Cons(second, TriviaList.Cons(first, state)));
                    }
                    return Step(rest3, users, TriviaList.Cons(third, TriviaList.Cons(second, TriviaList.Cons(first, state))));
                }

                // When the user side supplies a line end, it replaces the existing line end
                // (third), which is skipped. The output order is user EOL, whitespace, doc
                // comment, whitespace.
                if (k0 == SyntaxKind.WhitespaceTrivia && k1 == SyntaxKind.SingleLineDocumentationCommentTrivia && k2 == SyntaxKind.EndOfLineTrivia && k3 == SyntaxKind.WhitespaceTrivia)
                {
                    if (userKind == SyntaxKind.EndOfLineTrivia)
                    {
                        return Step(rest4, userRest, TriviaList.Cons(fourth, TriviaList.Cons(second, TriviaList.Cons(first, TriviaList.Cons(userFirst, state)))));
                    }
                    return Step(rest4, users, TriviaList.Cons(fourth, TriviaList.Cons(third, TriviaList.Cons(second, TriviaList.Cons(first, state)))));
                }

                // The case of k3 being whitespace was handled above, so here the run ends at the
                // line end. A user line end again replaces the existing one.
                if (k0 == SyntaxKind.WhitespaceTrivia && k1 == SyntaxKind.SingleLineDocumentationCommentTrivia && k2 == SyntaxKind.EndOfLineTrivia)
                {
                    if (userKind == SyntaxKind.EndOfLineTrivia)
                    {
                        return Step(rest3, userRest, TriviaList.Cons(second, TriviaList.Cons(first, TriviaList.Cons(userFirst, state))));
                    }
                    return Step(rest3, users, TriviaList.Cons(third, TriviaList.Cons(second, TriviaList.Cons(first, state))));
                }

                if (k0 == SyntaxKind.SingleLineDocumentationCommentTrivia && k1 == SyntaxKind.WhitespaceTrivia)
                {
                    if (userKind == SyntaxKind.EndOfLineTrivia)
                    {
                        return Step(exists, userRest, TriviaList.Cons(userFirst, state));
                    }
                    return Step(rest2, users, TriviaList.Cons(second, TriviaList.Cons(first, state)));
                }

                if (k0 == SyntaxKind.WhitespaceTrivia && k1 == SyntaxKind.MultiLineDocumentationCommentTrivia && k2 == SyntaxKind.EndOfLineTrivia)
                {
                    if (userKind == SyntaxKind.EndOfLineTrivia)
                    {
                        return Step(exists, userRest, TriviaList.Cons(userFirst, state));
                    }
                    return Step(rest3, users, TriviaList.Cons(third, TriviaList.Cons(second, TriviaList.Cons(first, state))));
                }

                if (k0 == SyntaxKind.MultiLineDocumentationCommentTrivia && k1 == SyntaxKind.EndOfLineTrivia)
                {
                    if (userKind == SyntaxKind.EndOfLineTrivia)
                    {
                        return Step(exists, userRest, TriviaList.Cons(userFirst, state));
                    }
                    return Step(rest2, users, TriviaList.Cons(second, TriviaList.Cons(first, state)));
                }

                // Applies only when exactly three items remain: line end, directive, whitespace.
                // The trailing whitespace is left as the sole existing item. A user line end is
                // consumed without being emitted, and a lone user whitespace empties the user
                // list.
                if (rest3.IsEmpty && k0 == SyntaxKind.EndOfLineTrivia && IsFoldedDirective(k1) && k2 == SyntaxKind.WhitespaceTrivia)
                {
                    TriviaList remaining;
                    if (userKind == SyntaxKind.EndOfLineTrivia)
                    {
                        remaining = userRest;
                    }
                    else if (userKind == SyntaxKind.WhitespaceTrivia && userRest.IsEmpty)
                    {
                        remaining = TriviaList.Empty;
                    }
                    else
                    {
                        remaining = users;
                    }
                    return Step(TriviaList.Cons(third, TriviaList.Empty), remaining, TriviaList.Cons(second, TriviaList.Cons(first, state)));
                }

                // The next three directive rules are checked from the most specific pattern to the
                // least. Each may decline and let the following one try.
                if (k0 == SyntaxKind.EndOfLineTrivia && IsFoldedDirective(k1) && k2 == SyntaxKind.WhitespaceTrivia && k3 == SyntaxKind.EndOfLineTrivia)
                {
                    result = new BlankLineCollapseRule(users, state, third, rest4, fourth, first, second).Invoke(null);
                    if (result != null)
                    {
                        return result;
                    }
                }

                if (k0 == SyntaxKind.EndOfLineTrivia && IsFoldedDirective(k1) && k2 == SyntaxKind.EndOfLineTrivia)
                {
                    result = new IndentationRule(users, state, rest3, third, first, second).Invoke(null);
                    if (result != null)
                    {
                        return result;
                    }
                }

                if (k0 == SyntaxKind.EndOfLineTrivia && IsFoldedDirective(k1))
                {
                    result = new TrailingTriviaRule(users, state, rest2, first, second, exists).Invoke(null);
                    if (result != null)
                    {
                        return result;
                    }
                }

                // Whitespace before a directive mirrors the doc-comment handling: a user line end
                // is emitted first, and otherwise the whitespace and directive are kept.
                if (k0 == SyntaxKind.WhitespaceTrivia && IsFoldedDirective(k1))
                {
                    if (userKind == SyntaxKind.EndOfLineTrivia)
                    {
                        return Step(exists, userRest, TriviaList.Cons(userFirst, state));
                    }
                    return Step(rest2, users, TriviaList.Cons(second, TriviaList.Cons(first, state)));
                }

                // Whitespace directly before a line end is dropped. For example, [" ", EOL]
                // advances to [EOL] with nothing emitted.
                if (k0 == SyntaxKind.WhitespaceTrivia && k1 == SyntaxKind.EndOfLineTrivia)
                {
                    return Step(rest1, users, state);
                }

                // Applies only when exactly a directive and one whitespace remain. In the output,
                // a user line end goes after the directive, and the whitespace is left for the
                // next step.
                if (rest2.IsEmpty && IsFoldedDirective(k0) && k1 == SyntaxKind.WhitespaceTrivia)
                {
                    TriviaList last = TriviaList.Cons(second, TriviaList.Empty);
                    if (userKind == SyntaxKind.EndOfLineTrivia)
                    {
                        return Step(last, userRest, TriviaList.Cons(userFirst, TriviaList.Cons(first, state)));
                    }
                    return Step(last, users, TriviaList.Cons(first, state));
                }

                if (IsFoldedDirective(k0))
                {
                    return Step(rest1, users, TriviaList.Cons(first, state));
                }

                // Text disabled by a directive is copied through untouched.
                if (k0 == SyntaxKind.DisabledTextTrivia)
                {
                    return Step(rest1, users, TriviaList.Cons(first, state));
                }

                if (k0 == SyntaxKind.EndOfLineTrivia && k1 == SyntaxKind.WhitespaceTrivia && IsFoldedDirective(k2))
                {
                    result = new DirectiveSpacingRule(users, state, second, rest3, first, third, exists).Invoke(null);
                    if (result != null)
                    {
                        return result;
                    }
                }

                // For a blank line holding only whitespace, both items are kept or both are
                // dropped according to checkCanKeepEOL. The second line end stays in the list for
                // the next step.
                if (k0 == SyntaxKind.EndOfLineTrivia && k1 == SyntaxKind.WhitespaceTrivia && k2 == SyntaxKind.EndOfLineTrivia)
                {
                    bool keepBlank = FormattingTrivia.checkCanKeepEOL(state, general, kinds, first);
                    return Step(rest2, users, keepBlank ? TriviaList.Cons(second, TriviaList.Cons(first, state)) : state);
                }

                if (k0 == SyntaxKind.EndOfLineTrivia && k1 == SyntaxKind.EndOfLineTrivia)
                {
                    bool keepLine = FormattingTrivia.checkCanKeepEOL(state, general, kinds, first);
                    TriviaList kept = keepLine ? TriviaList.Cons(first, state) : state;
                    // A user line end is consumed only when the existing one was kept. This keeps
                    // the number of line breaks from growing.
                    TriviaList remaining = (userKind == SyntaxKind.EndOfLineTrivia && keepLine) ? userRest : users;
                    return Step(rest1, remaining, kept);
                }

                if (k0 == SyntaxKind.EndOfLineTrivia && k1 == SyntaxKind.WhitespaceTrivia)
                {
                    // When the line end may be kept but the rule object declines, control falls
                    // through. The last rule cannot match then because rest1 is not empty, so null
                    // is returned.
                    if (FormattingTrivia.checkCanKeepEOL(state, general, kinds, first))
                    {
                        result = new EndOfLineKeepRule(users, state, second, rest2, first).Invoke(null);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                    else
                    {
                        return Step(rest1, users, state);
                    }
                }

                // A final line end that may be kept absorbs a pending user whitespace.
                if (k0 == SyntaxKind.EndOfLineTrivia && FormattingTrivia.checkCanKeepEOL(state, general, kinds, first) && rest1.IsEmpty && userKind == SyntaxKind.WhitespaceTrivia)
                {
                    return Step(rest1, userRest, TriviaList.Cons(first, state));
                }

                return null;
            }

            /// <summary>
            /// Wraps the next triple in Some for Invoke's loop.
            /// </summary>
            private static FoldStep Step(TriviaList exists, TriviaList users, TriviaList state)
            {
                return FoldStep.Some(new Tuple<TriviaList, TriviaList, TriviaList>(exists, users, state));
            }

            /// <summary>
            /// Returns an empty list unchanged instead of throwing.
            /// </summary>
            private static TriviaList TailOf(TriviaList list)
            {
                return list.IsEmpty ? list : list.Tail;
            }

            private static SyntaxTrivia HeadOf(TriviaList list)
            {
                return list.IsEmpty ? default(SyntaxTrivia) : list.Head;
            }

            private static SyntaxKind KindOf(TriviaList list)
            {
                return list.IsEmpty ? SyntaxKind.None : list.Head.Kind();
            }

            /// <summary>
            /// Lists the directive kinds these rules group under one pattern. Any other directive
            /// kind matches none of the directive rules.
            /// </summary>
            private static bool IsFoldedDirective(SyntaxKind kind)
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
