/*
 * Small function objects used inside TriviaFormatter. Some are predicates that sort a SyntaxTrivia
 * into comment, directive, disabled-text or single-line doc-comment kinds. Others adapt F# options
 * and lists, or are fold steps that pair each element with a SyntaxUtils.TriviaKind tag. The fold
 * steps add to the front of an F# list, so the list they build runs in reverse of the input order.
 * The two selector classes record each (trivia, kind) pair in a shared Dictionary as they pass the
 * trivia through, so a caller can look up a kept trivia's tag later.
 */
using System;
using System.Collections.Generic;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TriviaFormatting
{
    internal static partial class TriviaFormatter
    {
        internal sealed partial class KeepMatchingTrivia : FSharpFunc<SyntaxTrivia, FSharpList<SyntaxTrivia>>
        {
            /// <summary>
            /// Returns a one-element list holding the trivia when the matcher built from it accepts
            /// the three predicates below, and the empty list otherwise, so it can act as a
            /// keep-or-drop step when collecting over trivia.
            /// </summary>
            public override FSharpList<SyntaxTrivia> Invoke(SyntaxTrivia trivia)
            {
                // Cons builds the list from the head, so the predicates appear in the order
                // IsCommentOrDirectiveTrivia, IsRegionOrPragmaTrivia, IsSpecificTriviaKind, ending
                // with Empty; a fresh list is built on every call.
                var predicates = FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(
                    new IsCommentOrDirectiveTrivia(),
                    FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(
                        new IsRegionOrPragmaTrivia(),
                        FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(
                            new IsSpecificTriviaKind(),
                            FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Empty)));
                // CreateTriviaMatcher2 decides how the three predicates combine; this method only
                // turns its bool into a list.
                if (CreateTriviaMatcher2<SyntaxTrivia>(trivia).Invoke(predicates))
                {
                    return FSharpList<SyntaxTrivia>.Cons(trivia, FSharpList<SyntaxTrivia>.Empty);
                }
                return FSharpList<SyntaxTrivia>.Empty;
            }
        }

        /// <summary>
        /// Wraps F# defaultArg: a Some list comes back as its contents, and None (a null
        /// FSharpOption) comes back as the captured defaultValue.
        /// </summary>
        [Serializable]
        internal sealed class DefaultTriviaList : FSharpFunc<FSharpOption<FSharpList<SyntaxTrivia>>, FSharpList<SyntaxTrivia>>
        {
            /// <summary>
            /// Returned whenever the argument is None; set once by the constructor.
            /// </summary>
            public FSharpList<SyntaxTrivia> defaultValue;

            internal DefaultTriviaList(FSharpList<SyntaxTrivia> defaultValue)
            {
                this.defaultValue = defaultValue;
            }

            public override FSharpList<SyntaxTrivia> Invoke(FSharpOption<FSharpList<SyntaxTrivia>> arg)
            {
                return Operators.DefaultArg(arg, defaultValue);
            }
        }

        /// <summary>
        /// Applies getSeparatorTrivia inside the option, then turns the resulting option into a
        /// list with OptionMapper. For example, with a DefaultTriviaList as OptionMapper, None
        /// gives that default list and Some t gives getSeparatorTrivia t.
        /// </summary>
        [Serializable]
        internal sealed class OptionalTriviaMapper : FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>
        {
            public FSharpFunc<SyntaxTrivia, FSharpList<SyntaxTrivia>> getSeparatorTrivia;
            public FSharpFunc<FSharpOption<FSharpList<SyntaxTrivia>>, FSharpList<SyntaxTrivia>> OptionMapper;

            internal OptionalTriviaMapper(FSharpFunc<SyntaxTrivia, FSharpList<SyntaxTrivia>> getSeparatorTrivia, FSharpFunc<FSharpOption<FSharpList<SyntaxTrivia>>, FSharpList<SyntaxTrivia>> optionMapper)
            {
                this.getSeparatorTrivia = getSeparatorTrivia;
                this.OptionMapper = optionMapper;
            }

            public override FSharpList<SyntaxTrivia> Invoke(FSharpOption<SyntaxTrivia> x)
            {
                // OptionModule.Map leaves None as None, so getSeparatorTrivia runs only when x
                // holds a trivia, while OptionMapper is called in both cases.
                return OptionMapper.Invoke(OptionModule.Map(getSeparatorTrivia, x));
            }
        }

        /// <summary>
        /// Maps a directive option to a value chosen by the caller: #region gives Some regionCount,
        /// #endregion gives Some endRegionCount, and any other kind or None gives None. For
        /// example, built with (1, -1), a #region gives Some 1, an #endregion gives Some -1 and an
        /// #if gives None.
        /// </summary>
        [Serializable]
        internal sealed class RegionMarkerSelector<T> : FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<T>>
        {
            public T regionCount;
            public T endRegionCount;

            internal RegionMarkerSelector(T regionCount, T endRegionCount)
            {
                this.regionCount = regionCount;
                this.endRegionCount = endRegionCount;
            }

            public override FSharpOption<T> Invoke(FSharpOption<SyntaxTrivia> dir)
            {
                // A null FSharpOption is F#'s None, so this null check is the None test, and
                // dir.Value is read only after it passes.
                if (dir != null)
                {
                    switch (dir.Value.Kind())
                    {
                        case SyntaxKind.RegionDirectiveTrivia:
                            return FSharpOption<T>.Some(regionCount);
                        case SyntaxKind.EndRegionDirectiveTrivia:
                            return FSharpOption<T>.Some(endRegionCount);
                        default:
                            return null;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// True only for the four comment kinds accepted by IsAnyComment.
        /// </summary>
        [Serializable]
        internal sealed class IsCommentOrLineBreak : FSharpFunc<SyntaxTrivia, bool>
        {
            public override bool Invoke(SyntaxTrivia t)
            {
                return IsAnyComment(t);
            }
        }

        /// <summary>
        /// True for the eleven directive kinds accepted by IsDirective; the trivia's text is not
        /// inspected.
        /// </summary>
        [Serializable]
        internal sealed class IsCarriageReturnPredicate : FSharpFunc<SyntaxTrivia, bool>
        {
            public override bool Invoke(SyntaxTrivia trivia)
            {
                return IsDirective(trivia);
            }
        }

        /// <summary>
        /// Same test as IsCommentOrLineBreak: true only for the comment kinds in IsAnyComment.
        /// </summary>
        [Serializable]
        internal sealed class IsCommentOrLineBreakCheck : FSharpFunc<SyntaxTrivia, bool>
        {
            public override bool Invoke(SyntaxTrivia t)
            {
                return IsAnyComment(t);
            }
        }

        /// <summary>
        /// Same test as IsCarriageReturnPredicate: true only for the directive kinds in
        /// IsDirective.
        /// </summary>
        [Serializable]
        internal sealed class IsDirectiveEndPredicate : FSharpFunc<SyntaxTrivia, bool>
        {
            public override bool Invoke(SyntaxTrivia trivia)
            {
                return IsDirective(trivia);
            }
        }

        /// <summary>
        /// Predicate whose result is FormattingTrivia.notContains applied to the captured list
        /// merged and the tested value; merged is fixed at construction.
        /// </summary>
        [Serializable]
        internal sealed class NotInListPredicate<T> : FSharpFunc<T, bool>
        {
            public FSharpList<T> merged;

            internal NotInListPredicate(FSharpList<T> merged)
            {
                this.merged = merged;
            }

            public override bool Invoke(T trivia)
            {
                return DevExpress.SolriNex.Formatting.Core.FormattingTrivia.notContains<T>(merged, trivia);
            }
        }

        /// <summary>
        /// Append with the first list already supplied: the captured list x goes in front of the
        /// argument, so for x = [a; b] and list2 = [c] the result is [a; b; c].
        /// </summary>
        [Serializable]
        internal sealed class AppendToList<T> : FSharpFunc<FSharpList<T>, FSharpList<T>>
        {
            public FSharpList<T> x;

            internal AppendToList(FSharpList<T> x)
            {
                this.x = x;
            }

            public override FSharpList<T> Invoke(FSharpList<T> list2)
            {
                return Operators.op_Append(x, list2);
            }
        }

        /// <summary>
        /// Another predicate that delegates to IsAnyComment, with the same four comment kinds.
        /// </summary>
        [Serializable]
        internal sealed class IsCommentOrLineBreakTest : FSharpFunc<SyntaxTrivia, bool>
        {
            public override bool Invoke(SyntaxTrivia t)
            {
                return IsAnyComment(t);
            }
        }

        /// <summary>
        /// Another predicate that delegates to IsDirective, with the same eleven directive kinds.
        /// </summary>
        [Serializable]
        internal sealed class IsDirectiveTriviaTest : FSharpFunc<SyntaxTrivia, bool>
        {
            public override bool Invoke(SyntaxTrivia trivia)
            {
                return IsDirective(trivia);
            }
        }

        /// <summary>
        /// True only for DisabledTextTrivia, the trivia Roslyn uses for source text inside an
        /// inactive conditional-compilation branch.
        /// </summary>
        [Serializable]
        internal sealed class IsSpecificTrivia : FSharpFunc<SyntaxTrivia, bool>
        {
            public override bool Invoke(SyntaxTrivia t)
            {
                return t.Kind() == SyntaxKind.DisabledTextTrivia;
            }
        }

        /// <summary>
        /// Delegates to IsDirective; used below as the first predicate of
        /// IsDirectiveOrSeparatorTrivia.
        /// </summary>
        [Serializable]
        internal sealed class IsDirectiveTriviaOnly : FSharpFunc<SyntaxTrivia, bool>
        {
            public override bool Invoke(SyntaxTrivia trivia)
            {
                return IsDirective(trivia);
            }
        }

        [Serializable]
        internal sealed class IsSeparatorTrivia : FSharpFunc<SyntaxTrivia, bool>
        {
            public override bool Invoke(SyntaxTrivia t)
            {
                return t.Kind() == SyntaxKind.SingleLineDocumentationCommentTrivia;
            }
        }

        /// <summary>
        /// Runs the shared matcher over two predicates, IsDirectiveTriviaOnly then
        /// IsSeparatorTrivia; the combined verdict is whatever CreateTriviaMatcher2 produces for
        /// that list, rebuilt on each call.
        /// </summary>
        [Serializable]
        internal sealed class IsDirectiveOrSeparatorTrivia : FSharpFunc<SyntaxTrivia, bool>
        {
            public override bool Invoke(SyntaxTrivia t)
            {
                var predicates = FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(
                    new IsDirectiveTriviaOnly(),
                    FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(
                        new IsSeparatorTrivia(),
                        FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Empty));
                return CreateTriviaMatcher2<SyntaxTrivia>(t).Invoke(predicates);
            }
        }

        /// <summary>
        /// Fold step that tags the element with TriviaStart and pushes it onto the head of the
        /// running list. Because each step prepends, folding [a; b] from an empty state gives [(b,
        /// TriviaStart); (a, TriviaStart)], which is the reverse of source order.
        /// </summary>
        [Serializable]
        internal sealed class MiddleTriviaFolder2<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStart), state);
            }
        }

        /// <summary>
        /// Same prepending fold step as MiddleTriviaFolder2, but the tag is TriviaStartEnd.
        /// </summary>
        [Serializable]
        internal sealed class EndTriviaFolder2<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStartEnd), state);
            }
        }

        /// <summary>
        /// Same prepending fold step, tagging with TriviaMiddle.
        /// </summary>
        [Serializable]
        internal sealed class MiddleStateFolder<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaMiddle), state);
            }
        }

        /// <summary>
        /// Same prepending fold step, tagging with TriviaEnd.
        /// </summary>
        [Serializable]
        internal sealed class EndStateFolder<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaEnd), state);
            }
        }

        /// <summary>
        /// Mapping that records each (trivia, kind) pair in the shared map and returns the trivia
        /// unchanged. Mapping over a tagged list therefore yields plain trivia while the tags stay
        /// available by lookup.
        /// </summary>
        [Serializable]
        internal sealed class KindedTriviaSelector : FSharpFunc<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>
        {
            /// <summary>
            /// Supplied by the caller and changed on every Invoke, so its contents depend on how
            /// many pairs have been mapped so far.
            /// </summary>
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map;

            internal KindedTriviaSelector(Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map)
            {
                this.map = map;
            }

            public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind> tupledArg)
            {
                SyntaxTrivia trivia = tupledArg.Item1;
                SyntaxUtils.TriviaKind kind = tupledArg.Item2;
                // Dictionary.Add throws ArgumentException if an equal SyntaxTrivia key is already
                // present, so each trivia can be recorded only once per map.
                map.Add(trivia, kind);
                return trivia;
            }
        }

        /// <summary>
        /// Prepending fold step tagging with TriviaStart, with the same reversed-order result as
        /// MiddleTriviaFolder2.
        /// </summary>
        [Serializable]
        internal sealed class MiddleCollector<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStart), state);
            }
        }

        /// <summary>
        /// Prepending fold step tagging with TriviaStartEnd.
        /// </summary>
        [Serializable]
        internal sealed class EndCollector<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStartEnd), state);
            }
        }

        /// <summary>
        /// Prepending fold step tagging with TriviaMiddle.
        /// </summary>
        [Serializable]
        internal sealed class MiddleAppender<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaMiddle), state);
            }
        }

        /// <summary>
        /// Prepending fold step tagging with TriviaEnd.
        /// </summary>
        [Serializable]
        internal sealed class EndAppender<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
        {
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaEnd), state);
            }
        }

        /// <summary>
        /// Same record-and-return behavior as KindedTriviaSelector, including the duplicate-key
        /// throw from map.Add.
        /// </summary>
        [Serializable]
        internal sealed class KindedTriviaSelectorAlt : FSharpFunc<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>
        {
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map;

            internal KindedTriviaSelectorAlt(Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map)
            {
                this.map = map;
            }

            public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind> tupledArg)
            {
                SyntaxTrivia trivia = tupledArg.Item1;
                SyntaxUtils.TriviaKind kind = tupledArg.Item2;
                map.Add(trivia, kind);
                return trivia;
            }
        }

        /// <summary>
        /// Matches regular and documentation comments in both single-line and multi-line form;
        /// whitespace, end-of-line, disabled text and directive trivia all fall to default and
        /// return false.
        /// </summary>
        private static bool IsAnyComment(SyntaxTrivia t)
        {
            switch (t.Kind())
            {
                case SyntaxKind.SingleLineCommentTrivia:
                case SyntaxKind.MultiLineCommentTrivia:
                case SyntaxKind.SingleLineDocumentationCommentTrivia:
                case SyntaxKind.MultiLineDocumentationCommentTrivia:
                    return true;
                default:
                    return false;
            }
        }

        private static bool IsDirective(SyntaxTrivia trivia)
        {
            switch (trivia.Kind())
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
}
