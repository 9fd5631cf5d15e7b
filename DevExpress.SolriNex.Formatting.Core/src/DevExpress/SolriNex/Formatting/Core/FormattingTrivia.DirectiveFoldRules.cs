/*
 * Closure objects in F# style decide how a preprocessor directive and its nearby end-of-line and
 * whitespace trivia move from a pending list (users) onto an accumulator (state). Each Invoke
 * takes unit and returns an option holding a triple: the list to continue with (all or rest), what
 * is left of users, and the new state. DirectiveSpacingRule can return None; for #if, #elif and
 * #region it passes all its captured fields to WhitespaceLineMatcher, and for other kinds it
 * pushes directive, ws and eol itself. WhitespaceLineMatcher and TrailingTriviaRule use one
 * pattern and differ only in whether ws is pushed.
 */
namespace DevExpress.SolriNex.Formatting.Core {
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Contains functions that query, move, and transform <see cref="T:Microsoft.CodeAnalysis.SyntaxTrivia" /> collections.
    /// </summary>
    public static partial class FormattingTrivia {
        internal sealed partial class TrailingTriviaRule : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> {
            /// <summary>
            /// Looks only at the first one or two items of users, and the first case that fits
            /// wins. The double end-of-line case must come before the single one, or two leading
            /// end-of-lines would be handled as one.
            /// </summary>
            public override FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar) {
                FSharpList<SyntaxTrivia> tail;
                FSharpList<SyntaxTrivia> tail2;
                FSharpList<SyntaxTrivia> tail3;
                SyntaxTrivia hd;
                SyntaxTrivia hd2;
                // A non-null TailOrNull means users is not empty. With the next test this needs at
                // least two items, so neither HeadOrDefault below reads an empty list.
                if (this.users.TailOrNull != null) {
                    tail2 = this.users;
                    if (tail2.TailOrNull.TailOrNull != null) {
                        tail = tail2.TailOrNull;
                        hd = tail.HeadOrDefault;
                        hd2 = tail2.HeadOrDefault;
                        // Example: users = [eol1, eol2, x] and state = s gives (all, [eol2, x],
                        // eol1 :: s). The directive and eol fields are not pushed here, and the
                        // first item is all, not rest.
                        if (hd2.Kind() == SyntaxKind.EndOfLineTrivia && hd.Kind() == SyntaxKind.EndOfLineTrivia) {
                            tail3 = tail.TailOrNull;
                            hd = tail.HeadOrDefault;
                            hd2 = tail2.HeadOrDefault;
                            return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(this.all, FSharpList<SyntaxTrivia>.Cons(hd, tail3), FSharpList<SyntaxTrivia>.Cons(hd2, this.state)));
                        }
                    }
                }
                // One leading end-of-line: it is taken out of users but not copied to state. State
                // gets directive at its head, then eol.
                if (this.users.TailOrNull != null) {
                    tail2 = this.users;
                    hd = tail2.HeadOrDefault;
                    if (hd.Kind() == SyntaxKind.EndOfLineTrivia) {
                        tail = tail2.TailOrNull;
                        hd = tail2.HeadOrDefault;
                        return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(this.rest, tail, FSharpList<SyntaxTrivia>.Cons(this.directive, FSharpList<SyntaxTrivia>.Cons(this.eol, this.state))));
                    }
                }
                // Used when users is empty or does not start with an end-of-line. Users comes back
                // unchanged and the same two items are pushed, so this rule never returns None.
                return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(this.rest, this.users, FSharpList<SyntaxTrivia>.Cons(this.directive, FSharpList<SyntaxTrivia>.Cons(this.eol, this.state))));
            }
        }

        /// <summary>
        /// Runs the same three cases as TrailingTriviaRule, but each push of the directive also
        /// puts the captured ws between directive and eol.
        /// </summary>
        [Serializable]
        internal sealed class WhitespaceLineMatcher : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> {
            /// <summary>
            /// Pending trivia, read from its head. The triple's second item is this list, returned
            /// shortened or unchanged.
            /// </summary>
            public FSharpList<SyntaxTrivia> users;

            /// <summary>
            /// Grows only by Cons, so its head is always the trivia pushed last.
            /// </summary>
            public FSharpList<SyntaxTrivia> state;

            /// <summary>
            /// Pushed between directive and eol in the single end-of-line case and the fallback
            /// case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia ws;

            /// <summary>
            /// The triple's first item in every case except the double end-of-line one.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> rest;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia eol;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia directive;

            /// <summary>
            /// The triple's first item only when users starts with two end-of-lines.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> all;

            /// <summary>
            /// Stores the seven values without checks. Invoke reads them and never reassigns them.
            /// </summary>
            [DebuggerNonUserCode]
            internal WhitespaceLineMatcher(FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia ws, FSharpList<SyntaxTrivia> rest, SyntaxTrivia eol, SyntaxTrivia directive, FSharpList<SyntaxTrivia> all) {
                this.users = users;
                this.state = state;
                this.ws = ws;
                this.rest = rest;
                this.eol = eol;
                this.directive = directive;
                this.all = all;
            }

            /// <summary>
            /// Every path ends in Some, so this matcher never rejects.
            /// </summary>
            public override FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar) {
                FSharpList<SyntaxTrivia> tail;
                FSharpList<SyntaxTrivia> tail2;
                FSharpList<SyntaxTrivia> tail3;
                SyntaxTrivia hd;
                SyntaxTrivia hd2;
                // Together with the next test, this needs users to hold at least two items.
                if (this.users.TailOrNull != null) {
                    tail2 = this.users;
                    if (tail2.TailOrNull.TailOrNull != null) {
                        tail = tail2.TailOrNull;
                        hd = tail.HeadOrDefault;
                        hd2 = tail2.HeadOrDefault;
                        // Only the first end-of-line moves to state. Ws, directive and eol are all
                        // left out.
                        if (hd2.Kind() == SyntaxKind.EndOfLineTrivia && hd.Kind() == SyntaxKind.EndOfLineTrivia) {
                            tail3 = tail.TailOrNull;
                            hd = tail.HeadOrDefault;
                            hd2 = tail2.HeadOrDefault;
                            return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(this.all, FSharpList<SyntaxTrivia>.Cons(hd, tail3), FSharpList<SyntaxTrivia>.Cons(hd2, this.state)));
                        }
                    }
                }
                if (this.users.TailOrNull != null) {
                    tail2 = this.users;
                    hd = tail2.HeadOrDefault;
                    // Example: users = [e, x] and state = s gives (rest, [x], directive :: ws ::
                    // eol :: s). The end-of-line e is dropped.
                    if (hd.Kind() == SyntaxKind.EndOfLineTrivia) {
                        tail = tail2.TailOrNull;
                        hd = tail2.HeadOrDefault;
                        return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(this.rest, tail, FSharpList<SyntaxTrivia>.Cons(this.directive, FSharpList<SyntaxTrivia>.Cons(this.ws, FSharpList<SyntaxTrivia>.Cons(this.eol, this.state)))));
                    }
                }
                // Users is returned as is, and three items are still pushed in front of state.
                return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(this.rest, this.users, FSharpList<SyntaxTrivia>.Cons(this.directive, FSharpList<SyntaxTrivia>.Cons(this.ws, FSharpList<SyntaxTrivia>.Cons(this.eol, this.state)))));
            }
        }

        /// <summary>
        /// Holds the same seven values as WhitespaceLineMatcher and adds a check that can reject a
        /// match before either handler runs.
        /// </summary>
        [Serializable]
        internal sealed class DirectiveSpacingRule : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> {
            public FSharpList<SyntaxTrivia> users;

            public FSharpList<SyntaxTrivia> state;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia ws;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> rest;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia eol;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia directive;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> all;

            [DebuggerNonUserCode]
            internal DirectiveSpacingRule(FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia ws, FSharpList<SyntaxTrivia> rest, SyntaxTrivia eol, SyntaxTrivia directive, FSharpList<SyntaxTrivia> all) {
                this.users = users;
                this.state = state;
                this.ws = ws;
                this.rest = rest;
                this.eol = eol;
                this.directive = directive;
                this.all = all;
            }

            /// <summary>
            /// The rejection check runs first, so a rejected match returns None even for #if, #elif
            /// or #region.
            /// </summary>
            public override FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar) {
                FSharpList<SyntaxTrivia> tail;
                FSharpList<SyntaxTrivia> tail2;
                FSharpList<SyntaxTrivia> tail3;
                SyntaxTrivia hd;
                SyntaxTrivia hd2;
                SyntaxTrivia hd3;
                SyntaxKind kind;
                // The three nested tests need users to hold at least three items before the first,
                // second and third heads are read.
                if (this.users.TailOrNull != null) {
                    tail2 = this.users;
                    if (tail2.TailOrNull.TailOrNull != null) {
                        tail = tail2.TailOrNull;
                        if (tail.TailOrNull.TailOrNull != null) {
                            tail3 = tail.TailOrNull;
                            hd = tail.HeadOrDefault;
                            hd2 = tail2.HeadOrDefault;
                            hd3 = tail3.HeadOrDefault;
                            kind = hd3.Kind();
                            // Rejects when users starts with end-of-line, then whitespace, then a
                            // directive of one of these eleven kinds. Kinds not listed, such as
                            // #define, do not reject.
                            if (hd2.Kind() == SyntaxKind.EndOfLineTrivia && hd.Kind() == SyntaxKind.WhitespaceTrivia
                                && (kind == SyntaxKind.IfDirectiveTrivia || kind == SyntaxKind.ElifDirectiveTrivia || kind == SyntaxKind.ElseDirectiveTrivia
                                    || kind == SyntaxKind.EndIfDirectiveTrivia || kind == SyntaxKind.RegionDirectiveTrivia || kind == SyntaxKind.EndRegionDirectiveTrivia
                                    || kind == SyntaxKind.ErrorDirectiveTrivia || kind == SyntaxKind.WarningDirectiveTrivia || kind == SyntaxKind.LineDirectiveTrivia
                                    || kind == SyntaxKind.PragmaWarningDirectiveTrivia || kind == SyntaxKind.PragmaChecksumDirectiveTrivia)) {
                                // Compiled F# stores None as null, so callers get an empty option.
                                return null;
                            }
                        }
                    }
                }
                // Only these three kinds get WhitespaceLineMatcher's double end-of-line case. All
                // other kinds always push directive, ws and eol.
                kind = this.directive.Kind();
                if (kind == SyntaxKind.IfDirectiveTrivia || kind == SyntaxKind.ElifDirectiveTrivia || kind == SyntaxKind.RegionDirectiveTrivia) {
                    // Compiled F# passes the unit value as null.
                    Unit unit = null;
                    FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> whitespaceLine = new WhitespaceLineMatcher(this.users, this.state, this.ws, this.rest, this.eol, this.directive, this.all);
                    return whitespaceLine.Invoke(unit);
                }
                // Works like WhitespaceLineMatcher's single end-of-line case: the leading
                // end-of-line leaves users and is not put on state.
                if (this.users.TailOrNull != null) {
                    tail2 = this.users;
                    hd = tail2.HeadOrDefault;
                    if (hd.Kind() == SyntaxKind.EndOfLineTrivia) {
                        tail = tail2.TailOrNull;
                        hd = tail2.HeadOrDefault;
                        return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(this.rest, tail, FSharpList<SyntaxTrivia>.Cons(this.directive, FSharpList<SyntaxTrivia>.Cons(this.ws, FSharpList<SyntaxTrivia>.Cons(this.eol, this.state)))));
                    }
                }
                // Reached for kinds other than #if, #elif and #region when users is empty or its
                // head is not an end-of-line.
                return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(this.rest, this.users, FSharpList<SyntaxTrivia>.Cons(this.directive, FSharpList<SyntaxTrivia>.Cons(this.ws, FSharpList<SyntaxTrivia>.Cons(this.eol, this.state)))));
            }
        }

        [Serializable]
        internal sealed partial class EndOfLineKeepRule : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> {
            /// <summary>
            /// Pending list for this rule. Unlike the rules above, this class has no directive or
            /// all field.
            /// </summary>
            public FSharpList<SyntaxTrivia> users;

            public FSharpList<SyntaxTrivia> state;

            /// <summary>
            /// Set from the lower-case whitespace constructor parameter.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia Whitespace;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> rest;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia eol;

            /// <summary>
            /// Copies the five arguments into fields without validation.
            /// </summary>
            [DebuggerNonUserCode]
            internal EndOfLineKeepRule(FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia whitespace, FSharpList<SyntaxTrivia> rest, SyntaxTrivia eol) {
                this.users = users;
                this.state = state;
                this.Whitespace = whitespace;
                this.rest = rest;
                this.eol = eol;
            }
        }
    }
}
