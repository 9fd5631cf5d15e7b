/*
 * Supplies the small function objects that the trivia formatting code passes around as F# closures
 * over Roslyn SyntaxTrivia. There is a predicate-driven filter that yields a list of zero or one
 * element. There is an option-to-list mapper built from a map step and a default step, and a
 * selector that maps a #region or #endregion directive to one of two counts. There are also kind
 * tests for comments and for preprocessor directives. A chain of FSharpTypeFunc classes fixes five
 * type parameters one at a time and ends in a closure that builds the starting state tuple of a
 * directive walker, while every closure keeps its captured values in public fields set once by its
 * constructor.
 */
namespace DevExpress.SolriNex.Formatting.Core {
  using CSharpExtensions = Microsoft.CodeAnalysis.CSharp.CSharpExtensions;
    using Microsoft.CodeAnalysis.CSharp;
    using System;
    using System.Runtime.CompilerServices;
    using Microsoft.CodeAnalysis;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using System.Diagnostics;

    public static partial class FormattingTrivia
    {
        internal sealed partial class TriviaFilter : FSharpFunc<SyntaxTrivia, FSharpList<SyntaxTrivia>> {
            /// <summary>
            /// Returns a list rather than a bool so callers can flatten results with a
            /// collect-style step: a kept trivia becomes a one-element list and a rejected one
            /// becomes an empty list.
            /// </summary>
            public override FSharpList<SyntaxTrivia> Invoke(SyntaxTrivia trivia) {
                // Builds the three predicates IsMarkerTrivia, IsStructuralTrivia and
                // IsSingleKindTrivia, in that order, as the list that isTrivia receives as its
                // second argument.
                FSharpList<FSharpFunc<SyntaxTrivia, bool>> test = FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsMarkerTrivia(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsStructuralTrivia(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new IsSingleKindTrivia(), FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Empty)));
                FSharpTypeFunc isTriviaFunc = this.isTrivia;
                SyntaxTrivia input = trivia;
                // isTrivia is a generic F# function value, so it is first specialized to
                // SyntaxTrivia and cast to its curried shape. It is then applied to the trivia and
                // then to the predicate list, and its bool result chooses between the singleton
                // list and the empty list.
                if (((FSharpFunc<SyntaxTrivia, FSharpFunc<FSharpList<FSharpFunc<SyntaxTrivia, bool>>, bool>>)isTriviaFunc.Specialize<SyntaxTrivia>()).Invoke(input).Invoke(test)) {
                    return FSharpList<SyntaxTrivia>.Cons(trivia, FSharpList<SyntaxTrivia>.Empty);
                }
                return FSharpList<SyntaxTrivia>.Empty;
            }
        }

        /// <summary>
        /// Wraps Option.map around a trivia-to-list function, so None stays None and Some t becomes
        /// Some of getSeparatorTrivia(t). Its function type matches ComposedTriviaMapper.FirstStep.
        /// </summary>
        [Serializable]
        internal sealed class OptionalTriviaListMapper : FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<FSharpList<SyntaxTrivia>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxTrivia, FSharpList<SyntaxTrivia>> getSeparatorTrivia;

            [DebuggerNonUserCode]
            internal OptionalTriviaListMapper(FSharpFunc<SyntaxTrivia, FSharpList<SyntaxTrivia>> getSeparatorTrivia) {
                this.getSeparatorTrivia = getSeparatorTrivia;
            }

