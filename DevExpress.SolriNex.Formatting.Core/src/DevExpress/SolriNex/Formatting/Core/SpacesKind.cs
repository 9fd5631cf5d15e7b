/*
 * Represents a choice between two spacing kinds, NoSpace and Space, as a sealed class whose
 * instances differ only by an integer tag. Two shared static instances back the public NoSpace and
 * Space properties, and the IsNoSpace and IsSpace tests read the tag through Tag. Equality,
 * hashing and ordering all reduce to comparing tags, so an instance built by the internal
 * constructor with an existing tag behaves like the shared one. ToString and the debugger display
 * format the value through the F# core printf routines.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// Each instance holds only a tag. The value 0 means NoSpace and 1 means Space, so NoSpace
    /// sorts before Space.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed partial class SpacesKind : IEquatable<SpacesKind>, IStructuralEquatable, IComparable<SpacesKind>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Set once by the constructor; every comparison, hash and case test in this class reads
        /// only this value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Returned on each read of the NoSpace property, so those reads yield the same reference.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SpacesKind _unique_NoSpace = new SpacesKind(0);

        /// <summary>
        /// Returned on each read of the Space property, so those reads yield the same reference.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SpacesKind _unique_Space = new SpacesKind(1);

        /// <summary>
        /// Internal, so code outside the assembly gets instances only from the NoSpace and Space
        /// properties.
        /// </summary>
        [DebuggerNonUserCode]
        internal SpacesKind(int _tag)
        {
            this._tag = _tag;
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static SpacesKind NoSpace
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get { return SpacesKind._unique_NoSpace; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNoSpace
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == Tags.NoSpace;
            }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static SpacesKind Space
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get { return SpacesKind._unique_Space; }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSpace
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == Tags.Space;
            }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return this._tag;
            }
        }
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // The DebuggerDisplay attribute on the class calls this method, and its nq specifier
            // shows the returned string without quotes.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SpacesKind, string>>(new PrintfFormat<FSharpFunc<SpacesKind, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
        public override string ToString()
        {
            // The "%+A" format prints the value as its case name.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SpacesKind, string>>(new PrintfFormat<FSharpFunc<SpacesKind, string>, Unit, string, string, SpacesKind>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Orders by tag: for example, NoSpace.CompareTo(Space) gives 0 - 1 = -1, and
        /// Space.CompareTo(NoSpace) gives 1 - 0 = 1.
        /// </summary>
        public int CompareTo(SpacesKind obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = this._tag;
                    int num2 = obj._tag;
                    if (num == num2)
                    {
                        return 0;
                    }
                    // Tags are only 0 or 1, so this difference is always -1, 0 or 1 and cannot
                    // overflow. A null argument sorts before any instance.
                    return num - num2;    
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }
        public int CompareTo(object obj)
        {
            // A non-null argument of another type throws InvalidCastException from this cast. A
            // null argument reaches the typed overload.
            return this.CompareTo((SpacesKind)obj);
        }
        public int CompareTo(object obj, IComparer comp)
        {
            // The comparer is ignored, because a tag compares the same way under any comparer.
            SpacesKind spacesKind = (SpacesKind)obj;
            if (this != null)
            {
                // The argument is cast again only for the null test; a non-null argument of
                // another type has already thrown InvalidCastException at the cast above.
                if ((SpacesKind)obj != null)
                {
                    int num = this._tag;
                    int num2 = spacesKind._tag;
                    if (num == num2)
                    {
                        return 0;
                    }
                    // The same tag difference as the typed overload, so both orderings agree.
                    return num - num2;    
                }
                return 1;
            }
            if ((SpacesKind)obj != null)
            {
                return -1;
            }
            return 0;
        }
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                // The hash is the tag, either 0 or 1. This matches Equals, which also compares
                // only tags.
                return this._tag;
            }
            return 0;
        }
        public sealed override int GetHashCode()
        {
            // Passes the generic equality comparer, which the overload ignores, so the hash is
            // still the tag.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                // Uses as rather than a cast, so an argument of another type yields false instead
                // of throwing, unlike CompareTo(object, IComparer).
                SpacesKind spacesKind = obj as SpacesKind;
                if (spacesKind != null)
                {
                    int num = this._tag;
                    int num2 = spacesKind._tag;
                    return num == num2;
                }
                return false;
            }
            return obj == null;
        }
        /// <summary>
        /// Two instances with the same tag are equal even when they are different objects, for
        /// example one made by the internal constructor with tag 1 and the shared Space instance.
        /// </summary>
        public bool Equals(SpacesKind obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = this._tag;
                    int num2 = obj._tag;
                    return num == num2;    
                }
                return false;
            }
            return obj == null;
        }
        public sealed override bool Equals(object obj)
        {
            // Null or any other type gives false here rather than throwing.
            SpacesKind spacesKind = obj as SpacesKind;
            if (spacesKind != null)
            {
                // Hands off to the typed overload once the type is known, so both Equals paths
                // compare tags the same way.
                return this.Equals(spacesKind);
            }
            return false;
        }
    }
}
