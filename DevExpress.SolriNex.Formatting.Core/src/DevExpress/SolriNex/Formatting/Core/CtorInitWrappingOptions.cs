/*
 * Immutable options record for wrapping and aligning the colon of a constructor initializer,
 * holding one WrapOption and one align pair of AlignKind and an integer. Ordering, hashing and
 * structural equality are written out inline in one field order: wrap option, then align kind,
 * then align integer. WithWrapCtorColon and WithAlignCtorColon return copies with one field
 * replaced. PossibleAligns offers WithDeclaration and WithDeclarationName.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core {
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class CtorInitWrappingOptions : IEquatable<CtorInitWrappingOptions>, IStructuralEquatable, IComparable<CtorInitWrappingOptions>, IComparable, IStructuralComparable {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WrapOption CtorColonWrap;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tuple<AlignKind, int> CtorColonAlign;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public WrapOption WrapCtorColon {
            get { return this.CtorColonWrap; }
        }
        /// <summary>
        /// A pair of an AlignKind and an integer; equality, hashing and ordering use both items.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Tuple<AlignKind, int> AlignCtorColon {
            get { return this.CtorColonAlign; }
        }
        /// <summary>
        /// Stores the arguments unchecked. Comparison and hashing read both items of the align
        /// tuple, so it must be non-null whenever those methods are used.
        /// </summary>
        public CtorInitWrappingOptions(WrapOption wrapCtorColon, Tuple<AlignKind, int> alignCtorColon) {
            this.CtorColonWrap = wrapCtorColon;
            this.CtorColonAlign = alignCtorColon;
        }
        public override string ToString() {
            // Uses F# structured "%+A" formatting, which prints each field with its name.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CtorInitWrappingOptions, string>>((PrintfFormat<FSharpFunc<CtorInitWrappingOptions, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<CtorInitWrappingOptions, string>, Unit, string, string, CtorInitWrappingOptions>("%+A")).Invoke(this);
        }
        /// <summary>
        /// A null argument sorts first, so the result is 1. The wrap options are compared with the
        /// F# generic comparer, and any nonzero result is returned. A tie falls through to the
        /// align kinds and then to the integers. For example, with equal wraps and kinds and
        /// integers 7 and 3, num2 &gt; num3 gives 1.
        /// </summary>
        public int CompareTo(CtorInitWrappingOptions obj) {
            if (this != null) {
                if (obj != null) {
                    int num;
                    num = this.CtorColonWrap.CompareTo((object)obj.CtorColonWrap, LanguagePrimitives.GenericComparer);
                    if (num < 0)
                        return num;
                    if (num > 0)
                        return num;
                    IComparer comparer = LanguagePrimitives.GenericComparer;
                    Tuple<AlignKind, int> tuple1 = this.CtorColonAlign;
                    Tuple<AlignKind, int> tuple2 = obj.CtorColonAlign;
                    AlignKind obj1 = tuple1.Item1;
                    int num2 = tuple1.Item2;
                    AlignKind obj2 = tuple2.Item1;
                    int num3 = tuple2.Item2;
                    int num4 = obj1.CompareTo((object)obj2, comparer);
                    if (num4 != 0)
                        return num4;
                    // Comparing with < and > instead of subtracting keeps the sign right at the
                    // ends of the int range.
                    if (num2 < num3)
                        return -1;
                    return num2 > num3 ? 1 : 0;
                }
                return 1;
            }
            return obj != null ? -1 : 0;
        }
        /// <summary>
        /// The cast throws InvalidCastException for another type. A null argument gives 1.
        /// </summary>
        public int CompareTo(object obj) {
            return this.CompareTo((CtorInitWrappingOptions)obj);
        }
        /// <summary>
        /// Uses the same order as the typed CompareTo, with the caller's comparer applied to the
        /// wrap option and the align kind. The integers are compared directly.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            CtorInitWrappingOptions expressionOptions = (CtorInitWrappingOptions)obj;
            if (this != null) {
                if ((CtorInitWrappingOptions) obj != null) {
                    int num;
                    num = this.CtorColonWrap.CompareTo((object)expressionOptions.CtorColonWrap, comp);
                    if (num < 0)
                        return num;
                    if (num > 0)
                        return num;
                    Tuple<AlignKind, int> tuple1 = this.CtorColonAlign;
                    Tuple<AlignKind, int> tuple2 = expressionOptions.CtorColonAlign;
                    AlignKind obj1 = tuple1.Item1;
                    int num2 = tuple1.Item2;
                    AlignKind obj2 = tuple2.Item1;
                    int num3 = tuple2.Item2;
                    int num4 = obj1.CompareTo((object)obj2, comp);
                    if (num4 != 0)
                        return num4;
                    if (num2 < num3)
                        return -1;
                    return num2 > num3 ? 1 : 0;
                }
                return 1;
            }
            return (CtorInitWrappingOptions)obj != null ? -1 : 0;
        }
        /// <summary>
        /// Mixes the align pair first, then folds in the wrap option. With kind hash 3 and integer
        /// 1, (3 * 33) ^ 1 = 98, so hash1 = -1640531527 + 98 = -1640531429. That value, shifted
        /// left 6 and right 2, is added with the wrap hash to the constant.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            if (this != null) {
                int num = 0;
                int hi = -1640531527;
                Tuple<AlignKind, int> tuple = this.CtorColonAlign;
                AlignKind obj = tuple.Item1;
                int num2 = tuple.Item2;
                int hashCode1 = obj.GetHashCode(comp);
                int hash1 = hi + (((hashCode1 << 5) + hashCode1 ^ num2) + ((num << 6) + (num >> 2)));
                int hash2 = -1640531527 + (this.CtorColonWrap.GetHashCode(comp) + (hash1 << 6) + (hash1 >> 2));
                return hash2;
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
        /// Returns false for null or another type. The wrap option and the align kind use the
        /// caller's comparer, the integers use ==, and any mismatch gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            if (this != null) {
                CtorInitWrappingOptions expressionOptions = obj as CtorInitWrappingOptions;
                if (expressionOptions != null) {
                    if (this.CtorColonWrap.Equals((object)expressionOptions.CtorColonWrap, comp)) {
                        Tuple<AlignKind, int> tuple1 = this.CtorColonAlign;
                        Tuple<AlignKind, int> tuple2 = expressionOptions.CtorColonAlign;
                        AlignKind obj1 = tuple1.Item1;
                        int num1 = tuple1.Item2;
                        AlignKind obj2 = tuple2.Item1;
                        int num2 = tuple2.Item2;
                        return obj1.Equals((object)obj2, comp) && num1 == num2;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }
        /// <summary>
        /// Returns a new instance with only the wrap option replaced.
        /// </summary>
        public CtorInitWrappingOptions WithWrapCtorColon(WrapOption wrap) {
            return new CtorInitWrappingOptions(wrap, this.CtorColonAlign);
        }
        /// <summary>
        /// Returns a new instance with only the align pair replaced.
        /// </summary>
        public CtorInitWrappingOptions WithAlignCtorColon(Tuple<AlignKind, int> align) {
            return new CtorInitWrappingOptions(this.CtorColonWrap, align);
        }
        /// <summary>
        /// Builds a new single-row array on each read, so changes made by a caller stay local to
        /// that caller.
        /// </summary>
        public AlignKind[][] PossibleAligns {
            get { return new AlignKind[][] { new AlignKind[] { AlignKind.WithDeclaration, AlignKind.WithDeclarationName } }; }
        }

        /// <summary>
        /// Compares the wrap option, then the align tuple with F# generic equality over both items,
        /// and stops at the first mismatch.
        /// </summary>
        public bool Equals(CtorInitWrappingOptions obj) {
            if (this != null) {
                if (obj != null) {
                    if (this.CtorColonWrap.Equals((object)obj.CtorColonWrap))
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<AlignKind, int>>(this.CtorColonAlign, obj.CtorColonAlign);
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Null or another type gives false before the typed Equals runs.
        /// </summary>
        public sealed override bool Equals(object obj) {
            CtorInitWrappingOptions expressionOptions = obj as CtorInitWrappingOptions;
            return expressionOptions != null && this.Equals(expressionOptions);
        }
    }
}
