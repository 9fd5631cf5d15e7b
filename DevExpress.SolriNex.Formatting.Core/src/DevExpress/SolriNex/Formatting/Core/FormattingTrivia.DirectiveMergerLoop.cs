/*
 * Merges two lists of syntax trivia, the existing trivia and the user's trivia, into one
 * accumulated list, deciding case by case which line breaks and trailing whitespace survive. The
 * list is built by consing, so it is in reverse order. The remaining classes tag trivia with a
 * SyntaxUtils.TriviaKind: a transition function, produced per element type by BeforeKindSelector,
 * folds a trivia list into a result with one of four tagger closures. Which tagger it uses depends
 * on the current and the new tag state.
 */
using CSharpExtensions = Microsoft.CodeAnalysis.CSharp.CSharpExtensions;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;

namespace DevExpress.SolriNex.Formatting.Core {
    public static partial class FormattingTrivia {
        internal sealed partial class DirectiveTriviaMerger : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> {
            /// <summary>
            /// Walks exists and users in step, consing chosen trivia onto state. Each pass either
            /// computes a next (exists, users, state) triple from the first matching pattern, or
            /// falls back to a plain pairwise step, or returns.
            /// </summary>
            public override FSharpList<SyntaxTrivia> Invoke(FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state) {
                while (true) {
                    // Stays null when none of the four patterns below matches, which sends the
                    // pass to the fallback branches at the end.
                    FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> next = null;
                    // Pattern: exists starts with two line breaks. Example: exists [EOL, EOL, WS]
                    // and users [EOL, EOL] give state [EOL], users [EOL] and exists [EOL, WS] when
                    // the first break can be kept. The next pass then takes the two-element
                    // pattern.
                    if (exists.TailOrNull != null && exists.TailOrNull.TailOrNull != null && CSharpExtensions.Kind(exists.HeadOrDefault) == SyntaxKind.EndOfLineTrivia && CSharpExtensions.Kind(exists.TailOrNull.HeadOrDefault) == SyntaxKind.EndOfLineTrivia) {
                        SyntaxTrivia eol = exists.HeadOrDefault;
                        // Whether this existing line break is kept is decided against the trivia
                        // accumulated so far in state.
                        bool canKeep = FormattingTrivia.checkCanKeepEOL(state, general, kinds, eol);
                        FSharpList<SyntaxTrivia> state_ = canKeep ? FSharpList<SyntaxTrivia>.Cons(eol, state) : state;
                        // A leading user line break is consumed only when the existing one was
                        // kept. A dropped existing break leaves users unchanged.
                        FSharpList<SyntaxTrivia> users_ = (users.TailOrNull != null && CSharpExtensions.Kind(users.HeadOrDefault) == SyntaxKind.EndOfLineTrivia && canKeep) ? users.TailOrNull : users;
                        // The rebuilt list equals the tail of exists, so only the first line break
                        // is consumed per pass.
                        next = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(exists.TailOrNull.HeadOrDefault, exists.TailOrNull.TailOrNull), users_, state_));
                    }
                    // Pattern: exists is exactly [EOL, WS]. The step is handed to
                    // EolTriviaMatcher, which gets the whitespace before the line break.
                    if (next == null && exists.TailOrNull != null && exists.TailOrNull.TailOrNull != null && exists.TailOrNull.TailOrNull.TailOrNull == null && CSharpExtensions.Kind(exists.HeadOrDefault) == SyntaxKind.EndOfLineTrivia && CSharpExtensions.Kind(exists.TailOrNull.HeadOrDefault) == SyntaxKind.WhitespaceTrivia) {
                        next = new EolTriviaMatcher(general, afterDirective, kinds, users, state, exists.TailOrNull.HeadOrDefault, exists.HeadOrDefault).Invoke(null);
                    }
                    // Pattern: exists is a single whitespace trivia, the last existing item.
                    if (next == null && exists.TailOrNull != null && exists.TailOrNull.TailOrNull == null && CSharpExtensions.Kind(exists.HeadOrDefault) == SyntaxKind.WhitespaceTrivia) {
                        SyntaxTrivia ws = exists.HeadOrDefault;
                        // No user trivia left, so the whitespace closes the accumulated list.
                        if (users.TailOrNull == null) {
                            next = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(ws, state));
                        }
                        else if (users.TailOrNull.TailOrNull == null && CSharpExtensions.Kind(users.HeadOrDefault) == SyntaxKind.EndOfLineTrivia) {
                            // With afterDirective set, the last user line break is left out and only the
                            // whitespace is added. Otherwise the line break is pushed first, so
                            // after reversal it comes before the whitespace.
                            next = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(afterDirective ? FSharpList<SyntaxTrivia>.Cons(ws, state) : FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(users.HeadOrDefault, state)));
                        }
                        else if (CSharpExtensions.Kind(users.HeadOrDefault) == SyntaxKind.EndOfLineTrivia) {
                            // Two or more user items remain, with a line break first. That break
                            // moves into state while the whitespace stays in exists, so this
                            // pattern repeats until only one user line break is left.
                            next = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Empty), users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(users.HeadOrDefault, state)));
                        }
                    }
                    // Exists is exhausted but user line breaks remain; the last one follows the
                    // same afterDirective rule.
                    if (next == null && exists.TailOrNull == null && users.TailOrNull != null && CSharpExtensions.Kind(users.HeadOrDefault) == SyntaxKind.EndOfLineTrivia) {
                        // One user line break left and exists empty.
                        if (users.TailOrNull.TailOrNull == null) {
                            next = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(afterDirective ? state : FSharpList<SyntaxTrivia>.Cons(users.HeadOrDefault, state));
                        }
                        else {
                            // Several user items left: one line break moves into state per pass,
                            // until the single-item case above applies.
                            next = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Empty, users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(users.HeadOrDefault, state)));
                        }
                    }
                    // Fallback trace: exists [c, WS] and users [u1, u2], where neither u is a line
                    // break. The final else pushes u1, leaving exists [WS] and users [u2]. A lone
                    // u2 is not a line break, so no pattern applies. It is pushed too, and the
                    // empty users then return [u2, u1].
                    if (next != null) {
                        exists = next.Value.Item1;
                        users = next.Value.Item2;
                        state = next.Value.Item3;
                    }
                    else if (users.TailOrNull == null) {
                        // Users are exhausted, so state is the result. Any existing trivia still
                        // in exists is not added.
                        return state;
                    }
                    else if (exists.TailOrNull == null) {
                        // Reaching this point means the user head is not a line break, since the
                        // pattern above would have matched. Reversing the rest before appending
                        // puts the items where consing them one by one would have put them.
                        return ListModule.Append<SyntaxTrivia>(ListModule.Reverse<SyntaxTrivia>(users), state);
                    }
                    else {
                        // Pairwise step: the user item is kept and one existing item is skipped in
                        // its place.
                        state = FSharpList<SyntaxTrivia>.Cons(users.HeadOrDefault, state);
                        users = users.TailOrNull;
                        exists = exists.TailOrNull;
                    }
                }
            }
        }
        /// <summary>
        /// Folder that tags each trivia as TriviaStart.
        /// </summary>
        [Serializable]
        internal sealed class TriviaStartTagger3<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TriviaStartTagger3() {
            }
            /// <summary>
            /// Used with ListModule.Fold, so folding [a; b] onto r gives [(b, tag); (a, tag)]
            /// followed by r, with the input order reversed.
            /// </summary>
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStart), state);
            }
        }
        /// <summary>
        /// Folder that tags each trivia as TriviaStartEnd.
        /// </summary>
        [Serializable]
        internal sealed class TriviaStartEndTagger3<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TriviaStartEndTagger3() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStartEnd), state);
            }
        }
        /// <summary>
        /// Folder that tags each trivia as TriviaMiddle.
        /// </summary>
        [Serializable]
        internal sealed class TriviaMiddleTagger3<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TriviaMiddleTagger3() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaMiddle), state);
            }
        }
        /// <summary>
        /// Folder that tags each trivia as TriviaEnd.
        /// </summary>
        [Serializable]
        internal sealed class TriviaEndTagger3<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TriviaEndTagger3() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaEnd), state);
            }
        }
        /// <summary>
        /// Type function that yields a TriviaStateTransition13 for a requested element type.
        /// </summary>
        [Serializable]
        internal sealed class BeforeKindSelector : FSharpTypeFunc {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal BeforeKindSelector() {
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override object Specialize<T>() {
                // Each specialization creates a fresh instance that keeps a reference back to this
                // selector.
                return new TriviaStateTransition13<T>(this);
            }
        }
        /// <summary>
        /// State transition over SyntaxUtils.TriviaKind. It returns the new state together with
        /// result, which has the given trivia folded in tagged when the transition calls for it.
        /// </summary>
        [Serializable]
        internal sealed class TriviaStateTransition13<T> : OptimizedClosures.FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind, FSharpList<T>, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>> {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public BeforeKindSelector SpecializeFunc;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TriviaStateTransition13(BeforeKindSelector specializeFunc) {
                this.SpecializeFunc = specializeFunc;
            }
            public override Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> Invoke(SyntaxUtils.TriviaKind currentState, SyntaxUtils.TriviaKind newState, FSharpList<T> trivia, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> result) {
                // Only the TriviaMiddle and TriviaStartEnd current states ever add tagged trivia.
                // Any other current state returns result untouched.
                switch (currentState.Tag) {
                    case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                        switch (newState.Tag) {
                            case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                                // Middle to Middle: the trivia are all tagged Middle.
                                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new TriviaMiddleTagger3<T>(), result, trivia));
                            case SyntaxUtils.TriviaKind.Tags.TriviaEnd:
                                // Middle to End: the trivia are all tagged End.
                                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new TriviaEndTagger3<T>(), result, trivia));
                        }
                        // Any other new state from Middle adopts that state and leaves the trivia
                        // untagged and out of result.
                        return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(newState, result);
                    case SyntaxUtils.TriviaKind.Tags.TriviaStartEnd:
                        switch (newState.Tag) {
                            case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                                // StartEnd to Middle: the trivia are tagged Start, not StartEnd.
                                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new TriviaStartTagger3<T>(), result, trivia));
                            case SyntaxUtils.TriviaKind.Tags.TriviaEnd:
                                // StartEnd to End: the trivia keep the StartEnd tag.
                                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new TriviaStartEndTagger3<T>(), result, trivia));
                        }
                        return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(newState, result);
                }
                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(newState, result);
            }
        }
        [Serializable]
        internal sealed partial class BeforeKindMapper : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>> {
            /// <summary>
            /// Type function supplied at construction and stored as is.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpTypeFunc changeTriviaKindState;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal BeforeKindMapper(FSharpTypeFunc changeTriviaKindState) {
                this.changeTriviaKindState = changeTriviaKindState;
            }
        }
    }
}
