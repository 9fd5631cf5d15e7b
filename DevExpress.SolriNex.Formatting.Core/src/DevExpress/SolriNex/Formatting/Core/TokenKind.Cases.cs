/*
 * Declares thirteen nested TokenKind cases that each carry a Tuple<int, int>, the Tags table of
 * case numbers, and the members that give every TokenKind value semantics. Each case constructor
 * hands its fixed number to the base, Tag exposes that number, and PairItem turns any value into
 * its pair or null by runtime type. CompareTo, Equals and GetHashCode read nothing but that number
 * and the two ints of the pair. Because of this, a value's behavior in sorting, dictionaries and
 * sets depends only on them, and the pair field of every case here is readonly.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// The cases of TokenKind that carry a (list id, position) pair and were not declared with the
    /// others, and the union's tag (Tags names every case's), equality, hashing and ordering. Equality
    /// and ordering go by the tag first and then, for the cases with a pair, by the pair.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.SumType)]
    public partial class TokenKind
    {
        /// <summary>
        /// This is the first of thirteen pair-carrying cases below, all built the same way: a tag
        /// passed to the base, one readonly Tuple&lt;int, int&gt;, an Item getter, and a debugger
        /// display through __DebugDisplay. The constructors are internal, so only this assembly
        /// creates such values.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(OpenParenOfParameterListProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class OpenParenOfParameterList : TokenKind
        {
            /// <summary>
            /// Holds the carried pair. PairItem returns it, and CompareTo, Equals and GetHashCode
            /// read its two ints.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            /// <summary>
            /// Passes 95, the value of Tags.OpenParenOfParameterList. If the two drift apart, Tag
            /// checks against Tags misclassify this case, and it sorts and hashes as another kind.
            /// A null item is stored without complaint and then behaves like a missing pair.
            /// </summary>
            [DebuggerNonUserCode]
            internal OpenParenOfParameterList(Tuple<int, int> item) : base(95)
            {
                this.item = item;
            }

            /// <summary>
            /// CompilationMapping marks this as field 0 of case 95, the same number given to the
            /// base.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 95, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        /// <summary>
        /// This is the tag-96 case, laid out like OpenParenOfParameterList. Two of its values are
        /// equal only when both pair items match, so (2, 0) built twice as separate tuples still
        /// gives equal values.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(CloseParenOfParameterListProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CloseParenOfParameterList : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            /// <summary>
            /// The 96 here, the 96 in the CompilationMapping below and
            /// Tags.CloseParenOfParameterList must stay the same number.
            /// </summary>
            [DebuggerNonUserCode]
            internal CloseParenOfParameterList(Tuple<int, int> item) : base(96)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 96, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        /// <summary>
        /// This is the tag-97 case. It sorts right after every tag-96 value and before every value
        /// with tag 98 or higher, whatever its pair holds, because tags are compared before pairs.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(CommaOfParameterListProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CommaOfParameterList : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal CommaOfParameterList(Tuple<int, int> item) : base(97)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 97, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        /// <summary>
        /// This is the tag-152 case, far from the parenthesized parameter-list tags 95 to 97. In
        /// sort order, every value with a tag from 98 to 151 therefore falls between those values
        /// and these.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(OpenBracketOfParameterListProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class OpenBracketOfParameterList : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal OpenBracketOfParameterList(Tuple<int, int> item) : base(152)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 152, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        /// <summary>
        /// This is the tag-153 case. Its constructor and the CompilationMapping on Item both use
        /// 153, which must also equal Tags.CloseBracketOfParameterList.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(CloseBracketOfParameterListProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CloseBracketOfParameterList : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal CloseBracketOfParameterList(Tuple<int, int> item) : base(153)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 153, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        /// <summary>
        /// This is the tag-154 case, the first of the argument-list cases 154 to 158, which are
        /// declared below in tag order.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(OpenParenOfArgumentListProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class OpenParenOfArgumentList : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal OpenParenOfArgumentList(Tuple<int, int> item) : base(154)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 154, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        /// <summary>
        /// This is the tag-155 case. A value with pair (1, 9) sorts before one with (2, 0), because
        /// Item1 is compared first and Item2 only breaks ties.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(CloseParenOfArgumentListProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CloseParenOfArgumentList : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal CloseParenOfArgumentList(Tuple<int, int> item) : base(155)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 155, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        /// <summary>
        /// This is the tag-156 case. As with every case here, the item is readonly and exposed only
        /// through Item, and a Tuple&lt;int, int&gt; cannot be changed, so the pair a value was
        /// built with stays the pair it compares by.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(OpenBracketOfArgumentListProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class OpenBracketOfArgumentList : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal OpenBracketOfArgumentList(Tuple<int, int> item) : base(156)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 156, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        /// <summary>
        /// This is the tag-157 case. A value built with a null pair sorts before a tag-157 value
        /// that has one, and it equals only another tag-157 value whose pair is also null.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(CloseBracketOfArgumentListProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CloseBracketOfArgumentList : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal CloseBracketOfArgumentList(Tuple<int, int> item) : base(157)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 157, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        /// <summary>
        /// This is the tag-158 case. GetHashCode below traces its hash for pair (1, 2).
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(CommaOfArgumentListProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CommaOfArgumentList : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal CommaOfArgumentList(Tuple<int, int> item) : base(158)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 158, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        /// <summary>
        /// This is the tag-159 case, the first of the array-initializer cases 159 to 161. PairItem
        /// also unwraps the tags 162 to 167 that follow them in Tags.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(OpenBraceOfArrayInitializerProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class OpenBraceOfArrayInitializer : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal OpenBraceOfArrayInitializer(Tuple<int, int> item) : base(159)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 159, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        /// <summary>
        /// This is the tag-160 case. The base constructor call and
        /// Tags.CloseBraceOfArrayInitializer must stay in step, because Tag is compared against
        /// these constants.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(CloseBraceOfArrayInitializerProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CloseBraceOfArrayInitializer : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal CloseBraceOfArrayInitializer(Tuple<int, int> item) : base(160)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 160, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        /// <summary>
        /// This is the tag-161 case, the highest tag among the cases declared in this file. Of the
        /// tags above it, up to 273, only 162 to 167 are compared by pair as well as by tag.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(CommaOfArrayInitializerProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CommaOfArrayInitializer : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal CommaOfArrayInitializer(Tuple<int, int> item) : base(161)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 161, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        /// <summary>
        /// Holds the number each case passes to its base constructor, running from 0 to 273 with no
        /// gaps or repeats. CompareTo orders cases by these values, so renumbering reorders sorted
        /// TokenKinds and changes every hash that includes a tag.
        /// </summary>
        public static class Tags
        {
            /// <summary>
            /// This is the lowest tag. An Unknown value sorts before every other case and, having
            /// no pair, hashes to 0.
            /// </summary>
            public const int Unknown = 0;
            /// <summary>
            /// Tags 1 to 94 carry no pair, so such values compare by tag alone. For example, a
            /// tag-4 value sorts before a tag-43 value, and each hashes to its own tag.
            /// </summary>
            public const int FirstTokenOfNamespaceDeclaration = 1;
            public const int FirstTokenOfFirstNamespaceDeclaration = 2;
            public const int FirstTokenOfNextNamespaceDeclaration = 3;
            public const int FirstTokenOfClassDeclaration = 4;
            public const int FirstTokenOfFirstClassDeclaration = 5;
            public const int FirstTokenOfNextClassDeclaration = 6;
            public const int FirstTokenOfInterfaceDeclaration = 7;
            public const int FirstTokenOfFirstInterfaceDeclaration = 8;
            public const int FirstTokenOfNextInterfaceDeclaration = 9;
            public const int FirstTokenOfStructDeclaration = 10;
            public const int FirstTokenOfFirstStructDeclaration = 11;
            public const int FirstTokenOfNextStructDeclaration = 12;
            public const int FirstTokenOfEnumDeclaration = 13;
            public const int FirstTokenOfFirstEnumDeclaration = 14;
            public const int FirstTokenOfNextEnumDeclaration = 15;
            public const int FirstTokenOfConstructorDeclaration = 16;
            public const int FirstTokenOfFirstConstructorDeclaration = 17;
            public const int FirstTokenOfNextConstructorDeclaration = 18;
            public const int FirstTokenOfDestructorDeclaration = 19;
            public const int FirstTokenOfFirstDestructorDeclaration = 20;
            public const int FirstTokenOfNextDestructorDeclaration = 21;
            public const int FirstTokenOfMethodDeclaration = 22;
            public const int FirstTokenOfFirstMethodDeclaration = 23;
            public const int FirstTokenOfNextMethodDeclaration = 24;
            public const int FirstTokenOfSingleLineMethodDeclaration = 25;
            public const int FirstTokenOfFirstSingleLineMethodDeclaration = 26;
            public const int FirstTokenOfNextSingleLineMethodDeclaration = 27;
            public const int FirstTokenOfPropertyDeclaration = 28;
            public const int FirstTokenOfFirstPropertyDeclaration = 29;
            public const int FirstTokenOfNextPropertyDeclaration = 30;
            public const int FirstTokenOfEventDeclaration = 31;
            public const int FirstTokenOfFirstEventDeclaration = 32;
            public const int FirstTokenOfNextEventDeclaration = 33;
            public const int FirstTokenOfEventFieldDeclaration = 34;
            public const int FirstTokenOfFirstEventFieldDeclaration = 35;
            public const int FirstTokenOfNextEventFieldDeclaration = 36;
            public const int FirstTokenOfIndexerDeclaration = 37;
            public const int FirstTokenOfFirstIndexerDeclaration = 38;
            public const int FirstTokenOfNextIndexerDeclaration = 39;
            public const int FirstTokenOfFieldDeclaration = 40;
            public const int FirstTokenOfFirstFieldDeclaration = 41;
            public const int FirstTokenOfNextFieldDeclaration = 42;
            public const int OpenBraceOfNamespaceDeclaration = 43;
            public const int OpenBraceOfClassDeclaration = 44;
            public const int OpenBraceOfInterfaceDeclaration = 45;
            public const int OpenBraceOfStructDeclaration = 46;
            public const int OpenBraceOfEnumDeclaration = 47;
            public const int OpenBraceOfConstructorDeclaration = 48;
            public const int OpenBraceOfDestructorDeclaration = 49;
            public const int OpenBraceOfMethodDeclaration = 50;
            public const int OpenBraceOfPropertyDeclaration = 51;
            public const int OpenBraceOfIndexerDeclaration = 52;
            public const int OpenBraceOfEventDeclaration = 53;
            public const int OpenBraceOfAccessorDeclaration = 54;
            public const int OpenBraceOfAnonymousMethodDeclaration = 55;
            public const int OpenBraceOfSimpleLambda = 56;
            public const int OpenBraceOfParenthesizedLambda = 57;
            public const int CloseBraceOfNamespaceDeclaration = 58;
            public const int CloseBraceOfLastNamespaceDeclaration = 59;
            public const int CloseBraceOfPrevNamespaceDeclaration = 60;
            public const int CloseBraceOfClassDeclaration = 61;
            public const int CloseBraceOfLastClassDeclaration = 62;
            public const int CloseBraceOfPrevClassDeclaration = 63;
            public const int CloseBraceOfInterfaceDeclaration = 64;
            public const int CloseBraceOfLastInterfaceDeclaration = 65;
            public const int CloseBraceOfPrevInterfaceDeclaration = 66;
            public const int CloseBraceOfStructDeclaration = 67;
            public const int CloseBraceOfLastStructDeclaration = 68;
            public const int CloseBraceOfPrevStructDeclaration = 69;
            public const int CloseBraceOfEnumDeclaration = 70;
            public const int CloseBraceOfLastEnumDeclaration = 71;
            public const int CloseBraceOfPrevEnumDeclaration = 72;
            public const int CloseBraceOfConstructorDeclaration = 73;
            public const int CloseBraceOfLastConstructorDeclaration = 74;
            public const int CloseBraceOfPrevConstructorDeclaration = 75;
            public const int CloseBraceOfDestructorDeclaration = 76;
            public const int CloseBraceOfLastDestructorDeclaration = 77;
            public const int CloseBraceOfPrevDestructorDeclaration = 78;
            public const int CloseBraceOfMethodDeclaration = 79;
            public const int CloseBraceOfLastMethodDeclaration = 80;
            public const int CloseBraceOfPrevMethodDeclaration = 81;
            public const int CloseBraceOfPropertyDeclaration = 82;
            public const int CloseBraceOfLastPropertyDeclaration = 83;
            public const int CloseBraceOfPrevPropertyDeclaration = 84;
            public const int CloseBraceOfIndexerDeclaration = 85;
            public const int CloseBraceOfLastIndexerDeclaration = 86;
            public const int CloseBraceOfPrevIndexerDeclaration = 87;
            public const int CloseBraceOfEventDeclaration = 88;
            public const int CloseBraceOfLastEventDeclaration = 89;
            public const int CloseBraceOfPrevEventDeclaration = 90;
            public const int CloseBraceOfAccessorDeclaration = 91;
            public const int CloseBraceOfAnonymousMethodDeclaration = 92;
            public const int CloseBraceOfSimpleLambda = 93;
            public const int CloseBraceOfParenthesizedLambda = 94;
            /// <summary>
            /// Tags 95 to 97 here, together with 152 to 167 below, are the only ones PairItem
            /// unwraps. Values of all other tags are told apart by tag alone.
            /// </summary>
            public const int OpenParenOfParameterList = 95;
            public const int CloseParenOfParameterList = 96;
            public const int CommaOfParameterList = 97;
            /// <summary>
            /// From 98 to 151 no case carries a pair, so two QuestionOfTernaryExpression values are
            /// always equal and both hash to 98.
            /// </summary>
            public const int QuestionOfTernaryExpression = 98;
            public const int ColonOfTernaryExpression = 99;
            public const int WhereOfQueryExpression = 100;
            public const int OrderByOfQueryExpression = 101;
            public const int SelectOfQueryExpression = 102;
            public const int PlusOfBinaryExpression = 103;
            public const int MinusOfBinaryExpression = 104;
            public const int AsteriskOfBinaryExpression = 105;
            public const int SlashOfBinaryExpression = 106;
            public const int PercentOfBinaryExpression = 107;
            public const int LessThanLessThanOfBinaryExpression = 108;
            public const int GreaterThanGreaterThanOfBinaryExpression = 109;
            public const int BarBarOfBinaryExpression = 110;
            public const int AmperAmperOfBinaryExpression = 111;
            public const int AmpersandOfBinaryExpression = 112;
            public const int BarOfBinaryExpression = 113;
            public const int CaretOfBinaryExpression = 114;
            public const int GreaterThanOfBinaryExpression = 115;
            public const int LessThanOfBinaryExpression = 116;
            public const int GreaterThanOrEqualOfBinaryExpression = 117;
            public const int LessThanOrEqualOfBinaryExpression = 118;
            public const int EqualsOfBinaryExpression = 119;
            public const int NotEqualsOfBinaryExpression = 120;
            public const int PlusOfUnaryExpression = 121;
            public const int MinusOfUnaryExpression = 122;
            public const int ExclamationOfLogicalNotExpression = 123;
            public const int TildeOfBitwiseNotExpression = 124;
            public const int PlusPlusOfPreIncrementExpression = 125;
            public const int MinusMinusOfPreDecrementExpression = 126;
            public const int PlusPlusOfPostIncrementExpression = 127;
            public const int MinusMinusOfPostDecrementExpression = 128;
            public const int EqualsOfAssignmentExpression = 129;
            public const int PlusEqualsOfAssignmentExpression = 130;
            public const int MinusEqualsOfAssignmentExpression = 131;
            public const int AsteriskEqualsOfAssignmentExpression = 132;
            public const int SlashEqualsOfAssignmentExpression = 133;
            public const int PercentEqualsOfAssignmentExpression = 134;
            public const int LessThanLessThanEqualsOfAssignmentExpression = 135;
            public const int GreaterThanGreaterThanEqualsOfAssignmentExpression = 136;
            public const int AmpersandEqualsOfAssignmentExpression = 137;
            public const int BarEqualsOfAssignmentExpression = 138;
            public const int CaretEqualsOfAssignmentExpression = 139;
            public const int EqualsOfAssignmentStmt = 140;
            public const int PlusEqualsOfAssignmentStmt = 141;
            public const int MinusEqualsOfAssignmentStmt = 142;
            public const int AsteriskEqualsOfAssignmentStmt = 143;
            public const int SlashEqualsOfAssignmentStmt = 144;
            public const int PercentEqualsOfAssignmentStmt = 145;
            public const int LessThanLessThanEqualsOfAssignmentStmt = 146;
            public const int GreaterThanGreaterThanEqualsOfAssignmentStmt = 147;
            public const int AmpersandEqualsOfAssignmentStmt = 148;
            public const int BarEqualsOfAssignmentStmt = 149;
            public const int CaretEqualsOfAssignmentStmt = 150;
            public const int EqualsOfEqualsValueClause = 151;
            /// <summary>
            /// Tags 152 to 161 continue the pair-carrying cases whose classes appear above.
            /// </summary>
            public const int OpenBracketOfParameterList = 152;
            public const int CloseBracketOfParameterList = 153;
            public const int OpenParenOfArgumentList = 154;
            public const int CloseParenOfArgumentList = 155;
            public const int OpenBracketOfArgumentList = 156;
            public const int CloseBracketOfArgumentList = 157;
            public const int CommaOfArgumentList = 158;
            public const int OpenBraceOfArrayInitializer = 159;
            public const int CloseBraceOfArrayInitializer = 160;
            public const int CommaOfArrayInitializer = 161;
            /// <summary>
            /// Tags 162 to 167 also carry pairs, as PairItem shows. A collection-initializer comma
            /// and an object-initializer comma with equal pairs still differ by tag (164 against
            /// 167).
            /// </summary>
            public const int OpenBraceOfCollectionInitializer = 162;
            public const int CloseBraceOfCollectionInitializer = 163;
            public const int CommaOfCollectionInitializer = 164;
            public const int OpenBraceOfObjectInitializer = 165;
            public const int CloseBraceOfObjectInitializer = 166;
            public const int CommaOfObjectInitializer = 167;
            /// <summary>
            /// Tags 168 to 273 are pairless again, and ordering among them is plain numeric:
            /// DotOfInvocationExpression (168) sorts before OpenParenOfIfStatement (172).
            /// </summary>
            public const int DotOfInvocationExpression = 168;
            public const int EqualsGreaterThanOfSimpleLambda = 169;
            public const int EqualsGreaterThanOfParenthesizedLambda = 170;
            public const int ArrowOfArrowExpressionClause = 171;
            public const int OpenParenOfIfStatement = 172;
            public const int CloseParenOfIfStatement = 173;
            public const int OpenParenOfForStatement = 174;
            public const int SemicolonOfForStatement = 175;
            public const int CloseParenOfForStatement = 176;
            public const int OpenParenOfForEachStatement = 177;
            public const int CloseParenOfForEachStatement = 178;
            public const int OpenParenOfUsingStatement = 179;
            public const int CloseParenOfUsingStatement = 180;
            public const int OpenParenOfLockStatement = 181;
            public const int CloseParenOfLockStatement = 182;
            public const int OpenParenOfFixedStatement = 183;
            public const int CloseParenOfFixedStatement = 184;
            public const int OpenParenOfWhileStatement = 185;
            public const int CloseParenOfWhileStatement = 186;
            public const int OpenParenOfCatchDeclaration = 187;
            public const int CloseParenOfCatchDeclaration = 188;
            public const int OpenParenOfSwitchStatement = 189;
            public const int ColonOfCaseSwitchLabel = 190;
            public const int ColonOfDefaultSwitchLabel = 191;
            public const int CloseParenOfSwitchStatement = 192;
            public const int OpenBraceOfIfStatement = 193;
            public const int OpenBraceOfForStatement = 194;
            public const int OpenBraceOfForEachStatement = 195;
            public const int OpenBraceOfUsingStatement = 196;
            public const int OpenBraceOfLockStatement = 197;
            public const int OpenBraceOfSwitchStatement = 198;
            public const int OpenBraceOfWhileStatement = 199;
            public const int OpenBraceOfElseStatement = 200;
            public const int OpenBraceOfDoStatement = 201;
            public const int OpenBraceOfFixedStatement = 202;
            public const int OpenBraceOfCheckedStatement = 203;
            public const int OpenBraceOfUncheckedStatement = 204;
            public const int CloseBraceOfIfStatement = 205;
            public const int CloseBraceOfForStatement = 206;
            public const int CloseBraceOfForEachStatement = 207;
            public const int CloseBraceOfUsingStatement = 208;
            public const int CloseBraceOfLockStatement = 209;
            public const int CloseBraceOfSwitchStatement = 210;
            public const int CloseBraceOfWhileStatement = 211;
            public const int CloseBraceOfElseStatement = 212;
            public const int CloseBraceOfDoStatement = 213;
            public const int CloseBraceOfFixedStatement = 214;
            public const int CloseBraceOfCheckedStatement = 215;
            public const int CloseBraceOfUncheckedStatement = 216;
            public const int OpenParenOfTypeOfExpression = 217;
            public const int CloseParenOfTypeOfExpression = 218;
            public const int OpenParenOfNameOfExpression = 219;
            public const int CloseParenOfNameOfExpression = 220;
            public const int OpenParenOfDefaultExpression = 221;
            public const int CloseParenOfDefaultExpression = 222;
            public const int OpenParenOfSizeOfExpression = 223;
            public const int CloseParenOfSizeOfExpression = 224;
            public const int OpenParenOfCheckedExpression = 225;
            public const int CloseParenOfCheckedExpression = 226;
            public const int OpenParenOfUncheckedExpression = 227;
            public const int CloseParenOfUncheckedExpression = 228;
            public const int OpenParenOfParenthesizedExpression = 229;
            public const int CloseParenOfParenthesizedExpression = 230;
            public const int OpenParenOfCastExpression = 231;
            public const int CloseParenOfCastExpression = 232;
            public const int SemicolonOfReturnStatement = 233;
            public const int SemicolonOfBreakStatement = 234;
            public const int SemicolonOfContinueStatement = 235;
            public const int SemicolonOfThrowStatement = 236;
            public const int SemicolonOfYieldReturnStatement = 237;
            public const int SemicolonOfYieldBreakStatement = 238;
            public const int SemicolonOfLocalDeclarationStatement = 239;
            public const int SemicolonOfExpressionStatement = 240;
            public const int SemicolonOfFieldDeclaration = 241;
            public const int SemicolonOfLastFieldDeclaration = 242;
            public const int SemicolonOfPrevFieldDeclaration = 243;
            public const int SemicolonOfPropertyDeclaration = 244;
            public const int SemicolonOfLastPropertyDeclaration = 245;
            public const int SemicolonOfPrevPropertyDeclaration = 246;
            public const int SemicolonOfEventFieldDeclaration = 247;
            public const int SemicolonOfLastEventFieldDeclaration = 248;
            public const int SemicolonOfPrevEventFieldDeclaration = 249;
            public const int SemicolonOfMethodDeclaration = 250;
            public const int SemicolonOfLastMethodDeclaration = 251;
            public const int SemicolonOfPrevMethodDeclaration = 252;
            public const int ColonOfNamedArgument = 253;
            public const int OpenAngleOfTypeParameterList = 254;
            public const int CloseAngleOfTypeParameterList = 255;
            public const int CommaOfTypeParameterList = 256;
            public const int ColonOfTypeParameterConstraint = 257;
            public const int FirstWhereOfTypeParameterConstraint = 258;
            public const int WhereOfTypeParameterConstraint = 259;
            public const int OpenAngleOfTypeArgumentList = 260;
            public const int CloseAngleOfTypeArgumentList = 261;
            public const int CommaOfTypeArgumentList = 262;
            public const int OpenBracketOfAttributeList = 263;
            public const int CloseBracketOfAttributeList = 264;
            public const int ColonOfAttributeTargetSpecifier = 265;
            public const int QuestionQuestionOfCoalesceExpression = 266;
            public const int ColonOfBaseList = 267;
            public const int CommaOfBaseList = 268;
            public const int ColonOfConstructorInitializer = 269;
            public const int ElseOfElseClause = 270;
            public const int WhileOfDoStatement = 271;
            public const int CatchOfCatchClause = 272;
            /// <summary>
            /// This is the highest tag, so FinallyOfFinallyClause sorts after every other case.
            /// </summary>
            public const int FinallyOfFinallyClause = 273;
        }

        /// <summary>
        /// Returns the case number that is compared against the Tags constants to tell cases apart.
        /// It is hidden from debugger views, which show cases through __DebugDisplay and their
        /// proxies instead.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        /// <summary>The pair of a case that carries one, else null.</summary>
        internal Tuple<int, int> PairItem()
        {
            // Matches by runtime type. A pair-carrying case that is not listed here falls to
            // default and gets null, and CompareTo, Equals and GetHashCode would then treat it as
            // pairless, so new cases with a pair need a line here.
            switch (this)
            {
                case OpenParenOfParameterList c: return c.item;
                case CloseParenOfParameterList c: return c.item;
                case CommaOfParameterList c: return c.item;
                case OpenBracketOfParameterList c: return c.item;
                case CloseBracketOfParameterList c: return c.item;
                case OpenParenOfArgumentList c: return c.item;
                case CloseParenOfArgumentList c: return c.item;
                case OpenBracketOfArgumentList c: return c.item;
                case CloseBracketOfArgumentList c: return c.item;
                case CommaOfArgumentList c: return c.item;
                case OpenBraceOfArrayInitializer c: return c.item;
                case CloseBraceOfArrayInitializer c: return c.item;
                case CommaOfArrayInitializer c: return c.item;
                case OpenBraceOfCollectionInitializer c: return c.item;
                case CloseBraceOfCollectionInitializer c: return c.item;
                case CommaOfCollectionInitializer c: return c.item;
                case OpenBraceOfObjectInitializer c: return c.item;
                case CloseBraceOfObjectInitializer c: return c.item;
                case CommaOfObjectInitializer c: return c.item;
                // Every other case has no pair. A listed case built with a null item also yields
                // null, through its own branch above.
                default: return null;
            }
        }

        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Backs the DebuggerDisplay on each case, formatting the value through FSharp.Core
            // printf with %+0.8A.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TokenKind, string>, Unit, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            // Prints the value through FSharp.Core printf with the %+A structured format.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TokenKind, string>, Unit, string, string, TokenKind>("%+A")).Invoke(this);
        }

        public int CompareTo(TokenKind obj)
        {
            // Delegates to the comparer-taking overload with GenericComparer.
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // Casts first, so an argument that is not a TokenKind throws InvalidCastException.
            // Null casts to null and takes the null branch of the overload below.
            return CompareTo((TokenKind)obj, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// Cases sort by tag; two values of one case with a pair sort by the pair, item by item.
        /// Null sorts before every case.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            TokenKind other = (TokenKind)obj;
            if (other == null)
                return 1;
            // Different tags decide at once, returning -1 or 1 rather than a difference of tags,
            // so no subtraction can overflow. For example, tag 97 against tag 152 gives -1.
            if (_tag != other._tag)
                return _tag < other._tag ? -1 : 1;
            Tuple<int, int> item = PairItem();
            Tuple<int, int> otherItem = other.PairItem();
            // Here the tags match but a pair is missing on at least one side. Both missing gives
            // 0, only this one missing gives -1, and only the other missing gives 1, so a null
            // pair sorts first within its tag.
            if (item == null || otherItem == null)
                return item == null ? (otherItem == null ? 0 : -1) : 1;
            // Item1 decides unless the two are equal, and then Item2 decides. For tag 158 with
            // pairs (3, 5) and (3, 7), Item1 gives 0 and Item2 gives a negative result, so (3, 5)
            // sorts first.
            int c = item.Item1.CompareTo(otherItem.Item1);
            return c != 0 ? c : item.Item2.CompareTo(otherItem.Item2);
        }

        /// <summary>
        /// Reads only the tag and the two ints of the pair, as Equals does, so values that Equals
        /// calls equal always get the same hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            Tuple<int, int> item = PairItem();
            // A pairless value hashes to its tag alone; for example, ElseOfElseClause hashes to
            // 270.
            if (item == null)
                return _tag;
            // Take CommaOfArgumentList (tag 158) with pair (1, 2). First, 2 + 64 + 0 = 66, so num
            // = -1640531461. Next, num + 10112 + 39 = -1640521310, and adding the constant gives
            // -3281052837, which wraps to 1013914459 under default unchecked int arithmetic.
            int num = -1640531527 + (item.Item2 + ((item.Item1 << 6) + (item.Item1 >> 2)));
            return -1640531527 + (num + ((_tag << 6) + (_tag >> 2)));
        }

        public sealed override int GetHashCode()
        {
            // Uses the same hash as the comparer-taking overload, which reads only the tag and
            // pair.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Delegates to the typed Equals, so null and objects that are not a TokenKind give
            // false.
            return obj is TokenKind other && Equals(other);
        }

        public bool Equals(TokenKind obj)
        {
            // A null argument or a different tag rules out equality before any pair is read.
            if (obj == null || _tag != obj._tag)
                return false;
            Tuple<int, int> item = PairItem();
            Tuple<int, int> otherItem = obj.PairItem();
            // When a pair is missing on either side, reference equality on the tuples returns true
            // only when both are null.
            if (item == null || otherItem == null)
                return item == otherItem;
            // Pairs compare by their ints, not by reference, so two separate Tuple.Create(4, 1)
            // values make the two cases equal.
            return item.Item1 == otherItem.Item1 && item.Item2 == otherItem.Item2;
        }

        public sealed override bool Equals(object obj)
        {
            // This is sealed, so the case classes cannot replace the tag-and-pair equality defined
            // above.
            return obj is TokenKind other && Equals(other);
        }
    }
}
