/*
 * Closures that decide, when called with unit, how a directive trivia and the end-of-line or
 * whitespace trivia captured with it are pushed onto an accumulated trivia list. Each closure
 * captures three F# lists (users, state, rest) plus single trivia values, and its Invoke returns a
 * triple: a list to go on with, the users list minus any end-of-lines it consumed, and state with
 * new trivia consed onto its head. Invoke tests the head of users in a fixed order: first two
 * leading end-of-lines, then one, then neither. Every path returns Some, never None.
 * RegionLineFolder carries the same captured values as DirectiveTriviaState.
 */
namespace DevExpress.SolriNex.Formatting.Core {
    using System;
    using Microsoft.FSharp.Core;
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp;
    using Microsoft.FSharp.Collections;
    
    
    public static partial class FormattingTrivia {
        
        /// <summary>
        /// Thunk over a directive that sits between two captured end-of-line trivia (FirstEol and
        /// SecondEol). In each case it pushes FirstEol and the directive onto state; SecondEol goes
        /// onto state, or onto rest when users starts with exactly one end-of-line.
        /// </summary>
        [Serializable()]
        internal sealed class TrailingEolFolder : FSharpFunc<global::Microsoft.FSharp.Core.Unit, FSharpOption<global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>>> {
            
            /// <summary>
            /// Pending trivia whose leading end-of-lines Invoke may consume; an empty F# list has a
            /// null TailOrNull, which the length checks rely on.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> users;
            
            /// <summary>
            /// Accumulator that Invoke only extends at its head with Cons, so the trivia pushed
            /// last comes first.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> state;
            
            /// <summary>
            /// Returned as the first item of the triple, with SecondEol prepended in the single
            /// end-of-line case.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> rest;
            
            /// <summary>
            /// Placed at the head of the new state, above the directive, unless users starts with
            /// exactly one end-of-line, in which case it is prepended to rest instead.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.CodeAnalysis.SyntaxTrivia SecondEol;
            
            /// <summary>
            /// Always pushed onto state directly below the directive, next to the old state.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.CodeAnalysis.SyntaxTrivia FirstEol;
            
            /// <summary>
            /// Pushed onto state in every case, between FirstEol and SecondEol when both go there.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.CodeAnalysis.SyntaxTrivia directive;
            
            /// <summary>
            /// The end-of-line arguments come second-first: eol2 is stored as SecondEol and eol1 as
            /// FirstEol, so swapping them at a call site swaps their places in the output.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TrailingEolFolder(FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> rest, global::Microsoft.CodeAnalysis.SyntaxTrivia eol2, global::Microsoft.CodeAnalysis.SyntaxTrivia eol1, global::Microsoft.CodeAnalysis.SyntaxTrivia directive) {
                this.users = users;
                this.state = state;
                this.rest = rest;
                this.SecondEol = eol2;
                this.FirstEol = eol1;
                this.directive = directive;
            }
            
