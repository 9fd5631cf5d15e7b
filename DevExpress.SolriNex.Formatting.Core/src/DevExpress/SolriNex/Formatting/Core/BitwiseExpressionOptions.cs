/*
 * Holds immutable formatting settings for bitwise expressions: a wrap option and an alignment pair
 * of kind and integer. The With methods return copies with one field changed. Ordering, equality
 * and hashing are written out here over the same two fields. The typed and comparer-taking
 * overloads follow the same steps and differ only in which comparer handles nested values.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
namespace DevExpress.SolriNex.Formatting.Core {
  /// <summary>
  /// The CompilationMapping attribute marks an F# record type, and the Field indexes 0 and 1 on the
  /// properties fix the record's field order.
  /// </summary>
  [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class BitwiseExpressionOptions: IEquatable<BitwiseExpressionOptions>, IStructuralEquatable, IComparable<BitwiseExpressionOptions>, IComparable, IStructuralComparable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal WrapOption WrapBitwiseValue;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Tuple<AlignKind, int> AlignValue;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public WrapOption WrapBitwise {
      get {
        return this.WrapBitwiseValue;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Tuple<AlignKind, int> Align {
      get {
        return this.AlignValue;
      }
    }
    /// <summary>
    /// Arguments are stored as given. The ordering and hashing code reads Align's items without a
    /// null check, so Align is expected to be a tuple.
    /// </summary>
    public BitwiseExpressionOptions(WrapOption wrapBitwise, Tuple<AlignKind, int> align) {
      this.WrapBitwiseValue = wrapBitwise;
      this.AlignValue = align;
    }
    public override string ToString() {
      // F# "%+A" structured formatting produces the text from the two field values.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BitwiseExpressionOptions, string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<BitwiseExpressionOptions, string>, Microsoft.FSharp.Core.Unit, string, string>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<BitwiseExpressionOptions, string>, Microsoft.FSharp.Core.Unit, string, string, BitwiseExpressionOptions>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Orders lexicographically: first WrapBitwise under the F# generic comparer, then the align
    /// kind, then the integer. A null side sorts first and two nulls compare as 0. Example: equal
    /// wrap options and equal kinds with integers 2 and 4 return -1.
    /// </summary>
    public int CompareTo(BitwiseExpressionOptions obj) {
      if (this as object != null) {
        if (obj as object != null) {
          // A nonzero result from the wrap option decides the order at once; the align pair is
          // read only on a tie.
          int num = this.WrapBitwiseValue.CompareTo((object)obj.WrapBitwiseValue, LanguagePrimitives.GenericComparer);
          if (num < 0) {
            int result = num;
            return result;
          } else if (num > 0) {
            int result = num;
            return result;
          } else {
            Tuple<AlignKind, int> x_ = this.AlignValue;
            Tuple<AlignKind, int> y_ = obj.AlignValue;
            AlignKind item = x_.Item1;
            int item2 = x_.Item2;
            AlignKind item3 = y_.Item1;
            int item4 = y_.Item2;
            int num2 = item.CompareTo((object)item3, LanguagePrimitives.GenericComparer);
            if (num2 != 0) {
              int result = num2;
              return result;
            } else if (item2 < item4) {
              int result = -1;
              return result;
            } else {
              int result = (item2 > item4) ? 1 : 0;
              return result;
            }
          }
        } else {
          int result = 1;
          return result;
        }
      } else if (obj as object != null) {
        int result = -1;
        return result;
      } else {
        int result = 0;
        return result;
      }
    }
    /// <summary>
    /// This uses a cast, so a non-matching type throws InvalidCastException. A null argument sorts
    /// the receiver after it.
    /// </summary>
    public int CompareTo(object obj) {
      return this.CompareTo((BitwiseExpressionOptions)obj);
    }
    /// <summary>
    /// Same steps as the typed CompareTo, but nested wrap options and align kinds are compared with
    /// the supplied comparer.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      BitwiseExpressionOptions obj2 = (BitwiseExpressionOptions)obj;
      if (this as object != null) {
        if ((BitwiseExpressionOptions)obj as object != null) {
          int num = this.WrapBitwiseValue.CompareTo((object)obj2.WrapBitwiseValue, comp);
          if (num < 0) {
            int result = num;
            return result;
          } else if (num > 0) {
            int result = num;
            return result;
          } else {
            Tuple<AlignKind, int> x_ = this.AlignValue;
            Tuple<AlignKind, int> y_ = obj2.AlignValue;
            AlignKind item = x_.Item1;
            int item2 = x_.Item2;
            AlignKind item3 = y_.Item1;
            int item4 = y_.Item2;
            int num2 = item.CompareTo((object)item3, comp);
            if (num2 != 0) {
              int result = num2;
              return result;
            } else if (item2 < item4) {
              int result = -1;
              return result;
            } else {
              int result = (item2 > item4) ? 1 : 0;
              return result;
            }
          }
        } else {
          int result = 1;
          return result;
        }
      } else if ((BitwiseExpressionOptions)obj as object != null) {
        int result = -1;
        return result;
      } else {
        int result = 0;
        return result;
      }
    }
    /// <summary>
    /// Align is mixed first and WrapBitwise second, each as seed + (fieldHash + (num &lt;&lt; 6) +
    /// (num &gt;&gt; 2)).
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this as object != null) {
        int num = 0;
        int seed = -1640531527;
        Tuple<AlignKind, int> tuple = this.AlignValue;
        AlignKind alignKind = tuple.Item1;
        int alignIndent = tuple.Item2;
        int alignKindHash = alignKind.GetHashCode(comp);
        // The pair folds to (kindHash * 33) XOR indent. Example: kindHash 1 and indent 3 give 34 ^
        // 3 = 33. With num at 0, this step yields -1640531527 + 33.
        num = seed + (((alignKindHash << 5) + alignKindHash ^ alignIndent) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (this.WrapBitwiseValue.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        return num;
      }
      // A null receiver hashes to 0.
      return 0;
    }
    public override int GetHashCode() {
      // Uses the F# generic equality comparer so that hashing agrees with the plain Equals
      // overloads.
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Equal only when the wrap option, the align kind (both checked with comp) and the align
    /// integer all match. Null or another type gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      if (this as object != null) {
        BitwiseExpressionOptions bitwiseExpressionOptions = obj as BitwiseExpressionOptions;
        if (bitwiseExpressionOptions != null) {
          if (this.WrapBitwiseValue.Equals((object)bitwiseExpressionOptions.WrapBitwiseValue, comp)) {
            Tuple<AlignKind, int> tuple = this.AlignValue;
            Tuple<AlignKind, int> tuple2 = bitwiseExpressionOptions.AlignValue;
            AlignKind alignKind = tuple.Item1;
            int alignIndent = tuple.Item2;
            AlignKind otherAlignKind = tuple2.Item1;
            int otherAlignIndent = tuple2.Item2;
            if (alignKind.Equals((object)otherAlignKind, comp)) {
              return alignIndent == otherAlignIndent;
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return obj == null;
      }
    }
    /// <summary>
    /// Returns a copy with the new alignment; the wrap option is carried over.
    /// </summary>
    public BitwiseExpressionOptions WithAlign(Tuple<AlignKind, int> align) {
      return new BitwiseExpressionOptions(this.WrapBitwiseValue, align);
    }
    /// <summary>
    /// Returns a copy with the new wrap option; the alignment pair is carried over.
    /// </summary>
    public BitwiseExpressionOptions WithWrapBitwise(WrapOption wrap) {
      return new BitwiseExpressionOptions(wrap, this.AlignValue);
    }
    /// <summary>
    /// Each read allocates a fresh one-group array of WithExpression and WithStatement, so changes
    /// a caller makes cannot leak between reads.
    /// </summary>
    public AlignKind[][] PossibleAligns {
      get {
        return new AlignKind[][] { new AlignKind[] { AlignKind.WithExpression, AlignKind.WithStatement } };
      }
    }
    public bool Equals(BitwiseExpressionOptions obj) {
      if (this as object != null) {
        if (obj as object != null) {
          if (this.WrapBitwiseValue.Equals(obj.WrapBitwiseValue)) {
            // Once the wrap options match, the align tuples are compared whole with F# generic
            // equality.
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.AlignValue, obj.AlignValue);
          } else {
            return false;
          }
        } else {
          return false;
        }
      } else {
        return obj == null;
      }
    }
    public override bool Equals(object obj) {
      // Null or any object that is not this type is unequal; otherwise the typed overload decides.
      BitwiseExpressionOptions bitwiseExpressionOptions = obj as BitwiseExpressionOptions;
      if (bitwiseExpressionOptions != null) {
        return this.Equals(bitwiseExpressionOptions);
      } else {
        return false;
      }
    }
  }
}
