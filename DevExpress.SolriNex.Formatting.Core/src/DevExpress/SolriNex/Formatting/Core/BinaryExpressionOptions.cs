/*
 * Stores how an arithmetic binary operator wraps and how its operands align, as an immutable
 * record with value semantics built on the F# core library. The typed CompareTo, Equals and
 * GetHashCode use the F# generic comparers, and the overloads that take a comparer do the same
 * field-by-field work with the one passed in. Comparisons take wrapBinary first and align second,
 * and stop at the first difference.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// Wrap and align settings for arithmetic binary operators.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class BinaryExpressionOptions : IEquatable<BinaryExpressionOptions>, IStructuralEquatable, IComparable<BinaryExpressionOptions>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WrapOption wrapBinary;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tuple<AlignKind, int> align;

        public BinaryExpressionOptions(WrapOption wrapBinary, Tuple<AlignKind, int> align)
        {
            this.wrapBinary = wrapBinary;
            this.align = align;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public WrapOption WrapBinary => wrapBinary;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Tuple<AlignKind, int> Align => align;

        public override string ToString()
        {
            // Renders the record through the F# %A printer instead of the default type name.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<BinaryExpressionOptions, string>, Unit, string, string, BinaryExpressionOptions>("%+A")).Invoke(this);
        }

        public int CompareTo(BinaryExpressionOptions obj)
        {
            // A null argument makes this instance the greater one. Null therefore sorts ahead of
            // every instance.
            if (obj == null)
                return 1;
            // For example, two records with different wrap options are ordered by those options
            // alone, whatever their alignments hold.
            int cwrapBinary = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, wrapBinary, obj.wrapBinary);
            if (cwrapBinary != 0)
                return cwrapBinary;
            int calign = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, align, obj.align);
            if (calign != 0)
                return calign;
            return 0;
        }

        public int CompareTo(object obj)
        {
            // The cast comes first, so passing a value of another type throws
            // InvalidCastException, while passing null reaches the null check in the typed
            // overload.
            return CompareTo((BinaryExpressionOptions)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // A null argument casts without error and then takes the early return of 1.
            BinaryExpressionOptions other = (BinaryExpressionOptions)obj;
            if (other == null)
                return 1;
            int cwrapBinary = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, wrapBinary, other.wrapBinary);
            if (cwrapBinary != 0)
                return cwrapBinary;
            int calign = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, align, other.align);
            if (calign != 0)
                return calign;
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // With num at 0 the shift term vanishes, so this step gives -1640531527 plus the hash
            // of align. That sum is then mixed, shifted, into the next step.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, align) + ((num << 6) + (num >> 2)));
            // The two fields hash in a fixed order, align then wrapBinary. Records that are equal
            // field by field therefore get the same hash.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, wrapBinary) + ((num << 6) + (num >> 2)));
            return num;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Any non-record argument, null included, is unequal without a field check.
            if (!(obj is BinaryExpressionOptions other))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, wrapBinary, other.wrapBinary))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, align, other.align))
                return false;
            return true;
        }

        public bool Equals(BinaryExpressionOptions obj)
        {
            // Routes through the comparer overload, so a null argument fails its type test and
            // returns false.
            return Equals(obj, LanguagePrimitives.GenericEqualityComparer);
        }

        public sealed override bool Equals(object obj)
        {
            return obj is BinaryExpressionOptions other && Equals(other);
        }
    }
}
