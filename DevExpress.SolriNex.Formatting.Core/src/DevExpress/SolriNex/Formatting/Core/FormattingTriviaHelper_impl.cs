/*
 * Closures for handling the trivia that precedes a token. One records each trivia's TriviaKind
 * into a dictionary as the trivia passes through. One holds keep-options and a kinds dictionary.
 * One decides whether an end-of-line and a whitespace trivia go in front of an accumulated trivia
 * list. One walks a trivia list, closing a group at each comment or preprocessor directive and
 * passing every group to changeTriviaKindState.
 */
using System;
using Microsoft.FSharp.Collections;

namespace DevExpress.SolriNex.Formatting.Core
{
    using Microsoft.CodeAnalysis;
    using Microsoft.FSharp.Core;
    using System.Collections.Generic;
    using static SyntaxUtils;
    using Microsoft.CodeAnalysis.CSharp;

    public static partial class FormattingTrivia
    {
        /// <summary>
        /// Invoke stores the (trivia, kind) pair in map and returns the trivia unchanged, so it
        /// works as a pass-through mapping that fills map as a side effect.
        /// </summary>
        [Serializable]
        internal sealed class BeforeTriviaKindResolver : FSharpFunc<System.Tuple<SyntaxTrivia, TriviaKind>, SyntaxTrivia>
        {
        public Dictionary<SyntaxTrivia, TriviaKind> map;
        
            public override SyntaxTrivia Invoke(System.Tuple<SyntaxTrivia, TriviaKind> tupledArg)
            {
                        var item = tupledArg.Item1;
                        var kind = tupledArg.Item2;
                            // Dictionary.Add throws ArgumentException when the trivia is already a
                            // key, so each trivia may pass through a given map only once.
                            map.Add(item, kind);
                            return item;
            }

            internal BeforeTriviaKindResolver(Dictionary<SyntaxTrivia, TriviaKind> map)
            {
                this.map = map;
            }
        }

        [Serializable]
        internal sealed partial class BeforeGeneralFilter : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>
        {
        /// <summary>
        /// Keep-options passed in at construction; they are stored and not interpreted by the
        /// members here.
        /// </summary>
        public KeepTriviaOptions general;
        
        /// <summary>
        /// Trivia-to-kind map, of the same type as the one BeforeTriviaKindResolver fills.
        /// </summary>
        public Dictionary<SyntaxTrivia, TriviaKind> kinds;


            internal BeforeGeneralFilter(KeepTriviaOptions general, Dictionary<SyntaxTrivia, TriviaKind> kinds)
            {
                this.general = general;
                this.kinds = kinds;
            }
        }

        /// <summary>
        /// Computes the next trivia state from users and state; null as the result is the F# None
        /// case.
        /// </summary>
        [Serializable]
        internal sealed class TriviaEolStep : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpOption<System.Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>
        {
        public KeepTriviaOptions general;

        public Dictionary<SyntaxTrivia, TriviaKind> kinds;
        
        public FSharpList<SyntaxTrivia> users;
        
        public FSharpList<SyntaxTrivia> state;
        
        public SyntaxTrivia ws;

        public SyntaxTrivia eol;

