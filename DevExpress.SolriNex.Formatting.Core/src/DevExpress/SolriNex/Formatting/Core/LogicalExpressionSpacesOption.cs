/*
 * Keeps a single SpacesKind value giving the spacing around a logical operator, read through a
 * getter with no public setter. Ordering, equality and hashing depend only on this field and pass
 * it to SpacesKind's own structural comparison, equality or hash. Two options with equal values
 * thus sort as equal and share a hash bucket. WithAroundLogicalOperaor gives a new option in place
 * of mutating this one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;

namespace DevExpress.SolriNex.Formatting.Core
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LogicalExpressionSpacesOption : IEquatable<LogicalExpressionSpacesOption>, IStructuralEquatable, IComparable<LogicalExpressionSpacesOption>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Storage for AroundLogicalOperator, hidden from the debugger so that only the property is
        /// visible.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal SpacesKind logicalOperatorSpaces;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SpacesKind AroundLogicalOperator
        {
          get
          {
            return this.logicalOperatorSpaces;
          }
        }

        public LogicalExpressionSpacesOption(SpacesKind aroundLogicalOperator)
        {
          this.logicalOperatorSpaces = aroundLogicalOperator;
        }

        public override string ToString()
        {
          // Turns this instance into text with F# structured formatting using "%+A".
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LogicalExpressionSpacesOption, string>>(new PrintfFormat<FSharpFunc<LogicalExpressionSpacesOption, string>, Unit, string, string, LogicalExpressionSpacesOption>("%+A")).Invoke((LogicalExpressionSpacesOption) this);
        }

        /// <summary>
        /// Uses F#'s generic comparer on the single field; a null argument returns 1, so null ranks
        /// below any instance.
        /// </summary>
        public int CompareTo(LogicalExpressionSpacesOption obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              IComparer genericComparer = LanguagePrimitives.GenericComparer;
              SpacesKind a = this.logicalOperatorSpaces;
              SpacesKind b = obj.logicalOperatorSpaces;
              // Casting to IStructuralComparable makes SpacesKind's own ordering, under the given
              // comparer, decide the result.
              return ((IStructuralComparable) a).CompareTo((object) b, genericComparer);
            }
            return 1;
          }
          else
          {
            if (obj != null)
              return -1;
            return 0;
          }
        }

        /// <summary>
        /// A null argument casts to null and returns 1; an argument of another type throws
        /// InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
          return this.CompareTo((LogicalExpressionSpacesOption) obj);
        }

        /// <summary>
        /// Works like the typed CompareTo but hands the caller's comparer to SpacesKind; the cast
        /// throws for a non-null argument of another type.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          LogicalExpressionSpacesOption x = (LogicalExpressionSpacesOption) obj;
          if (this != null)
          {
            if ((object) (LogicalExpressionSpacesOption) obj != null)
            {
              SpacesKind a = this.logicalOperatorSpaces;
              SpacesKind b = x.logicalOperatorSpaces;
              return ((IStructuralComparable) a).CompareTo((object) b, comp);
            }
            else
              return 1;
          }
          else
          {
            if ((object) (LogicalExpressionSpacesOption) obj != null)
              return -1;
            return 0;
          }
        }

        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            int num = 0;
            // Since num is 0 the shifts contribute nothing, leaving -1640531527 plus the field
            // hash; a field hash of 5 gives -1640531522.
            int num2 = -1640531527 + (this.logicalOperatorSpaces.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = num2;
            return num;
          }
          else
            return 0;
        }

        /// <summary>
        /// Relies on F#'s generic equality comparer so that options equal under Equals produce the
        /// same hash.
        /// </summary>
        public override sealed int GetHashCode()
        {
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares with the caller's comparer; null or an argument of another type yields false
        /// and does not throw.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this != null)
          {
            LogicalExpressionSpacesOption y = obj as LogicalExpressionSpacesOption;
            if (y != null)
            {
              SpacesKind a = this.logicalOperatorSpaces;
              SpacesKind b = y.logicalOperatorSpaces;
              return ((IStructuralEquatable) a).Equals((object) b, comp);
            }
            else
              return false;
          }
          else
            return obj == null;
        }

        /// <summary>
        /// Returns a separate option carrying kind, leaving this one as it is; its present value is
        /// not read.
        /// </summary>
        public LogicalExpressionSpacesOption WithAroundLogicalOperaor(SpacesKind kind)
        {
          return new LogicalExpressionSpacesOption(kind);
        }

        /// <summary>
        /// Checks the single field with F# generic equality; a null argument returns false.
        /// </summary>
        public bool Equals(LogicalExpressionSpacesOption obj)
        {
          if (this != null)
          {
            if (obj != null)
              return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<SpacesKind>(this.logicalOperatorSpaces, obj.logicalOperatorSpaces);
            else
              return false;
          }
          else
            return (object) obj == null;
        }

        /// <summary>
        /// An argument of this type is passed to the typed Equals; null or any other type returns
        /// false.
        /// </summary>
        public override sealed bool Equals(object obj)
        {
          LogicalExpressionSpacesOption y = obj as LogicalExpressionSpacesOption;
          if (y != null)
            return this.Equals(y);
          else
            return false;
        }
    }
}
