/*
 * Models where a gap between tokens sits relative to braces as a four-case F# union with a single
 * shared instance per case. The static case properties hand out those instances, and each case is
 * told apart by its integer tag. Equality, hashing and ordering all read only that tag, so the
 * cases sort NoBraces, InBraces, AfterOpenBrace, BeforeCloseBrace. Text for display and ToString
 * comes from F#'s structured %A printf formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

public static partial class SyntaxUtils
{
    /// <summary>
    /// Where a gap between two tokens stands against braces: between a pair, right after an open brace,
    /// right before a close brace, or away from braces.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class BracesContext : IEquatable<BracesContext>, IStructuralEquatable, IComparable<BracesContext>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The tag values follow the order of the cases, and CompareTo and GetHashCode use these
        /// numbers directly.
        /// </summary>
        public static class Tags
        {
            public const int NoBraces = 0;
            public const int InBraces = 1;
            public const int AfterOpenBrace = 2;
            public const int BeforeCloseBrace = 3;
        }

        /// <summary>
        /// The case's tag, from 0 to 3; every comparison, hash and Is test below reads only this
        /// field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        /// <summary>
        /// One instance is built per case, once. The static case properties return these, so every
        /// use of a case shares the same object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BracesContext _unique_NoBraces = new BracesContext(0);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BracesContext _unique_InBraces = new BracesContext(1);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BracesContext _unique_AfterOpenBrace = new BracesContext(2);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BracesContext _unique_BeforeCloseBrace = new BracesContext(3);

        /// <summary>
        /// The constructor is internal, so code outside the assembly can get a case only through
        /// the four static properties.
        /// </summary>
        [DebuggerNonUserCode]
        internal BracesContext(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        public static BracesContext NoBraces
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get => _unique_NoBraces;
        }

        /// <summary>
        /// Tests the tag rather than reference identity, so it also holds for an instance built
        /// directly with tag 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNoBraces => _tag == 0;

        public static BracesContext InBraces
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get => _unique_InBraces;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsInBraces => _tag == 1;

        public static BracesContext AfterOpenBrace
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get => _unique_AfterOpenBrace;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAfterOpenBrace => _tag == 2;

        public static BracesContext BeforeCloseBrace
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            get => _unique_BeforeCloseBrace;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsBeforeCloseBrace => _tag == 3;

        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Debugger display text comes from F#'s %A structured formatting of this value.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<BracesContext, string>, Unit, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<BracesContext, string>, Unit, string, string, BracesContext>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Both untyped and typed comparisons end in the three-argument overload, so there is one
        /// ordering rule.
        /// </summary>
        public int CompareTo(BracesContext obj)
        {
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// The cast means that an object of another type throws InvalidCastException instead of
        /// returning a result.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((BracesContext)obj, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// Cases sort by tag.
        /// Null sorts before every case.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // Order comes from the tags alone. Example: AfterOpenBrace (2) against InBraces (1)
            // gives 1, and InBraces against itself gives 0.
            BracesContext other = (BracesContext)obj;
            if (other == null)
                return 1;
            if (_tag != other._tag)
                return _tag < other._tag ? -1 : 1;
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The hash is the tag itself, 0 to 3, which matches tag-based equality: equal cases
            // always hash alike.
            return _tag;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // A null reference or an object that is not a BracesContext is never equal; otherwise
            // only the tags are compared.
            if (!(obj is BracesContext other) || _tag != other._tag)
                return false;
            return true;
        }

        public bool Equals(BracesContext obj)
        {
            return Equals(obj, LanguagePrimitives.GenericEqualityComparer);
        }

        public sealed override bool Equals(object obj)
        {
            // Goes through the typed overload, so both entry points apply the same tag check.
            return obj is BracesContext other && Equals(other);
        }

    }
}
