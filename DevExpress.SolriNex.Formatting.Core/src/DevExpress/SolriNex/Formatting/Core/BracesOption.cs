/*
 * Models the braces setting as a tagged union. Each of the seven nested case classes passes its
 * fixed tag to the base constructor and carries one BracesOptions item. The internal constructors
 * leave the New... factory methods as the way to make a value from outside the assembly. The Is...
 * properties and Tag read only _tag. Comparison, hashing and equality first look at the tag and
 * then look through BoxedItem at the case's item, so the case and its item both decide the result.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// The braces setting of one kind of construct; every case holds the same BracesOptions record.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class BracesOption : IEquatable<BracesOption>, IStructuralEquatable, IComparable<BracesOption>, IComparable, IStructuralComparable
    {
        public static class Tags
        {
            /// <summary>
            /// Each constant equals the tag that the matching case class passes to the base
            /// constructor, so code can switch on Tag against these names.
            /// </summary>
            public const int NamespaceBraces = 0;
            public const int TypeBraces = 1;
            public const int MethodBraces = 2;
            public const int PropertyBraces = 3;
            public const int AccessorBraces = 4;
            public const int AnonymousMethodBraces = 5;
            public const int StatementBraces = 6;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        [DebuggerNonUserCode]
        internal BracesOption(int _tag)
        {
            // Only the nested case classes call this, each with its own constant tag.
            this._tag = _tag;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static BracesOption NewNamespaceBraces(BracesOptions item) => new NamespaceBraces(item);

        /// <summary>
        /// Reads only the tag, so it is true for every NamespaceBraces value whatever its item
        /// holds.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNamespaceBraces => _tag == 0;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static BracesOption NewTypeBraces(BracesOptions item) => new TypeBraces(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeBraces => _tag == 1;

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static BracesOption NewMethodBraces(BracesOptions item) => new MethodBraces(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsMethodBraces => _tag == 2;

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static BracesOption NewPropertyBraces(BracesOptions item) => new PropertyBraces(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPropertyBraces => _tag == 3;

        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static BracesOption NewAccessorBraces(BracesOptions item) => new AccessorBraces(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAccessorBraces => _tag == 4;

        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static BracesOption NewAnonymousMethodBraces(BracesOptions item) => new AnonymousMethodBraces(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAnonymousMethodBraces => _tag == 5;

        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        public static BracesOption NewStatementBraces(BracesOptions item) => new StatementBraces(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsStatementBraces => _tag == 6;

        /// <summary>
        /// Case with tag 0, the first in sort order.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class NamespaceBraces : BracesOption
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly BracesOptions item;

            [DebuggerNonUserCode]
            internal NamespaceBraces(BracesOptions item) : base(0)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public BracesOptions Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class TypeBraces : BracesOption
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly BracesOptions item;

            [DebuggerNonUserCode]
            internal TypeBraces(BracesOptions item) : base(1)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public BracesOptions Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class MethodBraces : BracesOption
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly BracesOptions item;

            [DebuggerNonUserCode]
            internal MethodBraces(BracesOptions item) : base(2)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public BracesOptions Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PropertyBraces : BracesOption
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly BracesOptions item;

            [DebuggerNonUserCode]
            internal PropertyBraces(BracesOptions item) : base(3)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public BracesOptions Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class AccessorBraces : BracesOption
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly BracesOptions item;

            [DebuggerNonUserCode]
            internal AccessorBraces(BracesOptions item) : base(4)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public BracesOptions Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class AnonymousMethodBraces : BracesOption
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly BracesOptions item;

            [DebuggerNonUserCode]
            internal AnonymousMethodBraces(BracesOptions item) : base(5)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            public BracesOptions Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class StatementBraces : BracesOption
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly BracesOptions item;

            [DebuggerNonUserCode]
            internal StatementBraces(BracesOptions item) : base(6)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            public BracesOptions Item => item;
        }

        /// <summary>
        /// Backs the DebuggerDisplay attribute on the union and on each case. It uses a more
        /// limited %A format than ToString.
        /// </summary>
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<BracesOption, string>, Unit, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            // Prints the case name and item through the F# %A formatter.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<BracesOption, string>, Unit, string, string, BracesOption>("%+A")).Invoke(this);
        }

        /// <summary>The item of a case that carries one, boxed; null for a case without.</summary>
        internal object BoxedItem()
        {
            // The type test picks the case class, and each case returns its own item field. The
            // default branch is reached only by a value whose runtime type is none of the seven
            // cases.
            switch (this)
            {
                case NamespaceBraces c: return c.item;
                case TypeBraces c: return c.item;
                case MethodBraces c: return c.item;
                case PropertyBraces c: return c.item;
                case AccessorBraces c: return c.item;
                case AnonymousMethodBraces c: return c.item;
                case StatementBraces c: return c.item;
                default: return null;
            }
        }

        public int CompareTo(BracesOption obj)
        {
            // Both shortcut overloads pass the F# generic comparer to the comparer overload, so
            // all three share one ordering.
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // The cast runs first, so an object of another type throws InvalidCastException.
            return CompareTo((BracesOption)obj, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// Cases sort by tag; two values of one case compare their items structurally with the comparer.
        /// Null sorts before every case.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            BracesOption other = (BracesOption)obj;
            if (other == null)
                return 1;
            // Example: MethodBraces (tag 2) against TypeBraces (tag 1) returns 1 at once, whatever
            // their items hold. Items are compared only within one case.
            if (_tag != other._tag)
                return _tag < other._tag ? -1 : 1;
            // Both items come from the same case here, so the comparer always compares two
            // BracesOptions values, or null against null in the default case.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, BoxedItem(), other.BoxedItem());
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            object item = BoxedItem();
            // A value whose case carries no item hashes to its tag alone.
            if (item == null)
                return _tag;
            int num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item);
            // Example: for a MethodBraces value with item hash h, the tag term is (2 << 6) + (2 >>
            // 2) = 128, so the result is -1640531527 + h + 128. Equal items in different cases
            // therefore usually hash apart.
            return -1640531527 + (num + ((_tag << 6) + (_tag >> 2)));
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // The tag test comes first. A TypeBraces and a MethodBraces holding equal
            // BracesOptions are therefore unequal, and null or a foreign object is rejected
            // without reading any item.
            if (!(obj is BracesOption other) || _tag != other._tag)
                return false;
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, BoxedItem(), other.BoxedItem());
        }

        public bool Equals(BracesOption obj)
        {
            // Uses the F# generic equality comparer, so the items are compared structurally, not
            // by reference.
            return Equals(obj, LanguagePrimitives.GenericEqualityComparer);
        }

        public sealed override bool Equals(object obj)
        {
            return obj is BracesOption other && Equals(other);
        }

    }
}
