/*
 * Merges two lists of Roslyn syntax trivia and groups trivia into runs, using F# immutable lists
 * where an empty list has a null TailOrNull. ClassifyTrivia2 walks one list and collects plain
 * trivia into a pending batch. Each comment or directive closes the batch, and the batch is passed
 * to AdvanceTriviaState2, with one last pass at the end. KeepTrivia walks an existing list
 * (exists) alongside a second list (users) and builds its output by consing, so the newest element
 * sits at the head. TryMatchEndOfLine handles one of its cases, and checkCanKeepEOL decides each
 * time whether an existing end-of-line is kept.
 */
using CSharpExtensions = Microsoft.CodeAnalysis.CSharp.CSharpExtensions;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System.Collections.Generic;

namespace TriviaFormatting
{
    internal static partial class TriviaFormatter
    {
        /// <summary>
        /// Worked example: exists = [ws; comment; eol] gives batch [ws], then a Middle call with
        /// [comment; ws] and a reset, then batch [eol], then a final TriviaEnd call with [eol];
        /// only the result list from that last call is returned.
        /// </summary>
        internal static FSharpList<System.Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> ClassifyTrivia2(FSharpList<SyntaxTrivia> exists, SyntaxUtils.TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<System.Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> result)
        {
            while (true)
            {
                // On an empty list this runs before anything else, so the final TriviaEnd call
                // happens even when the pending batch is empty or the input was empty.
                if (exists.TailOrNull == null)
                {
                    return AdvanceTriviaState2<SyntaxTrivia>(currentState, SyntaxUtils.TriviaKind.TriviaEnd, stateList, result).Item2;
                }

                SyntaxTrivia head = exists.HeadOrDefault;
                bool closesState;

                // Only the four comment kinds and these directive kinds close a batch; whitespace,
                // end-of-line and every other kind fall to default and accumulate.
                switch (CSharpExtensions.Kind(head))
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
                        closesState = true;
                        break;
                    default:
                        closesState = false;
                        break;
                }

                if (closesState)
                {
                    // The closing trivia is consed onto the batch, so it is flushed with the batch
                    // and sits at its head. The batch is kept newest-first.
                    System.Tuple<SyntaxUtils.TriviaKind, FSharpList<System.Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>> next = AdvanceTriviaState2<SyntaxTrivia>(currentState, SyntaxUtils.TriviaKind.TriviaMiddle, FSharpList<SyntaxTrivia>.Cons(head, stateList), result);
                    currentState = next.Item1;
                    stateList = FSharpList<SyntaxTrivia>.Empty;
                    result = next.Item2;
                }
                else
                {
                    stateList = FSharpList<SyntaxTrivia>.Cons(head, stateList);
                }

                exists = exists.TailOrNull;
            }
        }

