/*
 * Processes the trivia that follows an end of line, using F# closure classes nested in
 * FormattingTrivia. AfterEolMapper walks a trivia list and collects plain trivia into a group
 * until a comment or preprocessor directive closes it. Each group goes to changeTriviaKindState,
 * which folds a TriviaKind state and a list of (trivia, kind) pairs. AfterTriviaKindResolver
 * copies each such pair into a shared dictionary while passing the trivia through.
 * KeepEolStateFunction uses checkCanKeepEOL, given that dictionary and the options, to decide
 * whether eol goes into a new list along with whitespaceTrivia; AfterGeneralFilter captures the
 * same options and dictionary.
 */
namespace DevExpress.SolriNex.Formatting.Core {
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using System;
    using DevExpress.SolriNex.Formatting;
    using System.Collections.Generic;
    using System.Diagnostics;

    public static partial class FormattingTrivia {
        internal sealed partial class AfterEolMapper : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>> {
            /// <summary>
            /// A tail-recursive loop written as while(true): each pass either returns or rewrites
            /// the four parameters and continues. exists is the unread input and stateList is the
            /// current group, newest first. result is the accumulated output passed through
            /// changeTriviaKindState. Example: [ws, comment, eol] from state S0 gives group [ws],
            /// then changeTriviaKindState(S0, TriviaMiddle, [comment, ws], result) returns (S1, r1)
            /// and the group empties, then the group is [eol], then the final call with S1,
            /// TriviaEnd, [eol], r1 returns r1's successor.
            /// </summary>
            public override FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> Invoke(FSharpList<SyntaxTrivia> exists, SyntaxUtils.TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> result) {
                while (true) {
                    FSharpList<SyntaxTrivia> current;
                    SyntaxTrivia syntaxTrivia;
                    // An F# list is non-empty exactly when TailOrNull is not null, so only then is
                    // there a head to classify.
                    if ((exists.TailOrNull != null)) {
                        current = exists;
                        syntaxTrivia = current.HeadOrDefault;
                        bool flag;
                        if (SyntaxKind.SingleLineCommentTrivia == syntaxTrivia.Kind()) {
                            flag = true;
                        }
                        else {
                            flag = SyntaxKind.MultiLineCommentTrivia == syntaxTrivia.Kind();
                        }
                        if ((((flag || (SyntaxKind.SingleLineDocumentationCommentTrivia == syntaxTrivia.Kind())) || (SyntaxKind.MultiLineDocumentationCommentTrivia == syntaxTrivia.Kind())) || (SyntaxKind.IfDirectiveTrivia == syntaxTrivia.Kind()))) {
                            flag = true;
                        }
                        else if ((((((SyntaxKind.ElifDirectiveTrivia == syntaxTrivia.Kind()) || (SyntaxKind.ElseDirectiveTrivia == syntaxTrivia.Kind())) || (SyntaxKind.EndIfDirectiveTrivia == syntaxTrivia.Kind())) || (SyntaxKind.RegionDirectiveTrivia == syntaxTrivia.Kind())) || (SyntaxKind.EndRegionDirectiveTrivia == syntaxTrivia.Kind()))) {
                            flag = true;
                        }
                        else if ((((((SyntaxKind.ErrorDirectiveTrivia == syntaxTrivia.Kind()) || (SyntaxKind.WarningDirectiveTrivia == syntaxTrivia.Kind())) || (SyntaxKind.LineDirectiveTrivia == syntaxTrivia.Kind())) || (SyntaxKind.PragmaWarningDirectiveTrivia == syntaxTrivia.Kind())) || (SyntaxKind.PragmaChecksumDirectiveTrivia == syntaxTrivia.Kind()))) {
                            flag = true;
                        }
                        else {
                            flag = false;
                        }
                        // A comment or directive closes the current group: it is pushed onto the
                        // group first, so it is part of what gets folded with TriviaMiddle.
                        if (flag) {
                            syntaxTrivia = current.HeadOrDefault;
                            FSharpList<SyntaxTrivia> tail = current.TailOrNull;
                            FSharpTypeFunc changeState = this.changeTriviaKindState;
                            SyntaxUtils.TriviaKind proceed = currentState;
                            SyntaxUtils.TriviaKind triviaMiddle = SyntaxUtils.TriviaKind.TriviaMiddle;
                            FSharpList<SyntaxTrivia> pushedStack = FSharpList<SyntaxTrivia>.Cons(syntaxTrivia, stateList);
                            FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> tupleResult = result;
                            FSharpList<SyntaxTrivia> all = pushedStack;
                            SyntaxUtils.TriviaKind fold = triviaMiddle;
                            SyntaxUtils.TriviaKind keep = proceed;
                            // changeTriviaKindState is a generic F# type function.
                            // Specialize<SyntaxTrivia>() yields the curried function, and
                            // InvokeFast applies the previous state, TriviaMiddle, the group and
                            // result in one call, returning the new state and the new result.
                            Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>> tuple = FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>((FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>>>) changeState.Specialize<SyntaxTrivia>(), keep, fold, all, tupleResult);
                            FSharpList<SyntaxTrivia> triviaExists = tail;
                            SyntaxUtils.TriviaKind state = tuple.Item1;
                            // The group restarts empty after each fold, so every trivia reaches
                            // changeTriviaKindState in exactly one group.
                            FSharpList<SyntaxTrivia> allStack = FSharpList<SyntaxTrivia>.Empty;
                            result = tuple.Item2;
                            stateList = allStack;
                            exists = triviaExists;
                            currentState = state;
                            continue;
                        }
                    }
                    // When the input is used up, the leftover group, possibly empty, is folded
                    // with TriviaEnd. Only the result list of the returned tuple is kept, and the
                    // final state is dropped.
                    if ((exists.TailOrNull == null)) {
                        FSharpTypeFunc finalChange = this.changeTriviaKindState;
                        SyntaxUtils.TriviaKind state = currentState;
                        SyntaxUtils.TriviaKind foldFinal = SyntaxUtils.TriviaKind.TriviaEnd;
                        FSharpList<SyntaxTrivia> tupleItem = stateList;
                        FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> item = result;
                        FSharpList<SyntaxTrivia> stateListAll = tupleItem;
                        SyntaxUtils.TriviaKind fieldFold = foldFinal;
                        SyntaxUtils.TriviaKind keepState = state;
                        return FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>((FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>>>) finalChange.Specialize<SyntaxTrivia>(), keepState, fieldFold, stateListAll, item).Item2;
                    }
                    // Plain trivia join the group without changing state or result. They reach the
                    // fold only when a later comment or directive, or the end of the list, closes
                    // the group.
                    current = exists;
                    FSharpList<SyntaxTrivia> remaining = current.TailOrNull;
                    syntaxTrivia = current.HeadOrDefault;
                    FSharpList<SyntaxTrivia> rest = remaining;
                    SyntaxUtils.TriviaKind sameState = currentState;
                    FSharpList<SyntaxTrivia> pushed = FSharpList<SyntaxTrivia>.Cons(syntaxTrivia, stateList);
                    stateList = pushed;
                    currentState = sameState;
                    exists = rest;
                }
            }
        }

