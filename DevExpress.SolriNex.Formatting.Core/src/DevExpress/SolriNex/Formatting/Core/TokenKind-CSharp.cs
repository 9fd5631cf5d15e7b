/*
 * Exposes one run of cases of the TokenKind union, numbered 236 through 265. These cases label a
 * semicolon, colon, angle bracket, comma, square bracket or where keyword by the syntax it belongs
 * to, so the same character can carry several tags. Static getters hand out a stored instance for
 * a case, and each carries an F# CompilationMapping attribute that ties it to its case number.
 * Instance Is properties test any existing value by comparing its Tag with that same number, so
 * each getter and its check must agree. The only state involved is the static fields read by the
 * getters and the Tag each value reports; no call order is required.
 */
namespace DevExpress.SolriNex.Formatting.Core {
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.FSharp.Core;

    public partial class TokenKind {
        #region Instance, properties, new generated objects

        #region IsSemicolonOfThrowStatement property

        /// <summary>
        /// True only when this value's Tag is 236. The test reads Tag alone and ignores object
        /// identity, so any value holding case 236 passes whichever instance it is.
        /// DebuggerBrowsable Never hides the property from debugger variable windows, and
        /// DebuggerNonUserCode makes the debugger step over it; every property below carries the
        /// same pair of attributes.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsSemicolonOfThrowStatement { [DebuggerNonUserCode] get { return Tag == 236; } }

        #endregion IsSemicolonOfThrowStatement property

        #region SemicolonOfYieldReturnStatement property (unique instance member)

        /// <summary>
        /// Returns the value stored in the static field for case 237 and builds no new object, so
        /// repeated reads give whatever that field holds. The CompilationMapping attribute marks
        /// this getter as the accessor for union case 237. That number must match the one
        /// IsSemicolonOfYieldReturnStatement compares with; if one changes without the other, the
        /// value from this getter fails its own check.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind SemicolonOfYieldReturnStatement { [CompilationMapping(SourceConstructFlags.UnionCase, 237)] get { return _unique_SemicolonOfYieldReturnStatement; } }

        #endregion SemicolonOfYieldReturnStatement property (unique instance member)

        #region IsSemicolonOfYieldReturnStatement property

        /// <summary>
        /// Worked case: SemicolonOfYieldReturnStatement.IsSemicolonOfYieldReturnStatement compares
        /// Tag 237 with 237 and returns true. The same value tested with
        /// IsSemicolonOfYieldBreakStatement compares 237 with 238 and returns false.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsSemicolonOfYieldReturnStatement { [DebuggerNonUserCode] get { return Tag == 237; } }

        #endregion IsSemicolonOfYieldReturnStatement property

        #region SemicolonOfYieldBreakStatement property (unique instance member)

        /// <summary>
        /// Case 238 is kept apart from the yield-return semicolon at 237. Code that must handle the
        /// semicolon ending either kind of yield statement has to test both tags.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind SemicolonOfYieldBreakStatement { [CompilationMapping(SourceConstructFlags.UnionCase, 238)] get { return _unique_SemicolonOfYieldBreakStatement; } }

        #endregion SemicolonOfYieldBreakStatement property (unique instance member)

        #region IsSemicolonOfYieldBreakStatement property

        /// <summary>
        /// True only for Tag 238. No other case in this run shares the number, so the check has no
        /// false positives within the union's tags here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsSemicolonOfYieldBreakStatement { [DebuggerNonUserCode] get { return Tag == 238; } }

        #endregion IsSemicolonOfYieldBreakStatement property

        #region SemicolonOfLocalDeclarationStatement property (unique instance member)

        /// <summary>
        /// Stored instance for case 239, marked by CompilationMapping with the same number that
        /// IsSemicolonOfLocalDeclarationStatement checks.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind SemicolonOfLocalDeclarationStatement { [CompilationMapping(SourceConstructFlags.UnionCase, 239)] get { return _unique_SemicolonOfLocalDeclarationStatement; } }

        #endregion SemicolonOfLocalDeclarationStatement property (unique instance member)

        #region IsSemicolonOfLocalDeclarationStatement property

