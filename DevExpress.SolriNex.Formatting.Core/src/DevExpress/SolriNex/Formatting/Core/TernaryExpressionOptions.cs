/*
 * Holds three settings, two WrapOptions and an (AlignKind, int) tuple, as one immutable value with
 * record-style equality, hashing and ordering. Equality and hashing are computed here field by
 * field. Both ordering overloads hand the work to WrappingOptionsComparers once null has been
 * handled, so adding or reordering fields means changing both places.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// Wrap settings before `?` and before `:` of a conditional expression, and its alignment. Ordering is the one in WrappingOptionsComparers.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TernaryExpressionOptions : IEquatable<TernaryExpressionOptions>, IStructuralEquatable, IComparable<TernaryExpressionOptions>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WrapOption questionWrap;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WrapOption colonWrap;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tuple<AlignKind, int> alignment;

        /// <summary>
        /// Stores the three arguments without checks, in the order question, colon, alignment.
        /// </summary>
        public TernaryExpressionOptions(WrapOption questionWrap, WrapOption colonWrap, Tuple<AlignKind, int> alignment)
        {
            this.questionWrap = questionWrap;
            this.colonWrap = colonWrap;
            this.alignment = alignment;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public WrapOption QuestionWrap => questionWrap;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public WrapOption ColonWrap => colonWrap;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public Tuple<AlignKind, int> Alignment => alignment;

        public override string ToString()
        {
            // Printed with FSharp.Core printf and the %+A format.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TernaryExpressionOptions, string>, Unit, string, string, TernaryExpressionOptions>("%+A")).Invoke(this);
        }

        public int CompareTo(TernaryExpressionOptions obj)
        {
            // Null is handled before the helper is called: any instance compared with null returns
            // 1.
            if (obj == null)
                return 1;
            return WrappingOptionsComparers.CompareTernaryOptions(this, obj, null);
        }

        public int CompareTo(object obj)
        {
            // An argument that is not a TernaryExpressionOptions makes the cast throw
            // InvalidCastException. Null gives 1.
            return CompareTo((TernaryExpressionOptions)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            TernaryExpressionOptions other = (TernaryExpressionOptions)obj;
            if (other == null)
                return 1;
            // Passes the caller's comparer first, then both operands, to the comparer-aware
            // helper.
            return WrappingOptionsComparers.CompareTernaryOptionsWithComparer(comp, this, other, null);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // Folds the fields in reverse declaration order (alignment, colonWrap, questionWrap),
            // each as constant + hash + (num << 6) + (num >> 2). Only this first round starts from
            // num = 0.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, alignment) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, colonWrap) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, questionWrap) + ((num << 6) + (num >> 2)));
            return num;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Null and other types fail here. Then questionWrap, colonWrap and alignment are
            // compared in declaration order, stopping at the first mismatch.
            if (!(obj is TernaryExpressionOptions other))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, questionWrap, other.questionWrap))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, colonWrap, other.colonWrap))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, alignment, other.alignment))
                return false;
            return true;
        }

        public bool Equals(TernaryExpressionOptions obj)
        {
            // GenericEqualityComparer here matches the comparer GetHashCode uses, so equal values
            // share a hash.
            return Equals(obj, LanguagePrimitives.GenericEqualityComparer);
        }

        public sealed override bool Equals(object obj)
        {
            // Runs the type test first, so null and unrelated objects give false.
            return obj is TernaryExpressionOptions other && Equals(other);
        }
    }
}
