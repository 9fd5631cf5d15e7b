/*
 * Defines function objects over Roslyn syntax trivia. Each takes the unit value and returns an
 * option of three trivia lists. Every rule checks whether the first one or two items of its users
 * list are end-of-line trivia, and picks one of three outcomes from that. The first tuple item is
 * a list to continue from, the second is what is left of users, and the third is state with trivia
 * prepended, so the newest trivia sits at its head. Each Invoke shown returns Some in every
 * branch, reads only values captured at construction, and changes no field.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Text;
using Microsoft.CodeAnalysis.Formatting;

using System;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace DevExpress.SolriNex.Formatting.Core {
    public static partial class FormattingTrivia {
        
        internal sealed partial class CommentSpacingRule : FSharpFunc<global::Microsoft.FSharp.Core.Unit,FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>> {
            
            /// <summary>
            /// The argument is the unit value and is never read. Which branch runs depends only on
            /// the shape of users. State grows by Cons, so trivia pushed later sit nearer its head.
            /// In the fallback the order from the head is SecondEol, Comment, ind, FirstEol, then
            /// the old state.
            /// </summary>
            public override FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>> Invoke(global::Microsoft.FSharp.Core.Unit _arg1) {
                // Invokes userInd and takes its value when it returns Some. On None, FirstTrivia
                // is used instead, so ind always holds a trivia for the two later branches.
                Microsoft.CodeAnalysis.SyntaxTrivia ind = Microsoft.FSharp.Core.Operators.DefaultArg<Microsoft.CodeAnalysis.SyntaxTrivia>(userInd.Invoke(null), FirstTrivia);
                Microsoft.CodeAnalysis.SyntaxTrivia comment;
                Microsoft.CodeAnalysis.SyntaxTrivia eol;
                FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> remaining;
                // A non-null TailOrNull means users is non-empty. The nested test below needs at
                // least two items, because a one-item list's tail is the empty list, whose
                // TailOrNull is null.
                if ((users.TailOrNull != null)) {
                    FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> t = users;
                    if ((t.TailOrNull.TailOrNull != null)) {
                        FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> t_1 = t.TailOrNull;
                        comment = t_1.HeadOrDefault;
                        eol = t.HeadOrDefault;
                        // Both the head and the second item must be end-of-line trivia. Despite
                        // its name, comment here holds the second item, which is a line end too.
                        bool copyOfStruct = ((global::Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(eol) == SyntaxKind.EndOfLineTrivia) 
                                    && (global::Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(comment) == SyntaxKind.EndOfLineTrivia));
                        if (copyOfStruct) {
                            remaining = t_1.TailOrNull;
                            comment = t_1.HeadOrDefault;
                            eol = t.HeadOrDefault;
                            // Only the first line end moves onto state. The second stays at the
                            // front of the users result, so a later step still sees it. Example:
                            // users [a, b, x] with a and b end-of-line, and state [s], gives (all,
                            // [b, x], [a, s]).
                            return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(all, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(comment, remaining), Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol, state)));
                        }
                    }
                }
                // Reached when users is empty, has one item, or has a second item that is not a
                // line end. This branch needs only a non-empty list whose head is end-of-line.
                if ((users.TailOrNull != null)) {
                    FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> t_2 = users;
                    comment = t_2.HeadOrDefault;
                    if ((global::Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(comment) == SyntaxKind.EndOfLineTrivia)) {
                        comment = t_2.HeadOrDefault;
                        // users is returned unchanged. SecondEol goes to the front of the first
                        // list instead of onto state, and state gets FirstEol, ind and Comment
                        // with Comment at the head. Example: users [e] with e end-of-line, and
                        // state [s], gives (SecondEol :: rest, [e], [Comment, ind, FirstEol, s]).
                        return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(SecondEol, rest), users, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(Comment, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(ind, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(FirstEol, state)))));
                    }
                }
                // Fallback for an empty users or a head that is not a line end. users and rest
                // pass through untouched and all four trivia are pushed onto state.
                return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(rest, users, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(SecondEol, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(Comment, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(ind, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(FirstEol, state))))));
            }
        }
        
        /// <summary>
        /// Captures users, state and the trivia ws, rest, eol2, eol1 and directive. On Invoke it
        /// drops leading end-of-line trivia from users: those line ends are consumed, not moved to
        /// state or to the first list.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class BlankLineCollapseRule : FSharpFunc<global::Microsoft.FSharp.Core.Unit,FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>> {
            
            /// <summary>
            /// Trivia still to be examined. Invoke inspects at most its first two items and returns
            /// it, or a tail of it, as the second result.
            /// </summary>
            public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> users;
            
            /// <summary>
            /// Accumulated output, built by prepending so the newest item is at the head. Every
            /// branch pushes directive over eol1 on top of it.
            /// </summary>
            public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> state;
            
            /// <summary>
            /// The attribute hides this field in the debugger's variable view, as for the other
            /// captured trivia; users and state carry no such attribute. ws lands on state just
            /// below eol2, or goes in front of eol2 at the start of the first list when a single
            /// line end is dropped.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.CodeAnalysis.SyntaxTrivia ws;
            
            /// <summary>
            /// Returned as the first tuple item, either as is or with ws and eol2 prepended when
            /// exactly one leading line end is removed.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> rest;
            
            /// <summary>
            /// Goes onto state when users loses two line ends or none. It goes onto the first list
            /// when users loses exactly one.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.CodeAnalysis.SyntaxTrivia eol2;
            
            /// <summary>
            /// Pushed onto state in every branch, always directly above the old state.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.CodeAnalysis.SyntaxTrivia eol1;
            
            /// <summary>
            /// Pushed onto state in every branch, directly above eol1.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.CodeAnalysis.SyntaxTrivia directive;
            
            /// <summary>
            /// Stores each argument in the field of the same name without checks. Invoke reads only
            /// these fields.
            /// </summary>
            internal BlankLineCollapseRule(FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> users, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> state, Microsoft.CodeAnalysis.SyntaxTrivia ws, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> rest, Microsoft.CodeAnalysis.SyntaxTrivia eol2, Microsoft.CodeAnalysis.SyntaxTrivia eol1, Microsoft.CodeAnalysis.SyntaxTrivia directive) {
                this.users = users;
                this.state = state;
                this.ws = ws;
                this.rest = rest;
                this.eol2 = eol2;
                this.eol1 = eol1;
                this.directive = directive;
            }
            
            /// <summary>
            /// The argument is unused. The branches differ in how many leading end-of-line trivia
            /// they drop from users: two, one or none, tested in that order.
            /// </summary>
            public override FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>> Invoke(global::Microsoft.FSharp.Core.Unit _arg1) {
                Microsoft.CodeAnalysis.SyntaxTrivia comment;
                Microsoft.CodeAnalysis.SyntaxTrivia eol;
                FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> remaining;
                if ((users.TailOrNull != null)) {
                    FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> t = users;
                    if ((t.TailOrNull.TailOrNull != null)) {
                        FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> t_1 = t.TailOrNull;
                        comment = t_1.HeadOrDefault;
                        eol = t.HeadOrDefault;
                        // Both the head and the second item must be line ends. comment names the
                        // second one here.
                        bool copyOfStruct = ((global::Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(eol) == SyntaxKind.EndOfLineTrivia) 
                                    && (global::Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(comment) == SyntaxKind.EndOfLineTrivia));
                        if (copyOfStruct) {
                            remaining = t_1.TailOrNull;
                            comment = t_1.HeadOrDefault;
                            eol = t.HeadOrDefault;
                            // Both line ends are dropped: remaining skips them and neither is
                            // added to any list. Example: users [a, b, x] with a and b end-of-line
                            // gives (rest, [x], [eol2, ws, directive, eol1, ...state]).
                            return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(rest, remaining, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol2, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(ws, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(directive, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol1, state))))));
                        }
                    }
                }
                // Reached with a single item, or when the second item is not a line end; only the
                // head is tested.
                if ((users.TailOrNull != null)) {
                    FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> t_2 = users;
                    comment = t_2.HeadOrDefault;
                    if ((global::Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(comment) == SyntaxKind.EndOfLineTrivia)) {
                        FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> rest_1 = t_2.TailOrNull;
                        comment = t_2.HeadOrDefault;
                        // Drops only the head line end and moves ws and eol2 to the front of rest,
                        // so state gets just directive over eol1. Example: users [e, x] with e
                        // end-of-line gives ([ws, eol2, ...rest], [x], [directive, eol1,
                        // ...state]).
                        return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(ws, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol2, rest)), rest_1, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(directive, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol1, state))));
                    }
                }
                // Empty users, or a head that is not a line end: nothing is dropped, users is
                // returned as given and all four trivia go onto state.
                return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(rest, users, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol2, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(ws, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(directive, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol1, state))))));
            }
        }
        
        /// <summary>
        /// Makes the same three-way choice as BlankLineCollapseRule, dropping two, one or no
        /// leading line ends from users. It has no ws trivia, so only eol2, directive and eol1 are
        /// placed.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class IndentationRule : FSharpFunc<global::Microsoft.FSharp.Core.Unit,FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>> {
            
            public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> users;
            
            public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> state;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> rest;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.CodeAnalysis.SyntaxTrivia eol2;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.CodeAnalysis.SyntaxTrivia eol1;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.CodeAnalysis.SyntaxTrivia directive;
            
            /// <summary>
            /// Copies each argument into its field unchanged. No argument is validated.
            /// </summary>
            internal IndentationRule(FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> users, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> state, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> rest, Microsoft.CodeAnalysis.SyntaxTrivia eol2, Microsoft.CodeAnalysis.SyntaxTrivia eol1, Microsoft.CodeAnalysis.SyntaxTrivia directive) {
                this.users = users;
                this.state = state;
                this.rest = rest;
                this.eol2 = eol2;
                this.eol1 = eol1;
                this.directive = directive;
            }
            
            /// <summary>
            /// The argument is unused. The two-line-end case is tested before the one-line-end
            /// case, so a pair of line ends is never handled as a single one.
            /// </summary>
            public override FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>> Invoke(global::Microsoft.FSharp.Core.Unit _arg1) {
                Microsoft.CodeAnalysis.SyntaxTrivia next;
                Microsoft.CodeAnalysis.SyntaxTrivia eol;
                FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> remaining;
                if ((users.TailOrNull != null)) {
                    FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> t = users;
                    if ((t.TailOrNull.TailOrNull != null)) {
                        FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> t_1 = t.TailOrNull;
                        next = t_1.HeadOrDefault;
                        eol = t.HeadOrDefault;
                        // The checks above already guarantee at least two items, so both reads
                        // here refer to real list elements.
                        bool bothEndOfLine = ((global::Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(eol) == SyntaxKind.EndOfLineTrivia) 
                                    && (global::Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(next) == SyntaxKind.EndOfLineTrivia));
                        if (bothEndOfLine) {
                            remaining = t_1.TailOrNull;
                            // Both line ends vanish from the output. Example: users [a, b] with
                            // both end-of-line gives (rest, [], [eol2, directive, eol1,
                            // ...state]), since the tail after two items of a two-item list is
                            // empty.
                            return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(rest, remaining, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol2, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(directive, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol1, state)))));
                        }
                    }
                }
                if ((users.TailOrNull != null)) {
                    FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> t_2 = users;
                    next = t_2.HeadOrDefault;
                    if ((global::Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(next) == SyntaxKind.EndOfLineTrivia)) {
                        FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> rest_1 = t_2.TailOrNull;
                        // Drops the head line end and puts eol2 at the front of rest, leaving
                        // directive over eol1 on state. Example: users [e, x] gives ([eol2,
                        // ...rest], [x], [directive, eol1, ...state]).
                        return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol2, rest), rest_1, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(directive, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol1, state))));
                    }
                }
                // Empty users or a non-line-end head: users is returned as given, and eol2,
                // directive and eol1 are pushed onto state with eol2 at the head.
                return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(rest, users, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol2, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(directive, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol1, state)))));
            }
        }
        
        [global::System.Serializable()]
        internal sealed partial class TrailingTriviaRule : FSharpFunc<global::Microsoft.FSharp.Core.Unit,FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>> {
            
            /// <summary>
            /// As in the other rules, the trivia lists and single trivia are kept in public fields
            /// set by the constructor.
            /// </summary>
            public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> users;
            
            /// <summary>
            /// The accumulated trivia list passed in at construction.
            /// </summary>
            public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> state;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> rest;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.CodeAnalysis.SyntaxTrivia eol;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.CodeAnalysis.SyntaxTrivia directive;
            
            /// <summary>
            /// A second whole list kept next to rest. The constructor is its only writer.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> all;
            
            /// <summary>
            /// Copies each argument into the field of the same name, with no checks or defaults.
            /// </summary>
            internal TrailingTriviaRule(FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> users, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> state, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> rest, Microsoft.CodeAnalysis.SyntaxTrivia eol, Microsoft.CodeAnalysis.SyntaxTrivia directive, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> all) {
                this.users = users;
                this.state = state;
                this.rest = rest;
                this.eol = eol;
                this.directive = directive;
                this.all = all;
            }
        }
    }
}
