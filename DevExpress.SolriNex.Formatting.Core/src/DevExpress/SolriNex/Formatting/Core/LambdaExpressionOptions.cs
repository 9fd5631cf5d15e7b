/*
 * Holds two immutable settings, a WrapOption and an (AlignKind, int) tuple, and gives them F#
 * record behavior by hand: structural equality, hashing and three-way ordering. Comparison and
 * equality visit wrapLambda first and align second, while the hash folds align in before
 * wrapLambda.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// Wrap and align settings for the body of a lambda expression.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LambdaExpressionOptions : IEquatable<LambdaExpressionOptions>, IStructuralEquatable, IComparable<LambdaExpressionOptions>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WrapOption wrapLambda;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tuple<AlignKind, int> align;

        /// <summary>
        /// Stores both arguments without any checks, so a null align tuple is kept as it is.
        /// </summary>
        public LambdaExpressionOptions(WrapOption wrapLambda, Tuple<AlignKind, int> align)
        {
            this.wrapLambda = wrapLambda;
            this.align = align;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public WrapOption WrapLambda => wrapLambda;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Tuple<AlignKind, int> Align => align;

        public override string ToString()
        {
            // Formats the whole record through FSharp.Core printf with the %+A structured pattern.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LambdaExpressionOptions, string>, Unit, string, string, LambdaExpressionOptions>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Uses F# generic comparison field by field and returns the first nonzero result, so align
        /// only breaks ties on wrapLambda. A null argument gives 1, which puts every instance after
        /// null.
        /// </summary>
        public int CompareTo(LambdaExpressionOptions obj)
        {
            if (obj == null)
                return 1;
            int cwrapLambda = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, wrapLambda, obj.wrapLambda);
            if (cwrapLambda != 0)
                return cwrapLambda;
            int calign = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, align, obj.align);
            if (calign != 0)
                return calign;
            return 0;
        }

        public int CompareTo(object obj)
        {
            // A null argument casts to null and gives 1. An object of any other type throws
            // InvalidCastException at the cast.
            return CompareTo((LambdaExpressionOptions)obj);
        }

        /// <summary>
        /// Keeps the same field order and null rule as the typed overload, but passes the caller's
        /// comparer to both field comparisons.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            LambdaExpressionOptions other = (LambdaExpressionOptions)obj;
            if (other == null)
                return 1;
            int cwrapLambda = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, wrapLambda, other.wrapLambda);
            if (cwrapLambda != 0)
                return cwrapLambda;
            int calign = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, align, other.align);
            if (calign != 0)
                return calign;
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // Each step computes constant + fieldHash + (num << 6) + (num >> 2). Because num is
            // still 0 here, the shifts add nothing and the result is just the constant plus
            // hash(align).
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, align) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, wrapLambda) + ((num << 6) + (num >> 2)));
            return num;
        }

        public sealed override int GetHashCode()
        {
            // Uses the same generic equality comparer as Equals(LambdaExpressionOptions), so equal
            // values get equal hashes.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Null and other types fail the type test. After that, the first field that differs
            // ends the check.
            if (!(obj is LambdaExpressionOptions other))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, wrapLambda, other.wrapLambda))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, align, other.align))
                return false;
            return true;
        }

        public bool Equals(LambdaExpressionOptions obj)
        {
            return Equals(obj, LanguagePrimitives.GenericEqualityComparer);
        }

        public sealed override bool Equals(object obj)
        {
            return obj is LambdaExpressionOptions other && Equals(other);
        }
    }
}