        /// <summary>
        /// Compares Tag with 239. A semicolon tagged as an expression statement (240) or a field
        /// declaration (241) returns false here, even though it is the same character.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsSemicolonOfLocalDeclarationStatement { [DebuggerNonUserCode] get { return Tag == 239; } }

        #endregion IsSemicolonOfLocalDeclarationStatement property

        #region SemicolonOfExpressionStatement property (unique instance member)

        /// <summary>
        /// Stored instance for case 240. Statement-ending semicolons in this run take four separate
        /// numbers: 236, 237, 238 and 240, plus 239 for local declarations. A caller that treats
        /// every statement terminator alike must check all five.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind SemicolonOfExpressionStatement { [CompilationMapping(SourceConstructFlags.UnionCase, 240)] get { return _unique_SemicolonOfExpressionStatement; } }

        #endregion SemicolonOfExpressionStatement property (unique instance member)

        #region IsSemicolonOfExpressionStatement property

        /// <summary>
        /// Worked case: a value with Tag 240 yields true here and false from
        /// IsSemicolonOfFieldDeclaration, because 240 is not equal to 241.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsSemicolonOfExpressionStatement { [DebuggerNonUserCode] get { return Tag == 240; } }

        #endregion IsSemicolonOfExpressionStatement property

        #region SemicolonOfFieldDeclaration property (unique instance member)

        /// <summary>
        /// Case 241 opens a trio of field-declaration semicolon tags, 241 to 243. Each has its own
        /// stored instance and its own Is check, so testing one never matches the other two.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind SemicolonOfFieldDeclaration { [CompilationMapping(SourceConstructFlags.UnionCase, 241)] get { return _unique_SemicolonOfFieldDeclaration; } }

        #endregion SemicolonOfFieldDeclaration property (unique instance member)

        #region IsSemicolonOfFieldDeclaration property

        /// <summary>
        /// True only for Tag 241. Values tagged 242 or 243, the Last and Prev field variants,
        /// return false, so a test for any field-declaration semicolon must combine all three
        /// checks.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsSemicolonOfFieldDeclaration { [DebuggerNonUserCode] get { return Tag == 241; } }

        #endregion IsSemicolonOfFieldDeclaration property

        #region SemicolonOfLastFieldDeclaration property (unique instance member)

        /// <summary>
        /// Stored instance for case 242. The number in CompilationMapping must stay equal to the
        /// one IsSemicolonOfLastFieldDeclaration compares with.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind SemicolonOfLastFieldDeclaration { [CompilationMapping(SourceConstructFlags.UnionCase, 242)] get { return _unique_SemicolonOfLastFieldDeclaration; } }

        #endregion SemicolonOfLastFieldDeclaration property (unique instance member)

        #region IsSemicolonOfLastFieldDeclaration property

        /// <summary>
        /// Compares Tag with 242 only. The plain field semicolon at 241 and the Prev variant at 243
        /// do not satisfy it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsSemicolonOfLastFieldDeclaration { [DebuggerNonUserCode] get { return Tag == 242; } }

        #endregion IsSemicolonOfLastFieldDeclaration property

        #region SemicolonOfPrevFieldDeclaration property (unique instance member)

        /// <summary>
        /// Stored instance for case 243, the third and last of the field-declaration semicolon
        /// tags.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind SemicolonOfPrevFieldDeclaration { [CompilationMapping(SourceConstructFlags.UnionCase, 243)] get { return _unique_SemicolonOfPrevFieldDeclaration; } }

        #endregion SemicolonOfPrevFieldDeclaration property (unique instance member)

        #region IsSemicolonOfPrevFieldDeclaration property

        /// <summary>
        /// True only for Tag 243. Example: SemicolonOfLastFieldDeclaration has Tag 242, so it
        /// returns false here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsSemicolonOfPrevFieldDeclaration { [DebuggerNonUserCode] get { return Tag == 243; } }

        #endregion IsSemicolonOfPrevFieldDeclaration property

        #region SemicolonOfPropertyDeclaration property (unique instance member)

        /// <summary>
        /// Case 244 starts the property-declaration trio, 244 to 246. It follows the same plain,
        /// Last and Prev pattern as fields, with tags three higher.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind SemicolonOfPropertyDeclaration { [CompilationMapping(SourceConstructFlags.UnionCase, 244)] get { return _unique_SemicolonOfPropertyDeclaration; } }

