/*
 * Defines an immutable F# record with the wrap and alignment settings of an argument list, and
 * gives it structural comparison, hashing and equality. Ordering and equality test priority, then
 * firstWrap, in this class and leave whatever else is compared to WrappingOptionsComparers, which
 * also computes the whole hash. PossibleAligns gives the AlignKind choices for the two parts.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// Wrap and align settings of an argument list: for the first argument and for the rest, with the priority of this wrap among the others of a line. Ordering, hashing and equality past the head fields are the ones in WrappingOptionsComparers.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class InvocationArgumentListOptions : IEquatable<InvocationArgumentListOptions>, IStructuralEquatable, IComparable<InvocationArgumentListOptions>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The first key of ordering and equality; records that differ here compare without looking
        /// further.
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

        /// <summary>
        /// Stores the five values with no checks.
        /// </summary>
        public InvocationArgumentListOptions(int priority, WrapOption firstWrap, Tuple<AlignKind, int> firstAlignment, WrapOption restWrap, Tuple<AlignKind, int> restAlignment)
        {
            this.priority = priority;
            this.firstWrap = firstWrap;
            this.firstAlignment = firstAlignment;
            this.restWrap = restWrap;
            this.restAlignment = restAlignment;
        }

        /// <summary>
        /// The CompilationMapping indices 0 to 4 give each property's position in the record,
        /// matching the constructor's parameter order.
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

        public override string ToString()
        {
            // Builds the text for the whole record through F# structured printing with the %+A
            // format.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<InvocationArgumentListOptions, string>, Unit, string, string, InvocationArgumentListOptions>("%+A")).Invoke(this);
        }

        public int CompareTo(InvocationArgumentListOptions obj)
        {
            // Any record is greater than null.
            if (obj == null)
                return 1;
            // For example, equal priorities of 3 fall through to firstWrap, while unequal ones
            // return their comparison at once.
            int cpriority = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, priority, obj.priority);
            if (cpriority != 0)
                return cpriority;
            int cfirstWrap = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, firstWrap, obj.firstWrap);
            if (cfirstWrap != 0)
                return cfirstWrap;
            // The helper orders what is left once priority and firstWrap tie.
            return WrappingOptionsComparers.CompareInvocationArgumentOptions(this, obj, null);
        }

        public int CompareTo(object obj)
        {
            // Null becomes a null record and returns 1; an object of another type makes the cast
            // throw InvalidCastException.
            return CompareTo((InvocationArgumentListOptions)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // Works as the typed overload does, but comp orders the head fields and is passed on
            // to the helper.
            InvocationArgumentListOptions other = (InvocationArgumentListOptions)obj;
            if (other == null)
                return 1;
            int cpriority = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, priority, other.priority);
            if (cpriority != 0)
                return cpriority;
            int cfirstWrap = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, firstWrap, other.firstWrap);
            if (cfirstWrap != 0)
                return cfirstWrap;
            return WrappingOptionsComparers.CompareInvocationArgumentOptionsWithComparer(comp, this, other, null);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Takes the whole hash from the helper, using comp.
            return WrappingOptionsComparers.HashInvocationArgumentOptions(comp, this, null);
        }

        public sealed override int GetHashCode()
        {
            // Passes the same generic equality comparer that Equals(InvocationArgumentListOptions)
            // uses.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // A null or foreign obj yields false rather than an exception.
            if (!(obj is InvocationArgumentListOptions other))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, priority, other.priority))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, firstWrap, other.firstWrap))
                return false;
            // The helper's result is returned as it is, with no field compared after it.
            return WrappingOptionsComparers.EqualsInvocationArgumentOptions(this, other, comp, null);
        }

        public bool Equals(InvocationArgumentListOptions obj)
        {
            // Null fails the type test downstream and gives false.
            return Equals(obj, LanguagePrimitives.GenericEqualityComparer);
        }

        public sealed override bool Equals(object obj)
        {
            return obj is InvocationArgumentListOptions other && Equals(other);
        }

        /// <summary>
        /// The alignments offered for the first argument and for the rest, which may also align with the first one. A fresh array each time.
        /// </summary>
        public AlignKind[][] PossibleAligns
        {
            get
            {
                // Index 0 holds the kinds for the first argument and index 1 those for the rest;
                // only the second offers WithFirstListItem.
                return new AlignKind[][] { new AlignKind[] { AlignKind.WithExpression, AlignKind.WithStatement }, new AlignKind[] { AlignKind.WithExpression, AlignKind.WithStatement, AlignKind.WithFirstListItem } };
            }
        }
    }
}
