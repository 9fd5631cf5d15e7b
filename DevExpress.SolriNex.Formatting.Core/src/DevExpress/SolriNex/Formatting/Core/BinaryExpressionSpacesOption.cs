/*
 * Holds a single SpacesKind value that sets the spacing around a binary operator, exposed through
 * a getter with no public setter. Comparison, equality and hashing all use only that field and
 * hand it to SpacesKind's structural comparison, equality or hash. Two options with the same value
 * therefore order as equal and collide as keys. WithAroundBinaryOperaor builds a replacement
 * option rather than modifying this one.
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
    public sealed class BinaryExpressionSpacesOption : IEquatable<BinaryExpressionSpacesOption>, IStructuralEquatable, IComparable<BinaryExpressionSpacesOption>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Storage behind AroundBinaryOperator, hidden from the debugger so only the property
        /// appears.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SpacesKind binaryOperatorSpaces;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SpacesKind AroundBinaryOperator
        {
          get
          {
            return this.binaryOperatorSpaces;
          }
        }

        public BinaryExpressionSpacesOption(SpacesKind aroundBinaryOperator)
        {
          this.binaryOperatorSpaces = aroundBinaryOperator;
        }

        public override string ToString()
        {
          // Formats this instance with F# structured printing using "%+A".
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BinaryExpressionSpacesOption, string>>(new PrintfFormat<FSharpFunc<BinaryExpressionSpacesOption, string>, Unit, string, string, BinaryExpressionSpacesOption>("%+A")).Invoke((BinaryExpressionSpacesOption) this);
        }

        /// <summary>
        /// Orders by the one field using F#'s generic comparer; a null argument yields 1, so null
        /// sorts first.
        /// </summary>
        public int CompareTo(BinaryExpressionSpacesOption obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              IComparer genericComparer = LanguagePrimitives.GenericComparer;
              SpacesKind a = this.binaryOperatorSpaces;
              SpacesKind b = obj.binaryOperatorSpaces;
              // The cast to IStructuralComparable makes the result follow SpacesKind's own
              // ordering under the supplied comparer.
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
        /// A null argument becomes a null typed value and yields 1; an object of another type
        /// throws InvalidCastException at the cast.
        /// </summary>
        public int CompareTo(object obj)
        {
          return this.CompareTo((BinaryExpressionSpacesOption) obj);
        }

        /// <summary>
        /// Orders like the typed CompareTo but forwards the caller's comparer to SpacesKind; a
        /// non-null argument of another type throws at the cast.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          BinaryExpressionSpacesOption x = (BinaryExpressionSpacesOption) obj;
          if (this != null)
          {
            if ((object) (BinaryExpressionSpacesOption) obj != null)
            {
              SpacesKind a = this.binaryOperatorSpaces;
              SpacesKind b = x.binaryOperatorSpaces;
              return ((IStructuralComparable) a).CompareTo((object) b, comp);
            }
            else
              return 1;
          }
          else
          {
            if ((object) (BinaryExpressionSpacesOption) obj != null)
              return -1;
            return 0;
          }
        }

        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            int num = 0;
            // With num at 0 the shift terms vanish, giving -1640531527 plus the field hash; a
            // field hash of 7 gives -1640531520.
            int num2 = -1640531527 + (this.binaryOperatorSpaces.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = num2;
            return num;
          }
          else
            return 0;
        }

        /// <summary>
        /// Hashes with F#'s generic equality comparer so equal options, as judged by Equals on the
        /// same field, hash alike.
        /// </summary>
        public override sealed int GetHashCode()
        {
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equality under the caller's comparer; null or an argument of another type returns false
        /// rather than throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this != null)
          {
            BinaryExpressionSpacesOption y = obj as BinaryExpressionSpacesOption;
            if (y != null)
            {
              SpacesKind a = this.binaryOperatorSpaces;
              SpacesKind b = y.binaryOperatorSpaces;
              return ((IStructuralEquatable) a).Equals((object) b, comp);
            }
            else
              return false;
          }
          else
            return obj == null;
        }

        /// <summary>
        /// Builds a fresh option holding kind; this instance is left unchanged and its value is not
        /// consulted.
        /// </summary>
        public BinaryExpressionSpacesOption WithAroundBinaryOperaor(SpacesKind kind)
        {
          return new BinaryExpressionSpacesOption(kind);
        }

        /// <summary>
        /// Compares the single field with F# generic equality; a null argument gives false.
        /// </summary>
        public bool Equals(BinaryExpressionSpacesOption obj)
        {
          if (this != null)
          {
            if (obj != null)
              return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<SpacesKind>(this.binaryOperatorSpaces, obj.binaryOperatorSpaces);
            else
              return false;
          }
          else
            return (object) obj == null;
        }

        /// <summary>
        /// Only an argument of this type reaches the typed Equals; null or anything else is false.
        /// </summary>
        public override sealed bool Equals(object obj)
        {
          BinaryExpressionSpacesOption y = obj as BinaryExpressionSpacesOption;
          if (y != null)
            return this.Equals(y);
          else
            return false;
        }
    }
}
