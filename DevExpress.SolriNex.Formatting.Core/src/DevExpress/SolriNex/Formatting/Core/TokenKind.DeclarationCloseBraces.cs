/*
 * Gives named TokenKind values for brace tokens, mostly the closing braces of declarations, and a
 * Boolean test for each one. Each static property returns the object held in a matching _unique_
 * field instead of building a new instance. Each paired Is property decides membership by
 * comparing the instance's Tag with a fixed integer, codes 57 through 84 in this part, so the
 * answer depends on Tag alone and not on reference identity. Most declaration kinds come in groups
 * of three with consecutive codes: a plain form, a Last form and a Prev form.
 */
using System;
using System.Collections;
using System.Diagnostics;

namespace DevExpress.SolriNex.Formatting.Core {
    public partial class TokenKind : IEquatable<TokenKind>, IStructuralEquatable, IComparable<TokenKind>, IComparable, IStructuralComparable {
        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this member, and DebuggerBrowsable with
        /// Never keeps it out of variable windows, so inspecting any TokenKind does not list dozens
        /// of static kinds. The same attribute pair is repeated on every member below.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind OpenBraceOfParenthesizedLambda { get { return _unique_OpenBraceOfParenthesizedLambda; } }
        /// <summary>
        /// The getter also carries DebuggerNonUserCode, so stepping skips the Tag read. For
        /// example, an instance whose Tag is 57 gets true here and false from every other Is test
        /// in this part, because each test checks a different code.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOpenBraceOfParenthesizedLambda { [DebuggerNonUserCode()] get { return Tag == 57; } }
        /// <summary>
        /// Returns the stored kind for the brace that closes a namespace declaration; two reads
        /// give the same object as long as the field is unchanged.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfNamespaceDeclaration { get { return _unique_CloseBraceOfNamespaceDeclaration; } }
        /// <summary>
        /// Code 58 marks the plain namespace form. The Last and Prev forms that follow use 59 and
        /// 60, so a token tagged with one form is never reported as another form by these tests.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfNamespaceDeclaration { [DebuggerNonUserCode()] get { return Tag == 58; } }
        /// <summary>
        /// The Last variant has its own stored instance, so comparing it with
        /// CloseBraceOfNamespaceDeclaration by reference or by Tag tells the two apart.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfLastNamespaceDeclaration { get { return _unique_CloseBraceOfLastNamespaceDeclaration; } }
        /// <summary>
        /// True only for Tag 59. A token tagged 58 or 60 is false here, even though all three are
        /// namespace closing braces.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfLastNamespaceDeclaration { [DebuggerNonUserCode()] get { return Tag == 59; } }
        /// <summary>
        /// Stored instance for the Prev form of the namespace closing brace, the third member of
        /// the namespace group.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfPrevNamespaceDeclaration { get { return _unique_CloseBraceOfPrevNamespaceDeclaration; } }
        /// <summary>
        /// Tag 60 closes the namespace group. The next code, 61, starts the class group.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfPrevNamespaceDeclaration { [DebuggerNonUserCode()] get { return Tag == 60; } }
        /// <summary>
        /// The class group repeats the namespace pattern: plain, Last and Prev properties backed by
        /// separate _unique_ fields.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfClassDeclaration { get { return _unique_CloseBraceOfClassDeclaration; } }
        /// <summary>
        /// Checks Tag 61, the first code in the class group, which takes codes 61 to 63.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfClassDeclaration { [DebuggerNonUserCode()] get { return Tag == 61; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfLastClassDeclaration { get { return _unique_CloseBraceOfLastClassDeclaration; } }
        /// <summary>
        /// Tag 62. This matches only the Last class form, not the plain form tested above.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfLastClassDeclaration { [DebuggerNonUserCode()] get { return Tag == 62; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfPrevClassDeclaration { get { return _unique_CloseBraceOfPrevClassDeclaration; } }
        /// <summary>
        /// Tag 63 ends the class group. Each code from 57 up is used by exactly one Is property
        /// here, so a new kind needs an unused code or two tests would both be true for the same
        /// token.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfPrevClassDeclaration { [DebuggerNonUserCode()] get { return Tag == 63; } }
        /// <summary>
        /// The interface group starts here and uses codes 64 to 66 in the same plain, Last, Prev
        /// order.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfInterfaceDeclaration { get { return _unique_CloseBraceOfInterfaceDeclaration; } }
        /// <summary>
        /// Tag 64 is the plain interface form.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfInterfaceDeclaration { [DebuggerNonUserCode()] get { return Tag == 64; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfLastInterfaceDeclaration { get { return _unique_CloseBraceOfLastInterfaceDeclaration; } }
        /// <summary>
        /// Tag 65. The step of one between consecutive forms holds for every group in this part.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfLastInterfaceDeclaration { [DebuggerNonUserCode()] get { return Tag == 65; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfPrevInterfaceDeclaration { get { return _unique_CloseBraceOfPrevInterfaceDeclaration; } }
        /// <summary>
        /// Tag 66 ends the interface group.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfPrevInterfaceDeclaration { [DebuggerNonUserCode()] get { return Tag == 66; } }
        /// <summary>
        /// The struct group uses codes 67 to 69.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfStructDeclaration { get { return _unique_CloseBraceOfStructDeclaration; } }
        /// <summary>
        /// Tag 67 is the plain struct form. A token tagged 68 would satisfy only
        /// IsCloseBraceOfLastStructDeclaration below.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfStructDeclaration { [DebuggerNonUserCode()] get { return Tag == 67; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfLastStructDeclaration { get { return _unique_CloseBraceOfLastStructDeclaration; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfLastStructDeclaration { [DebuggerNonUserCode()] get { return Tag == 68; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfPrevStructDeclaration { get { return _unique_CloseBraceOfPrevStructDeclaration; } }
        /// <summary>
        /// Tag 69 ends the struct group.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfPrevStructDeclaration { [DebuggerNonUserCode()] get { return Tag == 69; } }
        /// <summary>
        /// The enum group follows with codes 70 to 72, in the same order as the groups above.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfEnumDeclaration { get { return _unique_CloseBraceOfEnumDeclaration; } }
        /// <summary>
        /// Tag 70 is the plain enum form.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfEnumDeclaration { [DebuggerNonUserCode()] get { return Tag == 70; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfLastEnumDeclaration { get { return _unique_CloseBraceOfLastEnumDeclaration; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfLastEnumDeclaration { [DebuggerNonUserCode()] get { return Tag == 71; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfPrevEnumDeclaration { get { return _unique_CloseBraceOfPrevEnumDeclaration; } }
        /// <summary>
        /// Tag 72 ends the enum group.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfPrevEnumDeclaration { [DebuggerNonUserCode()] get { return Tag == 72; } }
        /// <summary>
        /// The constructor group uses codes 73 to 75.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfConstructorDeclaration { get { return _unique_CloseBraceOfConstructorDeclaration; } }
        /// <summary>
        /// Tag 73 is the plain constructor form.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfConstructorDeclaration { [DebuggerNonUserCode()] get { return Tag == 73; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfLastConstructorDeclaration { get { return _unique_CloseBraceOfLastConstructorDeclaration; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfLastConstructorDeclaration { [DebuggerNonUserCode()] get { return Tag == 74; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfPrevConstructorDeclaration { get { return _unique_CloseBraceOfPrevConstructorDeclaration; } }
        /// <summary>
        /// Tag 75 ends the constructor group.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfPrevConstructorDeclaration { [DebuggerNonUserCode()] get { return Tag == 75; } }
        /// <summary>
        /// The destructor group uses codes 76 to 78.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfDestructorDeclaration { get { return _unique_CloseBraceOfDestructorDeclaration; } }
        /// <summary>
        /// Tag 76 is the plain destructor form. As everywhere here, the test reads only Tag, so any
        /// TokenKind carrying 76 passes, whether or not it is the stored instance.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfDestructorDeclaration { [DebuggerNonUserCode()] get { return Tag == 76; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfLastDestructorDeclaration { get { return _unique_CloseBraceOfLastDestructorDeclaration; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfLastDestructorDeclaration { [DebuggerNonUserCode()] get { return Tag == 77; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfPrevDestructorDeclaration { get { return _unique_CloseBraceOfPrevDestructorDeclaration; } }
        /// <summary>
        /// Tag 78 ends the destructor group.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfPrevDestructorDeclaration { [DebuggerNonUserCode()] get { return Tag == 78; } }
        /// <summary>
        /// The method group uses codes 79 to 81.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfMethodDeclaration { get { return _unique_CloseBraceOfMethodDeclaration; } }
        /// <summary>
        /// Tag 79 is the plain method form.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfMethodDeclaration { [DebuggerNonUserCode()] get { return Tag == 79; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfLastMethodDeclaration { get { return _unique_CloseBraceOfLastMethodDeclaration; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfLastMethodDeclaration { [DebuggerNonUserCode()] get { return Tag == 80; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfPrevMethodDeclaration { get { return _unique_CloseBraceOfPrevMethodDeclaration; } }
        /// <summary>
        /// Tag 81 ends the method group.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfPrevMethodDeclaration { [DebuggerNonUserCode()] get { return Tag == 81; } }
        /// <summary>
        /// The property group uses codes 82 to 84.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfPropertyDeclaration { get { return _unique_CloseBraceOfPropertyDeclaration; } }
        /// <summary>
        /// Tag 82 is the plain property form.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfPropertyDeclaration { [DebuggerNonUserCode()] get { return Tag == 82; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfLastPropertyDeclaration { get { return _unique_CloseBraceOfLastPropertyDeclaration; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfLastPropertyDeclaration { [DebuggerNonUserCode()] get { return Tag == 83; } }
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfPrevPropertyDeclaration { get { return _unique_CloseBraceOfPrevPropertyDeclaration; } }
        /// <summary>
        /// Tag 84 is the highest code tested in this part.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCloseBraceOfPrevPropertyDeclaration { [DebuggerNonUserCode()] get { return Tag == 84; } }
        /// <summary>
        /// Returns the stored instance for the closing brace of an indexer declaration, taken from
        /// _unique_CloseBraceOfIndexerDeclaration like every other kind here.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TokenKind CloseBraceOfIndexerDeclaration { get { return _unique_CloseBraceOfIndexerDeclaration; } }
    }
}
