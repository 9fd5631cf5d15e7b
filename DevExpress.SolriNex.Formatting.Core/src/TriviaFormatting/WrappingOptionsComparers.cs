/*
 * Orders, compares for equality and hashes a family of wrapping-option records, and fills
 * WrappingOptionsRepository with option ids and preview snippets. Each per-record comparer walks
 * its fields in a fixed order and returns the first nonzero result. Alignments are (kind, indent)
 * pairs handled by shared helpers. The WrappingOptions ordering is split into a chain of stages
 * (Four, Three, Two, One), each handing its remaining fields to the next, with an int seed that
 * can carry a result already reached. Hashes fold field hashes through CombineHash starting from
 * zero. The static constructor runs once, before any static member is first used, writing the
 * repository ids, counter steps and the preview dictionary.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TriviaFormatting {
    /// <summary>
    /// Every method here that takes a Unit parameter never reads it, and every call inside this
    /// class passes null for it. Methods ending in WithComparer take the comparer from the caller.
    /// Their plain twins fix it to F#'s generic comparer and otherwise check the same fields in the
    /// same order, so both give the same ordering when the caller passes that comparer.
    /// </summary>
    internal static class WrappingOptionsComparers {
        /// <summary>
        /// Added by CombineHash at every fold step, so a field hashing to zero still moves the
        /// running hash. Changing this constant changes every hash produced by the Hash methods
        /// below.
        /// </summary>
        private const int HashSeed = -1640531527;

        /// <summary>
        /// The attribute hides this field from debugger variable windows. The static constructor
        /// below writes the counter on WrappingOptionsRepository, not this one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int InitCounter;

        /// <summary>
        /// Orders two (kind, indent) pairs by kind first, through the kind's own CompareTo with the
        /// given comparer, and only on a tie by indent ascending. For example, (k, 2) against (k,
        /// 5) gives -1, and identical pairs give 0. A nonzero kind result is passed through
        /// unchanged, so callers must test its sign and not expect exactly -1 or 1.
        /// </summary>
        private static int CompareAlignment(Tuple<AlignKind, int> left, Tuple<AlignKind, int> right, IComparer comparer) {
            AlignKind leftKind = left.Item1;
            int leftIndent = left.Item2;
            AlignKind rightKind = right.Item1;
            int rightIndent = right.Item2;
            // The comparer is threaded into the kind comparison so a WithComparer caller's choice
            // reaches the nested value too.
            int kindOrder = leftKind.CompareTo(rightKind, comparer);
            if (kindOrder != 0) {
                return kindOrder;
            }
            // Comparing with < and > instead of subtracting keeps the sign right at extreme
            // values. int.MinValue - 1 would wrap to int.MaxValue and report the wrong order.
            if (leftIndent < rightIndent) {
                return -1;
            }
            return leftIndent > rightIndent ? 1 : 0;
        }

        /// <summary>
        /// Maps false to 0 and true to 1, so false sorts first: (false, true) gives -1, (true,
        /// false) gives 1, and equal flags give 0.
        /// </summary>
        private static int CompareFlags(bool left, bool right) {
            int leftValue = left ? 1 : 0;
            int rightValue = right ? 1 : 0;
            if (leftValue < rightValue) {
                return -1;
            }
            return leftValue > rightValue ? 1 : 0;
        }

        /// <summary>
        /// Two pairs are equal only when the kinds are equal under comp and the indents are
        /// numerically equal. The &amp;&amp; skips the indent check once the kinds differ.
        /// </summary>
        private static bool AlignmentEquals(Tuple<AlignKind, int> left, Tuple<AlignKind, int> right, IEqualityComparer comp) {
            AlignKind leftKind = left.Item1;
            int leftIndent = left.Item2;
            AlignKind rightKind = right.Item1;
            int rightIndent = right.Item2;
            return leftKind.Equals(rightKind, comp) && leftIndent == rightIndent;
        }

        /// <summary>
        /// Multiplies the kind hash by 33 (a shift by 5 plus one more copy) and XORs in the indent.
        /// For kindHash 3 and indent 4: (3 &lt;&lt; 5) + 3 = 99, and 99 ^ 4 = 103. In C#'s default
        /// unchecked context the addition wraps on overflow instead of throwing. Equal pairs under
        /// AlignmentEquals hash alike when the kind hash honours comp.
        /// </summary>
        private static int HashAlignment(Tuple<AlignKind, int> alignment, IEqualityComparer comp) {
            AlignKind kind = alignment.Item1;
            int indent = alignment.Item2;
            int kindHash = kind.GetHashCode(comp);
            return ((kindHash << 5) + kindHash) ^ indent;
        }

        /// <summary>
        /// Folds one value into a running hash as HashSeed + value + (hash &lt;&lt; 6) + (hash
        /// &gt;&gt; 2). From hash 0 and value 103 this gives HashSeed + 103. From hash 8 and value
        /// 1 it gives HashSeed + 512 + 2 + 1 = HashSeed + 515. The &gt;&gt; is an arithmetic shift,
        /// so a negative running hash keeps its sign bits. Because each step shifts the earlier
        /// result, the order in which fields are folded changes the final hash.
        /// </summary>
        private static int CombineHash(int hash, int value) {
            return HashSeed + (value + ((hash << 6) + (hash >> 2)));
        }

        /// <summary>
        /// Orders ternary options by QuestionWrap, then ColonWrap, then the alignment pair. The
        /// first nonzero step decides, so a later field only matters when all earlier ones compare
        /// equal.
        /// </summary>
        internal static int CompareTernaryOptions(TernaryExpressionOptions @this, TernaryExpressionOptions obj, Unit unitVar) {
            // Uses F#'s structural generic comparer so the nested CompareTo calls use the default
            // ordering, not a caller-supplied one.
            IComparer comparer = LanguagePrimitives.GenericComparer;
            int result = @this.QuestionWrap.CompareTo(obj.QuestionWrap, comparer);
            if (result != 0) {
                return result;
            }
            result = @this.ColonWrap.CompareTo(obj.ColonWrap, comparer);
            if (result != 0) {
                return result;
            }
            return CompareAlignment(@this.Alignment, obj.Alignment, comparer);
        }

        /// <summary>
        /// Same field order as CompareTernaryOptions, with comp passed into every nested
        /// comparison. Reordering fields in only one of the two would make the plain and
        /// comparer-based orderings disagree.
        /// </summary>
        internal static int CompareTernaryOptionsWithComparer(IComparer comp, TernaryExpressionOptions @this, TernaryExpressionOptions objTemp, Unit unitVar) {
            int result = @this.QuestionWrap.CompareTo(objTemp.QuestionWrap, comp);
            if (result != 0) {
                return result;
            }
            result = @this.ColonWrap.CompareTo(objTemp.ColonWrap, comp);
            if (result != 0) {
                return result;
            }
            return CompareAlignment(@this.Alignment, objTemp.Alignment, comp);
        }

        /// <summary>
        /// Orders assignment options by WrapAssignment, then the Align pair, and last by WrapFirst.
        /// Two options that match everywhere except WrapFirst being false on the left and true on
        /// the right compare as -1.
        /// </summary>
        internal static int CompareAssignmentOptions(AssignmentExpressionOptions @this, AssignmentExpressionOptions obj, Unit unitVar) {
            IComparer comparer = LanguagePrimitives.GenericComparer;
            int result = @this.WrapAssignment.CompareTo(obj.WrapAssignment, comparer);
            if (result != 0) {
                return result;
            }
            result = CompareAlignment(@this.Align, obj.Align, comparer);
            if (result != 0) {
                return result;
            }
            return CompareFlags(@this.WrapFirst, obj.WrapFirst);
        }

        /// <summary>
        /// The comp-threading twin of CompareAssignmentOptions, with the flag still compared last
        /// by plain value.
        /// </summary>
        internal static int CompareAssignmentOptionsWithComparer(IComparer comp, AssignmentExpressionOptions @this, AssignmentExpressionOptions objTemp, Unit unitVar) {
            int result = @this.WrapAssignment.CompareTo(objTemp.WrapAssignment, comp);
            if (result != 0) {
                return result;
            }
            result = CompareAlignment(@this.Align, objTemp.Align, comp);
            if (result != 0) {
                return result;
            }
            return CompareFlags(@this.WrapFirst, objTemp.WrapFirst);
        }

        /// <summary>
        /// Orders declaration parameter-list options by FirstAlignment, then RestWrap, then
        /// RestAlignment, returning the first nonzero result. Fields outside these three do not
        /// affect the result.
        /// </summary>
        internal static int CompareDeclarationParameterOptions(DeclarationParameterListOptions @this, DeclarationParameterListOptions obj, Unit unitVar) {
            IComparer comparer = LanguagePrimitives.GenericComparer;
            int result = CompareAlignment(@this.FirstAlignment, obj.FirstAlignment, comparer);
            if (result != 0) {
                return result;
            }
            result = @this.RestWrap.CompareTo(obj.RestWrap, comparer);
            if (result != 0) {
                return result;
            }
            return CompareAlignment(@this.RestAlignment, obj.RestAlignment, comparer);
        }

        /// <summary>
        /// Comparer-threading twin of the method above, checking the same three fields in the same
        /// order.
        /// </summary>
        internal static int CompareDeclarationParameterOptionsWithComparer(IComparer comp, DeclarationParameterListOptions @this, DeclarationParameterListOptions objTemp, Unit unitVar) {
            int result = CompareAlignment(@this.FirstAlignment, objTemp.FirstAlignment, comp);
            if (result != 0) {
                return result;
            }
            result = @this.RestWrap.CompareTo(objTemp.RestWrap, comp);
            if (result != 0) {
                return result;
            }
            return CompareAlignment(@this.RestAlignment, objTemp.RestAlignment, comp);
        }

        /// <summary>
        /// Folds five values from zero, in this order: RestAlignment, RestWrap, FirstAlignment,
        /// FirstWrap and Priority. Priority enters as its raw int. Since CombineHash depends on
        /// order, moving a line changes every hash of this type.
        /// </summary>
        internal static int HashDeclarationParameterOptions(IEqualityComparer comp, DeclarationParameterListOptions @this, Unit unitVar) {
            int hash = 0;
            hash = CombineHash(hash, HashAlignment(@this.RestAlignment, comp));
            hash = CombineHash(hash, @this.RestWrap.GetHashCode(comp));
            hash = CombineHash(hash, HashAlignment(@this.FirstAlignment, comp));
            hash = CombineHash(hash, @this.FirstWrap.GetHashCode(comp));
            hash = CombineHash(hash, @this.Priority);
            return hash;
        }

        /// <summary>
        /// Checks FirstWrap, FirstAlignment, RestWrap and RestAlignment left to right and stops at
        /// the first mismatch. Each wrap value uses its own Equals with comp, and each alignment
        /// goes through AlignmentEquals.
        /// </summary>
        internal static bool EqualsDeclarationParameterOptions(DeclarationParameterListOptions @this, DeclarationParameterListOptions that, IEqualityComparer comp, Unit unitVar) {
            return @this.FirstWrap.Equals(that.FirstWrap, comp)
                && AlignmentEquals(@this.FirstAlignment, that.FirstAlignment, comp)
                && @this.RestWrap.Equals(that.RestWrap, comp)
                && AlignmentEquals(@this.RestAlignment, that.RestAlignment, comp);
        }

        /// <summary>
        /// Orders invocation argument-list options the same way as declaration parameter lists:
        /// FirstAlignment, then RestWrap, then RestAlignment.
        /// </summary>
        internal static int CompareInvocationArgumentOptions(InvocationArgumentListOptions @this, InvocationArgumentListOptions obj, Unit unitVar) {
            IComparer comparer = LanguagePrimitives.GenericComparer;
            int result = CompareAlignment(@this.FirstAlignment, obj.FirstAlignment, comparer);
            if (result != 0) {
                return result;
            }
            result = @this.RestWrap.CompareTo(obj.RestWrap, comparer);
            if (result != 0) {
                return result;
            }
            return CompareAlignment(@this.RestAlignment, obj.RestAlignment, comparer);
        }

        /// <summary>
        /// Passes the caller's comparer into both alignment comparisons and the RestWrap
        /// comparison, in the same order as the plain version.
        /// </summary>
        internal static int CompareInvocationArgumentOptionsWithComparer(IComparer comp, InvocationArgumentListOptions @this, InvocationArgumentListOptions objTemp, Unit unitVar) {
            int result = CompareAlignment(@this.FirstAlignment, objTemp.FirstAlignment, comp);
            if (result != 0) {
                return result;
            }
            result = @this.RestWrap.CompareTo(objTemp.RestWrap, comp);
            if (result != 0) {
                return result;
            }
            return CompareAlignment(@this.RestAlignment, objTemp.RestAlignment, comp);
        }

        /// <summary>
        /// Same five-value fold as the parameter-list hash, over the invocation record's fields.
        /// Priority is folded last.
        /// </summary>
        internal static int HashInvocationArgumentOptions(IEqualityComparer comp, InvocationArgumentListOptions @this, Unit unitVar) {
            int hash = 0;
            hash = CombineHash(hash, HashAlignment(@this.RestAlignment, comp));
            hash = CombineHash(hash, @this.RestWrap.GetHashCode(comp));
            hash = CombineHash(hash, HashAlignment(@this.FirstAlignment, comp));
            hash = CombineHash(hash, @this.FirstWrap.GetHashCode(comp));
            hash = CombineHash(hash, @this.Priority);
            return hash;
        }

        /// <summary>
        /// Short-circuits at the first differing value among FirstWrap, FirstAlignment, RestWrap
        /// and RestAlignment.
        /// </summary>
        internal static bool EqualsInvocationArgumentOptions(InvocationArgumentListOptions @this, InvocationArgumentListOptions that, IEqualityComparer comp, Unit unitVar) {
            return @this.FirstWrap.Equals(that.FirstWrap, comp)
                && AlignmentEquals(@this.FirstAlignment, that.FirstAlignment, comp)
                && @this.RestWrap.Equals(that.RestWrap, comp)
                && AlignmentEquals(@this.RestAlignment, that.RestAlignment, comp);
        }

        /// <summary>
        /// Compares the tail of an initializer ordering: RestAlignment, then ClosingWrap, then
        /// ClosingAlignment. CompareInitializerExpressionOptionsSeeded calls it after checking the
        /// leading fields.
        /// </summary>
        internal static int CompareInitializerExpressionOptions(InitializerExpressionOptions @this, InitializerExpressionOptions obj, Unit unitVar) {
            IComparer comparer = LanguagePrimitives.GenericComparer;
            int result = CompareAlignment(@this.RestAlignment, obj.RestAlignment, comparer);
            if (result != 0) {
                return result;
            }
            result = @this.ClosingWrap.CompareTo(obj.ClosingWrap, comparer);
            if (result != 0) {
                return result;
            }
            return CompareAlignment(@this.ClosingAlignment, obj.ClosingAlignment, comparer);
        }

        /// <summary>
        /// A positive seed n is returned at once. Any n of zero or below is not returned: the
        /// method goes on to compare FirstAlignment, then RestWrap, then the tail fields. For
        /// example, n = 1 yields 1 without reading either record, while n = 0 or n = -1 both lead
        /// to the field comparisons.
        /// </summary>
        internal static int CompareInitializerExpressionOptionsSeeded(InitializerExpressionOptions @this, InitializerExpressionOptions obj, int n, Unit unitVar) {
            if (n > 0) {
                return n;
            }
            IComparer comparer = LanguagePrimitives.GenericComparer;
            int result = CompareAlignment(@this.FirstAlignment, obj.FirstAlignment, comparer);
            if (result != 0) {
                return result;
            }
            result = @this.RestWrap.CompareTo(obj.RestWrap, comparer);
            if (result != 0) {
                return result;
            }
            return CompareInitializerExpressionOptions(@this, obj, null);
        }

        /// <summary>
        /// Comparer-threading form of the tail comparison, used as the last step of
        /// CompareInitializerExpressionOptionsWithComparer.
        /// </summary>
        internal static int CompareInitializerExpressionOptionsCoreWithComparer(IComparer comp, InitializerExpressionOptions @this, InitializerExpressionOptions objTemp, Unit unitVar) {
            int result = CompareAlignment(@this.RestAlignment, objTemp.RestAlignment, comp);
            if (result != 0) {
                return result;
            }
            result = @this.ClosingWrap.CompareTo(objTemp.ClosingWrap, comp);
            if (result != 0) {
                return result;
            }
            return CompareAlignment(@this.ClosingAlignment, objTemp.ClosingAlignment, comp);
        }

        /// <summary>
        /// Full comparer-based ordering of initializer options over six fields: FirstWrap,
        /// FirstAlignment and RestWrap here, then RestAlignment, ClosingWrap and ClosingAlignment
        /// in the core method.
        /// </summary>
        internal static int CompareInitializerExpressionOptionsWithComparer(IComparer comp, InitializerExpressionOptions @this, InitializerExpressionOptions objTemp, Unit unitVar) {
            int result = @this.FirstWrap.CompareTo(objTemp.FirstWrap, comp);
            if (result != 0) {
                return result;
            }
            result = CompareAlignment(@this.FirstAlignment, objTemp.FirstAlignment, comp);
            if (result != 0) {
                return result;
            }
            result = @this.RestWrap.CompareTo(objTemp.RestWrap, comp);
            if (result != 0) {
                return result;
            }
            return CompareInitializerExpressionOptionsCoreWithComparer(comp, @this, objTemp, null);
        }

        /// <summary>
        /// Folds seven values from zero: the closing alignment and wrap, the rest alignment and
        /// wrap, the first alignment and wrap, then Priority. Each alignment hash is built by
        /// HashAlignment with the same comp.
        /// </summary>
        internal static int HashInitializerExpressionOptions(IEqualityComparer comp, InitializerExpressionOptions @this, Unit unitVar) {
            int hash = 0;
            hash = CombineHash(hash, HashAlignment(@this.ClosingAlignment, comp));
            hash = CombineHash(hash, @this.ClosingWrap.GetHashCode(comp));
            hash = CombineHash(hash, HashAlignment(@this.RestAlignment, comp));
            hash = CombineHash(hash, @this.RestWrap.GetHashCode(comp));
            hash = CombineHash(hash, HashAlignment(@this.FirstAlignment, comp));
            hash = CombineHash(hash, @this.FirstWrap.GetHashCode(comp));
            hash = CombineHash(hash, @this.Priority);
            return hash;
        }

        /// <summary>
        /// Checks RestWrap, RestAlignment, ClosingWrap and ClosingAlignment in that order and
        /// returns false at the first mismatch.
        /// </summary>
        internal static bool EqualsInitializerExpressionOptions(InitializerExpressionOptions @this, InitializerExpressionOptions that, IEqualityComparer comp, Unit unitVar) {
            return @this.RestWrap.Equals(that.RestWrap, comp)
                && AlignmentEquals(@this.RestAlignment, that.RestAlignment, comp)
                && @this.ClosingWrap.Equals(that.ClosingWrap, comp)
                && AlignmentEquals(@this.ClosingAlignment, that.ClosingAlignment, comp);
        }

        /// <summary>
        /// Orders type-parameter options by Wrap, then the Alignment pair, and last by the
        /// WrapConstraints flag, where false sorts before true.
        /// </summary>
        internal static int CompareTypeParameterOptions(TypeParameterOptions @this, TypeParameterOptions obj, Unit unitVar) {
            IComparer comparer = LanguagePrimitives.GenericComparer;
            int result = @this.Wrap.CompareTo(obj.Wrap, comparer);
            if (result != 0) {
                return result;
            }
            result = CompareAlignment(@this.Alignment, obj.Alignment, comparer);
            if (result != 0) {
                return result;
            }
            return CompareFlags(@this.WrapConstraints, obj.WrapConstraints);
        }

        /// <summary>
        /// Comparer-threading twin: comp reaches Wrap and the alignment kind, while the flag is
        /// compared by value alone.
        /// </summary>
        internal static int CompareTypeParameterOptionsWithComparer(IComparer comp, TypeParameterOptions @this, TypeParameterOptions objTemp, Unit unitVar) {
            int result = @this.Wrap.CompareTo(objTemp.Wrap, comp);
            if (result != 0) {
                return result;
            }
            result = CompareAlignment(@this.Alignment, objTemp.Alignment, comp);
            if (result != 0) {
                return result;
            }
            return CompareFlags(@this.WrapConstraints, objTemp.WrapConstraints);
        }

        /// <summary>
        /// Orders base-list options by ColonAlign, then BaseListSeparatorWrap, then
        /// BaseListSeparatorAlign, returning the first nonzero step.
        /// </summary>
        internal static int CompareBaseListWrappingOptions(BaseListWrappingOptions @this, BaseListWrappingOptions obj, Unit unitVar) {
            IComparer comparer = LanguagePrimitives.GenericComparer;
            int result = CompareAlignment(@this.ColonAlign, obj.ColonAlign, comparer);
            if (result != 0) {
                return result;
            }
            result = @this.BaseListSeparatorWrap.CompareTo(obj.BaseListSeparatorWrap, comparer);
            if (result != 0) {
                return result;
            }
            return CompareAlignment(@this.BaseListSeparatorAlign, obj.BaseListSeparatorAlign, comparer);
        }

        /// <summary>
        /// The same three base-list fields in the same order, with the caller's comparer passed
        /// into each.
        /// </summary>
        internal static int CompareBaseListWrappingOptionsWithComparer(IComparer comp, BaseListWrappingOptions @this, BaseListWrappingOptions objTemp, Unit unitVar) {
            int result = CompareAlignment(@this.ColonAlign, objTemp.ColonAlign, comp);
            if (result != 0) {
                return result;
            }
            result = @this.BaseListSeparatorWrap.CompareTo(objTemp.BaseListSeparatorWrap, comp);
            if (result != 0) {
                return result;
            }
            return CompareAlignment(@this.BaseListSeparatorAlign, objTemp.BaseListSeparatorAlign, comp);
        }

        /// <summary>
        /// Checks ColonWrap, ColonAlign, BaseListSeparatorWrap and BaseListSeparatorAlign left to
        /// right and stops at the first difference.
        /// </summary>
        internal static bool EqualsBaseListWrappingOptions(BaseListWrappingOptions @this, BaseListWrappingOptions that, IEqualityComparer comp, Unit unitVar) {
            return @this.ColonWrap.Equals(that.ColonWrap, comp)
                && AlignmentEquals(@this.ColonAlign, that.ColonAlign, comp)
                && @this.BaseListSeparatorWrap.Equals(that.BaseListSeparatorWrap, comp)
                && AlignmentEquals(@this.BaseListSeparatorAlign, that.BaseListSeparatorAlign, comp);
        }

        /// <summary>
        /// Forwards to the comparer-based stage one with F#'s generic comparer, so the plain and
        /// comparer-based chains share one field list: Arrow, TypeParameters, Coalesce, BaseList
        /// and CtorInit.
        /// </summary>
        internal static int CompareWrappingOptionsStageOne(WrappingOptions @this, WrappingOptions obj, Unit unitVar) {
            return CompareWrappingOptionsStageOneWithComparer(LanguagePrimitives.GenericComparer, @this, obj, null);
        }

        /// <summary>
        /// Second stage of the WrappingOptions ordering. A positive n, handed down from stage
        /// three, is returned as is. Otherwise it compares CollectionInitializer,
        /// ObjectInitializer, ChainedMethodCalls and Lambda, then hands off to stage one.
        /// </summary>
        internal static int CompareWrappingOptionsStageTwo(WrappingOptions @this, WrappingOptions obj, int n, Unit unitVar) {
            if (n > 0) {
                return n;
            }
            IComparer comparer = LanguagePrimitives.GenericComparer;
            // Each nested option record is compared through F#'s generic comparison with the given
            // comparer, which dispatches to that record's own comparison logic.
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, @this.CollectionInitializer, obj.CollectionInitializer);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, @this.ObjectInitializer, obj.ObjectInitializer);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, @this.ChainedMethodCalls, obj.ChainedMethodCalls);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, @this.Lambda, obj.Lambda);
            if (result != 0) {
                return result;
            }
            return CompareWrappingOptionsStageOne(@this, obj, null);
        }

        /// <summary>
        /// Third stage: compares Assignment, Logical, Parameters, Arguments and ArrayInitializer.
        /// It resolves the ArrayInitializer result by splitting on its sign instead of testing for
        /// nonzero.
        /// </summary>
        internal static int CompareWrappingOptionsStageThree(WrappingOptions @this, WrappingOptions obj, Unit unitVar) {
            IComparer comparer = LanguagePrimitives.GenericComparer;
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, @this.Assignment, obj.Assignment);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, @this.Logical, obj.Logical);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, @this.Parameters, obj.Parameters);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, @this.Arguments, obj.Arguments);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, @this.ArrayInitializer, obj.ArrayInitializer);
            // Only a negative result returns here. A positive one goes to stage two as n and comes
            // straight back, and zero lets stage two go on. For example, -1 returns from this
            // line, 1 comes back through stage two's early return, and 0 moves on to
            // CollectionInitializer. Either way, any nonzero ArrayInitializer result ends the
            // comparison.
            if (result < 0) {
                return result;
            }
            return CompareWrappingOptionsStageTwo(@this, obj, result, null);
        }

        /// <summary>
        /// Outermost stage shown for WrappingOptions. A positive seed n wins outright. Otherwise it
        /// compares Query, Binary, Relational and Bitwise, then continues through stages three, two
        /// and one. The full field order is Query, Binary, Relational, Bitwise, Assignment,
        /// Logical, Parameters, Arguments, ArrayInitializer, CollectionInitializer,
        /// ObjectInitializer, ChainedMethodCalls, Lambda, Arrow, TypeParameters, Coalesce, BaseList
        /// and CtorInit.
        /// </summary>
        internal static int CompareWrappingOptionsStageFour(WrappingOptions @this, WrappingOptions obj, int n, Unit unitVar) {
            if (n > 0) {
                return n;
            }
            IComparer comparer = LanguagePrimitives.GenericComparer;
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, @this.Query, obj.Query);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, @this.Binary, obj.Binary);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, @this.Relational, obj.Relational);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, @this.Bitwise, obj.Bitwise);
            if (result != 0) {
                return result;
            }
            return CompareWrappingOptionsStageThree(@this, obj, null);
        }

        /// <summary>
        /// Last link of the chain. The CtorInit result is returned unchanged, so a 0 here means
        /// every field compared along the chain was equal.
        /// </summary>
        internal static int CompareWrappingOptionsStageOneWithComparer(IComparer comp, WrappingOptions @this, WrappingOptions objTemp, Unit unitVar) {
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.Arrow, objTemp.Arrow);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.TypeParameters, objTemp.TypeParameters);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.Coalesce, objTemp.Coalesce);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.BaseList, objTemp.BaseList);
            if (result != 0) {
                return result;
            }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.CtorInit, objTemp.CtorInit);
        }

        /// <summary>
        /// Comparer-threading stage two. It passes comp on to stage one instead of falling back to
        /// the generic comparer, so a custom comparer reaches every remaining field.
        /// </summary>
        internal static int CompareWrappingOptionsStageTwoWithComparer(IComparer comp, WrappingOptions @this, WrappingOptions objTemp, int n, Unit unitVar) {
            if (n > 0) {
                return n;
            }
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.CollectionInitializer, objTemp.CollectionInitializer);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.ObjectInitializer, objTemp.ObjectInitializer);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.ChainedMethodCalls, objTemp.ChainedMethodCalls);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.Lambda, objTemp.Lambda);
            if (result != 0) {
                return result;
            }
            return CompareWrappingOptionsStageOneWithComparer(comp, @this, objTemp, null);
        }

        /// <summary>
        /// Comparer-threading stage three, with the same sign split on ArrayInitializer. A negative
        /// result returns here, and a non-negative one goes to stage two as its seed.
        /// </summary>
        internal static int CompareWrappingOptionsStageThreeWithComparer(IComparer comp, WrappingOptions @this, WrappingOptions objTemp, Unit unitVar) {
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.Assignment, objTemp.Assignment);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.Logical, objTemp.Logical);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.Parameters, objTemp.Parameters);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.Arguments, objTemp.Arguments);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.ArrayInitializer, objTemp.ArrayInitializer);
            // Same split as the plain stage three: -1 returns here, 1 is echoed back by stage two,
            // and 0 continues to the next fields.
            if (result < 0) {
                return result;
            }
            return CompareWrappingOptionsStageTwoWithComparer(comp, @this, objTemp, result, null);
        }

        /// <summary>
        /// Comparer-threading outermost stage. Its positive-seed rule and its field order match
        /// CompareWrappingOptionsStageFour, so both orderings agree under the generic comparer.
        /// </summary>
        internal static int CompareWrappingOptionsStageFourWithComparer(IComparer comp, WrappingOptions @this, WrappingOptions objTemp, int n, Unit unitVar) {
            if (n > 0) {
                return n;
            }
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.Query, objTemp.Query);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.Binary, objTemp.Binary);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.Relational, objTemp.Relational);
            if (result != 0) {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.Bitwise, objTemp.Bitwise);
            if (result != 0) {
                return result;
            }
            return CompareWrappingOptionsStageThreeWithComparer(comp, @this, objTemp, null);
        }

        /// <summary>
        /// Folds 19 nested hashes from zero, from CtorInit first to Ternary last. Each nested
        /// record is hashed with comp through F#'s generic hashing, and the running value goes
        /// through CombineHash. Reordering these lines changes every resulting hash.
        /// </summary>
        internal static int HashWrappingOptions(IEqualityComparer comp, WrappingOptions @this, Unit unitVar) {
            int hash = 0;
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.CtorInit));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.BaseList));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.Coalesce));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.TypeParameters));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.Arrow));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.Lambda));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.ChainedMethodCalls));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.ObjectInitializer));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.CollectionInitializer));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.ArrayInitializer));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.Arguments));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.Parameters));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.Logical));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.Assignment));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.Bitwise));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.Relational));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.Binary));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.Query));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.Ternary));
            return hash;
        }

        /// <summary>
        /// First equality stage with a caller-supplied comparer: checks ObjectInitializer,
        /// ChainedMethodCalls, Lambda, Arrow, TypeParameters, Coalesce, BaseList and CtorInit, and
        /// returns false at the first difference.
        /// </summary>
        internal static bool EqualsWrappingOptionsStageOneWithComparer(WrappingOptions @this, WrappingOptions that, IEqualityComparer comp, Unit unitVar) {
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.ObjectInitializer, that.ObjectInitializer)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.ChainedMethodCalls, that.ChainedMethodCalls)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.Lambda, that.Lambda)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.Arrow, that.Arrow)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.TypeParameters, that.TypeParameters)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.Coalesce, that.Coalesce)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.BaseList, that.BaseList)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.CtorInit, that.CtorInit);
        }

        /// <summary>
        /// Checks eight fields (Relational, Bitwise, Assignment, Logical, Parameters, Arguments,
        /// ArrayInitializer and CollectionInitializer) and then defers to the comparer-based first
        /// stage. A mismatch in an early field skips all later checks.
        /// </summary>
        internal static bool EqualsWrappingOptionsStageTwoWithComparer(WrappingOptions @this, WrappingOptions that, IEqualityComparer comp, Unit unitVar) {
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.Relational, that.Relational)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.Bitwise, that.Bitwise)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.Assignment, that.Assignment)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.Logical, that.Logical)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.Parameters, that.Parameters)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.Arguments, that.Arguments)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.ArrayInitializer, that.ArrayInitializer)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.CollectionInitializer, that.CollectionInitializer)
                && EqualsWrappingOptionsStageOneWithComparer(@this, that, comp, null);
        }

        /// <summary>
        /// Equality without a comparer argument, using F#'s equivalence-relation (ER) semantics,
        /// under which a floating NaN equals itself. It checks ten fields from ArrayInitializer
        /// through CtorInit.
        /// </summary>
        internal static bool EqualsWrappingOptionsStageOne(WrappingOptions @this, WrappingOptions obj, Unit unitVar) {
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.ArrayInitializer, obj.ArrayInitializer)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.CollectionInitializer, obj.CollectionInitializer)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.ObjectInitializer, obj.ObjectInitializer)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.ChainedMethodCalls, obj.ChainedMethodCalls)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.Lambda, obj.Lambda)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.Arrow, obj.Arrow)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.TypeParameters, obj.TypeParameters)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.Coalesce, obj.Coalesce)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.BaseList, obj.BaseList)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.CtorInit, obj.CtorInit);
        }

        /// <summary>
        /// Outer ER equality stage: checks Ternary, Query, Binary, Relational, Bitwise, Assignment,
        /// Logical, Parameters and Arguments, then the ten fields of the first stage, 19 fields in
        /// all.
        /// </summary>
        internal static bool EqualsWrappingOptionsStageTwo(WrappingOptions @this, WrappingOptions obj, Unit unitVar) {
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.Ternary, obj.Ternary)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.Query, obj.Query)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.Binary, obj.Binary)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.Relational, obj.Relational)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.Bitwise, obj.Bitwise)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.Assignment, obj.Assignment)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.Logical, obj.Logical)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.Parameters, obj.Parameters)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.Arguments, obj.Arguments)
                && EqualsWrappingOptionsStageOne(@this, obj, null);
        }

        /// <summary>
        /// Runs once, before the first use of any static member of this class. Until then the
        /// repository fields it assigns keep whatever values they held before.
        /// </summary>
        static WrappingOptionsComparers() {
            // Each id is stored before the counter step that follows it, so the counter only ever
            // advances past fields that have already been written.
            WrappingOptionsRepository.ternaryExpressionOptionId = "{cd721fc1-23fb-4d88-a9f0-42d6b318a32b}";
            // Volatile.Write has release semantics. Another thread that reads this counter value
            // with an acquiring read also sees the id stored just before it.
            Volatile.Write(ref WrappingOptionsRepository.InitCounter, 1);
            WrappingOptionsRepository.queryExpressionOptionId = "{48f3f6c0-b3c2-4567-b071-33af7480c9a3}";
            Volatile.Write(ref WrappingOptionsRepository.InitCounter, 2);
            WrappingOptionsRepository.binaryExpressionOptionId = "{a2c75ad7-ba6a-49ca-8070-6d9e3c52e3c6}";
            Volatile.Write(ref WrappingOptionsRepository.InitCounter, 3);
            WrappingOptionsRepository.relationalExpressionOptionId = "{0e2d0391-24ba-4ed8-aeb4-1b3e9f26be55}";
            Volatile.Write(ref WrappingOptionsRepository.InitCounter, 4);
            WrappingOptionsRepository.assignmentExpressionOptionId = "{10e904ea-f51d-4c32-9320-1b93fa557564}";
            Volatile.Write(ref WrappingOptionsRepository.InitCounter, 6);
            WrappingOptionsRepository.logicalExpressionOptionId = "{4246b900-cbb3-44f4-b59e-b3055fb4f7bc}";
            Volatile.Write(ref WrappingOptionsRepository.InitCounter, 7);
            WrappingOptionsRepository.wrapParametersOptionId = "{5A186AB9-03A5-4BFE-83B1-B99B3B8408BC}";
            Volatile.Write(ref WrappingOptionsRepository.InitCounter, 8);
            WrappingOptionsRepository.wrapArgumentsOptionId = "{25746bdc-0a43-4741-a740-20784691314b}";
            Volatile.Write(ref WrappingOptionsRepository.InitCounter, 9);
            WrappingOptionsRepository.wrapArrayInitializerOptionId = "{8739877d-3674-40ae-90c4-38b2b160e92b}";
            Volatile.Write(ref WrappingOptionsRepository.InitCounter, 10);
            WrappingOptionsRepository.wrapCollectionInitializerOptionId = "{a940ae15-f98a-4b7d-8357-2214eb421250}";
            Volatile.Write(ref WrappingOptionsRepository.InitCounter, 11);
            WrappingOptionsRepository.wrapObjectInitializerOptionId = "{0414181a-3915-4d0c-81d3-3bc7718da90f}";
            Volatile.Write(ref WrappingOptionsRepository.InitCounter, 12);
            WrappingOptionsRepository.wrapChainedMethodCallsOptionId = "{ea60e2ab-d67a-45e8-ab42-36d747c494c}";
            Volatile.Write(ref WrappingOptionsRepository.InitCounter, 13);
            WrappingOptionsRepository.wrapLambdaExpressionOptionId = "{5f4ed422-88b9-4e95-8401-cef404d645d6}";
            Volatile.Write(ref WrappingOptionsRepository.InitCounter, 14);
            WrappingOptionsRepository.arrowExpressionOptionId = "{0531de5e-ff20-4043-a67c-eeef76a8f3c3}";
            Volatile.Write(ref WrappingOptionsRepository.InitCounter, 15);
            WrappingOptionsRepository.typeParamListOptionId = "{08fa5953-cc71-4ded-bd41-ef5d5b690585}";
            Volatile.Write(ref WrappingOptionsRepository.InitCounter, 16);
            WrappingOptionsRepository.coalesceExpressionOptionId = "{dc060d33-cfc0-411e-9508-8d27b84934e8}";
            Volatile.Write(ref WrappingOptionsRepository.InitCounter, 17);
            WrappingOptionsRepository.baseListWrappingOptionId = "{b25d25a0-dd92-45ed-88ef-51953e28222c}";
            Volatile.Write(ref WrappingOptionsRepository.InitCounter, 18);
            // Pairs each option id with a sample line of C# source used as its preview. 17 keys
            // read the repository fields assigned above, so those assignments must come first, or
            // these keys would hold the fields' earlier values. The other 2 keys are literal
            // strings. The last two samples use CRLF line breaks.
            Tuple<string, string>[] previews = new[] {
                new Tuple<string, string>(WrappingOptionsRepository.ternaryExpressionOptionId, "var value = condition ? FromSomeMethod() : FromAnotherMethod();"),
                new Tuple<string, string>(WrappingOptionsRepository.queryExpressionOptionId, "var value = from ch in name where char.IsLetter(ch) orderby ch select char.ToLower(ch);"),
                new Tuple<string, string>(WrappingOptionsRepository.binaryExpressionOptionId, "var value = 1 + 2 + 3 + 4 + 5;"),
                new Tuple<string, string>(WrappingOptionsRepository.relationalExpressionOptionId, "var value = a > b || c < d || e >= f || g <= h || i == j || k != l;"),
                new Tuple<string, string>("{fea50ebc-99c9-4599-9b55-bf2961b9cc95}", "var value = a | b & c ^ d;"),
                new Tuple<string, string>(WrappingOptionsRepository.assignmentExpressionOptionId, "var value = a = b = c = d;"),
                new Tuple<string, string>(WrappingOptionsRepository.logicalExpressionOptionId, "var value = a && b || c && d || e;"),
                new Tuple<string, string>(WrappingOptionsRepository.wrapParametersOptionId, "void MethodName(int a, int b, int c, int d) { }"),
                new Tuple<string, string>(WrappingOptionsRepository.wrapArgumentsOptionId, "var value = MethodCall(a, b, c, d);"),
                new Tuple<string, string>(WrappingOptionsRepository.wrapArrayInitializerOptionId, @"var letters = new string[] { ""A"", ""B"", ""C"", ""D"", ""E"", ""F"" };"),
                new Tuple<string, string>(WrappingOptionsRepository.wrapCollectionInitializerOptionId, "var digits = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };"),
                new Tuple<string, string>(WrappingOptionsRepository.wrapObjectInitializerOptionId, @"var country = new Country() { Name = ""Iceland"", Area = 102775, Population = 332529 };"),
                new Tuple<string, string>(WrappingOptionsRepository.wrapChainedMethodCallsOptionId, "var value = eval.MethodCall1().MethodCall2().MethodCall3();"),
                new Tuple<string, string>(WrappingOptionsRepository.wrapLambdaExpressionOptionId, "var value = () => MethodCall();"),
                new Tuple<string, string>(WrappingOptionsRepository.arrowExpressionOptionId, @"public string GetGreeting() => ""Hello, World!"";"),
                new Tuple<string, string>(WrappingOptionsRepository.typeParamListOptionId, "class TestClass<T1, T2> where T1 : class where T2 : new() { }"),
                new Tuple<string, string>(WrappingOptionsRepository.coalesceExpressionOptionId, "var value = a ?? b;"),
                new Tuple<string, string>(WrappingOptionsRepository.baseListWrappingOptionId, "public class TestClass : BaseClass, IService1, IService2\r\n{\r\n}\r\n"),
                new Tuple<string, string>("{4db5e14f-8f4c-416f-9b59-7e9239f2150e}", "public class TestClass : BaseClass\r\n{\r\n  public TestClass(int value) : base(value)\r\n  {\r\n  }\r\n}\r\n")
            };
            // ListModule.OfArray turns the array into an F# list, and CreateDictionary builds a
            // lookup from that list keyed by the id string.
            WrappingOptionsRepository.nameToPreviewRepository = ExtraTopLevelOperators.CreateDictionary<string, string>(ListModule.OfArray(previews));
            // Written after nameToPreviewRepository is assigned, so a reader that observes this
            // final value with an acquiring read also sees the finished dictionary.
            Volatile.Write(ref WrappingOptionsRepository.InitCounter, 39);
        }
    }
}
