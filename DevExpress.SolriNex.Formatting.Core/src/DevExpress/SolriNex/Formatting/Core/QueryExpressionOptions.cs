/*
 * Packages the wrap and alignment settings as an immutable, record-like object whose equality,
 * hash and ordering are built from its two fields. The constructor fixes both fields and the
 * properties expose them. Ordering and equality examine wrapQuery and then align, while the hash
 * mixes in align and then wrapQuery.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// Wrap and align settings for query expressions (from, where, select clauses).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class QueryExpressionOptions : IEquatable<QueryExpressionOptions>, IStructuralEquatable, IComparable<QueryExpressionOptions>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WrapOption wrapQuery;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tuple<AlignKind, int> align;

        /// <summary>
        /// Keeps both values exactly as passed; nothing here rejects a null tuple.
        /// </summary>
        public QueryExpressionOptions(WrapOption wrapQuery, Tuple<AlignKind, int> align)
        {
            this.wrapQuery = wrapQuery;
            this.align = align;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public WrapOption WrapQuery => wrapQuery;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Tuple<AlignKind, int> Align => align;

        public override string ToString()
        {
            // The text form comes from F# printf with the %+A format applied to the whole object.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<QueryExpressionOptions, string>, Unit, string, string, QueryExpressionOptions>("%+A")).Invoke(this);
        }

        public int CompareTo(QueryExpressionOptions obj)
        {
            // A null right-hand side yields 1, so null ranks below every instance.
            if (obj == null)
                return 1;
            // The wrap setting dominates: a nonzero result here is returned without looking at
            // align.
            int cwrapQuery = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, wrapQuery, obj.wrapQuery);
            if (cwrapQuery != 0)
                return cwrapQuery;
            int calign = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, align, obj.align);
            if (calign != 0)
                return calign;
            return 0;
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for a foreign type. Null casts fine and falls
            // into the null rule of the typed overload.
            return CompareTo((QueryExpressionOptions)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            QueryExpressionOptions other = (QueryExpressionOptions)obj;
            if (other == null)
                return 1;
            // Takes the same two steps as the typed CompareTo, but uses the supplied comparer
            // instead of GenericComparer.
            int cwrapQuery = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, wrapQuery, other.wrapQuery);
            if (cwrapQuery != 0)
                return cwrapQuery;
            int calign = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, align, other.align);
            if (calign != 0)
                return calign;
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // Runs two rounds of num = constant + hash + (num << 6) + (num >> 2). The shifts apply
            // only to the running value, so the order of the rounds matters.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, align) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, wrapQuery) + ((num << 6) + (num >> 2)));
            return num;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is QueryExpressionOptions other))
                return false;
            // The checks stop at the first field that differs. Null and other types have already
            // returned false.
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, wrapQuery, other.wrapQuery))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, align, other.align))
                return false;
            return true;
        }

        public bool Equals(QueryExpressionOptions obj)
        {
            // Routes through the comparer-taking Equals with GenericEqualityComparer, the same
            // comparer GetHashCode uses.
            return Equals(obj, LanguagePrimitives.GenericEqualityComparer);
        }

        public sealed override bool Equals(object obj)
        {
            return obj is QueryExpressionOptions other && Equals(other);
        }
    }
}
