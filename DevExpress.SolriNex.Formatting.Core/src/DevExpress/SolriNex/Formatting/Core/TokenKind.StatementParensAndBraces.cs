/*
 * Within the partial TokenKind class, these members give named TokenKind values for the
 * parentheses, braces and switch-label colons of C# statements, each paired with a Boolean test.
 * Each static property returns a stored _unique_ field, and each Is property compares the
 * instance's Tag with one integer in the run 177 to 206. The number in a static getter's
 * CompilationMapping attribute matches the number its paired Is property tests. None of these
 * members keeps or changes state, and all of them are hidden from debugger variable windows and
 * marked as non-user code.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;

namespace DevExpress.SolriNex.Formatting.Core
{
    public partial class TokenKind : IEquatable<TokenKind>, IStructuralEquatable, IComparable<TokenKind>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Hidden from debugger variable windows, so inspecting a TokenKind does not show one row
        /// per Is flag. The value tested here, 177, is one below the 178 used by the close-paren
        /// test that follows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsOpenParenOfForEachStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // True only when Tag is exactly 177. Any other tag gives false, including 178,
                // which belongs to the matching close paren.
                return Tag == 177;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static TokenKind CloseParenOfForEachStatement
        {
            // The attribute number 178 is the same value IsCloseParenOfForEachStatement compares
            // Tag against. Changing one of them without the other breaks that pairing.
            [CompilationMapping(SourceConstructFlags.Field, 178)]
            get
            {
                // Returns the stored field rather than building a value, so repeated reads give
                // the same reference while the field is unchanged.
                return _unique_CloseParenOfForEachStatement;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseParenOfForEachStatement
        {
            // With Just My Code enabled, the debugger steps over this getter instead of stopping
            // inside it.
            [DebuggerNonUserCode]
            get
            {
                // A value whose Tag is 178 answers true here and false for
                // IsOpenParenOfForEachStatement, which tests 177.
                return Tag == 178;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenParenOfUsingStatement
        {
            // The using statement's parentheses take 179 and 180, directly after the foreach pair
            // at 177 and 178.
            [CompilationMapping(SourceConstructFlags.Field, 179)]
            get
            {
                return _unique_OpenParenOfUsingStatement;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenParenOfUsingStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // Exact comparison with 179. The close paren of the same statement (180) does not
                // satisfy it.
                return Tag == 179;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseParenOfUsingStatement
        {
            [CompilationMapping(SourceConstructFlags.Field, 180)]
            get
            {
                // Returns the stored field whose kind the attribute numbers 180.
                return _unique_CloseParenOfUsingStatement;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsCloseParenOfUsingStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // True only for tag 180, the last of the using pair.
                return Tag == 180;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenParenOfLockStatement
        {
            // The lock statement's parentheses are numbered 181 and 182.
            [CompilationMapping(SourceConstructFlags.Field, 181)]
            get
            {
                return _unique_OpenParenOfLockStatement;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsOpenParenOfLockStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // For example, a value with Tag 182 gives false here because 182 is not 181, and
                // gives true for IsCloseParenOfLockStatement below.
                return Tag == 181;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseParenOfLockStatement
        {
            [CompilationMapping(SourceConstructFlags.Field, 182)]
            get
            {
                // Returns the stored field without building a new value.
                return _unique_CloseParenOfLockStatement;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseParenOfLockStatement
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 182;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenParenOfFixedStatement
        {
            // The fixed statement's parentheses take 183 and 184.
            [CompilationMapping(SourceConstructFlags.Field, 183)]
            get
            {
                return _unique_OpenParenOfFixedStatement;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenParenOfFixedStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // Matches tag 183 only.
                return Tag == 183;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static TokenKind CloseParenOfFixedStatement
        {
            [CompilationMapping(SourceConstructFlags.Field, 184)]
            get
            {
                return _unique_CloseParenOfFixedStatement;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsCloseParenOfFixedStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // Matches tag 184 only. An open brace of a fixed statement uses 202, so this test
                // is false for it.
                return Tag == 184;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static TokenKind OpenParenOfWhileStatement
        {
            // The while statement's parentheses take 185 and 186.
            [CompilationMapping(SourceConstructFlags.Field, 185)]
            get
            {
                return _unique_OpenParenOfWhileStatement;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsOpenParenOfWhileStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // A single equality check against 185. No range or grouping is applied, so other
                // while-related kinds do not match.
                return Tag == 185;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static TokenKind CloseParenOfWhileStatement
        {
            [CompilationMapping(SourceConstructFlags.Field, 186)]
            get
            {
                return _unique_CloseParenOfWhileStatement;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseParenOfWhileStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // True only for 186.
                return Tag == 186;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static TokenKind OpenParenOfCatchDeclaration
        {
            // The catch declaration's parentheses are numbered 187 and 188. Their names use
            // Declaration rather than Statement, and a caller must use these names as they stand.
            [CompilationMapping(SourceConstructFlags.Field, 187)]
            get
            {
                return _unique_OpenParenOfCatchDeclaration;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenParenOfCatchDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                // Tests 187 only. A value with any other tag, such as 188, gives false.
                return Tag == 187;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static TokenKind CloseParenOfCatchDeclaration
        {
            [CompilationMapping(SourceConstructFlags.Field, 188)]
            get
            {
                return _unique_CloseParenOfCatchDeclaration;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsCloseParenOfCatchDeclaration
        {
            [DebuggerNonUserCode]
            get
            {
                // Tests 188 only.
                return Tag == 188;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static TokenKind OpenParenOfSwitchStatement
        {
            // The switch open paren uses 189, but its close paren uses 192, because 190 and 191
            // are taken by the case and default label colons.
            [CompilationMapping(SourceConstructFlags.Field, 189)]
            get
            {
                return _unique_OpenParenOfSwitchStatement;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsOpenParenOfSwitchStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // A Tag of 190 or 191 gives false here even though those kinds also belong to a
                // switch, because only 189 matches.
                return Tag == 189;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind ColonOfCaseSwitchLabel
        {
            // The colon after a case label takes 190, which falls between the switch's open and
            // close paren numbers.
            [CompilationMapping(SourceConstructFlags.Field, 190)]
            get
            {
                return _unique_ColonOfCaseSwitchLabel;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsColonOfCaseSwitchLabel
        {
            [DebuggerNonUserCode]
            get
            {
                // Matches 190 only. A default label's colon (191) does not satisfy it.
                return Tag == 190;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind ColonOfDefaultSwitchLabel
        {
            // The default label's colon has its own number, 191. Code that wants either label
            // colon has to test both IsColonOfCaseSwitchLabel and IsColonOfDefaultSwitchLabel.
            [CompilationMapping(SourceConstructFlags.Field, 191)]
            get
            {
                return _unique_ColonOfDefaultSwitchLabel;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsColonOfDefaultSwitchLabel
        {
            [DebuggerNonUserCode]
            get
            {
                // True only for tag 191.
                return Tag == 191;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static TokenKind CloseParenOfSwitchStatement
        {
            // Numbered 192, three above the switch open paren at 189, because the two colon kinds
            // sit between them.
            [CompilationMapping(SourceConstructFlags.Field, 192)]
            get
            {
                return _unique_CloseParenOfSwitchStatement;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseParenOfSwitchStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // Matches 192 only.
                return Tag == 192;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenBraceOfIfStatement
        {
            // Open-brace kinds run from 193 to 204 in this order: if, for, foreach, using, lock,
            // switch, while, else, do, fixed, checked, unchecked. A statement's brace numbers are
            // not next to its paren numbers, for example foreach has an open paren of 177 and an
            // open brace of 195.
            [CompilationMapping(SourceConstructFlags.Field, 193)]
            get
            {
                return _unique_OpenBraceOfIfStatement;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsOpenBraceOfIfStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // True only for 193. The if statement's closing brace has a different tag, 205, so
                // it gives false here.
                return Tag == 193;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenBraceOfForStatement
        {
            [CompilationMapping(SourceConstructFlags.Field, 194)]
            get
            {
                // The for statement's open brace is 194, second in the open-brace run.
                return _unique_OpenBraceOfForStatement;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenBraceOfForStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // Matches 194 only.
                return Tag == 194;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static TokenKind OpenBraceOfForEachStatement
        {
            [CompilationMapping(SourceConstructFlags.Field, 195)]
            get
            {
                // Numbered 195, third in the open-brace run.
                return _unique_OpenBraceOfForEachStatement;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenBraceOfForEachStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // Distinct from IsOpenParenOfForEachStatement, which tests 177. A foreach paren
                // and a foreach brace never satisfy the same test.
                return Tag == 195;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static TokenKind OpenBraceOfUsingStatement
        {
            [CompilationMapping(SourceConstructFlags.Field, 196)]
            get
            {
                // The using statement's open brace is 196, while its parentheses are 179 and 180.
                return _unique_OpenBraceOfUsingStatement;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenBraceOfUsingStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // Matches 196 only.
                return Tag == 196;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenBraceOfLockStatement
        {
            [CompilationMapping(SourceConstructFlags.Field, 197)]
            get
            {
                // The lock statement's open brace is 197, while its parentheses are 181 and 182.
                return _unique_OpenBraceOfLockStatement;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenBraceOfLockStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // Matches 197 only.
                return Tag == 197;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenBraceOfSwitchStatement
        {
            [CompilationMapping(SourceConstructFlags.Field, 198)]
            get
            {
                // The switch statement's open brace is 198. That is separate from its parentheses
                // (189 and 192) and from its label colons (190 and 191).
                return _unique_OpenBraceOfSwitchStatement;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenBraceOfSwitchStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // Matches 198 only.
                return Tag == 198;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static TokenKind OpenBraceOfWhileStatement
        {
            [CompilationMapping(SourceConstructFlags.Field, 199)]
            get
            {
                // The while statement's open brace is 199.
                return _unique_OpenBraceOfWhileStatement;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenBraceOfWhileStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // Matches 199 only.
                return Tag == 199;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenBraceOfElseStatement
        {
            [CompilationMapping(SourceConstructFlags.Field, 200)]
            get
            {
                // The else statement's open brace takes 200. The paren range 177 to 192 has no
                // else kind.
                return _unique_OpenBraceOfElseStatement;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsOpenBraceOfElseStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // Matches 200 only.
                return Tag == 200;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static TokenKind OpenBraceOfDoStatement
        {
            [CompilationMapping(SourceConstructFlags.Field, 201)]
            get
            {
                // The do statement's open brace is 201. The paren range also has no do kind, while
                // the while kinds at 185, 186 and 199 have their own names.
                return _unique_OpenBraceOfDoStatement;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenBraceOfDoStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // Matches 201 only.
                return Tag == 201;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static TokenKind OpenBraceOfFixedStatement
        {
            [CompilationMapping(SourceConstructFlags.Field, 202)]
            get
            {
                // The fixed statement's open brace is 202, nineteen above its open paren at 183.
                return _unique_OpenBraceOfFixedStatement;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsOpenBraceOfFixedStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // Matches 202 only.
                return Tag == 202;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static TokenKind OpenBraceOfCheckedStatement
        {
            [CompilationMapping(SourceConstructFlags.Field, 203)]
            get
            {
                // The checked statement's open brace is 203. It has no paren kind in this run.
                return _unique_OpenBraceOfCheckedStatement;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenBraceOfCheckedStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // Matches 203 only. The unchecked open brace (204) does not satisfy it.
                return Tag == 203;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static TokenKind OpenBraceOfUncheckedStatement
        {
            [CompilationMapping(SourceConstructFlags.Field, 204)]
            get
            {
                // Numbered 204, the last open-brace number before the close-brace kinds begin.
                return _unique_OpenBraceOfUncheckedStatement;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenBraceOfUncheckedStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // Matches 204 only.
                return Tag == 204;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static TokenKind CloseBraceOfIfStatement
        {
            // Close-brace kinds start at 205, directly after unchecked. An if statement's braces
            // are therefore 193 and 205, twelve apart.
            [CompilationMapping(SourceConstructFlags.Field, 205)]
            get
            {
                return _unique_CloseBraceOfIfStatement;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsCloseBraceOfIfStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // True only for 205. Open braces (193 to 204) and the other close brace (206) give
                // false.
                return Tag == 205;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfForStatement
        {
            [CompilationMapping(SourceConstructFlags.Field, 206)]
            get
            {
                // The for statement's close brace is 206, the highest number tested in this part
                // of the class. Its open brace is 194, also twelve below.
                return _unique_CloseBraceOfForStatement;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfForStatement
        {
            [DebuggerNonUserCode]
            get
            {
                // Matches 206 only.
                return Tag == 206;
            }
        }
    }
}
