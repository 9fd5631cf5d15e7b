/*
 * Holds immutable formatting settings for relational expressions: a wrap option and an alignment
 * pair of kind and integer. Instances are changed only by making copies through WithAlign and
 * WithWrapRelational. Ordering looks at the wrap option first and uses the alignment only to break
 * ties. Hashing mixes the alignment before the wrap option. The comparer-taking overloads apply
 * the caller's comparer to the nested values, and the plain overloads use the F# generic comparer
 * or equality.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
namespace DevExpress.SolriNex.Formatting.Core {
  /// <summary>
  /// The CompilationMapping attribute marks an F# record type, and the Field indexes on the two
  /// properties record the field order 0 and 1.
  /// </summary>
  [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class RelationalExpressionOptions: IEquatable<RelationalExpressionOptions>, IStructuralEquatable, IComparable<RelationalExpressionOptions>, IComparable, IStructuralComparable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal WrapOption WrapRelationalValue;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Tuple<AlignKind, int> AlignValue;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public WrapOption WrapRelational {
      get {
        return this.WrapRelationalValue;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Tuple<AlignKind, int> Align {
      get {
        return this.AlignValue;
      }
    }
    /// <summary>
    /// No validation is done. Align should be a non-null tuple because ordering, hashing and the
    /// comparer-based Equals read Item1 and Item2 directly.
    /// </summary>
    public RelationalExpressionOptions(WrapOption wrapRelational, Tuple<AlignKind, int> align) {
      this.WrapRelationalValue = wrapRelational;
      this.AlignValue = align;
    }
    public override string ToString() {
      // F# "%+A" structured formatting renders the record's field values.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RelationalExpressionOptions, string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<RelationalExpressionOptions, string>, Microsoft.FSharp.Core.Unit, string, string>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<RelationalExpressionOptions, string>, Microsoft.FSharp.Core.Unit, string, string, RelationalExpressionOptions>("%+A")).Invoke(this);
    }
    /// <summary>
    /// A null side sorts first and two nulls compare as 0. When both are present, a nonzero
    /// wrap-option comparison is returned as it is. Otherwise the align kind is compared, and then
    /// the integer. Example: kinds equal with integers 5 and 1 give 1.
    /// </summary>
    public int CompareTo(RelationalExpressionOptions obj) {
      if (this as object != null) {
        if (obj as object != null) {
          int num = this.WrapRelationalValue.CompareTo((object)obj.WrapRelationalValue, LanguagePrimitives.GenericComparer);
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
    /// The cast throws InvalidCastException for another type; null reaches the typed CompareTo and
    /// yields 1.
    /// </summary>
    public int CompareTo(object obj) {
      return this.CompareTo((RelationalExpressionOptions)obj);
    }
    /// <summary>
    /// Same order of checks as the typed CompareTo, with the supplied comparer used for the wrap
    /// option and the align kind, so a custom comparer changes only those two steps.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      RelationalExpressionOptions obj2 = (RelationalExpressionOptions)obj;
      if (this as object != null) {
        if ((RelationalExpressionOptions)obj as object != null) {
          int num = this.WrapRelationalValue.CompareTo((object)obj2.WrapRelationalValue, comp);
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
      } else if ((RelationalExpressionOptions)obj as object != null) {
        int result = -1;
        return result;
      } else {
        int result = 0;
        return result;
      }
    }
    /// <summary>
    /// Two mixing steps, first Align and then WrapRelational, each as seed + (fieldHash + (num
    /// &lt;&lt; 6) + (num &gt;&gt; 2)), with the seed constant repeated on each step.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this as object != null) {
        int num = 0;
        int seed = -1640531527;
        Tuple<AlignKind, int> tuple = this.AlignValue;
        AlignKind alignKind = tuple.Item1;
        int alignIndent = tuple.Item2;
        int alignKindHash = alignKind.GetHashCode(comp);
        // The pair becomes (kindHash * 33) XOR indent. Example: kindHash 0 and indent 4 give 0 ^ 4
        // = 4, so this step yields -1640531527 + 4.
        num = seed + (((alignKindHash << 5) + alignKindHash ^ alignIndent) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (this.WrapRelationalValue.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        return num;
      }
      // A null receiver hashes to 0, in line with Equals treating two nulls as equal.
      return 0;
    }
    public override int GetHashCode() {
      // Delegates with the F# generic equality comparer, matching what the plain Equals overloads
      // consider equal.
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Returns true only if the wrap option and the align kind match under comp and the align
    /// integers are equal. The checks stop at the first difference, and null or another type gives
    /// false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      if (this as object != null) {
        RelationalExpressionOptions relationalExpressionOptions = obj as RelationalExpressionOptions;
        if (relationalExpressionOptions != null) {
          if (this.WrapRelationalValue.Equals((object)relationalExpressionOptions.WrapRelationalValue, comp)) {
            Tuple<AlignKind, int> tuple = this.AlignValue;
            Tuple<AlignKind, int> tuple2 = relationalExpressionOptions.AlignValue;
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
    /// Copies the wrap option into a new instance with the given alignment.
    /// </summary>
    public RelationalExpressionOptions WithAlign(Tuple<AlignKind, int> align) {
      return new RelationalExpressionOptions(this.WrapRelationalValue, align);
    }
    /// <summary>
    /// Copies the alignment pair into a new instance with the given wrap option.
    /// </summary>
    public RelationalExpressionOptions WithWrapRelational(WrapOption wrap) {
      return new RelationalExpressionOptions(wrap, this.AlignValue);
    }
    /// <summary>
    /// A new jagged array is built on every read: one group holding WithExpression and
    /// WithStatement.
    /// </summary>
    public AlignKind[][] PossibleAligns {
      get {
        return new AlignKind[][] { new AlignKind[] { AlignKind.WithExpression, AlignKind.WithStatement } };
      }
    }
    public bool Equals(RelationalExpressionOptions obj) {
      if (this as object != null) {
        if (obj as object != null) {
          if (this.WrapRelationalValue.Equals(obj.WrapRelationalValue)) {
            Tuple<AlignKind, int> obj2 = this.AlignValue;
            Tuple<AlignKind, int> other = obj.AlignValue;
            // The align tuples are compared whole with F# generic equality, after the wrap options
            // already match.
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<AlignKind, int>>(obj2, other);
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
      // Null or an object of another type is unequal; a matching type is handed to the typed
      // Equals.
      RelationalExpressionOptions relationalExpressionOptions = obj as RelationalExpressionOptions;
      if (relationalExpressionOptions != null) {
        return this.Equals(relationalExpressionOptions);
      } else {
        return false;
      }
    }
  }
}
