/*
 * Stores a WrapOption and an (AlignKind, int) alignment tuple as one immutable value, with
 * hand-written record-style equality, hashing and ordering. All three look only at wrapLogical and
 * align. Comparison and equality take wrapLogical first, while hashing takes align first.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// Wrap and align settings for `&amp;&amp;` and `||` expressions.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LogicalExpressionOptions : IEquatable<LogicalExpressionOptions>, IStructuralEquatable, IComparable<LogicalExpressionOptions>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WrapOption wrapLogical;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tuple<AlignKind, int> align;

        /// <summary>
        /// Does no validation: whatever is passed, null included, is stored and later compared.
        /// </summary>
        public LogicalExpressionOptions(WrapOption wrapLogical, Tuple<AlignKind, int> align)
        {
            this.wrapLogical = wrapLogical;
            this.align = align;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public WrapOption WrapLogical => wrapLogical;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Tuple<AlignKind, int> Align => align;

        public override string ToString()
        {
            // Builds the text with FSharp.Core's PrintFormatToString and the %+A pattern, which
            // prints the record's fields.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LogicalExpressionOptions, string>, Unit, string, string, LogicalExpressionOptions>("%+A")).Invoke(this);
        }

        public int CompareTo(LogicalExpressionOptions obj)
        {
            // Null sorts first: any instance compared with null returns 1.
            if (obj == null)
                return 1;
            int cwrapLogical = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, wrapLogical, obj.wrapLogical);
            if (cwrapLogical != 0)
                return cwrapLogical;
            // Reached only when the wrap options tie. The tuple is then compared item by item,
            // AlignKind before the int.
            int calign = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, align, obj.align);
            if (calign != 0)
                return calign;
            return 0;
        }

        public int CompareTo(object obj)
        {
            // The cast rejects objects that are not LogicalExpressionOptions with
            // InvalidCastException. Null passes the cast and yields 1.
            return CompareTo((LogicalExpressionOptions)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // Mirrors the typed CompareTo, but both field comparisons use the comparer the caller
            // passes in.
            LogicalExpressionOptions other = (LogicalExpressionOptions)obj;
            if (other == null)
                return 1;
            int cwrapLogical = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, wrapLogical, other.wrapLogical);
            if (cwrapLogical != 0)
                return cwrapLogical;
            int calign = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, align, other.align);
            if (calign != 0)
                return calign;
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // In this first mixing step num is 0, so (num << 6) + (num >> 2) is 0 and num becomes
            // the constant plus hash(align). The second step shifts that value before adding
            // hash(wrapLogical).
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, align) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, wrapLogical) + ((num << 6) + (num >> 2)));
            return num;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // The is-pattern returns false for null and for other types before any field is
            // compared.
            if (!(obj is LogicalExpressionOptions other))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, wrapLogical, other.wrapLogical))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, align, other.align))
                return false;
            return true;
        }

        public bool Equals(LogicalExpressionOptions obj)
        {
            // Equality and GetHashCode share GenericEqualityComparer, so two equal options hash
            // the same.
            return Equals(obj, LanguagePrimitives.GenericEqualityComparer);
        }

        public sealed override bool Equals(object obj)
        {
            return obj is LogicalExpressionOptions other && Equals(other);
        }
    }
}
