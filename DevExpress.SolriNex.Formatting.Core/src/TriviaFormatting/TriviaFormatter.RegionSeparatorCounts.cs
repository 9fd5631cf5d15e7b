/*
 * Merges and classifies the trivia that sits between two tokens. MergeTrivia walks two lists of
 * user trivia, one for each token, and pairs each kept item with the token it belongs to. It
 * recurses through AddLeftTrivia and AddRightTrivia, or hands off to AppendTrailingUserTrivia and
 * AppendLeadingUserTrivia when the two heads conflict. GroupTriviaByState cuts existing trivia
 * into runs that end at a comment or directive and tags each run through TransitionTriviaState3.
 * SelectSeparatorCount picks a blank-line count for a pair of region-related trivia, and the other
 * helpers build the lists, functions and start tuples these steps use.
 */
using System;
using System.Linq;
using Microsoft.CodeAnalysis;
using DevExpress.SolriNex.Formatting.Core;
using DirectiveWalkerState = DevExpress.SolriNex.Formatting.Core.FormattingTrivia.DirectiveWalkerState;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace TriviaFormatting
{
    internal static partial class TriviaFormatter
    {
        /// <summary>
        /// Gives the current head of the first list to token1, then merges the rest of the first
        /// list against the whole second list. The second list is not consumed, so its head is
        /// compared again with the next item of the first list.
        /// </summary>
        internal static FSharpList<Tuple<UserTrivia, SyntaxToken>> AddLeftTrivia(SyntaxToken token1, SyntaxToken token2, FSharpList<UserTrivia> tl2, FSharpList<Tuple<UserTrivia, SyntaxToken>> state, FSharpList<UserTrivia> r1, UserTrivia h1, Unit unitVar0)
        {
            // Consing prepends, so state holds pairs in reverse of the order in which they were
            // decided.
            return MergeTrivia(token1, token2, r1, tl2, FSharpList<Tuple<UserTrivia, SyntaxToken>>.Cons(new Tuple<UserTrivia, SyntaxToken>(h1, token1), state));
        }

        /// <summary>
        /// Mirror of AddLeftTrivia: gives the head of the second list to token2 and keeps the whole
        /// first list for the next comparison.
        /// </summary>
        internal static FSharpList<Tuple<UserTrivia, SyntaxToken>> AddRightTrivia(SyntaxToken token1, SyntaxToken token2, FSharpList<UserTrivia> tl1, FSharpList<Tuple<UserTrivia, SyntaxToken>> state, FSharpList<UserTrivia> r2, UserTrivia h2, Unit unitVar0)
        {
            return MergeTrivia(token1, token2, tl1, r2, FSharpList<Tuple<UserTrivia, SyntaxToken>>.Cons(new Tuple<UserTrivia, SyntaxToken>(h2, token2), state));
        }

        /// <summary>
        /// Builds the (trivia, owning token) pairs for the gap between token1 and token2, where tl1
        /// is user trivia for token1 and tl2 for token2. Pairs are prepended onto state, so the
        /// returned list is newest first. For example, tl1 = [Indent] and tl2 = [EndOfLine] go
        /// through AddRightTrivia: EndOfLine is paired with token2, then Indent is left alone and
        /// is paired with token1.
        /// </summary>
        internal static FSharpList<Tuple<UserTrivia, SyntaxToken>> MergeTrivia(SyntaxToken token1, SyntaxToken token2, FSharpList<UserTrivia> tl1, FSharpList<UserTrivia> tl2, FSharpList<Tuple<UserTrivia, SyntaxToken>> state)
        {
            while (true)
            {
                // An F# list is empty when TailOrNull is null, so this is the "both lists
                // exhausted" case.
                if ((tl1.TailOrNull == null) && (tl2.TailOrNull == null))
                {
                    return state;
                }
                // Once the other side is empty, a leftover ExistTrivia entry is dropped rather
                // than emitted.
                if ((tl1.TailOrNull != null) && (tl2.TailOrNull == null) && (tl1.HeadOrDefault.Tag == UserTrivia.Tags.ExistTrivia))
                {
                    tl1 = tl1.TailOrNull;
                    continue;
                }
                if ((tl1.TailOrNull == null) && (tl2.TailOrNull != null) && (tl2.HeadOrDefault.Tag == UserTrivia.Tags.ExistTrivia))
                {
                    tl2 = tl2.TailOrNull;
                    continue;
                }
                // From here at least one list is non-empty, and an ExistTrivia head on the lone
                // non-empty side has already been skipped.
                if (tl1.TailOrNull != null)
                {
                    if (tl2.TailOrNull != null)
                    {
                        FSharpList<UserTrivia> rest2 = tl2.TailOrNull;
                        FSharpList<UserTrivia> rest1 = tl1.TailOrNull;
                        UserTrivia head2 = tl2.HeadOrDefault;
                        UserTrivia head1 = tl1.HeadOrDefault;
                        // Conflict in which the first side wins: the second head is ExistTrivia,
                        // Whitespace loses to EndOfLine, or both heads are equal. Both tails go on
                        // without either head.
                        if ((head2.Tag == UserTrivia.Tags.ExistTrivia) || ((head2.Tag == UserTrivia.Tags.Whitespace) && (head1.Tag == UserTrivia.Tags.EndOfLine)) || head1.Equals(head2, LanguagePrimitives.GenericEqualityComparer))
                        {
                            return AppendTrailingUserTrivia(token1, token2, state, rest2, rest1, head1, null);
                        }
                        // The second side wins when Whitespace meets EndOfLine or the first head
                        // is ExistTrivia. It also wins when two Indents meet between `{` or `,`
                        // and a closing `}`, so the closing brace keeps its own indent.
                        if (((head1.Tag == UserTrivia.Tags.Whitespace) && (head2.Tag == UserTrivia.Tags.EndOfLine))
                            || (head1.Tag == UserTrivia.Tags.ExistTrivia)
                            || ((head1.Tag == UserTrivia.Tags.Indent) && (head2.Tag == UserTrivia.Tags.Indent) && (token2.Kind() == SyntaxKind.CloseBraceToken) && ((token1.Kind() == SyntaxKind.OpenBraceToken) || (token1.Kind() == SyntaxKind.CommaToken))))
                        {
                            return AppendLeadingUserTrivia(token1, token2, state, rest2, rest1, head2, null);
                        }
                        // An Indent facing an EndOfLine stays pending: the line break is emitted
                        // first, for token2.
                        if ((head1.Tag == UserTrivia.Tags.Indent) && (head2.Tag == UserTrivia.Tags.EndOfLine))
                        {
                            return AddRightTrivia(token1, token2, tl1, state, rest2, head2, null);
                        }
                        else
                        {
                            // Any other mismatch emits the first head for token1 and compares the
                            // second head again with the rest.
                            return AddLeftTrivia(token1, token2, tl2, state, rest1, head1, null);
                        }
                    }
                    else
                    {
                        // Only the first list has items left, so its non-ExistTrivia items all go
                        // to token1 in order.
                        state = FSharpList<Tuple<UserTrivia, SyntaxToken>>.Cons(new Tuple<UserTrivia, SyntaxToken>(tl1.HeadOrDefault, token1), state);
                        tl1 = tl1.TailOrNull;
                        continue;
                    }
                }
                // Reached only when tl1 is empty and tl2 is not, so the remaining items go to
                // token2.
                state = FSharpList<Tuple<UserTrivia, SyntaxToken>>.Cons(new Tuple<UserTrivia, SyntaxToken>(tl2.HeadOrDefault, token2), state);
                tl2 = tl2.TailOrNull;
            }
        }

        internal static FSharpList<SyntaxTrivia> CreateWhitespaceList(int count)
        {
            // The F# range 0..count includes both ends, so count + 1 integers are mapped. For
            // example, count = 2 gives 0, 1, 2, and a negative count gives an empty list.
            return ListModule.Map<int, SyntaxTrivia>(new RegionLineTriviaFactory(), SeqModule.ToList<int>(Operators.CreateSequence(global::Microsoft.FSharp.Core.Operators.OperatorIntrinsics.RangeInt32(0, 1, count))));
        }

        /// <summary>
        /// Wraps one trivia value in a function that takes a list of predicates over it and yields
        /// a single bool.
        /// </summary>
        internal static FSharpFunc<FSharpList<FSharpFunc<T, bool>>, bool> CreateTriviaMatcher2<T>(T trivia)
        {
            return new TriviaPredicateAny<T>(trivia);
        }

        internal static Tuple<DirectiveWalkerState, TCollected, TRemovedEols, Tuple<FSharpList<TItem>, FSharpOption<TOption>, FSharpList<TRest>>> CreateWalkerStart<TCollected, TRemovedEols, TItem, TOption, TRest>(TCollected collected, TRemovedEols removedEols)
        {
            // Start tuple for the directive walker: state Start, the given collected and
            // removedEols values, and an inner triple of empty list, None (null) and empty list.
            return new Tuple<DirectiveWalkerState, TCollected, TRemovedEols, Tuple<FSharpList<TItem>, FSharpOption<TOption>, FSharpList<TRest>>>(DirectiveWalkerState.Start, collected, removedEols, new Tuple<FSharpList<TItem>, FSharpOption<TOption>, FSharpList<TRest>>(FSharpList<TItem>.Empty, null, FSharpList<TRest>.Empty));
        }

        internal static FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<T>> CreateRegionMapper<T>(T regionCount, T endRegionCount)
        {
            return new RegionMarkerSelector<T>(regionCount, endRegionCount);
        }

        /// <summary>
        /// Chooses a separator count from the kinds of sep1, the earlier trivia, and sep2, the
        /// later one. The four patternInput values cover the region/endregion pairs in the order
        /// region-region, region-endregion, endregion-region, endregion-endregion. None means no
        /// count applies. Note that sep2Trivia comes before sep1Trivia in the parameter list.
        /// </summary>
        internal static FSharpOption<int> SelectSeparatorCount(int within, int around, int patternInput_0, int patternInput_1, int patternInput_2, int patternInput_3, SyntaxTrivia sep2Trivia, SyntaxTrivia sep1Trivia, Unit unitVar)
        {
            switch (sep1Trivia.Kind())
            {
                case SyntaxKind.RegionDirectiveTrivia:
                    switch (sep2Trivia.Kind())
                    {
                        case SyntaxKind.RegionDirectiveTrivia:
                            return FSharpOption<int>.Some(patternInput_0);
                        case SyntaxKind.EndRegionDirectiveTrivia:
                            return FSharpOption<int>.Some(patternInput_1);
                        default:
                            // After #region, a sep2 that is neither region nor endregion gets the
                            // within count only if the matcher accepts it against these two
                            // predicates.
                            FSharpList<FSharpFunc<SyntaxTrivia, bool>> regionMatchers = FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsCommentOrLineBreak(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsCarriageReturnPredicate(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Empty));
                            if (CreateTriviaMatcher2<SyntaxTrivia>(sep2Trivia).Invoke(regionMatchers))
                            {
                                return FSharpOption<int>.Some(within);
                            }
                            else
                            {
                                return null;
                            }
                    }

                case SyntaxKind.EndRegionDirectiveTrivia:
                    switch (sep2Trivia.Kind())
                    {
                        case SyntaxKind.RegionDirectiveTrivia:
                            return FSharpOption<int>.Some(patternInput_2);
                        case SyntaxKind.EndRegionDirectiveTrivia:
                            return FSharpOption<int>.Some(patternInput_3);
                        default:
                            // After #endregion, the around count is used only when sep2 passes
                            // this different pair of predicates.
                            FSharpList<FSharpFunc<SyntaxTrivia, bool>> endRegionMatchers = FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsCommentOrLineBreakCheck(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsDirectiveEndPredicate(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Empty));
                            if (CreateTriviaMatcher2<SyntaxTrivia>(sep2Trivia).Invoke(endRegionMatchers))
                            {
                                return FSharpOption<int>.Some(around);
                            }
                            else
                            {
                                return null;
                            }
                    }

                // A comment or any directive other than region/endregion before a region marker:
                // around for an opening #region, within for a closing #endregion.
                case SyntaxKind.SingleLineCommentTrivia:
                case SyntaxKind.MultiLineCommentTrivia:
                case SyntaxKind.SingleLineDocumentationCommentTrivia:
                case SyntaxKind.MultiLineDocumentationCommentTrivia:
                case SyntaxKind.IfDirectiveTrivia:
                case SyntaxKind.ElifDirectiveTrivia:
                case SyntaxKind.ElseDirectiveTrivia:
                case SyntaxKind.EndIfDirectiveTrivia:
                case SyntaxKind.ErrorDirectiveTrivia:
                case SyntaxKind.WarningDirectiveTrivia:
                case SyntaxKind.LineDirectiveTrivia:
                case SyntaxKind.PragmaWarningDirectiveTrivia:
                case SyntaxKind.PragmaChecksumDirectiveTrivia:
                    switch (sep2Trivia.Kind())
                    {
                        case SyntaxKind.RegionDirectiveTrivia:
                            return FSharpOption<int>.Some(around);
                        case SyntaxKind.EndRegionDirectiveTrivia:
                            return FSharpOption<int>.Some(within);
                        default:
                            return null;
                    }

                default:
                    return null;
            }
        }

        /// <summary>
        /// F# None is null here, so a count is produced only when both separators are present, and
        /// the Some values are unwrapped and passed on.
        /// </summary>
        internal static FSharpOption<int> SelectSeparatorCountOption(int within, int around, int patternInput_0, int patternInput_1, int patternInput_2, int patternInput_3, FSharpOption<SyntaxTrivia> sep1, FSharpOption<SyntaxTrivia> sep2)
        {
            if ((sep1 != null))
            {
                if ((sep2 != null))
                {
                    SyntaxTrivia sep2Trivia = sep2.Value;
                    SyntaxTrivia sep1Trivia = sep1.Value;
                    return SelectSeparatorCount(within, around, patternInput_0, patternInput_1, patternInput_2, patternInput_3, sep2Trivia, sep1Trivia, null);
                }
            }
            return null;
        }

        /// <summary>
        /// The filter runs once, at call time: items of exist that NotInListPredicate rejects
        /// against merged are dropped. The returned function captures only the survivors.
        /// </summary>
        internal static FSharpFunc<FSharpList<T>, FSharpList<T>> ExcludeMerged<T>(FSharpList<T> exist, FSharpList<T> merged)
        {
            FSharpList<T> remaining = ListModule.Filter<T>(new NotInListPredicate<T>(merged), exist);
            return new AppendToList<T>(remaining);
        }

        /// <summary>
        /// Moves the grouping state from currentState to newState and folds the trivia run into
        /// result with a folder chosen by the pair. Four transitions fold: StartEnd to Middle,
        /// StartEnd to End, Middle to Middle, and Middle to End. Any other pair, such as a
        /// currentState of TriviaEnd, returns newState with result unchanged, so that run of trivia
        /// is not added.
        /// </summary>
        internal static Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> TransitionTriviaState3<T>(SyntaxUtils.TriviaKind currentState, SyntaxUtils.TriviaKind newState, FSharpList<T> trivia, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> result)
        {
            switch (currentState.Tag)
            {
                case SyntaxUtils.TriviaKind.Tags.TriviaStartEnd:
                    if ((newState.Tag == SyntaxUtils.TriviaKind.Tags.TriviaMiddle))
                    {
                        // ListModule.Fold walks the list from its head. Callers build the run by
                        // consing, so the most recently seen trivia is folded first.
                        return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new MiddleTriviaFolder2<T>(), result, trivia));
                    }
                    else if ((newState.Tag == SyntaxUtils.TriviaKind.Tags.TriviaEnd))
                    {
                        return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new EndTriviaFolder2<T>(), result, trivia));
                    }
                    break;

                case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                    if ((newState.Tag == SyntaxUtils.TriviaKind.Tags.TriviaMiddle))
                    {
                        return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new MiddleStateFolder<T>(), result, trivia));
                    }
                    else if ((newState.Tag == SyntaxUtils.TriviaKind.Tags.TriviaEnd))
                    {
                        return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new EndStateFolder<T>(), result, trivia));
                    }
                    break;
            }
            // Reached by the break statements and by every currentState tag not handled above.
            return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(newState, result);
        }

        /// <summary>
        /// Walks exists and collects non-separator trivia into stateList until a comment or
        /// directive arrives. That separator closes the run, which is folded as TriviaMiddle. For
        /// example, [ws, comment, eol] from StartEnd folds [comment, ws] as Middle and then [eol]
        /// as End. stateList holds the run newest first.
        /// </summary>
        internal static FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> GroupTriviaByState(FSharpList<SyntaxTrivia> exists, SyntaxUtils.TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> result)
        {
            while (true)
            {
                if ((exists.TailOrNull == null))
                {
                    // At the end of input the pending run, which may be empty, is folded as
                    // TriviaEnd, and only the accumulated list is returned.
                    return TransitionTriviaState3<SyntaxTrivia>(currentState, SyntaxUtils.TriviaKind.TriviaEnd, stateList, result).Item2;
                }
                SyntaxTrivia trivia = exists.HeadOrDefault;
                bool isSeparator;
                // Same set of kinds that SelectSeparatorCount handles, plus #region and
                // #endregion, which count as separators here.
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
                        isSeparator = true;
                        break;
                    default:
                        isSeparator = false;
                        break;
                }
                if (isSeparator)
                {
                    // The separator is included in the run it closes, so it is folded together
                    // with the trivia before it.
                    Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>> transition = TransitionTriviaState3<SyntaxTrivia>(currentState, SyntaxUtils.TriviaKind.TriviaMiddle, FSharpList<SyntaxTrivia>.Cons(trivia, stateList), result);
                    exists = exists.TailOrNull;
                    // Starts a fresh run after the separator, carrying on from the state the
                    // transition produced.
                    stateList = FSharpList<SyntaxTrivia>.Empty;
                    currentState = transition.Item1;
                    result = transition.Item2;
                }
                else
                {
                    // Non-separator trivia such as whitespace or line breaks only accumulate; they
                    // are classified when the next separator or the end of input closes the run.
                    stateList = FSharpList<SyntaxTrivia>.Cons(trivia, stateList);
                    exists = exists.TailOrNull;
                }
            }
        }
    }
}
