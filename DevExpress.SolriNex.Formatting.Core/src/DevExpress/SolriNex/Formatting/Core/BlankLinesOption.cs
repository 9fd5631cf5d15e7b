/*
 * Represents a blank-line formatting setting as a closed set of eight cases, each carrying one
 * payload: a FullBlankLinesOptions for the region, namespace and type cases, an
 * AroundBlankLinesOptions for the method, single-line method, property and field cases, and a
 * KeepBlankLinesOptions for the keep case. Outside this assembly, values can be created only
 * through the static New* factories, because every constructor is internal; each factory builds
 * one nested case class, and that class passes its fixed number to the base constructor, which
 * stores it in _tag. Every comparison, equality and hashing member reads that tag first and then
 * casts the operands to the matching case class to reach the payload, so a case's tag and its
 * runtime class must always agree. Ordering goes by tag first and payload second, and text output
 * and the debugger display both use FSharp.Core's structured printf formatting, with one debugger
 * view class per case exposing its payload.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class BlankLinesOption : IEquatable<BlankLinesOption>, IStructuralEquatable, IComparable<BlankLinesOption>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case number, from 0 to 7 for the eight nested case classes. It is fixed at construction
        /// and never reassigned, and the switch statements below branch on it. If a new case is
        /// added, it needs a distinct number here and a branch in every switch below, or it falls
        /// into the default branch.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Internal, so only code in this assembly, in practice the nested case classes through
        /// their base(n) calls, can create instances. The argument is stored unchecked, so the
        /// caller must pass the number that matches its own case class.
        /// </summary>
        [DebuggerNonUserCode]
        internal BlankLinesOption(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Factory for case 0; it wraps the given FullBlankLinesOptions unchanged and returns it
        /// typed as the base class. The argument is not checked, so a null payload is stored as is
        /// and only fails later, when a comparison or hash dereferences it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static BlankLinesOption NewRegionBlankLines(FullBlankLinesOptions item)
        {
            return new BlankLinesOption.RegionBlankLines(item);
        }

        /// <summary>
        /// Case test for case 0: true when Tag equals the Tags constant for the region case. It is
        /// hidden from the debugger's member list because the debugger display already names the
        /// case.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsRegionBlankLines
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == Tags.RegionBlankLines;
            }
        }

        /// <summary>
        /// Factory for case 1; it takes the same FullBlankLinesOptions payload type as cases 0 and
        /// 2. The tag alone tells the three apart, so two values with equal payloads are still
        /// unequal when they were built by different factories.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static BlankLinesOption NewNamespaceBlankLines(FullBlankLinesOptions item)
        {
            return new BlankLinesOption.NamespaceBlankLines(item);
        }

        /// <summary>
        /// True when the stored tag matches the namespace case. Callers typically test this before
        /// casting to NamespaceBlankLines to read Item, because a cast to the wrong case class
        /// throws InvalidCastException.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNamespaceBlankLines
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == Tags.NamespaceBlankLines;
            }
        }

        /// <summary>
        /// Factory for case 2; it wraps a FullBlankLinesOptions as a TypeBlankLines and passes the
        /// argument through without checking it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static BlankLinesOption NewTypeBlankLines(FullBlankLinesOptions item)
        {
            return new BlankLinesOption.TypeBlankLines(item);
        }

        /// <summary>
        /// Case test for case 2; like the other Is* properties, it reads only the integer tag and
        /// never looks at the payload.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeBlankLines
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == Tags.TypeBlankLines;
            }
        }

        /// <summary>
        /// Factory for case 3, the first of four cases whose payload is an AroundBlankLinesOptions.
        /// Cases 3 to 6 share that payload type and differ only in their tag.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static BlankLinesOption NewMethodBlankLines(AroundBlankLinesOptions item)
        {
            return new BlankLinesOption.MethodBlankLines(item);
        }

        /// <summary>
        /// True for the method case. The test reads only the tag, so it stays cheap even when the
        /// payload is large.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsMethodBlankLines
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == Tags.MethodBlankLines;
            }
        }

        /// <summary>
        /// Factory for case 4; it builds a SingleLineMethodBlankLines around the given
        /// AroundBlankLinesOptions.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static BlankLinesOption NewSingleLineMethodBlankLines(AroundBlankLinesOptions item)
        {
            return new BlankLinesOption.SingleLineMethodBlankLines(item);
        }

        /// <summary>
        /// Case test for case 4; it compares Tag with the constant for the single-line method case.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSingleLineMethodBlankLines
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == Tags.SingleLineMethodBlankLines;
            }
        }

        /// <summary>
        /// Factory for case 5; it wraps an AroundBlankLinesOptions in a PropertyBlankLines.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static BlankLinesOption NewPropertyBlankLines(AroundBlankLinesOptions item)
        {
            return new BlankLinesOption.PropertyBlankLines(item);
        }

        /// <summary>
        /// True only when the stored tag is the property case's number.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPropertyBlankLines
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == Tags.PropertyBlankLines;
            }
        }

        /// <summary>
        /// Factory for case 6, the last of the AroundBlankLinesOptions cases.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        public static BlankLinesOption NewFieldBlankLines(AroundBlankLinesOptions item)
        {
            return new BlankLinesOption.FieldBlankLines(item);
        }

        /// <summary>
        /// Case test for case 6; it reads the tag and nothing else.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFieldBlankLines
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == Tags.FieldBlankLines;
            }
        }

        /// <summary>
        /// Factory for case 7, the only case that carries a KeepBlankLinesOptions. It also has the
        /// highest tag, so it sorts after every other case under CompareTo.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
        public static BlankLinesOption NewKeepBlankLines(KeepBlankLinesOptions item)
        {
            return new BlankLinesOption.KeepBlankLines(item);
        }

        /// <summary>
        /// True for the keep case. Because cases 0 to 6 never carry this payload type, a true
        /// result guarantees that Item on the KeepBlankLines cast is a KeepBlankLinesOptions.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsKeepBlankLines
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == Tags.KeepBlankLines;
            }
        }

        /// <summary>
        /// Public read-only view of _tag. Every switch in this class dispatches on it, and the Is*
        /// properties compare it with the Tags constants.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        /// <summary>
        /// Text for the DebuggerDisplay attributes on this class and on each case class. It uses
        /// the %A structured format with the + flag and a 0.8 width and precision spec, so the
        /// shown text comes from FSharp.Core's printer rather than from ToString.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BlankLinesOption, string>>((PrintfFormat<FSharpFunc<BlankLinesOption, string>, Unit, string, string, string>)new PrintfFormat<FSharpFunc<BlankLinesOption, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Formats the value with FSharp.Core's "%+A" structured printer, which writes the case
        /// name followed by its payload. Because the same printer is used recursively, the
        /// payload's own layout decides how the inner part reads.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BlankLinesOption, string>>((PrintfFormat<FSharpFunc<BlankLinesOption, string>, Unit, string, string, BlankLinesOption>)new PrintfFormat<FSharpFunc<BlankLinesOption, string>, Unit, string, string, BlankLinesOption>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders two values: null sorts before any instance and two nulls compare equal. Values of
        /// different cases compare by tag difference, so declaration order decides; for example, a
        /// namespace value (tag 1) against a field value (tag 6) gives 1 - 6 = -5, and callers
        /// should rely only on the sign. Values of the same case compare their payloads through
        /// LanguagePrimitives.GenericComparer.
        /// </summary>
        public int CompareTo(BlankLinesOption obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Both tags are read into locals so that the case check and the tag
                    // subtraction below work on the same two numbers.
                    int _tag = this._tag;
                    int num = obj._tag;
                    if (_tag == num)
                    {
                        // The switch runs only after the tags have been found equal, so both casts
                        // in each branch target the same case class. The default label shares case
                        // 0's branch, so an out-of-range tag would be cast to RegionBlankLines and
                        // throw InvalidCastException unless the object really is one.
                        switch (Tag)
                        {
                            case Tags.RegionBlankLines:
                            default:
                                BlankLinesOption.RegionBlankLines regionBlankLines1 = (BlankLinesOption.RegionBlankLines)(object)this;
                                BlankLinesOption.RegionBlankLines regionBlankLines2 = (BlankLinesOption.RegionBlankLines)(object)obj;
                                // The payloads are compared with the general-purpose comparer from
                                // FSharp.Core, which compares their contents field by field
                                // instead of by reference.
                                IComparer genericComparer1 = LanguagePrimitives.GenericComparer;
                                FullBlankLinesOptions fullBlankLinesOptions1 = regionBlankLines1.item;
                                FullBlankLinesOptions fullBlankLinesOptions2 = regionBlankLines2.item;
                                return fullBlankLinesOptions1.CompareTo((object)fullBlankLinesOptions2, genericComparer1);
                            case Tags.NamespaceBlankLines:
                                BlankLinesOption.NamespaceBlankLines namespaceBlankLines1 = (BlankLinesOption.NamespaceBlankLines)(object)this;
                                BlankLinesOption.NamespaceBlankLines namespaceBlankLines2 = (BlankLinesOption.NamespaceBlankLines)(object)obj;
                                IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
                                FullBlankLinesOptions fullBlankLinesOptions3 = namespaceBlankLines1.item;
                                FullBlankLinesOptions fullBlankLinesOptions4 = namespaceBlankLines2.item;
                                return fullBlankLinesOptions3.CompareTo((object)fullBlankLinesOptions4, genericComparer2);
                            case Tags.TypeBlankLines:
                                BlankLinesOption.TypeBlankLines typeBlankLines1 = (BlankLinesOption.TypeBlankLines)(object)this;
                                BlankLinesOption.TypeBlankLines typeBlankLines2 = (BlankLinesOption.TypeBlankLines)(object)obj;
                                IComparer genericComparer3 = LanguagePrimitives.GenericComparer;
                                FullBlankLinesOptions fullBlankLinesOptions5 = typeBlankLines1.item;
                                FullBlankLinesOptions fullBlankLinesOptions6 = typeBlankLines2.item;
                                return fullBlankLinesOptions5.CompareTo((object)fullBlankLinesOptions6, genericComparer3);
                            // From this case through case 6 the payload is an
                            // AroundBlankLinesOptions, but each branch still casts to its own case
                            // class, since the item field belongs to each class separately.
                            case Tags.MethodBlankLines:
                                BlankLinesOption.MethodBlankLines methodBlankLines1 = (BlankLinesOption.MethodBlankLines)(object)this;
                                BlankLinesOption.MethodBlankLines methodBlankLines2 = (BlankLinesOption.MethodBlankLines)(object)obj;
                                IComparer genericComparer4 = LanguagePrimitives.GenericComparer;
                                AroundBlankLinesOptions aroundBlankLinesOptions1 = methodBlankLines1.item;
                                AroundBlankLinesOptions aroundBlankLinesOptions2 = methodBlankLines2.item;
                                return aroundBlankLinesOptions1.CompareTo((object)aroundBlankLinesOptions2, genericComparer4);
                            case Tags.SingleLineMethodBlankLines:
                                BlankLinesOption.SingleLineMethodBlankLines methodBlankLines3 = (BlankLinesOption.SingleLineMethodBlankLines)(object)this;
                                BlankLinesOption.SingleLineMethodBlankLines methodBlankLines4 = (BlankLinesOption.SingleLineMethodBlankLines)(object)obj;
                                IComparer genericComparer5 = LanguagePrimitives.GenericComparer;
                                AroundBlankLinesOptions aroundBlankLinesOptions3 = methodBlankLines3.item;
                                AroundBlankLinesOptions aroundBlankLinesOptions4 = methodBlankLines4.item;
                                return aroundBlankLinesOptions3.CompareTo((object)aroundBlankLinesOptions4, genericComparer5);
                            case Tags.PropertyBlankLines:
                                BlankLinesOption.PropertyBlankLines propertyBlankLines1 = (BlankLinesOption.PropertyBlankLines)(object)this;
                                BlankLinesOption.PropertyBlankLines propertyBlankLines2 = (BlankLinesOption.PropertyBlankLines)(object)obj;
                                IComparer genericComparer6 = LanguagePrimitives.GenericComparer;
                                AroundBlankLinesOptions aroundBlankLinesOptions5 = propertyBlankLines1.item;
                                AroundBlankLinesOptions aroundBlankLinesOptions6 = propertyBlankLines2.item;
                                return aroundBlankLinesOptions5.CompareTo((object)aroundBlankLinesOptions6, genericComparer6);
                            case Tags.FieldBlankLines:
                                BlankLinesOption.FieldBlankLines fieldBlankLines1 = (BlankLinesOption.FieldBlankLines)(object)this;
                                BlankLinesOption.FieldBlankLines fieldBlankLines2 = (BlankLinesOption.FieldBlankLines)(object)obj;
                                IComparer genericComparer7 = LanguagePrimitives.GenericComparer;
                                AroundBlankLinesOptions aroundBlankLinesOptions7 = fieldBlankLines1.item;
                                AroundBlankLinesOptions aroundBlankLinesOptions8 = fieldBlankLines2.item;
                                return aroundBlankLinesOptions7.CompareTo((object)aroundBlankLinesOptions8, genericComparer7);
                            // Case 7 compares KeepBlankLinesOptions payloads. No code follows the
                            // switch, because every branch, including default, returns.
                            case Tags.KeepBlankLines:
                                BlankLinesOption.KeepBlankLines keepBlankLines1 = (BlankLinesOption.KeepBlankLines)(object)this;
                                BlankLinesOption.KeepBlankLines keepBlankLines2 = (BlankLinesOption.KeepBlankLines)(object)obj;
                                IComparer genericComparer8 = LanguagePrimitives.GenericComparer;
                                KeepBlankLinesOptions keepBlankLinesOptions1 = keepBlankLines1.item;
                                KeepBlankLinesOptions keepBlankLinesOptions2 = keepBlankLines2.item;
                                return keepBlankLinesOptions1.CompareTo((object)keepBlankLinesOptions2, genericComparer8);
                        }
                    }
                    else
                        return _tag - num;
                }
                else
                    return 1;
            }
            else
            {
                // This branch keeps the null ordering symmetric with the obj == null branch above:
                // a null sorts before a non-null and two nulls compare as 0.
                if (obj != null)
                    return -1;
                else
                    return 0;
            }
        }

        /// <summary>
        /// IComparable entry point; it casts obj to BlankLinesOption and delegates to the typed
        /// overload. A null argument becomes a null reference and compares as 1; an argument of any
        /// other type makes the cast throw InvalidCastException instead of returning a result.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((BlankLinesOption)obj);
        }

        /// <summary>
        /// IStructuralComparable entry point: same order as the typed CompareTo (nulls first, then
        /// tag difference, then payload), but it passes the caller's comparer down to the payload
        /// comparison instead of the generic one. The cast at the top throws for an argument that
        /// is not a BlankLinesOption.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            BlankLinesOption blankLinesOption = (BlankLinesOption)obj;
            if (this != null)
            {
                // The cast result is checked here, and a null argument makes this value the
                // greater one and returns 1.
                if ((BlankLinesOption)obj != null)
                {
                    int _tag = this._tag;
                    int num = blankLinesOption._tag;
                    if (_tag == num)
                    {
                        // With equal tags, the branch casts this and the argument to the same case
                        // class. Default again shares case 0's code.
                        switch (Tag)
                        {
                            case Tags.RegionBlankLines:
                            default:
                                BlankLinesOption.RegionBlankLines regionBlankLines1 = (BlankLinesOption.RegionBlankLines)(object)this;
                                BlankLinesOption.RegionBlankLines regionBlankLines2 = (BlankLinesOption.RegionBlankLines)blankLinesOption;
                                FullBlankLinesOptions fullBlankLinesOptions1 = regionBlankLines1.item;
                                FullBlankLinesOptions fullBlankLinesOptions2 = regionBlankLines2.item;
                                // Passing comp through lets a custom structural comparer decide
                                // how the payload fields are ordered.
                                return fullBlankLinesOptions1.CompareTo((object)fullBlankLinesOptions2, comp);
                            case Tags.NamespaceBlankLines:
                                BlankLinesOption.NamespaceBlankLines namespaceBlankLines1 = (BlankLinesOption.NamespaceBlankLines)(object)this;
                                BlankLinesOption.NamespaceBlankLines namespaceBlankLines2 = (BlankLinesOption.NamespaceBlankLines)blankLinesOption;
                                FullBlankLinesOptions fullBlankLinesOptions3 = namespaceBlankLines1.item;
                                FullBlankLinesOptions fullBlankLinesOptions4 = namespaceBlankLines2.item;
                                return fullBlankLinesOptions3.CompareTo((object)fullBlankLinesOptions4, comp);
                            case Tags.TypeBlankLines:
                                BlankLinesOption.TypeBlankLines typeBlankLines1 = (BlankLinesOption.TypeBlankLines)(object)this;
                                BlankLinesOption.TypeBlankLines typeBlankLines2 = (BlankLinesOption.TypeBlankLines)blankLinesOption;
                                FullBlankLinesOptions fullBlankLinesOptions5 = typeBlankLines1.item;
                                FullBlankLinesOptions fullBlankLinesOptions6 = typeBlankLines2.item;
                                return fullBlankLinesOptions5.CompareTo((object)fullBlankLinesOptions6, comp);
                            case Tags.MethodBlankLines:
                                BlankLinesOption.MethodBlankLines methodBlankLines1 = (BlankLinesOption.MethodBlankLines)(object)this;
                                BlankLinesOption.MethodBlankLines methodBlankLines2 = (BlankLinesOption.MethodBlankLines)blankLinesOption;
                                AroundBlankLinesOptions aroundBlankLinesOptions1 = methodBlankLines1.item;
                                AroundBlankLinesOptions aroundBlankLinesOptions2 = methodBlankLines2.item;
                                return aroundBlankLinesOptions1.CompareTo((object)aroundBlankLinesOptions2, comp);
                            case Tags.SingleLineMethodBlankLines:
                                BlankLinesOption.SingleLineMethodBlankLines methodBlankLines3 = (BlankLinesOption.SingleLineMethodBlankLines)(object)this;
                                BlankLinesOption.SingleLineMethodBlankLines methodBlankLines4 = (BlankLinesOption.SingleLineMethodBlankLines)blankLinesOption;
                                AroundBlankLinesOptions aroundBlankLinesOptions3 = methodBlankLines3.item;
                                AroundBlankLinesOptions aroundBlankLinesOptions4 = methodBlankLines4.item;
                                return aroundBlankLinesOptions3.CompareTo((object)aroundBlankLinesOptions4, comp);
                            case Tags.PropertyBlankLines:
                                BlankLinesOption.PropertyBlankLines propertyBlankLines1 = (BlankLinesOption.PropertyBlankLines)(object)this;
                                BlankLinesOption.PropertyBlankLines propertyBlankLines2 = (BlankLinesOption.PropertyBlankLines)blankLinesOption;
                                AroundBlankLinesOptions aroundBlankLinesOptions5 = propertyBlankLines1.item;
                                AroundBlankLinesOptions aroundBlankLinesOptions6 = propertyBlankLines2.item;
                                return aroundBlankLinesOptions5.CompareTo((object)aroundBlankLinesOptions6, comp);
                            case Tags.FieldBlankLines:
                                BlankLinesOption.FieldBlankLines fieldBlankLines1 = (BlankLinesOption.FieldBlankLines)(object)this;
                                BlankLinesOption.FieldBlankLines fieldBlankLines2 = (BlankLinesOption.FieldBlankLines)blankLinesOption;
                                AroundBlankLinesOptions aroundBlankLinesOptions7 = fieldBlankLines1.item;
                                AroundBlankLinesOptions aroundBlankLinesOptions8 = fieldBlankLines2.item;
                                return aroundBlankLinesOptions7.CompareTo((object)aroundBlankLinesOptions8, comp);
                            case Tags.KeepBlankLines:
                                BlankLinesOption.KeepBlankLines keepBlankLines1 = (BlankLinesOption.KeepBlankLines)(object)this;
                                BlankLinesOption.KeepBlankLines keepBlankLines2 = (BlankLinesOption.KeepBlankLines)blankLinesOption;
                                KeepBlankLinesOptions keepBlankLinesOptions1 = keepBlankLines1.item;
                                KeepBlankLinesOptions keepBlankLinesOptions2 = keepBlankLines2.item;
                                return keepBlankLinesOptions1.CompareTo((object)keepBlankLinesOptions2, comp);
                        }
                    }
                    else
                        return _tag - num;
                }
                else
                    return 1;
            }
            else
            {
                // When this reference is null, the result is -1 against a non-null argument and 0
                // against a null argument, mirroring the typed overload.
                if ((BlankLinesOption)obj != null)
                    return -1;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Structural hash that mixes the case number into the payload's hash: (int)(2654435769 +
        /// (payloadHash + ((tag &lt;&lt; 6) + (tag &gt;&gt; 2)))). For the method case (tag 3) with
        /// a payload hash of 0 this gives 2654435769 + 192 = 2654435961, which the int cast
        /// truncates to 32 bits, so the result is 2654435961 - 4294967296 = -1640531335. Cases with
        /// equal payloads therefore still hash differently.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                // The local starts as 0 and each branch overwrites it with its own case number
                // before mixing. So num holds the tag value rather than a running hash.
                int num = 0;
                switch (Tag)
                {
                    case Tags.RegionBlankLines:
                    default:
                        BlankLinesOption.RegionBlankLines regionBlankLines1 = (BlankLinesOption.RegionBlankLines)(object)this;
                        num = 0;
                        // For tag 0 both shift terms are 0, so the result is 2654435769 plus the
                        // payload hash, truncated by the cast. Only the inner int sum can wrap on
                        // overflow, because the widening to long happens after it.
                        num = (int)(2654435769L + (long)(regionBlankLines1.item.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                        return num;
                    case Tags.NamespaceBlankLines:
                        BlankLinesOption.NamespaceBlankLines namespaceBlankLines1 = (BlankLinesOption.NamespaceBlankLines)(object)this;
                        num = 1;
                        // With num = 1, (1 << 6) + (1 >> 2) = 64 + 0 = 64 is added to the payload
                        // hash.
                        num = (int)(2654435769L + (long)(namespaceBlankLines1.item.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                        return num;
                    case Tags.TypeBlankLines:
                        BlankLinesOption.TypeBlankLines typeBlankLines1 = (BlankLinesOption.TypeBlankLines)(object)this;
                        num = 2;
                        // With num = 2 the mixing term is 128 + 0 = 128.
                        num = (int)(2654435769L + (long)(typeBlankLines1.item.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                        return num;
                    case Tags.MethodBlankLines:
                        BlankLinesOption.MethodBlankLines methodBlankLines1 = (BlankLinesOption.MethodBlankLines)(object)this;
                        num = 3;
                        // With num = 3 the mixing term is 192 + 0 = 192.
                        num = (int)(2654435769L + (long)(methodBlankLines1.item.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                        return num;
                    case Tags.SingleLineMethodBlankLines:
                        BlankLinesOption.SingleLineMethodBlankLines methodBlankLines2 = (BlankLinesOption.SingleLineMethodBlankLines)(object)this;
                        num = 4;
                        // With num = 4 the term becomes 256 + 1 = 257, the first case where the
                        // right shift adds anything.
                        num = (int)(2654435769L + (long)(methodBlankLines2.item.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                        return num;
                    case Tags.PropertyBlankLines:
                        BlankLinesOption.PropertyBlankLines propertyBlankLines1 = (BlankLinesOption.PropertyBlankLines)(object)this;
                        num = 5;
                        // With num = 5 the mixing term is 320 + 1 = 321.
                        num = (int)(2654435769L + (long)(propertyBlankLines1.item.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                        return num;
                    case Tags.FieldBlankLines:
                        BlankLinesOption.FieldBlankLines fieldBlankLines1 = (BlankLinesOption.FieldBlankLines)(object)this;
                        num = 6;
                        // With num = 6 the mixing term is 384 + 1 = 385.
                        num = (int)(2654435769L + (long)(fieldBlankLines1.item.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                        return num;
                    case Tags.KeepBlankLines:
                        BlankLinesOption.KeepBlankLines keepBlankLines1 = (BlankLinesOption.KeepBlankLines)(object)this;
                        num = 7;
                        // With num = 7 the mixing term is 448 + 1 = 449, so all eight cases
                        // receive distinct offsets.
                        num = (int)(2654435769L + (long)(keepBlankLines1.item.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                        return num;
                }
            }
            else
                return 0;
        }

        ///<summary>Returns a hash code for this value.</summary>
        public sealed override int GetHashCode()
        {
            // Delegates to the structural hash with FSharp.Core's generic equality comparer, so
            // equal payloads give equal hashes. This keeps GetHashCode consistent with Equals for
            // use as a dictionary key.
            return this.GetHashCode((IEqualityComparer)LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// IStructuralEquatable equality: an argument that is null or not a BlankLinesOption gives
        /// false, and so does a different case. The same case compares payloads with the supplied
        /// comparer. If this reference is null, the result is true only for a null argument.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                BlankLinesOption blankLinesOption = obj as BlankLinesOption;
                if (blankLinesOption != null)
                {
                    int _tag = this._tag;
                    int num = blankLinesOption._tag;
                    if (_tag == num)
                    {
                        // Equal tags guarantee that both casts in the chosen branch succeed, since
                        // each case class fixes its own tag. Default shares case 0's branch.
                        switch (Tag)
                        {
                            case Tags.RegionBlankLines:
                            default:
                                BlankLinesOption.RegionBlankLines regionBlankLines1 = (BlankLinesOption.RegionBlankLines)(object)this;
                                BlankLinesOption.RegionBlankLines regionBlankLines2 = (BlankLinesOption.RegionBlankLines)blankLinesOption;
                                FullBlankLinesOptions fullBlankLinesOptions1 = regionBlankLines1.item;
                                FullBlankLinesOptions fullBlankLinesOptions2 = regionBlankLines2.item;
                                // Equality uses the caller's comparer, so it agrees with
                                // GetHashCode(comp) when both receive the same comparer.
                                return fullBlankLinesOptions1.Equals((object)fullBlankLinesOptions2, comp);
                            case Tags.NamespaceBlankLines:
                                BlankLinesOption.NamespaceBlankLines namespaceBlankLines1 = (BlankLinesOption.NamespaceBlankLines)(object)this;
                                BlankLinesOption.NamespaceBlankLines namespaceBlankLines2 = (BlankLinesOption.NamespaceBlankLines)blankLinesOption;
                                FullBlankLinesOptions fullBlankLinesOptions3 = namespaceBlankLines1.item;
                                FullBlankLinesOptions fullBlankLinesOptions4 = namespaceBlankLines2.item;
                                return fullBlankLinesOptions3.Equals((object)fullBlankLinesOptions4, comp);
                            case Tags.TypeBlankLines:
                                BlankLinesOption.TypeBlankLines typeBlankLines1 = (BlankLinesOption.TypeBlankLines)(object)this;
                                BlankLinesOption.TypeBlankLines typeBlankLines2 = (BlankLinesOption.TypeBlankLines)blankLinesOption;
                                FullBlankLinesOptions fullBlankLinesOptions5 = typeBlankLines1.item;
                                FullBlankLinesOptions fullBlankLinesOptions6 = typeBlankLines2.item;
                                return fullBlankLinesOptions5.Equals((object)fullBlankLinesOptions6, comp);
                            case Tags.MethodBlankLines:
                                BlankLinesOption.MethodBlankLines methodBlankLines1 = (BlankLinesOption.MethodBlankLines)(object)this;
                                BlankLinesOption.MethodBlankLines methodBlankLines2 = (BlankLinesOption.MethodBlankLines)blankLinesOption;
                                AroundBlankLinesOptions aroundBlankLinesOptions1 = methodBlankLines1.item;
                                AroundBlankLinesOptions aroundBlankLinesOptions2 = methodBlankLines2.item;
                                return aroundBlankLinesOptions1.Equals((object)aroundBlankLinesOptions2, comp);
                            case Tags.SingleLineMethodBlankLines:
                                BlankLinesOption.SingleLineMethodBlankLines methodBlankLines3 = (BlankLinesOption.SingleLineMethodBlankLines)(object)this;
                                BlankLinesOption.SingleLineMethodBlankLines methodBlankLines4 = (BlankLinesOption.SingleLineMethodBlankLines)blankLinesOption;
                                AroundBlankLinesOptions aroundBlankLinesOptions3 = methodBlankLines3.item;
                                AroundBlankLinesOptions aroundBlankLinesOptions4 = methodBlankLines4.item;
                                return aroundBlankLinesOptions3.Equals((object)aroundBlankLinesOptions4, comp);
                            case Tags.PropertyBlankLines:
                                BlankLinesOption.PropertyBlankLines propertyBlankLines1 = (BlankLinesOption.PropertyBlankLines)(object)this;
                                BlankLinesOption.PropertyBlankLines propertyBlankLines2 = (BlankLinesOption.PropertyBlankLines)blankLinesOption;
                                AroundBlankLinesOptions aroundBlankLinesOptions5 = propertyBlankLines1.item;
                                AroundBlankLinesOptions aroundBlankLinesOptions6 = propertyBlankLines2.item;
                                return aroundBlankLinesOptions5.Equals((object)aroundBlankLinesOptions6, comp);
                            case Tags.FieldBlankLines:
                                BlankLinesOption.FieldBlankLines fieldBlankLines1 = (BlankLinesOption.FieldBlankLines)(object)this;
                                BlankLinesOption.FieldBlankLines fieldBlankLines2 = (BlankLinesOption.FieldBlankLines)blankLinesOption;
                                AroundBlankLinesOptions aroundBlankLinesOptions7 = fieldBlankLines1.item;
                                AroundBlankLinesOptions aroundBlankLinesOptions8 = fieldBlankLines2.item;
                                return aroundBlankLinesOptions7.Equals((object)aroundBlankLinesOptions8, comp);
                            case Tags.KeepBlankLines:
                                BlankLinesOption.KeepBlankLines keepBlankLines1 = (BlankLinesOption.KeepBlankLines)(object)this;
                                BlankLinesOption.KeepBlankLines keepBlankLines2 = (BlankLinesOption.KeepBlankLines)blankLinesOption;
                                KeepBlankLinesOptions keepBlankLinesOptions1 = keepBlankLines1.item;
                                KeepBlankLinesOptions keepBlankLinesOptions2 = keepBlankLines2.item;
                                return keepBlankLinesOptions1.Equals((object)keepBlankLinesOptions2, comp);
                        }
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return obj == null;
        }

        /// <summary>
        /// Typed equality used by Equals(object): null is unequal to any instance and two different
        /// cases are unequal, even when their payloads are the same object. Within one case the
        /// result is the payload's own Equals, called without a comparer argument.
        /// </summary>
        public bool Equals(BlankLinesOption obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int _tag = this._tag;
                    int num = obj._tag;
                    // If the tags differ, the method returns false immediately without reading
                    // either payload.
                    if (_tag == num)
                    {
                        switch (Tag)
                        {
                            case Tags.RegionBlankLines:
                            default:
                                BlankLinesOption.RegionBlankLines regionBlankLines1 = (BlankLinesOption.RegionBlankLines)(object)this;
                                BlankLinesOption.RegionBlankLines regionBlankLines2 = (BlankLinesOption.RegionBlankLines)obj;
                                // Calls the Equals overload that FullBlankLinesOptions offers for
                                // its own type. Any overload choice lies with that type rather
                                // than with this one.
                                return regionBlankLines1.item.Equals(regionBlankLines2.item);
                            case Tags.NamespaceBlankLines:
                                BlankLinesOption.NamespaceBlankLines namespaceBlankLines1 = (BlankLinesOption.NamespaceBlankLines)(object)this;
                                BlankLinesOption.NamespaceBlankLines namespaceBlankLines2 = (BlankLinesOption.NamespaceBlankLines)obj;
                                return namespaceBlankLines1.item.Equals(namespaceBlankLines2.item);
                            case Tags.TypeBlankLines:
                                BlankLinesOption.TypeBlankLines typeBlankLines1 = (BlankLinesOption.TypeBlankLines)(object)this;
                                BlankLinesOption.TypeBlankLines typeBlankLines2 = (BlankLinesOption.TypeBlankLines)obj;
                                return typeBlankLines1.item.Equals(typeBlankLines2.item);
                            case Tags.MethodBlankLines:
                                BlankLinesOption.MethodBlankLines methodBlankLines1 = (BlankLinesOption.MethodBlankLines)(object)this;
                                BlankLinesOption.MethodBlankLines methodBlankLines2 = (BlankLinesOption.MethodBlankLines)obj;
                                // For cases 3 to 6 the AroundBlankLinesOptions payloads decide
                                // equality. Two values are equal only when the case and the
                                // payload both match.
                                return methodBlankLines1.item.Equals(methodBlankLines2.item);
                            case Tags.SingleLineMethodBlankLines:
                                BlankLinesOption.SingleLineMethodBlankLines methodBlankLines3 = (BlankLinesOption.SingleLineMethodBlankLines)(object)this;
                                BlankLinesOption.SingleLineMethodBlankLines methodBlankLines4 = (BlankLinesOption.SingleLineMethodBlankLines)obj;
                                return methodBlankLines3.item.Equals(methodBlankLines4.item);
                            case Tags.PropertyBlankLines:
                                BlankLinesOption.PropertyBlankLines propertyBlankLines1 = (BlankLinesOption.PropertyBlankLines)(object)this;
                                BlankLinesOption.PropertyBlankLines propertyBlankLines2 = (BlankLinesOption.PropertyBlankLines)obj;
                                return propertyBlankLines1.item.Equals(propertyBlankLines2.item);
                            case Tags.FieldBlankLines:
                                BlankLinesOption.FieldBlankLines fieldBlankLines1 = (BlankLinesOption.FieldBlankLines)(object)this;
                                BlankLinesOption.FieldBlankLines fieldBlankLines2 = (BlankLinesOption.FieldBlankLines)obj;
                                return fieldBlankLines1.item.Equals(fieldBlankLines2.item);
                            case Tags.KeepBlankLines:
                                BlankLinesOption.KeepBlankLines keepBlankLines1 = (BlankLinesOption.KeepBlankLines)(object)this;
                                BlankLinesOption.KeepBlankLines keepBlankLines2 = (BlankLinesOption.KeepBlankLines)obj;
                                // The keep case defers to KeepBlankLinesOptions equality, which is
                                // the last branch; every path through the switch returns.
                                return keepBlankLines1.item.Equals(keepBlankLines2.item);
                        }
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return obj == null;
        }

        ///<summary>Tests if this value is structurally equal to another value (using the IEquatable interface) </summary>
        public sealed override bool Equals(object obj)
        {
            // The as-cast turns any non-BlankLinesOption argument, including null, into null,
            // which gives false. Otherwise the call goes to the typed Equals, so both overloads
            // agree.
            BlankLinesOption blankLinesOption = obj as BlankLinesOption;
            if (blankLinesOption != null)
                return this.Equals(blankLinesOption);
            else
                return false;
        }

        /// <summary>
        /// Case 0 of the union. It holds a FullBlankLinesOptions and passes 0 to the base
        /// constructor; DebuggerTypeProxy makes the debugger show RegionBlankLinesDebugView in its
        /// place.
        /// </summary>
        [SpecialName]
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(BlankLinesOption.RegionBlankLinesDebugView))]
        public class RegionBlankLines : BlankLinesOption
        {
            /// <summary>
            /// Payload, set once in the constructor. It is internal so that the base class's
            /// comparison and hashing code can read it directly through a cast.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FullBlankLinesOptions item;

            /// <summary>
            /// Internal, so code outside the assembly must use NewRegionBlankLines. Passing 0 is
            /// what makes IsRegionBlankLines true and routes every switch to the first branch.
            /// </summary>
            [DebuggerNonUserCode]
            internal RegionBlankLines(FullBlankLinesOptions item)
                : base(0)
            {
                this.item = item;
            }

            /// <summary>
            /// Read-only public access to the payload. The CompilationMapping arguments mark it as
            /// field 0 of case 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public FullBlankLinesOptions Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case 1 of the union, with the same payload type as case 0 but tag 1. Its instances
        /// therefore sort after all region values and compare unequal to them.
        /// </summary>
        [SpecialName]
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(BlankLinesOption.NamespaceBlankLinesDebugView))]
        public class NamespaceBlankLines : BlankLinesOption
        {
            /// <summary>
            /// Readonly payload, read directly by the comparison, equality and hash methods of the
            /// base class.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FullBlankLinesOptions item;

            /// <summary>
            /// Passes 1 to the base constructor. NewNamespaceBlankLines is the public way to reach
            /// it.
            /// </summary>
            [DebuggerNonUserCode]
            internal NamespaceBlankLines(FullBlankLinesOptions item)
                : base(1)
            {
                this.item = item;
            }

            /// <summary>
            /// Exposes the stored payload. It is marked as field 0 of case 1.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public FullBlankLinesOptions Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case 2, the third case that holds a FullBlankLinesOptions. It passes 2 to the base
        /// constructor.
        /// </summary>
        [SpecialName]
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(BlankLinesOption.TypeBlankLinesDebugView))]
        public class TypeBlankLines : BlankLinesOption
        {
            /// <summary>
            /// Payload for the type case; it never changes after construction.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FullBlankLinesOptions item;

            /// <summary>
            /// Fixes the tag at 2, so the switches above take their TypeBlankLines branch for this
            /// object.
            /// </summary>
            [DebuggerNonUserCode]
            internal TypeBlankLines(FullBlankLinesOptions item)
                : base(2)
            {
                this.item = item;
            }

            /// <summary>
            /// Getter for the payload, mapped as field 0 of case 2.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public FullBlankLinesOptions Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case 3, the first case whose payload is an AroundBlankLinesOptions.
        /// </summary>
        [SpecialName]
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(BlankLinesOption.MethodBlankLinesDebugView))]
        public class MethodBlankLines : BlankLinesOption
        {
            /// <summary>
            /// Readonly payload, read by the comparison and hash branches for tag 3.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AroundBlankLinesOptions item;

            /// <summary>
            /// Passes 3 to the base constructor, which ties IsMethodBlankLines and the tag-3
            /// branches to this class.
            /// </summary>
            [DebuggerNonUserCode]
            internal MethodBlankLines(AroundBlankLinesOptions item)
                : base(3)
            {
                this.item = item;
            }

            /// <summary>
            /// Read-only payload access, mapped as field 0 of case 3.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public AroundBlankLinesOptions Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case 4. It has the same payload type as cases 3, 5 and 6 but its own tag.
        /// </summary>
        [SpecialName]
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(BlankLinesOption.SingleLineMethodBlankLinesDebugView))]
        public class SingleLineMethodBlankLines : BlankLinesOption
        {
            /// <summary>
            /// Payload fixed at construction and read directly by the base class's switches.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AroundBlankLinesOptions item;

            /// <summary>
            /// Tag 4 places single-line method values between method values (3) and property values
            /// (5) in sort order.
            /// </summary>
            [DebuggerNonUserCode]
            internal SingleLineMethodBlankLines(AroundBlankLinesOptions item)
                : base(4)
            {
                this.item = item;
            }

            /// <summary>
            /// Returns the stored payload; it is field 0 of case 4.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public AroundBlankLinesOptions Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case 5. It wraps an AroundBlankLinesOptions and passes tag 5.
        /// </summary>
        [SpecialName]
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(BlankLinesOption.PropertyBlankLinesDebugView))]
        public class PropertyBlankLines : BlankLinesOption
        {
            /// <summary>
            /// Readonly payload for the property case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AroundBlankLinesOptions item;

            /// <summary>
            /// Passes 5 to the base constructor; NewPropertyBlankLines is the public route here.
            /// </summary>
            [DebuggerNonUserCode]
            internal PropertyBlankLines(AroundBlankLinesOptions item)
                : base(5)
            {
                this.item = item;
            }

            /// <summary>
            /// Getter for the payload, mapped as field 0 of case 5.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            public AroundBlankLinesOptions Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case 6, the last case with an AroundBlankLinesOptions payload.
        /// </summary>
        [SpecialName]
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(BlankLinesOption.FieldBlankLinesDebugView))]
        public class FieldBlankLines : BlankLinesOption
        {
            /// <summary>
            /// Payload for the field case, read by the tag-6 branches of the base class.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AroundBlankLinesOptions item;

            /// <summary>
            /// Tag 6 places field values after every case except the keep case.
            /// </summary>
            [DebuggerNonUserCode]
            internal FieldBlankLines(AroundBlankLinesOptions item)
                : base(6)
            {
                this.item = item;
            }

            /// <summary>
            /// Public getter, mapped as field 0 of case 6.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            [DebuggerNonUserCode]
            public AroundBlankLinesOptions Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case 7, the only case whose payload is a KeepBlankLinesOptions. With the highest tag, it
        /// sorts after every other case.
        /// </summary>
        [SpecialName]
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(BlankLinesOption.KeepBlankLinesDebugView))]
        public class KeepBlankLines : BlankLinesOption
        {
            /// <summary>
            /// Readonly payload, read by the tag-7 branches for comparison, equality and hashing.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly KeepBlankLinesOptions item;

            /// <summary>
            /// Passes 7 to the base constructor; NewKeepBlankLines is the only route from outside
            /// the assembly.
            /// </summary>
            [DebuggerNonUserCode]
            internal KeepBlankLines(KeepBlankLinesOptions item)
                : base(7)
            {
                this.item = item;
            }

            /// <summary>
            /// Returns the KeepBlankLinesOptions payload, mapped as field 0 of case 7.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
            [DebuggerNonUserCode]
            public KeepBlankLinesOptions Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for RegionBlankLines. The debugger shows this object instead of the case,
        /// so the payload appears as a single Item entry without the hidden tag and field.
        /// </summary>
        [SpecialName]
        internal class RegionBlankLinesDebugView
        {
            /// <summary>
            /// The inspected case value, stored by the constructor. It is hidden from the debugger
            /// so that only Item is listed.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BlankLinesOption.RegionBlankLines _obj;

            /// <summary>
            /// The debugger calls this with the value being inspected. The argument is stored
            /// without a null check.
            /// </summary>
            [DebuggerNonUserCode]
            public RegionBlankLinesDebugView(BlankLinesOption.RegionBlankLines obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Reads the payload straight from the case's internal field; this is what the debugger
            /// lists.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public FullBlankLinesOptions Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for NamespaceBlankLines that shows only its payload.
        /// </summary>
        [SpecialName]
        internal class NamespaceBlankLinesDebugView
        {
            /// <summary>
            /// Wrapped namespace case, hidden from the debugger view.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BlankLinesOption.NamespaceBlankLines _obj;

            /// <summary>
            /// Stores the value the debugger is inspecting.
            /// </summary>
            [DebuggerNonUserCode]
            public NamespaceBlankLinesDebugView(BlankLinesOption.NamespaceBlankLines obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Shown in the debugger as the case's single entry.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public FullBlankLinesOptions Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for TypeBlankLines.
        /// </summary>
        [SpecialName]
        internal class TypeBlankLinesDebugView
        {
            /// <summary>
            /// Wrapped type case, hidden from the debugger.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BlankLinesOption.TypeBlankLines _obj;

            /// <summary>
            /// Called by the debugger with the inspected value.
            /// </summary>
            [DebuggerNonUserCode]
            public TypeBlankLinesDebugView(BlankLinesOption.TypeBlankLines obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Exposes the FullBlankLinesOptions payload for display.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public FullBlankLinesOptions Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for MethodBlankLines; it shows the AroundBlankLinesOptions payload.
        /// </summary>
        [SpecialName]
        internal class MethodBlankLinesDebugView
        {
            /// <summary>
            /// Wrapped method case, hidden from the debugger view.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BlankLinesOption.MethodBlankLines _obj;

            /// <summary>
            /// Receives the value being inspected.
            /// </summary>
            [DebuggerNonUserCode]
            public MethodBlankLinesDebugView(BlankLinesOption.MethodBlankLines obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// The payload as shown in the debugger.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public AroundBlankLinesOptions Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for SingleLineMethodBlankLines.
        /// </summary>
        [SpecialName]
        internal class SingleLineMethodBlankLinesDebugView
        {
            /// <summary>
            /// Wrapped single-line method case, hidden from the debugger.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BlankLinesOption.SingleLineMethodBlankLines _obj;

            /// <summary>
            /// Stores the inspected value without checking it.
            /// </summary>
            [DebuggerNonUserCode]
            public SingleLineMethodBlankLinesDebugView(BlankLinesOption.SingleLineMethodBlankLines obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Reads the payload through the case's internal field for display.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public AroundBlankLinesOptions Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for PropertyBlankLines.
        /// </summary>
        [SpecialName]
        internal class PropertyBlankLinesDebugView
        {
            /// <summary>
            /// Wrapped property case, hidden from the debugger view.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BlankLinesOption.PropertyBlankLines _obj;

            /// <summary>
            /// The debugger passes the inspected value here.
            /// </summary>
            [DebuggerNonUserCode]
            public PropertyBlankLinesDebugView(BlankLinesOption.PropertyBlankLines obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// The payload as the debugger lists it.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            [DebuggerNonUserCode]
            public AroundBlankLinesOptions Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for FieldBlankLines.
        /// </summary>
        [SpecialName]
        internal class FieldBlankLinesDebugView
        {
            /// <summary>
            /// Wrapped field case, hidden from the debugger.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BlankLinesOption.FieldBlankLines _obj;

            /// <summary>
            /// Stores the value being inspected.
            /// </summary>
            [DebuggerNonUserCode]
            public FieldBlankLinesDebugView(BlankLinesOption.FieldBlankLines obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Exposes the AroundBlankLinesOptions payload for display.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            [DebuggerNonUserCode]
            public AroundBlankLinesOptions Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for KeepBlankLines, the last of the eight proxies, one per case.
        /// </summary>
        [SpecialName]
        internal class KeepBlankLinesDebugView
        {
            /// <summary>
            /// Wrapped keep case, hidden from the debugger view.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BlankLinesOption.KeepBlankLines _obj;

            /// <summary>
            /// Receives the KeepBlankLines value the debugger is showing.
            /// </summary>
            [DebuggerNonUserCode]
            public KeepBlankLinesDebugView(BlankLinesOption.KeepBlankLines obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Shows the KeepBlankLinesOptions payload as the case's single entry.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
            public KeepBlankLinesOptions Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }
    }
}