            public override FSharpOption<System.Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                        // An F# list's TailOrNull is null only for the empty list, so this test
                        // means users has at least one element.
                        FSharpList<SyntaxTrivia> userList = users;
                        FSharpList<SyntaxTrivia> userTail = userList.TailOrNull;
                        if (userTail != null)
                        {
                            // Only a users list of exactly one element can produce a new state;
                            // longer lists fall through to None.
                            if (userTail.TailOrNull == null)
                            {
                                SyntaxTrivia item = userList.HeadOrDefault;
                                // A single non-EOL user trivia also falls through to the None
                                // result below.
                                if (item.Kind() == SyntaxKind.EndOfLineTrivia)
                                {
                                    int patternInput;
                                    // checkCanKeepEOL decides whether eol is added; patternInput 0
                                    // means it is kept.
                                    if (checkCanKeepEOL(state, general, kinds, eol))
                                    {
                                        patternInput = 0;
                                    }
                                    else
                                    {
                                        patternInput = 1;
                                    }
                                    // With state = [a], a kept EOL gives [ws; eol; a], otherwise
                                    // [ws; a]; ws always becomes the head.
                                    FSharpList<SyntaxTrivia> newState = patternInput != 0 ? FSharpList<SyntaxTrivia>.Cons(ws, state) : FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state));
                                    return getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(newState);
                                }
                            }
                            // Returns None for users of two or more elements, or for one element
                            // that is not an end-of-line.
                            return null;
                        }
                        else
                        {
                            // With no user trivia, eol is added unless checkCanKeepEOL refuses and
                            // state already ends with an end-of-line, so a second end-of-line is
                            // not stacked.
                            bool patternInput;
                            if (checkCanKeepEOL(state, general, kinds, eol))
                            {
                                patternInput = true;
                            }
                            else
                            {
                                patternInput = !stateEndsEOL(state);
                            }
                            // For example, with checkCanKeepEOL false and stateEndsEOL true, the
                            // result is ws consed onto state without eol.
                            FSharpList<SyntaxTrivia> state_ = patternInput ? FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)) : FSharpList<SyntaxTrivia>.Cons(ws, state);
                            return getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(state_);
                        }
            }

            internal TriviaEolStep(KeepTriviaOptions general, Dictionary<SyntaxTrivia, TriviaKind> kinds, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia ws, SyntaxTrivia eol)
            {
                this.general = general;
                this.kinds = kinds;
                this.users = users;
                this.state = state;
                this.ws = ws;
                this.eol = eol;
            }
        }

        internal sealed partial class BeforeEolMapper : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>>
        {
            /// <summary>
            /// Casts the generic changeTriviaKindState to the curried function type used here with
            /// SyntaxTrivia; it is fetched again at each flush.
            /// </summary>
            private FSharpFunc<TriviaKind, FSharpFunc<TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, TriviaKind>>, Tuple<TriviaKind, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>>>>>> SpecializedChangeState()
            {
                return (FSharpFunc<TriviaKind, FSharpFunc<TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, TriviaKind>>, Tuple<TriviaKind, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>>>>>>)changeTriviaKindState.Specialize<SyntaxTrivia>();
            }
        
            /// <summary>
            /// Loops in place of recursion: trivia are consed onto stateList until a comment or
            /// directive closes the group, so each group reaches changeTriviaKindState
            /// newest-first.
            /// </summary>
            public override FSharpList<Tuple<SyntaxTrivia, TriviaKind>> Invoke(FSharpList<SyntaxTrivia> exists, TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, TriviaKind>> result)
            {
                while (true)
                    {
                        FSharpList<SyntaxTrivia> ex = exists;
                        // A non-empty list whose head is one of the comment or directive kinds
                        // below takes the group-closing branch.
                        if (ex.TailOrNull != null)
                        {
                            SyntaxTrivia triv = ex.HeadOrDefault;
                            SyntaxKind kind = triv.Kind();
                            
                            if (kind == SyntaxKind.SingleLineCommentTrivia || kind == SyntaxKind.MultiLineCommentTrivia || kind == SyntaxKind.SingleLineDocumentationCommentTrivia || kind == SyntaxKind.MultiLineDocumentationCommentTrivia
                                || kind == SyntaxKind.IfDirectiveTrivia || kind == SyntaxKind.ElifDirectiveTrivia || kind == SyntaxKind.ElseDirectiveTrivia || kind == SyntaxKind.EndIfDirectiveTrivia || kind == SyntaxKind.RegionDirectiveTrivia || kind == SyntaxKind.EndRegionDirectiveTrivia
                                || kind == SyntaxKind.ErrorDirectiveTrivia || kind == SyntaxKind.WarningDirectiveTrivia || kind == SyntaxKind.LineDirectiveTrivia || kind == SyntaxKind.PragmaWarningDirectiveTrivia || kind == SyntaxKind.PragmaChecksumDirectiveTrivia)
                            {
                                SyntaxTrivia head = ex.HeadOrDefault;
                                FSharpList<SyntaxTrivia> tail = ex.TailOrNull;
                                TriviaKind state = currentState;
                                TriviaKind nextKind = TriviaKind.TriviaMiddle;
                                // The comment or directive itself belongs to the group it closes.
                                FSharpList<SyntaxTrivia> sl = FSharpList<SyntaxTrivia>.Cons(head, stateList);
                                // changeTriviaKindState receives the previous kind, TriviaMiddle,
                                // the group and the results so far, and returns the new kind with
                                // the extended results.
                                Tuple<TriviaKind, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>> output = FSharpFunc<TriviaKind, TriviaKind>.InvokeFast(
                                  SpecializedChangeState(), 
                                  state, 
                                  nextKind, 
                                  sl, 
                                  result);
                                FSharpList<SyntaxTrivia> exs = tail;
                                TriviaKind st = output.Item1;
                                FSharpList<SyntaxTrivia> emptyList = FSharpList<SyntaxTrivia>.Empty;
                                result = output.Item2;
                                // The group is cleared so the next trivia starts a fresh one.
                                stateList = emptyList;
                                currentState = st;
                                exists = exs;
                                continue;
                            }
                        }
                        // Any other trivia only joins the open group; currentState stays the same.
                        if (exists.TailOrNull != null)
                        {
                            FSharpList<SyntaxTrivia> current = exists;
                            SyntaxTrivia head = current.HeadOrDefault;
                            FSharpList<SyntaxTrivia> exs = current.TailOrNull;
                            TriviaKind st = currentState;
                            FSharpList<SyntaxTrivia> sl = FSharpList<SyntaxTrivia>.Cons(head, stateList);
                            stateList = sl;
                            currentState = st;
                            exists = exs;
                            continue;
                        }
                        else
                        {
                            // At the end of input, the remaining group, possibly empty, is flushed
                            // with TriviaEnd. For exists = [ws; comment; eol], [comment; ws] is
                            // flushed as TriviaMiddle and [eol] as TriviaEnd.
                            TriviaKind state = currentState;
                            TriviaKind endKind = TriviaKind.TriviaEnd;
                            FSharpList<SyntaxTrivia> all = stateList;
                            FSharpList<Tuple<SyntaxTrivia, TriviaKind>> t = result;
                            // Only the result list is returned; the final TriviaKind is dropped.
                            return FSharpFunc<TriviaKind, TriviaKind>.InvokeFast(
                              SpecializedChangeState(), 
                              state, 
                              endKind, 
                              all, 
                              t).Item2;
                        }
                    }
            }

        }
}
}
