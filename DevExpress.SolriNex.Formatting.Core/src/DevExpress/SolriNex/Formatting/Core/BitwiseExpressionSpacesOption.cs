/*
 * Stores one SpacesKind value for the spacing around a bitwise operator, readable through a getter
 * and with no public setter. Every ordering, equality and hash member looks at that field alone
 * and delegates to SpacesKind's structural comparison, equality or hash. As a result, options with
 * equal values sort together and act as the same dictionary key. WithAroundBitwiseOperaor returns
 * a new option instead of altering this one.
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
    public sealed class BitwiseExpressionSpacesOption : IEquatable<BitwiseExpressionSpacesOption>, IStructuralEquatable, IComparable<BitwiseExpressionSpacesOption>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Value behind AroundBitwiseOperator, hidden from the debugger so only the property is
        /// listed.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal SpacesKind bitwiseOperatorSpaces;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SpacesKind AroundBitwiseOperator
        {
          get
          {
            return this.bitwiseOperatorSpaces;
          }
        }

        public BitwiseExpressionSpacesOption(SpacesKind aroundBitwiseOperator)
        {
          this.bitwiseOperatorSpaces = aroundBitwiseOperator;
        }

        public override string ToString()
        {
          // Produces text with F# structured formatting via the "%+A" format applied to this
          // instance.
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BitwiseExpressionSpacesOption, string>>(new PrintfFormat<FSharpFunc<BitwiseExpressionSpacesOption, string>, Unit, string, string, BitwiseExpressionSpacesOption>("%+A")).Invoke((BitwiseExpressionSpacesOption) this);
        }

        /// <summary>
        /// Ordering rests on the single field under F#'s generic comparer; a null argument returns
        /// 1, placing null before any instance.
        /// </summary>
        public int CompareTo(BitwiseExpressionSpacesOption obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              IComparer genericComparer = LanguagePrimitives.GenericComparer;
              SpacesKind a = this.bitwiseOperatorSpaces;
              SpacesKind b = obj.bitwiseOperatorSpaces;
              // Through the cast SpacesKind compares itself with the given comparer, so
              // SpacesKind's own ordering decides.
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
        /// A null argument casts to null and yields 1; an object of a different type throws
        /// InvalidCastException at the cast.
        /// </summary>
        public int CompareTo(object obj)
        {
          return this.CompareTo((BitwiseExpressionSpacesOption) obj);
        }

        /// <summary>
        /// Same result as the typed CompareTo except that the caller's comparer reaches SpacesKind;
        /// a non-null argument of another type throws at the cast.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          BitwiseExpressionSpacesOption x = (BitwiseExpressionSpacesOption) obj;
          if (this != null)
          {
            if ((object) (BitwiseExpressionSpacesOption) obj != null)
            {
              SpacesKind a = this.bitwiseOperatorSpaces;
              SpacesKind b = x.bitwiseOperatorSpaces;
              return ((IStructuralComparable) a).CompareTo((object) b, comp);
            }
            else
              return 1;
          }
          else
          {
            if ((object) (BitwiseExpressionSpacesOption) obj != null)
              return -1;
            return 0;
          }
        }

        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            int num = 0;
            // num starts at 0, so the shifted terms add nothing and the hash is -1640531527 plus
            // the field hash; a field hash of 3 gives -1640531524.
            int num2 = -1640531527 + (this.bitwiseOperatorSpaces.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = num2;
            return num;
          }
          else
            return 0;
        }

        /// <summary>
        /// Uses F#'s generic equality comparer so the hash stays consistent with Equals on the same
        /// field.
        /// </summary>
        public override sealed int GetHashCode()
        {
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equality under the caller's comparer; null or a value of another type is false, with no
        /// exception.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this != null)
          {
            BitwiseExpressionSpacesOption y = obj as BitwiseExpressionSpacesOption;
            if (y != null)
            {
              SpacesKind a = this.bitwiseOperatorSpaces;
              SpacesKind b = y.bitwiseOperatorSpaces;
              return ((IStructuralEquatable) a).Equals((object) b, comp);
            }
            else
              return false;
          }
          else
            return obj == null;
        }

        /// <summary>
        /// Creates a new option with kind; this one is not modified and its current value is
        /// ignored.
        /// </summary>
        public BitwiseExpressionSpacesOption WithAroundBitwiseOperaor(SpacesKind kind)
        {
          return new BitwiseExpressionSpacesOption(kind);
        }

        /// <summary>
        /// The one field is compared with F# generic equality; a null argument gives false.
        /// </summary>
        public bool Equals(BitwiseExpressionSpacesOption obj)
        {
          if (this != null)
          {
            if (obj != null)
              return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<SpacesKind>(this.bitwiseOperatorSpaces, obj.bitwiseOperatorSpaces);
            else
              return false;
          }
          else
            return (object) obj == null;
        }

        /// <summary>
        /// Null or a value of another type is false; an argument of this type goes to the typed
        /// Equals.
        /// </summary>
        public override sealed bool Equals(object obj)
        {
          BitwiseExpressionSpacesOption y = obj as BitwiseExpressionSpacesOption;
          if (y != null)
            return this.Equals(y);
          else
            return false;
        }
    }
}
