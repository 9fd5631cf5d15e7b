/*
 * Closure objects that advance a fold over Roslyn trivia, with the trivia held in F# lists, for
 * the points where a directive or a comment's spacing is written out. The Invoke methods of
 * RegionLineFolder and CommentSpacingFolder read the captured list users and test its first few
 * items for end-of-line, whitespace or directive trivia. Each then returns a triple: rest, the
 * part of users still unread, and state with the captured Whitespace and EndOfLine trivia consed
 * onto its front. Because items are consed, state always has the most recently pushed trivia at
 * its head. TriviaFolder2 only stores the values passed to its constructor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core {
    public static partial class FormattingTrivia {
        internal sealed partial class RegionLineFolder : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> {
            public override FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar) {
                // TailOrNull is null only on the empty list, so each nested test checks that one
                // more element exists; together the tests require users to hold at least three
                // items before any head is read.
                if ((object) users.TailOrNull != null) {
                    FSharpList<SyntaxTrivia> first = users;
                    if ((object) first.TailOrNull.TailOrNull != null) {
                        FSharpList<SyntaxTrivia> second = first.TailOrNull;
                        if ((object) second.TailOrNull.TailOrNull != null) {
                            FSharpList<SyntaxTrivia> third = second.TailOrNull;
                            SyntaxTrivia secondTrivia = second.HeadOrDefault;
                            SyntaxTrivia firstTrivia = first.HeadOrDefault;
                            SyntaxTrivia thirdTrivia = third.HeadOrDefault;
                            bool condition;
                            // A directive that already follows a line break and indentation, e.g.
                            // users = [EOL; WS; #endregion; ...], sets both flags and ends the
                            // fold with null, which the option type uses for None.
                            if (firstTrivia.Kind() == SyntaxKind.EndOfLineTrivia) {
                                condition = secondTrivia.Kind() == SyntaxKind.WhitespaceTrivia;
                            } else {
                                condition = false;
                            }

                            bool condition2;
                            if (condition) {
                                switch (thirdTrivia.Kind()) {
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
                                        condition2 = true;
                                        break;
                                    default:
                                        condition2 = false;
                                        break;
                                }
                            } else {
                                condition2 = false;
                            }

                            if (condition2) {
                                return null;
                            }
                        }
                    }
                }

                bool condition3;
                // Only #if, #elif and #region are handed to DirectiveTriviaState along with every
                // captured value, including all; other directives are written out below.
                switch (directive.Kind()) {
                    case SyntaxKind.IfDirectiveTrivia:
                    case SyntaxKind.ElifDirectiveTrivia:
                    case SyntaxKind.RegionDirectiveTrivia:
                        condition3 = true;
                        break;
                    default:
                        condition3 = false;
                        break;
                }

                if (condition3) {
                    return new DirectiveTriviaState(users, state, Whitespace, rest, EndOfLine, directive, all).Invoke(null);
                }

                // A leading line break in users is dropped, since EndOfLine is pushed anyway;
                // consing directive last puts it at the head of state, ahead of Whitespace and
                // EndOfLine.
                if ((object) users.TailOrNull != null) {
                    FSharpList<SyntaxTrivia> head = users;
                    SyntaxTrivia headTrivia = head.HeadOrDefault;
                    if (headTrivia.Kind() == SyntaxKind.EndOfLineTrivia) {
                        FSharpList<SyntaxTrivia> item = head.TailOrNull;
                        return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, item, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(Whitespace, FSharpList<SyntaxTrivia>.Cons(EndOfLine, state)))));
                    }
                }

                // Otherwise users passes through unconsumed, including when it is empty, and the
                // same three trivia are pushed.
                return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, users, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(Whitespace, FSharpList<SyntaxTrivia>.Cons(EndOfLine, state)))));
            }
        }

        /// <summary>
        /// Same closure shape as RegionLineFolder but with no directive: it always pushes spacing
        /// onto state and decides how much of users to consume.
        /// </summary>
        [Serializable]
        internal sealed class CommentSpacingFolder : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> {
            /// <summary>
            /// Unread trivia, inspected from the head; only its tails are returned, never a
            /// modified list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> users;
            /// <summary>
            /// Accumulated output, with the newest item at the head.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> state;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia Whitespace;
            /// <summary>
            /// Returned as the first item of every result and extended only in the lone line break
            /// case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> rest;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia EndOfLine;

            [DebuggerNonUserCode]
            internal CommentSpacingFolder(FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia whitespace, FSharpList<SyntaxTrivia> rest, SyntaxTrivia endOfLine) {
                this.users = users;
                this.state = state;
                this.Whitespace = whitespace;
                this.rest = rest;
                this.EndOfLine = endOfLine;
            }

            /// <summary>
            /// The patterns are tried in order and the first match wins; every path returns Some,
            /// so this folder never ends the fold.
            /// </summary>
            public override FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar) {
                SyntaxTrivia headOrDefault;
                if ((object) users.TailOrNull != null) {
                    FSharpList<SyntaxTrivia> first = users;
                    // Needs two items: a line break followed by indentation, e.g. [EOL; WS; x],
                    // consumes both and gives (rest, [x], Whitespace::EndOfLine::state), so the
                    // captured pair replaces the existing one.
                    if ((object) first.TailOrNull.TailOrNull != null) {
                        FSharpList<SyntaxTrivia> second = first.TailOrNull;
                        headOrDefault = second.HeadOrDefault;
                        if (first.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia) {
                            if (headOrDefault.Kind() == SyntaxKind.WhitespaceTrivia) {
                                return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, second.TailOrNull, FSharpList<SyntaxTrivia>.Cons(Whitespace, FSharpList<SyntaxTrivia>.Cons(EndOfLine, state))));
                            }
                        }
                    }
                }

                FSharpList<SyntaxTrivia> tail;
                // A line break not followed by whitespace is kept: the captured Whitespace goes
                // onto rest instead, and the original line break item, not EndOfLine, is pushed;
                // e.g. [EOL; x] gives (Whitespace::rest, [x], EOL::state).
                if ((object) users.TailOrNull != null) {
                    FSharpList<SyntaxTrivia> head = users;
                    headOrDefault = head.HeadOrDefault;
                    if (headOrDefault.Kind() == SyntaxKind.EndOfLineTrivia) {
                        tail = head.TailOrNull;
                        return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(Whitespace, rest), tail, FSharpList<SyntaxTrivia>.Cons(headOrDefault, state)));
                    }
                }

                // A lone leading whitespace item is dropped and the captured pair is pushed in its
                // place.
                if ((object) users.TailOrNull != null) {
                    tail = users;
                    headOrDefault = tail.HeadOrDefault;
                    if (headOrDefault.Kind() == SyntaxKind.WhitespaceTrivia) {
                        FSharpList<SyntaxTrivia> tailOrNull = tail.TailOrNull;
                        return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, tailOrNull, FSharpList<SyntaxTrivia>.Cons(Whitespace, FSharpList<SyntaxTrivia>.Cons(EndOfLine, state))));
                    }
                }

                // When nothing matches, including an empty users, nothing is consumed but the
                // captured pair is still pushed.
                return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, users, FSharpList<SyntaxTrivia>.Cons(Whitespace, FSharpList<SyntaxTrivia>.Cons(EndOfLine, state))));
            }
        }

        [Serializable]
        internal sealed partial class TriviaFolder2 : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> {
            /// <summary>
            /// The three-argument optimized closure base lets this be applied to three lists in one
            /// call; these fields only store the constructor arguments.
            /// </summary>
            public KeepTriviaOptions keepOpts;
            public FSharpFunc<Unit, FSharpOption<SyntaxTrivia>> userInd;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>> triviaFolder;

            [DebuggerNonUserCode]
            internal TriviaFolder2(KeepTriviaOptions keepOpts, FSharpFunc<Unit, FSharpOption<SyntaxTrivia>> userInd, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds, FSharpFunc<FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>> triviaFolder) {
                this.keepOpts = keepOpts;
                this.userInd = userInd;
                this.kinds = kinds;
                this.triviaFolder = triviaFolder;
            }
        }
    }
}
