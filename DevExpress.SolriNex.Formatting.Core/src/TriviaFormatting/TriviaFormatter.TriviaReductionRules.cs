/*
 * Helpers for the trivia formatter that work on immutable F# lists of Roslyn trivia; a list is
 * empty when its TailOrNull is null. ClassifyTrivia walks a trivia list and cuts it into runs at
 * each comment or preprocessor directive. It hands each run to ChangeTriviaState and threads the
 * returned kind and tagged result forward. ReduceTrivia merges the trivia already present
 * ("exists") with the trivia the formatter wants ("users"), building the output in "state"
 * newest-first, and uses BuildEolState for one of its line-break rules. AdvanceTriviaState2 is a
 * small state machine that tags a run by folding it into the result according to the move between
 * two TriviaKind values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using DevExpress.SolriNex.Formatting.Core;
using static SyntaxUtils;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace TriviaFormatting
{
    static partial class TriviaFormatter
    {
        /// <summary>
        /// Splits trivia into runs. Each pass takes the head of exists and either adds it to the
        /// pending run in stateList or, for a comment or directive, closes the run with that trivia
        /// included. stateList holds the run newest-first because items are prepended. At the end
        /// the pending run, which may be empty, is flushed with TriviaEnd. Only the result list is
        /// returned and the final TriviaKind is dropped.
        /// </summary>
        internal static FSharpList<Tuple<SyntaxTrivia, TriviaKind>> ClassifyTrivia(
            FSharpList<SyntaxTrivia> exists, TriviaKind currentState,
            FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, TriviaKind>> result)
        {
            // The loop reassigns the parameters and continues instead of recursing, so stack depth
            // does not grow with the length of the list.
            while (true)
            {
                var matchValue = exists;
                // An empty F# list has a null TailOrNull, so this is the end of the input.
                if (matchValue.TailOrNull == null)
                {
                    return ChangeTriviaState(currentState, TriviaKind.TriviaEnd, stateList, result).Item2;
                }
                else
                {
                    // The list is known to be non-empty here, so HeadOrDefault gives the real
                    // head.
                    var trivia = exists.HeadOrDefault;
                    var restTrivsList = exists.TailOrNull;

                    // Comments and directives end a run; every other kind, such as whitespace and
                    // end-of-line trivia, stays in the pending run.
                    switch (trivia.Kind())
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
                            {
                                // The breaking trivia is prepended before the call, so it is the
                                // head of the run passed with TriviaMiddle. The run then restarts
                                // empty and the kind returned by ChangeTriviaState is carried
                                // forward. Example: for [ws, comment, eol], pass one puts ws in
                                // stateList. Pass two passes [comment, ws] with TriviaMiddle. Pass
                                // three puts eol in a fresh run, and the end passes [eol] with
                                // TriviaEnd.
                                var matchValue_2 = ChangeTriviaState(
                                    currentState, TriviaKind.TriviaMiddle,
                                    FSharpList<SyntaxTrivia>.Cons(trivia, stateList), result);

                                FSharpList<SyntaxTrivia> restTrivsList_1 = restTrivsList;
                                TriviaKind nowState = matchValue_2.Item1;
                                FSharpList<Tuple<SyntaxTrivia, TriviaKind>> result_1 = matchValue_2.Item2;
                                FSharpList<SyntaxTrivia> stateList_1 = FSharpList<SyntaxTrivia>.Empty;

                                // calling next iteration
                                result = result_1;
                                stateList = stateList_1;
                                currentState = nowState;
                                exists = restTrivsList_1;
                                continue;
                                // end of next iteration call block
                            }
                        // Non-breaking trivia only grows the run; currentState and result stay
                        // unchanged until the next break or the end of input.
                        default:
                            {
                                //not break sequence start
                                // calling next iteration
                                stateList = FSharpList<SyntaxTrivia>.Cons(trivia, stateList);
                                exists = restTrivsList;
                                continue;
                                // end of next iteration call block
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Rule for an existing end-of-line followed by whitespace when these are the last two
        /// existing trivia. With no user trivia left, it pushes the line break and whitespace,
        /// whitespace on top. That happens when checkCanKeepEOL allows the line break or state does
        /// not already end with one; otherwise it pushes only the whitespace. With exactly one user
        /// trivia that is an end-of-line, both are pushed. Any other user list gives null (None),
        /// so ReduceTrivia falls through to its next rule. The caller reads the tuple as (existing,
        /// users, state).
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>,
            FSharpList<SyntaxTrivia>>>
            BuildEolState(FormattingTrivia.KeepTriviaOptions keepOpts, Dictionary<SyntaxTrivia, TriviaKind> kinds,
            FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia ws, SyntaxTrivia eol,
            Unit unitVar)
        {
            var matchValue = users;

            if (matchValue.TailOrNull == null)
            {
                return FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol) || !FormattingTrivia.stateEndsEOL(state) ?
                    FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state))) : FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(ws, state));
            }
            else
            {
                var trivia = users.HeadOrDefault;

                // users.TailOrNull.TailOrNull is null only when users holds exactly one item.
                if (users.TailOrNull.TailOrNull == null && trivia.Kind() == SyntaxKind.EndOfLineTrivia)
                {
                    FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol);

                    return FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(
                        FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)));
                }
                else
                {
                    // More than one user trivia, or a single one that is not a line break: the
                    // rule does not apply.
                    return null;
                }
            }
        }


        /// <summary>
        /// Merges existing trivia with user trivia. Each pass tries four rewrite rules in order. A
        /// rule that matches yields an (existing, users, state) option; the three lists are
        /// replaced and the loop restarts, so earlier rules get another chance. When no rule
        /// matches, the walk either ends or swaps one existing trivia for one user trivia. state is
        /// built newest-first, so it comes back in reverse output order.
        /// </summary>
        internal static FSharpList<SyntaxTrivia> ReduceTrivia(
            FormattingTrivia.KeepTriviaOptions keepOpts, Dictionary<SyntaxTrivia, TriviaKind> kinds,
            FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state)
        {
            while (true)
            {
                var matchValue_3 = exists;
                FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> moveWSToEoleolws;

                // Rule 1 needs at least two existing trivia, and both must be end-of-line.
                if (matchValue_3.TailOrNull != null && matchValue_3.TailOrNull.TailOrNull != null)
                {
                    var trivia_1 = exists.TailOrNull.HeadOrDefault;
                    var trivia = exists.HeadOrDefault;
                    if (trivia.Kind() == SyntaxKind.EndOfLineTrivia && trivia_1.Kind() == SyntaxKind.EndOfLineTrivia)
                    {
                        FSharpList<SyntaxTrivia> restTrivsList = exists.TailOrNull.TailOrNull;
                        // canKeepEOL decides whether the first line break goes into state. If it
                        // does and the next user trivia is also a line break, that user line break
                        // is consumed so the break is not doubled. Example: exists [eol, eol, x]
                        // and users [eol, y], with the break allowed, gives exists [eol, x], users
                        // [y] and state gaining eol. Disallowed, it gives exists [eol, x] with
                        // users and state unchanged.
                        var canKeepEOL = FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, trivia);
                        var keptUsers = users.TailOrNull != null &&
                            users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia && canKeepEOL ?
                                users.TailOrNull : users;

                        // Only the first line break leaves exists; the second stays and can match
                        // this rule again against the item after it.
                        moveWSToEoleolws = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(trivia_1, restTrivsList),
                            keptUsers, canKeepEOL ?
                                FSharpList<SyntaxTrivia>.Cons(trivia, state) : state));
                    }
                    else
                    {
                        moveWSToEoleolws = null;
                    }
                }
                else
                {
                    moveWSToEoleolws = null;
                }

                var matchValue_13 = moveWSToEoleolws;
                // Apply rule 1 and restart the loop from the first rule.
                if (matchValue_13 != null)
                {
                    var newUsers = matchValue_13.Value.Item2;
                    var stt = matchValue_13.Value.Item1;
                    var restTrivsList_47 = matchValue_13.Value.Item3;

                    exists = stt;
                    users = newUsers;
                    state = restTrivsList_47;
                    continue;
                }

                var matchValue_4 = exists;
                FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>,
                    FSharpList<SyntaxTrivia>>>
                    moveEOLWSPostponeEOLtoEOLWS;

                // Rule 2 needs exactly two existing trivia, an end-of-line then whitespace; the
                // third TailOrNull check rules out a longer list.
                if (matchValue_4.TailOrNull != null && matchValue_4.TailOrNull.TailOrNull != null &&
                    matchValue_4.TailOrNull.TailOrNull.TailOrNull == null)
                {
                    var trivia_3 = exists.TailOrNull.HeadOrDefault;
                    var trivia_2_1 = exists.HeadOrDefault;
                    if (trivia_2_1.Kind() == SyntaxKind.EndOfLineTrivia && trivia_3.Kind() == SyntaxKind.WhitespaceTrivia)
                    {
                        // The whitespace is passed as ws and the line break as eol; the trailing
                        // null fills the unit parameter.
                        moveEOLWSPostponeEOLtoEOLWS = BuildEolState(
                            keepOpts, kinds, users, state, trivia_3, trivia_2_1, null);
                    }
                    else
                    {
                        moveEOLWSPostponeEOLtoEOLWS = null;
                    }
                }
                else
                {
                    moveEOLWSPostponeEOLtoEOLWS = null;
                }

                var matchValue_14 = moveEOLWSPostponeEOLtoEOLWS;
                // BuildEolState's tuple is read in the same (existing, users, state) order as rule
                // 1's.
                if (matchValue_14 != null)
                {
                    var restTrivsList_49 = matchValue_14.Value.Item1;
                    var newUsers = matchValue_14.Value.Item2;
                    var stt = matchValue_14.Value.Item3;

                    users = newUsers;
                    state = stt;
                    exists = restTrivsList_49;
                    continue;
                }

                var matchValue_5 = exists;
                FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>,
                    FSharpList<SyntaxTrivia>>>
                    remailEOLwsPostponeEOLtoEOLWS;

                // Rule 3 needs exactly one existing trivia, and it must be whitespace.
                if (matchValue_5.TailOrNull != null && matchValue_5.TailOrNull.TailOrNull == null)
                {
                    var trivia_4 = exists.HeadOrDefault;
                    if (trivia_4.Kind() == SyntaxKind.WhitespaceTrivia)
                    {
                        // A single user end-of-line is pushed under the whitespace, so state gets
                        // the line break first and the whitespace above it.
                        if (users.TailOrNull != null && users.TailOrNull.TailOrNull == null &&
                            users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia)
                        {
                            var trivia_5_1 = users.HeadOrDefault;

                            remailEOLwsPostponeEOLtoEOLWS = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(
                                FSharpList<SyntaxTrivia>.Cons(trivia_4, FSharpList<SyntaxTrivia>.Cons(trivia_5_1, state)));
                        }
                        else if (users.TailOrNull != null)
                        {
                            var trivia_6 = users.HeadOrDefault;

                            // With more user trivia led by a line break, that break moves to state
                            // and the whitespace stays in exists for the next pass. A user list
                            // led by anything else leaves this rule unmatched.
                            if (trivia_6.Kind() == SyntaxKind.EndOfLineTrivia)
                            {
                                var trivs = users.TailOrNull;

                                remailEOLwsPostponeEOLtoEOLWS = FSharpOption<
                                    Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>,
                                    FSharpList<SyntaxTrivia>>>.Some(new
                                    Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>,
                                    FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(trivia_4,
                                    FSharpList<SyntaxTrivia>.Empty), trivs, FSharpList<SyntaxTrivia>
                                    .Cons(trivia_6, state)));
                            }
                            else
                            {
                                remailEOLwsPostponeEOLtoEOLWS = null;
                            }
                        }
                        else
                        {
                            // No user trivia left: only the whitespace is pushed.
                            remailEOLwsPostponeEOLtoEOLWS = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(
                                FSharpList<SyntaxTrivia>.Cons(trivia_4, state));
                        }
                    }
                    else
                    {
                        remailEOLwsPostponeEOLtoEOLWS = null;
                    }
                }
                else
                {
                    remailEOLwsPostponeEOLtoEOLWS = null;
                }

                // Note that rule 3's first item is the new exists list and its third is state.
                var matchValue_15 = remailEOLwsPostponeEOLtoEOLWS;
                if (matchValue_15 != null)
                {
                    var arg = matchValue_15.Value.Item2;
                    var cmt = matchValue_15.Value.Item1;
                    var restTrivsList_51 = matchValue_15.Value.Item3;

                    users = arg;
                    state = restTrivsList_51;
                    exists = cmt;
                    continue;
                }

                var matchValue_6 = exists;
                FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>,
                    FSharpList<SyntaxTrivia>>>
                    wsToState;

                // Rule 4 applies once existing trivia are used up and the user trivia start with
                // an end-of-line.
                if (matchValue_6.TailOrNull == null)
                {
                    if (users.TailOrNull != null && users.TailOrNull.TailOrNull == null &&
                        users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia)
                    {
                        var irTwoelZero_1_1_1 = users.HeadOrDefault;

                        // The last user trivia is a line break, so it alone is pushed onto state.
                        wsToState = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(
                            FSharpList<SyntaxTrivia>.Cons(irTwoelZero_1_1_1, state));
                    }
                    else if (users.TailOrNull != null)
                    {
                        var irTwoelZero_1_1 = users.HeadOrDefault;
                        if (irTwoelZero_1_1.Kind() == SyntaxKind.EndOfLineTrivia)
                        {
                            var rest = users.TailOrNull;

                            // More user trivia follow: the line break moves to state and the walk
                            // continues with the rest, exists staying empty.
                            wsToState = FSharpOption<
                                Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>,
                                FSharpList<SyntaxTrivia>>>.Some(new Tuple<
                                FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>,
                                FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Empty,
                                rest,
                                FSharpList<SyntaxTrivia>.Cons(irTwoelZero_1_1,
                                state)));
                        }
                        else
                        {
                            wsToState = null;
                        }
                    }
                    else
                    {
                        wsToState = null;
                    }
                }
                else
                {
                    wsToState = null;
                }

                var matchValue_16 = wsToState;
                if (matchValue_16 != null)
                {
                    var newUsers = matchValue_16.Value.Item2;
                    var stt = matchValue_16.Value.Item1;
                    var restTrivsList_53 = matchValue_16.Value.Item3;

                    exists = stt;
                    state = restTrivsList_53;
                    users = newUsers;
                    continue;
                }

                // No user trivia left: any remaining existing trivia are dropped and state is the
                // result.
                if (users.TailOrNull == null)
                {
                    return state;
                }

                if (exists.TailOrNull == null)
                {
                    // Existing trivia are exhausted, so the remaining users are reversed and put
                    // in front of state, keeping its newest-first order. Example: users [a, b] and
                    // state [s] give [b, a, s].
                    return Operators.op_Append(ListModule.Reverse(users), state);
                }

                // Fallback: one existing trivia is discarded and the next user trivia takes its
                // place in state, so user trivia replace existing ones one for one.
                var trivia_1_1_1_1_1 = users.HeadOrDefault;
                var restUsers = users.TailOrNull;
                var rest_1 = exists.TailOrNull;

                exists = rest_1;
                state = FSharpList<SyntaxTrivia>.Cons(trivia_1_1_1_1_1, state);
                users = restUsers;
            }
        }


        /// <summary>
        /// Moves the run's classification from currentState to newState and returns the new kind
        /// with the updated result. A run is folded into result only on a move from TriviaStartEnd
        /// or TriviaMiddle into TriviaMiddle or TriviaEnd. There the folder is chosen by the pair
        /// of states and visits trivia in list order. Every other pair, including any move out of
        /// TriviaEnd, returns newState with result untouched, so the run is not recorded.
        /// </summary>
        internal
            static Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>> AdvanceTriviaState2<T>(
                TriviaKind currentState, TriviaKind newState, FSharpList<T> trivia, FSharpList<Tuple<T, TriviaKind>> result)
        {
            switch (currentState.Tag)
            {
                case TriviaKind.Tags.TriviaStartEnd:
                    {
                        switch (newState.Tag)
                        {
                            case TriviaKind.Tags.TriviaMiddle:
                                {
                                    return
                                        new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(
                                        TriviaKind.TriviaMiddle,
                                        ListModule.Fold(new
                                            PrependStartEntry<T>(), result, trivia));
                                }
                            case TriviaKind.Tags.TriviaEnd:
                                {
                                    return
                                        new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(
                                        TriviaKind.TriviaEnd,
                                        ListModule.Fold(
                                        new PrependStartEndEntry
                                        <T>(), result, trivia));
                                }
                            // For example TriviaStartEnd to TriviaStartEnd: nothing is added and
                            // the kind stays the same.
                            default:
                                {
                                    return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(newState, result);
                                }
                        }
                    }

                case TriviaKind.Tags.TriviaMiddle:
                    {
                        switch (newState.Tag)
                        {
                            case TriviaKind.Tags.TriviaMiddle:
                                {
                                    return
                                        new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(
                                        TriviaKind.TriviaMiddle,
                                        ListModule.Fold(new
                                            MiddleToMiddleFolder
                                            <T>
                                            (),
                                            result, trivia));
                                }
                            case TriviaKind.Tags.TriviaEnd:
                                {
                                    return
                                        new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(
                                        TriviaKind.TriviaEnd,
                                        ListModule.Fold(new
                                            MiddleToEndFolder
                                            <T>
                                            (),
                                            result, trivia));
                                }
                            // Any move from TriviaMiddle other than into TriviaMiddle or TriviaEnd
                            // drops the run and only changes the kind.
                            default:
                                {
                                    return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(newState, result);
                                }
                        }
                    }
                // From TriviaEnd or any other tag, no trivia are recorded whatever newState is.
                default:
                    {
                        return new Tuple<TriviaKind, FSharpList<Tuple<T, TriviaKind>>>(newState, result);
                    }
            }
        }
    }
}
