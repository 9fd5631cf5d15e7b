/*
 * Provides part of the TokenKind union, covering the cases numbered 116 to 144. Each case has a
 * static property that returns a shared instance kept in a _unique_ field. Each case also has an
 * Is property, listed here for the cases up to 143, which tests an instance's Tag against the
 * matching Tags constant. The two are meant to be used as a pair: callers get a case from the
 * static property when they build a token, and later identify it with the Is property. Because the
 * Is property compares tags, it works whether or not the instance is the shared one. The cases
 * cover comparison, unary, increment and decrement, and assignment operators, with separate cases
 * for the same operator text when it appears in a different syntactic role.
 */
namespace DevExpress.SolriNex.Formatting.Core {
    using System;
    using System.Collections;
    using System.Diagnostics;
    using Microsoft.FSharp.Core;
    public partial class TokenKind : IEquatable<TokenKind>, IComparable<TokenKind>, IComparable, IStructuralEquatable, IStructuralComparable {
        /// <summary>
        /// Tag test for the greater-than comparison case. DebuggerBrowsable(Never) hides this
        /// property from debugger variable windows, and DebuggerNonUserCode lets the debugger step
        /// over it, so a TokenKind being inspected does not list dozens of Is flags.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsGreaterThanOfBinaryExpression {
            [DebuggerNonUserCode]
            get {
                // Compares tags rather than references, so the result depends only on whether Tag
                // equals Tags.GreaterThanOfBinaryExpression, not on where the instance came from.
                return this.Tag == Tags.GreaterThanOfBinaryExpression;
            }
        }
        /// <summary>
        /// The FSharp.Core CompilationMapping attribute marks this property as union case number
        /// 116. F# reflection reads that number, so it must stay consistent with the case's
        /// position and with its Tags constant.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 116)]
        public static TokenKind LessThanOfBinaryExpression {
            get {
                // Returns the instance stored in the _unique_ field instead of allocating a new
                // one, so every read gives the same reference for as long as the field is
                // unchanged.
                return _unique_LessThanOfBinaryExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsLessThanOfBinaryExpression {
            [DebuggerNonUserCode]
            get {
                // True only for an instance tagged Tags.LessThanOfBinaryExpression. A greater-than
                // instance fails this test and passes IsGreaterThanOfBinaryExpression instead,
                // provided the two constants differ.
                return this.Tag == Tags.LessThanOfBinaryExpression;
            }
        }
        /// <summary>
        /// Case 117. In this part the case numbers go up by one for each static property, from 116
        /// to 144 with no gaps.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 117)]
        public static TokenKind GreaterThanOrEqualOfBinaryExpression {
            get {
                // Only reads the field, so repeated calls are cheap and have no side effects.
                return _unique_GreaterThanOrEqualOfBinaryExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsGreaterThanOrEqualOfBinaryExpression {
            [DebuggerNonUserCode]
            get {
                // Checks a different Tags constant from IsGreaterThanOfBinaryExpression, so the
                // or-equal form and the strict form are told apart by tag alone.
                return this.Tag == Tags.GreaterThanOrEqualOfBinaryExpression;
            }
        }
        /// <summary>
        /// Case 118, the last of the four ordering comparisons, which occupy 115 to 118 if the
        /// greater-than case takes the slot just before 116.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 118)]
        public static TokenKind LessThanOrEqualOfBinaryExpression {
            get {
                // Returns the shared instance for the less-than-or-equal case.
                return _unique_LessThanOrEqualOfBinaryExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsLessThanOrEqualOfBinaryExpression {
            [DebuggerNonUserCode]
            get {
                // A single equality test on Tag. With a distinct constant for each case, at most
                // one Is property in this group is true for any one instance.
                return this.Tag == Tags.LessThanOrEqualOfBinaryExpression;
            }
        }
        /// <summary>
        /// Case 119, equality inside a binary expression. It is a separate case from
        /// EqualsOfAssignmentExpression (129) and EqualsOfAssignmentStmt (140), so a check for one
        /// of them does not match the others.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 119)]
        public static TokenKind EqualsOfBinaryExpression {
            get {
                // Returns the shared instance for the equality comparison case.
                return _unique_EqualsOfBinaryExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsEqualsOfBinaryExpression {
            [DebuggerNonUserCode]
            get {
                // Does not match an instance tagged as either of the two assignment Equals cases,
                // even though all three names share the Equals part.
                return this.Tag == Tags.EqualsOfBinaryExpression;
            }
        }
        /// <summary>
        /// Case 120, inequality, which closes the comparison group before the unary operators
        /// begin.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 120)]
        public static TokenKind NotEqualsOfBinaryExpression {
            get {
                // Returns the shared instance for the not-equals case.
                return _unique_NotEqualsOfBinaryExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsNotEqualsOfBinaryExpression {
            [DebuggerNonUserCode]
            get {
                // Tests Tag against Tags.NotEqualsOfBinaryExpression and nothing else.
                return this.Tag == Tags.NotEqualsOfBinaryExpression;
            }
        }
        /// <summary>
        /// Case 121 begins the unary group: 121 and 122 are the sign operators, 123 is the logical
        /// not, and 124 is the bitwise not.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 121)]
        public static TokenKind PlusOfUnaryExpression {
            get {
                // Returns the unary plus instance. This is a different case from any plus used in
                // the assignment cases that follow.
                return _unique_PlusOfUnaryExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsPlusOfUnaryExpression {
            [DebuggerNonUserCode]
            get {
                // A token whose kind is PlusEqualsOfAssignmentExpression fails this test, because
                // each plus-related case has its own tag.
                return this.Tag == Tags.PlusOfUnaryExpression;
            }
        }
        /// <summary>
        /// Case 122, the unary minus.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 122)]
        public static TokenKind MinusOfUnaryExpression {
            get {
                // Returns the shared unary minus instance.
                return _unique_MinusOfUnaryExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsMinusOfUnaryExpression {
            [DebuggerNonUserCode]
            get {
                // True only for Tags.MinusOfUnaryExpression. The pre-decrement and post-decrement
                // cases use other constants.
                return this.Tag == Tags.MinusOfUnaryExpression;
            }
        }
        /// <summary>
        /// Case 123, the logical not used in a logical-not expression.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 123)]
        public static TokenKind ExclamationOfLogicalNotExpression {
            get {
                // Returns the shared instance for the logical-not case.
                return _unique_ExclamationOfLogicalNotExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsExclamationOfLogicalNotExpression {
            [DebuggerNonUserCode]
            get {
                // Compares against Tags.ExclamationOfLogicalNotExpression. The not-equals
                // comparison has its own tag, so it never satisfies this test.
                return this.Tag == Tags.ExclamationOfLogicalNotExpression;
            }
        }
        /// <summary>
        /// Case 124, the bitwise not.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 124)]
        public static TokenKind TildeOfBitwiseNotExpression {
            get {
                // Returns the shared instance for the bitwise-not case.
                return _unique_TildeOfBitwiseNotExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsTildeOfBitwiseNotExpression {
            [DebuggerNonUserCode]
            get {
                // Checks only Tags.TildeOfBitwiseNotExpression.
                return this.Tag == Tags.TildeOfBitwiseNotExpression;
            }
        }
        /// <summary>
        /// Prefix and postfix forms are separate cases: 125 and 126 are the pre-increment and
        /// pre-decrement, and 127 and 128 are the post forms. This lets callers tell where the
        /// operator sits from the kind alone.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 125)]
        public static TokenKind PlusPlusOfPreIncrementExpression {
            get {
                // Returns the shared pre-increment instance.
                return _unique_PlusPlusOfPreIncrementExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsPlusPlusOfPreIncrementExpression {
            [DebuggerNonUserCode]
            get {
                // A post-increment token fails this test because its Tag is
                // Tags.PlusPlusOfPostIncrementExpression.
                return this.Tag == Tags.PlusPlusOfPreIncrementExpression;
            }
        }
        /// <summary>
        /// Case 126, the pre-decrement.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 126)]
        public static TokenKind MinusMinusOfPreDecrementExpression {
            get {
                // Returns the shared pre-decrement instance.
                return _unique_MinusMinusOfPreDecrementExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsMinusMinusOfPreDecrementExpression {
            [DebuggerNonUserCode]
            get {
                // True only for the prefix decrement tag.
                return this.Tag == Tags.MinusMinusOfPreDecrementExpression;
            }
        }
        /// <summary>
        /// Case 127, the post-increment, two slots after its prefix counterpart at 125.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 127)]
        public static TokenKind PlusPlusOfPostIncrementExpression {
            get {
                // Returns the shared post-increment instance.
                return _unique_PlusPlusOfPostIncrementExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsPlusPlusOfPostIncrementExpression {
            [DebuggerNonUserCode]
            get {
                // Tests the postfix increment tag, which is kept apart from the prefix tag checked
                // by IsPlusPlusOfPreIncrementExpression.
                return this.Tag == Tags.PlusPlusOfPostIncrementExpression;
            }
        }
        /// <summary>
        /// Case 128, the post-decrement, which ends the increment and decrement group.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 128)]
        public static TokenKind MinusMinusOfPostDecrementExpression {
            get {
                // Returns the shared post-decrement instance.
                return _unique_MinusMinusOfPostDecrementExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsMinusMinusOfPostDecrementExpression {
            [DebuggerNonUserCode]
            get {
                // True only for Tags.MinusMinusOfPostDecrementExpression.
                return this.Tag == Tags.MinusMinusOfPostDecrementExpression;
            }
        }
        /// <summary>
        /// Cases 129 through 139 are the eleven assignment-expression operators: plain assignment
        /// followed by ten compound forms.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 129)]
        public static TokenKind EqualsOfAssignmentExpression {
            get {
                // Returns the shared instance for plain assignment inside an expression.
                return _unique_EqualsOfAssignmentExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsEqualsOfAssignmentExpression {
            [DebuggerNonUserCode]
            get {
                // Does not match EqualsOfAssignmentStmt. A caller that needs to accept both must
                // test both properties.
                return this.Tag == Tags.EqualsOfAssignmentExpression;
            }
        }
        /// <summary>
        /// Case 130, the first compound assignment in the expression group.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 130)]
        public static TokenKind PlusEqualsOfAssignmentExpression {
            get {
                return _unique_PlusEqualsOfAssignmentExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsPlusEqualsOfAssignmentExpression {
            [DebuggerNonUserCode]
            get {
                // Each compound case from 130 to 139 has its own Tags constant, so this test
                // singles out only the plus form.
                return this.Tag == Tags.PlusEqualsOfAssignmentExpression;
            }
        }
        /// <summary>
        /// Case 131.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 131)]
        public static TokenKind MinusEqualsOfAssignmentExpression {
            get {
                return _unique_MinusEqualsOfAssignmentExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsMinusEqualsOfAssignmentExpression {
            [DebuggerNonUserCode]
            get {
                // True only for the minus compound assignment in expression form.
                return this.Tag == Tags.MinusEqualsOfAssignmentExpression;
            }
        }
        /// <summary>
        /// Case 132.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 132)]
        public static TokenKind AsteriskEqualsOfAssignmentExpression {
            get {
                return _unique_AsteriskEqualsOfAssignmentExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsAsteriskEqualsOfAssignmentExpression {
            [DebuggerNonUserCode]
            get {
                // Checks the asterisk compound form.
                return this.Tag == Tags.AsteriskEqualsOfAssignmentExpression;
            }
        }
        /// <summary>
        /// Case 133.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 133)]
        public static TokenKind SlashEqualsOfAssignmentExpression {
            get {
                return _unique_SlashEqualsOfAssignmentExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsSlashEqualsOfAssignmentExpression {
            [DebuggerNonUserCode]
            get {
                // Tests the slash compound form in expression position. The statement form at 144
                // uses a different tag.
                return this.Tag == Tags.SlashEqualsOfAssignmentExpression;
            }
        }
        /// <summary>
        /// Case 134.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 134)]
        public static TokenKind PercentEqualsOfAssignmentExpression {
            get {
                return _unique_PercentEqualsOfAssignmentExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsPercentEqualsOfAssignmentExpression {
            [DebuggerNonUserCode]
            get {
                // True only for the percent compound form.
                return this.Tag == Tags.PercentEqualsOfAssignmentExpression;
            }
        }
        /// <summary>
        /// Case 135, the left-shift compound assignment.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 135)]
        public static TokenKind LessThanLessThanEqualsOfAssignmentExpression {
            get {
                return _unique_LessThanLessThanEqualsOfAssignmentExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsLessThanLessThanEqualsOfAssignmentExpression {
            [DebuggerNonUserCode]
            get {
                // Tests Tags.LessThanLessThanEqualsOfAssignmentExpression, which is distinct from
                // the less-than and less-than-or-equal comparison tags.
                return this.Tag == Tags.LessThanLessThanEqualsOfAssignmentExpression;
            }
        }
        /// <summary>
        /// Case 136, the right-shift compound assignment.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 136)]
        public static TokenKind GreaterThanGreaterThanEqualsOfAssignmentExpression {
            get {
                return _unique_GreaterThanGreaterThanEqualsOfAssignmentExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsGreaterThanGreaterThanEqualsOfAssignmentExpression {
            [DebuggerNonUserCode]
            get {
                // A greater-than-or-equal comparison token fails this test even though the names
                // overlap.
                return this.Tag == Tags.GreaterThanGreaterThanEqualsOfAssignmentExpression;
            }
        }
        /// <summary>
        /// Case 137.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 137)]
        public static TokenKind AmpersandEqualsOfAssignmentExpression {
            get {
                return _unique_AmpersandEqualsOfAssignmentExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsAmpersandEqualsOfAssignmentExpression {
            [DebuggerNonUserCode]
            get {
                // Checks the ampersand compound form.
                return this.Tag == Tags.AmpersandEqualsOfAssignmentExpression;
            }
        }
        /// <summary>
        /// Case 138.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 138)]
        public static TokenKind BarEqualsOfAssignmentExpression {
            get {
                return _unique_BarEqualsOfAssignmentExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsBarEqualsOfAssignmentExpression {
            [DebuggerNonUserCode]
            get {
                // True only for the bar compound form.
                return this.Tag == Tags.BarEqualsOfAssignmentExpression;
            }
        }
        /// <summary>
        /// Case 139, the last of the eleven assignment-expression cases.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 139)]
        public static TokenKind CaretEqualsOfAssignmentExpression {
            get {
                return _unique_CaretEqualsOfAssignmentExpression;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsCaretEqualsOfAssignmentExpression {
            [DebuggerNonUserCode]
            get {
                // Tests the caret compound form.
                return this.Tag == Tags.CaretEqualsOfAssignmentExpression;
            }
        }
        /// <summary>
        /// From 140 onward the assignment operators repeat for the statement form. In this part
        /// they run to 144 with SlashEqualsOfAssignmentStmt.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 140)]
        public static TokenKind EqualsOfAssignmentStmt {
            get {
                return _unique_EqualsOfAssignmentStmt;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsEqualsOfAssignmentStmt {
            [DebuggerNonUserCode]
            get {
                // True only for plain assignment as a statement. IsEqualsOfAssignmentExpression
                // and IsEqualsOfBinaryExpression do not see this tag.
                return this.Tag == Tags.EqualsOfAssignmentStmt;
            }
        }
        /// <summary>
        /// Case 141.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 141)]
        public static TokenKind PlusEqualsOfAssignmentStmt {
            get {
                return _unique_PlusEqualsOfAssignmentStmt;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsPlusEqualsOfAssignmentStmt {
            [DebuggerNonUserCode]
            get {
                // Checks the statement-form plus compound tag.
                return this.Tag == Tags.PlusEqualsOfAssignmentStmt;
            }
        }
        /// <summary>
        /// Case 142.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 142)]
        public static TokenKind MinusEqualsOfAssignmentStmt {
            get {
                return _unique_MinusEqualsOfAssignmentStmt;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsMinusEqualsOfAssignmentStmt {
            [DebuggerNonUserCode]
            get {
                // True only for the statement-form minus compound assignment.
                return this.Tag == Tags.MinusEqualsOfAssignmentStmt;
            }
        }
        /// <summary>
        /// Case 143.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 143)]
        public static TokenKind AsteriskEqualsOfAssignmentStmt {
            get {
                return _unique_AsteriskEqualsOfAssignmentStmt;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsAsteriskEqualsOfAssignmentStmt {
            [DebuggerNonUserCode]
            get {
                // Tests the statement-form asterisk compound tag.
                return this.Tag == Tags.AsteriskEqualsOfAssignmentStmt;
            }
        }
        /// <summary>
        /// Case 144, the highest case number given in this part.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 144)]
        public static TokenKind SlashEqualsOfAssignmentStmt {
            get {
                // Returns the shared instance for the statement-form slash compound assignment, in
                // the same way as every other case getter here.
                return _unique_SlashEqualsOfAssignmentStmt;
            }
        }
    }
}
