/*
 * Holds immutable formatting settings for assignment expressions: a wrap option, an alignment pair
 * of kind and integer, and a WrapFirst flag. New values come from the constructor or from the With
 * methods, which copy the other fields into a fresh instance and leave the receiver as it was.
 * Equality and hashing are computed field by field here. Ordering is handed to
 * TriviaFormatting.WrappingOptionsComparers. Equals and GetHashCode must stay in step if a field
 * is ever added.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
namespace DevExpress.SolriNex.Formatting.Core {
  /// <summary>
  /// The CompilationMapping attribute marks an F# record type, and the Field indexes 0 to 2 on the
  /// properties give the record's field order.
  /// </summary>
  [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class AssignmentExpressionOptions: IEquatable<AssignmentExpressionOptions>, IStructuralEquatable, IComparable<AssignmentExpressionOptions>, IComparable, IStructuralComparable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal WrapOption WrapAssignmentValue;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Tuple<AlignKind, int> AlignValue;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool WrapFirstValue;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public WrapOption WrapAssignment {
      get {
        return this.WrapAssignmentValue;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Tuple<AlignKind, int> Align {
      get {
        return this.AlignValue;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public bool WrapFirst {
      get {
        return this.WrapFirstValue;
      }
    }
    /// <summary>
    /// Stores the arguments without checks. A null align is accepted, but GetHashCode and the
    /// comparer-based Equals read its items directly and expect a tuple.
    /// </summary>
    public AssignmentExpressionOptions(WrapOption wrapAssignment, Tuple<AlignKind, int> align, bool wrapFirst) {
      this.WrapAssignmentValue = wrapAssignment;
      this.AlignValue = align;
      this.WrapFirstValue = wrapFirst;
    }
    public override string ToString() {
      // F# "%+A" structured formatting builds the text from the record's field values.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AssignmentExpressionOptions, string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<AssignmentExpressionOptions, string>, Microsoft.FSharp.Core.Unit, string, string>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<AssignmentExpressionOptions, string>, Microsoft.FSharp.Core.Unit, string, string, AssignmentExpressionOptions>("%+A")).Invoke(this);
    }
    /// <summary>
    /// A null side sorts first and two nulls compare as 0. Only when both are present is the work
    /// passed to CompareAssignmentOptions, with null as its third argument.
    /// </summary>
    public int CompareTo(AssignmentExpressionOptions obj) {
      if (this as object != null) {
        if (obj as object != null) {
          int result = TriviaFormatting.WrappingOptionsComparers.CompareAssignmentOptions(this, obj, null);
          return result;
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
    /// This uses a cast, not a type test, so an object of another type throws InvalidCastException.
    /// Null casts through and compares as 1.
    /// </summary>
    public int CompareTo(object obj) {
      return this.CompareTo((AssignmentExpressionOptions)obj);
    }
    /// <summary>
    /// The caller's comparer is passed to CompareAssignmentOptionsWithComparer, so nested values
    /// are ordered by that comparer rather than the generic one.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      AssignmentExpressionOptions obj2 = (AssignmentExpressionOptions)obj;
      if (this as object != null) {
        if ((AssignmentExpressionOptions)obj as object != null) {
          int result = TriviaFormatting.WrappingOptionsComparers.CompareAssignmentOptionsWithComparer(comp, this, obj2, null);
          return result;
        } else {
          int result = 1;
          return result;
        }
      } else if ((AssignmentExpressionOptions)obj as object != null) {
        int result = -1;
        return result;
      } else {
        int result = 0;
        return result;
      }
    }
    /// <summary>
    /// Fields are mixed in the order WrapFirst, Align, WrapAssignment, each as seed + (fieldHash +
    /// (num &lt;&lt; 6) + (num &gt;&gt; 2)). Example: WrapFirst false with num 0 gives -1640531527
    /// + 0 = -1640531527 after the first step. Overflow wraps in the default unchecked context.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this as object != null) {
        int num = 0;
        int wrapFirstSeed = -1640531527;
        bool wrapFirst = this.WrapFirstValue;
        int wrapFirstHash = wrapFirst ? 1 : 0;
        num = wrapFirstSeed + (wrapFirstHash + ((num << 6) + (num >> 2)));
        int alignSeed = -1640531527;
        Tuple<AlignKind, int> tuple = this.AlignValue;
        AlignKind alignKind = tuple.Item1;
        int alignIndent = tuple.Item2;
        int alignKindHash = alignKind.GetHashCode(comp);
        // The pair is folded as (kindHash * 33) XOR indent before mixing. Example: kindHash 2 and
        // indent 4 give (64 + 2) ^ 4 = 70.
        num = alignSeed + (((alignKindHash << 5) + alignKindHash ^ alignIndent) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (this.WrapAssignmentValue.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        return num;
      }
      // A null receiver hashes to 0, matching the case where Equals treats two nulls as equal.
      return 0;
    }
    public override int GetHashCode() {
      // Uses the F# generic equality comparer so that plain hashing agrees with plain Equals.
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Checks WrapAssignment, then the align kind with comp, then the integer with ==, then
    /// WrapFirst, and returns false at the first mismatch. Null or another type gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      if (this as object != null) {
        AssignmentExpressionOptions assignmentExpressionOptions = obj as AssignmentExpressionOptions;
        if (assignmentExpressionOptions != null) {
          if (this.WrapAssignmentValue.Equals((object)assignmentExpressionOptions.WrapAssignmentValue, comp)) {
            Tuple<AlignKind, int> tuple = this.AlignValue;
            Tuple<AlignKind, int> tuple2 = assignmentExpressionOptions.AlignValue;
            AlignKind alignKind = tuple.Item1;
            int alignIndent = tuple.Item2;
            AlignKind otherAlignKind = tuple2.Item1;
            int otherAlignIndent = tuple2.Item2;
            if (alignKind.Equals((object)otherAlignKind, comp)) {
              if (alignIndent == otherAlignIndent) {
                return this.WrapFirstValue == assignmentExpressionOptions.WrapFirstValue;
              }
              return false;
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
    /// Each With method builds a new instance with one field replaced; the other two are copied
    /// from this one.
    /// </summary>
    public AssignmentExpressionOptions WithAlign(Tuple<AlignKind, int> align) {
      return new AssignmentExpressionOptions(this.WrapAssignmentValue, align, this.WrapFirstValue);
    }
    public AssignmentExpressionOptions WithWrapAssignment(WrapOption wrap) {
      return new AssignmentExpressionOptions(wrap, this.AlignValue, this.WrapFirstValue);
    }
    public AssignmentExpressionOptions WithWrapFirst(bool value) {
      return new AssignmentExpressionOptions(this.WrapAssignmentValue, this.AlignValue, value);
    }
    /// <summary>
    /// A new jagged array is allocated on every read, holding one group of WithExpression and
    /// WithStatement. Changes a caller makes to it do not reach later reads.
    /// </summary>
    public AlignKind[][] PossibleAligns {
      get {
        return new AlignKind[][] { new AlignKind[] { AlignKind.WithExpression, AlignKind.WithStatement } };
      }
    }
    public bool Equals(AssignmentExpressionOptions obj) {
      if (this as object != null) {
        if (obj as object != null) {
          if (this.WrapAssignmentValue.Equals(obj.WrapAssignmentValue)) {
            // The whole align tuple is compared with F# generic equality, not item by item as in
            // the comparer overload.
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<AlignKind, int>>(this.AlignValue, obj.AlignValue)) {
              return this.WrapFirstValue == obj.WrapFirstValue;
            }
            return false;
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
      // Null or an object of another type is unequal. Otherwise the typed Equals decides.
      AssignmentExpressionOptions assignmentExpressionOptions = obj as AssignmentExpressionOptions;
      if (assignmentExpressionOptions != null) {
        return this.Equals(assignmentExpressionOptions);
      }
      return false;
    }
  }
}
