/*
 * Defines two closed option types for wrapping settings, marked with FSharp.Core union attributes:
 * WrapKind says whether a break goes before or after, and WrapOption chooses no wrap, wrap if
 * long, or wrap, carrying a WrapKind in the last two cases. Each case has an integer tag (0, 1, 2
 * in declaration order), and that tag drives equality, hashing and ordering. Options therefore
 * sort NoWrap, WrapIfLong, Wrap, and ties are broken by the carried kind. Values come from the
 * static properties and New* factories. WithKind swaps the carried kind, and DisplayName and
 * GetCascadeIndent turn a setting into a label or an indent amount.
 */
namespace DevExpress.SolriNex.Formatting.Core
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using Microsoft.FSharp.Core;

    /// <summary>
    /// Two-case value whose identity is its _tag alone, so any two instances with the same tag are
    /// equal, hash alike and compare as 0, whether or not they are the same object.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class WrapKind : IEquatable<WrapKind>, IStructuralEquatable, IComparable<WrapKind>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// 0 means WrapBefore and 1 means WrapAfter; it is set once in the constructor and is the
        /// only state that equality, hashing and ordering read.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Returns a shared instance, so repeated reads give the same object; code should still
        /// compare with Equals or Tag, because equality is by tag, not by reference.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static WrapKind WrapBefore
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return WrapKind._unique_WrapBefore;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWrapBefore
        {
            get
            {
                // Tag reads _tag, so this is true exactly for instances built with tag 0.
                return this.Tag == 0;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static WrapKind WrapAfter
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get
            {
                return WrapKind._unique_WrapAfter;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWrapAfter
        {
            get
            {
                return this.Tag == 1;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            get
            {
                return this._tag;
            }
        }

        /// <summary>
        /// Feeds the DebuggerDisplay attribute above, printing the value with the FSharp.Core
        /// "%+0.8A" structured format.
        /// </summary>
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WrapKind, string>>(new PrintfFormat<FSharpFunc<WrapKind, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Uses FSharp.Core structured printing with "%+A", so the text names the case rather than
        /// the class.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WrapKind, string>>(new PrintfFormat<FSharpFunc<WrapKind, string>, Unit, string, string, WrapKind>("%+A")).Invoke(this);
        }

        /// <summary>
        /// A null argument sorts below any instance. Otherwise the result is the tag difference:
        /// WrapAfter compared with WrapBefore gives 1 - 0 = 1, and the reverse gives -1.
        /// </summary>
        public int CompareTo(WrapKind obj)
        {
            if (object.ReferenceEquals(this, null))
            {
                if (object.ReferenceEquals(obj, null))
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (object.ReferenceEquals(obj, null))
                {
                    return 1;
                }
                else
                {
                    int i = this._tag;
                    int j = obj._tag;
                    if (i != j)
                    {
                        return i - j;
                    }
                    return 0;
                }
            }
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for an argument that is not a WrapKind; a null
            // argument casts to null and yields 1.
            return this.CompareTo((WrapKind)obj);
        }

        /// <summary>
        /// The comparer is not consulted because only two integers are compared; the ordering
        /// matches CompareTo(WrapKind).
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            WrapKind formattingWrapKind = (WrapKind)obj;
            if (object.ReferenceEquals(this, null))
            {
                // WrapKind defines no == operator, so this is a reference test against null.
                if ((WrapKind)obj == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if ((WrapKind)obj == null)
                {
                    return 1;
                }
                else
                {
                    int x = this._tag;
                    int y = formattingWrapKind._tag;
                    if (x != y)
                    {
                        return x - y;
                    }
                    return 0;
                }
            }
        }

        /// <summary>
        /// The hash is the tag itself, 0 or 1, which keeps it consistent with Equals comparing tags
        /// only.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (object.ReferenceEquals(this, null))
            {
                return 0;
            }
            else
            {
                return this._tag;
            }
        }

        /// <summary>
        /// Routes through the comparer overload so both hash paths give the same number.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// An argument of another type, or null, gives false here instead of throwing as
        /// CompareTo(object) does.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (object.ReferenceEquals(this, null))
            {
                return object.ReferenceEquals(obj, null);
            }
            else
            {
                WrapKind formattingWrapKind = obj as WrapKind;
                if (formattingWrapKind != null)
                {
                    int i = this._tag;
                    int j = formattingWrapKind._tag;
                    return i == j;
                }
                return false;
            }
        }

        /// <summary>
        /// Same tag test as the comparer overload, without the type check, since the argument is
        /// already a WrapKind.
        /// </summary>
        public bool Equals(WrapKind obj)
        {
            if (object.ReferenceEquals(this, null))
            {
                return object.ReferenceEquals(obj, null);
            }
            else
            {
                if (object.ReferenceEquals(obj, null))
                {
                    return false;
                }
                else
                {
                    int x = this._tag;
                    int y = obj._tag;
                    return x == y;
                }
            }
        }

        /// <summary>
        /// A null or foreign-typed argument fails the as cast and returns false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            WrapKind formattingWrapKind = obj as WrapKind;
            if (formattingWrapKind != null)
            {
                return this.Equals(formattingWrapKind);
            }
            return false;
        }

        /// <summary>
        /// Internal, so code outside the assembly cannot create values and must use WrapBefore or
        /// WrapAfter.
        /// </summary>
        [DebuggerNonUserCode]
        internal WrapKind(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Backing instance for WrapBefore, created once when the type is initialized.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly WrapKind _unique_WrapBefore = new WrapKind(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly WrapKind _unique_WrapAfter = new WrapKind(1);
        /// <summary>
        /// Only tag 1 maps to "After"; every other tag, including 0, maps to "Before".
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (this.Tag == 1)
                {
                    return "After";
                }
                else
                {
                    return "Before";
                }
            }
        }
    }

    /// <summary>
    /// Abstract base whose case is the runtime subclass rather than a stored field, so each case
    /// test below is an is check against _NoWrap, WrapIfLong or Wrap.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class WrapOption : IEquatable<WrapOption>, IStructuralEquatable, IComparable<WrapOption>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// One shared NoWrap instance; NoWrap carries no data, so every NoWrap is equal anyway.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly WrapOption _unique_NoWrap = new WrapOption._NoWrap();

        /// <summary>
        /// Internal constructor, so only the nested case classes in this assembly can derive from
        /// WrapOption.
        /// </summary>
        [DebuggerNonUserCode]
        internal WrapOption()
        {
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static WrapOption NoWrap
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return WrapOption._unique_NoWrap;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNoWrap
        {
            get
            {
                // The type test on the hidden _NoWrap class is how a NoWrap value is told apart.
                return this is WrapOption._NoWrap;
            }
        }

        /// <summary>
        /// Case carrying the WrapKind that says where the break goes when wrapping happens only for
        /// long input.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(WrapOption.WrapIfLongDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class WrapIfLong : WrapOption
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly WrapKind item;
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public WrapKind Item
            {
                get
                {
                    return this.item;
                }
            }

            [DebuggerNonUserCode]
            internal WrapIfLong(WrapKind item)
            {
                this.item = item;
            }
        }

        /// <summary>
        /// Each call allocates a new object, so two results of NewWrapIfLong(WrapKind.WrapAfter)
        /// are different references that are still Equals and compare as 0.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static WrapOption NewWrapIfLong(WrapKind item)
        {
            return (WrapOption)new WrapOption.WrapIfLong(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWrapIfLong
        {
            get
            {
                return this is WrapOption.WrapIfLong;
            }
        }

        /// <summary>
        /// Case carrying the WrapKind for unconditional wrapping.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(WrapOption.WrapDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Wrap : WrapOption
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly WrapKind item;
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public WrapKind Item
            {
                get
                {
                    return this.item;
                }
            }

            [DebuggerNonUserCode]
            internal Wrap(WrapKind item)
            {
                this.item = item;
            }
        }

        /// <summary>
        /// Like NewWrapIfLong, this returns a fresh object on every call.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static WrapOption NewWrap(WrapKind item)
        {
            return (WrapOption)new WrapOption.Wrap(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWrap
        {
            get
            {
                return this is WrapOption.Wrap;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            get
            {
                // The Wrap test comes first and anything that is neither Wrap nor WrapIfLong falls
                // through to 0, which is how NoWrap gets tag 0.
                return this is WrapOption.Wrap ? 2 : (this is WrapOption.WrapIfLong ? 1 : 0);
            }
        }

        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WrapOption, string>>(new PrintfFormat<FSharpFunc<WrapOption, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WrapOption, string>>(new PrintfFormat<FSharpFunc<WrapOption, string>, Unit, string, string, WrapOption>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders first by case tag and then, for equal tags, by the carried WrapKind.
        /// </summary>
        public int CompareTo(WrapOption obj)
        {
            if (object.ReferenceEquals(this, null))
            {
                if (object.ReferenceEquals(obj, null))
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (object.ReferenceEquals(obj, null))
                {
                    return 1;
                }
                else
                {
                    int x = this is WrapOption.Wrap ? 2 : (this is WrapOption.WrapIfLong ? 1 : 0);
                    int y = obj is WrapOption.Wrap ? 2 : (obj is WrapOption.WrapIfLong ? 1 : 0);
                    if (x != y)
                    {
                        // Example: Wrap(WrapBefore) against WrapIfLong(WrapAfter) gives tags 2 and
                        // 1, so 2 - 1 = 1 and the carried kinds are never looked at.
                        return x - y;
                    }
                    else
                    {
                        // Equal tags mean both objects are the same subclass, so the casts of obj
                        // hold; for two Wraps with WrapAfter and WrapBefore the item comparison
                        // gives 1 - 0 = 1, and NoWrap pairs give 0.
                        return this is WrapOption.WrapIfLong ? ((WrapOption.WrapIfLong)this).item.CompareTo((object)((WrapOption.WrapIfLong)(object)obj).item, LanguagePrimitives.GenericComparer) : (this is WrapOption.Wrap ? ((WrapOption.Wrap)this).item.CompareTo((object)((WrapOption.Wrap)(object)obj).item, LanguagePrimitives.GenericComparer) : 0);
                    }
                }
            }
        }

        public int CompareTo(object obj)
        {
            // A non-WrapOption argument throws InvalidCastException, as in WrapKind.
            return this.CompareTo((WrapOption)obj);
        }

        /// <summary>
        /// Same ordering as CompareTo(WrapOption), but passes the caller's comparer down to the
        /// WrapKind comparison.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            WrapOption formattingWrapOption = (WrapOption)obj;
            if (object.ReferenceEquals(this, null))
            {
                if ((WrapOption)obj == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if ((WrapOption)obj == null)
                {
                    return 1;
                }
                else
                {
                    int x = this is WrapOption.Wrap ? 2 : (this is WrapOption.WrapIfLong ? 1 : 0);
                    int y = formattingWrapOption is WrapOption.Wrap ? 2 : (formattingWrapOption is WrapOption.WrapIfLong ? 1 : 0);
                    if (x != y)
                    {
                        return x - y;
                    }
                    else
                    {
                        return this is WrapOption.WrapIfLong ? ((WrapOption.WrapIfLong)this).item.CompareTo((object)((WrapOption.WrapIfLong)(object)formattingWrapOption).item, comp) : (this is WrapOption.Wrap ? ((WrapOption.Wrap)this).item.CompareTo((object)((WrapOption.Wrap)(object)formattingWrapOption).item, comp) : 0);
                    }
                }
            }
        }

        /// <summary>
        /// Case hashes mix the carried kind's hash with a per-case amount, so the two data cases
        /// hash differently even when their kinds match.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (object.ReferenceEquals(this, null))
            {
                return 0;
            }
            else
            {
                // Worked values: WrapIfLong(WrapAfter) is -1640531527 + (1 + (64 + 0)) =
                // -1640531461; Wrap(WrapBefore) is -1640531527 + (0 + (128 + 0)) = -1640531399;
                // NoWrap reaches the last branch and hashes to 0.
                return this is WrapOption.WrapIfLong ? -1640531527 + (((WrapOption.WrapIfLong)this).item.GetHashCode(comp) + ((1 << 6) + (1 >> 2))) : (this is WrapOption.Wrap ? -1640531527 + (((WrapOption.Wrap)this).item.GetHashCode(comp) + ((2 << 6) + (2 >> 2))) : (this is WrapOption.Wrap ? 2 : (this is WrapOption.WrapIfLong ? 1 : 0)));
            }
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks the case tags first, then compares the carried kinds through the given comparer;
        /// two NoWraps are equal with no further check.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (object.ReferenceEquals(this, null))
            {
                return object.ReferenceEquals(obj, null);
            }
            else
            {
                WrapOption formattingWrapOption = obj as WrapOption;
                if (formattingWrapOption != null)
                {
                    int x = this is WrapOption.Wrap ? 2 : (this is WrapOption.WrapIfLong ? 1 : 0);
                    int y = formattingWrapOption is WrapOption.Wrap ? 2 : (formattingWrapOption is WrapOption.WrapIfLong ? 1 : 0);
                    if (x == y)
                    {
                        // The final true covers tag 0, the NoWrap case, which has no data to
                        // compare.
                        return this is WrapOption.WrapIfLong ? ((WrapOption.WrapIfLong)this).item.Equals((object)((WrapOption.WrapIfLong)(object)formattingWrapOption).item, comp) : (this is WrapOption.Wrap ? ((WrapOption.Wrap)this).item.Equals((object)((WrapOption.Wrap)(object)formattingWrapOption).item, comp) : true);
                    }
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// Mirrors the comparer overload, but calls WrapKind.Equals(WrapKind) directly on the
        /// carried kinds.
        /// </summary>
        public bool Equals(WrapOption obj)
        {
            if (object.ReferenceEquals(this, null))
            {
                return object.ReferenceEquals(obj, null);
            }
            else
            {
                if (object.ReferenceEquals(obj, null))
                {
                    return false;
                }
                else
                {
                    int x = this is WrapOption.Wrap ? 2 : (this is WrapOption.WrapIfLong ? 1 : 0);
                    int y = obj is WrapOption.Wrap ? 2 : (obj is WrapOption.WrapIfLong ? 1 : 0);
                    if (x == y)
                    {
                        return this is WrapOption.WrapIfLong ? ((WrapOption.WrapIfLong)this).item.Equals(((WrapOption.WrapIfLong)(object)obj).item) : (this is WrapOption.Wrap ? ((WrapOption.Wrap)this).item.Equals(((WrapOption.Wrap)(object)obj).item) : true);
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Falls back to false for null or a non-WrapOption, then defers to the typed overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            WrapOption formattingWrapOption = obj as WrapOption;
            if (formattingWrapOption != null)
            {
                return this.Equals(formattingWrapOption);
            }
            return false;
        }

        /// <summary>
        /// Hidden case class for NoWrap, reachable only through the NoWrap property and recognized
        /// by type tests.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(WrapOption.NoWrapDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _NoWrap : WrapOption
        {
            [DebuggerNonUserCode]
            internal _NoWrap()
            {
            }
        }
        /// <summary>
        /// Keeps the current case and replaces only the carried kind. For example,
        /// Wrap(WrapBefore).WithKind(WrapKind.WrapAfter) yields a new Wrap(WrapAfter), while NoWrap
        /// ignores the argument and returns itself.
        /// </summary>
        public WrapOption WithKind(WrapKind kind)
        {
            if (this is WrapOption.WrapIfLong)
            {
                return WrapOption.NewWrapIfLong(kind);
            }
            if (this is WrapOption.Wrap)
            {
                return WrapOption.NewWrap(kind);
            }
            return this;
        }

        /// <summary>
        /// Debugger proxy for NoWrap; with no data to show, it only holds the instance.
        /// </summary>
        internal class NoWrapDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WrapOption._NoWrap _obj;
            [DebuggerNonUserCode]
            public NoWrapDebugView(WrapOption._NoWrap obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy for WrapIfLong, exposing just its carried WrapKind as Item.
        /// </summary>
        internal class WrapIfLongDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WrapOption.WrapIfLong _obj;
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public WrapKind Item
            {
                get
                {
                    return this._obj.item;
                }
            }

            [DebuggerNonUserCode]
            public WrapIfLongDebugView(WrapOption.WrapIfLong obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy for Wrap, exposing just its carried WrapKind as Item.
        /// </summary>
        internal class WrapDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WrapOption.Wrap _obj;
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public WrapKind Item
            {
                get
                {
                    return this._obj.item;
                }
            }

            [DebuggerNonUserCode]
            public WrapDebugView(WrapOption.Wrap obj)
            {
                this._obj = obj;
            }
        }
        public string DisplayName
        {
            get
            {
                if (this is WrapOption.WrapIfLong)
                {
                    // The embedded CRLF splits this label over two lines; the other cases have
                    // single-line labels.
                    return "Wrap if long\r\nor multiline";
                }
                if (this is WrapOption.Wrap)
                {
                    return "Wrap";
                }
                return "No Wrap";
            }
        }
        /// <summary>
        /// Same test as IsWrapIfLong.
        /// </summary>
        public bool IsWrapLong
        {
            get
            {
                return this is WrapOption.WrapIfLong;
            }
        }
        /// <summary>
        /// Returns the int half of the tuple for either wrapping case and 0 for NoWrap; the first
        /// element's type a is never read. Example: Wrap with align ("x", 4) gives 4, and NoWrap
        /// with the same tuple gives 0 without touching it.
        /// </summary>
        public int GetCascadeIndent<a>(Tuple<a, int> align)
        {
            if (this is WrapOption._NoWrap)
            {
                return 0;
            }
            return align.Item2;
        }
    }
}
