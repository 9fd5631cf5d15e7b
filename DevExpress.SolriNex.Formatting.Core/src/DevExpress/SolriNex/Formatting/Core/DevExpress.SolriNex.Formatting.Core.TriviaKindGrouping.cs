/*
 * Splits a run of trivia into groups at comments and preprocessor directives, tags each group with
 * a trivia kind, and builds whitespace and end-of-line additions to a trivia state list. Every
 * type here is an F# closure class deriving from FSharpFunc, so F# code calls it like a function.
 * BeforeKindMapper yields (trivia, kind) tuples. BeforeKindRecorder stores such tuples in a
 * dictionary from trivia to kind, the same dictionary type that WhitespaceEolStep and
 * BeforeKeepOptionsFilter take as kinds. State and result lists are built by consing, so the
 * newest element always sits at the head.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace DevExpress.SolriNex.Formatting.Core {
    public static partial class FormattingTrivia {

        internal sealed partial class BeforeKindMapper : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>> {

            /// <summary>
            /// Walks exists once and gathers non-breaking trivia into stateList until a breaking
            /// one arrives. That group, breaking trivia included, is then handed to ChangeState
            /// with target TriviaMiddle. Example: [whitespace, comment, eol] gives
            /// ChangeState(current, TriviaMiddle, [comment; whitespace]) and then
            /// ChangeState(TriviaMiddle, TriviaEnd, [eol]).
            /// </summary>
            public override FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> Invoke(FSharpList<SyntaxTrivia> exists, SyntaxUtils.TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> result) {
                // An F# list is empty exactly when TailOrNull is null, so the loop ends after the
                // last element.
                while (!ReferenceEquals(exists.TailOrNull, null)) {
                    SyntaxTrivia head = exists.HeadOrDefault;
                    if (IsBreakingTrivia(head)) {
                        // The breaking trivia is consed onto stateList, so it closes the group
                        // that precedes it rather than opening the next one.
                        Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>> changed = ChangeState(currentState, SyntaxUtils.TriviaKind.TriviaMiddle, FSharpList<SyntaxTrivia>.Cons(head, stateList), result);
                        currentState = changed.Item1;
                        result = changed.Item2;
                        // Clearing stateList makes the next group start empty; without it earlier
                        // trivia would be reported twice.
                        stateList = FSharpList<SyntaxTrivia>.Empty;
                    }
                    else {
                        // Consing reverses order, so stateList holds the current group
                        // newest-first.
                        stateList = FSharpList<SyntaxTrivia>.Cons(head, stateList);
                    }
                    exists = exists.TailOrNull;
                }
                // The last group is always flushed with TriviaEnd, even when stateList is empty
                // (for example, when the input ends on a breaking trivia or exists is empty).
                return ChangeState(currentState, SyntaxUtils.TriviaKind.TriviaEnd, stateList, result).Item2;
            }

            /// <summary>
            /// Comments, documentation comments and the listed directives are breaking; any other
            /// kind, such as whitespace, end-of-line or #define, returns false.
            /// </summary>
            private static bool IsBreakingTrivia(SyntaxTrivia trivia) {
                switch (trivia.Kind()) {
                    case SyntaxKind.SingleLineCommentTrivia:
                    case SyntaxKind.MultiLineCommentTrivia:
                    case SyntaxKind.SingleLineDocumentationCommentTrivia:
                    case SyntaxKind.MultiLineDocumentationCommentTrivia:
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

            /// <summary>
            /// Specializes the generic changeTriviaKindState closure to SyntaxTrivia and calls it
            /// with all four arguments through InvokeFast, returning the new current state paired
            /// with the updated result list.
            /// </summary>
            private Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>> ChangeState(SyntaxUtils.TriviaKind from, SyntaxUtils.TriviaKind to, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> result) {
                FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>>> changeState =
                    (FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>>>)this.changeTriviaKindState.Specialize<SyntaxTrivia>();
                return FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>(changeState, from, to, stateList, result);
            }
        }

        /// <summary>
        /// Acts as an identity function on the trivia, with the side effect of recording its kind
        /// in map.
        /// </summary>
        [Serializable]
        internal sealed class BeforeKindRecorder : FSharpFunc<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map;

            [DebuggerNonUserCode]
            internal BeforeKindRecorder(Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map) {
                this.map = map;
            }

            public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind> tupledArg) {
                SyntaxTrivia a = tupledArg.Item1;
                SyntaxUtils.TriviaKind b = tupledArg.Item2;
                // Dictionary.Add throws on a duplicate key, so any trivia passed twice with the
                // same map fails.
                this.map.Add(a, b);
                return a;
            }
        }

        /// <summary>
        /// A unit-taking closure that returns an option holding the three-list state from getState;
        /// returning null means F# None.
        /// </summary>
        [Serializable]
        internal sealed class WhitespaceEolStep : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> {
            public KeepTriviaOptions keepOpts;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds;

            /// <summary>
            /// Trivia already supplied by the caller; only the empty and single-element cases
            /// produce a result.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> users;
            /// <summary>
            /// The list that whitespace and end-of-line trivia are prepended to.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> state;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia Whitespace;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia EndOfLine;
            [DebuggerNonUserCode]
            internal WhitespaceEolStep(KeepTriviaOptions keepOpts, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia whitespace, SyntaxTrivia endOfLine) {
                this.keepOpts = keepOpts;
                this.kinds = kinds;
                this.users = users;
                this.state = state;
                this.Whitespace = whitespace;
                this.EndOfLine = endOfLine;
            }

            /// <summary>
            /// Decides whether to prepend Whitespace alone or Whitespace after an EndOfLine, based
            /// on users, keepOpts, kinds and the current state.
            /// </summary>
            public override FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar) {
                FSharpList<SyntaxTrivia> a;
                SyntaxTrivia b;
                bool c;
                if ((!ReferenceEquals(users.TailOrNull, null))) {
                    a = users;
                    // Two or more trivia in users give None.
                    if (!ReferenceEquals(a.TailOrNull.TailOrNull, null)) {
                        return null;
                    }
                    b = a.HeadOrDefault;
                    // A single end-of-line trivia in users is the only non-empty case that
                    // produces a state.
                    if (b.Kind() == SyntaxKind.EndOfLineTrivia) {
                        b = a.HeadOrDefault;
                        if ((checkCanKeepEOL(this.state, this.keepOpts, this.kinds, this.EndOfLine) ? false : false)) {
                            c = true;
                        }
                        else {
                            c = false;
                        }
                        FSharpList<SyntaxTrivia> e;
                        if (c) {
                            e = FSharpList<SyntaxTrivia>.Cons(this.Whitespace, this.state);
                        }
                        else {
                            // Consing EndOfLine first and then Whitespace leaves Whitespace at the
                            // head with EndOfLine right behind it.
                            e = FSharpList<SyntaxTrivia>.Cons(this.Whitespace, FSharpList<SyntaxTrivia>.Cons(this.EndOfLine, this.state));
                        }
                        return getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(e);
                    }
                    else {
                        // A single trivia that is not an end-of-line gives None.
                        return null;
                    }
                }
                // With users empty, an EndOfLine is added when checkCanKeepEOL allows it or when
                // stateEndsEOL reports that state does not already end with one.
                if ((checkCanKeepEOL(this.state, this.keepOpts, this.kinds, this.EndOfLine) ? true : (!FormattingTrivia.stateEndsEOL(this.state)))) {
                    c = true;
                }
                else {
                    c = false;
                }
                FSharpList<SyntaxTrivia> g;
                if (c) {
                    g = FSharpList<SyntaxTrivia>.Cons(this.Whitespace, FSharpList<SyntaxTrivia>.Cons(this.EndOfLine, this.state));
                }
                else {
                    // Only Whitespace is added here, so no second end-of-line follows one that
                    // state already ends with.
                    g = FSharpList<SyntaxTrivia>.Cons(this.Whitespace, this.state);
                }
                return FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(g);

            }
        }

        [Serializable]
        internal sealed partial class BeforeKeepOptionsFilter : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> {
            /// <summary>
            /// Captures keepOpts and the trivia-to-kind dictionary for use by this three-list
            /// closure.
            /// </summary>
            public KeepTriviaOptions keepOpts;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds;

            [DebuggerNonUserCode]
            internal BeforeKeepOptionsFilter(KeepTriviaOptions keepOpts, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds) {
                this.keepOpts = keepOpts;
                this.kinds = kinds;
            }
        }

    }

}