            /// <summary>
            /// OptionModule.Map does the branching, so no null check is needed here even though F#
            /// represents None as null.
            /// </summary>
            public override FSharpOption<FSharpList<SyntaxTrivia>> Invoke(FSharpOption<SyntaxTrivia> option) => 
                OptionModule.Map<SyntaxTrivia, FSharpList<SyntaxTrivia>>(this.getSeparatorTrivia, option);
        }

        /// <summary>
        /// Unwraps an optional trivia list through defaultArg: Some list returns that list and None
        /// returns defaultValue. Its function type matches ComposedTriviaMapper.SecondStep.
        /// </summary>
        [Serializable]
        internal sealed class FallbackTriviaList : FSharpFunc<FSharpOption<FSharpList<SyntaxTrivia>>, FSharpList<SyntaxTrivia>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> defaultValue;

            [DebuggerNonUserCode]
            internal FallbackTriviaList(FSharpList<SyntaxTrivia> defaultValue) {
                this.defaultValue = defaultValue;
            }

            public override FSharpList<SyntaxTrivia> Invoke(FSharpOption<FSharpList<SyntaxTrivia>> arg) => 
                Operators.DefaultArg<FSharpList<SyntaxTrivia>>(arg, this.defaultValue);
        }

        /// <summary>
        /// Composes two closures so that Invoke(x) equals SecondStep(FirstStep(x)). With an
        /// OptionalTriviaListMapper first and a FallbackTriviaList second, None yields the fallback
        /// list and Some t yields getSeparatorTrivia(t). For example, with a fallback of [] and a
        /// separator function returning [t; t], Some t gives [t; t] and None gives [].
        /// </summary>
        [Serializable]
        internal sealed class ComposedTriviaMapper : FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<FSharpList<SyntaxTrivia>>> FirstStep;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<FSharpList<SyntaxTrivia>>, FSharpList<SyntaxTrivia>> SecondStep;

            [DebuggerNonUserCode]
            internal ComposedTriviaMapper(FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<FSharpList<SyntaxTrivia>>> firstStep, FSharpFunc<FSharpOption<FSharpList<SyntaxTrivia>>, FSharpList<SyntaxTrivia>> secondStep) {
                this.FirstStep = firstStep;
                this.SecondStep = secondStep;
            }

            /// <summary>
            /// FirstStep runs first because SecondStep consumes its option-wrapped output, so both
            /// fields must be set before Invoke is called.
            /// </summary>
            public override FSharpList<SyntaxTrivia> Invoke(FSharpOption<SyntaxTrivia> x) => 
                this.SecondStep.Invoke(this.FirstStep.Invoke(x));
        }

        /// <summary>
        /// Entry point of a five-stage type-function chain. Each Specialize call fixes one more
        /// type parameter and returns the next stage typed as object, so a caller casts after each
        /// step. The order is TCollected, TRemoved, TLines, TDirective, TRest, ending in
        /// DirectiveWalkerInitializer.
        /// </summary>
        [Serializable]
        internal sealed class IdentityTypeFunc : FSharpTypeFunc {
            [DebuggerNonUserCode]
            internal IdentityTypeFunc() {
            }

            /// <summary>
            /// Creates a new Specializer1 with this instance as Root on each call; nothing is
            /// cached.
            /// </summary>
            [DebuggerNonUserCode]
            public override object Specialize<TCollected>() => 
                new Specializer1<TCollected>(this);
        }

        /// <summary>
        /// Second stage, with TCollected fixed; it keeps the root so later stages can carry it
        /// forward.
        /// </summary>
        [Serializable]
        internal sealed class Specializer1<TCollected> : FSharpTypeFunc {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IdentityTypeFunc Root;

            [DebuggerNonUserCode]
            internal Specializer1(IdentityTypeFunc root) {
                this.Root = root;
            }

            /// <summary>
            /// Passes itself as Parent, so the next stage holds every earlier stage.
            /// </summary>
            [DebuggerNonUserCode]
            public override object Specialize<TRemoved>() => 
                new Specializer2<TCollected, TRemoved>(this.Root, this);
        }

        /// <summary>
        /// Third stage, with TCollected and TRemoved fixed.
        /// </summary>
        [Serializable]
        internal sealed class Specializer2<TCollected, TRemoved> : FSharpTypeFunc {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IdentityTypeFunc Root;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.Specializer1<TCollected> Parent;

            [DebuggerNonUserCode]
            internal Specializer2(IdentityTypeFunc root, FormattingTrivia.Specializer1<TCollected> parent) {
                this.Root = root;
                this.Parent = parent;
            }

            /// <summary>
            /// Forwards Root and Parent and adds itself, so Specializer3 receives all three earlier
            /// stages.
            /// </summary>
            [DebuggerNonUserCode]
            public override object Specialize<TLines>() => 
                new Specializer3<TCollected, TRemoved, TLines>(this.Root, this.Parent, this);
        }

        /// <summary>
        /// Fourth stage, with three parameters fixed; Level1 and Level2 are the earlier stages,
        /// passed on unchanged.
        /// </summary>
        [Serializable]
        internal sealed class Specializer3<TCollected, TRemoved, TLines> : FSharpTypeFunc {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IdentityTypeFunc Root;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.Specializer1<TCollected> Level1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.Specializer2<TCollected, TRemoved> Level2;

            [DebuggerNonUserCode]
            internal Specializer3(IdentityTypeFunc root, FormattingTrivia.Specializer1<TCollected> level1, FormattingTrivia.Specializer2<TCollected, TRemoved> level2) {
                this.Root = root;
                this.Level1 = level1;
                this.Level2 = level2;
            }

            /// <summary>
            /// Adds itself as Level3 when fixing TDirective.
            /// </summary>
            [DebuggerNonUserCode]
            public override object Specialize<TDirective>() => 
                new Specializer4<TCollected, TRemoved, TLines, TDirective>(this.Root, this.Level1, this.Level2, this);
        }

        /// <summary>
        /// Last type-function stage: its Specialize fixes TRest and yields a two-argument closure
        /// instead of another FSharpTypeFunc.
        /// </summary>
        [Serializable]
        internal sealed class Specializer4<TCollected, TRemoved, TLines, TDirective> : FSharpTypeFunc {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IdentityTypeFunc Root;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.Specializer1<TCollected> Level1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.Specializer2<TCollected, TRemoved> Level2;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.Specializer3<TCollected, TRemoved, TLines> Level3;

            [DebuggerNonUserCode]
            internal Specializer4(IdentityTypeFunc root, FormattingTrivia.Specializer1<TCollected> level1, FormattingTrivia.Specializer2<TCollected, TRemoved> level2, FormattingTrivia.Specializer3<TCollected, TRemoved, TLines> level3) {
                this.Root = root;
                this.Level1 = level1;
                this.Level2 = level2;
                this.Level3 = level3;
            }

            /// <summary>
            /// The returned initializer receives the root and all four stages.
            /// </summary>
            [DebuggerNonUserCode]
            public override object Specialize<TRest>() => 
                new DirectiveWalkerInitializer<TCollected, TRemoved, TLines, TDirective, TRest>(this.Root, this.Level1, this.Level2, this.Level3, this);
        }

        /// <summary>
        /// Two-argument closure that builds the directive walker's starting state. Deriving from
        /// OptimizedClosures lets both arguments be applied in a single call.
        /// </summary>
        [Serializable]
        internal sealed class DirectiveWalkerInitializer<TCollected, TRemoved, TLines, TDirective, TRest> : OptimizedClosures.FSharpFunc<TCollected, TRemoved, Tuple<FormattingTrivia.DirectiveWalkerState, TCollected, TRemoved, Tuple<FSharpList<TLines>, FSharpOption<TDirective>, FSharpList<TRest>>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IdentityTypeFunc Root;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.Specializer1<TCollected> Level1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.Specializer2<TCollected, TRemoved> Level2;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.Specializer3<TCollected, TRemoved, TLines> Level3;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.Specializer4<TCollected, TRemoved, TLines, TDirective> Level4;

            [DebuggerNonUserCode]
            internal DirectiveWalkerInitializer(IdentityTypeFunc root, FormattingTrivia.Specializer1<TCollected> level1, FormattingTrivia.Specializer2<TCollected, TRemoved> level2, FormattingTrivia.Specializer3<TCollected, TRemoved, TLines> level3, FormattingTrivia.Specializer4<TCollected, TRemoved, TLines, TDirective> level4) {
                this.Root = root;
                this.Level1 = level1;
                this.Level2 = level2;
                this.Level3 = level3;
                this.Level4 = level4;
            }

            /// <summary>
            /// Produces (Start, collected, removedEols, ([], None, [])): both arguments pass
            /// through unchanged, the line and rest lists start empty and the directive option
            /// starts as None. For example, collected = c and removedEols = r give a tuple whose
            /// second and third items are c and r.
            /// </summary>
            public override Tuple<FormattingTrivia.DirectiveWalkerState, TCollected, TRemoved, Tuple<FSharpList<TLines>, FSharpOption<TDirective>, FSharpList<TRest>>> Invoke(TCollected collected, TRemoved removedEols) {
                // The null in the middle slot is how F# represents None for
                // FSharpOption<TDirective>.
                return new Tuple<FormattingTrivia.DirectiveWalkerState, TCollected, TRemoved, Tuple<FSharpList<TLines>, FSharpOption<TDirective>, FSharpList<TRest>>>(FormattingTrivia.DirectiveWalkerState.Start, collected, removedEols, new Tuple<FSharpList<TLines>, FSharpOption<TDirective>, FSharpList<TRest>>(FSharpList<TLines>.Empty, null, FSharpList<TRest>.Empty));
            }
        }

        /// <summary>
        /// Type function that fixes the count type TCount and returns a new RegionSelector for it
        /// on every Specialize call.
        /// </summary>
        [Serializable]
        internal sealed class IntOptionTypeFunc : FSharpTypeFunc {
            [DebuggerNonUserCode]
            internal IntOptionTypeFunc() {
            }

            [DebuggerNonUserCode]
            public override object Specialize<TCount>() => 
                new RegionSelector<TCount>(this);
        }

        /// <summary>
        /// Three-argument closure that picks one of two counts according to the directive kind held
        /// in an optional trivia.
        /// </summary>
        [Serializable]
        internal sealed class RegionSelector<TCount> : OptimizedClosures.FSharpFunc<TCount, TCount, FSharpOption<SyntaxTrivia>, FSharpOption<TCount>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.IntOptionTypeFunc Root;

            [DebuggerNonUserCode]
            internal RegionSelector(FormattingTrivia.IntOptionTypeFunc root) {
                this.Root = root;
            }

            /// <summary>
            /// Trace with regionCount = 3 and endRegionCount = 1: Some(#region trivia) gives Some
            /// 3, Some(#endregion trivia) gives Some 1, and Some(#if trivia) or None gives None.
            /// </summary>
            public override FSharpOption<TCount> Invoke(TCount regionCount, TCount endRegionCount, FSharpOption<SyntaxTrivia> dir) {
                // A null option is F#'s None, so an absent directive skips the kind switch.
                if (dir != null) {
                    FSharpOption<SyntaxTrivia> option = dir;
                    SyntaxTrivia valObj = option.Value;
                    switch (CSharpExtensions.Kind(valObj))
                    {
                        case SyntaxKind.RegionDirectiveTrivia:
                            return FSharpOption<TCount>.Some(regionCount);

                        case SyntaxKind.EndRegionDirectiveTrivia:
                            return FSharpOption<TCount>.Some(endRegionCount);
                    }
                }
                // Reached for None and for every trivia kind other than the two region directives.
                return null;
            }
        }

        /// <summary>
        /// Returns true only for the four comment kinds: single-line, multi-line, single-line
        /// documentation and multi-line documentation comments. Whitespace, end-of-line and
        /// directive trivia give false.
        /// </summary>
        [Serializable]
        internal sealed class IsPreprocessorTrivia : FSharpFunc<SyntaxTrivia, bool> {
            [DebuggerNonUserCode]
            internal IsPreprocessorTrivia()
            {
            }

            /// <summary>
            /// The short-circuit || stops at the first matching kind.
            /// </summary>
            public override bool Invoke(SyntaxTrivia t) => 
                ((((CSharpExtensions.Kind(t) == SyntaxKind.SingleLineCommentTrivia) || (CSharpExtensions.Kind(t) == SyntaxKind.MultiLineCommentTrivia)) || (CSharpExtensions.Kind(t) == SyntaxKind.SingleLineDocumentationCommentTrivia)) || (CSharpExtensions.Kind(t) == SyntaxKind.MultiLineDocumentationCommentTrivia));
        }

        [Serializable]
        internal sealed class IsCommentOrWhitespaceTrivia : FSharpFunc<SyntaxTrivia, bool> {
            [DebuggerNonUserCode]
            internal IsCommentOrWhitespaceTrivia()
            {
            }

            public override bool Invoke(SyntaxTrivia trivia) {
                SyntaxKind kind = CSharpExtensions.Kind(trivia);
                switch (kind)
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
        /// Performs the same test as IsPreprocessorTrivia, true only for the four comment kinds,
        /// but as a distinct closure type.
        /// </summary>
        [Serializable]
        internal sealed class IsPreprocessorTriviaAlt : FSharpFunc<SyntaxTrivia, bool> {
            [DebuggerNonUserCode]
            internal IsPreprocessorTriviaAlt()
            {
            }

            public override bool Invoke(SyntaxTrivia t) => 
                ((((CSharpExtensions.Kind(t) == SyntaxKind.SingleLineCommentTrivia) || (CSharpExtensions.Kind(t) == SyntaxKind.MultiLineCommentTrivia)) || (CSharpExtensions.Kind(t) == SyntaxKind.SingleLineDocumentationCommentTrivia)) || (CSharpExtensions.Kind(t) == SyntaxKind.MultiLineDocumentationCommentTrivia));
        }

        /// <summary>
        /// Accepts the same eleven directive kinds as IsCommentOrWhitespaceTrivia and returns false
        /// for all other kinds.
        /// </summary>
        [Serializable]
        internal sealed class IsCommentOrWhitespaceTriviaAlt : FSharpFunc<SyntaxTrivia, bool> {
            [DebuggerNonUserCode]
            internal IsCommentOrWhitespaceTriviaAlt()
            {
            }

            public override bool Invoke(SyntaxTrivia trivia) {
                SyntaxKind kind = CSharpExtensions.Kind(trivia);
                switch (kind)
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

        [Serializable]
        internal sealed partial class TriviaOffsetResolver : FSharpFunc<Unit, FSharpOption<int>> {
            /// <summary>
            /// Closure from unit to an optional int whose captured values are these fields; the
            /// constructor only copies its nine arguments into them. within and around are plain
            /// integers stored as given.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int within;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int around;
            /// <summary>
            /// A generic F# function value, which must be specialized through
            /// FSharpTypeFunc.Specialize before it can be invoked.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpTypeFunc isTrivia;
            /// <summary>
            /// Four integers stored as given; the constructor does no range checks on them.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int PatternIndex0;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int PatternIndex1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int PatternIndex2;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int PatternIndex3;
            /// <summary>
            /// The constructor takes sep2Trivia before sep1Trivia, so callers must pass the two
            /// separator trivia in that order.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia sep2Trivia;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxTrivia sep1Trivia;

            [DebuggerNonUserCode]
            internal TriviaOffsetResolver(int within, int around, FSharpTypeFunc isTrivia, int patternIndex0, int patternIndex1, int patternIndex2, int patternIndex3, SyntaxTrivia sep2Trivia, SyntaxTrivia sep1Trivia) {
                this.within = within;
                this.around = around;
                this.isTrivia = isTrivia;
                this.PatternIndex0 = patternIndex0;
                this.PatternIndex1 = patternIndex1;
                this.PatternIndex2 = patternIndex2;
                this.PatternIndex3 = patternIndex3;
                this.sep2Trivia = sep2Trivia;
                this.sep1Trivia = sep1Trivia;
            }
        }
    }
}
