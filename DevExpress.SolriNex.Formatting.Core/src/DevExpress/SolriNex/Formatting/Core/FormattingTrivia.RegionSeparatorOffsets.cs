/*
 * Picks an integer offset for two adjacent trivia and supplies small predicate, list-merging and
 * tagging function objects built on F# closure types. SeparatorOffsetSelector takes two optional
 * trivia and returns None unless both are present. When both are present, it copies its seven
 * settings and the two trivia into a SeparatorOffsetFinder and runs it at once. The finder chooses
 * an offset from the kinds of the pair, and for some pairs it asks the injected isTrivia type
 * function to test the second trivia against a list of the predicate classes defined here.
 * FilterNotContainsFactory and StartEndKindSelector are type functions that build generic closures
 * on demand, and the four tagger classes are fold-shaped steps that push an (item, TriviaKind)
 * pair onto the head of a list.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        internal sealed partial class IsSeparatorTrivia2 : FSharpFunc<SyntaxTrivia, bool>
        {
            /// <summary>
            /// True only for the four comment kinds: single-line, multi-line, and single-line and
            /// multi-line documentation comments. Whitespace, line ends and directives all give
            /// false.
            /// </summary>
            public override bool Invoke(SyntaxTrivia t)
            {
                return SyntaxKind.SingleLineCommentTrivia == t.Kind()
                    || SyntaxKind.MultiLineCommentTrivia == t.Kind()
                    || SyntaxKind.SingleLineDocumentationCommentTrivia == t.Kind()
                    || SyntaxKind.MultiLineDocumentationCommentTrivia == t.Kind();
            }
        }

        /// <summary>
        /// Returns true for the eleven preprocessor directive kinds listed below and false for
        /// everything else. Directive kinds not in the list, such as #define or #nullable, also
        /// give false.
        /// </summary>
        [Serializable]
        internal sealed class IsWhitespaceTrivia4 : FSharpFunc<SyntaxTrivia, bool>
        {
            internal IsWhitespaceTrivia4()
            {
            }

            public override bool Invoke(SyntaxTrivia trivia)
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
                }
                return false;
            }
        }

        [Serializable]
        internal sealed class SeparatorOffsetFinder : FSharpFunc<Unit, FSharpOption<int>>
        {
            /// <summary>
            /// Returned when sep1 is #region and sep2 passes the isTrivia test. It is also returned
            /// when sep1 is a comment or a directive other than #region or #endregion and sep2 is
            /// #endregion.
            /// </summary>
            public int within;
            /// <summary>
            /// Returned when sep1 is #endregion and sep2 passes the isTrivia test. It is also
            /// returned when sep1 is a comment or a non-region directive and sep2 is #region.
            /// </summary>
            public int around;
            /// <summary>
            /// Generic curried test: it is specialized to SyntaxTrivia, then applied to a trivia
            /// and then to a predicate list. How it combines the predicates is decided by the
            /// supplier.
            /// </summary>
            public FSharpTypeFunc isTrivia;
            /// <summary>
            /// These four offsets apply only when both trivia are region markers. "Before" is used
            /// when sep1 is #region and "After" when sep1 is #endregion; "SameKind" is used when
            /// sep2 is #region and "NextKind" when sep2 is #endregion.
            /// </summary>
            public int SameKindBeforeOffset;
            public int NextKindBeforeOffset;
            public int SameKindAfterOffset;
            public int NextKindAfterOffset;
            public SyntaxTrivia sep2Trivia;
            public SyntaxTrivia sep1Trivia;

            internal SeparatorOffsetFinder(int within, int around, FSharpTypeFunc isTrivia, int sameKindBeforeOffset, int nextKindBeforeOffset, int sameKindAfterOffset, int nextKindAfterOffset, SyntaxTrivia sep2Trivia, SyntaxTrivia sep1Trivia)
            {
                this.within = within;
                this.around = around;
                this.isTrivia = isTrivia;
                SameKindBeforeOffset = sameKindBeforeOffset;
                NextKindBeforeOffset = nextKindBeforeOffset;
                SameKindAfterOffset = sameKindAfterOffset;
                NextKindAfterOffset = nextKindAfterOffset;
                this.sep2Trivia = sep2Trivia;
                this.sep1Trivia = sep1Trivia;
            }

            /// <summary>
            /// Maps the (sep1, sep2) kind pair to an offset, with null meaning None. For example,
            /// #region followed by #endregion gives NextKindBeforeOffset, and #endregion followed
            /// by #region gives SameKindAfterOffset.
            /// </summary>
            public override FSharpOption<int> Invoke(Unit unitVar)
            {
                // Comments and the non-region directives break out to the shared switch on sep2
                // below. Region markers are decided entirely inside their own case. Any other
                // kind, such as whitespace, end of line or disabled text, gives None.
                switch (sep1Trivia.Kind())
                {
                    case SyntaxKind.SingleLineCommentTrivia:
                    case SyntaxKind.MultiLineCommentTrivia:
                    case SyntaxKind.SingleLineDocumentationCommentTrivia:
                    case SyntaxKind.MultiLineDocumentationCommentTrivia:
                        break;
                    case SyntaxKind.RegionDirectiveTrivia:
                        switch (sep2Trivia.Kind())
                        {
                            case SyntaxKind.RegionDirectiveTrivia:
                                return FSharpOption<int>.Some(SameKindBeforeOffset);
                            case SyntaxKind.EndRegionDirectiveTrivia:
                                return FSharpOption<int>.Some(NextKindBeforeOffset);
                            default:
                                // The list pairs the comment-kind predicate with the
                                // directive-kind predicate. sep2 here is already known not to be
                                // #region or #endregion.
                                var regionPreds = FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsSeparatorTrivia2(),
                                    FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsWhitespaceTrivia4(),
                                        FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Empty));
                                // The cast assumes isTrivia specializes to a curried
                                // SyntaxTrivia-to-list-to-bool function; any other shape throws
                                // InvalidCastException. A null return is how an F# None is
                                // represented.
                                if (((FSharpFunc<SyntaxTrivia, FSharpFunc<FSharpList<FSharpFunc<SyntaxTrivia, bool>>, bool>>)isTrivia.Specialize<SyntaxTrivia>()).Invoke(sep2Trivia).Invoke(regionPreds))
                                    return FSharpOption<int>.Some(within);
                                return null;
                        }
                    case SyntaxKind.EndRegionDirectiveTrivia:
                        switch (sep2Trivia.Kind())
                        {
                            case SyntaxKind.RegionDirectiveTrivia:
                                return FSharpOption<int>.Some(SameKindAfterOffset);
                            case SyntaxKind.EndRegionDirectiveTrivia:
                                return FSharpOption<int>.Some(NextKindAfterOffset);
                            default:
                                // This is the same two-predicate list as the #region case, rebuilt
                                // on each call.
                                var endRegionPreds = FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsSeparatorTrivia2(),
                                    FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsWhitespaceTrivia4(),
                                        FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Empty));
                                // The same test as for #region, but a match yields around instead
                                // of within.
                                if (((FSharpFunc<SyntaxTrivia, FSharpFunc<FSharpList<FSharpFunc<SyntaxTrivia, bool>>, bool>>)isTrivia.Specialize<SyntaxTrivia>()).Invoke(sep2Trivia).Invoke(endRegionPreds))
                                    return FSharpOption<int>.Some(around);
                                return null;
                        }
                    // These directives fall through to the same sep2 switch as comments.
                    case SyntaxKind.IfDirectiveTrivia:
                    case SyntaxKind.ElifDirectiveTrivia:
                    case SyntaxKind.ElseDirectiveTrivia:
                    case SyntaxKind.EndIfDirectiveTrivia:
                    case SyntaxKind.ErrorDirectiveTrivia:
                    case SyntaxKind.WarningDirectiveTrivia:
                    case SyntaxKind.LineDirectiveTrivia:
                    case SyntaxKind.PragmaWarningDirectiveTrivia:
                    case SyntaxKind.PragmaChecksumDirectiveTrivia:
                        break;
                    default:
                        return null;
                }
                // Reached only when sep1 is a comment or a non-region directive. Only a region
                // marker as sep2 yields a value; for example, a // comment followed by #region
                // gives around.
                switch (sep2Trivia.Kind())
                {
                    case SyntaxKind.RegionDirectiveTrivia:
                        return FSharpOption<int>.Some(around);
                    case SyntaxKind.EndRegionDirectiveTrivia:
                        return FSharpOption<int>.Some(within);
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// A two-argument closure over the seven offset settings; it applies them to a pair of
        /// optional trivia.
        /// </summary>
        [Serializable]
        internal sealed class SeparatorOffsetSelector : OptimizedClosures.FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpOption<int>>
        {
            public int within;
            public int around;
            public FSharpTypeFunc isTrivia;
            public int SameKindBeforeOffset;
            public int NextKindBeforeOffset;
            public int SameKindAfterOffset;
            public int NextKindAfterOffset;

            internal SeparatorOffsetSelector(int within, int around, FSharpTypeFunc isTrivia, int sameKindBeforeOffset, int nextKindBeforeOffset, int sameKindAfterOffset, int nextKindAfterOffset)
            {
                this.within = within;
                this.around = around;
                this.isTrivia = isTrivia;
                SameKindBeforeOffset = sameKindBeforeOffset;
                NextKindBeforeOffset = nextKindBeforeOffset;
                SameKindAfterOffset = sameKindAfterOffset;
                NextKindAfterOffset = nextKindAfterOffset;
            }

            public override FSharpOption<int> Invoke(FSharpOption<SyntaxTrivia> sep1, FSharpOption<SyntaxTrivia> sep2)
            {
                // An F# None is null, so these checks require both options to be Some before any
                // kind is inspected.
                if (null != sep1)
                {
                    if (null != sep2)
                    {
                        var sep2Trivia = sep2.Value;
                        var sep1Trivia = sep1.Value;
                        // The constructor takes sep2Trivia before sep1Trivia, so swapping these
                        // arguments would swap the roles of the pair.
                        FSharpFunc<Unit, FSharpOption<int>> calc = new SeparatorOffsetFinder(within, around, isTrivia, SameKindBeforeOffset, NextKindBeforeOffset, SameKindAfterOffset, NextKindAfterOffset, sep2Trivia, sep1Trivia);
                        // F# represents the unit value as null, so passing null simply runs the
                        // thunk.
                        return calc.Invoke(null);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Holds a fixed list and, when applied, returns Prefix followed by the argument. For
        /// example, Prefix [a; b] applied to [c] gives [a; b; c].
        /// </summary>
        [Serializable]
        internal sealed class PrefixAppender<a> : FSharpFunc<FSharpList<a>, FSharpList<a>>
        {
            public FSharpList<a> Prefix;

            internal PrefixAppender(FSharpList<a> prefix)
            {
                Prefix = prefix;
            }

            public override FSharpList<a> Invoke(FSharpList<a> list2)
            {
                return ListModule.Append(Prefix, list2);
            }
        }

        /// <summary>
        /// Type function that builds a new FilterNotContainsFunc for each element type requested
        /// through Specialize.
        /// </summary>
        [Serializable]
        internal sealed class FilterNotContainsFactory : FSharpTypeFunc
        {
            internal FilterNotContainsFactory()
            {
            }

            public override object Specialize<a>()
            {
                return new FilterNotContainsFunc<a>(this);
            }
        }

        /// <summary>
        /// Two-argument closure: given exist and merged, it returns a function that prepends the
        /// filtered result to whatever list it later receives.
        /// </summary>
        [Serializable]
        internal sealed class FilterNotContainsFunc<a> : OptimizedClosures.FSharpFunc<FSharpList<a>, FSharpList<a>, FSharpFunc<FSharpList<a>, FSharpList<a>>>
        {
            public FilterNotContainsFactory FilterFactory;

            internal FilterNotContainsFunc(FilterNotContainsFactory factory)
            {
                FilterFactory = factory;
            }

            public override FSharpFunc<FSharpList<a>, FSharpList<a>> Invoke(FSharpList<a> exist, FSharpList<a> merged)
            {
                // The filtering runs once, here, when both lists are supplied. Each later
                // application of the returned appender only prepends this stored result.
                var filtered = FormattingTrivia.filterNotContains<a>(exist, merged);
                return new PrefixAppender<a>(filtered);
            }
        }

        /// <summary>
        /// Matches the same four comment kinds as IsSeparatorTrivia2 and gives false for everything
        /// else.
        /// </summary>
        [Serializable]
        internal sealed class IsWhitespaceTrivia3 : FSharpFunc<SyntaxTrivia, bool>
        {
            internal IsWhitespaceTrivia3()
            {
            }

            public override bool Invoke(SyntaxTrivia t)
            {
                return SyntaxKind.SingleLineCommentTrivia == t.Kind()
                    || SyntaxKind.MultiLineCommentTrivia == t.Kind()
                    || SyntaxKind.SingleLineDocumentationCommentTrivia == t.Kind()
                    || SyntaxKind.MultiLineDocumentationCommentTrivia == t.Kind();
            }
        }

        /// <summary>
        /// Matches the same eleven directive kinds as IsWhitespaceTrivia4 and gives false for
        /// everything else.
        /// </summary>
        [Serializable]
        internal sealed class IsEndOfLineTrivia2 : FSharpFunc<SyntaxTrivia, bool>
        {
            internal IsEndOfLineTrivia2()
            {
            }

            public override bool Invoke(SyntaxTrivia trivia)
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
                }
                return false;
            }
        }

        /// <summary>
        /// True only for DisabledTextTrivia, the text the parser skips inside an inactive
        /// conditional-compilation branch.
        /// </summary>
        [Serializable]
        internal sealed class IsCommentTrivia : FSharpFunc<SyntaxTrivia, bool>
        {
            internal IsCommentTrivia()
            {
            }

            public override bool Invoke(SyntaxTrivia t)
            {
                return SyntaxKind.DisabledTextTrivia == t.Kind();
            }
        }

        /// <summary>
        /// True for the same eleven directive kinds as IsWhitespaceTrivia4 and false otherwise.
        /// </summary>
        [Serializable]
        internal sealed class IsIndentTrivia : FSharpFunc<SyntaxTrivia, bool>
        {
            internal IsIndentTrivia()
            {
            }

            public override bool Invoke(SyntaxTrivia trivia)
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
                }
                return false;
            }
        }

        /// <summary>
        /// True only for single-line documentation comments. Multi-line documentation comments and
        /// ordinary comments give false.
        /// </summary>
        [Serializable]
        internal sealed class IsLineBreakTrivia : FSharpFunc<SyntaxTrivia, bool>
        {
            internal IsLineBreakTrivia()
            {
            }

            public override bool Invoke(SyntaxTrivia t)
            {
                return SyntaxKind.SingleLineDocumentationCommentTrivia == t.Kind();
            }
        }

        /// <summary>
        /// Fixes the isTrivia test to the directive-kind predicate plus the single-line
        /// documentation comment predicate, producing a plain trivia-to-bool function.
        /// </summary>
        [Serializable]
        internal sealed class TriviaPredicateMapper : FSharpFunc<SyntaxTrivia, bool>
        {
            public FSharpTypeFunc isTrivia;

            internal TriviaPredicateMapper(FSharpTypeFunc isTrivia)
            {
                this.isTrivia = isTrivia;
            }

            public override bool Invoke(SyntaxTrivia t)
            {
                // The predicate list is built fresh on every call; the answer depends entirely on
                // how isTrivia combines the predicates.
                var triviaPreds =
                    FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsIndentTrivia(),
                        FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsLineBreakTrivia(),
                            FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Empty));
                return ((FSharpFunc<SyntaxTrivia, FSharpFunc<FSharpList<FSharpFunc<SyntaxTrivia, bool>>, bool>>)isTrivia.Specialize<SyntaxTrivia>()).Invoke(t).Invoke(triviaPreds);
            }
        }

        /// <summary>
        /// Fold step that conses (t, TriviaStart) onto the accumulated list. Because it prepends,
        /// folding [x; y] from an empty list gives [(y, TriviaStart); (x, TriviaStart)].
        /// </summary>
        [Serializable]
        internal sealed class MiddleTagger2<a> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<a, SyntaxUtils.TriviaKind>>, a, FSharpList<Tuple<a, SyntaxUtils.TriviaKind>>>
        {
            internal MiddleTagger2()
            {
            }

            public override FSharpList<Tuple<a, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<a, SyntaxUtils.TriviaKind>> state, a t)
            {
                return FSharpList<Tuple<a, SyntaxUtils.TriviaKind>>.Cons(new Tuple<a, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStart), state);
            }
        }

        /// <summary>
        /// Same prepend-style step as MiddleTagger2, but the pair it adds is tagged TriviaStartEnd.
        /// </summary>
        [Serializable]
        internal sealed class EndTagger2<a> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<a, SyntaxUtils.TriviaKind>>, a, FSharpList<Tuple<a, SyntaxUtils.TriviaKind>>>
        {
            internal EndTagger2()
            {
            }

            public override FSharpList<Tuple<a, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<a, SyntaxUtils.TriviaKind>> state, a t)
            {
                return FSharpList<Tuple<a, SyntaxUtils.TriviaKind>>.Cons(new Tuple<a, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStartEnd), state);
            }
        }

        /// <summary>
        /// Same prepend-style step, but the pair it adds is tagged TriviaMiddle.
        /// </summary>
        [Serializable]
        internal sealed class MiddleCloseTagger<a> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<a, SyntaxUtils.TriviaKind>>, a, FSharpList<Tuple<a, SyntaxUtils.TriviaKind>>>
        {
            internal MiddleCloseTagger()
            {
            }

            public override FSharpList<Tuple<a, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<a, SyntaxUtils.TriviaKind>> state, a t)
            {
                return FSharpList<Tuple<a, SyntaxUtils.TriviaKind>>.Cons(new Tuple<a, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaMiddle), state);
            }
        }

        /// <summary>
        /// Same prepend-style step, but the pair it adds is tagged TriviaEnd.
        /// </summary>
        [Serializable]
        internal sealed class EndCloseTagger<a> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<a, SyntaxUtils.TriviaKind>>, a, FSharpList<Tuple<a, SyntaxUtils.TriviaKind>>>
        {
            internal EndCloseTagger()
            {
            }

            public override FSharpList<Tuple<a, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<a, SyntaxUtils.TriviaKind>> state, a t)
            {
                return FSharpList<Tuple<a, SyntaxUtils.TriviaKind>>.Cons(new Tuple<a, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaEnd), state);
            }
        }

        /// <summary>
        /// Type function whose Specialize builds a TriviaKindFolder2 for the requested element type
        /// and passes itself to it.
        /// </summary>
        [Serializable]
        internal sealed class StartEndKindSelector : FSharpTypeFunc
        {
            internal StartEndKindSelector()
            {
            }

            public override object Specialize<a>()
            {
                return new TriviaKindFolder2<a>(this);
            }
        }

        [Serializable]
        internal sealed partial class TriviaKindFolder2<a> : OptimizedClosures.FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind, FSharpList<a>, FSharpList<Tuple<a, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<a, SyntaxUtils.TriviaKind>>>>
        {
            /// <summary>
            /// Back-reference to the StartEndKindSelector that created this folder.
            /// </summary>
            public StartEndKindSelector Rules;

            internal TriviaKindFolder2(StartEndKindSelector rules)
            {
                Rules = rules;
            }
        }
    }
}
