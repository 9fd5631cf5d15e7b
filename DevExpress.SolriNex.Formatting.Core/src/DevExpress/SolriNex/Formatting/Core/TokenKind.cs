/*
 * Declares 255 shared TokenKind instances as static readonly fields. Each instance is built once,
 * during type initialization, from an integer that no other field here uses, so callers can test
 * against these fields instead of building kinds themselves. Each name pairs a token, such as a
 * brace, parenthesis, semicolon, operator or keyword, with the construct it sits in. The integers
 * are laid out in blocks by family and do not form one unbroken range. The type declares generic
 * and non-generic equality and ordering interfaces, along with their structural forms from
 * System.Collections.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime;
namespace DevExpress.SolriNex.Formatting.Core
{
    public partial class TokenKind : IEquatable<TokenKind>, IStructuralEquatable, IComparable<TokenKind>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Unknown takes 0, the lowest value here, and its name ties it to no token or construct.
        /// The DebuggerBrowsable attribute with Never is repeated on every field. It keeps the
        /// member out of the debugger's variable and watch views, so inspecting a TokenKind does
        /// not expand into this whole list of statics.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_Unknown = new TokenKind(0);
        /// <summary>
        /// Values 1 through 42 hold the declaration-start kinds in runs of three per construct: the
        /// plain kind, then First, then Next. Namespace takes 1, 2 and 3. The plain kind of the
        /// k-th construct, counting namespace as k = 1, is 3k minus 2; for property, k is 10 and
        /// the value is 28. The formula holds only while nothing is inserted inside the run.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfNamespaceDeclaration = new TokenKind(1);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfFirstNamespaceDeclaration = new TokenKind(2);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfNextNamespaceDeclaration = new TokenKind(3);
        /// <summary>
        /// Class sits second in the run, so its start kinds are 4, 5 and 6. Its open-brace kind is
        /// 44, and its close-brace kinds are 61, 62 and 63. Namespace goes from 1 to 43, an offset
        /// of 42, but class goes from 4 to 44, an offset of 40. A value in one block therefore
        /// cannot be derived from another block by a fixed offset.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfClassDeclaration = new TokenKind(4);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfFirstClassDeclaration = new TokenKind(5);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfNextClassDeclaration = new TokenKind(6);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfInterfaceDeclaration = new TokenKind(7);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfFirstInterfaceDeclaration = new TokenKind(8);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfNextInterfaceDeclaration = new TokenKind(9);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfStructDeclaration = new TokenKind(10);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfFirstStructDeclaration = new TokenKind(11);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfNextStructDeclaration = new TokenKind(12);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfEnumDeclaration = new TokenKind(13);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfFirstEnumDeclaration = new TokenKind(14);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfNextEnumDeclaration = new TokenKind(15);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfConstructorDeclaration = new TokenKind(16);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfFirstConstructorDeclaration = new TokenKind(17);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfNextConstructorDeclaration = new TokenKind(18);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfDestructorDeclaration = new TokenKind(19);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfFirstDestructorDeclaration = new TokenKind(20);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfNextDestructorDeclaration = new TokenKind(21);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfMethodDeclaration = new TokenKind(22);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfFirstMethodDeclaration = new TokenKind(23);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfNextMethodDeclaration = new TokenKind(24);
        /// <summary>
        /// Single-line method declarations get their own triple at 25, 26 and 27, apart from the
        /// method triple at 22 to 24. They have no open-brace or close-brace kind in the later
        /// blocks, where the method entries are 50 and 79 to 81.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfSingleLineMethodDeclaration = new TokenKind(25);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfFirstSingleLineMethodDeclaration = new TokenKind(26);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfNextSingleLineMethodDeclaration = new TokenKind(27);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfPropertyDeclaration = new TokenKind(28);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfFirstPropertyDeclaration = new TokenKind(29);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfNextPropertyDeclaration = new TokenKind(30);
        /// <summary>
        /// The start block lists event, then event field, then indexer. The open-brace and
        /// close-brace blocks list property, indexer, then event. Mapping one family onto another
        /// has to go by name, not by position within the block.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfEventDeclaration = new TokenKind(31);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfFirstEventDeclaration = new TokenKind(32);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfNextEventDeclaration = new TokenKind(33);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfEventFieldDeclaration = new TokenKind(34);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfFirstEventFieldDeclaration = new TokenKind(35);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfNextEventFieldDeclaration = new TokenKind(36);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfIndexerDeclaration = new TokenKind(37);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfFirstIndexerDeclaration = new TokenKind(38);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfNextIndexerDeclaration = new TokenKind(39);
        /// <summary>
        /// Field declarations end the start block with 40, 41 and 42. Field and event-field kinds
        /// appear again among the semicolon kinds, at 241 to 243 and 247 to 249, but they have no
        /// brace kinds.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfFieldDeclaration = new TokenKind(40);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfFirstFieldDeclaration = new TokenKind(41);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstTokenOfNextFieldDeclaration = new TokenKind(42);
        /// <summary>
        /// Values 43 to 57 hold one open-brace kind per construct, with no First, Next, Last or
        /// Prev variants. The block has fifteen entries: the eleven type and member declarations,
        /// then accessors, anonymous methods and both lambda forms.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfNamespaceDeclaration = new TokenKind(43);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfClassDeclaration = new TokenKind(44);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfInterfaceDeclaration = new TokenKind(45);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfStructDeclaration = new TokenKind(46);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfEnumDeclaration = new TokenKind(47);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfConstructorDeclaration = new TokenKind(48);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfDestructorDeclaration = new TokenKind(49);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfMethodDeclaration = new TokenKind(50);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfPropertyDeclaration = new TokenKind(51);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfIndexerDeclaration = new TokenKind(52);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfEventDeclaration = new TokenKind(53);
        /// <summary>
        /// Accessor, anonymous-method and lambda braces follow the declaration braces. They take 54
        /// to 57 here and 91 to 94 in the close-brace block, in the same order. For these four
        /// only, the close kind is the open kind plus 37; namespace, by contrast, goes from 43 to
        /// 58.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfAccessorDeclaration = new TokenKind(54);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfAnonymousMethodDeclaration = new TokenKind(55);
        /// <summary>
        /// Simple and parenthesized lambdas appear in three places, always simple first: open
        /// braces at 56 and 57, close braces at 93 and 94, and the arrow tokens at 169 and 170.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfSimpleLambda = new TokenKind(56);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfParenthesizedLambda = new TokenKind(57);
        /// <summary>
        /// Values 58 to 90 hold close-brace kinds for the eleven declarations in runs of three:
        /// plain, then Last, then Prev. These suffixes differ from the First and Next of the start
        /// block. The plain kind of the k-th construct is 55 plus 3k; class, the second, gets 61,
        /// and event, the eleventh, gets 88.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfNamespaceDeclaration = new TokenKind(58);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfLastNamespaceDeclaration = new TokenKind(59);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfPrevNamespaceDeclaration = new TokenKind(60);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfClassDeclaration = new TokenKind(61);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfLastClassDeclaration = new TokenKind(62);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfPrevClassDeclaration = new TokenKind(63);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfInterfaceDeclaration = new TokenKind(64);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfLastInterfaceDeclaration = new TokenKind(65);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfPrevInterfaceDeclaration = new TokenKind(66);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfStructDeclaration = new TokenKind(67);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfLastStructDeclaration = new TokenKind(68);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfPrevStructDeclaration = new TokenKind(69);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfEnumDeclaration = new TokenKind(70);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfLastEnumDeclaration = new TokenKind(71);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfPrevEnumDeclaration = new TokenKind(72);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfConstructorDeclaration = new TokenKind(73);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfLastConstructorDeclaration = new TokenKind(74);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfPrevConstructorDeclaration = new TokenKind(75);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfDestructorDeclaration = new TokenKind(76);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfLastDestructorDeclaration = new TokenKind(77);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfPrevDestructorDeclaration = new TokenKind(78);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfMethodDeclaration = new TokenKind(79);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfLastMethodDeclaration = new TokenKind(80);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfPrevMethodDeclaration = new TokenKind(81);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfPropertyDeclaration = new TokenKind(82);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfLastPropertyDeclaration = new TokenKind(83);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfPrevPropertyDeclaration = new TokenKind(84);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfIndexerDeclaration = new TokenKind(85);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfLastIndexerDeclaration = new TokenKind(86);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfPrevIndexerDeclaration = new TokenKind(87);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfEventDeclaration = new TokenKind(88);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfLastEventDeclaration = new TokenKind(89);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfPrevEventDeclaration = new TokenKind(90);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfAccessorDeclaration = new TokenKind(91);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfAnonymousMethodDeclaration = new TokenKind(92);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfSimpleLambda = new TokenKind(93);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfParenthesizedLambda = new TokenKind(94);
        /// <summary>
        /// Values resume at 98 after the close-brace block ends at 94, so 95, 96 and 97 belong to
        /// no field. A test written as a range, for example 58 to 98 for close braces, would also
        /// take in this ternary question mark. The two ternary kinds are adjacent, at 98 and 99.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_QuestionOfTernaryExpression = new TokenKind(98);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_ColonOfTernaryExpression = new TokenKind(99);
        /// <summary>
        /// The three query-expression keywords take 100, 101 and 102, in the order where, orderby,
        /// select.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_WhereOfQueryExpression = new TokenKind(100);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OrderByOfQueryExpression = new TokenKind(101);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SelectOfQueryExpression = new TokenKind(102);
        /// <summary>
        /// Binary operator kinds span 103 to 120, eighteen entries. The five arithmetic operators
        /// come first, at 103 to 107. Shifts, logical operators and bitwise operators follow at 108
        /// to 114, and the six comparisons close the run at 115 to 120. The plus and minus tokens
        /// also have separate unary kinds, 121 and 122.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_PlusOfBinaryExpression = new TokenKind(103);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_MinusOfBinaryExpression = new TokenKind(104);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_AsteriskOfBinaryExpression = new TokenKind(105);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SlashOfBinaryExpression = new TokenKind(106);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_PercentOfBinaryExpression = new TokenKind(107);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_LessThanLessThanOfBinaryExpression = new TokenKind(108);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_GreaterThanGreaterThanOfBinaryExpression = new TokenKind(109);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_BarBarOfBinaryExpression = new TokenKind(110);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_AmperAmperOfBinaryExpression = new TokenKind(111);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_AmpersandOfBinaryExpression = new TokenKind(112);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_BarOfBinaryExpression = new TokenKind(113);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CaretOfBinaryExpression = new TokenKind(114);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_GreaterThanOfBinaryExpression = new TokenKind(115);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_LessThanOfBinaryExpression = new TokenKind(116);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_GreaterThanOrEqualOfBinaryExpression = new TokenKind(117);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_LessThanOrEqualOfBinaryExpression = new TokenKind(118);
        /// <summary>
        /// The word Equals appears in four families here: the binary comparison at 119, assignment
        /// expression at 129, assignment statement at 140 and the equals-value clause at 151. Each
        /// has its own value, so the same token text gets a different kind depending on where it
        /// appears.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_EqualsOfBinaryExpression = new TokenKind(119);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_NotEqualsOfBinaryExpression = new TokenKind(120);
        /// <summary>
        /// Unary kinds take 121 to 128. The sign operators are 121 and 122, and logical and bitwise
        /// not are 123 and 124. The four increment and decrement forms follow, with pre before
        /// post. So ++ is 125 before its operand and 127 after it, and -- is 126 and 128.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_PlusOfUnaryExpression = new TokenKind(121);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_MinusOfUnaryExpression = new TokenKind(122);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_ExclamationOfLogicalNotExpression = new TokenKind(123);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_TildeOfBitwiseNotExpression = new TokenKind(124);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_PlusPlusOfPreIncrementExpression = new TokenKind(125);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_MinusMinusOfPreDecrementExpression = new TokenKind(126);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_PlusPlusOfPostIncrementExpression = new TokenKind(127);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_MinusMinusOfPostDecrementExpression = new TokenKind(128);
        /// <summary>
        /// Assignment operators have two parallel runs of eleven: expression forms at 129 to 139
        /// and statement forms at 140 to 150, in the same operator order. Each statement kind is
        /// its expression kind plus 11; for example, plus-equals is 130 as an expression and 141 as
        /// a statement. Adding an operator to only one run would break that offset.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_EqualsOfAssignmentExpression = new TokenKind(129);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_PlusEqualsOfAssignmentExpression = new TokenKind(130);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_MinusEqualsOfAssignmentExpression = new TokenKind(131);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_AsteriskEqualsOfAssignmentExpression = new TokenKind(132);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SlashEqualsOfAssignmentExpression = new TokenKind(133);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_PercentEqualsOfAssignmentExpression = new TokenKind(134);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_LessThanLessThanEqualsOfAssignmentExpression = new TokenKind(135);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_GreaterThanGreaterThanEqualsOfAssignmentExpression = new TokenKind(136);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_AmpersandEqualsOfAssignmentExpression = new TokenKind(137);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_BarEqualsOfAssignmentExpression = new TokenKind(138);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CaretEqualsOfAssignmentExpression = new TokenKind(139);
        /// <summary>
        /// The statement run covers the same eleven operators and ends with caret-equals at 150.
        /// The equals-value clause at 151 then gives the plain equals token a third separate kind.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_EqualsOfAssignmentStmt = new TokenKind(140);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_PlusEqualsOfAssignmentStmt = new TokenKind(141);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_MinusEqualsOfAssignmentStmt = new TokenKind(142);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_AsteriskEqualsOfAssignmentStmt = new TokenKind(143);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SlashEqualsOfAssignmentStmt = new TokenKind(144);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_PercentEqualsOfAssignmentStmt = new TokenKind(145);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_LessThanLessThanEqualsOfAssignmentStmt = new TokenKind(146);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_GreaterThanGreaterThanEqualsOfAssignmentStmt = new TokenKind(147);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_AmpersandEqualsOfAssignmentStmt = new TokenKind(148);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_BarEqualsOfAssignmentStmt = new TokenKind(149);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CaretEqualsOfAssignmentStmt = new TokenKind(150);
        /// <summary>
        /// The equals-value clause at 151 is the last value before the second gap. The next field
        /// takes 168, so the sixteen values 152 to 167 belong to no field here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_EqualsOfEqualsValueClause = new TokenKind(151);
        /// <summary>
        /// After that gap, 168 to 171 hold the invocation dot and three kinds for the =&gt; token:
        /// simple lambda at 169, parenthesized lambda at 170 and arrow expression clause at 171.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_DotOfInvocationExpression = new TokenKind(168);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_EqualsGreaterThanOfSimpleLambda = new TokenKind(169);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_EqualsGreaterThanOfParenthesizedLambda = new TokenKind(170);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_ArrowOfArrowExpressionClause = new TokenKind(171);
        /// <summary>
        /// Statement parentheses take 172 to 192, mostly as adjacent open and close pairs. Examples
        /// are if at 172 and 173 and foreach at 177 and 178, and using, lock, fixed, while and
        /// catch follow the same pattern. The for statement has its semicolon kind at 175, between
        /// its open at 174 and its close at 176, so its pair is not adjacent.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenParenOfIfStatement = new TokenKind(172);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseParenOfIfStatement = new TokenKind(173);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenParenOfForStatement = new TokenKind(174);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfForStatement = new TokenKind(175);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseParenOfForStatement = new TokenKind(176);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenParenOfForEachStatement = new TokenKind(177);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseParenOfForEachStatement = new TokenKind(178);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenParenOfUsingStatement = new TokenKind(179);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseParenOfUsingStatement = new TokenKind(180);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenParenOfLockStatement = new TokenKind(181);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseParenOfLockStatement = new TokenKind(182);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenParenOfFixedStatement = new TokenKind(183);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseParenOfFixedStatement = new TokenKind(184);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenParenOfWhileStatement = new TokenKind(185);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseParenOfWhileStatement = new TokenKind(186);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenParenOfCatchDeclaration = new TokenKind(187);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseParenOfCatchDeclaration = new TokenKind(188);
        /// <summary>
        /// Switch breaks the adjacent-pair pattern. Its open paren is 189, the case and default
        /// label colons take 190 and 191, and its close paren is 192. A rule of close equals open
        /// plus one therefore holds for if, at 172 and 173, but fails for both for and switch.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenParenOfSwitchStatement = new TokenKind(189);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_ColonOfCaseSwitchLabel = new TokenKind(190);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_ColonOfDefaultSwitchLabel = new TokenKind(191);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseParenOfSwitchStatement = new TokenKind(192);
        /// <summary>
        /// Statement open braces take 193 to 204 and statement close braces take 205 to 216, twelve
        /// each in the same order. That order is if, for, foreach, using, lock, switch, while,
        /// else, do, fixed, checked, unchecked. Each close kind is its open kind plus 12; for
        /// example, do is 201 and 213.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfIfStatement = new TokenKind(193);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfForStatement = new TokenKind(194);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfForEachStatement = new TokenKind(195);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfUsingStatement = new TokenKind(196);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfLockStatement = new TokenKind(197);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfSwitchStatement = new TokenKind(198);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfWhileStatement = new TokenKind(199);
        /// <summary>
        /// Else, do, checked and unchecked have brace kinds but no parenthesis kinds in 172 to 192.
        /// Catch has parenthesis kinds but no brace kinds. Fixed comes right after lock in the
        /// parenthesis run but after do in the brace runs, so positions do not line up between
        /// these two families.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfElseStatement = new TokenKind(200);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfDoStatement = new TokenKind(201);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfFixedStatement = new TokenKind(202);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfCheckedStatement = new TokenKind(203);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBraceOfUncheckedStatement = new TokenKind(204);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfIfStatement = new TokenKind(205);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfForStatement = new TokenKind(206);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfForEachStatement = new TokenKind(207);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfUsingStatement = new TokenKind(208);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfLockStatement = new TokenKind(209);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfSwitchStatement = new TokenKind(210);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfWhileStatement = new TokenKind(211);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfElseStatement = new TokenKind(212);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfDoStatement = new TokenKind(213);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfFixedStatement = new TokenKind(214);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfCheckedStatement = new TokenKind(215);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBraceOfUncheckedStatement = new TokenKind(216);
        /// <summary>
        /// Expression parentheses take 217 to 232 as eight adjacent pairs, each open odd and each
        /// close the next even number. The pairs are typeof, nameof, default, sizeof, checked,
        /// unchecked, parenthesized and cast. Checked and unchecked therefore have expression kinds
        /// 225 to 228, apart from their statement brace kinds 203, 204, 215 and 216.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenParenOfTypeOfExpression = new TokenKind(217);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseParenOfTypeOfExpression = new TokenKind(218);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenParenOfNameOfExpression = new TokenKind(219);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseParenOfNameOfExpression = new TokenKind(220);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenParenOfDefaultExpression = new TokenKind(221);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseParenOfDefaultExpression = new TokenKind(222);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenParenOfSizeOfExpression = new TokenKind(223);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseParenOfSizeOfExpression = new TokenKind(224);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenParenOfCheckedExpression = new TokenKind(225);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseParenOfCheckedExpression = new TokenKind(226);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenParenOfUncheckedExpression = new TokenKind(227);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseParenOfUncheckedExpression = new TokenKind(228);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenParenOfParenthesizedExpression = new TokenKind(229);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseParenOfParenthesizedExpression = new TokenKind(230);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenParenOfCastExpression = new TokenKind(231);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseParenOfCastExpression = new TokenKind(232);
        /// <summary>
        /// Statement-ending semicolons take 233 to 240, one per statement form with no variants.
        /// The forms are return, break, continue, throw, yield return, yield break, local
        /// declaration and expression statement. The semicolon inside a for header has its own
        /// kind, 175.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfReturnStatement = new TokenKind(233);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfBreakStatement = new TokenKind(234);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfContinueStatement = new TokenKind(235);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfThrowStatement = new TokenKind(236);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfYieldReturnStatement = new TokenKind(237);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfYieldBreakStatement = new TokenKind(238);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfLocalDeclarationStatement = new TokenKind(239);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfExpressionStatement = new TokenKind(240);
        /// <summary>
        /// Member-ending semicolons take 241 to 252 in runs of three, plain then Last then Prev,
        /// like the close-brace block. The runs are for field, property, event field and method.
        /// The k-th run's plain kind is 238 plus 3k, so property, the second, is 244 and method,
        /// the fourth, is 250.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfFieldDeclaration = new TokenKind(241);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfLastFieldDeclaration = new TokenKind(242);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfPrevFieldDeclaration = new TokenKind(243);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfPropertyDeclaration = new TokenKind(244);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfLastPropertyDeclaration = new TokenKind(245);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfPrevPropertyDeclaration = new TokenKind(246);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfEventFieldDeclaration = new TokenKind(247);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfLastEventFieldDeclaration = new TokenKind(248);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfPrevEventFieldDeclaration = new TokenKind(249);
        /// <summary>
        /// Method semicolon kinds, 250 to 252, follow the same plain, Last, Prev order as the
        /// method close-brace kinds, 79 to 81. They are separate values, so a check for one set
        /// does not match the other.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfMethodDeclaration = new TokenKind(250);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfLastMethodDeclaration = new TokenKind(251);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_SemicolonOfPrevMethodDeclaration = new TokenKind(252);
        /// <summary>
        /// The named-argument colon takes 253. It is one of eight colon kinds here, alongside 99,
        /// 190, 191, 257, 265, 267 and 269, and each is tied to a different construct.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_ColonOfNamedArgument = new TokenKind(253);
        /// <summary>
        /// Type parameter lists (254 to 256) and type argument lists (260 to 262) use the same
        /// open, close, comma order. Each argument-list kind is therefore the matching
        /// parameter-list kind plus 6. The constraint kinds sit between the two runs, at 257 to
        /// 259.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenAngleOfTypeParameterList = new TokenKind(254);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseAngleOfTypeParameterList = new TokenKind(255);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CommaOfTypeParameterList = new TokenKind(256);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_ColonOfTypeParameterConstraint = new TokenKind(257);
        /// <summary>
        /// The constraint where keyword has two kinds, FirstWhere at 258 and Where at 259.
        /// FirstWhere is the only First variant outside the declaration-start block.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FirstWhereOfTypeParameterConstraint = new TokenKind(258);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_WhereOfTypeParameterConstraint = new TokenKind(259);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenAngleOfTypeArgumentList = new TokenKind(260);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseAngleOfTypeArgumentList = new TokenKind(261);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CommaOfTypeArgumentList = new TokenKind(262);
        /// <summary>
        /// Attribute lists take 263 to 265: the open bracket, the close bracket and the colon after
        /// a target specifier. The coalesce ?? token follows on its own at 266.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_OpenBracketOfAttributeList = new TokenKind(263);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CloseBracketOfAttributeList = new TokenKind(264);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_ColonOfAttributeTargetSpecifier = new TokenKind(265);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_QuestionQuestionOfCoalesceExpression = new TokenKind(266);
        /// <summary>
        /// The base-list colon and comma take 267 and 268, and the constructor-initializer colon
        /// takes 269. This comma is separate from the list commas at 256 and 262, so each list
        /// context keeps its own comma kind.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_ColonOfBaseList = new TokenKind(267);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CommaOfBaseList = new TokenKind(268);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_ColonOfConstructorInitializer = new TokenKind(269);
        /// <summary>
        /// Clause keywords end the list: else at 270, the while that closes a do statement at 271,
        /// catch at 272 and finally at 273, which is the highest value used. The do statement's
        /// while at 271 is separate from the while-statement kinds 185, 186, 199 and 211.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_ElseOfElseClause = new TokenKind(270);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_WhileOfDoStatement = new TokenKind(271);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_CatchOfCatchClause = new TokenKind(272);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TokenKind _unique_FinallyOfFinallyClause = new TokenKind(273);
    }
}
