/*
 * An immutable F# record of three settings: a wrap option, an alignment pair of AlignKind and a
 * number, and a flag for constraints. Equality and hashing go field by field through an equality
 * comparer, ordering is handed entirely to WrappingOptionsComparers, and ToString prints the
 * fields with F# structured formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// Wrap and align settings for type parameter lists, and whether `where` constraints wrap. Ordering is the one in WrappingOptionsComparers.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TypeParameterOptions : IEquatable<TypeParameterOptions>, IStructuralEquatable, IComparable<TypeParameterOptions>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WrapOption wrap;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tuple<AlignKind, int> alignment;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool wrapConstraints;

        /// <summary>
        /// The fields are readonly and set only here, so a value never changes after construction
        /// and its hash stays stable while it is a key in a dictionary or set.
        /// </summary>
        public TypeParameterOptions(WrapOption wrap, Tuple<AlignKind, int> alignment, bool wrapConstraints)
        {
            this.wrap = wrap;
            this.alignment = alignment;
            this.wrapConstraints = wrapConstraints;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public WrapOption Wrap => wrap;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Tuple<AlignKind, int> Alignment => alignment;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public bool WrapConstraints => wrapConstraints;

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TypeParameterOptions, string>, Unit, string, string, TypeParameterOptions>("%+A")).Invoke(this);
        }

        /// <summary>
        /// A null argument gives 1, so any value sorts after null; otherwise the result is whatever
        /// WrappingOptionsComparers returns, with null passed as its last argument.
        /// </summary>
        public int CompareTo(TypeParameterOptions obj)
        {
            if (obj == null)
                return 1;
            return WrappingOptionsComparers.CompareTypeParameterOptions(this, obj, null);
        }

        /// <summary>
        /// The cast comes first, so an argument of another type throws InvalidCastException, while
        /// null passes the cast and yields 1 in the overload above.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((TypeParameterOptions)obj);
        }

        /// <summary>
        /// The null rule matches the overload above, but here the caller's comparer is handed on to
        /// WrappingOptionsComparers.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            TypeParameterOptions other = (TypeParameterOptions)obj;
            if (other == null)
                return 1;
            return WrappingOptionsComparers.CompareTypeParameterOptionsWithComparer(comp, this, other, null);
        }

        /// <summary>
        /// Folds the field hashes from 0 in the order wrapConstraints, alignment, wrap: each step
        /// adds the field hash, num &lt;&lt; 6 and num &gt;&gt; 2 to a fixed constant, wrapping on
        /// overflow under C#'s default unchecked arithmetic. After the first step num is just the
        /// constant plus the hash of wrapConstraints.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, wrapConstraints) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, alignment) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, wrap) + ((num << 6) + (num >> 2)));
            return num;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Fields are tested in declaration order and the first mismatch returns false; null or a
        /// value of another type fails the pattern and gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is TypeParameterOptions other))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, wrap, other.wrap))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, alignment, other.alignment))
                return false;
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, wrapConstraints, other.wrapConstraints))
                return false;
            return true;
        }

        /// <summary>
        /// Uses the same generic comparer as GetHashCode(), so values equal here also hash alike.
        /// </summary>
        public bool Equals(TypeParameterOptions obj)
        {
            return Equals(obj, LanguagePrimitives.GenericEqualityComparer);
        }

        public sealed override bool Equals(object obj)
        {
            return obj is TypeParameterOptions other && Equals(other);
        }
    }
}