        /// <summary>
        /// An F# function from a (trivia, kind) pair to the trivia itself, used for its side effect
        /// of recording the kind in map. Because it uses Dictionary.Add, a trivia equal to one
        /// already recorded throws ArgumentException instead of overwriting the entry.
        /// </summary>
        [Serializable]
        internal sealed class AfterTriviaKindResolver : FSharpFunc<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia> {
            /// <summary>
            /// The dictionary passed in by the creator is stored by reference, so every pair added
            /// by Invoke is visible through that same dictionary.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map;

            [DebuggerNonUserCode]
            internal AfterTriviaKindResolver(Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map) {
                this.map = map;
            }

            public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind> tupledArg) {
                SyntaxTrivia item = tupledArg.Item1;
                SyntaxUtils.TriviaKind kind = tupledArg.Item2;
                this.map.Add(item, kind);
                return item;
            }
        }

        /// <summary>
        /// A deferred F# thunk, called with unit. Invoke returns None (null) unless users is empty
        /// or holds a single end-of-line trivia. In both accepted cases it builds whitespaceTrivia
        /// :: state, or whitespaceTrivia :: eol :: state when checkCanKeepEOL allows it, and passes
        /// that list to getState.
        /// </summary>
        [Serializable]
        internal sealed class KeepEolStateFunction : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> {
            /// <summary>
            /// The options are passed to checkCanKeepEOL along with kinds, state and eol.
            /// </summary>
            public FormattingTrivia.KeepTriviaOptions general;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds;
            /// <summary>
            /// Only an empty list or a single EndOfLineTrivia lets Invoke produce a value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> users;
            /// <summary>
            /// The base list that whitespaceTrivia, and possibly eol, are consed onto. F# lists are
            /// immutable, so the field itself stays unchanged.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> state;
            /// <summary>
            /// Always placed at the head of the list that is built, ahead of eol when eol is kept.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia whitespaceTrivia;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia eol;

