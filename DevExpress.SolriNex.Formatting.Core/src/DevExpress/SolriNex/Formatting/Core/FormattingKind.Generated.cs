/*
 * Models wrapping settings for C# constructs as a closed union of nineteen case classes. Each case
 * holds one options item and a fixed integer tag from 0 to 18. Values are built through the static
 * NewX factories and inspected through Tag, the IsX properties or Item. Equality, ordering and
 * hashing switch on the tag and then cast to the case class that tag names. Equality and ordering
 * test the tags first and hand equal-tag pairs to the items. GetPossibleAligns turns the tag, and
 * for six cases the item, into the alignment choices offered for that construct.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// Closed set of wrapping settings, one nested case class per kind of C# construct. The integer
    /// tag identifies the case and drives equality, ordering, hashing and the alignment choices.
    /// The tag numbers used in base(N), the IsX properties, the CompilationMapping indexes and
    /// every switch below must stay in step. Renumbering a case changes how options sort and hash.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public abstract partial class WrappingOption : IEquatable<WrappingOption>, IStructuralEquatable, IComparable<WrappingOption>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case number from 0 to 18, fixed by the nested class constructor that calls base(N).
        /// Ordering compares this value first, so a case's position in the numbering is also its
        /// sort position.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Internal, so only this assembly can add cases. Outside callers build values through the
        /// static NewX factories.
        /// </summary>
        [DebuggerNonUserCode]
        internal WrappingOption(int _tag)
        {
            // The constructor only stores the case number, with no range check, so every switch
            // below relies on the number each case class passes here. Because _tag is readonly, it
            // cannot change after this line. That keeps a value's case, its sort group and the
            // seed of its hash fixed for the whole lifetime of the object.
            this._tag = _tag;
        }

		/// <summary>
		/// Case 0. Callers use this factory because the case constructors are internal. The item is
		/// stored as given; no null check happens here.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
		public static WrappingOption NewTernaryExpression(
					TernaryExpressionOptions item
				)
		{
			// The static return type is the base class, so a caller that wants the item back must
			// check Tag or IsTernaryExpression, or type-test for TernaryExpression, before reading
			// Item. Two calls with the same item give two distinct objects. They are still equal
			// under Equals and hash alike, because both methods work from tag and item rather than
			// from object identity.
			return new WrappingOption.TernaryExpression(item);
		}

		/// <summary>
		/// Case 0: wraps conditional (?:) expressions. Its debugger view shows only Item, through
		/// TernaryExpressionDebugProxy.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(TernaryExpressionDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class TernaryExpression : WrappingOption
		{
			/// <summary>
			/// Readonly after construction, so a case value never changes. This is what makes it
			/// safe to use as a dictionary key or set member with the hashing below.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly TernaryExpressionOptions item;

			/// <summary>
			/// The base constructor runs before this body, so the tag is in place before the item
			/// is assigned. The number 0 sends the value to the TernaryExpression branch of every
			/// switch. If it disagreed with the class, the cast inside that branch would throw
			/// InvalidCastException.
			/// </summary>
			[DebuggerNonUserCode]
			internal TernaryExpression(TernaryExpressionOptions item) : base(0)
			{
				this.item = item;
			}

			/// <summary>
			/// The CompilationMapping indexes give case 0 and field 0 of that case. They must match
			/// the tag passed to the base constructor.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0, 0)]
			public TernaryExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					// Returns the field exactly as the factory received it, including null,
					// because nothing between NewTernaryExpression and here replaces or checks it.
					return this.item;
				}
			}
		}

		/// <summary>
		/// Equivalent to a type test against TernaryExpression, but reads the stored tag instead of
		/// the runtime type.
		/// </summary>
		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsTernaryExpression
		{
			[DebuggerNonUserCode]
			get
			{
				// This is right only while the Tags.TernaryExpression constant equals the 0 that
				// TernaryExpression passes to its base constructor. The switch branches labelled
				// with that same constant cast to TernaryExpression, so they depend on the same
				// pairing.
				return this.Tag == Tags.TernaryExpression;
			}
		}
		
		/// <summary>
		/// Case 1. It follows the same construction rules as case 0.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
		public static WrappingOption NewQueryExpression(
					QueryExpressionOptions item
				)
		{
			// As with case 0, the argument is neither checked nor replaced. The resulting value
			// sorts after every TernaryExpression and before every later case, because CompareTo
			// returns the tag difference before it looks at items.
			return new WrappingOption.QueryExpression(item);
		}

		/// <summary>
		/// Case 1: query expression wrapping, carrying QueryExpressionOptions.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(QueryExpressionDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class QueryExpression : WrappingOption
		{
			/// <summary>
			/// Readonly. Equality and hashing for this case depend only on this item and the tag.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly QueryExpressionOptions item;

			[DebuggerNonUserCode]
			internal QueryExpression(QueryExpressionOptions item) : base(1)
			{
				// The field is written once here, and being readonly it cannot be written again.
				// The hash of a QueryExpression therefore stays fixed while the value sits in a
				// HashSet or Dictionary, provided the item's own structural hash does not change.
				this.item = item;
			}

			/// <summary>
			/// Case 1, field 0. It must agree with base(1) in the constructor.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 1, 0)]
			public QueryExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this.item;
				}
			}
		}

		/// <summary>
		/// True only when the stored tag is 1.
		/// </summary>
		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsQueryExpression
		{
			[DebuggerNonUserCode]
			get
			{
				// Case labels in a C# switch must be distinct constants, so the Tags values used
				// by the switches are all different. For any value, at most one IsX property can
				// return true. For a value made by NewQueryExpression, that one is this property.
				return this.Tag == Tags.QueryExpression;
			}
		}
		
		/// <summary>
		/// Case 2.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
		public static WrappingOption NewBinaryExpression(
					BinaryExpressionOptions item
				)
		{
			// GetPossibleAligns never reads the item stored here, because it returns the fixed
			// expression/statement pair for this tag. The item still decides equality, ordering
			// and hashing between two BinaryExpression values.
			return new WrappingOption.BinaryExpression(item);
		}

		/// <summary>
		/// Case 2: binary expression wrapping. Its alignment choices are fixed as expression or
		/// statement and are not read from the item.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(BinaryExpressionDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class BinaryExpression : WrappingOption
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly BinaryExpressionOptions item;

			[DebuggerNonUserCode]
			internal BinaryExpression(BinaryExpressionOptions item) : base(2)
			{
				// Tag 2 places binary settings after QueryExpression (1) and before
				// RelationalExpression (3) in any sort. CompareTo returns the tag difference
				// before it consults the items, so item contents cannot move a value out of that
				// slot.
				this.item = item;
			}

			/// <summary>
			/// Case 2, field 0.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 2, 0)]
			public BinaryExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this.item;
				}
			}
		}

		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsBinaryExpression
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == Tags.BinaryExpression;
			}
		}
		
		/// <summary>
		/// Case 3.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 3)]
		public static WrappingOption NewRelationalExpression(
					RelationalExpressionOptions item
				)
		{
			// A relational value never equals a binary one, even when their items would compare
			// equal. Both Equals overloads reject differing tags before they touch the items.
			return new WrappingOption.RelationalExpression(item);
		}

		/// <summary>
		/// Case 3: relational expression wrapping.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(RelationalExpressionDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class RelationalExpression : WrappingOption
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly RelationalExpressionOptions item;

			[DebuggerNonUserCode]
			internal RelationalExpression(RelationalExpressionOptions item) : base(3)
			{
				// Compared with any BinaryExpression, CompareTo returns 3 - 2 = 1 here. Against
				// any BitwiseExpression it returns 3 - 4 = -1. Both results hold whatever the
				// items contain, since the items are not consulted once the tags differ.
				this.item = item;
			}

			/// <summary>
			/// Case 3, field 0.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 3, 0)]
			public RelationalExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this.item;
				}
			}
		}

		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsRelationalExpression
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == Tags.RelationalExpression;
			}
		}
		
		/// <summary>
		/// Case 4.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 4)]
		public static WrappingOption NewBitwiseExpression(
					BitwiseExpressionOptions item
				)
		{
			// Bitwise settings sit at tag 4, between relational (3) and assignment (5). That
			// position is both their sort position and the seed that GetHashCode mixes into their
			// hash.
			return new WrappingOption.BitwiseExpression(item);
		}

		/// <summary>
		/// Case 4: bitwise expression wrapping.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(BitwiseExpressionDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class BitwiseExpression : WrappingOption
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly BitwiseExpressionOptions item;

			[DebuggerNonUserCode]
			internal BitwiseExpression(BitwiseExpressionOptions item) : base(4)
			{
				this.item = item;
			}

			/// <summary>
			/// Case 4, field 0.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 4, 0)]
			public BitwiseExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this.item;
				}
			}
		}

		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsBitwiseExpression
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == Tags.BitwiseExpression;
			}
		}
		
		/// <summary>
		/// Case 5.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 5)]
		public static WrappingOption NewAssignmentExpression(
					AssignmentExpressionOptions item
				)
		{
			// Assignment settings take tag 5. As with cases 0 to 4 and 6, GetPossibleAligns
			// ignores this item and returns the fixed expression/statement pair. The item matters
			// only for equality, ordering and hashing between assignment values.
			return new WrappingOption.AssignmentExpression(item);
		}

		/// <summary>
		/// Case 5: assignment expression wrapping.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(AssignmentExpressionDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class AssignmentExpression : WrappingOption
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly AssignmentExpressionOptions item;

			[DebuggerNonUserCode]
			internal AssignmentExpression(AssignmentExpressionOptions item) : base(5)
			{
				this.item = item;
			}

			/// <summary>
			/// Case 5, field 0.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 5, 0)]
			public AssignmentExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this.item;
				}
			}
		}

		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsAssignmentExpression
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == Tags.AssignmentExpression;
			}
		}
		
		/// <summary>
		/// Case 6. This is the last of the operator-style cases that share the fixed
		/// expression/statement alignments.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 6)]
		public static WrappingOption NewLogicalExpression(
					LogicalExpressionOptions item
				)
		{
			// Logical and binary settings are separate cases with separate option types. In a
			// sorted mixed list, every logical entry (6) therefore follows every binary entry (2),
			// and none of them is ever equal to a binary entry.
			return new WrappingOption.LogicalExpression(item);
		}

		/// <summary>
		/// Case 6: logical expression wrapping.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(LogicalExpressionDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class LogicalExpression : WrappingOption
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly LogicalExpressionOptions item;

			[DebuggerNonUserCode]
			internal LogicalExpression(LogicalExpressionOptions item) : base(6)
			{
				this.item = item;
			}

			/// <summary>
			/// Case 6, field 0.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 6, 0)]
			public LogicalExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this.item;
				}
			}
		}

		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsLogicalExpression
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == Tags.LogicalExpression;
			}
		}
		
		/// <summary>
		/// Case 7. This is the first case whose alignment choices come from its item rather than
		/// from a fixed list.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 7)]
		public static WrappingOption NewDeclarationParameterList(
					DeclarationParameterListOptions item
				)
		{
			// GetPossibleAligns reads the item's PossibleAligns each time it runs, not when this
			// factory runs. The alignments offered therefore follow whatever the item reports at
			// the moment of the call.
			return new WrappingOption.DeclarationParameterList(item);
		}

		/// <summary>
		/// Case 7: parameter lists of declarations. GetPossibleAligns returns the item's
		/// PossibleAligns for this case.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(DeclarationParameterListDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class DeclarationParameterList : WrappingOption
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly DeclarationParameterListOptions item;

			[DebuggerNonUserCode]
			internal DeclarationParameterList(DeclarationParameterListOptions item) : base(7)
			{
				// Tag 7 makes this the first case whose GetPossibleAligns branch casts this value
				// and reads its item. That cast succeeds only because this constructor and the
				// Tags constant used in the switch agree on 7.
				this.item = item;
			}

			/// <summary>
			/// Case 7, field 0.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 7, 0)]
			public DeclarationParameterListOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this.item;
				}
			}
		}

		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsDeclarationParameterList
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == Tags.DeclarationParameterList;
			}
		}
		
		/// <summary>
		/// Case 8.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 8)]
		public static WrappingOption NewInvocationArgumentList(
					InvocationArgumentListOptions item
				)
		{
			// Invocation argument lists, tag 8, follow the same item-driven alignment path as case
			// 7 but carry their own option type. Values of cases 7 and 8 are therefore never
			// equal, and in any sort every case 7 value comes first.
			return new WrappingOption.InvocationArgumentList(item);
		}

		/// <summary>
		/// Case 8: argument lists of invocations. Like case 7, its alignments come from the item.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(InvocationArgumentListDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class InvocationArgumentList : WrappingOption
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly InvocationArgumentListOptions item;

			[DebuggerNonUserCode]
			internal InvocationArgumentList(InvocationArgumentListOptions item) : base(8)
			{
				this.item = item;
			}

			/// <summary>
			/// Case 8, field 0.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 8, 0)]
			public InvocationArgumentListOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this.item;
				}
			}
		}

		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsInvocationArgumentList
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == Tags.InvocationArgumentList;
			}
		}
		
		/// <summary>
		/// Case 9. It takes the same InitializerExpressionOptions type as cases 10 and 11, so the
		/// chosen factory alone decides which kind of initializer the value describes.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 9)]
		public static WrappingOption NewArrayInitializer(
					InitializerExpressionOptions item
				)
		{
			// Nothing prevents one InitializerExpressionOptions instance from being passed to more
			// than one of the three initializer factories. Each wrapper keeps only its own
			// reference and its own tag. Sharing an item changes nothing about how the values
			// compare: they still differ by tag.
			return new WrappingOption.ArrayInitializer(item);
		}

		/// <summary>
		/// Case 9: array initializers. An ArrayInitializer and an ObjectInitializer holding equal
		/// items are still unequal, because their tags differ.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(ArrayInitializerDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class ArrayInitializer : WrappingOption
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly InitializerExpressionOptions item;

			[DebuggerNonUserCode]
			internal ArrayInitializer(InitializerExpressionOptions item) : base(9)
			{
				// With tag 9, an ArrayInitializer compared with a CollectionInitializer gives 9 -
				// 10 = -1. Compared with an ObjectInitializer it gives 9 - 11 = -2. Both results
				// hold whatever the shared item type contains.
				this.item = item;
			}

			/// <summary>
			/// Case 9, field 0.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 9, 0)]
			public InitializerExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this.item;
				}
			}
		}

		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsArrayInitializer
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == Tags.ArrayInitializer;
			}
		}
		
		/// <summary>
		/// Case 10. It shares the item type with cases 9 and 11.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 10)]
		public static WrappingOption NewCollectionInitializer(
					InitializerExpressionOptions item
				)
		{
			// Collection initializer settings take tag 10. All three initializer cases read
			// PossibleAligns from the same item type in the same way. The same item therefore
			// yields the same alignment choices whichever of the three factories wraps it.
			return new WrappingOption.CollectionInitializer(item);
		}

		/// <summary>
		/// Case 10: collection initializers. It sorts after every ArrayInitializer and before every
		/// ObjectInitializer, whatever their items hold.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(CollectionInitializerDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class CollectionInitializer : WrappingOption
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly InitializerExpressionOptions item;

			[DebuggerNonUserCode]
			internal CollectionInitializer(InitializerExpressionOptions item) : base(10)
			{
				this.item = item;
			}

			/// <summary>
			/// Case 10, field 0.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 10, 0)]
			public InitializerExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this.item;
				}
			}
		}

		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsCollectionInitializer
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == Tags.CollectionInitializer;
			}
		}
		
		/// <summary>
		/// Case 11. It shares the item type with cases 9 and 10.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 11)]
		public static WrappingOption NewObjectInitializer(
					InitializerExpressionOptions item
				)
		{
			// Object initializers are the last of the three cases built from
			// InitializerExpressionOptions. Moving an item from one of these factories to another
			// changes its sort group, its hash and its equality, but not the alignment choices
			// GetPossibleAligns returns.
			return new WrappingOption.ObjectInitializer(item);
		}

		/// <summary>
		/// Case 11: object initializers. Its alignments come from the item.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(ObjectInitializerDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class ObjectInitializer : WrappingOption
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly InitializerExpressionOptions item;

			[DebuggerNonUserCode]
			internal ObjectInitializer(InitializerExpressionOptions item) : base(11)
			{
				this.item = item;
			}

			/// <summary>
			/// Case 11, field 0.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 11, 0)]
			public InitializerExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this.item;
				}
			}
		}

		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsObjectInitializer
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == Tags.ObjectInitializer;
			}
		}
		
		/// <summary>
		/// Case 12.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 12)]
		public static WrappingOption NewChainedMethodCalls(
					ChainedMethodCallsOptions item
				)
		{
			// The item given here never affects GetPossibleAligns, which builds the fixed
			// three-entry list for tag 12. The item still decides equality, ordering and hashing
			// among chained-call values.
			return new WrappingOption.ChainedMethodCalls(item);
		}

		/// <summary>
		/// Case 12: chained method calls. This is the only case that offers alignment with the
		/// first dot.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(ChainedMethodCallsDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class ChainedMethodCalls : WrappingOption
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly ChainedMethodCallsOptions item;

			[DebuggerNonUserCode]
			internal ChainedMethodCalls(ChainedMethodCallsOptions item) : base(12)
			{
				this.item = item;
			}

			/// <summary>
			/// Case 12, field 0.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 12, 0)]
			public ChainedMethodCallsOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this.item;
				}
			}
		}

		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsChainedMethodCalls
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == Tags.ChainedMethodCalls;
			}
		}
		
		/// <summary>
		/// Case 13.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 13)]
		public static WrappingOption NewLambdaExpression(
					LambdaExpressionOptions item
				)
		{
			// Lambda settings, tag 13, offer the same fixed expression/statement alignments as the
			// operator cases 0 to 6. They do so even though they sit between chained calls (12)
			// and arrow expressions (14) in the tag order, so tag position says nothing about
			// alignment kind.
			return new WrappingOption.LambdaExpression(item);
		}

		/// <summary>
		/// Case 13: lambda expressions, with fixed expression/statement alignments.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(LambdaExpressionDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class LambdaExpression : WrappingOption
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly LambdaExpressionOptions item;

			[DebuggerNonUserCode]
			internal LambdaExpression(LambdaExpressionOptions item) : base(13)
			{
				this.item = item;
			}

			/// <summary>
			/// Case 13, field 0.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 13, 0)]
			public LambdaExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this.item;
				}
			}
		}

		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsLambdaExpression
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == Tags.LambdaExpression;
			}
		}
		
		/// <summary>
		/// Case 14.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 14)]
		public static WrappingOption NewArrowExpression(
					ArrowExpressionOptions item
				)
		{
			// Arrow expressions take tag 14 and the declaration and declaration-name alignment
			// pair. They share that pair with type parameter lists (15) and constructor
			// initializers (18); the item stored here does not change it.
			return new WrappingOption.ArrowExpression(item);
		}

		/// <summary>
		/// Case 14: arrow (=&gt;) expressions. Its alignments are fixed to the declaration or the
		/// declaration name.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(ArrowExpressionDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class ArrowExpression : WrappingOption
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly ArrowExpressionOptions item;

			[DebuggerNonUserCode]
			internal ArrowExpression(ArrowExpressionOptions item) : base(14)
			{
				this.item = item;
			}

			/// <summary>
			/// Case 14, field 0.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 14, 0)]
			public ArrowExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this.item;
				}
			}
		}

		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsArrowExpression
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == Tags.ArrowExpression;
			}
		}
		
		/// <summary>
		/// Case 15. The factory name says list, but the item type is TypeParameterOptions.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 15)]
		public static WrappingOption NewTypeParameterList(
					TypeParameterOptions item
				)
		{
			// The case class and the IsX property use the TypeParameterList name, while the item
			// type is TypeParameterOptions. The switches key only on the tag, so only the Tags
			// constant for this name has to agree with the 15 passed by the constructor.
			return new WrappingOption.TypeParameterList(item);
		}

		/// <summary>
		/// Case 15: type parameter lists, aligned with the declaration or its name.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(TypeParameterListDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class TypeParameterList : WrappingOption
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly TypeParameterOptions item;

			[DebuggerNonUserCode]
			internal TypeParameterList(TypeParameterOptions item) : base(15)
			{
				this.item = item;
			}

			/// <summary>
			/// Case 15, field 0.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 15, 0)]
			public TypeParameterOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this.item;
				}
			}
		}

		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsTypeParameterList
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == Tags.TypeParameterList;
			}
		}
		
		/// <summary>
		/// Case 16.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 16)]
		public static WrappingOption NewCoalesceExpression(
					CoalesceExpressionOptions item
				)
		{
			// Coalescing settings, tag 16, use the expression/statement pair like cases 0 to 6 and
			// lambdas. They are numbered after the declaration-based cases 14 and 15, which again
			// shows that tag order and alignment kind are independent.
			return new WrappingOption.CoalesceExpression(item);
		}

		/// <summary>
		/// Case 16: coalescing (??) expressions, with fixed expression/statement alignments.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(CoalesceExpressionDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class CoalesceExpression : WrappingOption
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly CoalesceExpressionOptions item;

			[DebuggerNonUserCode]
			internal CoalesceExpression(CoalesceExpressionOptions item) : base(16)
			{
				this.item = item;
			}

			/// <summary>
			/// Case 16, field 0.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 16, 0)]
			public CoalesceExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this.item;
				}
			}
		}

		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsCoalesceExpression
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == Tags.CoalesceExpression;
			}
		}
		
		/// <summary>
		/// Case 17.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 17)]
		public static WrappingOption NewBaseListWrapping(
					BaseListWrappingOptions item
				)
		{
			// Base lists, tag 17, are the last case whose alignments come from the item.
			// CtorInitWrapping, which follows, returns to a fixed pair that GetPossibleAligns
			// builds itself.
			return new WrappingOption.BaseListWrapping(item);
		}

		/// <summary>
		/// Case 17: base lists of type declarations. Its alignments come from the item.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(BaseListWrappingDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class BaseListWrapping : WrappingOption
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly BaseListWrappingOptions item;

			[DebuggerNonUserCode]
			internal BaseListWrapping(BaseListWrappingOptions item) : base(17)
			{
				// Compared with a DeclarationParameterList, CompareTo gives 17 - 7 = 10 here. Only
				// the positive sign matters to callers, so every BaseListWrapping sorts after
				// every DeclarationParameterList.
				this.item = item;
			}

			/// <summary>
			/// Case 17, field 0.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 17, 0)]
			public BaseListWrappingOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this.item;
				}
			}
		}

		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsBaseListWrapping
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == Tags.BaseListWrapping;
			}
		}
		
		/// <summary>
		/// Case 18. This is the highest tag, so it sorts after every other case.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 18)]
		public static WrappingOption NewCtorInitWrapping(
					CtorInitWrappingOptions item
				)
		{
			// Constructor initializers take tag 18, the highest. That gives them the last sort
			// position and also the largest hash offset, (18 << 6) + (18 >> 2) = 1152 + 4 = 1156.
			return new WrappingOption.CtorInitWrapping(item);
		}

		/// <summary>
		/// Case 18: constructor initializers, aligned with the declaration or its name.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(CtorInitWrappingDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class CtorInitWrapping : WrappingOption
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly CtorInitWrappingOptions item;

			[DebuggerNonUserCode]
			internal CtorInitWrapping(CtorInitWrappingOptions item) : base(18)
			{
				this.item = item;
			}

			/// <summary>
			/// Case 18, field 0.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 18, 0)]
			public CtorInitWrappingOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this.item;
				}
			}
		}

		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsCtorInitWrapping
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == Tags.CtorInitWrapping;
			}
		}

        /// <summary>
        /// Public read of the case number. The switches in this class dispatch on it and trust it
        /// to match the runtime type for the casts inside each branch.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public int Tag
        {
            // Returns the readonly field, so repeated reads always agree. The switches in this
            // class read Tag, while the tag comparisons just before them read _tag directly. Both
            // see the same number, so the branch chosen always matches the tags just compared.
            [DebuggerNonUserCode]
            get { return _tag; }
        }

        /// <summary>
        /// Text for the debugger's DebuggerDisplay, produced by F# structured printf formatting. It
        /// differs from ToString only in the format specifier.
        /// </summary>
        [SpecialName, DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // The nq in the DebuggerDisplay attributes on the class and on each case class makes
            // the debugger show this text without surrounding quotes. PrintFormatToString turns
            // the format into a function, and Invoke applies that function to this value.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WrappingOption, string>, Unit, string, string, string>("%+0.8A"))
                    .Invoke(this);
        }

        /// <summary>
        /// F# structured formatting through the "%+A" specifier. A new format object is built on
        /// every call.
        /// </summary>
        public override string ToString()
        {
            // Equals, GetHashCode and CompareTo never call ToString. Changing this format
            // therefore alters only the printed text, never how values compare, hash or sort.
            return ExtraTopLevelOperators.PrintFormatToString(
                        new PrintfFormat<FSharpFunc<WrappingOption, string>, Unit, string, string, WrappingOption>("%+A")
                    ).Invoke(this);
        }

        /// <summary>
        /// Orders first by tag, then by item within the same tag. Sorting a mix of options
        /// therefore groups them by construct kind in tag order, with each group ordered by its
        /// items.
        /// </summary>
        public int CompareTo(WrappingOption obj)
        {
            if (this == null) return (obj == null) ? 0 : -1;
            // A null argument sorts before any value, so every value compares greater than null.
            if (obj == null)
                return 1;
            else
            {
                // Only the sign of the result matters. Tags lie between 0 and 18, so the
                // difference stays between -18 and 18 and cannot overflow. For example,
                // CoalesceExpression (16) against TernaryExpression (0) gives 16.
                int c1 = this._tag;
                int c2 = obj._tag;
                if (c1 != c2) return c1 - c2;
                else
                {
                    // Reached only when both tags are equal, so the cast of obj in each branch
                    // matches this. A tag outside 0 to 18 falls through to return 0.
                    switch (this.Tag)
                    {
                        case Tags.TernaryExpression:
                            {
                                WrappingOption.TernaryExpression tag1 = (WrappingOption.TernaryExpression)this; WrappingOption.TernaryExpression tag2 = (WrappingOption.TernaryExpression)obj;
                                // The plain overload has no comparer from the caller, so it uses
                                // F#'s generic comparer to order the item's fields.
                                IComparer gencomp1 = LanguagePrimitives.GenericComparer;
                                TernaryExpressionOptions item1 = tag1.item; TernaryExpressionOptions item2 = tag2.item;
                                // The item's result is returned unchanged, so whatever magnitude
                                // the item produces passes through. Callers should rely only on
                                // its sign, as they must for the tag difference above.
                                return item1.CompareTo(item2, gencomp1);
                            }
                        case Tags.QueryExpression:
                            {
                                WrappingOption.QueryExpression tag14 = (WrappingOption.QueryExpression)this; WrappingOption.QueryExpression tag24 = (WrappingOption.QueryExpression)obj;
                                IComparer gencomp14 = LanguagePrimitives.GenericComparer;
                                QueryExpressionOptions item14 = tag14.item; QueryExpressionOptions item24 = tag24.item;
                                return item14.CompareTo(item24, gencomp14);
                            }
                        case Tags.BinaryExpression:
                            {
                                WrappingOption.BinaryExpression tag15 = (WrappingOption.BinaryExpression)this; WrappingOption.BinaryExpression tag25 = (WrappingOption.BinaryExpression)obj;
                                IComparer gencomp15 = LanguagePrimitives.GenericComparer;
                                BinaryExpressionOptions item15 = tag15.item; BinaryExpressionOptions item25 = tag25.item;
                                return item15.CompareTo(item25, gencomp15);
                            }
                        case Tags.RelationalExpression:
                            {
                                WrappingOption.RelationalExpression tag16 = (WrappingOption.RelationalExpression)this; WrappingOption.RelationalExpression tag26 = (WrappingOption.RelationalExpression)obj;
                                IComparer gencomp16 = LanguagePrimitives.GenericComparer;
                                RelationalExpressionOptions item16 = tag16.item; RelationalExpressionOptions item26 = tag26.item;
                                return item16.CompareTo(item26, gencomp16);
                            }
                        case Tags.BitwiseExpression:
                            {
                                WrappingOption.BitwiseExpression tag17 = (WrappingOption.BitwiseExpression)this; WrappingOption.BitwiseExpression tag27 = (WrappingOption.BitwiseExpression)obj;
                                IComparer gencomp17 = LanguagePrimitives.GenericComparer;
                                BitwiseExpressionOptions item17 = tag17.item; BitwiseExpressionOptions item27 = tag27.item;
                                return item17.CompareTo(item27, gencomp17);
                            }
                        case Tags.AssignmentExpression:
                            {
                                WrappingOption.AssignmentExpression tag18 = (WrappingOption.AssignmentExpression)this; WrappingOption.AssignmentExpression tag28 = (WrappingOption.AssignmentExpression)obj;
                                IComparer gencomp18 = LanguagePrimitives.GenericComparer;
                                AssignmentExpressionOptions item18 = tag18.item; AssignmentExpressionOptions item28 = tag28.item;
                                return item18.CompareTo(item28, gencomp18);
                            }
                        case Tags.LogicalExpression:
                            {
                                WrappingOption.LogicalExpression tag19 = (WrappingOption.LogicalExpression)this; WrappingOption.LogicalExpression tag29 = (WrappingOption.LogicalExpression)obj;
                                IComparer gencomp19 = LanguagePrimitives.GenericComparer;
                                LogicalExpressionOptions item19 = tag19.item; LogicalExpressionOptions item29 = tag29.item;
                                return item19.CompareTo(item29, gencomp19);
                            }
                        case Tags.DeclarationParameterList:
                            {
                                WrappingOption.DeclarationParameterList tag110 = (WrappingOption.DeclarationParameterList)this; WrappingOption.DeclarationParameterList tag210 = (WrappingOption.DeclarationParameterList)obj;
                                IComparer gencomp110 = LanguagePrimitives.GenericComparer;
                                DeclarationParameterListOptions item110 = tag110.item; DeclarationParameterListOptions item210 = tag210.item;
                                // Two DeclarationParameterList values whose items report the same
                                // PossibleAligns can still sort apart here. Ordering is decided by
                                // the item's CompareTo, not by the alignments that
                                // GetPossibleAligns returns.
                                return item110.CompareTo(item210, gencomp110);
                            }
                        case Tags.InvocationArgumentList:
                            {
                                WrappingOption.InvocationArgumentList tag111 = (WrappingOption.InvocationArgumentList)this; WrappingOption.InvocationArgumentList tag211 = (WrappingOption.InvocationArgumentList)obj;
                                IComparer gencomp111 = LanguagePrimitives.GenericComparer;
                                InvocationArgumentListOptions item111 = tag111.item; InvocationArgumentListOptions item211 = tag211.item;
                                return item111.CompareTo(item211, gencomp111);
                            }
                        case Tags.ArrayInitializer:
                            {
                                // Cases 9, 10 and 11 compare the same item type. Items are
                                // compared only once the tags are known to be equal.
                                WrappingOption.ArrayInitializer tag112 = (WrappingOption.ArrayInitializer)this; WrappingOption.ArrayInitializer tag212 = (WrappingOption.ArrayInitializer)obj;
                                IComparer gencomp112 = LanguagePrimitives.GenericComparer;
                                InitializerExpressionOptions item112 = tag112.item; InitializerExpressionOptions item212 = tag212.item;
                                return item112.CompareTo(item212, gencomp112);
                            }
                        case Tags.CollectionInitializer:
                            {
                                WrappingOption.CollectionInitializer tag113 = (WrappingOption.CollectionInitializer)this; WrappingOption.CollectionInitializer tag213 = (WrappingOption.CollectionInitializer)obj;
                                IComparer gencomp113 = LanguagePrimitives.GenericComparer;
                                InitializerExpressionOptions item113 = tag113.item; InitializerExpressionOptions item213 = tag213.item;
                                return item113.CompareTo(item213, gencomp113);
                            }
                        case Tags.ObjectInitializer:
                            {
                                WrappingOption.ObjectInitializer tag114 = (WrappingOption.ObjectInitializer)this; WrappingOption.ObjectInitializer tag214 = (WrappingOption.ObjectInitializer)obj;
                                IComparer gencomp114 = LanguagePrimitives.GenericComparer;
                                InitializerExpressionOptions item114 = tag114.item; InitializerExpressionOptions item214 = tag214.item;
                                return item114.CompareTo(item214, gencomp114);
                            }
                        case Tags.ChainedMethodCalls:
                            {
                                WrappingOption.ChainedMethodCalls tag115 = (WrappingOption.ChainedMethodCalls)this; WrappingOption.ChainedMethodCalls tag215 = (WrappingOption.ChainedMethodCalls)obj;
                                IComparer gencomp115 = LanguagePrimitives.GenericComparer;
                                ChainedMethodCallsOptions item115 = tag115.item; ChainedMethodCallsOptions item215 = tag215.item;
                                return item115.CompareTo(item215, gencomp115);
                            }
                        case Tags.LambdaExpression:
                            {
                                WrappingOption.LambdaExpression tag116 = (WrappingOption.LambdaExpression)this; WrappingOption.LambdaExpression tag216 = (WrappingOption.LambdaExpression)obj;
                                IComparer gencomp116 = LanguagePrimitives.GenericComparer;
                                LambdaExpressionOptions item116 = tag116.item; LambdaExpressionOptions item216 = tag216.item;
                                return item116.CompareTo(item216, gencomp116);
                            }
                        case Tags.ArrowExpression:
                            {
                                WrappingOption.ArrowExpression tag117 = (WrappingOption.ArrowExpression)this; WrappingOption.ArrowExpression tag217 = (WrappingOption.ArrowExpression)obj;
                                IComparer gencomp117 = LanguagePrimitives.GenericComparer;
                                ArrowExpressionOptions item117 = tag117.item; ArrowExpressionOptions item217 = tag217.item;
                                return item117.CompareTo(item217, gencomp117);
                            }
                        case Tags.TypeParameterList:
                            {
                                WrappingOption.TypeParameterList tag118 = (WrappingOption.TypeParameterList)this; WrappingOption.TypeParameterList tag218 = (WrappingOption.TypeParameterList)obj;
                                IComparer gencomp118 = LanguagePrimitives.GenericComparer;
                                TypeParameterOptions item118 = tag118.item; TypeParameterOptions item218 = tag218.item;
                                return item118.CompareTo(item218, gencomp118);
                            }
                        case Tags.CoalesceExpression:
                            {
                                WrappingOption.CoalesceExpression tag119 = (WrappingOption.CoalesceExpression)this; WrappingOption.CoalesceExpression tag219 = (WrappingOption.CoalesceExpression)obj;
                                IComparer gencomp119 = LanguagePrimitives.GenericComparer;
                                CoalesceExpressionOptions item119 = tag119.item; CoalesceExpressionOptions item219 = tag219.item;
                                return item119.CompareTo(item219, gencomp119);
                            }
                        case Tags.BaseListWrapping:
                            {
                                WrappingOption.BaseListWrapping tag120 = (WrappingOption.BaseListWrapping)this; WrappingOption.BaseListWrapping tag220 = (WrappingOption.BaseListWrapping)obj;
                                IComparer gencomp120 = LanguagePrimitives.GenericComparer;
                                BaseListWrappingOptions item120 = tag120.item; BaseListWrappingOptions item220 = tag220.item;
                                return item120.CompareTo(item220, gencomp120);
                            }
                        case Tags.CtorInitWrapping:
                            {
                                WrappingOption.CtorInitWrapping tag121 = (WrappingOption.CtorInitWrapping)this; WrappingOption.CtorInitWrapping tag221 = (WrappingOption.CtorInitWrapping)obj;
                                IComparer gencomp121 = LanguagePrimitives.GenericComparer;
                                CtorInitWrappingOptions item121 = tag121.item; CtorInitWrappingOptions item221 = tag221.item;
                                // This branch is reached only when both values are constructor
                                // initializers. When just one side has tag 18, the tag difference
                                // above is already nonzero: positive when this is the
                                // CtorInitWrapping, negative when obj is.
                                return item121.CompareTo(item221, gencomp121);
                            }
                    }
                }
            }
            // Reached only for a tag outside 0 to 18, which then counts as equal to any value with
            // the same tag.
            return 0;
        }

        /// <summary>
        /// Non-generic IComparable entry point. It forwards to the typed overload.
        /// </summary>
        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException when obj is some other type. A null obj casts
            // to null and then compares greater, giving 1.
            return this.CompareTo((WrappingOption)obj);
        }

        /// <summary>
        /// IStructuralComparable entry point. It follows the same tag-then-item order as
        /// CompareTo(WrappingOption) but hands the caller's comparer down to the item.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // Unlike Equals(object, IEqualityComparer), this casts rather than using as, so a
            // value of another type throws instead of returning a result.
            WrappingOption obj2 = (WrappingOption)obj;
            if (this == null) return (obj2 == null) ? 0 : -1;
            if (obj2 == null)
                return 1;
            else
            {
                int c1 = this._tag;
                int c2 = obj2._tag;
                // Same tag ordering as the typed overload, and the difference is again bounded by
                // 18 in size.
                if (c1 != c2) return c1 - c2;
                else
                {
                    switch (this.Tag)
                    {
                        case Tags.TernaryExpression:
                            {
                                WrappingOption.TernaryExpression tag1 = (WrappingOption.TernaryExpression)this; WrappingOption.TernaryExpression tag2 = (WrappingOption.TernaryExpression)obj2;
                                TernaryExpressionOptions item1 = tag1.item; TernaryExpressionOptions item2 = tag2.item;
                                // The caller's comparer is passed unchanged to the item. The
                                // outcome for equal tags depends entirely on how the item uses it.
                                return item1.CompareTo(item2, comp);
                            }
                        case Tags.QueryExpression:
                            {
                                WrappingOption.QueryExpression tag14 = (WrappingOption.QueryExpression)this; WrappingOption.QueryExpression tag24 = (WrappingOption.QueryExpression)obj2;
                                QueryExpressionOptions item14 = tag14.item; QueryExpressionOptions item24 = tag24.item;
                                // Tag ordering is identical in both CompareTo overloads. For the
                                // same pair, this overload and CompareTo(WrappingOption) can
                                // differ only when the caller's comparer orders the item's fields
                                // differently from LanguagePrimitives.GenericComparer.
                                return item14.CompareTo(item24, comp);
                            }
                        case Tags.BinaryExpression:
                            {
                                WrappingOption.BinaryExpression tag15 = (WrappingOption.BinaryExpression)this; WrappingOption.BinaryExpression tag25 = (WrappingOption.BinaryExpression)obj2;
                                BinaryExpressionOptions item15 = tag15.item; BinaryExpressionOptions item25 = tag25.item;
                                return item15.CompareTo(item25, comp);
                            }
                        case Tags.RelationalExpression:
                            {
                                WrappingOption.RelationalExpression tag16 = (WrappingOption.RelationalExpression)this; WrappingOption.RelationalExpression tag26 = (WrappingOption.RelationalExpression)obj2;
                                RelationalExpressionOptions item16 = tag16.item; RelationalExpressionOptions item26 = tag26.item;
                                return item16.CompareTo(item26, comp);
                            }
                        case Tags.BitwiseExpression:
                            {
                                WrappingOption.BitwiseExpression tag17 = (WrappingOption.BitwiseExpression)this; WrappingOption.BitwiseExpression tag27 = (WrappingOption.BitwiseExpression)obj2;
                                BitwiseExpressionOptions item17 = tag17.item; BitwiseExpressionOptions item27 = tag27.item;
                                return item17.CompareTo(item27, comp);
                            }
                        case Tags.AssignmentExpression:
                            {
                                WrappingOption.AssignmentExpression tag18 = (WrappingOption.AssignmentExpression)this; WrappingOption.AssignmentExpression tag28 = (WrappingOption.AssignmentExpression)obj2;
                                AssignmentExpressionOptions item18 = tag18.item; AssignmentExpressionOptions item28 = tag28.item;
                                return item18.CompareTo(item28, comp);
                            }
                        case Tags.LogicalExpression:
                            {
                                WrappingOption.LogicalExpression tag19 = (WrappingOption.LogicalExpression)this; WrappingOption.LogicalExpression tag29 = (WrappingOption.LogicalExpression)obj2;
                                LogicalExpressionOptions item19 = tag19.item; LogicalExpressionOptions item29 = tag29.item;
                                return item19.CompareTo(item29, comp);
                            }
                        case Tags.DeclarationParameterList:
                            {
                                WrappingOption.DeclarationParameterList tag110 = (WrappingOption.DeclarationParameterList)this; WrappingOption.DeclarationParameterList tag210 = (WrappingOption.DeclarationParameterList)obj2;
                                DeclarationParameterListOptions item110 = tag110.item; DeclarationParameterListOptions item210 = tag210.item;
                                return item110.CompareTo(item210, comp);
                            }
                        case Tags.InvocationArgumentList:
                            {
                                WrappingOption.InvocationArgumentList tag111 = (WrappingOption.InvocationArgumentList)this; WrappingOption.InvocationArgumentList tag211 = (WrappingOption.InvocationArgumentList)obj2;
                                InvocationArgumentListOptions item111 = tag111.item; InvocationArgumentListOptions item211 = tag211.item;
                                return item111.CompareTo(item211, comp);
                            }
                        case Tags.ArrayInitializer:
                            {
                                WrappingOption.ArrayInitializer tag112 = (WrappingOption.ArrayInitializer)this; WrappingOption.ArrayInitializer tag212 = (WrappingOption.ArrayInitializer)obj2;
                                InitializerExpressionOptions item112 = tag112.item; InitializerExpressionOptions item212 = tag212.item;
                                // An ArrayInitializer against a CollectionInitializer returns 9 -
                                // 10 = -1 above and never gets here. The comparer passed to this
                                // line therefore only ever sees two array initializer items, never
                                // a mix of initializer kinds.
                                return item112.CompareTo(item212, comp);
                            }
                        case Tags.CollectionInitializer:
                            {
                                WrappingOption.CollectionInitializer tag113 = (WrappingOption.CollectionInitializer)this; WrappingOption.CollectionInitializer tag213 = (WrappingOption.CollectionInitializer)obj2;
                                InitializerExpressionOptions item113 = tag113.item; InitializerExpressionOptions item213 = tag213.item;
                                return item113.CompareTo(item213, comp);
                            }
                        case Tags.ObjectInitializer:
                            {
                                WrappingOption.ObjectInitializer tag114 = (WrappingOption.ObjectInitializer)this; WrappingOption.ObjectInitializer tag214 = (WrappingOption.ObjectInitializer)obj2;
                                InitializerExpressionOptions item114 = tag114.item; InitializerExpressionOptions item214 = tag214.item;
                                return item114.CompareTo(item214, comp);
                            }
                        case Tags.ChainedMethodCalls:
                            {
                                WrappingOption.ChainedMethodCalls tag115 = (WrappingOption.ChainedMethodCalls)this; WrappingOption.ChainedMethodCalls tag215 = (WrappingOption.ChainedMethodCalls)obj2;
                                ChainedMethodCallsOptions item115 = tag115.item; ChainedMethodCallsOptions item215 = tag215.item;
                                return item115.CompareTo(item215, comp);
                            }
                        case Tags.LambdaExpression:
                            {
                                WrappingOption.LambdaExpression tag116 = (WrappingOption.LambdaExpression)this; WrappingOption.LambdaExpression tag216 = (WrappingOption.LambdaExpression)obj2;
                                LambdaExpressionOptions item116 = tag116.item; LambdaExpressionOptions item216 = tag216.item;
                                return item116.CompareTo(item216, comp);
                            }
                        case Tags.ArrowExpression:
                            {
                                WrappingOption.ArrowExpression tag117 = (WrappingOption.ArrowExpression)this; WrappingOption.ArrowExpression tag217 = (WrappingOption.ArrowExpression)obj2;
                                ArrowExpressionOptions item117 = tag117.item; ArrowExpressionOptions item217 = tag217.item;
                                return item117.CompareTo(item217, comp);
                            }
                        case Tags.TypeParameterList:
                            {
                                WrappingOption.TypeParameterList tag118 = (WrappingOption.TypeParameterList)this; WrappingOption.TypeParameterList tag218 = (WrappingOption.TypeParameterList)obj2;
                                TypeParameterOptions item118 = tag118.item; TypeParameterOptions item218 = tag218.item;
                                return item118.CompareTo(item218, comp);
                            }
                        case Tags.CoalesceExpression:
                            {
                                WrappingOption.CoalesceExpression tag119 = (WrappingOption.CoalesceExpression)this; WrappingOption.CoalesceExpression tag219 = (WrappingOption.CoalesceExpression)obj2;
                                CoalesceExpressionOptions item119 = tag119.item; CoalesceExpressionOptions item219 = tag219.item;
                                return item119.CompareTo(item219, comp);
                            }
                        case Tags.BaseListWrapping:
                            {
                                WrappingOption.BaseListWrapping tag120 = (WrappingOption.BaseListWrapping)this; WrappingOption.BaseListWrapping tag220 = (WrappingOption.BaseListWrapping)obj2;
                                BaseListWrappingOptions item120 = tag120.item; BaseListWrappingOptions item220 = tag220.item;
                                return item120.CompareTo(item220, comp);
                            }
                        case Tags.CtorInitWrapping:
                            {
                                WrappingOption.CtorInitWrapping tag121 = (WrappingOption.CtorInitWrapping)this; WrappingOption.CtorInitWrapping tag221 = (WrappingOption.CtorInitWrapping)obj2;
                                CtorInitWrappingOptions item121 = tag121.item; CtorInitWrappingOptions item221 = tag221.item;
                                return item121.CompareTo(item221, comp);
                            }
                    }
                }
            }
            // Only a tag outside 0 to 18 reaches this point.
            return 0;
        }

        /// <summary>
        /// Structural hash that mixes the tag with the item's hash. Equal items under different
        /// cases, such as the three initializer cases, usually end up with different hashes.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                // Each branch overwrites this with its own tag before mixing.
                int rhs = 0;
                // Each branch seeds rhs with its own tag number, so the case as well as the item
                // shifts the final hash. Two values of different cases whose items hash alike
                // still end up with different results.
                switch (this.Tag)
                {
                    case Tags.TernaryExpression:
                        {
                            WrappingOption.TernaryExpression tag2 = (WrappingOption.TernaryExpression)this;
                            // The tag seeds the mix, and the shifts spread it out. For tag 3, (3
                            // << 6) + (3 >> 2) = 192 + 0 = 192. For tag 17, (17 << 6) + (17 >> 2)
                            // = 1088 + 4 = 1092. For tag 0 the shifted part is 0, so only the
                            // constant and the item hash count.
                            rhs = 0;
                            // The sum can go beyond the int range. In C#'s default unchecked
                            // context it wraps around instead of throwing.
                            rhs = -1640531527 + (tag2.item.GetHashCode(comp) + ((rhs << 6) + (rhs >> 2)));
                            break;
                        }
                    case Tags.QueryExpression:
                        {
                            WrappingOption.QueryExpression tag14 = (WrappingOption.QueryExpression)this;
                            rhs = 1;
                            // For tag 1, (1 << 6) + (1 >> 2) = 64 + 0 = 64. With an item hash of
                            // 100, rhs becomes -1640531527 + (100 + 64) = -1640531363.
                            rhs = -1640531527 + (tag14.item.GetHashCode(comp) + ((rhs << 6) + (rhs >> 2)));
                            break;
                        }
                    case Tags.BinaryExpression:
                        {
                            WrappingOption.BinaryExpression tag15 = (WrappingOption.BinaryExpression)this;
                            rhs = 2;
                            // Tag 2 adds (2 << 6) + (2 >> 2) = 128 + 0 = 128. A BinaryExpression
                            // and a QueryExpression whose items hash alike therefore end up
                            // exactly 64 apart.
                            rhs = -1640531527 + (tag15.item.GetHashCode(comp) + ((rhs << 6) + (rhs >> 2)));
                            break;
                        }
                    case Tags.RelationalExpression:
                        {
                            WrappingOption.RelationalExpression tag16 = (WrappingOption.RelationalExpression)this;
                            rhs = 3;
                            rhs = -1640531527 + (tag16.item.GetHashCode(comp) + ((rhs << 6) + (rhs >> 2)));
                            break;
                        }
                    case Tags.BitwiseExpression:
                        {
                            WrappingOption.BitwiseExpression tag17 = (WrappingOption.BitwiseExpression)this;
                            rhs = 4;
                            // Tag 4 adds 256 + 1 = 257. From tag 4 on, the >> 2 term is nonzero,
                            // so the offsets stop growing in exact steps of 64: tag 3 gave 192, a
                            // gap of 65.
                            rhs = -1640531527 + (tag17.item.GetHashCode(comp) + ((rhs << 6) + (rhs >> 2)));
                            break;
                        }
                    case Tags.AssignmentExpression:
                        {
                            WrappingOption.AssignmentExpression tag18 = (WrappingOption.AssignmentExpression)this;
                            rhs = 5;
                            // Tag 5 adds 320 + 1 = 321, and tag 6 below adds 384 + 1 = 385. Both
                            // gaps are 64, because tags 4, 5, 6 and 7 all share the same >> 2
                            // value of 1.
                            rhs = -1640531527 + (tag18.item.GetHashCode(comp) + ((rhs << 6) + (rhs >> 2)));
                            break;
                        }
                    case Tags.LogicalExpression:
                        {
                            WrappingOption.LogicalExpression tag19 = (WrappingOption.LogicalExpression)this;
                            rhs = 6;
                            rhs = -1640531527 + (tag19.item.GetHashCode(comp) + ((rhs << 6) + (rhs >> 2)));
                            break;
                        }
                    case Tags.DeclarationParameterList:
                        {
                            WrappingOption.DeclarationParameterList tag110 = (WrappingOption.DeclarationParameterList)this;
                            rhs = 7;
                            // Tag 7 adds 448 + 1 = 449. The item receives the same comp that
                            // Equals(object, IEqualityComparer) passes on. For one comparer, equal
                            // values hash alike provided the item type keeps its Equals and
                            // GetHashCode consistent under that comparer.
                            rhs = -1640531527 + (tag110.item.GetHashCode(comp) + ((rhs << 6) + (rhs >> 2)));
                            break;
                        }
                    case Tags.InvocationArgumentList:
                        {
                            WrappingOption.InvocationArgumentList tag111 = (WrappingOption.InvocationArgumentList)this;
                            rhs = 8;
                            // Tag 8 adds 512 + 2 = 514. The gap from tag 7 is 65 because 8 >> 2 is
                            // 2 while 7 >> 2 is 1.
                            rhs = -1640531527 + (tag111.item.GetHashCode(comp) + ((rhs << 6) + (rhs >> 2)));
                            break;
                        }
                    case Tags.ArrayInitializer:
                        {
                            WrappingOption.ArrayInitializer tag112 = (WrappingOption.ArrayInitializer)this;
                            rhs = 9;
                            rhs = -1640531527 + (tag112.item.GetHashCode(comp) + ((rhs << 6) + (rhs >> 2)));
                            break;
                        }
                    case Tags.CollectionInitializer:
                        {
                            WrappingOption.CollectionInitializer tag113 = (WrappingOption.CollectionInitializer)this;
                            rhs = 10;
                            // Tag 10 adds 640 + 2 = 642. For three initializer values whose items
                            // all hash to h, the offsets are 578, 642 and 706 for tags 9, 10 and
                            // 11. Their hashes differ by 64 each, before the shared constant is
                            // added.
                            rhs = -1640531527 + (tag113.item.GetHashCode(comp) + ((rhs << 6) + (rhs >> 2)));
                            break;
                        }
                    case Tags.ObjectInitializer:
                        {
                            WrappingOption.ObjectInitializer tag114 = (WrappingOption.ObjectInitializer)this;
                            rhs = 11;
                            rhs = -1640531527 + (tag114.item.GetHashCode(comp) + ((rhs << 6) + (rhs >> 2)));
                            break;
                        }
                    case Tags.ChainedMethodCalls:
                        {
                            WrappingOption.ChainedMethodCalls tag115 = (WrappingOption.ChainedMethodCalls)this;
                            rhs = 12;
                            // Tag 12 adds 768 + 3 = 771. The chained-call item hash still enters
                            // through comp, even though GetPossibleAligns ignores that item.
                            rhs = -1640531527 + (tag115.item.GetHashCode(comp) + ((rhs << 6) + (rhs >> 2)));
                            break;
                        }
                    case Tags.LambdaExpression:
                        {
                            WrappingOption.LambdaExpression tag116 = (WrappingOption.LambdaExpression)this;
                            rhs = 13;
                            rhs = -1640531527 + (tag116.item.GetHashCode(comp) + ((rhs << 6) + (rhs >> 2)));
                            break;
                        }
                    case Tags.ArrowExpression:
                        {
                            WrappingOption.ArrowExpression tag117 = (WrappingOption.ArrowExpression)this;
                            rhs = 14;
                            // Tag 14 adds 896 + 3 = 899, and tag 15 below adds 960 + 3 = 963. That
                            // keeps arrow expressions and type parameter lists apart even though
                            // both return the same alignment pair.
                            rhs = -1640531527 + (tag117.item.GetHashCode(comp) + ((rhs << 6) + (rhs >> 2)));
                            break;
                        }
                    case Tags.TypeParameterList:
                        {
                            WrappingOption.TypeParameterList tag118 = (WrappingOption.TypeParameterList)this;
                            rhs = 15;
                            rhs = -1640531527 + (tag118.item.GetHashCode(comp) + ((rhs << 6) + (rhs >> 2)));
                            break;
                        }
                    case Tags.CoalesceExpression:
                        {
                            WrappingOption.CoalesceExpression tag119 = (WrappingOption.CoalesceExpression)this;
                            rhs = 16;
                            // Tag 16 adds 1024 + 4 = 1028. The >> 2 term reaches 4 here and stays
                            // 4 for tags 17 and 18.
                            rhs = -1640531527 + (tag119.item.GetHashCode(comp) + ((rhs << 6) + (rhs >> 2)));
                            break;
                        }
                    case Tags.BaseListWrapping:
                        {
                            WrappingOption.BaseListWrapping tag120 = (WrappingOption.BaseListWrapping)this;
                            rhs = 17;
                            rhs = -1640531527 + (tag120.item.GetHashCode(comp) + ((rhs << 6) + (rhs >> 2)));
                            break;
                        }
                    case Tags.CtorInitWrapping:
                        {
                            WrappingOption.CtorInitWrapping tag121 = (WrappingOption.CtorInitWrapping)this;
                            rhs = 18;
                            // Tag 18 adds 1152 + 4 = 1156. With an item hash of 2147483647, the
                            // inner sum 2147483647 + 1156 wraps to -2147482493. Adding -1640531527
                            // wraps again, to 506953276, the same as the plain total taken modulo
                            // 2^32.
                            rhs = -1640531527 + (tag121.item.GetHashCode(comp) + ((rhs << 6) + (rhs >> 2)));
                            break;
                        }
                }
                // A tag outside 0 to 18 keeps the initial 0.
                return rhs;
            }
            return 0;
        }

        /// <summary>
        /// Sealed so that every case hashes through the same tag-plus-item scheme. It must agree
        /// with Equals(object), which is also sealed here.
        /// </summary>
        public sealed override int GetHashCode()
        {
            // Uses F#'s generic equality comparer, so the item's fields hash under F# structural
            // rules.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// IStructuralEquatable entry point. The caller's comparer reaches the item, not the tag
        /// test.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this == null) return (obj == null);
            else
            {
                // Unlike CompareTo(object, IComparer), a value of another type gives false here
                // instead of throwing.
                WrappingOption other = obj as WrappingOption;
                if (other != null)
                {
                    int c1 = this._tag;
                    int c2 = other._tag;
                    // Different tags are never equal, even when the items are equal, such as an
                    // ArrayInitializer and a CollectionInitializer holding the same
                    // InitializerExpressionOptions.
                    if (c1 != c2) return false;
                    else
                    {
                        switch (this.Tag)
                        {
                            case Tags.TernaryExpression:
                                {
                                    WrappingOption.TernaryExpression tag1 = (WrappingOption.TernaryExpression)this; WrappingOption.TernaryExpression tag2 = (WrappingOption.TernaryExpression)other;
                                    TernaryExpressionOptions item1 = tag1.item; TernaryExpressionOptions item2 = tag2.item;
                                    // The item decides equality with the supplied comparer.
                                    // Whether that matches the typed Equals depends on the item
                                    // type.
                                    return item1.Equals(item2, comp);
                                }
                            case Tags.QueryExpression:
                                {
                                    WrappingOption.QueryExpression tag14 = (WrappingOption.QueryExpression)this; WrappingOption.QueryExpression tag24 = (WrappingOption.QueryExpression)other;
                                    QueryExpressionOptions item14 = tag14.item; QueryExpressionOptions item24 = tag24.item;
                                    // Query pairs reach this line only after the tag test. The
                                    // comparer is therefore applied to two QueryExpressionOptions
                                    // items and never to items from different cases.
                                    return item14.Equals(item24, comp);
                                }
                            case Tags.BinaryExpression:
                                {
                                    WrappingOption.BinaryExpression tag15 = (WrappingOption.BinaryExpression)this; WrappingOption.BinaryExpression tag25 = (WrappingOption.BinaryExpression)other;
                                    BinaryExpressionOptions item15 = tag15.item; BinaryExpressionOptions item25 = tag25.item;
                                    return item15.Equals(item25, comp);
                                }
                            case Tags.RelationalExpression:
                                {
                                    WrappingOption.RelationalExpression tag16 = (WrappingOption.RelationalExpression)this; WrappingOption.RelationalExpression tag26 = (WrappingOption.RelationalExpression)other;
                                    RelationalExpressionOptions item16 = tag16.item; RelationalExpressionOptions item26 = tag26.item;
                                    return item16.Equals(item26, comp);
                                }
                            case Tags.BitwiseExpression:
                                {
                                    WrappingOption.BitwiseExpression tag17 = (WrappingOption.BitwiseExpression)this; WrappingOption.BitwiseExpression tag27 = (WrappingOption.BitwiseExpression)other;
                                    BitwiseExpressionOptions item17 = tag17.item; BitwiseExpressionOptions item27 = tag27.item;
                                    return item17.Equals(item27, comp);
                                }
                            case Tags.AssignmentExpression:
                                {
                                    WrappingOption.AssignmentExpression tag18 = (WrappingOption.AssignmentExpression)this; WrappingOption.AssignmentExpression tag28 = (WrappingOption.AssignmentExpression)other;
                                    AssignmentExpressionOptions item18 = tag18.item; AssignmentExpressionOptions item28 = tag28.item;
                                    return item18.Equals(item28, comp);
                                }
                            case Tags.LogicalExpression:
                                {
                                    WrappingOption.LogicalExpression tag19 = (WrappingOption.LogicalExpression)this; WrappingOption.LogicalExpression tag29 = (WrappingOption.LogicalExpression)other;
                                    LogicalExpressionOptions item19 = tag19.item; LogicalExpressionOptions item29 = tag29.item;
                                    return item19.Equals(item29, comp);
                                }
                            case Tags.DeclarationParameterList:
                                {
                                    WrappingOption.DeclarationParameterList tag110 = (WrappingOption.DeclarationParameterList)this; WrappingOption.DeclarationParameterList tag210 = (WrappingOption.DeclarationParameterList)other;
                                    DeclarationParameterListOptions item110 = tag110.item; DeclarationParameterListOptions item210 = tag210.item;
                                    return item110.Equals(item210, comp);
                                }
                            case Tags.InvocationArgumentList:
                                {
                                    WrappingOption.InvocationArgumentList tag111 = (WrappingOption.InvocationArgumentList)this; WrappingOption.InvocationArgumentList tag211 = (WrappingOption.InvocationArgumentList)other;
                                    InvocationArgumentListOptions item111 = tag111.item; InvocationArgumentListOptions item211 = tag211.item;
                                    return item111.Equals(item211, comp);
                                }
                            case Tags.ArrayInitializer:
                                {
                                    WrappingOption.ArrayInitializer tag112 = (WrappingOption.ArrayInitializer)this; WrappingOption.ArrayInitializer tag212 = (WrappingOption.ArrayInitializer)other;
                                    InitializerExpressionOptions item112 = tag112.item; InitializerExpressionOptions item212 = tag212.item;
                                    // Tags have already matched, so an array initializer item is
                                    // never compared here with a collection or object initializer
                                    // item. That holds even though all three share a type and
                                    // could be compared.
                                    return item112.Equals(item212, comp);
                                }
                            case Tags.CollectionInitializer:
                                {
                                    WrappingOption.CollectionInitializer tag113 = (WrappingOption.CollectionInitializer)this; WrappingOption.CollectionInitializer tag213 = (WrappingOption.CollectionInitializer)other;
                                    InitializerExpressionOptions item113 = tag113.item; InitializerExpressionOptions item213 = tag213.item;
                                    return item113.Equals(item213, comp);
                                }
                            case Tags.ObjectInitializer:
                                {
                                    WrappingOption.ObjectInitializer tag114 = (WrappingOption.ObjectInitializer)this; WrappingOption.ObjectInitializer tag214 = (WrappingOption.ObjectInitializer)other;
                                    InitializerExpressionOptions item114 = tag114.item; InitializerExpressionOptions item214 = tag214.item;
                                    return item114.Equals(item214, comp);
                                }
                            case Tags.ChainedMethodCalls:
                                {
                                    WrappingOption.ChainedMethodCalls tag115 = (WrappingOption.ChainedMethodCalls)this; WrappingOption.ChainedMethodCalls tag215 = (WrappingOption.ChainedMethodCalls)other;
                                    ChainedMethodCallsOptions item115 = tag115.item; ChainedMethodCallsOptions item215 = tag215.item;
                                    return item115.Equals(item215, comp);
                                }
                            case Tags.LambdaExpression:
                                {
                                    WrappingOption.LambdaExpression tag116 = (WrappingOption.LambdaExpression)this; WrappingOption.LambdaExpression tag216 = (WrappingOption.LambdaExpression)other;
                                    LambdaExpressionOptions item116 = tag116.item; LambdaExpressionOptions item216 = tag216.item;
                                    return item116.Equals(item216, comp);
                                }
                            case Tags.ArrowExpression:
                                {
                                    WrappingOption.ArrowExpression tag117 = (WrappingOption.ArrowExpression)this; WrappingOption.ArrowExpression tag217 = (WrappingOption.ArrowExpression)other;
                                    ArrowExpressionOptions item117 = tag117.item; ArrowExpressionOptions item217 = tag217.item;
                                    return item117.Equals(item217, comp);
                                }
                            case Tags.TypeParameterList:
                                {
                                    WrappingOption.TypeParameterList tag118 = (WrappingOption.TypeParameterList)this; WrappingOption.TypeParameterList tag218 = (WrappingOption.TypeParameterList)other;
                                    TypeParameterOptions item118 = tag118.item; TypeParameterOptions item218 = tag218.item;
                                    return item118.Equals(item218, comp);
                                }
                            case Tags.CoalesceExpression:
                                {
                                    WrappingOption.CoalesceExpression tag119 = (WrappingOption.CoalesceExpression)this; WrappingOption.CoalesceExpression tag219 = (WrappingOption.CoalesceExpression)other;
                                    CoalesceExpressionOptions item119 = tag119.item; CoalesceExpressionOptions item219 = tag219.item;
                                    return item119.Equals(item219, comp);
                                }
                            case Tags.BaseListWrapping:
                                {
                                    WrappingOption.BaseListWrapping tag120 = (WrappingOption.BaseListWrapping)this; WrappingOption.BaseListWrapping tag220 = (WrappingOption.BaseListWrapping)other;
                                    BaseListWrappingOptions item120 = tag120.item; BaseListWrappingOptions item220 = tag220.item;
                                    return item120.Equals(item220, comp);
                                }
                            case Tags.CtorInitWrapping:
                                {
                                    WrappingOption.CtorInitWrapping tag121 = (WrappingOption.CtorInitWrapping)this; WrappingOption.CtorInitWrapping tag221 = (WrappingOption.CtorInitWrapping)other;
                                    CtorInitWrappingOptions item121 = tag121.item; CtorInitWrappingOptions item221 = tag221.item;
                                    // For two constructor initializers, the result depends only on
                                    // their items and comp. Once the tags have matched, they add
                                    // nothing further.
                                    return item121.Equals(item221, comp);
                                }
                        }
                    }
                }
                // Reached when obj is null, is not a WrappingOption, or has a tag outside 0 to 18.
                return false;
            }
        }

        /// <summary>
        /// IEquatable entry point used by generic collections. It compares with the item's own
        /// Equals instead of a supplied comparer.
        /// </summary>
        public bool Equals(WrappingOption obj)
        {
            if (this == null) return (obj == null);
            else
            {
                // A null argument is never equal to an existing value.
                if (obj != null)
                {
                    int c1 = this._tag;
                    int c2 = obj._tag;
                    // The tag is checked before any cast, so each branch below can cast obj to
                    // this value's own case type.
                    if (c1 != c2) return false;
                    else
                    {
                        switch (this.Tag)
                        {
                            case Tags.TernaryExpression:
                                {
                                    WrappingOption.TernaryExpression tag1 = (WrappingOption.TernaryExpression)this; WrappingOption.TernaryExpression tag2 = (WrappingOption.TernaryExpression)obj;
                                    // The item's Equals is called on this side's item. A null item
                                    // here would throw NullReferenceException, because the
                                    // factories accept whatever they are given.
                                    return tag1.item.Equals(tag2.item);
                                }
                            case Tags.QueryExpression:
                                {
                                    WrappingOption.QueryExpression tag14 = (WrappingOption.QueryExpression)this; WrappingOption.QueryExpression tag24 = (WrappingOption.QueryExpression)obj;
                                    // GetHashCode() hashes with
                                    // LanguagePrimitives.GenericEqualityComparer, while this
                                    // method uses the item's plain Equals. Dictionaries keyed by
                                    // WrappingOption depend on those two agreeing for each item
                                    // type.
                                    return tag14.item.Equals(tag24.item);
                                }
                            case Tags.BinaryExpression:
                                {
                                    WrappingOption.BinaryExpression tag15 = (WrappingOption.BinaryExpression)this; WrappingOption.BinaryExpression tag25 = (WrappingOption.BinaryExpression)obj;
                                    return tag15.item.Equals(tag25.item);
                                }
                            case Tags.RelationalExpression:
                                {
                                    WrappingOption.RelationalExpression tag16 = (WrappingOption.RelationalExpression)this; WrappingOption.RelationalExpression tag26 = (WrappingOption.RelationalExpression)obj;
                                    return tag16.item.Equals(tag26.item);
                                }
                            case Tags.BitwiseExpression:
                                {
                                    WrappingOption.BitwiseExpression tag17 = (WrappingOption.BitwiseExpression)this; WrappingOption.BitwiseExpression tag27 = (WrappingOption.BitwiseExpression)obj;
                                    return tag17.item.Equals(tag27.item);
                                }
                            case Tags.AssignmentExpression:
                                {
                                    WrappingOption.AssignmentExpression tag18 = (WrappingOption.AssignmentExpression)this; WrappingOption.AssignmentExpression tag28 = (WrappingOption.AssignmentExpression)obj;
                                    return tag18.item.Equals(tag28.item);
                                }
                            case Tags.LogicalExpression:
                                {
                                    WrappingOption.LogicalExpression tag19 = (WrappingOption.LogicalExpression)this; WrappingOption.LogicalExpression tag29 = (WrappingOption.LogicalExpression)obj;
                                    return tag19.item.Equals(tag29.item);
                                }
                            case Tags.DeclarationParameterList:
                                {
                                    WrappingOption.DeclarationParameterList tag110 = (WrappingOption.DeclarationParameterList)this; WrappingOption.DeclarationParameterList tag210 = (WrappingOption.DeclarationParameterList)obj;
                                    return tag110.item.Equals(tag210.item);
                                }
                            case Tags.InvocationArgumentList:
                                {
                                    WrappingOption.InvocationArgumentList tag111 = (WrappingOption.InvocationArgumentList)this; WrappingOption.InvocationArgumentList tag211 = (WrappingOption.InvocationArgumentList)obj;
                                    return tag111.item.Equals(tag211.item);
                                }
                            case Tags.ArrayInitializer:
                                {
                                    WrappingOption.ArrayInitializer tag112 = (WrappingOption.ArrayInitializer)this; WrappingOption.ArrayInitializer tag212 = (WrappingOption.ArrayInitializer)obj;
                                    // Cases 9, 10 and 11 compare the same item type, and they only
                                    // get this far when their tags already match.
                                    return tag112.item.Equals(tag212.item);
                                }
                            case Tags.CollectionInitializer:
                                {
                                    WrappingOption.CollectionInitializer tag113 = (WrappingOption.CollectionInitializer)this; WrappingOption.CollectionInitializer tag213 = (WrappingOption.CollectionInitializer)obj;
                                    return tag113.item.Equals(tag213.item);
                                }
                            case Tags.ObjectInitializer:
                                {
                                    WrappingOption.ObjectInitializer tag114 = (WrappingOption.ObjectInitializer)this; WrappingOption.ObjectInitializer tag214 = (WrappingOption.ObjectInitializer)obj;
                                    return tag114.item.Equals(tag214.item);
                                }
                            case Tags.ChainedMethodCalls:
                                {
                                    WrappingOption.ChainedMethodCalls tag115 = (WrappingOption.ChainedMethodCalls)this; WrappingOption.ChainedMethodCalls tag215 = (WrappingOption.ChainedMethodCalls)obj;
                                    return tag115.item.Equals(tag215.item);
                                }
                            case Tags.LambdaExpression:
                                {
                                    WrappingOption.LambdaExpression tag116 = (WrappingOption.LambdaExpression)this; WrappingOption.LambdaExpression tag216 = (WrappingOption.LambdaExpression)obj;
                                    return tag116.item.Equals(tag216.item);
                                }
                            case Tags.ArrowExpression:
                                {
                                    WrappingOption.ArrowExpression tag117 = (WrappingOption.ArrowExpression)this; WrappingOption.ArrowExpression tag217 = (WrappingOption.ArrowExpression)obj;
                                    return tag117.item.Equals(tag217.item);
                                }
                            case Tags.TypeParameterList:
                                {
                                    WrappingOption.TypeParameterList tag118 = (WrappingOption.TypeParameterList)this; WrappingOption.TypeParameterList tag218 = (WrappingOption.TypeParameterList)obj;
                                    return tag118.item.Equals(tag218.item);
                                }
                            case Tags.CoalesceExpression:
                                {
                                    WrappingOption.CoalesceExpression tag119 = (WrappingOption.CoalesceExpression)this; WrappingOption.CoalesceExpression tag219 = (WrappingOption.CoalesceExpression)obj;
                                    return tag119.item.Equals(tag219.item);
                                }
                            case Tags.BaseListWrapping:
                                {
                                    WrappingOption.BaseListWrapping tag120 = (WrappingOption.BaseListWrapping)this; WrappingOption.BaseListWrapping tag220 = (WrappingOption.BaseListWrapping)obj;
                                    return tag120.item.Equals(tag220.item);
                                }
                            case Tags.CtorInitWrapping:
                                {
                                    WrappingOption.CtorInitWrapping tag121 = (WrappingOption.CtorInitWrapping)this; WrappingOption.CtorInitWrapping tag221 = (WrappingOption.CtorInitWrapping)obj;
                                    return tag121.item.Equals(tag221.item);
                                }
                        }
                    }
                }
                // Reached for a null argument or a tag outside 0 to 18.
                return false;
            }
        }

        /// <summary>
        /// Sealed override that sends every object comparison through the typed Equals. Anything
        /// that is not a WrappingOption is unequal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            // The as cast yields null both for a null obj and for an object of any other type.
            // Equals(null) and Equals on a string therefore both return false without ever calling
            // the typed overload.
            WrappingOption _tmp = obj as WrappingOption;
            if (_tmp != null)
                return this.Equals(_tmp);
            else
                return false;
        }

        /// <summary>
        /// Alignment choices offered for this kind of construct. Fixed cases build a new jagged
        /// array with a single inner array on every call, so callers that change the result do not
        /// affect other calls.
        /// </summary>
        public AlignKind[][] GetPossibleAligns()
        {
            // The item-based branches cast this to the class named by its tag; the fixed branches
            // never touch the item. A null item is harmless in a fixed branch but reaches
            // PossibleAligns in an item-based branch, where reading a property on null throws
            // NullReferenceException.
            switch (this.Tag)
            {
                // Cases 0 to 6 all offer aligning with the expression or with the statement,
                // whatever their items hold.
                case Tags.TernaryExpression:
                    // Each fixed branch returns a fresh outer array of length 1 that holds a fresh
                    // inner array. Here the inner array lists WithExpression first and
                    // WithStatement second.
                    return new AlignKind[][] { new AlignKind[] { AlignKind.WithExpression, AlignKind.WithStatement } };
                case Tags.QueryExpression:
                    return new AlignKind[][] { new AlignKind[] { AlignKind.WithExpression, AlignKind.WithStatement } };
                case Tags.BinaryExpression:
                    return new AlignKind[][] { new AlignKind[] { AlignKind.WithExpression, AlignKind.WithStatement } };
                case Tags.RelationalExpression:
                    return new AlignKind[][] { new AlignKind[] { AlignKind.WithExpression, AlignKind.WithStatement } };
                case Tags.BitwiseExpression:
                    return new AlignKind[][] { new AlignKind[] { AlignKind.WithExpression, AlignKind.WithStatement } };
                case Tags.AssignmentExpression:
                    return new AlignKind[][] { new AlignKind[] { AlignKind.WithExpression, AlignKind.WithStatement } };
                case Tags.LogicalExpression:
                    return new AlignKind[][] { new AlignKind[] { AlignKind.WithExpression, AlignKind.WithStatement } };
                // For parameter and argument lists the choices come from the item, so settings of
                // the same case can offer different alignments. The array is returned as the item
                // provides it.
                case Tags.DeclarationParameterList:
                    {
                        WrappingOption.DeclarationParameterList _model = (WrappingOption.DeclarationParameterList)this;
                        // The item's result is not copied, checked or wrapped here. A null or
                        // empty array from PossibleAligns passes straight to the caller, unlike
                        // the fixed branches, which always return exactly one inner array.
                        return _model.item.PossibleAligns;
                    }
                case Tags.InvocationArgumentList:
                    {
                        WrappingOption.InvocationArgumentList _model2 = (WrappingOption.InvocationArgumentList)this;
                        return _model2.item.PossibleAligns;
                    }
                // The three initializer cases read the same property on the same item type, so
                // their choices can differ only through their items.
                case Tags.ArrayInitializer:
                    {
                        WrappingOption.ArrayInitializer _model3 = (WrappingOption.ArrayInitializer)this;
                        return _model3.item.PossibleAligns;
                    }
                case Tags.CollectionInitializer:
                    {
                        WrappingOption.CollectionInitializer _model4 = (WrappingOption.CollectionInitializer)this;
                        // Array, collection and object initializers read the same property on the
                        // same item type. The tag only selects which cast runs; the returned value
                        // is entirely the item's.
                        return _model4.item.PossibleAligns;
                    }
                case Tags.ObjectInitializer:
                    {
                        WrappingOption.ObjectInitializer _model5 = (WrappingOption.ObjectInitializer)this;
                        return _model5.item.PossibleAligns;
                    }
                // Chained calls add alignment with the first dot to the two declaration-based
                // choices. This is the only fixed list with three entries.
                case Tags.ChainedMethodCalls:
                    return new AlignKind[][] { new AlignKind[] { AlignKind.WithDeclaration, AlignKind.WithDeclarationName, AlignKind.WithFirstDot } };
                // Lambdas use the same fixed pair as the operator cases rather than the
                // declaration-based pair used by arrow expressions.
                case Tags.LambdaExpression:
                    return new AlignKind[][] { new AlignKind[] { AlignKind.WithExpression, AlignKind.WithStatement } };
                // Arrow expressions and type parameter lists share the declaration and
                // declaration-name pair.
                case Tags.ArrowExpression:
                    return new AlignKind[][] { new AlignKind[] { AlignKind.WithDeclaration, AlignKind.WithDeclarationName } };
                case Tags.TypeParameterList:
                    return new AlignKind[][] { new AlignKind[] { AlignKind.WithDeclaration, AlignKind.WithDeclarationName } };
                case Tags.CoalesceExpression:
                    // Coalesce, case 16, gets the same pair as cases 0 to 6 and lambdas, so nine
                    // of the nineteen cases share this exact list. The default branch returns it
                    // as well.
                    return new AlignKind[][] { new AlignKind[] { AlignKind.WithExpression, AlignKind.WithStatement } };
                // Base lists take their choices from the item, like the list and initializer
                // cases.
                case Tags.BaseListWrapping:
                    {
                        WrappingOption.BaseListWrapping _model6 = (WrappingOption.BaseListWrapping)this;
                        // As in the other item-based branches, the item is read on every call. No
                        // alignment list is cached on the WrappingOption value.
                        return _model6.item.PossibleAligns;
                    }
                // Constructor initializers use the same fixed pair as arrow expressions and type
                // parameter lists.
                case Tags.CtorInitWrapping:
                    return new AlignKind[][] { new AlignKind[] { AlignKind.WithDeclaration, AlignKind.WithDeclarationName } };
                // Any tag outside 0 to 18 gets the expression/statement pair instead of an
                // exception.
                default:
                    return new AlignKind[][] { new AlignKind[] { AlignKind.WithExpression, AlignKind.WithStatement } };
            }
        }

        /// <summary>
        /// Debugger-only view for case 0. It exposes Item in place of the raw tag and item fields,
        /// and nothing else in the class uses it.
        /// </summary>
        [SpecialName]
        internal class TernaryExpressionDebugProxy
        {
			/// <summary>
			/// Set once by the constructor and not reassigned anywhere in this class, so the proxy
			/// stays tied to the value the debugger handed it.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal WrappingOption.TernaryExpression _obj;

			/// <summary>
			/// The debugger builds this proxy through the DebuggerTypeProxy attribute on
			/// TernaryExpression and passes in the value being inspected. That is why the
			/// constructor takes exactly that case type.
			/// </summary>
			[DebuggerNonUserCode]
			public TernaryExpressionDebugProxy(
						WrappingOption.TernaryExpression obj
					)
			{
				// Holds the case value itself, so the view always shows the current item.
				this._obj = obj;
			}

			/// <summary>
			/// The indexes 0, 0 repeat the ones on TernaryExpression.Item, so the proxy's Item maps
			/// to the same case and the same field.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0, 0)]
			public TernaryExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					// Reads the internal field rather than the public Item property of the case
					// class. Both return the same value.
					return this._obj.item;
				}
			}
		}

		/// <summary>
		/// Debugger view for case 1. Its CompilationMapping index must match the case class it
		/// shows.
		/// </summary>
		[SpecialName]
		internal class QueryExpressionDebugProxy
        {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal WrappingOption.QueryExpression _obj;

			[DebuggerNonUserCode]
			public QueryExpressionDebugProxy(
						WrappingOption.QueryExpression obj
					)
			{
				this._obj = obj;
			}

			/// <summary>
			/// Index 1, 0 must match QueryExpression.Item and base(1). A proxy copied for a new
			/// case without updating this pair would map the view to another case's field.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 1, 0)]
			public QueryExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this._obj.item;
				}
			}
		}

		[SpecialName]
		internal class BinaryExpressionDebugProxy
        {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal WrappingOption.BinaryExpression _obj;

			[DebuggerNonUserCode]
			public BinaryExpressionDebugProxy(
						WrappingOption.BinaryExpression obj
					)
			{
				this._obj = obj;
			}

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 2, 0)]
			public BinaryExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					// The debugger shows the binary item even though GetPossibleAligns ignores it
					// for this case. What appears here therefore says nothing about the alignments
					// offered.
					return this._obj.item;
				}
			}
		}

		[SpecialName]
		internal class RelationalExpressionDebugProxy
        {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal WrappingOption.RelationalExpression _obj;

			[DebuggerNonUserCode]
			public RelationalExpressionDebugProxy(
						WrappingOption.RelationalExpression obj
					)
			{
				this._obj = obj;
			}

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 3, 0)]
			public RelationalExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this._obj.item;
				}
			}
		}

		[SpecialName]
		internal class BitwiseExpressionDebugProxy
        {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal WrappingOption.BitwiseExpression _obj;

			[DebuggerNonUserCode]
			public BitwiseExpressionDebugProxy(
						WrappingOption.BitwiseExpression obj
					)
			{
				this._obj = obj;
			}

			/// <summary>
			/// Index 4, 0 pairs with base(4) in BitwiseExpression and with UnionCase 4 on
			/// NewBitwiseExpression. All three numbers must move together if the case is
			/// renumbered.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 4, 0)]
			public BitwiseExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this._obj.item;
				}
			}
		}

		[SpecialName]
		internal class AssignmentExpressionDebugProxy
        {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal WrappingOption.AssignmentExpression _obj;

			[DebuggerNonUserCode]
			public AssignmentExpressionDebugProxy(
						WrappingOption.AssignmentExpression obj
					)
			{
				this._obj = obj;
			}

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 5, 0)]
			public AssignmentExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					// Returns the assignment item that drives equality, ordering and hashing for
					// case 5 values. This view adds no data of its own.
					return this._obj.item;
				}
			}
		}

		[SpecialName]
		internal class LogicalExpressionDebugProxy
        {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal WrappingOption.LogicalExpression _obj;

			[DebuggerNonUserCode]
			public LogicalExpressionDebugProxy(
						WrappingOption.LogicalExpression obj
					)
			{
				this._obj = obj;
			}

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 6, 0)]
			public LogicalExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this._obj.item;
				}
			}
		}

		/// <summary>
		/// Debugger view for case 7. The item type is the same as the one the case class exposes.
		/// </summary>
		[SpecialName]
		internal class DeclarationParameterListDebugProxy
        {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal WrappingOption.DeclarationParameterList _obj;

			[DebuggerNonUserCode]
			public DeclarationParameterListDebugProxy(
						WrappingOption.DeclarationParameterList obj
					)
			{
				this._obj = obj;
			}

			/// <summary>
			/// The debugger sees the same item whose PossibleAligns GetPossibleAligns returns for
			/// this case. Inspecting Item here therefore shows where a parameter list's alignment
			/// choices come from.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 7, 0)]
			public DeclarationParameterListOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this._obj.item;
				}
			}
		}

		[SpecialName]
		internal class InvocationArgumentListDebugProxy
        {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal WrappingOption.InvocationArgumentList _obj;

			[DebuggerNonUserCode]
			public InvocationArgumentListDebugProxy(
						WrappingOption.InvocationArgumentList obj
					)
			{
				this._obj = obj;
			}

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 8, 0)]
			public InvocationArgumentListOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					// As with case 7, this item supplies the invocation's alignment choices, so
					// the view shows their source directly.
					return this._obj.item;
				}
			}
		}

		/// <summary>
		/// The views for cases 9, 10 and 11 all show an InitializerExpressionOptions. Only the
		/// proxy type tells the initializer cases apart in the debugger.
		/// </summary>
		[SpecialName]
		internal class ArrayInitializerDebugProxy
        {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal WrappingOption.ArrayInitializer _obj;

			[DebuggerNonUserCode]
			public ArrayInitializerDebugProxy(
						WrappingOption.ArrayInitializer obj
					)
			{
				this._obj = obj;
			}

			/// <summary>
			/// Apart from its type, index 9, 0 is the only thing that differs from the collection
			/// and object initializer proxies, which show the same item type.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 9, 0)]
			public InitializerExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this._obj.item;
				}
			}
		}

		[SpecialName]
		internal class CollectionInitializerDebugProxy
        {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal WrappingOption.CollectionInitializer _obj;

			[DebuggerNonUserCode]
			public CollectionInitializerDebugProxy(
						WrappingOption.CollectionInitializer obj
					)
			{
				this._obj = obj;
			}

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 10, 0)]
			public InitializerExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					// Index 10, 0 in the attribute above ties this view to the collection
					// initializer case, not to the array or object initializer cases that share
					// the item type.
					return this._obj.item;
				}
			}
		}

		[SpecialName]
		internal class ObjectInitializerDebugProxy
        {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal WrappingOption.ObjectInitializer _obj;

			[DebuggerNonUserCode]
			public ObjectInitializerDebugProxy(
						WrappingOption.ObjectInitializer obj
					)
			{
				this._obj = obj;
			}

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 11, 0)]
			public InitializerExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this._obj.item;
				}
			}
		}

		[SpecialName]
		internal class ChainedMethodCallsDebugProxy
        {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal WrappingOption.ChainedMethodCalls _obj;

			[DebuggerNonUserCode]
			public ChainedMethodCallsDebugProxy(
						WrappingOption.ChainedMethodCalls obj
					)
			{
				this._obj = obj;
			}

			/// <summary>
			/// The chained-call item shown here does not change the three fixed alignments. It
			/// matters only for equality, ordering and hashing.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 12, 0)]
			public ChainedMethodCallsOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this._obj.item;
				}
			}
		}

		[SpecialName]
		internal class LambdaExpressionDebugProxy
        {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal WrappingOption.LambdaExpression _obj;

			[DebuggerNonUserCode]
			public LambdaExpressionDebugProxy(
						WrappingOption.LambdaExpression obj
					)
			{
				this._obj = obj;
			}

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 13, 0)]
			public LambdaExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this._obj.item;
				}
			}
		}

		[SpecialName]
		internal class ArrowExpressionDebugProxy
        {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal WrappingOption.ArrowExpression _obj;

			[DebuggerNonUserCode]
			public ArrowExpressionDebugProxy(
						WrappingOption.ArrowExpression obj
					)
			{
				this._obj = obj;
			}

			/// <summary>
			/// Index 14, 0 matches ArrowExpression.Item and the base(14) call.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 14, 0)]
			public ArrowExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this._obj.item;
				}
			}
		}

		[SpecialName]
		internal class TypeParameterListDebugProxy
        {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal WrappingOption.TypeParameterList _obj;

			[DebuggerNonUserCode]
			public TypeParameterListDebugProxy(
						WrappingOption.TypeParameterList obj
					)
			{
				this._obj = obj;
			}

			/// <summary>
			/// Shown as TypeParameterOptions, the same item type the case class stores, even though
			/// the case name ends in List.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 15, 0)]
			public TypeParameterOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this._obj.item;
				}
			}
		}

		[SpecialName]
		internal class CoalesceExpressionDebugProxy
        {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal WrappingOption.CoalesceExpression _obj;

			[DebuggerNonUserCode]
			public CoalesceExpressionDebugProxy(
						WrappingOption.CoalesceExpression obj
					)
			{
				this._obj = obj;
			}

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 16, 0)]
			public CoalesceExpressionOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					// Returns the coalescing item that decides equality, ordering and hashing
					// between case 16 values. Alignment choices for this case stay fixed
					// regardless of what it holds.
					return this._obj.item;
				}
			}
		}

		[SpecialName]
		internal class BaseListWrappingDebugProxy
        {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal WrappingOption.BaseListWrapping _obj;

			[DebuggerNonUserCode]
			public BaseListWrappingDebugProxy(
						WrappingOption.BaseListWrapping obj
					)
			{
				this._obj = obj;
			}

			/// <summary>
			/// Like the parameter list and initializer views, this exposes the item whose
			/// PossibleAligns supplies the case's alignment choices.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 17, 0)]
			public BaseListWrappingOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this._obj.item;
				}
			}
		}

		/// <summary>
		/// Debugger view for case 18, the last case. A new case needs its own proxy and a matching
		/// DebuggerTypeProxy attribute on its class.
		/// </summary>
		[SpecialName]
		internal class CtorInitWrappingDebugProxy
        {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal WrappingOption.CtorInitWrapping _obj;

			[DebuggerNonUserCode]
			public CtorInitWrappingDebugProxy(
						WrappingOption.CtorInitWrapping obj
					)
			{
				this._obj = obj;
			}

			/// <summary>
			/// Index 18, 0 closes the sequence. Each case from 0 to 18 has one proxy whose index
			/// matches its tag.
			/// </summary>
			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 18, 0)]
			public CtorInitWrappingOptions Item
			{
				[DebuggerNonUserCode]
				get
				{
					return this._obj.item;
				}
			}
        }
    }
}
