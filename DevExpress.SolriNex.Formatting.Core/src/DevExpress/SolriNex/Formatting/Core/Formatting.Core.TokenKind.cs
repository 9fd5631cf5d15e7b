/*
 * Defines a run of TokenKind members naming token categories: closing braces of statement blocks
 * (foreach, using, lock, switch, while, else, do, fixed, checked, unchecked), the open and close
 * parentheses of typeof, nameof, default, sizeof, checked, unchecked, parenthesized and cast
 * expressions, and the semicolons ending return, break, continue and throw statements. Each static
 * property returns a stored value, and its Is property tests the instance's Tag against the same
 * number. Numbers run consecutively from 207 to 236. Callers pick a kind through the static
 * property and test a kind through the Is property, so both must keep using the same number.
 */
namespace DevExpress.SolriNex.Formatting.Core
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using Microsoft.FSharp.Core;

    public partial class TokenKind : IEquatable<TokenKind>, IComparable<TokenKind>, IComparable, IStructuralEquatable, IStructuralComparable
    {
        /// <summary>
        /// Static accessor for the foreach closing-brace kind; the debugger attributes hide it from
        /// variable windows and let the debugger step over it as non-user code.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfForEachStatement
        {
            // The FSharp.Core CompilationMapping attribute marks this getter as union case 207,
            // and IsCloseBraceOfForEachStatement checks that same 207; changing one number without
            // the other would make the pair disagree.
            [CompilationMapping(SourceConstructFlags.UnionCase, 207)]
            get => _unique_CloseBraceOfForEachStatement;
        }

        /// <summary>
        /// True only when Tag equals 207. For example, a value whose Tag is 207 gives true, while
        /// the using-statement kind with Tag 208 gives false.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfForEachStatement
        {
            [DebuggerNonUserCode]
            get => Tag == 207;
        }

        /// <summary>
        /// Case 208 returns whatever is stored in _unique_CloseBraceOfUsingStatement; nothing new
        /// is built here, so each read yields the field's current value.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfUsingStatement
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 208)]
            get => _unique_CloseBraceOfUsingStatement;
        }

        /// <summary>
        /// Reads only Tag, so any two instances with Tag 208 answer the same way regardless of
        /// other state.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfUsingStatement
        {
            [DebuggerNonUserCode]
            get => Tag == 208;
        }

        /// <summary>
        /// Case 209 marks the brace that closes a lock block and sits between the using case at 208
        /// and the switch case at 210.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfLockStatement
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 209)]
            get => _unique_CloseBraceOfLockStatement;
        }

        /// <summary>
        /// Tests Tag against 209, the same number given to the getter of CloseBraceOfLockStatement.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfLockStatement
        {
            [DebuggerNonUserCode]
            get => Tag == 209;
        }

        /// <summary>
        /// Case 210 marks the brace closing a switch body; its Is property below compares against
        /// this exact number.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfSwitchStatement
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 210)]
            get => _unique_CloseBraceOfSwitchStatement;
        }

        /// <summary>
        /// A Tag of 210 gives true; every other Tag, including the neighbours 209 and 211, gives
        /// false.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfSwitchStatement
        {
            [DebuggerNonUserCode]
            get => Tag == 210;
        }

        /// <summary>
        /// Case 211 is the while-statement closing brace, returned from its backing field without
        /// allocation.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfWhileStatement
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 211)]
            get => _unique_CloseBraceOfWhileStatement;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfWhileStatement
        {
            [DebuggerNonUserCode]
            get => Tag == 211;
        }

        /// <summary>
        /// Case 212 covers the brace that ends an else block, kept distinct from the while case at
        /// 211 and the do case at 213.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfElseStatement
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 212)]
            get => _unique_CloseBraceOfElseStatement;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfElseStatement
        {
            [DebuggerNonUserCode]
            get => Tag == 212;
        }

        /// <summary>
        /// Case 213 marks the brace closing a do block; the Is check below compares Tag with 213.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfDoStatement
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 213)]
            get => _unique_CloseBraceOfDoStatement;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfDoStatement
        {
            [DebuggerNonUserCode]
            get => Tag == 213;
        }

        /// <summary>
        /// Case 214 marks the closing brace of a fixed statement, returned from
        /// _unique_CloseBraceOfFixedStatement.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfFixedStatement
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 214)]
            get => _unique_CloseBraceOfFixedStatement;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfFixedStatement
        {
            [DebuggerNonUserCode]
            get => Tag == 214;
        }

        /// <summary>
        /// Case 215 is the closing brace of a checked block. It is a different number from
        /// OpenParenOfCheckedExpression at 225, so a block brace and an expression paren never
        /// compare equal by Tag.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfCheckedStatement
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 215)]
            get => _unique_CloseBraceOfCheckedStatement;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfCheckedStatement
        {
            [DebuggerNonUserCode]
            get => Tag == 215;
        }

        /// <summary>
        /// Case 216 is the last of the closing-brace cases; the numbers that follow switch to
        /// expression parentheses.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfUncheckedStatement
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 216)]
            get => _unique_CloseBraceOfUncheckedStatement;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfUncheckedStatement
        {
            [DebuggerNonUserCode]
            get => Tag == 216;
        }

        /// <summary>
        /// Case 217 opens the run of paired parenthesis kinds. Each expression form gets two
        /// adjacent numbers, open then close, here 217 and 218 for typeof.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenParenOfTypeOfExpression
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 217)]
            get => _unique_OpenParenOfTypeOfExpression;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenParenOfTypeOfExpression
        {
            [DebuggerNonUserCode]
            get => Tag == 217;
        }

        /// <summary>
        /// Case 218 is the matching close paren for typeof, one above its open paren.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseParenOfTypeOfExpression
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 218)]
            get => _unique_CloseParenOfTypeOfExpression;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseParenOfTypeOfExpression
        {
            [DebuggerNonUserCode]
            get => Tag == 218;
        }

        /// <summary>
        /// Cases 219 and 220 hold the nameof parentheses. The open paren takes the lower number,
        /// following the pattern set by typeof.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenParenOfNameOfExpression
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 219)]
            get => _unique_OpenParenOfNameOfExpression;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenParenOfNameOfExpression
        {
            [DebuggerNonUserCode]
            get => Tag == 219;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseParenOfNameOfExpression
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 220)]
            get => _unique_CloseParenOfNameOfExpression;
        }

        /// <summary>
        /// Tests Tag against 220. A nameof open paren (219) gives false here, so open and close
        /// must be checked separately.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseParenOfNameOfExpression
        {
            [DebuggerNonUserCode]
            get => Tag == 220;
        }

        /// <summary>
        /// Cases 221 and 222 hold the parentheses of a default expression.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenParenOfDefaultExpression
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 221)]
            get => _unique_OpenParenOfDefaultExpression;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenParenOfDefaultExpression
        {
            [DebuggerNonUserCode]
            get => Tag == 221;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseParenOfDefaultExpression
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 222)]
            get => _unique_CloseParenOfDefaultExpression;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseParenOfDefaultExpression
        {
            [DebuggerNonUserCode]
            get => Tag == 222;
        }

        /// <summary>
        /// Cases 223 and 224 hold the parentheses of sizeof.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenParenOfSizeOfExpression
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 223)]
            get => _unique_OpenParenOfSizeOfExpression;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenParenOfSizeOfExpression
        {
            [DebuggerNonUserCode]
            get => Tag == 223;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseParenOfSizeOfExpression
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 224)]
            get => _unique_CloseParenOfSizeOfExpression;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseParenOfSizeOfExpression
        {
            [DebuggerNonUserCode]
            get => Tag == 224;
        }

        /// <summary>
        /// Cases 225 and 226 hold the parentheses of a checked expression, separate from the
        /// checked-block brace at 215.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenParenOfCheckedExpression
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 225)]
            get => _unique_OpenParenOfCheckedExpression;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenParenOfCheckedExpression
        {
            [DebuggerNonUserCode]
            get => Tag == 225;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseParenOfCheckedExpression
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 226)]
            get => _unique_CloseParenOfCheckedExpression;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseParenOfCheckedExpression
        {
            [DebuggerNonUserCode]
            get => Tag == 226;
        }

        /// <summary>
        /// Cases 227 and 228 hold the parentheses of unchecked expressions, separate from the
        /// unchecked-block brace at 216.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenParenOfUncheckedExpression
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 227)]
            get => _unique_OpenParenOfUncheckedExpression;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenParenOfUncheckedExpression
        {
            [DebuggerNonUserCode]
            get => Tag == 227;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseParenOfUncheckedExpression
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 228)]
            get => _unique_CloseParenOfUncheckedExpression;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseParenOfUncheckedExpression
        {
            [DebuggerNonUserCode]
            get => Tag == 228;
        }

        /// <summary>
        /// Cases 229 and 230 mark plain grouping parentheses, so they can be told apart from the
        /// cast parentheses that follow.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenParenOfParenthesizedExpression
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 229)]
            get => _unique_OpenParenOfParenthesizedExpression;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenParenOfParenthesizedExpression
        {
            [DebuggerNonUserCode]
            get => Tag == 229;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseParenOfParenthesizedExpression
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 230)]
            get => _unique_CloseParenOfParenthesizedExpression;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseParenOfParenthesizedExpression
        {
            [DebuggerNonUserCode]
            get => Tag == 230;
        }

        /// <summary>
        /// Cases 231 and 232 mark the parentheses around a cast's target type; they are distinct
        /// from the grouping parens at 229 and 230.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenParenOfCastExpression
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 231)]
            get => _unique_OpenParenOfCastExpression;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenParenOfCastExpression
        {
            [DebuggerNonUserCode]
            get => Tag == 231;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseParenOfCastExpression
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 232)]
            get => _unique_CloseParenOfCastExpression;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseParenOfCastExpression
        {
            [DebuggerNonUserCode]
            get => Tag == 232;
        }

        /// <summary>
        /// Case 233 starts the statement-terminator group, in which each semicolon is tied to the
        /// statement it ends.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind SemicolonOfReturnStatement
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 233)]
            get => _unique_SemicolonOfReturnStatement;
        }

        /// <summary>
        /// A semicolon that ends a break statement carries Tag 234 and so gives false here; only
        /// Tag 233 gives true.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSemicolonOfReturnStatement
        {
            [DebuggerNonUserCode]
            get => Tag == 233;
        }

        /// <summary>
        /// Case 234 marks the semicolon that ends a break statement.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind SemicolonOfBreakStatement
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 234)]
            get => _unique_SemicolonOfBreakStatement;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSemicolonOfBreakStatement
        {
            [DebuggerNonUserCode]
            get => Tag == 234;
        }

        /// <summary>
        /// Case 235 marks the semicolon that ends a continue statement, returned from its backing
        /// field.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind SemicolonOfContinueStatement
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 235)]
            get => _unique_SemicolonOfContinueStatement;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSemicolonOfContinueStatement
        {
            [DebuggerNonUserCode]
            get => Tag == 235;
        }

        /// <summary>
        /// Case 236 marks the semicolon that ends a throw statement; at 236 it carries the highest
        /// number in this run, which starts at 207.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind SemicolonOfThrowStatement
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 236)]
            get => _unique_SemicolonOfThrowStatement;
        }
    }
}
