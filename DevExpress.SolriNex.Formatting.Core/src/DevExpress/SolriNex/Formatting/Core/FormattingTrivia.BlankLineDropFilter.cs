/*
 * Filters blank lines out of a list of C# syntax trivia and tags runs of trivia with their place
 * in a group. BlankLineFilter walks the input trivia list from its head. It conses each kept item
 * onto an accumulator and drops end-of-line trivia that FormattingTrivia.checkCanKeepEOL rejects,
 * with separate handling for whitespace-only lines and for whitespace in front of preprocessor
 * directives. TriviaStateTransition3 takes a current and a new TriviaKind, folds one of the four
 * appender closures over a run of trivia to tag each item, and returns the next state together
 * with the extended list. TriviaKindSpecializer builds that transition for any element type, and
 * TriviaKindFolder keeps such a type function in a field.
 */
namespace DevExpress.SolriNex.Formatting.Core {
    using Microsoft.FSharp;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using System;
    using System.Diagnostics;
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.Host.Mef;
    using Microsoft.CodeAnalysis.CSharp;
    using Microsoft.CodeAnalysis.Text;
    using DevExpress.SolriNex.Core;
    
    public static partial class FormattingTrivia {
        internal sealed partial class BlankLineFilter : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> {
            /// <summary>
            /// Returns state with the kept trivia of exists consed onto its head, so items added
            /// here end up in reverse input order. Each pass first tries patterns over the first
            /// three items, then patterns over the first two. A match supplies the remaining input
            /// (Item1) and the new accumulator (Item3). With no match, only the head item is moved
            /// across. Example: [EOL; EOL; x] where checkCanKeepEOL accepts the first EOL keeps
            /// that EOL and resumes at [EOL; x].
            /// </summary>
            public override FSharpList<SyntaxTrivia> Invoke(FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> state) {
                // The loop re-enters with an updated exists and state, so stack depth stays the
                // same however long the list is.
                while (true) {
                    // Stays null until some pattern matches; the tuple holds the remaining input,
                    // accu and the new state.
                    FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> matchValue = null;
                    FSharpList<SyntaxTrivia> accu = FSharpList<SyntaxTrivia>.Empty;
                    // TailOrNull gives null on an empty list, so afterFirst, afterSecond and
                    // afterThird are non-null exactly when exists has at least one, two or three
                    // items. Example: [a; b; c] gives an afterThird that is empty but not null.
                    FSharpList<SyntaxTrivia> afterFirst = exists.TailOrNull;
                    FSharpList<SyntaxTrivia> afterSecond = (afterFirst != null) ? afterFirst.TailOrNull : null;
                    FSharpList<SyntaxTrivia> afterThird = (afterSecond != null) ? afterSecond.TailOrNull : null;
                    if (afterThird != null) {
                        SyntaxTrivia first = exists.HeadOrDefault;
                        SyntaxTrivia second = afterFirst.HeadOrDefault;
                        SyntaxTrivia third = afterSecond.HeadOrDefault;
                        // An end-of-line followed by whitespace opens an indented line; the third
                        // item decides how that line is treated.
                        if (first.Kind() == SyntaxKind.EndOfLineTrivia && second.Kind() == SyntaxKind.WhitespaceTrivia) {
                            bool isDirective;
                            // Only the listed directive kinds take the merge path; every other
                            // kind sets isDirective to false.
                            switch (third.Kind()) {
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
                                {
                                    isDirective = true;
                                    break;
                                }
                                default:
                                {
                                    isDirective = false;
                                    break;
                                }
                            }
                            if (isDirective) {
                                FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> loop;
                                // The closure receives the accumulator and the surrounding trivia
                                // and may return None. In that case the whitespace-only-line check
                                // below still runs.
                                loop = new TriviaMergeClosure(state, accu, second, afterThird, first, third);
                                matchValue = loop.Invoke((Unit)null);
                            }
                            // EOL, whitespace, EOL is a line holding only whitespace. If
                            // checkCanKeepEOL accepts the first EOL, both it and the whitespace
                            // are consed, with the whitespace at the head, which keeps their order
                            // once the accumulator is reversed. Otherwise both are dropped. The
                            // third EOL stays in the remaining input, so it is judged on the next
                            // pass against the updated state.
                            if (matchValue == null && third.Kind() == SyntaxKind.EndOfLineTrivia) {
                                bool canKeep = FormattingTrivia.checkCanKeepEOL(state, opts, kinds, first);
                                FSharpList<SyntaxTrivia> acc;
                                if (canKeep) {
                                    acc = FSharpList<SyntaxTrivia>.Cons(second, FSharpList<SyntaxTrivia>.Cons(first, state));
                                }
                                else {
                                    acc = state;
                                }
                                matchValue = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(third, afterThird), accu, acc));
                            }
                        }
                    }
                    // The two-item patterns run when no three-item pattern matched, including when
                    // exists has exactly two items.
                    if (matchValue == null && afterSecond != null) {
                        SyntaxTrivia first = exists.HeadOrDefault;
                        SyntaxTrivia second = afterFirst.HeadOrDefault;
                        if (first.Kind() == SyntaxKind.EndOfLineTrivia) {
                            // For two EOLs in a row, only the first is kept or dropped here. The
                            // second becomes the head of the next pass, so a run of blank lines is
                            // judged one EOL at a time, and each check sees the state left by the
                            // previous one.
                            if (second.Kind() == SyntaxKind.EndOfLineTrivia) {
                                bool canKeep = FormattingTrivia.checkCanKeepEOL(state, opts, kinds, first);
                                FSharpList<SyntaxTrivia> acc;
                                if (canKeep) {
                                    acc = FSharpList<SyntaxTrivia>.Cons(first, state);
                                }
                                else {
                                    acc = state;
                                }
                                matchValue = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(second, afterSecond), accu, acc));
                            }
                            else if (second.Kind() == SyntaxKind.WhitespaceTrivia) {
                                // When the EOL may be kept, TriviaTrailingClosure decides what
                                // happens to the EOL and the whitespace after it. When it may not,
                                // the EOL is dropped and the whitespace stays at the head, to be
                                // matched again on the next pass.
                                if (FormattingTrivia.checkCanKeepEOL(state, opts, kinds, first)) {
                                    FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> loop;
                                    loop = new TriviaTrailingClosure(state, accu, second, afterSecond, first);
                                    matchValue = loop.Invoke((Unit)null);
                                }
                                else {
                                    matchValue = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(second, afterSecond), accu, state));
                                }
                            }
                        }
                    }
                    // Item2 of the match is not read; only the remaining input and the new
                    // accumulator carry over.
                    if (matchValue != null) {
                        exists = matchValue.Value.Item1;
                        state = matchValue.Value.Item3;
                        continue;
                    }
                    // afterFirst is null only when exists is empty, so the accumulator is returned
                    // as built, without reversing it.
                    if (afterFirst == null) {
                        return state;
                    }
                    SyntaxTrivia head = exists.HeadOrDefault;
                    // A lone EOL is kept only if checkCanKeepEOL allows it; any other trivia is
                    // always consed.
                    if (head.Kind() == SyntaxKind.EndOfLineTrivia) {
                        if (FormattingTrivia.checkCanKeepEOL(state, opts, kinds, head)) {
                            state = FSharpList<SyntaxTrivia>.Cons(head, state);
                        }
                    }
                    else {
                        state = FSharpList<SyntaxTrivia>.Cons(head, state);
                    }
                    exists = afterFirst;
                }
            }
        }
        
        /// <summary>
        /// Fold callback that conses (t, TriviaStart) onto the accumulator. Folding it over a run
        /// leaves that run reversed at the head.
        /// </summary>
        [Serializable]
        internal sealed class StartTriviaAppender<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal StartTriviaAppender() {
            }
            
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStart), state);
            }
        }
        
        /// <summary>
        /// Fold callback that tags each item TriviaStartEnd, consing it at the head of the
        /// accumulator.
        /// </summary>
        [Serializable]
        internal sealed class StartEndTriviaAppender<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal StartEndTriviaAppender() {
            }
            
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStartEnd), state);
            }
        }
        
        /// <summary>
        /// Fold callback that tags each item TriviaMiddle, consing it at the head of the
        /// accumulator.
        /// </summary>
        [Serializable]
        internal sealed class MiddleTriviaAppender<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal MiddleTriviaAppender() {
            }
            
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaMiddle), state);
            }
        }
        
        /// <summary>
        /// Fold callback that tags each item TriviaEnd, consing it at the head of the accumulator.
        /// </summary>
        [Serializable]
        internal sealed class EndTriviaAppender<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal EndTriviaAppender() {
            }
            
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaEnd), state);
            }
        }
        
        /// <summary>
        /// Generic function value: each call to Specialize&lt;T&gt; returns a new
        /// TriviaStateTransition3&lt;T&gt; that holds a reference back to this instance.
        /// </summary>
        [Serializable]
        internal sealed class TriviaKindSpecializer : FSharpTypeFunc {
            [DebuggerNonUserCode]
            internal TriviaKindSpecializer() {
            }
            
            [DebuggerNonUserCode]
            public override object Specialize<T>() {
                return new TriviaStateTransition3<T>(this);
            }
        }
        
        [Serializable]
        internal sealed class TriviaStateTransition3<T> : OptimizedClosures.FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind, FSharpList<T>, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>> {
            /// <summary>
            /// Back-reference to the specializer that created this closure.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public TriviaKindSpecializer kindSpecializer;
            
            [DebuggerNonUserCode]
            internal TriviaStateTransition3(TriviaKindSpecializer b) {
                kindSpecializer = b;
            }
            
            /// <summary>
            /// Picks the tag for the trivia run from the (currentState, newState) pair, appends the
            /// tagged run to result, and returns the state to use next. Example: currentState
            /// Middle, newState End, trivia [a; b] gives (End, (b, End) :: (a, End) :: result).
            /// </summary>
            public override Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> Invoke(SyntaxUtils.TriviaKind currentState, SyntaxUtils.TriviaKind newState, FSharpList<T> trivia, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> result) {
                // Only Middle and StartEnd as the current state append anything; every other
                // current state goes straight to the final return.
                switch (currentState.Tag) {
                    case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                    {
                        // A run that moves from Middle to Middle or End is tagged with the new
                        // state.
                        switch (newState.Tag) {
                            case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                            {
                                FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> tagged = ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new MiddleTriviaAppender<T>(), result, trivia);
                                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, tagged);
                            }
                            case SyntaxUtils.TriviaKind.Tags.TriviaEnd:
                            {
                                FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> tagged = ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new EndTriviaAppender<T>(), result, trivia);
                                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, tagged);
                            }
                        }
                        // When newState is neither Middle nor End, control reaches the final
                        // return without appending the run.
                        break;
                    }
                    case SyntaxUtils.TriviaKind.Tags.TriviaStartEnd:
                    {
                        switch (newState.Tag) {
                            case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                            {
                                // Going from StartEnd to Middle tags the run as Start, so it opens
                                // a group that later Middle runs continue.
                                FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> tagged = ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new StartTriviaAppender<T>(), result, trivia);
                                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, tagged);
                            }
                            case SyntaxUtils.TriviaKind.Tags.TriviaEnd:
                            {
                                // Going from StartEnd straight to End tags the run as StartEnd, so
                                // a single run makes up the whole group.
                                FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> tagged = ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new StartEndTriviaAppender<T>(), result, trivia);
                                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, tagged);
                            }
                        }
                        break;
                    }
                }
                // Every pair not handled above returns newState with result unchanged, and the
                // trivia run is not added.
                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(newState, result);
            }
        }
        
        [Serializable]
        internal sealed partial class TriviaKindFolder : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>> {
            /// <summary>
            /// Type function that TriviaKindFolder keeps for changing the trivia-kind state. It is
            /// specialized for each element type before it is called.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpTypeFunc changeTriviaKindState;
            
            [DebuggerNonUserCode]
            internal TriviaKindFolder(FSharpTypeFunc changeTriviaKindState) {
                this.changeTriviaKindState = changeTriviaKindState;
            }
        }
    }
}
