/*
 * Pairs syntax trivia with a TriviaKind and builds whitespace-led trivia lists. AfterKindMapper
 * walks a trivia list and collects runs that end at a comment or preprocessor directive. It hands
 * each run, and the final leftover, to a state-change function that carries the current kind and
 * the growing result forward. AfterKindRecorder stores each resulting pair in a dictionary of the
 * same type that TriviaStateProducer and AfterKeepOptionsFilter take. TriviaStateProducer uses
 * such a dictionary and keep options to build a list only when the user trivia is empty or a
 * single end of line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using DevExpress.SolriNex.Foundation;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static SyntaxUtils;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        internal sealed partial class AfterKindMapper : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>>
        {
            /// <summary>
            /// The while loop takes the place of self-calls, so the stack does not grow with the
            /// input list; each pass either closes a run or extends it by one trivia.
            /// </summary>
            public override FSharpList<Tuple<SyntaxTrivia, TriviaKind>> Invoke(FSharpList<SyntaxTrivia> exists, TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, TriviaKind>> result)
            {
                while (true)
                {
                    // TailOrNull is null only for the empty F# list, so this tests whether a head
                    // remains.
                    if (exists.TailOrNull != null)
                    {
                        SyntaxTrivia trivia = exists.HeadOrDefault;
                        if (IsBoundaryTrivia(trivia.Kind()))
                        {
                            // The boundary trivia is consed onto the pending run, so it sits at
                            // the head of a run whose other members are in reverse order. The run
                            // is closed with TriviaMiddle, and the returned kind becomes the state
                            // for the next run. Example: [ws, eol, comment, ws] passes [comment,
                            // eol, ws] here, then [ws] at the end.
                            Tuple<TriviaKind, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>> changed = FSharpFunc<TriviaKind, TriviaKind>.InvokeFast(SpecializeChangeState(), currentState, TriviaKind.TriviaMiddle, FSharpList<SyntaxTrivia>.Cons(trivia, stateList), result);
                            result = changed.Item2;
                            // A fresh run starts after each boundary.
                            stateList = FSharpList<SyntaxTrivia>.Empty;
                            currentState = changed.Item1;
                            exists = exists.TailOrNull;
                            continue;
                        }
                    }
                    if (exists.TailOrNull == null)
                    {
                        // At the end of the input the leftover run, possibly empty, is closed with
                        // TriviaEnd, and only the accumulated result is returned; the final kind
                        // is dropped.
                        return FSharpFunc<TriviaKind, TriviaKind>.InvokeFast(SpecializeChangeState(), currentState, TriviaKind.TriviaEnd, stateList, result).Item2;
                    }
                    // Non-boundary trivia are prepended, so the pending run is built in reverse.
                    stateList = FSharpList<SyntaxTrivia>.Cons(exists.HeadOrDefault, stateList);
                    exists = exists.TailOrNull;
                }
            }

            /// <summary>
            /// Casts the specialized changeTriviaKindState to its curried form. It takes the
            /// current kind, the closing kind, the run and the result, and returns the new kind
            /// with the updated result.
            /// </summary>
            private FSharpFunc<TriviaKind, FSharpFunc<TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, TriviaKind>>, Tuple<TriviaKind, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>>>>>> SpecializeChangeState()
            {
                return (FSharpFunc<TriviaKind, FSharpFunc<TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, TriviaKind>>, Tuple<TriviaKind, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>>>>>>)changeTriviaKindState.Specialize<SyntaxTrivia>();
            }

            /// <summary>
            /// Returns true for the comment kinds, including documentation comments, and for the
            /// directive kinds listed. Whitespace, end of line and any other kind return false, so
            /// they only extend the current run.
            /// </summary>
            private static bool IsBoundaryTrivia(SyntaxKind kind)
            {
                switch (kind)
                {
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
        }

        [Serializable]
        internal sealed class AfterKindRecorder : FSharpFunc<Tuple<SyntaxTrivia, TriviaKind>, SyntaxTrivia>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Dictionary<SyntaxTrivia, TriviaKind> map;

            [DebuggerNonUserCode]
            internal AfterKindRecorder(Dictionary<SyntaxTrivia, TriviaKind> map)
            {
                this.map = map;
            }

            /// <summary>
            /// Records the pair and returns the trivia unchanged, so it can be mapped over the
            /// mapper's output. Dictionary.Add throws if the same trivia is already a key, so each
            /// trivia must appear only once.
            /// </summary>
            public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, TriviaKind> tupledArg)
            {
                SyntaxTrivia item = tupledArg.Item1;
                TriviaKind item2 = tupledArg.Item2;
                this.map.Add(item, item2);
                return item;
            }
        }

        [Serializable]
        internal sealed class TriviaStateProducer : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>
        {
            /// <summary>
            /// Passed with kinds and eol to checkCanKeepEOL.
            /// </summary>
            public KeepTriviaOptions keepOpts;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Dictionary<SyntaxTrivia, TriviaKind> kinds;

            /// <summary>
            /// Only its length and, for a single item, its kind are read.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> users;

            /// <summary>
            /// Tail of every list built here; ws, and eol when allowed, are prepended to it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> state;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia ws;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia eol;

            [DebuggerNonUserCode]
            internal TriviaStateProducer(KeepTriviaOptions keepOpts, Dictionary<SyntaxTrivia, TriviaKind> kinds, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia ws, SyntaxTrivia eol)
            {
                this.keepOpts = keepOpts;
                this.kinds = kinds;
                this.users = users;
                this.state = state;
                this.ws = ws;
                this.eol = eol;
            }

            /// <summary>
            /// Returns null, the F# None, when users holds two or more trivia or a single one that
            /// is not an end of line. Otherwise it builds ws followed by state, with eol between
            /// them when checkCanKeepEOL allows, and wraps the list through getState. Example:
            /// users = [eol] with keeping allowed gives ws :: eol :: state.
            /// </summary>
            public override FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar)
            {
                FSharpList<SyntaxTrivia> list = users;
                bool flag = list.TailOrNull != null;
                if (flag)
                {
                    bool flag2 = list.TailOrNull.TailOrNull == null;
                    if (flag2)
                    {
                        SyntaxTrivia headOrDefault = list.HeadOrDefault;
                        bool flag3 = SyntaxKind.EndOfLineTrivia == headOrDefault.Kind();
                        if (flag3)
                        {
                            FSharpList<SyntaxTrivia> list2;
                            if (FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol))
                            {
                                list2 = FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state));
                            }
                            else
                            {
                                list2 = FSharpList<SyntaxTrivia>.Cons(ws, state);
                            }
                            return FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(list2);
                        }
                    }
                    return null;
                }
                // An empty users list takes the same path as a lone end of line.
                FSharpList<SyntaxTrivia> list3 = (!FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol)) ? FSharpList<SyntaxTrivia>.Cons(ws, state) : FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state));
                return FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(list3);
            }
        }

        [Serializable]
        internal sealed partial class AfterKeepOptionsFilter : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>
        {
            /// <summary>
            /// Holds the same kind of options and kind dictionary that TriviaStateProducer
            /// receives; this part only stores them.
            /// </summary>
            public KeepTriviaOptions keepOpts;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Dictionary<SyntaxTrivia, TriviaKind> kinds;

            [DebuggerNonUserCode]
            internal AfterKeepOptionsFilter(KeepTriviaOptions keepOpts, Dictionary<SyntaxTrivia, TriviaKind> kinds)
            {
                this.keepOpts = keepOpts;
                this.kinds = kinds;
            }
        }
    }
}