            /// <summary>
            /// The unit argument is ignored; all input comes from the captured fields. Example:
            /// users = [EOL a; EOL b; x] gives (rest, [x], [SecondEol; directive; FirstEol;
            /// ...state]), and a and b are dropped; users = [EOL a; x] gives ([SecondEol; ...rest],
            /// [x], [directive; FirstEol; ...state]); users = [x] falls through to the last return.
            /// </summary>
            public override FSharpOption<global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
                FSharpList<SyntaxTrivia> l4;
                SyntaxTrivia t3;
                SyntaxTrivia t2;
                FSharpList<SyntaxTrivia> l5;
                // Non-null TailOrNull means users has at least one element; the nested test below
                // then requires at least two.
                if(users.TailOrNull != null) {
                    l4 = users;
                    // Reading the second element needs a non-empty tail, so a one-element users
                    // list skips to the single end-of-line test.
                    if(l4.TailOrNull.TailOrNull != null) {
                        l5 = l4.TailOrNull;
                        t3 = l5.HeadOrDefault;
                        t2 = l4.HeadOrDefault;
                        bool bothEndOfLine;
                        // Both leading trivia must be end-of-lines; if only the first is, the next
                        // block handles it as a single end-of-line.
                        if(t2.Kind() == global::Microsoft.CodeAnalysis.CSharp.SyntaxKind.EndOfLineTrivia) {
                            bothEndOfLine = t3.Kind() == global::Microsoft.CodeAnalysis.CSharp.SyntaxKind.EndOfLineTrivia;
                        }
                        else {
                            bothEndOfLine = false;
                        }
                        // On a match, both leading end-of-lines are removed from users and not
                        // added anywhere, and the captured trivia replace them.
                        if(bothEndOfLine) {
                            var l5New = l5.TailOrNull;
                            t3 = l5.HeadOrDefault;
                            t2 = l4.HeadOrDefault;
                            // Consing builds state head-first, so it reads SecondEol, directive,
                            // FirstEol, then the old state.
                            return FSharpOption<global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>(rest, l5New, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(SecondEol, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(directive, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(FirstEol, state)))));
                        }
                    }
                }
                // Reached when users is empty, has one element, or its first two trivia are not
                // both end-of-lines; only the head is checked here.
                if(users.TailOrNull != null) {
                    l5 = users;
                    t3 = l5.HeadOrDefault;
                    // A single leading end-of-line is removed from users; SecondEol moves to the
                    // head of rest instead of going into state.
                    if(t3.Kind() == global::Microsoft.CodeAnalysis.CSharp.SyntaxKind.EndOfLineTrivia) {
                        FSharpList<SyntaxTrivia> l6 = l5.TailOrNull;
                        t3 = l5.HeadOrDefault;
                        // The triple is (SecondEol prepended to rest, users minus its first
                        // trivia, directive and FirstEol on top of state).
                        return FSharpOption<global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>(FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(SecondEol, rest), l6, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(directive, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(FirstEol, state))));
                    }
                }
                // No leading end-of-line: users is returned unchanged and all three captured
                // trivia are pushed onto state, in the same order as the two end-of-line case.
                return FSharpOption<global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>(rest, users, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(SecondEol, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(directive, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(FirstEol, state)))));
            }
        }
        
        /// <summary>
        /// Thunk over a directive paired with one captured end-of-line. When users starts with two
        /// end-of-lines, it moves only the first onto state and returns all as the first item; in
        /// the other cases it pushes eol and the directive and returns rest.
        /// </summary>
        [Serializable()]
        internal sealed class BlankLineFolder : FSharpFunc<global::Microsoft.FSharp.Core.Unit, FSharpOption<global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>>> {
            
            /// <summary>
            /// Pending trivia examined at its head by Invoke; its length decides the branch.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> users;
            
            /// <summary>
            /// Accumulator extended only at its head by Cons.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> state;
            
            /// <summary>
            /// First item of the triple in the single end-of-line and fallback cases.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> rest;
            
            /// <summary>
            /// Pushed below the directive on state, except in the two end-of-line case, where
            /// neither captured trivia is used.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.CodeAnalysis.SyntaxTrivia eol;
            
            /// <summary>
            /// Pushed on top of eol in the single end-of-line and fallback cases.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.CodeAnalysis.SyntaxTrivia directive;
            
            /// <summary>
            /// Returned as the first item only when users starts with two end-of-lines, in place of
            /// rest.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> all;
            
            /// <summary>
            /// Stores the captured values; Invoke reads them only when the closure is invoked.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal BlankLineFolder(FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> rest, global::Microsoft.CodeAnalysis.SyntaxTrivia eol, global::Microsoft.CodeAnalysis.SyntaxTrivia directive, FSharpList<SyntaxTrivia> all) {
                this.users = users;
                this.state = state;
                this.rest = rest;
                this.eol = eol;
                this.directive = directive;
                this.all = all;
            }
            
            /// <summary>
            /// Example: users = [EOL a; EOL b; x] gives (all, [b; x], [a; ...state]); users = [EOL
            /// a; x] gives (rest, [x], [directive; eol; ...state]); users = [x] gives (rest, [x],
            /// [directive; eol; ...state]).
            /// </summary>
            public override FSharpOption<global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
                FSharpList<SyntaxTrivia> l4;
                SyntaxTrivia t3;
                SyntaxTrivia t2;
                FSharpList<SyntaxTrivia> l5;
                // Non-empty users; the next test requires a second element before both heads are
                // read.
                if(users.TailOrNull != null) {
                    l4 = users;
                    // A one-element users list skips this block and is handled by the single
                    // end-of-line test.
                    if(l4.TailOrNull.TailOrNull != null) {
                        l5 = l4.TailOrNull;
                        t3 = l5.HeadOrDefault;
                        t2 = l4.HeadOrDefault;
                        bool bothEndOfLine;
                        if(t2.Kind() == global::Microsoft.CodeAnalysis.CSharp.SyntaxKind.EndOfLineTrivia) {
                            bothEndOfLine = t3.Kind() == global::Microsoft.CodeAnalysis.CSharp.SyntaxKind.EndOfLineTrivia;
                        }
                        else {
                            bothEndOfLine = false;
                        }
                        // Two leading end-of-lines: only the first is consumed here, so the second
                        // stays at the head of the returned users list.
                        if(bothEndOfLine) {
                            var l5New = l5.TailOrNull;
                            t3 = l5.HeadOrDefault;
                            t2 = l4.HeadOrDefault;
                            // The second item rebuilds users minus its first trivia from the
                            // second end-of-line and the rest; the first end-of-line goes onto
                            // state, and the captured eol and directive are not used on this path.
                            return FSharpOption<global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>(all, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(t3, l5New), FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(t2, state)));
                        }
                    }
                }
                // Reached for empty users, a single trivia, or a pair that is not two
                // end-of-lines; only the head is tested.
                if(users.TailOrNull != null) {
                    l5 = users;
                    t3 = l5.HeadOrDefault;
                    if(t3.Kind() == global::Microsoft.CodeAnalysis.CSharp.SyntaxKind.EndOfLineTrivia) {
                        FSharpList<SyntaxTrivia> l6 = l5.TailOrNull;
                        t3 = l5.HeadOrDefault;
                        // The leading end-of-line is dropped from users and is not added to state;
                        // the captured eol and directive go there in its place.
                        return FSharpOption<global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>(rest, l6, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(directive, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol, state))));
                    }
                }
                // No leading end-of-line: users is returned unchanged and the directive is pushed
                // on top of eol.
                return FSharpOption<global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>(rest, users, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(directive, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol, state))));
            }
        }
        
        /// <summary>
        /// Same three cases as BlankLineFolder, with a captured whitespace trivia as well: when eol
        /// and the directive are pushed, ws sits between them on state.
        /// </summary>
        [Serializable()]
        internal sealed class DirectiveTriviaState : FSharpFunc<global::Microsoft.FSharp.Core.Unit, FSharpOption<global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>>> {
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> users;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> state;
            
            /// <summary>
            /// Pushed between eol and the directive in the single end-of-line and fallback cases;
            /// unused when users starts with two end-of-lines.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.CodeAnalysis.SyntaxTrivia ws;
            
            /// <summary>
            /// First item of the triple unless users starts with two end-of-lines.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> rest;
            
            /// <summary>
            /// Pushed onto state nearest the old state, below ws and the directive.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.CodeAnalysis.SyntaxTrivia eol;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.CodeAnalysis.SyntaxTrivia directive;
            
            /// <summary>
            /// Returned as the first item only on the two end-of-line path, instead of rest.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> all;
            
            /// <summary>
            /// Argument order differs from BlankLineFolder: ws comes between state and rest.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DirectiveTriviaState(FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, global::Microsoft.CodeAnalysis.SyntaxTrivia ws, FSharpList<SyntaxTrivia> rest, global::Microsoft.CodeAnalysis.SyntaxTrivia eol, global::Microsoft.CodeAnalysis.SyntaxTrivia directive, FSharpList<SyntaxTrivia> all) {
                this.users = users;
                this.state = state;
                this.ws = ws;
                this.rest = rest;
                this.eol = eol;
                this.directive = directive;
                this.all = all;
            }
            
            /// <summary>
            /// Example: users = [EOL a; x] gives (rest, [x], [directive; ws; eol; ...state]); users
            /// = [EOL a; EOL b; x] gives (all, [b; x], [a; ...state]); users = [x] keeps users and
            /// pushes directive, ws, eol.
            /// </summary>
            public override FSharpOption<global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
                FSharpList<SyntaxTrivia> l4;
                SyntaxTrivia t3;
                SyntaxTrivia t2;
                FSharpList<SyntaxTrivia> l5;
                // At least one element; the nested test then requires two before reading both
                // heads.
                if(users.TailOrNull != null) {
                    l4 = users;
                    if(l4.TailOrNull.TailOrNull != null) {
                        l5 = l4.TailOrNull;
                        t3 = l5.HeadOrDefault;
                        t2 = l4.HeadOrDefault;
                        bool bothEndOfLine;
                        if(t2.Kind() == global::Microsoft.CodeAnalysis.CSharp.SyntaxKind.EndOfLineTrivia) {
                            bothEndOfLine = t3.Kind() == global::Microsoft.CodeAnalysis.CSharp.SyntaxKind.EndOfLineTrivia;
                        }
                        else {
                            bothEndOfLine = false;
                        }
                        // Two leading end-of-lines: only the first is consumed and put on state,
                        // the second stays in users.
                        if(bothEndOfLine) {
                            var l5New = l5.TailOrNull;
                            t3 = l5.HeadOrDefault;
                            t2 = l4.HeadOrDefault;
                            // Same triple shape as BlankLineFolder's two end-of-line case; ws, eol
                            // and directive are not used here.
                            return FSharpOption<global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>(all, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(t3, l5New), FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(t2, state)));
                        }
                    }
                }
                // Single end-of-line or no end-of-line at the head; a two-trivia users list that
                // is not both end-of-lines also lands here.
                if(users.TailOrNull != null) {
                    l5 = users;
                    t3 = l5.HeadOrDefault;
                    if(t3.Kind() == global::Microsoft.CodeAnalysis.CSharp.SyntaxKind.EndOfLineTrivia) {
                        FSharpList<SyntaxTrivia> l6 = l5.TailOrNull;
                        t3 = l5.HeadOrDefault;
                        // The leading end-of-line is dropped; state becomes directive, ws, eol,
                        // then the old state.
                        return FSharpOption<global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>(rest, l6, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(directive, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(ws, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol, state)))));
                    }
                }
                // No leading end-of-line: users is returned as is, and the same three trivia are
                // pushed as in the single end-of-line case.
                return FSharpOption<global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>(rest, users, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(directive, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(ws, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(eol, state)))));
            }
        }
        
        [Serializable()]
        internal sealed partial class RegionLineFolder : FSharpFunc<global::Microsoft.FSharp.Core.Unit, FSharpOption<global::System.Tuple<FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<global::Microsoft.CodeAnalysis.SyntaxTrivia>>>> {
            
            /// <summary>
            /// Pending trivia list, captured as in the other closures.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> users;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> state;
            
            /// <summary>
            /// Filled from the constructor's ws argument.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.CodeAnalysis.SyntaxTrivia Whitespace;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> rest;
            
            /// <summary>
            /// Filled from the constructor's eol argument.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.CodeAnalysis.SyntaxTrivia EndOfLine;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.CodeAnalysis.SyntaxTrivia directive;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> all;
            
            /// <summary>
            /// Takes arguments in the same order as DirectiveTriviaState, so call sites can pass
            /// the same values to either type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RegionLineFolder(FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, global::Microsoft.CodeAnalysis.SyntaxTrivia ws, FSharpList<SyntaxTrivia> rest, global::Microsoft.CodeAnalysis.SyntaxTrivia eol, global::Microsoft.CodeAnalysis.SyntaxTrivia directive, FSharpList<SyntaxTrivia> all) {
                this.users = users;
                this.state = state;
                // The parameters ws and eol land in fields named Whitespace and EndOfLine, unlike
                // the lower-case field names in the other closures.
                this.Whitespace = ws;
                this.rest = rest;
                this.EndOfLine = eol;
                this.directive = directive;
                this.all = all;
            }
        }
    }
}
