/*
 * Defines values of TokenKind, a union type in the F# sense whose cases are told apart by an
 * integer tag. The cases are Unknown, then groups labelling the first token of namespace, class,
 * interface, struct, enum, constructor, destructor, method, single-line method and property
 * declarations. Each case is reached through a static getter that returns a stored instance. Each
 * Is property tests a value by comparing its Tag with one constant in Tags. Code outside the
 * assembly cannot call the internal constructor, so it gets values only through these getters and
 * compares them with the Is properties or the equality and ordering interfaces the class declares.
 */
namespace DevExpress.SolriNex.Formatting.Core {
    using System;
    using System.Collections;
    using System.Diagnostics;
    using Microsoft.FSharp.Core;

    public partial class TokenKind : IEquatable<TokenKind>, IStructuralEquatable, IComparable<TokenKind>, IComparable, IStructuralComparable {
        /// <summary>
        /// Case number of this value, set once in the constructor; being readonly, it cannot change
        /// afterwards, so a TokenKind never changes kind. DebuggerBrowsable Never keeps the raw
        /// integer out of debugger variable windows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Int32 _tag;
        /// <summary>
        /// Internal, so only code in this assembly can create values. The constructor stores
        /// whatever integer it is given without checking it against the case numbers used by the
        /// getters below.
        /// </summary>
        [DebuggerNonUserCode]
        internal TokenKind(Int32 _tag) {
            // The parameter has the same name as the field, so the this. qualifier is what makes
            // the value reach the field; without it the parameter would be assigned to itself and
            // the field would stay 0.
            this._tag = _tag;
        }
        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over these accessors, and DebuggerBrowsable
        /// Never hides them from variable windows. The same pair sits on every case getter and Is
        /// property that follows.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind Unknown {
            // CompilationMapping marks this getter as union case 0. It returns the value held in
            // _unique_Unknown rather than building a new one, so repeated reads give the same
            // reference as long as that field is not reassigned.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get { return _unique_Unknown; }
        }
        /// <summary>
        /// True only when Tag equals Tags.Unknown. This is a plain equality test, so no other case
        /// is treated as unknown.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsUnknown {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.Unknown; }
        }
        /// <summary>
        /// Cases after Unknown come in groups of three per declaration kind: the general case, then
        /// First, then Next. Namespace takes 1, 2 and 3. A group starting at b uses b, b+1 and b+2,
        /// so struct, starting at 10, uses 10, 11 and 12.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfNamespaceDeclaration {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get { return _unique_FirstTokenOfNamespaceDeclaration; }
        }
        /// <summary>
        /// Compares Tag with one constant only. No property here covers a whole group, so code that
        /// must react to every namespace variant tests this property and the two that follow in
        /// turn.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfNamespaceDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfNamespaceDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfFirstNamespaceDeclaration {
            // Case 2 is a case in its own right, between the general namespace case at 1 and the
            // Next case at 3; it is not a flag layered on case 1.
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get { return _unique_FirstTokenOfFirstNamespaceDeclaration; }
        }
        /// <summary>
        /// Checks Tags.FirstTokenOfFirstNamespaceDeclaration alone, so whether a value counts as
        /// First is decided entirely by which getter produced it.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfFirstNamespaceDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfFirstNamespaceDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfNextNamespaceDeclaration {
            // Case 3 closes the namespace group; the class group begins right after it at 4.
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            get { return _unique_FirstTokenOfNextNamespaceDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfNextNamespaceDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfNextNamespaceDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfClassDeclaration {
            // Class group, cases 4, 5 and 6, following the same general, First, Next order as
            // namespace.
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            get { return _unique_FirstTokenOfClassDeclaration; }
        }
        /// <summary>
        /// Same single-constant test as the namespace properties, here against
        /// Tags.FirstTokenOfClassDeclaration.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfClassDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfClassDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfFirstClassDeclaration {
            // Case 5, the First variant of the class group: base 4 plus 1.
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            get { return _unique_FirstTokenOfFirstClassDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfFirstClassDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfFirstClassDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfNextClassDeclaration {
            // Case 6, the Next variant of the class group: base 4 plus 2. The interface group
            // starts at 7.
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
            get { return _unique_FirstTokenOfNextClassDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfNextClassDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfNextClassDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfInterfaceDeclaration {
            // Interface group, cases 7, 8 and 9.
            [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
            get { return _unique_FirstTokenOfInterfaceDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfInterfaceDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfInterfaceDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfFirstInterfaceDeclaration {
            // Case 8 = 7 + 1, the First variant for interfaces.
            [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
            get { return _unique_FirstTokenOfFirstInterfaceDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfFirstInterfaceDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfFirstInterfaceDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfNextInterfaceDeclaration {
            // Case 9 = 7 + 2, the Next variant for interfaces.
            [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
            get { return _unique_FirstTokenOfNextInterfaceDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfNextInterfaceDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfNextInterfaceDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfStructDeclaration {
            // Struct group, cases 10, 11 and 12, the worked example of the b, b+1, b+2 pattern.
            [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
            get { return _unique_FirstTokenOfStructDeclaration; }
        }
        /// <summary>
        /// Tests Tags.FirstTokenOfStructDeclaration; the First and Next struct variants each have
        /// their own property below.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfStructDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfStructDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfFirstStructDeclaration {
            [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
            get { return _unique_FirstTokenOfFirstStructDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfFirstStructDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfFirstStructDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfNextStructDeclaration {
            [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
            get { return _unique_FirstTokenOfNextStructDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfNextStructDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfNextStructDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfEnumDeclaration {
            // Enum group, cases 13, 14 and 15.
            [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
            get { return _unique_FirstTokenOfEnumDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfEnumDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfEnumDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfFirstEnumDeclaration {
            // Case 14 = 13 + 1, the First variant for enums.
            [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
            get { return _unique_FirstTokenOfFirstEnumDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfFirstEnumDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfFirstEnumDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfNextEnumDeclaration {
            // Case 15 = 13 + 2, the Next variant for enums. The constructor group follows at 16.
            [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
            get { return _unique_FirstTokenOfNextEnumDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfNextEnumDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfNextEnumDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfConstructorDeclaration {
            // Constructor group, cases 16, 17 and 18.
            [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
            get { return _unique_FirstTokenOfConstructorDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfConstructorDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfConstructorDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfFirstConstructorDeclaration {
            // Case 17 = 16 + 1, the First variant for constructors.
            [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
            get { return _unique_FirstTokenOfFirstConstructorDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfFirstConstructorDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfFirstConstructorDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfNextConstructorDeclaration {
            // Case 18 = 16 + 2, the Next variant for constructors.
            [CompilationMapping(SourceConstructFlags.UnionCase, 18)]
            get { return _unique_FirstTokenOfNextConstructorDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfNextConstructorDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfNextConstructorDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfDestructorDeclaration {
            // Destructor group, cases 19, 20 and 21, kept apart from the constructor group, so
            // each has its own getters and Is properties.
            [CompilationMapping(SourceConstructFlags.UnionCase, 19)]
            get { return _unique_FirstTokenOfDestructorDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfDestructorDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfDestructorDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfFirstDestructorDeclaration {
            // Case 20 = 19 + 1, the First variant for destructors.
            [CompilationMapping(SourceConstructFlags.UnionCase, 20)]
            get { return _unique_FirstTokenOfFirstDestructorDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfFirstDestructorDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfFirstDestructorDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfNextDestructorDeclaration {
            // Case 21 = 19 + 2, the Next variant for destructors.
            [CompilationMapping(SourceConstructFlags.UnionCase, 21)]
            get { return _unique_FirstTokenOfNextDestructorDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfNextDestructorDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfNextDestructorDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfMethodDeclaration {
            // Method group, cases 22, 23 and 24. Single-line methods form a separate group after
            // it, starting at 25.
            [CompilationMapping(SourceConstructFlags.UnionCase, 22)]
            get { return _unique_FirstTokenOfMethodDeclaration; }
        }
        /// <summary>
        /// Tests only Tags.FirstTokenOfMethodDeclaration, a different constant from the one the
        /// single-line method property checks. A single-line method start is therefore reported
        /// through its own properties, not through this one.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfMethodDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfMethodDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfFirstMethodDeclaration {
            // Case 23 = 22 + 1, the First variant for methods.
            [CompilationMapping(SourceConstructFlags.UnionCase, 23)]
            get { return _unique_FirstTokenOfFirstMethodDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfFirstMethodDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfFirstMethodDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfNextMethodDeclaration {
            // Case 24 = 22 + 2, the Next variant for methods.
            [CompilationMapping(SourceConstructFlags.UnionCase, 24)]
            get { return _unique_FirstTokenOfNextMethodDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfNextMethodDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfNextMethodDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfSingleLineMethodDeclaration {
            // Single-line method group, cases 25, 26 and 27, the last complete group of three.
            [CompilationMapping(SourceConstructFlags.UnionCase, 25)]
            get { return _unique_FirstTokenOfSingleLineMethodDeclaration; }
        }
        /// <summary>
        /// Compares with Tags.FirstTokenOfSingleLineMethodDeclaration. Code that handles methods of
        /// either form has to check this property as well as IsFirstTokenOfMethodDeclaration.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfSingleLineMethodDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfSingleLineMethodDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfFirstSingleLineMethodDeclaration {
            // Case 26 = 25 + 1, the First variant for single-line methods.
            [CompilationMapping(SourceConstructFlags.UnionCase, 26)]
            get { return _unique_FirstTokenOfFirstSingleLineMethodDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfFirstSingleLineMethodDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfFirstSingleLineMethodDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfNextSingleLineMethodDeclaration {
            // Case 27 = 25 + 2, the Next variant for single-line methods.
            [CompilationMapping(SourceConstructFlags.UnionCase, 27)]
            get { return _unique_FirstTokenOfNextSingleLineMethodDeclaration; }
        }
        /// <summary>
        /// Like every Is property above, it reads Tag once and compares it with a constant, so it
        /// has no side effects and gives the same answer on repeated calls for the same value.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsFirstTokenOfNextSingleLineMethodDeclaration {
            [DebuggerNonUserCode]
            get { return this.Tag == Tags.FirstTokenOfNextSingleLineMethodDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind FirstTokenOfPropertyDeclaration {
            // Case 28 starts the property group and is the highest case number assigned here.
            // Across the getters, the numbers run from 0 to 28 with no gaps, and each is used
            // once.
            [CompilationMapping(SourceConstructFlags.UnionCase, 28)]
            get { return _unique_FirstTokenOfPropertyDeclaration; }
        }
    }
}
