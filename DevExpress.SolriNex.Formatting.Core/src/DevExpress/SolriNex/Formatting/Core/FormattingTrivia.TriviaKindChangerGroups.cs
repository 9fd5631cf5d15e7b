/*
 * Groups C# trivia into runs separated by comments and preprocessor directives, and decides where
 * end-of-line trivia goes, using F# function objects that are handed to list-processing code.
 * TriviaKindChanger walks a trivia list and collects ordinary trivia into a group. Each comment or
 * directive closes that group and passes it to a specialized state function, which returns the
 * next TriviaKind and an extended result list. The end of the list flushes the last group with
 * TriviaEnd. TriviaKindRecorder3 records each trivia's kind in a dictionary, and EolTriviaStepper
 * uses options, an EOL flag and a kind dictionary to decide whether an end-of-line trivia goes
 * before the whitespace it puts at the head of the state list.
 */
using CSharpExtensions = Microsoft.CodeAnalysis.CSharp.CSharpExtensions;
using System;
using static SyntaxUtils;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.CodeAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.CodeAnalysis.Text;
using Microsoft.CodeAnalysis.Formatting;
using Microsoft.FSharp.Collections;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        internal sealed partial class TriviaKindChanger : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>>
        {
            /// <summary>
            /// Written as a loop instead of recursion: each pass reassigns the parameters and
            /// continues, so long trivia lists do not grow the stack.
            /// </summary>
            public override FSharpList<Tuple<SyntaxTrivia, TriviaKind>> Invoke(FSharpList<SyntaxTrivia> exists, TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, TriviaKind>> result)
            {
                while (true)
                {
                    var trivial = exists;
                    // An F# list's TailOrNull is null only for the empty list, so this branch
                    // needs a non-empty list whose head is a comment or directive.
                    if (trivial.TailOrNull != null && isKindChangingTrivia(trivial.HeadOrDefault))
                    {
                        var head = trivial.HeadOrDefault;
                        var tail = trivial.TailOrNull;
                        // The boundary trivia joins its group as the newest element and is passed
                        // with TriviaMiddle; the returned tuple's Item1 becomes the next state and
                        // Item2 the result.
                        var result1 = FSharpFunc<TriviaKind, TriviaKind>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>, Tuple<TriviaKind, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>>>(specializedState(), currentState, TriviaKind.TriviaMiddle, FSharpList<SyntaxTrivia>.Cons(head, stateList), result);
                        exists = tail;
                        // The group restarts empty after each boundary, so no trivia is handed to
                        // the state function twice.
                        stateList = FSharpList<SyntaxTrivia>.Empty;
                        result = result1.Item2;
                        currentState = result1.Item1;
                        continue;
                    }
                    else if (trivial.TailOrNull == null)
                    {
                        // At the end of the input the remaining group, which may be empty, is
                        // flushed with TriviaEnd; only the result list is returned and the final
                        // kind is dropped.
                        return FSharpFunc<TriviaKind, TriviaKind>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>, Tuple<TriviaKind, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>>>(specializedState(), currentState, TriviaKind.TriviaEnd, stateList, result).Item2;
                    }
                    else
                    {
                        var trivial1 = trivial;
                        var tail = trivial1.TailOrNull;
                        var head = trivial1.HeadOrDefault;
                        // Ordinary trivia only accumulates, newest first: for exists [ws, eol,
                        // comment], stateList is [eol, ws] when the comment is reached, and the
                        // group passed on is [comment, eol, ws].
                        var arg = FSharpList<SyntaxTrivia>.Cons(head, stateList);
                        stateList = arg;
                        exists = tail;
                        continue;
                    }
                }
            }

            private FSharpFunc<TriviaKind, FSharpFunc<TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, TriviaKind>>, Tuple<TriviaKind, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>>>>>> specializedState()
            {
                // The generic state function is specialized to SyntaxTrivia on every call and cast
                // to the curried shape that InvokeFast expects.
                return (FSharpFunc<TriviaKind, FSharpFunc<TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, TriviaKind>>, Tuple<TriviaKind, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>>>>>>)changeTriviaKindState.Specialize<SyntaxTrivia>();
            }

            private static bool isKindChangingTrivia(SyntaxTrivia trivia)
            {
                // True only for the comment and directive kinds listed here; whitespace, end of
                // line and any other kind return false and stay inside the current group.
                switch (CSharpExtensions.Kind(trivia))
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
        internal sealed class TriviaKindRecorder3 : FSharpFunc<Tuple<SyntaxTrivia, TriviaKind>, SyntaxTrivia>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Dictionary<SyntaxTrivia, TriviaKind> map;

            [DebuggerNonUserCode]
            internal TriviaKindRecorder3(Dictionary<SyntaxTrivia, TriviaKind> map)
            {
                this.map = map;
            }

            /// <summary>
            /// Acts as a mapping function: its side effect fills the shared map, and it hands back
            /// the trivia unchanged.
            /// </summary>
            public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, TriviaKind> tupledArg)
            {
                var t1 = tupledArg.Item1;
                var k = tupledArg.Item2;
                // Dictionary.Add throws ArgumentException if an equal trivia has already been
                // recorded, so each trivia may pass through only once per map.
                map.Add(t1, k);
                return t1;
            }
        }

        [Serializable]
        internal sealed class EolTriviaStepper : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>
        {
            public KeepTriviaOptions keepOpts;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool isHasEOL;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Dictionary<SyntaxTrivia, TriviaKind> kinds;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> users;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> state;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia ws;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia eol;

            /// <summary>
            /// Stores the values that Invoke reads; ws and eol are the trivia it may prepend to
            /// state.
            /// </summary>
            [DebuggerNonUserCode]
            internal EolTriviaStepper(KeepTriviaOptions keepOpts, bool isHasEOL, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia ws, SyntaxTrivia eol)
            {
                this.keepOpts = keepOpts;
                this.isHasEOL = isHasEOL;
                this.kinds = kinds;
                this.users = users;
                this.state = state;
                this.ws = ws;
                this.eol = eol;
            }

            public override FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar)
            {
                // A non-empty users list takes this path; an empty users list goes to the else
                // branch.
                if (users.TailOrNull != null)
                {
                    // Applies only when users holds exactly one trivia and that trivia is an end
                    // of line.
                    if (users.TailOrNull.TailOrNull == null && CSharpExtensions.Kind(users.HeadOrDefault) == SyntaxKind.EndOfLineTrivia)
                    {
                        // For example, if checkCanKeepEOL is false and isHasEOL is true, only ws
                        // is prepended; any other combination puts eol under ws.
                        var isExtraEOL = !checkCanKeepEOL(state, keepOpts, kinds, eol) && isHasEOL;
                        var state1 = isExtraEOL ? FSharpList<SyntaxTrivia>.Cons(ws, state) : FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state));
                        return getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(state1);
                    }
                    // A null FSharpOption is F# None, which is returned when users has more than
                    // one element or its single element is not an end of line.
                    return null;
                }
                else
                {
                    // Here eol is added when the flag is true. If checkCanKeepEOL is false and
                    // isHasEOL is true, the flag is false and state gets only ws. If both are
                    // false and state does not end in EOL, state becomes ws::eol::state.
                    var isExtraEOL = checkCanKeepEOL(state, keepOpts, kinds, eol) ? true : !(isHasEOL ? true : stateEndsEOL(state));
                    var state1 = isExtraEOL ? FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)) : FSharpList<SyntaxTrivia>.Cons(ws, state);
                    return getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(state1);
                }
            }
        }

        [Serializable]
        internal sealed partial class EolTriviaRewriter : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>
        {
            public KeepTriviaOptions keepOpts;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool isHasEOL;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Dictionary<SyntaxTrivia, TriviaKind> kinds;

            [DebuggerNonUserCode]
            internal EolTriviaRewriter(KeepTriviaOptions keepOpts, bool isHasEOL, Dictionary<SyntaxTrivia, TriviaKind> kinds)
            {
                this.keepOpts = keepOpts;
                this.isHasEOL = isHasEOL;
                this.kinds = kinds;
            }
        }
    }
}