        /// <summary>
        /// The users list matches only when it is empty or holds exactly one end-of-line; otherwise
        /// null is returned and KeepTrivia goes on to its later cases. In both matching branches,
        /// ws and eol go into state when checkCanKeepEOL allows the existing eol, and only ws goes
        /// in when it does not.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal static FSharpOption<System.Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> TryMatchEndOfLine(DevExpress.SolriNex.Formatting.Core.FormattingTrivia.KeepTriviaOptions keepOpts, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia ws, SyntaxTrivia eol, Unit unitVar)
        {
            if (users.TailOrNull != null)
            {
                FSharpList<SyntaxTrivia> a = users;
                // A one-element list has a null tail after its tail, so this tests for exactly one
                // element.
                if (a.TailOrNull.TailOrNull == null)
                {
                    SyntaxTrivia b = a.HeadOrDefault;
                    if (SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(b))
                    {
                        bool c = !DevExpress.SolriNex.Formatting.Core.FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol);
                        FSharpList<SyntaxTrivia> d;

                        if (c)
                        {
                            d = FSharpList<SyntaxTrivia>.Cons(ws, state);
                        }
                        else
                        {
                            d = FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state));
                        }

                        return DevExpress.SolriNex.Formatting.Core.FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(d);
                    }
                }

                return null;
            }
            else
            {
                bool c = DevExpress.SolriNex.Formatting.Core.FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol);
                FSharpList<SyntaxTrivia> d;

                if (c)
                {
                    d = FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state));
                }
                else
                {
                    d = FSharpList<SyntaxTrivia>.Cons(ws, state);
                }

                return DevExpress.SolriNex.Formatting.Core.FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(d);
            }
        }

        /// <summary>
        /// The loop tries four patterns on the front of exists and users in order. The first
        /// pattern that yields a value replaces all three lists and the loop repeats. With no
        /// match, one element of users is consumed against one of exists.
        /// </summary>
        internal static FSharpList<SyntaxTrivia> KeepTrivia(DevExpress.SolriNex.Formatting.Core.FormattingTrivia.KeepTriviaOptions keepOpts, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds, FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state)
        {
            while (true)
            {
                FSharpOption<System.Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> next = null;
                // The existing list has at least two elements.
                bool twoOrMore = exists.TailOrNull != null && exists.TailOrNull.TailOrNull != null;

                if (twoOrMore)
                {
                    FSharpList<SyntaxTrivia> rest = exists.TailOrNull;
                    SyntaxTrivia first = exists.HeadOrDefault;
                    SyntaxTrivia second = rest.HeadOrDefault;

                    // For two leading end-of-lines, only the first is judged. It is kept if
                    // checkCanKeepEOL allows, and the second stays in exists to be matched on the
                    // next pass.
                    if (SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(first) && SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(second))
                    {
                        bool g = DevExpress.SolriNex.Formatting.Core.FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, first);
                        FSharpList<SyntaxTrivia> nextState = g ? FSharpList<SyntaxTrivia>.Cons(first, state) : state;
                        FSharpList<SyntaxTrivia> nextUsers = users;

                        // A kept existing end-of-line stands in for a leading end-of-line in
                        // users, so that one is dropped rather than emitted twice.
                        if (users.TailOrNull != null && SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(users.HeadOrDefault) && g)
                        {
                            nextUsers = users.TailOrNull;
                        }

                        next = FSharpOption<System.Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(System.Tuple.Create(FSharpList<SyntaxTrivia>.Cons(second, rest.TailOrNull), nextUsers, nextState));
                    }
                }

                // The list has exactly two elements: an end-of-line followed by whitespace. Note
                // that the arguments are passed to TryMatchEndOfLine in the order whitespace
                // first, then end-of-line.
                if (next == null && twoOrMore && exists.TailOrNull.TailOrNull.TailOrNull == null)
                {
                    SyntaxTrivia first = exists.HeadOrDefault;
                    SyntaxTrivia second = exists.TailOrNull.HeadOrDefault;

                    if (SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(first) && SyntaxKind.WhitespaceTrivia == CSharpExtensions.Kind(second))
                    {
                        next = TryMatchEndOfLine(keepOpts, kinds, users, state, second, first, null);
                    }
                }

                // The list has exactly one element. It is used only when it is whitespace and
                // users is empty or starts with an end-of-line.
                if (next == null && exists.TailOrNull != null && exists.TailOrNull.TailOrNull == null)
                {
                    SyntaxTrivia ws = exists.HeadOrDefault;

                    if (SyntaxKind.WhitespaceTrivia == CSharpExtensions.Kind(ws))
                    {
                        if (users.TailOrNull == null)
                        {
                            next = DevExpress.SolriNex.Formatting.Core.FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(ws, state));
                        }
                        else if (SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(users.HeadOrDefault))
                        {
                            if (users.TailOrNull.TailOrNull == null)
                            {
                                next = DevExpress.SolriNex.Formatting.Core.FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(ws, state));
                            }
                            else
                            {
                                // Example: exists = [ws] and users = [eol; x] become exists =
                                // [ws], users = [x] and state = eol :: state, so the trailing
                                // whitespace waits until the rest of users is matched.
                                next = FSharpOption<System.Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(System.Tuple.Create(FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Empty), users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(users.HeadOrDefault, state)));
                            }
                        }
                    }
                }

                // With exists used up, a leading end-of-line in users is dropped if it is the last
                // element. Otherwise it is moved into state.
                if (next == null && exists.TailOrNull == null && users.TailOrNull != null && SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(users.HeadOrDefault))
                {
                    if (users.TailOrNull.TailOrNull == null)
                    {
                        next = DevExpress.SolriNex.Formatting.Core.FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(state);
                    }
                    else
                    {
                        next = FSharpOption<System.Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(System.Tuple.Create(FSharpList<SyntaxTrivia>.Empty, users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(users.HeadOrDefault, state)));
                    }
                }

                if (next != null)
                {
                    exists = next.Value.Item1;
                    users = next.Value.Item2;
                    state = next.Value.Item3;
                    continue;
                }

                // With no pattern matched, an empty users list ends the merge, and any remaining
                // existing trivia is discarded.
                if (users.TailOrNull == null)
                {
                    return state;
                }

                if (exists.TailOrNull == null)
                {
                    // users is reversed onto the front of state, which keeps the newest-first
                    // order of the output.
                    return ListModule.Append(ListModule.Reverse(users), state);
                }

                // One-for-one replacement: the next users element goes into state and the next
                // existing element is skipped. Example: exists = [a; b] and users = [x], with
                // neither a nor b being end-of-line or whitespace, end as [x].
                state = FSharpList<SyntaxTrivia>.Cons(users.HeadOrDefault, state);
                users = users.TailOrNull;
                exists = exists.TailOrNull;
            }
        }
    }
}
