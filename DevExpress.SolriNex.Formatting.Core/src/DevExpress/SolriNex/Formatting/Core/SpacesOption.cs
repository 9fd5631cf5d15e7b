/*
 * Represents one spacing setting as a closed set of twenty cases, each a nested subclass that
 * holds one payload of its own option type and passes a fixed integer tag, 0 through 19, to the
 * base constructor. Callers build values through the static New... factories, test the case with
 * Tag or the Is... properties, and reach the payload by casting to the nested type and reading
 * Item. Equality, hashing and ordering live only in the base class: they compare tags first and
 * then hand the boxed payload from ItemValue to its own equality or structural comparison. The F#
 * LanguagePrimitives generic comparers serve as the default comparers.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
	[Serializable]
	public abstract class SpacesOption : IEquatable<SpacesOption>, IStructuralEquatable, IComparable<SpacesOption>, IComparable, IStructuralComparable
	{
		/// <summary>
		/// Case discriminator fixed at construction; the Is... properties, CompareWith, both Equals
		/// overloads and GetHashCode all read it, so it must agree with the number each nested
		/// constructor passes to base.
		/// </summary>
		internal readonly int _tag;

		/// <summary>
		/// Internal, so only types in this assembly can add cases; every shown case passes a
		/// distinct literal from 0 to 19.
		/// </summary>
		internal SpacesOption(int _tag)
		{
			this._tag = _tag;
		}

		public int Tag
		{
			get { return _tag; }
		}

		/// <summary>
		/// Each case returns its payload as object, letting the base-class members compare, hash
		/// and print payloads without knowing their concrete types.
		/// </summary>
		internal abstract object ItemValue { get; }

		/// <summary>
		/// Factories store item as given, with no null check. Each factory pairs with the Is...
		/// property below it, which tests the same tag its case constructor passes, 0 here.
		/// </summary>
		public static SpacesOption NewBinaryExpressionSpaces(BinaryExpressionSpacesOption item)
		{
			return new BinaryExpressionSpaces(item);
		}

		public bool IsBinaryExpressionSpaces
		{
			get { return Tag == 0; }
		}

		public static SpacesOption NewRelationalExpressionSpaces(RelationalExpressionSpacesOption item)
		{
			return new RelationalExpressionSpaces(item);
		}

		public bool IsRelationalExpressionSpaces
		{
			get { return Tag == 1; }
		}

		public static SpacesOption NewBitwiseExpressionSpaces(BitwiseExpressionSpacesOption item)
		{
			return new BitwiseExpressionSpaces(item);
		}

		public bool IsBitwiseExpressionSpaces
		{
			get { return Tag == 2; }
		}

		public static SpacesOption NewAssignmentExpressionSpaces(AssignmentExpressionSpacesOption item)
		{
			return new AssignmentExpressionSpaces(item);
		}

		public bool IsAssignmentExpressionSpaces
		{
			get { return Tag == 3; }
		}

		public static SpacesOption NewLogicalExpressionSpaces(LogicalExpressionSpacesOption item)
		{
			return new LogicalExpressionSpaces(item);
		}

		public bool IsLogicalExpressionSpaces
		{
			get { return Tag == 4; }
		}

		public static SpacesOption NewArgumentListSpaces(ArgumentListSpacesOption item)
		{
			return new ArgumentListSpaces(item);
		}

		public bool IsArgumentListSpaces
		{
			get { return Tag == 5; }
		}

		public static SpacesOption NewParameterListSpaces(ParameterListSpacesOption item)
		{
			return new ParameterListSpaces(item);
		}

		public bool IsParameterListSpaces
		{
			get { return Tag == 6; }
		}

		public static SpacesOption NewInitializerSpaces(InitializerSpacesOption item)
		{
			return new InitializerSpaces(item);
		}

		public bool IsInitializerSpaces
		{
			get { return Tag == 7; }
		}

		public static SpacesOption NewLambdaExpressionSpaces(LambdaExpressionSpacesOption item)
		{
			return new LambdaExpressionSpaces(item);
		}

		public bool IsLambdaExpressionSpaces
		{
			get { return Tag == 8; }
		}

		public static SpacesOption NewArrowExpressionSpaces(ArrowExpressionSpacesOption item)
		{
			return new ArrowExpressionSpaces(item);
		}

		public bool IsArrowExpressionSpaces
		{
			get { return Tag == 9; }
		}

		public static SpacesOption NewStatementSpaces(StatementSpacesOption item)
		{
			return new StatementSpaces(item);
		}

		public bool IsStatementSpaces
		{
			get { return Tag == 10; }
		}

		public static SpacesOption NewUnaryExpressionSpaces(UnaryExpressionSpacesOption item)
		{
			return new UnaryExpressionSpaces(item);
		}

		public bool IsUnaryExpressionSpaces
		{
			get { return Tag == 11; }
		}

		public static SpacesOption NewExpressionSpaces(ExpressionSpacesOption item)
		{
			return new ExpressionSpaces(item);
		}

		public bool IsExpressionSpaces
		{
			get { return Tag == 12; }
		}

		public static SpacesOption NewTernaryExpressionSpaces(TernaryExpressionSpacesOption item)
		{
			return new TernaryExpressionSpaces(item);
		}

		public bool IsTernaryExpressionSpaces
		{
			get { return Tag == 13; }
		}

		public static SpacesOption NewTypeParameterListSpaces(TypeParameterListSpacesOption item)
		{
			return new TypeParameterListSpaces(item);
		}

		public bool IsTypeParameterListSpaces
		{
			get { return Tag == 14; }
		}

		public static SpacesOption NewTypeArgumentListSpaces(TypeArgumentListSpacesOption item)
		{
			return new TypeArgumentListSpaces(item);
		}

		public bool IsTypeArgumentListSpaces
		{
			get { return Tag == 15; }
		}

		public static SpacesOption NewAttributeListSpaces(AttributeListSpacesOption item)
		{
			return new AttributeListSpaces(item);
		}

		public bool IsAttributeListSpaces
		{
			get { return Tag == 16; }
		}

		public static SpacesOption NewCoalesceExpressionSpaces(CoalesceExpressionSpacesOption item)
		{
			return new CoalesceExpressionSpaces(item);
		}

		public bool IsCoalesceExpressionSpaces
		{
			get { return Tag == 17; }
		}

		public static SpacesOption NewBaseListSpaces(BaseListSpacesOption item)
		{
			return new BaseListSpaces(item);
		}

		public bool IsBaseListSpaces
		{
			get { return Tag == 18; }
		}

		public static SpacesOption NewCtorInitSpaces(CtorInitSpacesOption item)
		{
			return new CtorInitSpaces(item);
		}

		/// <summary>
		/// Tag 19 is the highest case; adding a case needs the next free number in its constructor,
		/// a factory and an Is... property that checks that number.
		/// </summary>
		public bool IsCtorInitSpaces
		{
			get { return Tag == 19; }
		}

		public override string ToString()
		{
			// Prints the nested case name rather than SpacesOption, then the payload's ToString;
			// an ArgumentListSpaces value prints as "ArgumentListSpaces " followed by its item's
			// text.
			return GetType().Name + " " + ItemValue;
		}

		private int CompareWith(SpacesOption other, IComparer comp)
		{
			// A null other sorts before this instance, so any value compares greater than null.
			if (other == null)
			{
				return 1;
			}
			if (_tag != other._tag)
			{
				// Different cases order by tag alone, never by payload: BinaryExpressionSpaces (0)
				// against CtorInitSpaces (19) gives 0 - 19 = -19. With tags between 0 and 19 the
				// subtraction cannot overflow.
				return _tag - other._tag;
			}
			// Same case: the payload must implement IStructuralComparable, or the cast throws
			// InvalidCastException; comp is passed through so nested structures are compared with
			// the same comparer.
			return ((IStructuralComparable)ItemValue).CompareTo(other.ItemValue, comp);
		}

		public int CompareTo(SpacesOption obj)
		{
			// Uses the F# generic comparer as the default for payload comparison.
			return CompareWith(obj, LanguagePrimitives.GenericComparer);
		}

		public int CompareTo(object obj)
		{
			// A non-SpacesOption argument throws InvalidCastException from the cast; null passes
			// through and yields 1 via CompareWith.
			return CompareTo((SpacesOption)obj);
		}

		public int CompareTo(object obj, IComparer comp)
		{
			// Comparer-aware overload for IStructuralComparable; comp reaches the payload
			// comparison unchanged.
			return CompareWith((SpacesOption)obj, comp);
		}

		public int GetHashCode(IEqualityComparer comp)
		{
			int hash = _tag;
			// Mixes tag and payload hash: for tag 5, (5 << 6) + (5 >> 2) = 320 + 1 = 321, so the
			// result is -1640531527 + payloadHash + 321, wrapping on overflow in an unchecked
			// context. The tag term keeps two cases whose payloads hash alike from colliding,
			// since tags 0 to 19 give distinct terms.
			return -1640531527 + (((IStructuralEquatable)ItemValue).GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
		}

		public sealed override int GetHashCode()
		{
			// Sealed so every case hashes the same way; routes through the F# generic equality
			// comparer.
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		public bool Equals(object obj, IEqualityComparer comp)
		{
			SpacesOption other = obj as SpacesOption;
			// Rejects null, non-SpacesOption objects and different cases before any payload is
			// touched.
			if (other == null || _tag != other._tag)
			{
				return false;
			}
			// Payload equality through its IStructuralEquatable implementation with the caller's
			// comparer; a payload without that interface makes the cast throw.
			return ((IStructuralEquatable)ItemValue).Equals(other.ItemValue, comp);
		}

		public bool Equals(SpacesOption obj)
		{
			if (obj == null || _tag != obj._tag)
			{
				return false;
			}
			// Unlike the comparer overload, this calls the payload's own Equals(object), so the
			// two paths agree only when that method matches the payload's structural equality.
			return ItemValue.Equals(obj.ItemValue);
		}

		public sealed override bool Equals(object obj)
		{
			SpacesOption other = obj as SpacesOption;
			if (other != null)
			{
				// Sealed override that forwards to Equals(SpacesOption), so it too uses plain
				// payload Equals rather than a structural comparer.
				return Equals(other);
			}
			return false;
		}

		/// <summary>
		/// Case with tag 0; the readonly item is set once in the internal constructor, so a value
		/// cannot change after a factory returns it. Every nested case below repeats this shape
		/// with its own tag and payload type.
		/// </summary>
		[Serializable]
		public class BinaryExpressionSpaces : SpacesOption
		{
			internal readonly BinaryExpressionSpacesOption item;

			internal BinaryExpressionSpaces(BinaryExpressionSpacesOption item) : base(0)
			{
				this.item = item;
			}

			public BinaryExpressionSpacesOption Item
			{
				get { return item; }
			}

			/// <summary>
			/// If the payload type is a value type, each read of ItemValue boxes a fresh copy; Item
			/// returns it unboxed.
			/// </summary>
			internal override object ItemValue
			{
				get { return item; }
			}
		}

		[Serializable]
		public class RelationalExpressionSpaces : SpacesOption
		{
			internal readonly RelationalExpressionSpacesOption item;

			internal RelationalExpressionSpaces(RelationalExpressionSpacesOption item) : base(1)
			{
				this.item = item;
			}

			public RelationalExpressionSpacesOption Item
			{
				get { return item; }
			}

			internal override object ItemValue
			{
				get { return item; }
			}
		}

		[Serializable]
		public class BitwiseExpressionSpaces : SpacesOption
		{
			internal readonly BitwiseExpressionSpacesOption item;

			internal BitwiseExpressionSpaces(BitwiseExpressionSpacesOption item) : base(2)
			{
				this.item = item;
			}

			public BitwiseExpressionSpacesOption Item
			{
				get { return item; }
			}

			internal override object ItemValue
			{
				get { return item; }
			}
		}

		[Serializable]
		public class AssignmentExpressionSpaces : SpacesOption
		{
			internal readonly AssignmentExpressionSpacesOption item;

			internal AssignmentExpressionSpaces(AssignmentExpressionSpacesOption item) : base(3)
			{
				this.item = item;
			}

			public AssignmentExpressionSpacesOption Item
			{
				get { return item; }
			}

			internal override object ItemValue
			{
				get { return item; }
			}
		}

		[Serializable]
		public class LogicalExpressionSpaces : SpacesOption
		{
			internal readonly LogicalExpressionSpacesOption item;

			internal LogicalExpressionSpaces(LogicalExpressionSpacesOption item) : base(4)
			{
				this.item = item;
			}

			public LogicalExpressionSpacesOption Item
			{
				get { return item; }
			}

			internal override object ItemValue
			{
				get { return item; }
			}
		}

		[Serializable]
		public class ArgumentListSpaces : SpacesOption
		{
			internal readonly ArgumentListSpacesOption item;

			/// <summary>
			/// Tag 5, checked by IsArgumentListSpaces; in ordering every ArgumentListSpaces value
			/// sorts after all cases tagged 0 to 4 whatever their payloads.
			/// </summary>
			internal ArgumentListSpaces(ArgumentListSpacesOption item) : base(5)
			{
				this.item = item;
			}

			public ArgumentListSpacesOption Item
			{
				get { return item; }
			}

			internal override object ItemValue
			{
				get { return item; }
			}
		}

		[Serializable]
		public class ParameterListSpaces : SpacesOption
		{
			internal readonly ParameterListSpacesOption item;

			internal ParameterListSpaces(ParameterListSpacesOption item) : base(6)
			{
				this.item = item;
			}

			public ParameterListSpacesOption Item
			{
				get { return item; }
			}

			internal override object ItemValue
			{
				get { return item; }
			}
		}

		[Serializable]
		public class InitializerSpaces : SpacesOption
		{
			internal readonly InitializerSpacesOption item;

			internal InitializerSpaces(InitializerSpacesOption item) : base(7)
			{
				this.item = item;
			}

			public InitializerSpacesOption Item
			{
				get { return item; }
			}

			internal override object ItemValue
			{
				get { return item; }
			}
		}

		[Serializable]
		public class LambdaExpressionSpaces : SpacesOption
		{
			internal readonly LambdaExpressionSpacesOption item;

			internal LambdaExpressionSpaces(LambdaExpressionSpacesOption item) : base(8)
			{
				this.item = item;
			}

			public LambdaExpressionSpacesOption Item
			{
				get { return item; }
			}

			internal override object ItemValue
			{
				get { return item; }
			}
		}

		[Serializable]
		public class ArrowExpressionSpaces : SpacesOption
		{
			internal readonly ArrowExpressionSpacesOption item;

			/// <summary>
			/// Tag 9 must stay equal to the number IsArrowExpressionSpaces checks, or the Is...
			/// property and Tag would disagree about this case.
			/// </summary>
			internal ArrowExpressionSpaces(ArrowExpressionSpacesOption item) : base(9)
			{
				this.item = item;
			}

			public ArrowExpressionSpacesOption Item
			{
				get { return item; }
			}

			internal override object ItemValue
			{
				get { return item; }
			}
		}

		[Serializable]
		public class StatementSpaces : SpacesOption
		{
			internal readonly StatementSpacesOption item;

			internal StatementSpaces(StatementSpacesOption item) : base(10)
			{
				this.item = item;
			}

			public StatementSpacesOption Item
			{
				get { return item; }
			}

			internal override object ItemValue
			{
				get { return item; }
			}
		}

		[Serializable]
		public class UnaryExpressionSpaces : SpacesOption
		{
			internal readonly UnaryExpressionSpacesOption item;

			internal UnaryExpressionSpaces(UnaryExpressionSpacesOption item) : base(11)
			{
				this.item = item;
			}

			public UnaryExpressionSpacesOption Item
			{
				get { return item; }
			}

			internal override object ItemValue
			{
				get { return item; }
			}
		}

		[Serializable]
		public class ExpressionSpaces : SpacesOption
		{
			internal readonly ExpressionSpacesOption item;

			/// <summary>
			/// Tag 12; although its name is general, it is one case like the others and holds only
			/// an ExpressionSpacesOption payload.
			/// </summary>
			internal ExpressionSpaces(ExpressionSpacesOption item) : base(12)
			{
				this.item = item;
			}

			public ExpressionSpacesOption Item
			{
				get { return item; }
			}

			internal override object ItemValue
			{
				get { return item; }
			}
		}

		[Serializable]
		public class TernaryExpressionSpaces : SpacesOption
		{
			internal readonly TernaryExpressionSpacesOption item;

			internal TernaryExpressionSpaces(TernaryExpressionSpacesOption item) : base(13)
			{
				this.item = item;
			}

			public TernaryExpressionSpacesOption Item
			{
				get { return item; }
			}

			internal override object ItemValue
			{
				get { return item; }
			}
		}

		[Serializable]
		public class TypeParameterListSpaces : SpacesOption
		{
			internal readonly TypeParameterListSpacesOption item;

			/// <summary>
			/// Tags 14 and 15 keep type-parameter and type-argument spacing apart; Equals between
			/// these two cases returns false at the tag check before payloads are looked at.
			/// </summary>
			internal TypeParameterListSpaces(TypeParameterListSpacesOption item) : base(14)
			{
				this.item = item;
			}

			public TypeParameterListSpacesOption Item
			{
				get { return item; }
			}

			internal override object ItemValue
			{
				get { return item; }
			}
		}

		[Serializable]
		public class TypeArgumentListSpaces : SpacesOption
		{
			internal readonly TypeArgumentListSpacesOption item;

			internal TypeArgumentListSpaces(TypeArgumentListSpacesOption item) : base(15)
			{
				this.item = item;
			}

			public TypeArgumentListSpacesOption Item
			{
				get { return item; }
			}

			internal override object ItemValue
			{
				get { return item; }
			}
		}

		[Serializable]
		public class AttributeListSpaces : SpacesOption
		{
			internal readonly AttributeListSpacesOption item;

			internal AttributeListSpaces(AttributeListSpacesOption item) : base(16)
			{
				this.item = item;
			}

			public AttributeListSpacesOption Item
			{
				get { return item; }
			}

			internal override object ItemValue
			{
				get { return item; }
			}
		}

		[Serializable]
		public class CoalesceExpressionSpaces : SpacesOption
		{
			internal readonly CoalesceExpressionSpacesOption item;

			internal CoalesceExpressionSpaces(CoalesceExpressionSpacesOption item) : base(17)
			{
				this.item = item;
			}

			public CoalesceExpressionSpacesOption Item
			{
				get { return item; }
			}

			internal override object ItemValue
			{
				get { return item; }
			}
		}

		[Serializable]
		public class BaseListSpaces : SpacesOption
		{
			internal readonly BaseListSpacesOption item;

			/// <summary>
			/// Tag 18; as with every case, CompareWith orders it against tags 0 to 17 by
			/// subtraction alone.
			/// </summary>
			internal BaseListSpaces(BaseListSpacesOption item) : base(18)
			{
				this.item = item;
			}

			public BaseListSpacesOption Item
			{
				get { return item; }
			}

			internal override object ItemValue
			{
				get { return item; }
			}
		}

		[Serializable]
		public class CtorInitSpaces : SpacesOption
		{
			internal readonly CtorInitSpacesOption item;

			/// <summary>
			/// Tag 19, the last case and the largest tag, so a CtorInitSpaces value sorts after
			/// every other case regardless of payload.
			/// </summary>
			internal CtorInitSpaces(CtorInitSpacesOption item) : base(19)
			{
				this.item = item;
			}

			public CtorInitSpacesOption Item
			{
				get { return item; }
			}

			internal override object ItemValue
			{
				get { return item; }
			}
		}
	}
}
