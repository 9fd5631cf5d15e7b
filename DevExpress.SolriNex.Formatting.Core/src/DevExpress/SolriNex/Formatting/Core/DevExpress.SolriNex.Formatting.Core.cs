/*
 * Defines two immutable data types for the formatter. TokenOptions is a record that bundles a
 * trivia provider function, a syntax node, a wrap flag, a cascade indent and a token kind. All
 * five are set in the constructor and exposed through read-only properties. AlignKind is a
 * six-case union whose cases are shared instances told apart only by an integer tag. Its ordering,
 * equality and hashing all reduce to that tag, so cases sort in declaration order and equal cases
 * hash alike. Both types print themselves with F# structured printf formatting, and AlignKind also
 * maps each case to a readable label.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.CodeAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Reflection;
namespace DevExpress.SolriNex.Formatting.Core{
    [Serializable()]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TokenOptions
    {
        /// <summary>
        /// The provider is a curried F# function. It takes a bool first, then a TokenKind, and
        /// returns a pair of UserTrivia lists. Callers supply both arguments, either through two
        /// Invoke steps or a fast multi-argument invoke.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>> provider;
        /// <summary>
        /// The field indices 0 to 4 on these properties follow the constructor's parameter order.
        /// F# reflection and the %A printer read the record's fields in that order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>> Provider
        {
            get
            {
                return this.provider;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SyntaxNode satisfiedNode;
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SyntaxNode SatisfiedNode
        {
            get
            {
                return this.satisfiedNode;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool hasWrapIfLong;
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public bool HasWrapIfLong
        {
            get
            {
                return this.hasWrapIfLong;
            }
        }

        /// <summary>
        /// The constructor applies no range check, so any int is stored as given, including zero or
        /// a negative value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int cascadeIndent;
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int CascadeIndent
        {
            get
            {
                return this.cascadeIndent;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TokenKind kind;
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public TokenKind Kind
        {
            get
            {
                return this.kind;
            }
        }


        /// <summary>
        /// Each argument is stored unchecked, so a null provider or null node is accepted here and
        /// only fails where it is later used.
        /// </summary>
        public TokenOptions(FSharpFunc<bool, FSharpFunc<TokenKind, Tuple<FSharpList<UserTrivia>, FSharpList<UserTrivia>>>> provider, SyntaxNode satisfiedNode, bool hasWrapIfLong, int cascadeIndent, TokenKind kind) {
            this.provider = provider;
            this.satisfiedNode = satisfiedNode;
            this.hasWrapIfLong = hasWrapIfLong;
            this.cascadeIndent = cascadeIndent;
            this.kind = kind;
        }

        /// <summary>
        /// The "%+A" format prints the record structurally, field by field, in the order given by
        /// the CompilationMapping indices.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TokenOptions, string>>(new PrintfFormat<FSharpFunc<TokenOptions, string>, Unit, string, string, TokenOptions>("%+A")).Invoke(this);
        }
    }

    [Serializable()]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed partial class AlignKind : IEquatable<AlignKind>, IStructuralEquatable, IComparable<AlignKind>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The tag identifies the case, from 0 to 5 in declaration order. Every comparison,
        /// equality test and hash below is computed from this value alone.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Each case has one shared instance, so WithExpression always returns the same object.
        /// Equality compares tags rather than references, so a separately built AlignKind(0) still
        /// equals it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AlignKind _unique_WithExpression = new AlignKind(0);

        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static AlignKind WithExpression
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return _unique_WithExpression;
            }
        }

        /// <summary>
        /// The Is* properties test only the tag. An instance whose tag matches no case answers
        /// false to all six.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWithExpression
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._tag == 0;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AlignKind _unique_WithStatement = new AlignKind(1);

        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static AlignKind WithStatement
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get
            {
                return _unique_WithStatement;
            }
        }

        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWithStatement
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._tag == 1;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AlignKind _unique_WithDeclarationName = new AlignKind(2);

        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static AlignKind WithDeclarationName
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get
            {
                return _unique_WithDeclarationName;
            }
        }

        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWithDeclarationName
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._tag == 2;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AlignKind _unique_WithDeclaration = new AlignKind(3);

        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static AlignKind WithDeclaration
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            get
            {
                return _unique_WithDeclaration;
            }
        }

        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWithDeclaration
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._tag == 3;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AlignKind _unique_WithFirstListItem = new AlignKind(4);

        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static AlignKind WithFirstListItem
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            get
            {
                return _unique_WithFirstListItem;
            }
        }

        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWithFirstListItem
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._tag == 4;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AlignKind _unique_WithFirstDot = new AlignKind(5);

        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static AlignKind WithFirstDot
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            get
            {
                return _unique_WithFirstDot;
            }
        }

        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWithFirstDot
        {
            [DebuggerNonUserCode()]
            get
            {
                return this._tag == 5;
            }
        }

        /// <summary>
        /// The constructor is internal and does no validation. A tag outside 0 to 5 yields an
        /// instance that none of the Is* properties recognises.
        /// </summary>
        [DebuggerNonUserCode()]
        internal AlignKind(int _tag) {
            this._tag = _tag;
        }

        [SpecialName()]
        [DebuggerNonUserCode()]
        internal object __DebugDisplay() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AlignKind, string>>(new PrintfFormat<FSharpFunc<AlignKind, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AlignKind, string>>(new PrintfFormat<FSharpFunc<AlignKind, string>, Unit, string, string, AlignKind>("%+A")).Invoke(this);
        }

        /// <summary>
        /// The result is the difference of the tags. For example, WithFirstDot (5) compared with
        /// WithStatement (1) gives 4, and the reverse gives -4. Only the sign is meaningful. A null
        /// argument returns 1, so any case sorts after null.
        /// </summary>
        public int CompareTo(AlignKind obj) {
            if (this != null) {
                if (obj != null) {
                    int num = this._tag;
                    int num2 = obj._tag;
                    if (num == num2) {
                        return 0;
                    }
                    return num - num2;
                }
                return 1;
            } else if (obj != null) {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The cast throws InvalidCastException when the argument is not an AlignKind. A null
        /// argument casts to null and yields 1.
        /// </summary>
        public int CompareTo(object obj) {
            return this.CompareTo((AlignKind)obj);
        }

        /// <summary>
        /// The comparer argument is not used. Ordering is the same tag difference as the typed
        /// overload, with the same cast and the same null handling.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            AlignKind alignKind = (AlignKind)obj;
            if (this != null) {
                if (alignKind != null) {
                    int num = this._tag;
                    int num2 = alignKind._tag;
                    if (num == num2) {
                        return 0;
                    }
                    return num - num2;
                }
                return 1;
            } else if (alignKind != null) {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The hash is the tag itself, so WithFirstDot hashes to 5. The comparer is ignored. Equal
        /// cases always share a hash, which keeps this consistent with Equals.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            if (this != null) {
                return this._tag;
            }
            return 0;
        }

        /// <summary>
        /// This routes through the generic equality comparer, which the overload above ignores, so
        /// the result is simply the tag.
        /// </summary>
        public sealed override int GetHashCode() {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// This uses "as" rather than a cast, so an argument of any other type yields false instead
        /// of throwing. That differs from CompareTo(object, IComparer).
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            if (this != null) {
                AlignKind alignKind = obj as AlignKind;
                if (alignKind != null) {
                    int num = this._tag;
                    int num2 = alignKind._tag;
                    return num == num2;
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(AlignKind obj) {
            if (this != null) {
                if (obj != null) {
                    int num = this._tag;
                    int num2 = obj._tag;
                    return num == num2;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// A null argument or one of another type returns false before the typed Equals is reached.
        /// </summary>
        public sealed override bool Equals(object obj) {
            AlignKind alignKind = obj as AlignKind;
            if (alignKind != null) {
                return this.Equals(alignKind);
            }
            return false;
        }

        /// <summary>
        /// Each case maps to a label, and the two-word cases are split with a space. Both the
        /// default branch and the fall-through after the switch return "Expression", so a tag
        /// matching none of the Tags constants is labelled like WithExpression.
        /// </summary>
        public string DisplayName {
            get {
                switch (this.Tag) {
                    case Tags.WithExpression:
                        return "Expression";

                    case Tags.WithStatement:
                        return "Statement";

                    case Tags.WithDeclarationName:
                        return "Declaration Name";

                    case Tags.WithDeclaration:
                        return "Declaration";

                    case Tags.WithFirstListItem:
                        return "First Item";

                    case Tags.WithFirstDot:
                        return "First Dot";

                    default:
                        break;
                }
                return "Expression";
            }
        }

        /// <summary>
        /// This exposes the raw integer tag. DisplayName switches on it against the Tags constants.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag {
            [DebuggerNonUserCode()]
            get {
                return this._tag;
            }
        }
    }
}
