/*
 * Stores brace layout settings as an immutable record and looks up preview text by name.
 * BracesOptionsRepository answers lookups from a static dictionary and uses its static constructor
 * to force BracesOptionsComparers' type initializer to run before any lookup. BracesOptions keeps
 * wrap and align choices for the opening and closing brace. It offers With methods that copy three
 * fields and replace one. It implements equality, hashing and ordering with FSharp.Core
 * LanguagePrimitives, and hands tie-breaking comparison and comparer-based equality to
 * BracesOptionsComparers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class BracesOptionsRepository
    {
        /// <summary>
        /// BracesOptionsComparers' static constructor fills it, run before any lookup.
        /// </summary>
        internal static IDictionary<string, string> nameToPreviewRepository;

        /// <summary>
        /// Runs on first use of this class, so GetPreviewCode only reads the dictionary after
        /// BracesOptionsComparers' initializer has run; RunClassConstructor does not rerun an
        /// initializer that has already run.
        /// </summary>
        static BracesOptionsRepository()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TriviaFormatting.BracesOptionsComparers).TypeHandle);
        }

        /// <summary>
        /// Unknown names yield null rather than an exception, so callers must check the result.
        /// </summary>
        public static string GetPreviewCode(string name)
        {
            string result = null;
            bool found = BracesOptionsRepository.nameToPreviewRepository.TryGetValue(name, out result);
            if (found)
                return result;
            else
                return null;
        }
    }

    /// <summary>
    /// All four fields are readonly and set only in the constructor, so changing a setting always
    /// means building a new instance.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class BracesOptions : IEquatable<BracesOptions>, IStructuralEquatable, IComparable<BracesOptions>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WrapOption openBraceWrap;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tuple<AlignKind, int> openBraceAlign;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WrapOption closeBraceWrap;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tuple<AlignKind, int> closeBraceAlign;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public WrapOption WrapOpenBrace
        {
            get
            {
                return this.openBraceWrap;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Tuple<AlignKind, int> AlignOpenBrace
        {
            get
            {
                return this.openBraceAlign;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public WrapOption WrapCloseBrace
        {
            get
            {
                return this.closeBraceWrap;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public Tuple<AlignKind, int> AlignCloseBrace
        {
            get
            {
                return this.closeBraceAlign;
            }
        }
        public BracesOptions(WrapOption wrapOpenBrace, Tuple<AlignKind, int> alignOpenBrace, WrapOption wrapCloseBrace, Tuple<AlignKind, int> alignCloseBrace)
        {
            this.openBraceWrap = wrapOpenBrace;
            this.openBraceAlign = alignOpenBrace;
            this.closeBraceWrap = wrapCloseBrace;
            this.closeBraceAlign = alignCloseBrace;
        }
        public override string ToString()
        {
            // Prints the record's fields by name using F#'s %+A structured format.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BracesOptions, string>>(new PrintfFormat<FSharpFunc<BracesOptions, string>, Unit, string, string, BracesOptions>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Orders by the open-brace wrap first, using F#'s generic comparer; any nonzero result is
        /// final, and only a tie goes, with both records, to
        /// BracesOptionsComparers.CompareBracesOptions. A null argument sorts first, so
        /// x.CompareTo(null) is 1.
        /// </summary>
        public int CompareTo(BracesOptions obj)
        {
            if ((object)this == null)
            {
                if ((object)obj == null)
                    return 0;
                else
                    return -1;
            }
            else
            {
                if ((object)obj == null)
                    return 1;
                else
                {
                    int comparison;
                    IComparer comparer = LanguagePrimitives.GenericComparer;
                    WrapOption ownWrap = this.openBraceWrap;
                    WrapOption otherWrap = obj.openBraceWrap;
                    comparison = ownWrap.CompareTo((object)otherWrap, comparer);
                    if (comparison < 0)
                        return comparison;
                    else if (comparison > 0)
                        return comparison;
                    else
                        return BracesOptionsComparers.CompareBracesOptions(this, obj, null);
                }
            }
        }
        /// <summary>
        /// A direct cast: an argument that is not a BracesOptions throws InvalidCastException,
        /// while null reaches the typed overload and gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((BracesOptions)obj);
        }
        /// <summary>
        /// Follows the same steps as the typed overload, but uses the caller's comparer for the
        /// open-brace wrap and passes it on to CompareBracesOptionsWith.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            BracesOptions other = (BracesOptions)obj;
            if ((object)this == null)
            {
                if ((object)other == null)
                    return 0;
                else
                    return -1;
            }
            else
            {
                if ((object)other == null)
                    return 1;
                else
                {
                    int comparison;
                    WrapOption ownWrap = this.openBraceWrap;
                    WrapOption otherWrap = other.openBraceWrap;
                    comparison = ownWrap.CompareTo((object)otherWrap, comp);
                    if (comparison < 0)
                        return comparison;
                    else if (comparison > 0)
                        return comparison;
                    else
                        return BracesOptionsComparers.CompareBracesOptionsWith(comp, this, other, null);
                }
            }
        }
        /// <summary>
        /// Mixes the fields from last to first: close align, close wrap, open align, open wrap. An
        /// align tuple contributes its kind's hash times 33 ((k &lt;&lt; 5) + k) XOR its integer,
        /// and each step adds the constant plus the previous hash shifted left 6 and right 2.
        /// Example: a kind hash of 2 with integer 0 gives 66, and with hash still 0 the first step
        /// is -1640531527 + 66 = -1640531461. Both tuples are dereferenced, so they must be
        /// non-null.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if ((object)this == null)
                return 0;
            else
            {
                int hash = 0;
                Tuple<AlignKind, int> align = this.closeBraceAlign;
                int kindHash = align.Item1.GetHashCode(comp);
                hash = -1640531527 + ((((kindHash << 5) + kindHash) ^ align.Item2) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (this.closeBraceWrap.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                align = this.openBraceAlign;
                kindHash = align.Item1.GetHashCode(comp);
                hash = -1640531527 + ((((kindHash << 5) + kindHash) ^ align.Item2) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (this.openBraceWrap.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
        }
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Null, or an object that is not a BracesOptions, gives false; otherwise
        /// BracesOptionsComparers.EqualBracesOptions does the field checks with the given comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if ((object)this == null)
            {
                if (obj == null)
                    return true;
                else
                    return false;
            }
            else
            {
                BracesOptions other = obj as BracesOptions;
                if ((object)other == null)
                    return false;
                else
                    return BracesOptionsComparers.EqualBracesOptions(this, other, comp, null);
            }
        }
        /// <summary>
        /// Each With method returns a new record that differs in one field and passes the other
        /// three through unchanged; this instance is not modified.
        /// </summary>
        public BracesOptions WithWrapOpenBrace(WrapOption wrap)
        {
            return new BracesOptions(wrap, this.openBraceAlign, this.closeBraceWrap, this.closeBraceAlign);
        }
        public BracesOptions WithAlignOpenBrace(Tuple<AlignKind, int> align)
        {
            return new BracesOptions(this.openBraceWrap, align, this.closeBraceWrap, this.closeBraceAlign);
        }
        public BracesOptions WithWrapCloseBrace(WrapOption wrap)
        {
            return new BracesOptions(this.openBraceWrap, this.openBraceAlign, wrap, this.closeBraceAlign);
        }
        public BracesOptions WithAlignCloseBrace(Tuple<AlignKind, int> align)
        {
            return new BracesOptions(this.openBraceWrap, this.openBraceAlign, this.closeBraceWrap, align);
        }
        /// <summary>
        /// Builds a fresh two-element array on every read, so a caller that edits it affects no one
        /// else; the values do not depend on this instance.
        /// </summary>
        public AlignKind[] PossibleAligns
        {
            get
            {
                return new AlignKind[2] { AlignKind.WithDeclaration, AlignKind.WithDeclarationName };
            }
        }
        /// <summary>
        /// Each read constructs a new record with both braces NoWrap and aligned WithDeclaration
        /// with integer 0, so two reads never return the same reference.
        /// </summary>
        public static BracesOptions Default
        {
            get
            {
                return new BracesOptions(WrapOption.NoWrap, new Tuple<AlignKind, int>(AlignKind.WithDeclaration, 0), WrapOption.NoWrap, new Tuple<AlignKind, int>(AlignKind.WithDeclaration, 0));
            }
        }
        /// <summary>
        /// Checks fields in declaration order and stops at the first difference; the align tuples
        /// are compared on both items by F# generic equality, not by reference.
        /// </summary>
        public bool Equals(BracesOptions obj)
        {
            if ((object)this == null)
            {
                if ((object)obj == null)
                    return true;
                else
                    return false;
            }
            else
            {
                if ((object)obj == null)
                    return false;
                else if (!this.openBraceWrap.Equals(obj.openBraceWrap))
                    return false;
                else if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<AlignKind, int>>(this.openBraceAlign, obj.openBraceAlign))
                    return false;
                else if (!this.closeBraceWrap.Equals(obj.closeBraceWrap))
                    return false;
                else
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<AlignKind, int>>(this.closeBraceAlign, obj.closeBraceAlign);
            }
        }
        /// <summary>
        /// Null or another type gives false; a BracesOptions goes to the typed Equals.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            BracesOptions other = obj as BracesOptions;
            if ((object)other == null)
                return false;
            else
                return this.Equals(other);
        }
    }
}
