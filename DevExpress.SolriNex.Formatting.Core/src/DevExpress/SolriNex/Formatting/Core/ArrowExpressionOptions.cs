/*
 * Holds an immutable pair of settings for expression bodies: a wrap option, and an alignment given
 * as an AlignKind with an integer. It gives the pair value semantics through the F# core library.
 * Equality, ordering and hashing all go field by field, either with the F# generic comparers or
 * with one passed in. Ordering looks at wrapArrow first and reaches align only when the wrap
 * options tie.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// Wrap and align settings for expression bodies after `=&gt;`.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ArrowExpressionOptions : IEquatable<ArrowExpressionOptions>, IStructuralEquatable, IComparable<ArrowExpressionOptions>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WrapOption wrapArrow;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tuple<AlignKind, int> align;

        public ArrowExpressionOptions(WrapOption wrapArrow, Tuple<AlignKind, int> align)
        {
            this.wrapArrow = wrapArrow;
            this.align = align;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public WrapOption WrapArrow => wrapArrow;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Tuple<AlignKind, int> Align => align;

        public override string ToString()
        {
            // Formats the whole record with the F# %A structured printer, so the text follows the
            // current field values.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ArrowExpressionOptions, string>, Unit, string, string, ArrowExpressionOptions>("%+A")).Invoke(this);
        }

        public int CompareTo(ArrowExpressionOptions obj)
        {
            // A null argument makes this instance the greater one, so null sorts before any value.
            if (obj == null)
                return 1;
            // If the wrap options differ, their order is the result and align is never read. Only
            // a tie passes on to the tuple comparison, which orders AlignKind first and then the
            // int.
            int cwrapArrow = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, wrapArrow, obj.wrapArrow);
            if (cwrapArrow != 0)
                return cwrapArrow;
            int calign = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, align, obj.align);
            if (calign != 0)
                return calign;
            return 0;
        }

        public int CompareTo(object obj)
        {
            // The cast runs before any comparison, so an argument of another type throws
            // InvalidCastException instead of returning an order.
            return CompareTo((ArrowExpressionOptions)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            ArrowExpressionOptions other = (ArrowExpressionOptions)obj;
            // Same order as the typed overload, but every field comparison goes through the given
            // comparer instead of the generic one.
            if (other == null)
                return 1;
            int cwrapArrow = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, wrapArrow, other.wrapArrow);
            if (cwrapArrow != 0)
                return cwrapArrow;
            int calign = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, align, other.align);
            if (calign != 0)
                return calign;
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // num starts at 0, so the shift term is 0 here and num becomes -1640531527 +
            // hash(align). The next line shifts that value into the wrap hash.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, align) + ((num << 6) + (num >> 2)));
            // align is hashed before wrapArrow, the reverse of the comparison order. Equal values
            // still hash alike, because both steps always run in this fixed order.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, wrapArrow) + ((num << 6) + (num >> 2)));
            return num;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Null or an object of another type yields false before any field is read.
            if (!(obj is ArrowExpressionOptions other))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, wrapArrow, other.wrapArrow))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, align, other.align))
                return false;
            return true;
        }

        public bool Equals(ArrowExpressionOptions obj)
        {
            // A null argument fails the type test in the comparer overload and so yields false.
            return Equals(obj, LanguagePrimitives.GenericEqualityComparer);
        }

        public sealed override bool Equals(object obj)
        {
            return obj is ArrowExpressionOptions other && Equals(other);
        }
    }
}
