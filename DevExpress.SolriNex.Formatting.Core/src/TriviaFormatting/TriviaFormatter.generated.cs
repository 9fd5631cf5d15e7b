/*
 * Prepares and walks Roslyn syntax trivia lists for blank-line handling. KeepBlankLinesTrivia
 * reads the within and around blank-line counts, derives limits and counters from them, and hands
 * everything to WalkDirectiveTrivia, returning two of its lists. ClassifyTriviaRun scans a trivia
 * list left to right, buffering plain trivia. At each comment or directive, and again at the end
 * of the list, it passes the buffered run to TransitionTriviaState, which folds it into a list of
 * trivia tagged with a TriviaKind. The three Accept methods each build a step result: the
 * remaining input, the users list unchanged, and the state list with an end-of-line, a whitespace
 * and sometimes a directive pushed on front.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.CodeAnalysis;
using System;
using DevExpress.SolriNex.Formatting.Core;
using static DevExpress.SolriNex.Formatting.Core.FormattingTrivia;

namespace TriviaFormatting
{
    internal static partial class TriviaFormatter
    {
        /// <summary>
        /// Always reports true as the first item. The two lists are the second and third items of
        /// the WalkDirectiveTrivia result, which walks x starting from empty lists.
        /// </summary>
        internal static Tuple<bool, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> KeepBlankLinesTrivia(KeepTriviaOptions keepOpts, FSharpList<SyntaxTrivia> x, FSharpOption<FullBlankLinesOptions> matchValue_1, Unit unitVar)
        {
            FSharpOption<FullBlankLinesOptions> blankLinesOption = matchValue_1;
            // The option must be Some: F# represents None as null, so reading Value on None throws
            // a NullReferenceException.
            FullBlankLinesOptions blankLines = blankLinesOption.Value;
            Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>> keptLists;
            // withinCount becomes firstLimit and aroundCount becomes secondLimit; every limit
            // below is derived from these two.
            int firstLimit = blankLines.withinCount;
            int secondLimit = blankLines.aroundCount;
            FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> triviaMapper;
            FSharpFunc<SyntaxTrivia, FSharpList<SyntaxTrivia>> singleMapper = new EmptyListFunction();
            FSharpFunc<FSharpOption<FSharpList<SyntaxTrivia>>, FSharpList<SyntaxTrivia>> defaultMapper;
            var emptyList = FSharpList<SyntaxTrivia>.Empty;
            defaultMapper = new ConstantListFunction(emptyList);
            // triviaMapper composes singleMapper with defaultMapper, which is constructed over the
            // empty list; it is only passed on to WalkDirectiveTrivia.
            triviaMapper = new ComposedListFunction(singleMapper, defaultMapper);
            // anyLimit is the larger of the two counts, so withinCount 2 and aroundCount 1 give 2.
            int any;
            if (secondLimit >= firstLimit)
            {
                any = secondLimit;
            }
            else
            {
                any = firstLimit;
            }
            var anyLimit = any;
            // argLimit takes firstLimit and commentLimit takes secondLimit, whichever branch runs.
            int arg;
            if (firstLimit >= firstLimit)
            {
                arg = firstLimit;
            }
            else
            {
                arg = firstLimit;
            }
            var argLimit = arg;
            int cmt;
            if (secondLimit >= secondLimit)
            {
                cmt = secondLimit;
            }
            else
            {
                cmt = secondLimit;
            }
            var commentLimit = cmt;
            // directiveLimit is also the larger count, so withinCount 0 and aroundCount 3 give 3.
            int dir;
            if (secondLimit >= firstLimit)
            {
                dir = secondLimit;
            }
            else
            {
                dir = firstLimit;
            }
            var directiveLimit = dir;
            // The two counters get the limits in opposite orders, (around, within) and (within,
            // around), and both go to the walk; swapping these arguments changes which limit each
            // counter receives.
            var secondFirstCounter = CreateRegionCounter<int>(secondLimit, firstLimit);
            var firstSecondCounter = CreateRegionCounter<int>(firstLimit, secondLimit);
            // The walker state is seeded with two empty lists, and its four items are passed to
            // the walk as separate arguments.
            var initialState = CreateInitialWalkerState<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Empty, FSharpList<SyntaxTrivia>.Empty);
            var all = WalkDirectiveTrivia<object, object, object>(keepOpts, firstLimit, secondLimit, triviaMapper, anyLimit, argLimit, commentLimit, directiveLimit, secondFirstCounter, firstSecondCounter, x, initialState.Item1, initialState.Item2, initialState.Item3, initialState.Item4);
            keptLists = new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(all.Item2, all.Item3);
            return new Tuple<bool, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(true, keptLists.Item1, keptLists.Item2);
        }

        /// <summary>
        /// Folds a buffered run into result only when moving from TriviaMiddle or TriviaStartEnd
        /// into TriviaMiddle or TriviaEnd, choosing one of four folders by that pair; the returned
        /// state is then newState.
        /// </summary>
        internal static Tuple<global::SyntaxUtils.TriviaKind, FSharpList<Tuple<T, global::SyntaxUtils.TriviaKind>>> TransitionTriviaState<T>(global::SyntaxUtils.TriviaKind currentState, global::SyntaxUtils.TriviaKind newState, FSharpList<T> trivia, FSharpList<Tuple<T, global::SyntaxUtils.TriviaKind>> result)
        {
            switch (currentState.Tag)
            {
                // From TriviaMiddle the Alt folders are used, and from TriviaStartEnd the plain
                // ones; for example, StartEnd to Middle uses MiddleTriviaFolder.
                case global::SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                    switch (newState.Tag)
                    {
                        case global::SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                            // ListModule.Fold visits trivia from its head, and callers build the
                            // run with Cons, so the newest item is visited first: a run [comment;
                            // b; a] is folded as comment, then b, then a.
                            return new Tuple<global::SyntaxUtils.TriviaKind, FSharpList<Tuple<T, global::SyntaxUtils.TriviaKind>>>(global::SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, global::SyntaxUtils.TriviaKind>>>(new MiddleTriviaFolderAlt<T>(), result, trivia));
                        case global::SyntaxUtils.TriviaKind.Tags.TriviaEnd:
                            return new Tuple<global::SyntaxUtils.TriviaKind, FSharpList<Tuple<T, global::SyntaxUtils.TriviaKind>>>(global::SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, global::SyntaxUtils.TriviaKind>>>(new EndTriviaFolderAlt<T>(), result, trivia));
                    }
                    break;
                case global::SyntaxUtils.TriviaKind.Tags.TriviaStartEnd:
                    switch (newState.Tag)
                    {
                        case global::SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                            return new Tuple<global::SyntaxUtils.TriviaKind, FSharpList<Tuple<T, global::SyntaxUtils.TriviaKind>>>(global::SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, global::SyntaxUtils.TriviaKind>>>(new MiddleTriviaFolder<T>(), result, trivia));
                        case global::SyntaxUtils.TriviaKind.Tags.TriviaEnd:
                            return new Tuple<global::SyntaxUtils.TriviaKind, FSharpList<Tuple<T, global::SyntaxUtils.TriviaKind>>>(global::SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, global::SyntaxUtils.TriviaKind>>>(new EndTriviaFolder<T>(), result, trivia));
                    }
                    break;
            }
            // Reached for any other current state, or for a new state other than TriviaMiddle or
            // TriviaEnd; result comes back untouched, so the trivia in the run is not added.
            return new Tuple<global::SyntaxUtils.TriviaKind, FSharpList<Tuple<T, global::SyntaxUtils.TriviaKind>>>(newState, result);
        }

        /// <summary>
        /// Loops instead of recursing, so stack depth does not grow with list length. stateList
        /// holds the plain trivia seen since the last comment or directive, newest first. Example
        /// from TriviaStartEnd over [ws; comment; eol]: ws is buffered, the comment sends [comment;
        /// ws] from StartEnd to Middle, eol is buffered, and the end sends [eol] from Middle to
        /// End.
        /// </summary>
        internal static FSharpList<Tuple<SyntaxTrivia, global::SyntaxUtils.TriviaKind>> ClassifyTriviaRun(FSharpList<SyntaxTrivia> exists, global::SyntaxUtils.TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, global::SyntaxUtils.TriviaKind>> result)
        {
            while (true)
            {
                // A non-null TailOrNull means the list is non-empty, because the empty F# list has
                // a null tail.
                if (exists.TailOrNull != null)
                {
                    var head = exists.HeadOrDefault;
                    bool isCommentOrDirective;
                    // Comments, documentation comments and the listed preprocessor directives
                    // close a run; whitespace, end-of-line and every other kind are buffered.
                    switch (Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(head))
                    {
                        case Microsoft.CodeAnalysis.CSharp.SyntaxKind.SingleLineCommentTrivia:
                        case Microsoft.CodeAnalysis.CSharp.SyntaxKind.MultiLineCommentTrivia:
                        case Microsoft.CodeAnalysis.CSharp.SyntaxKind.SingleLineDocumentationCommentTrivia:
                        case Microsoft.CodeAnalysis.CSharp.SyntaxKind.MultiLineDocumentationCommentTrivia:
                        case Microsoft.CodeAnalysis.CSharp.SyntaxKind.IfDirectiveTrivia:
                        case Microsoft.CodeAnalysis.CSharp.SyntaxKind.ElifDirectiveTrivia:
                        case Microsoft.CodeAnalysis.CSharp.SyntaxKind.ElseDirectiveTrivia:
                        case Microsoft.CodeAnalysis.CSharp.SyntaxKind.EndIfDirectiveTrivia:
                        case Microsoft.CodeAnalysis.CSharp.SyntaxKind.RegionDirectiveTrivia:
                        case Microsoft.CodeAnalysis.CSharp.SyntaxKind.EndRegionDirectiveTrivia:
                        case Microsoft.CodeAnalysis.CSharp.SyntaxKind.ErrorDirectiveTrivia:
                        case Microsoft.CodeAnalysis.CSharp.SyntaxKind.WarningDirectiveTrivia:
                        case Microsoft.CodeAnalysis.CSharp.SyntaxKind.LineDirectiveTrivia:
                        case Microsoft.CodeAnalysis.CSharp.SyntaxKind.PragmaWarningDirectiveTrivia:
                        case Microsoft.CodeAnalysis.CSharp.SyntaxKind.PragmaChecksumDirectiveTrivia:
                            isCommentOrDirective = true;
                            break;
                        default:
                            isCommentOrDirective = false;
                            break;
                    }
                    if (isCommentOrDirective)
                    {
                        var tail = exists.TailOrNull;
                        // The comment or directive is pushed onto the front of the buffered run,
                        // and the whole run moves to TriviaMiddle; the buffer then restarts empty.
                        var transition = TransitionTriviaState<SyntaxTrivia>(currentState, global::SyntaxUtils.TriviaKind.TriviaMiddle, FSharpList<SyntaxTrivia>.Cons(head, stateList), result);
                        result = transition.Item2;
                        stateList = FSharpList<SyntaxTrivia>.Empty;
                        currentState = transition.Item1;
                        exists = tail;
                        continue;
                    }
                }
                // True only for the empty list at this point, since a non-empty head that is not a
                // comment or directive falls through and is buffered.
                if (exists.TailOrNull == null)
                {
                    // The leftover run, which may be empty, moves to TriviaEnd, and only the
                    // folded list is returned.
                    return TransitionTriviaState<SyntaxTrivia>(currentState, global::SyntaxUtils.TriviaKind.TriviaEnd, stateList, result).Item2;
                }
                var rest = exists.TailOrNull;
                var current = exists.HeadOrDefault;
                // Plain trivia is buffered newest first, so the run's order is the reverse of the
                // source order.
                stateList = FSharpList<SyntaxTrivia>.Cons(current, stateList);
                exists = rest;
            }
        }

        /// <summary>
        /// Builds the success result: rest to continue from, users as given, and state with eol,
        /// then ws, then directive pushed on, leaving the directive at the head.
        /// </summary>
        internal static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> AcceptDirectiveWithWhitespace(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, SyntaxTrivia ws, FSharpList<SyntaxTrivia> rest, SyntaxTrivia eol, SyntaxTrivia directive, Unit unitVar)
        {
            return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, users, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)))));
        }

        internal static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> TryAcceptDirective(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, SyntaxTrivia ws, FSharpList<SyntaxTrivia> rest, SyntaxTrivia eol, SyntaxTrivia directive, Unit unitVar)
        {
            // If, elif and region directives go through AcceptDirectiveWithWhitespace, and every
            // other kind builds the same triple inline, so the result is Some in either case.
            var kind = Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(directive);
            switch (kind)
            {
                case Microsoft.CodeAnalysis.CSharp.SyntaxKind.IfDirectiveTrivia:
                case Microsoft.CodeAnalysis.CSharp.SyntaxKind.ElifDirectiveTrivia:
                case Microsoft.CodeAnalysis.CSharp.SyntaxKind.RegionDirectiveTrivia:
                    return AcceptDirectiveWithWhitespace(state, users, ws, rest, eol, directive, null);
            }
            return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, users, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state)))));
        }

        /// <summary>
        /// Same shape as the directive case, but pushes only eol and then ws, leaving ws at the
        /// head of state.
        /// </summary>
        internal static FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> AcceptTrailingWhitespace(FSharpList<SyntaxTrivia> state, FSharpList<SyntaxTrivia> users, SyntaxTrivia ws, FSharpList<SyntaxTrivia> rest, SyntaxTrivia eol, Unit unitVar)
        {
            return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(rest, users, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol, state))));
        }

    }
}
