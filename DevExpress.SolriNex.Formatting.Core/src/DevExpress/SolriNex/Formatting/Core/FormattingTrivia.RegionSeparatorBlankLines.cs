/*
 * Implements, as F# function objects, the pieces a trivia formatter uses to pick blank-line counts
 * next to #region and #endregion and to tag runs of trivia by position. BlankLineBoundsFunc takes
 * two optional trivia. Only when both are present does it build a TriviaOffsetResolver, which maps
 * the pair of trivia kinds to one of its captured counts or to None. Single-trivia predicates
 * classify comments, directives, disabled text and documentation comments, and IsTriviaOfInterest
 * passes two of them to a captured isTrivia function. TriviaStateTransition4 uses the current and
 * next TriviaKind to decide how a pending group of trivia is tagged and prepended to an
 * accumulated list.
 */
using CSharpExtensions = Microsoft.CodeAnalysis.CSharp.CSharpExtensions;
using System;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        internal sealed partial class TriviaOffsetResolver : FSharpFunc<Unit, FSharpOption<int>>
        {
            /// <summary>
            /// Branches on sep1Trivia's kind, then on sep2Trivia's kind, and returns None (null)
            /// for any pair not listed. A comment or non-region directive followed by #region gives
            /// around, and followed by #endregion gives within. #region followed by #region or
            /// #endregion gives PatternIndex0 or PatternIndex1. #endregion followed by #region or
            /// #endregion gives PatternIndex2 or PatternIndex3.
            /// </summary>
            public override FSharpOption<int> Invoke(Unit unitVar)
            {
                switch (CSharpExtensions.Kind(sep1Trivia))
                {
                    // All four comment kinds and the directives other than #region/#endregion
                    // share one rule. #define, #undef and other directive kinds missing from this
                    // list fall to the outer default and yield None.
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
                        switch (CSharpExtensions.Kind(sep2Trivia))
                        {
                            case SyntaxKind.RegionDirectiveTrivia:
                                return FSharpOption<int>.Some(around);
                            case SyntaxKind.EndRegionDirectiveTrivia:
                                return FSharpOption<int>.Some(within);
                            default:
                                // After a comment or plain directive, any sep2Trivia other than
                                // #region/#endregion, such as whitespace or another comment,
                                // yields None.
                                return null;
                        }
                    case SyntaxKind.RegionDirectiveTrivia:
                        switch (CSharpExtensions.Kind(sep2Trivia))
                        {
                            case SyntaxKind.RegionDirectiveTrivia:
                                return FSharpOption<int>.Some(PatternIndex0);
                            case SyntaxKind.EndRegionDirectiveTrivia:
                                return FSharpOption<int>.Some(PatternIndex1);
                            default:
                                // After #region, a sep2Trivia that is neither #region nor
                                // #endregion is tested by isTrivia against this two-element
                                // predicate list, which is rebuilt on every call. A match yields
                                // within, otherwise None.
                                FSharpList<FSharpFunc<SyntaxTrivia, bool>> regionPredicates = FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsPreprocessorTrivia(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsCommentOrWhitespaceTrivia(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Empty));
                                // The type function is specialized to SyntaxTrivia and cast to its
                                // curried shape: it takes the trivia first, then the predicate
                                // list, and gives a bool.
                                FSharpFunc<SyntaxTrivia, FSharpFunc<FSharpList<FSharpFunc<SyntaxTrivia, bool>>, bool>> regionMatches = (FSharpFunc<SyntaxTrivia, FSharpFunc<FSharpList<FSharpFunc<SyntaxTrivia, bool>>, bool>>)isTrivia.Specialize<SyntaxTrivia>();
                                if (regionMatches.Invoke(sep2Trivia).Invoke(regionPredicates))
                                {
                                    return FSharpOption<int>.Some(within);
                                }
                                return null;
                        }
                    case SyntaxKind.EndRegionDirectiveTrivia:
                        switch (CSharpExtensions.Kind(sep2Trivia))
                        {
                            case SyntaxKind.RegionDirectiveTrivia:
                                return FSharpOption<int>.Some(PatternIndex2);
                            case SyntaxKind.EndRegionDirectiveTrivia:
                                return FSharpOption<int>.Some(PatternIndex3);
                            default:
                                // Mirrors the #region branch but uses the Alt predicates, and a
                                // match after #endregion yields around instead of within.
                                FSharpList<FSharpFunc<SyntaxTrivia, bool>> endRegionPredicates = FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsPreprocessorTriviaAlt(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsCommentOrWhitespaceTriviaAlt(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Empty));
                                FSharpFunc<SyntaxTrivia, FSharpFunc<FSharpList<FSharpFunc<SyntaxTrivia, bool>>, bool>> endRegionMatches = (FSharpFunc<SyntaxTrivia, FSharpFunc<FSharpList<FSharpFunc<SyntaxTrivia, bool>>, bool>>)isTrivia.Specialize<SyntaxTrivia>();
                                if (endRegionMatches.Invoke(sep2Trivia).Invoke(endRegionPredicates))
                                {
                                    return FSharpOption<int>.Some(around);
                                }
                                return null;
                        }
                    default:
                        // Whitespace, end-of-line, disabled text and any other non-listed kind in
                        // the first position always produce None.
                        return null;
                }
            }
        }

        [Serializable]
        internal sealed class BlankLineBoundsFunc : OptimizedClosures.FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpOption<int>>
        {
            /// <summary>
            /// Counts handed to TriviaOffsetResolver. within is returned for a comment or directive
            /// before #endregion and after #region. around is returned for a comment or directive
            /// before #region and after #endregion.
            /// </summary>
            public int within;
            public int around;
            public FSharpTypeFunc isTrivia;
            /// <summary>
            /// Returned as-is for the four #region/#endregion pairs, in the order region-region,
            /// region-endregion, endregion-region, endregion-endregion.
            /// </summary>
            public int PatternIndex0;
            public int PatternIndex1;
            public int PatternIndex2;
            public int PatternIndex3;

            internal BlankLineBoundsFunc(int within, int around, FSharpTypeFunc isTrivia, int patternIndex0, int patternIndex1, int patternIndex2, int patternIndex3)
            {
                this.within = within;
                this.around = around;
                this.isTrivia = isTrivia;
                this.PatternIndex0 = patternIndex0;
                this.PatternIndex1 = patternIndex1;
                this.PatternIndex2 = patternIndex2;
                this.PatternIndex3 = patternIndex3;
            }

            /// <summary>
            /// Both options must be Some. A null (None) on either side short-circuits to None
            /// without building a resolver.
            /// </summary>
            public override FSharpOption<int> Invoke(FSharpOption<SyntaxTrivia> sep1, FSharpOption<SyntaxTrivia> sep2)
            {
                if (sep1 != null && sep2 != null)
                {
                    // The resolver receives the captured counts and isTrivia plus both unwrapped
                    // trivia, with sep2.Value passed ahead of sep1.Value.
                    FSharpFunc<Unit, FSharpOption<int>> resolver = new TriviaOffsetResolver(within, around, isTrivia, PatternIndex0, PatternIndex1, PatternIndex2, PatternIndex3, sep2.Value, sep1.Value);
                    // F# represents the unit argument as null here, and the resolver ignores it.
                    return resolver.Invoke(null);
                }
                return null;
            }
        }

        /// <summary>
        /// Curried list append. Invoke returns Prefix followed by list2, so a Prefix of [a; b]
        /// applied to [c] gives [a; b; c]. Prefix is fixed at construction and reused on every
        /// call.
        /// </summary>
        [Serializable]
        internal sealed class ListAppender<T> : FSharpFunc<FSharpList<T>, FSharpList<T>>
        {
            public FSharpList<T> Prefix;

            internal ListAppender(FSharpList<T> prefix)
            {
                this.Prefix = prefix;
            }

            public override FSharpList<T> Invoke(FSharpList<T> list2)
            {
                return ListModule.Append(Prefix, list2);
            }
        }

        /// <summary>
        /// Generic type function. Each Specialize&lt;T&gt; call builds a new
        /// FilterNotContainsFunction&lt;T&gt; holding this factory.
        /// </summary>
        [Serializable]
        internal sealed class AllTypeFunc : FSharpTypeFunc
        {
            internal AllTypeFunc()
            {
            }

            public override object Specialize<T>()
            {
                return new FilterNotContainsFunction<T>(this);
            }
        }

        /// <summary>
        /// Two-argument closure that runs filterNotContains on exist and merged and returns a
        /// ListAppender over that result. The full call shape is therefore exist, then merged, then
        /// a tail list, and it gives the filtered list with the tail appended.
        /// </summary>
        [Serializable]
        internal sealed class FilterNotContainsFunction<T> : OptimizedClosures.FSharpFunc<FSharpList<T>, FSharpList<T>, FSharpFunc<FSharpList<T>, FSharpList<T>>>
        {
            public AllTypeFunc FilterFactory;

            internal FilterNotContainsFunction(AllTypeFunc filterFactory)
            {
                FilterFactory = filterFactory;
            }

            public override FSharpFunc<FSharpList<T>, FSharpList<T>> Invoke(FSharpList<T> exist, FSharpList<T> merged)
            {
                FSharpList<T> remaining = FormattingTrivia.filterNotContains(exist, merged);
                return new ListAppender<T>(remaining);
            }
        }

        /// <summary>
        /// True only for the four comment kinds: single-line, multi-line and both documentation
        /// forms. Whitespace, end-of-line and every directive give false.
        /// </summary>
        [Serializable]
        internal sealed class IsSeparatorTrivia : FSharpFunc<SyntaxTrivia, bool>
        {
            internal IsSeparatorTrivia()
            {
            }

            public override bool Invoke(SyntaxTrivia t)
            {
                SyntaxKind kind = CSharpExtensions.Kind(t);
                return kind == SyntaxKind.SingleLineCommentTrivia
                    || kind == SyntaxKind.MultiLineCommentTrivia
                    || kind == SyntaxKind.SingleLineDocumentationCommentTrivia
                    || kind == SyntaxKind.MultiLineDocumentationCommentTrivia;
            }
        }

        /// <summary>
        /// True for the eleven listed directive kinds, #region and #endregion included. #define,
        /// #undef and any directive kind outside this list return false.
        /// </summary>
        [Serializable]
        internal sealed class IsLineTrivia : FSharpFunc<SyntaxTrivia, bool>
        {
            internal IsLineTrivia()
            {
            }

            public override bool Invoke(SyntaxTrivia trivia)
            {
                switch (CSharpExtensions.Kind(trivia))
                {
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

        /// <summary>
        /// Matches only DisabledTextTrivia, the text Roslyn keeps for an inactive conditional
        /// block. EndOfLineTrivia itself returns false.
        /// </summary>
        [Serializable]
        internal sealed class IsEndOfLineTrivia3 : FSharpFunc<SyntaxTrivia, bool>
        {
            internal IsEndOfLineTrivia3()
            {
            }

            public override bool Invoke(SyntaxTrivia t)
            {
                return CSharpExtensions.Kind(t) == SyntaxKind.DisabledTextTrivia;
            }
        }

        /// <summary>
        /// Accepts exactly the same eleven directive kinds as IsLineTrivia. Whitespace and
        /// end-of-line trivia return false.
        /// </summary>
        [Serializable]
        internal sealed class IsSpaceLikeTrivia : FSharpFunc<SyntaxTrivia, bool>
        {
            internal IsSpaceLikeTrivia()
            {
            }

            public override bool Invoke(SyntaxTrivia trivia)
            {
                switch (CSharpExtensions.Kind(trivia))
                {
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

        /// <summary>
        /// True only for single-line (///) documentation comments. Multi-line documentation
        /// comments and EndOfLineTrivia give false.
        /// </summary>
        [Serializable]
        internal sealed class IsNewLineTrivia2 : FSharpFunc<SyntaxTrivia, bool>
        {
            internal IsNewLineTrivia2()
            {
            }

            public override bool Invoke(SyntaxTrivia t)
            {
                return CSharpExtensions.Kind(t) == SyntaxKind.SingleLineDocumentationCommentTrivia;
            }
        }

        /// <summary>
        /// Tests one trivia through the captured isTrivia function against a fixed pair of
        /// predicates.
        /// </summary>
        [Serializable]
        internal sealed class IsTriviaOfInterest : FSharpFunc<SyntaxTrivia, bool>
        {
            public FSharpTypeFunc isTrivia;

            internal IsTriviaOfInterest(FSharpTypeFunc isTrivia)
            {
                this.isTrivia = isTrivia;
            }

            public override bool Invoke(SyntaxTrivia t)
            {
                // The predicate list is rebuilt on each call and holds the eleven-directive test
                // and the single-line documentation comment test.
                FSharpList<FSharpFunc<SyntaxTrivia, bool>> predicates = FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsSpaceLikeTrivia(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsNewLineTrivia2(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Empty));
                FSharpFunc<SyntaxTrivia, FSharpFunc<FSharpList<FSharpFunc<SyntaxTrivia, bool>>, bool>> matches = (FSharpFunc<SyntaxTrivia, FSharpFunc<FSharpList<FSharpFunc<SyntaxTrivia, bool>>, bool>>)isTrivia.Specialize<SyntaxTrivia>();
                return matches.Invoke(t).Invoke(predicates);
            }
        }

        /// <summary>
        /// Fold step that prepends (t, TriviaStart) to the accumulator. Fold walks left to right
        /// and each step conses, so the tagged items end up in reverse input order. For example,
        /// folding [a; b] onto [] yields [(b, TriviaStart); (a, TriviaStart)].
        /// </summary>
        [Serializable]
        internal sealed class StartTagger<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            internal StartTagger()
            {
            }

            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStart), state);
            }
        }

        /// <summary>
        /// Same fold step as StartTagger, but each item is tagged TriviaStartEnd.
        /// </summary>
        [Serializable]
        internal sealed class StartEndTagger<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            internal StartEndTagger()
            {
            }

            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStartEnd), state);
            }
        }

        /// <summary>
        /// Same fold step as StartTagger, but each item is tagged TriviaMiddle.
        /// </summary>
        [Serializable]
        internal sealed class MiddleTagger<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            internal MiddleTagger()
            {
            }

            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaMiddle), state);
            }
        }

        /// <summary>
        /// Same fold step as StartTagger, but each item is tagged TriviaEnd.
        /// </summary>
        [Serializable]
        internal sealed class EndTagger<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            internal EndTagger()
            {
            }

            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaEnd), state);
            }
        }

        /// <summary>
        /// Generic type function. Each Specialize&lt;T&gt; call returns a new
        /// TriviaStateTransition4&lt;T&gt;.
        /// </summary>
        [Serializable]
        internal sealed class TriviaStateTransitionFactory : FSharpTypeFunc
        {
            internal TriviaStateTransitionFactory()
            {
            }

            public override object Specialize<T>()
            {
                return new TriviaStateTransition4<T>(this);
            }
        }

        [Serializable]
        internal sealed class TriviaStateTransition4<T> : OptimizedClosures.FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind, FSharpList<T>, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>>
        {
            public TriviaStateTransitionFactory TransitionFactory;

            internal TriviaStateTransition4(TriviaStateTransitionFactory transitionFactory)
            {
                TransitionFactory = transitionFactory;
            }

            /// <summary>
            /// Takes the current state, the next state, the pending trivia group and the tagged
            /// accumulator, and returns the next state paired with the new accumulator. Only four
            /// pairs tag the group: StartEnd to Middle tags it TriviaStart, StartEnd to End tags
            /// TriviaStartEnd, Middle to Middle tags TriviaMiddle, and Middle to End tags
            /// TriviaEnd.
            /// </summary>
            public override Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> Invoke(SyntaxUtils.TriviaKind currentState, SyntaxUtils.TriviaKind newState, FSharpList<T> trivia, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> result)
            {
                if (currentState.IsTriviaStartEnd)
                {
                    if (newState.IsTriviaMiddle)
                    {
                        // For example, state StartEnd, next Middle, trivia [x; y] and result r
                        // give (TriviaMiddle, (y, TriviaStart) :: (x, TriviaStart) :: r).
                        return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new StartTagger<T>(), result, trivia));
                    }
                    if (newState.IsTriviaEnd)
                    {
                        // A group that goes straight from StartEnd to End is tagged TriviaStartEnd
                        // as a whole.
                        return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new StartEndTagger<T>(), result, trivia));
                    }
                }
                else if (currentState.IsTriviaMiddle)
                {
                    if (newState.IsTriviaMiddle)
                    {
                        return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new MiddleTagger<T>(), result, trivia));
                    }
                    if (newState.IsTriviaEnd)
                    {
                        // Middle to End closes the run, so the group is tagged TriviaEnd.
                        return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new EndTagger<T>(), result, trivia));
                    }
                }
                // Any other pair, including a current state of TriviaStart or TriviaEnd, moves to
                // newState but drops the pending trivia and returns result unchanged.
                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(newState, result);
            }
        }

        [Serializable]
        internal sealed partial class TriviaKindChanger : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>
        {
            /// <summary>
            /// Captured type function, set once by the constructor. The closure takes a trivia
            /// list, a TriviaKind, a second trivia list and the tagged accumulator, and returns a
            /// new tagged list.
            /// </summary>
            public FSharpTypeFunc changeTriviaKindState;

            internal TriviaKindChanger(FSharpTypeFunc changeTriviaKindState)
            {
                this.changeTriviaKindState = changeTriviaKindState;
            }
        }
    }
}