        #endregion SemicolonOfPropertyDeclaration property (unique instance member)

        #region IsSemicolonOfPropertyDeclaration property

        /// <summary>
        /// True only for Tag 244. The Last and Prev property variants, 245 and 246, are separate
        /// cases and return false.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsSemicolonOfPropertyDeclaration { [DebuggerNonUserCode] get { return Tag == 244; } }

        #endregion IsSemicolonOfPropertyDeclaration property

        #region SemicolonOfLastPropertyDeclaration property (unique instance member)

        /// <summary>
        /// Stored instance for case 245. Its CompilationMapping number and the check in
        /// IsSemicolonOfLastPropertyDeclaration must be changed together.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind SemicolonOfLastPropertyDeclaration { [CompilationMapping(SourceConstructFlags.UnionCase, 245)] get { return _unique_SemicolonOfLastPropertyDeclaration; } }

        #endregion SemicolonOfLastPropertyDeclaration property (unique instance member)

        #region IsSemicolonOfLastPropertyDeclaration property

        /// <summary>
        /// Compares Tag with 245. A field-declaration Last semicolon (242) does not pass, even
        /// though it plays the matching role for fields.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsSemicolonOfLastPropertyDeclaration { [DebuggerNonUserCode] get { return Tag == 245; } }

        #endregion IsSemicolonOfLastPropertyDeclaration property

        #region SemicolonOfPrevPropertyDeclaration property (unique instance member)

        /// <summary>
        /// Stored instance for case 246, closing the property trio.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind SemicolonOfPrevPropertyDeclaration { [CompilationMapping(SourceConstructFlags.UnionCase, 246)] get { return _unique_SemicolonOfPrevPropertyDeclaration; } }

        #endregion SemicolonOfPrevPropertyDeclaration property (unique instance member)

        #region IsSemicolonOfPrevPropertyDeclaration property

        /// <summary>
        /// True only for Tag 246.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsSemicolonOfPrevPropertyDeclaration { [DebuggerNonUserCode] get { return Tag == 246; } }

        #endregion IsSemicolonOfPrevPropertyDeclaration property

        #region SemicolonOfEventFieldDeclaration property (unique instance member)

        /// <summary>
        /// Case 247 begins the event-field trio, 247 to 249, laid out like the field and property
        /// trios.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind SemicolonOfEventFieldDeclaration { [CompilationMapping(SourceConstructFlags.UnionCase, 247)] get { return _unique_SemicolonOfEventFieldDeclaration; } }

        #endregion SemicolonOfEventFieldDeclaration property (unique instance member)

        #region IsSemicolonOfEventFieldDeclaration property

        /// <summary>
        /// True only for Tag 247. The variants at 248 and 249 need their own checks.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsSemicolonOfEventFieldDeclaration { [DebuggerNonUserCode] get { return Tag == 247; } }

        #endregion IsSemicolonOfEventFieldDeclaration property

        #region SemicolonOfLastEventFieldDeclaration property (unique instance member)

        /// <summary>
        /// Stored instance for case 248, tied by CompilationMapping to the number
        /// IsSemicolonOfLastEventFieldDeclaration tests.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind SemicolonOfLastEventFieldDeclaration { [CompilationMapping(SourceConstructFlags.UnionCase, 248)] get { return _unique_SemicolonOfLastEventFieldDeclaration; } }

        #endregion SemicolonOfLastEventFieldDeclaration property (unique instance member)

        #region IsSemicolonOfLastEventFieldDeclaration property

        /// <summary>
        /// Compares Tag with 248.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsSemicolonOfLastEventFieldDeclaration { [DebuggerNonUserCode] get { return Tag == 248; } }

        #endregion IsSemicolonOfLastEventFieldDeclaration property

        #region SemicolonOfPrevEventFieldDeclaration property (unique instance member)

        /// <summary>
        /// Stored instance for case 249, the last event-field tag.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind SemicolonOfPrevEventFieldDeclaration { [CompilationMapping(SourceConstructFlags.UnionCase, 249)] get { return _unique_SemicolonOfPrevEventFieldDeclaration; } }

