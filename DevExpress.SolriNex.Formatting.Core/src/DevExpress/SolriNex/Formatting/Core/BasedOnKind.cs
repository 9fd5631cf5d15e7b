/*
 * Models a closed set of six values, each an immutable instance that differs from the others only
 * in an integer tag from 0 to 5. Each case has a shared static instance, a static property that
 * returns it, and an `Is…` property that tests the tag. Equality, hashing and ordering all compare
 * only the tag, so two instances with the same tag behave as equal even if they are different
 * objects. The attributes and `ToString` tie the type into FSharp.Core's union handling and `%A`
 * printing.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core {
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class BasedOnKind : IEquatable<BasedOnKind>, IStructuralEquatable, IComparable<BasedOnKind>, IComparable, IStructuralComparable {
        /// <summary>
        /// The case number that every `Is…` property, comparison, hash and equality check reads; it
        /// is set once in the constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Int32 _tag;
        /// <summary>
        /// One shared instance per tag, 0 through 5, created when the type initializes; each static
        /// case property returns the same object every time.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BasedOnKind _unique_ParentExpression = new BasedOnKind(0);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BasedOnKind _unique_ParentStatement = new BasedOnKind(1);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BasedOnKind _unique_ParentDeclaration = new BasedOnKind(2);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BasedOnKind _unique_ParentDeclarationName = new BasedOnKind(3);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BasedOnKind _unique_ParentListFirstItem = new BasedOnKind(4);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BasedOnKind _unique_ParentFirstDot = new BasedOnKind(5);

        /// <summary>
        /// The tag is stored without any range check, so an instance built here with a value
        /// outside 0–5 makes every `Is…` property false.
        /// </summary>
        [DebuggerNonUserCode]
        internal BasedOnKind(Int32 _tag) {
            this._tag = _tag;
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static BasedOnKind ParentExpression {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get { return _unique_ParentExpression; }
        }
        /// <summary>
        /// Tests the tag rather than the reference, so it also holds for a separately built
        /// instance with tag 0.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsParentExpression {
            [DebuggerNonUserCode]
            get { return _tag == 0; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static BasedOnKind ParentStatement {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get { return _unique_ParentStatement; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsParentStatement {
            [DebuggerNonUserCode]
            get { return _tag == 1; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static BasedOnKind ParentDeclaration {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get { return _unique_ParentDeclaration; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsParentDeclaration {
            [DebuggerNonUserCode]
            get { return _tag == 2; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static BasedOnKind ParentDeclarationName {
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            get { return _unique_ParentDeclarationName; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsParentDeclarationName {
            [DebuggerNonUserCode]
            get { return _tag == 3; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static BasedOnKind ParentListFirstItem {
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            get { return _unique_ParentListFirstItem; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsParentListFirstItem {
            [DebuggerNonUserCode]
            get { return _tag == 4; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static BasedOnKind ParentFirstDot {
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            get { return _unique_ParentFirstDot; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Boolean IsParentFirstDot {
            [DebuggerNonUserCode]
            get { return _tag == 5; }
        }
        /// <summary>
        /// Exposes the raw case number, which follows the declaration order; for example,
        /// `ParentFirstDot.Tag` is 5.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Int32 Tag {
            [DebuggerNonUserCode]
            get { return _tag; }
        }
        /// <summary>
        /// Feeds the debugger display attribute on the class, formatting this value through
        /// FSharp.Core's `%A` printer with the `+0.8` flags.
        /// </summary>
        [DebuggerNonUserCode]
        [SpecialName]
        internal Object __DebugDisplay() {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<BasedOnKind, String>, Unit, String, String>("%+0.8A")).Invoke(this);
        }
        /// <summary>
        /// Formats through FSharp.Core's `%A` printer, so the text comes from F#'s structured
        /// printing of this value rather than from the tag number.
        /// </summary>
        public override String ToString() {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<BasedOnKind, String>, Unit, String, String, BasedOnKind>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Orders by tag difference rather than -1/0/1; for example, `ParentStatement` (1) against
        /// `ParentFirstDot` (5) returns -4. A null argument returns 1, so null sorts before every
        /// case.
        /// </summary>
        public Int32 CompareTo(BasedOnKind obj) {
            if (this != null) {
                if (obj != null) {
                    Int32 tag1 = _tag;
                    Int32 tag2 = obj._tag;
                    return tag1 == tag2 ? 0 : tag1 - tag2;
                }
                return 1;
            }
            return obj == null ? 0 : -1;
        }
        /// <summary>
        /// A non-null argument of another type fails the cast with `InvalidCastException`; null
        /// passes the cast and returns 1.
        /// </summary>
        public Int32 CompareTo(Object obj) {
            return CompareTo((BasedOnKind)obj);
        }
        /// <summary>
        /// The comparer argument is not used; the result follows the same tag-difference rule as
        /// the typed overload.
        /// </summary>
        public Int32 CompareTo(Object obj, IComparer comp) {
            BasedOnKind basedOnKind = (BasedOnKind)obj;
            if (this != null) {
                if (basedOnKind != null) {
                    Int32 tag1 = _tag;
                    Int32 tag2 = basedOnKind._tag;
                    return tag1 == tag2 ? 0 : tag1 - tag2;
                }
                return 1;
            }
            return obj == null ? 0 : -1;
        }
        /// <summary>
        /// The tag itself serves as the hash, so equal cases get equal hashes and the six shared
        /// instances hash to 0–5; the comparer is not used.
        /// </summary>
        public Int32 GetHashCode(IEqualityComparer comp) {
            if (this != null) return _tag;
            return 0;
        }
        /// <summary>
        /// Routes through the comparer overload, so both hash paths give the same value.
        /// </summary>
        public sealed override Int32 GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// A null argument or one of another type gives false; otherwise only the tags decide the
        /// result.
        /// </summary>
        public Boolean Equals(Object obj, IEqualityComparer comp) {
            if (this != null) {
                if (obj is BasedOnKind other) {
                    Int32 tag1 = _tag;
                    Int32 tag2 = other._tag;
                    return tag1 == tag2;
                }
                return false;
            }
            return obj == null;
        }
        /// <summary>
        /// Two instances are equal exactly when their tags match, regardless of object identity.
        /// </summary>
        public Boolean Equals(BasedOnKind obj) {
            if (this != null) {
                if (obj != null) {
                    Int32 tag1 = _tag;
                    Int32 tag2 = obj._tag;
                    return tag1 == tag2;
                }
                return false;
            }
            return obj == null;
        }
        /// <summary>
        /// Anything that is not a `BasedOnKind`, including null, is unequal; otherwise the tag
        /// comparison in the typed overload decides.
        /// </summary>
        public sealed override Boolean Equals(Object obj) {
            return obj is BasedOnKind obj1 && Equals(obj1);
        }
    }
}
