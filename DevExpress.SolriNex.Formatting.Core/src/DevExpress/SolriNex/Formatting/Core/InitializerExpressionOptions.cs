/*
 * Defines an immutable F# record of wrapping settings for an initializer, with the structural
 * comparison, hashing and equality that F# records carry. Comparison and equality each test
 * priority first, then firstWrap, and hand the remaining fields to WrappingOptionsComparers.
 * Hashing is handed over whole. PossibleAligns lists, for each part, the alignment kinds a caller
 * may choose from.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// Wrap and align settings of an array, collection or object initializer: the first element, the rest, and the closing brace, with the priority of this wrap. Ordering, hashing and equality past the head fields are the ones in WrappingOptionsComparers.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class InitializerExpressionOptions : IEquatable<InitializerExpressionOptions>, IStructuralEquatable, IComparable<InitializerExpressionOptions>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// priority is the first key of both ordering and equality.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int priority;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WrapOption firstWrap;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tuple<AlignKind, int> firstAlignment;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WrapOption restWrap;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tuple<AlignKind, int> restAlignment;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WrapOption closingWrap;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tuple<AlignKind, int> closingAlignment;

        /// <summary>
        /// Assigns the seven values without checks; null arguments are stored as they are.
        /// </summary>
        public InitializerExpressionOptions(int priority, WrapOption firstWrap, Tuple<AlignKind, int> firstAlignment, WrapOption restWrap, Tuple<AlignKind, int> restAlignment, WrapOption closingWrap, Tuple<AlignKind, int> closingAlignment)
        {
            this.priority = priority;
            this.firstWrap = firstWrap;
            this.firstAlignment = firstAlignment;
            this.restWrap = restWrap;
            this.restAlignment = restAlignment;
            this.closingWrap = closingWrap;
            this.closingAlignment = closingAlignment;
        }

        /// <summary>
        /// The CompilationMapping indices 0 to 6 mark each field's place in the record, in the same
        /// order as the constructor parameters.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int Priority => priority;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public WrapOption FirstWrap => firstWrap;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public Tuple<AlignKind, int> FirstAlignment => firstAlignment;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public WrapOption RestWrap => restWrap;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public Tuple<AlignKind, int> RestAlignment => restAlignment;

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public WrapOption ClosingWrap => closingWrap;

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public Tuple<AlignKind, int> ClosingAlignment => closingAlignment;

        public override string ToString()
        {
            // Renders the record through F# structured printing with the %+A format.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<InitializerExpressionOptions, string>, Unit, string, string, InitializerExpressionOptions>("%+A")).Invoke(this);
        }

        public int CompareTo(InitializerExpressionOptions obj)
        {
            // A null argument sorts before this instance, so any record compares greater than
            // null.
            if (obj == null)
                return 1;
            // The head fields decide first: with priority 1 here and 2 in obj, the result is
            // negative and nothing after it is looked at.
            int cpriority = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, priority, obj.priority);
            if (cpriority != 0)
                return cpriority;
            int cfirstWrap = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, firstWrap, obj.firstWrap);
            if (cfirstWrap != 0)
                return cfirstWrap;
            // Only reached when priority and firstWrap are equal; WrappingOptionsComparers orders
            // the remaining fields.
            return WrappingOptionsComparers.CompareInitializerExpressionOptionsSeeded(this, obj, 0, null);
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for an object of another type; null casts to
            // null and yields 1.
            return CompareTo((InitializerExpressionOptions)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // Follows the same steps as the typed CompareTo, except that comp, not the generic
            // comparer, orders the head fields and is passed on to the helper.
            InitializerExpressionOptions other = (InitializerExpressionOptions)obj;
            if (other == null)
                return 1;
            int cpriority = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, priority, other.priority);
            if (cpriority != 0)
                return cpriority;
            int cfirstWrap = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, firstWrap, other.firstWrap);
            if (cfirstWrap != 0)
                return cfirstWrap;
            return WrappingOptionsComparers.CompareInitializerExpressionOptionsWithComparer(comp, this, other, null);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The hash comes wholly from WrappingOptionsComparers, with comp passed through.
            return WrappingOptionsComparers.HashInitializerExpressionOptions(comp, this, null);
        }

        public sealed override int GetHashCode()
        {
            // Uses F#'s generic equality comparer, the same comparer that
            // Equals(InitializerExpressionOptions) passes on.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Null or another type is simply unequal and never throws.
            if (!(obj is InitializerExpressionOptions other))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, priority, other.priority))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, firstWrap, other.firstWrap))
                return false;
            // firstAlignment is compared here with comp, and only after the helper has returned
            // true.
            return WrappingOptionsComparers.EqualsInitializerExpressionOptions(this, other, comp, null) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, firstAlignment, other.firstAlignment);
        }

        public bool Equals(InitializerExpressionOptions obj)
        {
            // A null obj fails the type test in Equals(object, IEqualityComparer) and gives false.
            return Equals(obj, LanguagePrimitives.GenericEqualityComparer);
        }

        public sealed override bool Equals(object obj)
        {
            return obj is InitializerExpressionOptions other && Equals(other);
        }

        /// <summary>
        /// The alignments offered for the first element, the rest (which may also align with the first one) and the closing brace. A fresh array each time.
        /// </summary>
        public AlignKind[][] PossibleAligns
        {
            get
            {
                // Index 0 is the first element, 1 the rest and 2 the closing brace; only the rest
                // may use WithFirstListItem.
                return new AlignKind[][] { new AlignKind[] { AlignKind.WithExpression, AlignKind.WithStatement }, new AlignKind[] { AlignKind.WithExpression, AlignKind.WithStatement, AlignKind.WithFirstListItem }, new AlignKind[] { AlignKind.WithExpression, AlignKind.WithStatement } };
            }
        }
    }
}