        #endregion SemicolonOfPrevEventFieldDeclaration property (unique instance member)

        #region IsSemicolonOfPrevEventFieldDeclaration property

        /// <summary>
        /// True only for Tag 249. Example: SemicolonOfPrevPropertyDeclaration (246) returns false
        /// here, since matching roles across declaration kinds do not share tags.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsSemicolonOfPrevEventFieldDeclaration { [DebuggerNonUserCode] get { return Tag == 249; } }

        #endregion IsSemicolonOfPrevEventFieldDeclaration property

        #region SemicolonOfMethodDeclaration property (unique instance member)

        /// <summary>
        /// Case 250 begins the method-declaration trio, 250 to 252. This makes four trios in a row
        /// with the same plain, Last and Prev layout.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind SemicolonOfMethodDeclaration { [CompilationMapping(SourceConstructFlags.UnionCase, 250)] get { return _unique_SemicolonOfMethodDeclaration; } }

        #endregion SemicolonOfMethodDeclaration property (unique instance member)

        #region IsSemicolonOfMethodDeclaration property

        /// <summary>
        /// True only for Tag 250.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsSemicolonOfMethodDeclaration { [DebuggerNonUserCode] get { return Tag == 250; } }

        #endregion IsSemicolonOfMethodDeclaration property

        #region SemicolonOfLastMethodDeclaration property (unique instance member)

        /// <summary>
        /// Stored instance for case 251.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind SemicolonOfLastMethodDeclaration { [CompilationMapping(SourceConstructFlags.UnionCase, 251)] get { return _unique_SemicolonOfLastMethodDeclaration; } }

        #endregion SemicolonOfLastMethodDeclaration property (unique instance member)

        #region IsSemicolonOfLastMethodDeclaration property

        /// <summary>
        /// Compares Tag with 251. The plain method semicolon at 250 and the Prev variant at 252
        /// return false.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsSemicolonOfLastMethodDeclaration { [DebuggerNonUserCode] get { return Tag == 251; } }

        #endregion IsSemicolonOfLastMethodDeclaration property

        #region SemicolonOfPrevMethodDeclaration property (unique instance member)

        /// <summary>
        /// Stored instance for case 252, the last semicolon tag in this run.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind SemicolonOfPrevMethodDeclaration { [CompilationMapping(SourceConstructFlags.UnionCase, 252)] get { return _unique_SemicolonOfPrevMethodDeclaration; } }

        #endregion SemicolonOfPrevMethodDeclaration property (unique instance member)

        #region IsSemicolonOfPrevMethodDeclaration property

        /// <summary>
        /// True only for Tag 252. Across the four declaration trios, a test for any Prev semicolon
        /// must check 243, 246, 249 and 252.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsSemicolonOfPrevMethodDeclaration { [DebuggerNonUserCode] get { return Tag == 252; } }

        #endregion IsSemicolonOfPrevMethodDeclaration property

        #region ColonOfNamedArgument property (unique instance member)

        /// <summary>
        /// Case 253 is one of three colon tags in this run; the others are 257 for type parameter
        /// constraints and 265 for attribute targets. They are separate cases, so no single Is
        /// check covers more than one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind ColonOfNamedArgument { [CompilationMapping(SourceConstructFlags.UnionCase, 253)] get { return _unique_ColonOfNamedArgument; } }

        #endregion ColonOfNamedArgument property (unique instance member)

        #region IsColonOfNamedArgument property

        /// <summary>
        /// True only for Tag 253. A constraint colon (257) returns false.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsColonOfNamedArgument { [DebuggerNonUserCode] get { return Tag == 253; } }

        #endregion IsColonOfNamedArgument property

        #region OpenAngleOfTypeParameterList property (unique instance member)

        /// <summary>
        /// Case 254 marks an opening angle of a type parameter list. The opening angle of a type
        /// argument list is a separate case, 260, so the two are told apart by tag and not by
        /// character.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind OpenAngleOfTypeParameterList { [CompilationMapping(SourceConstructFlags.UnionCase, 254)] get { return _unique_OpenAngleOfTypeParameterList; } }