            [DebuggerNonUserCode]
            internal KeepEolStateFunction(FormattingTrivia.KeepTriviaOptions general, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia whitespaceTrivia, SyntaxTrivia eol) {
                this.general = general;
                this.kinds = kinds;
                this.users = users;
                this.state = state;
                this.whitespaceTrivia = whitespaceTrivia;
                this.eol = eol;
            }

            public override FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar) {
                FSharpList<SyntaxTrivia> list;
                SyntaxTrivia syntaxTrivia;
                if ((this.users.TailOrNull != null)) {
                    list = this.users;
                    // Exactly one element means the tail's tail is null. Example: users = [eol]
                    // passes, while [eol, ws] or [ws] falls through to the null return.
                    if ((list.TailOrNull.TailOrNull == null)) {
                        syntaxTrivia = list.HeadOrDefault;
                        if (SyntaxKind.EndOfLineTrivia == syntaxTrivia.Kind()) {
                            syntaxTrivia = list.HeadOrDefault;
                            // flag is true when checkCanKeepEOL refuses, and in that case eol is
                            // left out of the new list.
                            bool flag = !FormattingTrivia.checkCanKeepEOL(this.state, this.general, this.kinds, this.eol);
                            FSharpList<SyntaxTrivia> newState;
                            if (flag) {
                                newState = FSharpList<SyntaxTrivia>.Cons(this.whitespaceTrivia, this.state);
                            }
                            else {
                                newState = FSharpList<SyntaxTrivia>.Cons(this.whitespaceTrivia, FSharpList<SyntaxTrivia>.Cons(this.eol, this.state));
                            }
                            return FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(newState);
                        }
                    }
                    // null is the runtime form of F# None.
                    return null;
                }
                // For an empty users list the choice is the same as in the single end-of-line
                // case, with no check on users' content.
                if (FormattingTrivia.checkCanKeepEOL(this.state, this.general, this.kinds, this.eol)) {
                    return FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(this.whitespaceTrivia, FSharpList<SyntaxTrivia>.Cons(this.eol, this.state)));
                }
                return FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(this.whitespaceTrivia, this.state));
            }
        }

        [Serializable]
        internal sealed partial class AfterGeneralFilter : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> {
            /// <summary>
            /// Closure state captured by the constructor: the trivia options and the kinds
            /// dictionary, the same pair that KeepEolStateFunction passes to checkCanKeepEOL.
            /// </summary>
            public FormattingTrivia.KeepTriviaOptions general;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds;

            [DebuggerNonUserCode]
            internal AfterGeneralFilter(FormattingTrivia.KeepTriviaOptions general, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds) {
                this.general = general;
                this.kinds = kinds;
            }
        }
    }
}
