/*
 * Immutable options record for wrapping and aligning a coalesce expression, holding one WrapOption
 * and one align pair of AlignKind and an integer. Ordering, hashing and structural equality are
 * all written out here in the same field order: wrap option first, then align kind, then the align
 * integer. The two With methods return modified copies and leave the original unchanged.
 * PossibleAligns lists the align kinds that may be chosen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core {
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class CoalesceExpressionOptions : IEquatable<CoalesceExpressionOptions>, IStructuralEquatable, IComparable<CoalesceExpressionOptions>, IComparable, IStructuralComparable {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WrapOption CoalesceWrap;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tuple<AlignKind, int> CoalesceAlign;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public WrapOption WrapCoalesce {
            get { return this.CoalesceWrap; }
        }
        /// <summary>
        /// A pair of an AlignKind and an integer; both items count for equality, hashing and
        /// ordering.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Tuple<AlignKind, int> Align {
            get { return this.CoalesceAlign; }
        }
        /// <summary>
        /// Stores both arguments unchecked. The comparison and hash methods read Item1 and Item2 of
        /// the align tuple, so they need it to be non-null.
        /// </summary>
        public CoalesceExpressionOptions(WrapOption wrapCoalesce, Tuple<AlignKind, int> align) {
            this.CoalesceWrap = wrapCoalesce;
            this.CoalesceAlign = align;
        }
        public override string ToString() {
            // Uses F# structured "%+A" formatting, which prints each field by name with its value.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CoalesceExpressionOptions, string>>((PrintfFormat<FSharpFunc<CoalesceExpressionOptions, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<CoalesceExpressionOptions, string>, Unit, string, string, CoalesceExpressionOptions>("%+A")).Invoke(this);
        }
        /// <summary>
        /// A null argument gives 1. Otherwise the wrap options are compared with the F# generic
        /// comparer; on a tie, the align kinds; on a further tie, the integers. For example, with
        /// equal wraps and kinds and integers 2 and 5, the result is -1.
        /// </summary>
        public int CompareTo(CoalesceExpressionOptions obj) {
            if (this != null) {
                if (obj != null) {
                    int num;
                    num = this.CoalesceWrap.CompareTo((object)obj.CoalesceWrap, LanguagePrimitives.GenericComparer);
                    if (num < 0)
                        return num;
                    if (num > 0)
                        return num;
                    IComparer comparer = LanguagePrimitives.GenericComparer;
                    Tuple<AlignKind, int> tuple1 = this.CoalesceAlign;
                    Tuple<AlignKind, int> tuple2 = obj.CoalesceAlign;
                    AlignKind obj1 = tuple1.Item1;
                    int num2 = tuple1.Item2;
                    AlignKind obj2 = tuple2.Item1;
                    int num3 = tuple2.Item2;
                    int num4 = obj1.CompareTo((object)obj2, comparer);
                    if (num4 != 0)
                        return num4;
                    // The integers are compared with < and > rather than subtracted, which keeps
                    // the sign right even for int.MinValue against int.MaxValue.
                    if (num2 < num3)
                        return -1;
                    return num2 > num3 ? 1 : 0;
                }
                return 1;
            }
            return obj != null ? -1 : 0;
        }
        public int CompareTo(object obj) {
            // The cast throws InvalidCastException for another type. A null argument yields 1.
            return this.CompareTo((CoalesceExpressionOptions)obj);
        }
        /// <summary>
        /// Uses the same three-step order as the typed CompareTo. The caller's comparer is used for
        /// the wrap option and the align kind, while the integers are still compared directly.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            CoalesceExpressionOptions expressionOptions = (CoalesceExpressionOptions)obj;
            if (this != null) {
                if ((CoalesceExpressionOptions)obj != null) {
                    int num;
                    num = this.CoalesceWrap.CompareTo((object)expressionOptions.CoalesceWrap, comp);
                    if (num < 0)
                        return num;
                    if (num > 0)
                        return num;
                    Tuple<AlignKind, int> tuple1 = this.CoalesceAlign;
                    Tuple<AlignKind, int> tuple2 = expressionOptions.CoalesceAlign;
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
            return (CoalesceExpressionOptions)obj != null ? -1 : 0;
        }
        /// <summary>
        /// Hashes the align pair first, then folds the result into the wrap option's hash. With
        /// kind hash 2 and integer 0, (2 * 33) ^ 0 = 66, so hash1 = -1640531527 + 66 = -1640531461.
        /// The wrap hash plus hash1 shifted left 6 and right 2 is then added to the same constant.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            if (this != null) {
                int num = 0;
                int hi = -1640531527;
                Tuple<AlignKind, int> tuple = this.CoalesceAlign;
                AlignKind obj = tuple.Item1;
                int num2 = tuple.Item2;
                int hashCode1 = obj.GetHashCode(comp);
                int hash1 = hi + (((hashCode1 << 5) + hashCode1 ^ num2) + ((num << 6) + (num >> 2)));
                int hash2 = -1640531527 + (this.CoalesceWrap.GetHashCode(comp) + (hash1 << 6) + (hash1 >> 2));
                return hash2;
            }
            return 0;
        }
        public sealed override int GetHashCode() {
            // Passes the F# generic equality comparer, so the plain hash is the structural hash
            // under that comparer.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Returns false for null or another type. The wrap option and the align kind are compared
        /// with the caller's comparer and the integers with ==, and any mismatch gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            if (this != null) {
                CoalesceExpressionOptions expressionOptions = obj as CoalesceExpressionOptions;
                if (expressionOptions != null) {
                    if (this.CoalesceWrap.Equals((object)expressionOptions.CoalesceWrap, comp)) {
                        Tuple<AlignKind, int> tuple1 = this.CoalesceAlign;
                        Tuple<AlignKind, int> tuple2 = expressionOptions.CoalesceAlign;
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
        /// Returns a new instance with only the align pair replaced.
        /// </summary>
        public CoalesceExpressionOptions WithAlign(Tuple<AlignKind, int> align) {
            return new CoalesceExpressionOptions(this.CoalesceWrap, align);
        }
        /// <summary>
        /// Returns a new instance with only the wrap option replaced and the align pair kept.
        /// </summary>
        public CoalesceExpressionOptions WithCoalesceBinary(WrapOption wrap) {
            return new CoalesceExpressionOptions(wrap, this.CoalesceAlign);
        }
        /// <summary>
        /// Builds a fresh single-row array on each read, so edits by one caller never reach
        /// another.
        /// </summary>
        public AlignKind[][] PossibleAligns {
            get { return new AlignKind[][] { new AlignKind[] { AlignKind.WithExpression, AlignKind.WithStatement } }; }
        }

        /// <summary>
        /// Compares the wrap option, then the whole align tuple with F# generic equality, which
        /// matches both items.
        /// </summary>
        public bool Equals(CoalesceExpressionOptions obj) {
            if (this != null) {
                if (obj != null) {
                    if (this.CoalesceWrap.Equals((object)obj.CoalesceWrap))
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<AlignKind, int>>(this.CoalesceAlign, obj.CoalesceAlign);
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Null or another type gives false without calling the typed Equals.
        /// </summary>
        public sealed override bool Equals(object obj) {
            CoalesceExpressionOptions expressionOptions = obj as CoalesceExpressionOptions;
            return expressionOptions != null && this.Equals(expressionOptions);
        }
    }
}