        #endregion OpenAngleOfTypeParameterList property (unique instance member)

        #region IsOpenAngleOfTypeParameterList property

        /// <summary>
        /// Compares Tag with 254. A value tagged 260 returns false here although it is the same
        /// character.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsOpenAngleOfTypeParameterList { [DebuggerNonUserCode] get { return Tag == 254; } }

        #endregion IsOpenAngleOfTypeParameterList property

        #region CloseAngleOfTypeParameterList property (unique instance member)

        /// <summary>
        /// Stored instance for case 255. The closing angle of a type argument list is a different
        /// case, 261.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind CloseAngleOfTypeParameterList { [CompilationMapping(SourceConstructFlags.UnionCase, 255)] get { return _unique_CloseAngleOfTypeParameterList; } }

        #endregion CloseAngleOfTypeParameterList property (unique instance member)

        #region IsCloseAngleOfTypeParameterList property

        /// <summary>
        /// True only for Tag 255.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsCloseAngleOfTypeParameterList { [DebuggerNonUserCode] get { return Tag == 255; } }

        #endregion IsCloseAngleOfTypeParameterList property

        #region CommaOfTypeParameterList property (unique instance member)

        /// <summary>
        /// Stored instance for case 256. Commas between type parameters and between type arguments
        /// (262) are separate cases.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind CommaOfTypeParameterList { [CompilationMapping(SourceConstructFlags.UnionCase, 256)] get { return _unique_CommaOfTypeParameterList; } }

        #endregion CommaOfTypeParameterList property (unique instance member)

        #region IsCommaOfTypeParameterList property

        /// <summary>
        /// Compares Tag with 256. Example: CommaOfTypeArgumentList has Tag 262, so it returns false
        /// here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsCommaOfTypeParameterList { [DebuggerNonUserCode] get { return Tag == 256; } }

        #endregion IsCommaOfTypeParameterList property

        #region ColonOfTypeParameterConstraint property (unique instance member)

        /// <summary>
        /// Stored instance for case 257, the colon that introduces a type parameter constraint.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind ColonOfTypeParameterConstraint { [CompilationMapping(SourceConstructFlags.UnionCase, 257)] get { return _unique_ColonOfTypeParameterConstraint; } }

        #endregion ColonOfTypeParameterConstraint property (unique instance member)

        #region IsColonOfTypeParameterConstraint property

        /// <summary>
        /// True only for Tag 257.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsColonOfTypeParameterConstraint { [DebuggerNonUserCode] get { return Tag == 257; } }

        #endregion IsColonOfTypeParameterConstraint property

        #region FirstWhereOfTypeParameterConstraint property (unique instance member)

        /// <summary>
        /// Case 258 gives the first where keyword of a constraint clause its own tag. It is kept
        /// apart from later where keywords at 259.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind FirstWhereOfTypeParameterConstraint { [CompilationMapping(SourceConstructFlags.UnionCase, 258)] get { return _unique_FirstWhereOfTypeParameterConstraint; } }

        #endregion FirstWhereOfTypeParameterConstraint property (unique instance member)

        #region IsFirstWhereOfTypeParameterConstraint property

        /// <summary>
        /// True only for Tag 258. A value from WhereOfTypeParameterConstraint (259) returns false,
        /// so code that handles every where keyword must test both.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsFirstWhereOfTypeParameterConstraint { [DebuggerNonUserCode] get { return Tag == 258; } }

        #endregion IsFirstWhereOfTypeParameterConstraint property

        #region WhereOfTypeParameterConstraint property (unique instance member)

        /// <summary>
        /// Stored instance for case 259. FirstWhereOfTypeParameterConstraint is not this case, so
        /// IsWhereOfTypeParameterConstraint returns false for it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind WhereOfTypeParameterConstraint { [CompilationMapping(SourceConstructFlags.UnionCase, 259)] get { return _unique_WhereOfTypeParameterConstraint; } }

        #endregion WhereOfTypeParameterConstraint property (unique instance member)

        #region IsWhereOfTypeParameterConstraint property

        /// <summary>
        /// Compares Tag with 259 only.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsWhereOfTypeParameterConstraint { [DebuggerNonUserCode] get { return Tag == 259; } }

