/*
 * Immutable options record for how the colon and the separators of a base list are wrapped and
 * aligned, each as a WrapOption plus an align pair of AlignKind and an integer. The four values
 * are fixed in the constructor, and each With method builds a new instance that copies three of
 * them and replaces one. Equality and hashing cover all four fields. Ordering compares the colon
 * wrap here and hands ties to TriviaFormatting.WrappingOptionsComparers. PossibleAligns supplies
 * fixed lists of AlignKind values for callers to choose from.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core {
    /// <summary>
    /// The CompilationMapping attributes mark this as an F# record, and the Field indices 0 to 3 on
    /// the properties fix the order of the record's fields.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class BaseListWrappingOptions : IEquatable<BaseListWrappingOptions>, IStructuralEquatable, IComparable<BaseListWrappingOptions>, IComparable, IStructuralComparable {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WrapOption ColonWrap;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tuple<AlignKind, int> ColonAlign;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WrapOption BaseListSeparatorWrap;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tuple<AlignKind, int> BaseListSeparatorAlign;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public WrapOption WrapColon {
            get { return this.ColonWrap; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Tuple<AlignKind, int> AlignColon {
            get { return this.ColonAlign; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public WrapOption WrapBaseListSeparator {
            get { return this.BaseListSeparatorWrap; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public Tuple<AlignKind, int> AlignBaseListSeparator {
            get { return this.BaseListSeparatorAlign; }
        }
        /// <summary>
        /// Stores the arguments as given, with no checks. GetHashCode reads both items of each
        /// align tuple, so any instance that gets hashed needs non-null tuples.
        /// </summary>
        public BaseListWrappingOptions(WrapOption wrapColon, Tuple<AlignKind, int> alignColon, WrapOption wrapBaseListSeparator, Tuple<AlignKind, int> alignBaseListSeparator) {
            this.ColonWrap = wrapColon;
            this.ColonAlign = alignColon;
            this.BaseListSeparatorWrap = wrapBaseListSeparator;
            this.BaseListSeparatorAlign = alignBaseListSeparator;
        }
        public override string ToString() {
            // Renders the record with F# structured "%+A" formatting, which prints each field by
            // name with its value.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BaseListWrappingOptions, string>>((PrintfFormat<FSharpFunc<BaseListWrappingOptions, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<BaseListWrappingOptions, string>, Unit, string, string, BaseListWrappingOptions>("%+A")).Invoke(this);
        }
        /// <summary>
        /// A null argument sorts before this instance, so the result is 1. The colon wrap is
        /// compared first with the F# generic comparer, and any nonzero result decides. Only on a
        /// tie are both instances passed to CompareBaseListWrappingOptions.
        /// </summary>
        public int CompareTo(BaseListWrappingOptions obj) {
            if (this != null) {
                if (obj != null) {
                    int num;
                    num = this.ColonWrap.CompareTo((object)obj.ColonWrap, LanguagePrimitives.GenericComparer);
                    if (num < 0)
                        return num;
                    if (num > 0)
                        return num;
                    return TriviaFormatting.WrappingOptionsComparers.CompareBaseListWrappingOptions(this, obj, null);
                }
                return 1;
            }
            return obj != null ? -1 : 0;
        }
        /// <summary>
        /// The cast throws InvalidCastException for an object of another type. A null argument
        /// passes through and yields 1.
        /// </summary>
        public int CompareTo(object obj) {
            return this.CompareTo((BaseListWrappingOptions)obj);
        }
        /// <summary>
        /// Follows the same order as the typed CompareTo, but the caller's comparer is used for the
        /// colon wrap and is also passed to the tie-breaking comparer, so it applies at every step.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            BaseListWrappingOptions expressionOptions = (BaseListWrappingOptions)obj;
            if (this != null) {
                if ((BaseListWrappingOptions)obj != null) {
                    int num;
                    num = this.ColonWrap.CompareTo((object)expressionOptions.ColonWrap, comp);
                    if (num < 0)
                        return num;
                    if (num > 0)
                        return num;

                    return TriviaFormatting.WrappingOptionsComparers.CompareBaseListWrappingOptionsWithComparer(comp, this, expressionOptions, null);
                }
                return 1;
            }
            return (BaseListWrappingOptions)obj != null ? -1 : 0;
        }
        /// <summary>
        /// Folds the fields in the order separator align, separator wrap, colon align, colon wrap.
        /// Each step shifts the running hash and adds a fixed constant, so a change in any field
        /// alters the input to every later step.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            if (this != null) {
                int num = 0;
                int hi = -1640531527;
                Tuple<AlignKind, int> tuple = this.BaseListSeparatorAlign;
                AlignKind obj = tuple.Item1;
                int num2 = tuple.Item2;
                int hashCode1 = obj.GetHashCode(comp);
                // The align pair is mixed as (kind hash * 33) xor the integer. The start value num
                // is 0, so the shift term is 0. For example, kind hash 1 and integer 4 give 33 ^ 4
                // = 37, and hash1 = -1640531527 + 37 = -1640531490.
                int hash1 = hi + (((hashCode1 << 5) + hashCode1 ^ num2) + ((num << 6) + (num >> 2)));
                int hash2 = -1640531527 + (this.BaseListSeparatorWrap.GetHashCode(comp) + (hash1 << 6) + (hash1 >> 2));
                int hi2 = -1640531527;
                Tuple<AlignKind, int> alignColon = this.ColonAlign;
                AlignKind item1 = alignColon.Item1;
                int num3 = alignColon.Item2;
                int hashCode2 = item1.GetHashCode(comp);
                int hash3 = hi2 + (((hashCode2 << 5) + hashCode2 ^ num3) + ((hash2 << 6) + (hash2 >> 2)));
                int hash4 = -1640531527 + (this.ColonWrap.GetHashCode(comp) + (hash3 << 6) + (hash3 >> 2));
                return hash4;
            }
            return 0;
        }
        /// <summary>
        /// Passes the F# generic equality comparer, so the plain hash is the structural hash under
        /// that comparer.
        /// </summary>
        public sealed override int GetHashCode() {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Returns false for null or an object of another type. Otherwise
        /// EqualsBaseListWrappingOptions checks the fields using the caller's comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            if (this != null) {
                BaseListWrappingOptions expressionOptions = obj as BaseListWrappingOptions;
                if (expressionOptions != null) {
                   return TriviaFormatting.WrappingOptionsComparers.EqualsBaseListWrappingOptions(this, expressionOptions, comp, null);
                }
                return false;
            }
            return obj == null;
        }
        /// <summary>
        /// Each With method returns a new instance with one field replaced and the other three
        /// copied, leaving this instance unchanged.
        /// </summary>
        public BaseListWrappingOptions WithWrapColon(WrapOption wrap) {
            return new BaseListWrappingOptions(wrap, this.ColonAlign, this.BaseListSeparatorWrap, this.BaseListSeparatorAlign);
        }
        public BaseListWrappingOptions WithAlignColon(Tuple<AlignKind, int> align) {
            return new BaseListWrappingOptions(this.ColonWrap, align, this.BaseListSeparatorWrap, this.BaseListSeparatorAlign);
        }
        public BaseListWrappingOptions WithWrapBaseListSeparator(WrapOption wrap) {
            return new BaseListWrappingOptions(this.ColonWrap, this.ColonAlign, wrap, this.BaseListSeparatorAlign);
        }
        public BaseListWrappingOptions WithAlignBaseListSeparator(Tuple<AlignKind, int> align) {
            return new BaseListWrappingOptions(this.ColonWrap, this.ColonAlign, this.BaseListSeparatorWrap, align);
        }
        /// <summary>
        /// Builds a new jagged array on every read, so a caller that edits it affects no other
        /// caller. The first row holds two kinds, and the second row adds WithFirstListItem.
        /// </summary>
        public AlignKind[][] PossibleAligns {
            get { return new AlignKind[][] { new AlignKind[] { AlignKind.WithDeclaration, AlignKind.WithDeclarationName },
                                             new AlignKind[] { AlignKind.WithDeclaration, AlignKind.WithDeclarationName, AlignKind.WithFirstListItem } }; }
        }

        /// <summary>
        /// Checks colon wrap, colon align, separator wrap and separator align in that order and
        /// stops at the first mismatch. The align tuples are compared with F# generic equality,
        /// which matches both items.
        /// </summary>
        public bool Equals(BaseListWrappingOptions obj) {
            if (this != null) {
                if (obj != null) {
                    if (this.ColonWrap.Equals((object)obj.ColonWrap))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<AlignKind, int>>(this.ColonAlign, obj.ColonAlign))
                        {
                            if (this.BaseListSeparatorWrap.Equals((object)obj.BaseListSeparatorWrap))
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<AlignKind, int>>(this.BaseListSeparatorAlign, obj.BaseListSeparatorAlign);
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Null or another type gives false before the typed Equals is reached.
        /// </summary>
        public sealed override bool Equals(object obj) {
            BaseListWrappingOptions expressionOptions = obj as BaseListWrappingOptions;
            return expressionOptions != null && this.Equals(expressionOptions);
        }
    }
}
