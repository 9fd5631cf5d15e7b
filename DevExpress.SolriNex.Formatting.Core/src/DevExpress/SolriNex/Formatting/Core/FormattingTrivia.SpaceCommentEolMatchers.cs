/*
 * Matches short runs of Roslyn trivia at the head of an F# list. On a match it returns a triple of
 * the input still to process, the users value and the state list of kept trivia. When the pattern
 * is absent it returns null, which is F# None. State grows at its head, so the trivia kept most
 * recently comes first. Users is mostly passed through; a few matchers inspect its head, and one
 * trims it. Three matchers call checkCanKeepEOL with state, options and map to decide whether an
 * end-of-line may be kept, and no argument list is modified.
 */
using CSharpExtensions = Microsoft.CodeAnalysis.CSharp.CSharpExtensions;
using System;
using System.Collections.Generic;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace DevExpress.SolriNex.Formatting.Core {
    public static partial class FormattingTrivia {
        //EOL, Whitespace
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> TryMatchEolPairKeepEol(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, KeepTriviaOptions general, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map, FSharpList<SyntaxTrivia> exists) {
            // Holds the deferred match built when the end-of-line may be kept; it stays null
            // otherwise.
            FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> continuation1 = null;
            FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> result = null;
            FSharpList<SyntaxTrivia> tail0_head;
            FSharpList<SyntaxTrivia> tail1_head;
            SyntaxTrivia head0;
            SyntaxTrivia head1;
            FSharpList<SyntaxTrivia> rest12 = null;
            FSharpList<SyntaxTrivia> rest13 = null;
            // Needs at least two trivia: TailOrNull is null only for the empty list, so a non-null
            // tail of the tail means two or more elements.
            if (exists.TailOrNull != null) {
                tail0_head = exists;
                if (tail0_head.TailOrNull.TailOrNull != null) {
                    tail1_head = tail0_head.TailOrNull;
                    head0 = tail1_head.HeadOrDefault;
                    head1 = tail0_head.HeadOrDefault;
                    // head1 is the first trivia and head0 the second, so this tests for EOL
                    // followed by whitespace, and only then asks checkCanKeepEOL about that EOL.
                    if ((CSharpExtensions.Kind(head1) == SyntaxKind.EndOfLineTrivia && CSharpExtensions.Kind(head0) == SyntaxKind.WhitespaceTrivia) && checkCanKeepEOL(state, general, map, head1)) {
                        head0 = tail1_head.HeadOrDefault;
                        rest12 = tail1_head.TailOrNull;
                        head1 = tail0_head.HeadOrDefault;
                        // PendingTriviaThunk decides what this returns; it receives state, users,
                        // the whitespace, the input after it and the EOL, and it is invoked only
                        // after the plain match below.
                        continuation1 = new PendingTriviaThunk(state, users, head0, rest12, head1);
                    }
                }
            }
            // result is not assigned above, so this plain match runs for every EOL-then-whitespace
            // head, whether or not the continuation was built.
            if (result == null) {
                if (exists.TailOrNull != null) {
                    tail1_head = exists;
                    if (tail1_head.TailOrNull.TailOrNull != null) {
                        FSharpList<SyntaxTrivia> tmp__23 = tail1_head.TailOrNull;
                        head0 = tmp__23.HeadOrDefault;
                        head1 = tail1_head.HeadOrDefault;
                        if (CSharpExtensions.Kind(head1) == SyntaxKind.EndOfLineTrivia && CSharpExtensions.Kind(head0) == SyntaxKind.WhitespaceTrivia) {
                            head0 = tmp__23.HeadOrDefault;
                            rest13 = tmp__23.TailOrNull;
                            head1 = tail1_head.HeadOrDefault;
                            // Drops the EOL and leaves the whitespace at the head of the remaining
                            // input, with users and state unchanged; e.g. [EOL; ws; x] gives ([ws;
                            // x], users, state).
                            result = new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(head0, rest13), users, state));
                        }
                    }
                }
            }
            // When the EOL may be kept, the thunk's result replaces the plain match, so the plain
            // drop stands only when checkCanKeepEOL refused or was not asked.
            if (continuation1 != null) {
                // F# represents unit as null, so Invoke(null) is the ordinary unit call.
                result = continuation1.Invoke(null);
            }
            return result;
        }
        //EOL, then Whitespace at the head of users
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> TryMatchEolBeforeSpaceKeepEol(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, KeepTriviaOptions general, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map, FSharpList<SyntaxTrivia> _arg1) {
            FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> result = null;
            FSharpList<SyntaxTrivia> tail;
            SyntaxTrivia head0;
            // A non-null TailOrNull means the input has at least one trivia.
            if (_arg1.TailOrNull != null) {
                tail = _arg1;
                head0 = tail.HeadOrDefault;
                // The first trivia must be an EOL that checkCanKeepEOL allows; anything else
                // yields null.
                if ((CSharpExtensions.Kind(head0) == SyntaxKind.EndOfLineTrivia) && checkCanKeepEOL(state, general, map, head0)) {
                    FSharpList<SyntaxTrivia> tmp__12 = tail.TailOrNull;
                    head0 = tail.HeadOrDefault;
                    // Matches only when that EOL is the sole input trivia and users is non-empty.
                    if ((tmp__12.TailOrNull == null) && (users.TailOrNull != null)) {
                        FSharpList<SyntaxTrivia> tmp__22 = users;
                        SyntaxTrivia head1 = tmp__22.HeadOrDefault;
                        if (CSharpExtensions.Kind(head1) == SyntaxKind.WhitespaceTrivia) {
                            head1 = tmp__22.HeadOrDefault;
                            FSharpList<SyntaxTrivia> tail23 = tmp__22.TailOrNull;
                            // Moves the EOL onto state and strips the leading whitespace from
                            // users, leaving the input empty; e.g. input [EOL], users [ws; u],
                            // state [s] gives ([], [u], [EOL; s]).
                            result = new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(tmp__12, tail23, FSharpList<SyntaxTrivia>.Cons(head0, state)));
                        }
                    }
                }
            }
            // Null here is F# None, returned when any of the checks above fails.
            return result;
        }
        //Whitespace, EOL
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, TUsers, TState>> TryMatchSpaceThenEol<TState, TUsers>(TState state, TUsers users, FSharpList<SyntaxTrivia> _arg1) {
            // State and users are generic and only passed through, so this matcher serves any
            // accumulator types.
            FSharpOption<Tuple<FSharpList<SyntaxTrivia>, TUsers, TState>> result = null;
            FSharpList<SyntaxTrivia> tail0;
            FSharpList<SyntaxTrivia> tail1;
            SyntaxTrivia head0;
            SyntaxTrivia head1;
            if (_arg1.TailOrNull != null) {
                tail0 = _arg1;
                if (tail0.TailOrNull.TailOrNull != null) {
                    tail1 = tail0.TailOrNull;
                    head0 = tail0.HeadOrDefault;
                    head1 = tail1.HeadOrDefault;
                    if ((CSharpExtensions.Kind(head0) == SyntaxKind.WhitespaceTrivia) && (CSharpExtensions.Kind(head1) == SyntaxKind.EndOfLineTrivia)) {
                        head0 = tail0.HeadOrDefault;
                        FSharpList<SyntaxTrivia> tail12 = tail1.TailOrNull;
                        head1 = tail1.HeadOrDefault;
                        // Drops the whitespace and leaves the EOL at the head of the input for a
                        // later matcher; e.g. [ws; EOL; x] gives ([EOL; x], users, state).
                        result = new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, TUsers, TState>>(new Tuple<FSharpList<SyntaxTrivia>, TUsers, TState>(FSharpList<SyntaxTrivia>.Cons(head1, tail12), users, state));
                    }
                }
            }
            return result;
        }
        //Whitespace, (SingleLineComment | MultiLineComment)
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<TUser>, FSharpList<SyntaxTrivia>>> TryMatchWhitespaceCommentPair<TUser>(FSharpList<SyntaxTrivia> state, FSharpList<TUser> users, FSharpList<SyntaxTrivia> _arg1) {
            FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<TUser>, FSharpList<SyntaxTrivia>>> result = null;
            FSharpList<SyntaxTrivia> tail0;
            FSharpList<SyntaxTrivia> tail1;
            SyntaxTrivia head0;
            SyntaxTrivia head1;
            if (_arg1.TailOrNull != null) {
                tail0 = _arg1;
                if (tail0.TailOrNull.TailOrNull != null) {
                    tail1 = tail0.TailOrNull;
                    head0 = tail0.HeadOrDefault;
                    head1 = tail1.HeadOrDefault;
                    // The second trivia may be either comment kind; in both cases the whitespace
                    // before it is consumed too.
                    if ((CSharpExtensions.Kind(head0) == SyntaxKind.WhitespaceTrivia) && ((CSharpExtensions.Kind(head1) == SyntaxKind.SingleLineCommentTrivia) || (CSharpExtensions.Kind(head1) == SyntaxKind.MultiLineCommentTrivia))) {
                        head0 = tail0.HeadOrDefault;
                        FSharpList<SyntaxTrivia> tmp__38 = tail1.TailOrNull;
                        head1 = tail1.HeadOrDefault;
                        // With users empty, the whitespace before the comment is dropped; with any
                        // users present, it is kept in state behind the comment.
                        if (users.TailOrNull == null) {
                            // E.g. input [ws; c; x], state [s] and empty users give ([x], users,
                            // [c; s]).
                            result = new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<TUser>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<TUser>, FSharpList<SyntaxTrivia>>(tmp__38, users, FSharpList<SyntaxTrivia>.Cons(head1, state)));
                        }
                        else {
                            // The same input with non-empty users gives ([x], users, [c; ws; s]);
                            // the comment sits at the head because state is built newest-first.
                            result = new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<TUser>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<TUser>, FSharpList<SyntaxTrivia>>(tmp__38, users, FSharpList<SyntaxTrivia>.Cons(head1, FSharpList<SyntaxTrivia>.Cons(head0, state))));
                        }
                    }
                }
            }
            return result;
        }
        // (SingleLineComment | MultiLineComment)
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, TUsers, FSharpList<SyntaxTrivia>>> TryMatchLeadingCommentTrivia<TUsers>(FSharpList<SyntaxTrivia> state, TUsers users, FSharpList<SyntaxTrivia> _arg1) {
            FSharpOption<Tuple<FSharpList<SyntaxTrivia>, TUsers, FSharpList<SyntaxTrivia>>> result = null;
            FSharpList<SyntaxTrivia> tail;
            SyntaxTrivia head0;
            if (_arg1.TailOrNull != null) {
                tail = _arg1;
                head0 = tail.HeadOrDefault;
                // Only a comment as the very first trivia matches; a leading whitespace makes this
                // return null.
                if ((CSharpExtensions.Kind(head0) == SyntaxKind.SingleLineCommentTrivia) || (CSharpExtensions.Kind(head0) == SyntaxKind.MultiLineCommentTrivia)) {
                    FSharpList<SyntaxTrivia> tmp__45 = tail.TailOrNull;
                    head0 = tail.HeadOrDefault;
                    // E.g. [c; x] with state [s] gives ([x], users, [c; s]).
                    result = new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, TUsers, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, TUsers, FSharpList<SyntaxTrivia>>(tmp__45, users, FSharpList<SyntaxTrivia>.Cons(head0, state)));
                }
            }
            return result;
        }
        //Whitespace, SingleLineComment, EOL
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> TryMatchSpaceEolSpaceTriple(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> _arg1) {
            FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> result = null;
            FSharpList<SyntaxTrivia> tail0;
            FSharpList<SyntaxTrivia> tail1;
            FSharpList<SyntaxTrivia> tail2;
            SyntaxTrivia head0;
            SyntaxTrivia head1;
            SyntaxTrivia head2;
            if (_arg1.TailOrNull != null) {
                tail0 = _arg1;
                if (tail0.TailOrNull.TailOrNull != null) {
                    tail1 = tail0.TailOrNull;
                    // Three trivia are required, since each TailOrNull.TailOrNull check raises the
                    // minimum length by one.
                    if (tail1.TailOrNull.TailOrNull != null) {
                        tail2 = tail1.TailOrNull;
                        head0 = tail0.HeadOrDefault;
                        head1 = tail1.HeadOrDefault;
                        head2 = tail2.HeadOrDefault;
                        // Matches whitespace, single-line comment and EOL in that order; a
                        // multi-line comment in the middle does not match.
                        if ((CSharpExtensions.Kind(head0) == SyntaxKind.WhitespaceTrivia) && (CSharpExtensions.Kind(head1) == SyntaxKind.SingleLineCommentTrivia) && (CSharpExtensions.Kind(head2) == SyntaxKind.EndOfLineTrivia)) {
                            head0 = tail0.HeadOrDefault;
                            head1 = tail1.HeadOrDefault;
                            FSharpList<SyntaxTrivia> tail08 = tail2.TailOrNull;
                            head2 = tail2.HeadOrDefault;
                            // When users begins with an EOL, the input's EOL is left at the head
                            // of the remaining input instead of being taken into state.
                            if (users.TailOrNull != null) {
                                FSharpList<SyntaxTrivia> tmp__56 = users;
                                SyntaxTrivia head9 = tmp__56.HeadOrDefault;
                                if (CSharpExtensions.Kind(head9) == SyntaxKind.EndOfLineTrivia) {
                                    head9 = tmp__56.HeadOrDefault;
                                    // E.g. [ws; c; EOL; x] with users [EOL; u] and state [s] gives
                                    // ([EOL; x], users, [c; ws; s]).
                                    result = new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(head2, tail08), users, FSharpList<SyntaxTrivia>.Cons(head1, FSharpList<SyntaxTrivia>.Cons(head0, state))));
                                    // The early return keeps the fall-through assignment below
                                    // from replacing this result.
                                    return result;
                                }
                            }
                            // Reached when users is empty or starts with other trivia; all three
                            // move into state, e.g. ([x], users, [EOL; c; ws; s]).
                            result = new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(tail08, users, FSharpList<SyntaxTrivia>.Cons(head2, FSharpList<SyntaxTrivia>.Cons(head1, FSharpList<SyntaxTrivia>.Cons(head0, state)))));
                        }
                    }
                }
            }
            return result;
        }
        //SingleLineComment, EOL
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> TryMatchCommentEolPair(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> _arg1) {
            FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> result = null;
            FSharpList<SyntaxTrivia> tail0;
            FSharpList<SyntaxTrivia> tail1;
            SyntaxTrivia head0;
            SyntaxTrivia head1;
            if (_arg1.TailOrNull != null) {
                tail0 = _arg1;
                if (tail0.TailOrNull.TailOrNull != null) {
                    tail1 = tail0.TailOrNull;
                    head0 = tail0.HeadOrDefault;
                    head1 = tail1.HeadOrDefault;
                    // Single-line comment then EOL; a multi-line comment at the head does not
                    // match.
                    if ((CSharpExtensions.Kind(head0) == SyntaxKind.SingleLineCommentTrivia) && (CSharpExtensions.Kind(head1) == SyntaxKind.EndOfLineTrivia)) {
                        head0 = tail0.HeadOrDefault;
                        FSharpList<SyntaxTrivia> tail13 = tail1.TailOrNull;
                        head1 = tail1.HeadOrDefault;
                        // An EOL at the head of users leaves this EOL in the input, as in the
                        // three-trivia matcher above.
                        if (users.TailOrNull != null) {
                            FSharpList<SyntaxTrivia> tmp__117 = users;
                            SyntaxTrivia head218 = tmp__117.HeadOrDefault;
                            if (CSharpExtensions.Kind(head218) == SyntaxKind.EndOfLineTrivia) {
                                head218 = tmp__117.HeadOrDefault;
                                // E.g. [c; EOL; x], users [EOL; u] and state [s] give ([EOL; x],
                                // users, [c; s]).
                                result = new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(head1, tail13), users, FSharpList<SyntaxTrivia>.Cons(head0, state)));
                                // The early return keeps the fall-through below from overwriting
                                // this result.
                                return result;
                            }
                        }
                        // Otherwise both trivia go to state, e.g. ([x], users, [EOL; c; s]).
                        result = new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(tail13, users, FSharpList<SyntaxTrivia>.Cons(head1, FSharpList<SyntaxTrivia>.Cons(head0, state))));
                    }
                }
            }
            return result;
        }
        //EOL, Whitespace, EOL
        public static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, TUsers, FSharpList<SyntaxTrivia>>> TryMatchEolTripleKeepEol<TUsers>(FSharpList<SyntaxTrivia> state, TUsers users, KeepTriviaOptions general, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map, FSharpList<SyntaxTrivia> _arg1) {
            FSharpOption<Tuple<FSharpList<SyntaxTrivia>, TUsers, FSharpList<SyntaxTrivia>>> result = null;
            FSharpList<SyntaxTrivia> tail0;
            FSharpList<SyntaxTrivia> tail1;
            FSharpList<SyntaxTrivia> tail2;
            SyntaxTrivia head0;
            SyntaxTrivia head1;
            SyntaxTrivia head2;
            if (_arg1.TailOrNull != null) {
                tail0 = _arg1;
                if (tail0.TailOrNull.TailOrNull != null) {
                    tail1 = tail0.TailOrNull;
                    if (tail1.TailOrNull.TailOrNull != null) {
                        tail2 = tail1.TailOrNull;
                        head0 = tail0.HeadOrDefault;
                        head1 = tail1.HeadOrDefault;
                        head2 = tail2.HeadOrDefault;
                        // Matches EOL, whitespace, EOL; users is generic and never inspected.
                        if ((CSharpExtensions.Kind(head0) == SyntaxKind.EndOfLineTrivia) && (CSharpExtensions.Kind(head1) == SyntaxKind.WhitespaceTrivia) && (CSharpExtensions.Kind(head2) == SyntaxKind.EndOfLineTrivia)) {
                            head0 = tail0.HeadOrDefault;
                            head1 = tail1.HeadOrDefault;
                            FSharpList<SyntaxTrivia> tail08 = tail2.TailOrNull;
                            head2 = tail2.HeadOrDefault;
                            // The second EOL stays at the head of the input whichever branch
                            // follows.
                            FSharpList<SyntaxTrivia> content = FSharpList<SyntaxTrivia>.Cons(head2, tail08);
                            // Built newest-first, so the whitespace comes before the first EOL,
                            // followed by the old state.
                            FSharpList<SyntaxTrivia> kept = FSharpList<SyntaxTrivia>.Cons(head1, FSharpList<SyntaxTrivia>.Cons(head0, state));
                            FSharpList<SyntaxTrivia> state2;
                            // Only the first EOL is checked, against state as it was before this
                            // match; when checkCanKeepEOL refuses, that EOL and the whitespace are
                            // both dropped.
                            if (checkCanKeepEOL(state, general, map, head0)) {
                                state2 = kept;
                            }
                            else {
                                state2 = state;
                            }
                            // Any EOL-whitespace-EOL head yields a match; e.g. [EOL; ws; EOL; x]
                            // with state [s] gives ([EOL; x], users, [ws; EOL; s]) or ([EOL; x],
                            // users, [s]).
                            result = new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, TUsers, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, TUsers, FSharpList<SyntaxTrivia>>(content, users, state2));
                        }
                    }
                }
            }
            return result;
        }
    }
}