        #endregion IsWhereOfTypeParameterConstraint property

        #region OpenAngleOfTypeArgumentList property (unique instance member)

        /// <summary>
        /// Stored instance for case 260, the argument-list counterpart of the parameter-list
        /// opening angle at 254.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind OpenAngleOfTypeArgumentList { [CompilationMapping(SourceConstructFlags.UnionCase, 260)] get { return _unique_OpenAngleOfTypeArgumentList; } }

        #endregion OpenAngleOfTypeArgumentList property (unique instance member)

        #region IsOpenAngleOfTypeArgumentList property

        /// <summary>
        /// True only for Tag 260.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsOpenAngleOfTypeArgumentList { [DebuggerNonUserCode] get { return Tag == 260; } }

        #endregion IsOpenAngleOfTypeArgumentList property

        #region CloseAngleOfTypeArgumentList property (unique instance member)

        /// <summary>
        /// Stored instance for case 261.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind CloseAngleOfTypeArgumentList { [CompilationMapping(SourceConstructFlags.UnionCase, 261)] get { return _unique_CloseAngleOfTypeArgumentList; } }

        #endregion CloseAngleOfTypeArgumentList property (unique instance member)

        #region IsCloseAngleOfTypeArgumentList property

        /// <summary>
        /// Compares Tag with 261. The parameter-list closing angle (255) returns false.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsCloseAngleOfTypeArgumentList { [DebuggerNonUserCode] get { return Tag == 261; } }

        #endregion IsCloseAngleOfTypeArgumentList property

        #region CommaOfTypeArgumentList property (unique instance member)

        /// <summary>
        /// Stored instance for case 262.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind CommaOfTypeArgumentList { [CompilationMapping(SourceConstructFlags.UnionCase, 262)] get { return _unique_CommaOfTypeArgumentList; } }

        #endregion CommaOfTypeArgumentList property (unique instance member)

        #region IsCommaOfTypeArgumentList property

        /// <summary>
        /// True only for Tag 262.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsCommaOfTypeArgumentList { [DebuggerNonUserCode] get { return Tag == 262; } }

        #endregion IsCommaOfTypeArgumentList property

        #region OpenBracketOfAttributeList property (unique instance member)

        /// <summary>
        /// Case 263 marks the opening square bracket of an attribute list. Its CompilationMapping
        /// number must match the check in IsOpenBracketOfAttributeList.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind OpenBracketOfAttributeList { [CompilationMapping(SourceConstructFlags.UnionCase, 263)] get { return _unique_OpenBracketOfAttributeList; } }

        #endregion OpenBracketOfAttributeList property (unique instance member)

        #region IsOpenBracketOfAttributeList property

        /// <summary>
        /// True only for Tag 263.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsOpenBracketOfAttributeList { [DebuggerNonUserCode] get { return Tag == 263; } }

        #endregion IsOpenBracketOfAttributeList property

        #region CloseBracketOfAttributeList property (unique instance member)

        /// <summary>
        /// Stored instance for case 264, the closing bracket paired with 263.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind CloseBracketOfAttributeList { [CompilationMapping(SourceConstructFlags.UnionCase, 264)] get { return _unique_CloseBracketOfAttributeList; } }

        #endregion CloseBracketOfAttributeList property (unique instance member)

        #region IsCloseBracketOfAttributeList property

        /// <summary>
        /// Compares Tag with 264. The opening bracket (263) returns false, so both checks are
        /// needed to find either end of an attribute list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public Boolean IsCloseBracketOfAttributeList { [DebuggerNonUserCode] get { return Tag == 264; } }

        #endregion IsCloseBracketOfAttributeList property

        #region ColonOfAttributeTargetSpecifier property (unique instance member)

        /// <summary>
        /// Stored instance for case 265, the highest number in this run and the third colon tag
        /// after 253 and 257.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static  TokenKind ColonOfAttributeTargetSpecifier { [CompilationMapping(SourceConstructFlags.UnionCase, 265)] get { return _unique_ColonOfAttributeTargetSpecifier; } }

        #endregion ColonOfAttributeTargetSpecifier property (unique instance member)

        #endregion Instance, properties, new generated objects
    }

}
