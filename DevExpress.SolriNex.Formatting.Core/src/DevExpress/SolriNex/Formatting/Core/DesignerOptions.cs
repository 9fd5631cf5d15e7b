/*
 * Option values for a code formatter, readable from outside only through getters.
 * BlankLinesOptions holds eight optional blank-line settings. PlaceOnNewLineOptions holds four
 * flags for placing else, while, catch and finally on a new line, and OtherOption wraps one
 * PlaceOnNewLineOptions as its single case. Each type is marked as an F# record or union through
 * CompilationMapping and implements generic and structural equality, ordering and hashing itself.
 * Ordering and hashing of BlankLinesOptions, and ordering of PlaceOnNewLineOptions, are handed to
 * TriviaFormatting comparers, while equality compares fields here. OtherOption sends its
 * comparison, equality and hash calls to its wrapped item.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// Blank-line settings grouped by construct. Each field is an FSharpOption, where null is None
    /// and means the setting is not given, so a partly filled instance is valid.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class BlankLinesOptions : IEquatable<BlankLinesOptions>, System.Collections.IStructuralEquatable, IComparable<BlankLinesOptions>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Region, Namespace and Type settings use FullBlankLinesOptions. The Method,
        /// SingleLineMethod, Property and Field settings below use AroundBlankLinesOptions.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<FullBlankLinesOptions> regionBlankLines;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<FullBlankLinesOptions> namespaceBlankLines;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<FullBlankLinesOptions> typeBlankLines;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<AroundBlankLinesOptions> methodBlankLines;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<AroundBlankLinesOptions> singleLineMethodBlankLines;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<AroundBlankLinesOptions> propertyBlankLines;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<AroundBlankLinesOptions> fieldBlankLines;

        /// <summary>
        /// Backs the KeepBlankLines property; the field and property names differ, so search for
        /// both when tracing uses.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<KeepBlankLinesOptions> keepLinesOptions;

        /// <summary>
        /// The Field indexes 0 to 7 in CompilationMapping give the record field order and match the
        /// constructor parameter order; keep the two aligned when adding or moving a setting.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpOption<FullBlankLinesOptions> Region
        {
            get
            {
                return this.regionBlankLines;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<FullBlankLinesOptions> Namespace
        {
            get
            {
                return this.namespaceBlankLines;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<FullBlankLinesOptions> Type
        {
            get
            {
                return this.typeBlankLines;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<AroundBlankLinesOptions> Method
        {
            get
            {
                return this.methodBlankLines;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<AroundBlankLinesOptions> SingleLineMethod
        {
            get
            {
                return this.singleLineMethodBlankLines;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpOption<AroundBlankLinesOptions> Property
        {
            get
            {
                return this.propertyBlankLines;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpOption<AroundBlankLinesOptions> Field
        {
            get
            {
                return this.fieldBlankLines;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpOption<KeepBlankLinesOptions> KeepBlankLines
        {
            get
            {
                return this.keepLinesOptions;
            }
        }

        /// <summary>
        /// Stores each argument as given, with no validation. Pass null for any setting to leave it
        /// as None, as Default does for all eight.
        /// </summary>
        public BlankLinesOptions(FSharpOption<FullBlankLinesOptions> region, FSharpOption<FullBlankLinesOptions> @namespace, FSharpOption<FullBlankLinesOptions> type, FSharpOption<AroundBlankLinesOptions> method, FSharpOption<AroundBlankLinesOptions> singleLineMethod, FSharpOption<AroundBlankLinesOptions> property, FSharpOption<AroundBlankLinesOptions> @field, FSharpOption<KeepBlankLinesOptions> keepBlankLines)
        {
            this.regionBlankLines = region;
            this.namespaceBlankLines = @namespace;
            this.typeBlankLines = type;
            this.methodBlankLines = method;
            this.singleLineMethodBlankLines = singleLineMethod;
            this.propertyBlankLines = property;
            this.fieldBlankLines = @field;
            this.keepLinesOptions = keepBlankLines;
        }

        /// <summary>
        /// The F# %+A format prints the record structurally, with field names and Some or None
        /// values.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BlankLinesOptions, string>>(new PrintfFormat<FSharpFunc<BlankLinesOptions, string>, Unit, string, string, BlankLinesOptions>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by Region, then Namespace, then Type, using the F# generic comparer and returning
        /// the first nonzero result. If all three tie,
        /// TriviaFormatting.BlankLinesComparer.CompareBlankLines decides. A null argument sorts
        /// before this instance, so the result is 1.
        /// </summary>
        public int CompareTo(BlankLinesOptions obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Under F# generic comparison None orders below Some. An instance with Region
                    // unset therefore returns a negative result against one with Region set,
                    // whatever the later fields hold.
                    int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<FullBlankLinesOptions>>(LanguagePrimitives.GenericComparer, this.regionBlankLines, obj.regionBlankLines);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }

                    int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<FullBlankLinesOptions>>(LanguagePrimitives.GenericComparer, this.namespaceBlankLines, obj.namespaceBlankLines);
                    if (num2 < 0)
                    {
                        return num2;
                    }
                    if (num2 > 0)
                    {
                        return num2;
                    }

                    int num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<FullBlankLinesOptions>>(LanguagePrimitives.GenericComparer, this.typeBlankLines, obj.typeBlankLines);
                    if (num3 < 0)
                    {
                        return num3;
                    }
                    if (num3 > 0)
                    {
                        return num3;
                    }

                    // Fields from Method onward are not compared in this method; any ordering on
                    // them comes from the delegated comparer.
                    return TriviaFormatting.BlankLinesComparer.CompareBlankLines(this, obj, null);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// A direct cast: an argument of another type throws InvalidCastException, while null casts
        /// to null and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((BlankLinesOptions)obj);
        }

        /// <summary>
        /// Same order and null rules as CompareTo(BlankLinesOptions), but the caller's comparer is
        /// passed to each field comparison and to CompareBlankLinesWithComparer, so a custom
        /// IComparer reaches the nested option values.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            BlankLinesOptions obj2 = (BlankLinesOptions)obj;
            if (this != null)
            {
                if ((BlankLinesOptions)obj != null)
                {
                    int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<FullBlankLinesOptions>>(comp, this.regionBlankLines, obj2.regionBlankLines);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }

                    int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<FullBlankLinesOptions>>(comp, this.namespaceBlankLines, obj2.namespaceBlankLines);
                    if (num2 < 0)
                    {
                        return num2;
                    }
                    if (num2 > 0)
                    {
                        return num2;
                    }

                    int num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<FullBlankLinesOptions>>(comp, this.typeBlankLines, obj2.typeBlankLines);
                    if (num3 < 0)
                    {
                        return num3;
                    }
                    if (num3 > 0)
                    {
                        return num3;
                    }

                    return TriviaFormatting.BlankLinesComparer.CompareBlankLinesWithComparer(comp, this, obj2, null);
                }
                return 1;
            }
            if ((BlankLinesOptions)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The hash comes entirely from TriviaFormatting.BlankLinesComparer.GetBlankLinesHashCode
        /// with the given comparer. Any change to the fields Equals compares must be matched there
        /// so that equal instances still hash equally.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                return TriviaFormatting.BlankLinesComparer.GetBlankLinesHashCode(comp, this, null);
            }
            return 0;
        }

        /// <summary>
        /// Routes through the structural overload with the F# generic equality comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality with a caller-supplied comparer, delegated to
        /// TriviaFormatting.BlankLinesComparer.EqualBlankLines. An obj that is null or not a
        /// BlankLinesOptions gives false.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                BlankLinesOptions blankLinesOptions = obj as BlankLinesOptions;
                if (blankLinesOptions != null)
                {
                    return TriviaFormatting.BlankLinesComparer.EqualBlankLines(this, blankLinesOptions, comp, null);
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Builds a new instance on every read with all eight settings None. Two reads are Equals
        /// but are not the same reference.
        /// </summary>
        public static BlankLinesOptions Default
        {
            get
            {
                return new BlankLinesOptions(null, null, null, null, null, null, null, null);
            }
        }

        /// <summary>
        /// Compares all eight fields in declaration order with GenericEqualityERIntrinsic and stops
        /// at the first mismatch. Two None values are equal; None and Some are not.
        /// </summary>
        public bool Equals(BlankLinesOptions obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return
                        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<FullBlankLinesOptions>>(this.regionBlankLines, obj.regionBlankLines)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<FullBlankLinesOptions>>(this.namespaceBlankLines, obj.namespaceBlankLines)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<FullBlankLinesOptions>>(this.typeBlankLines, obj.typeBlankLines)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<AroundBlankLinesOptions>>(this.methodBlankLines, obj.methodBlankLines)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<AroundBlankLinesOptions>>(this.singleLineMethodBlankLines, obj.singleLineMethodBlankLines)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<AroundBlankLinesOptions>>(this.propertyBlankLines, obj.propertyBlankLines)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<AroundBlankLinesOptions>>(this.fieldBlankLines, obj.fieldBlankLines)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<KeepBlankLinesOptions>>(this.keepLinesOptions, obj.keepLinesOptions);
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// A null obj or an obj of another type returns false rather than throwing, unlike
        /// CompareTo(object).
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            BlankLinesOptions blankLinesOptions = obj as BlankLinesOptions;
            if (blankLinesOptions != null)
            {
                return Equals(blankLinesOptions);
            }
            return false;
        }
    }




    /// <summary>
    /// Single-case F# union. The only case is PlaceOnNewLine, so Tag is 0 and each instance carries
    /// one PlaceOnNewLineOptions value.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class OtherOption : IEquatable<OtherOption>, System.Collections.IStructuralEquatable, IComparable<OtherOption>, IComparable, System.Collections.IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PlaceOnNewLineOptions item;

        /// <summary>
        /// Factory for the PlaceOnNewLine case. The internal constructor stores item unchanged, so
        /// comparison, equality and hashing later dereference whatever was passed here.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static OtherOption NewPlaceOnNewLine(PlaceOnNewLineOptions item)
        {
            return new OtherOption(item);
        }

        [DebuggerNonUserCode]
        internal OtherOption(PlaceOnNewLineOptions item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public PlaceOnNewLineOptions Item
        {
            [DebuggerNonUserCode]
            get
            {
                return this.item;
            }
        }

        /// <summary>
        /// Fixed at 0 because there is one case; code that switches on Tag has only this value to
        /// handle.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Called through the DebuggerDisplay attribute on the type. It uses format %+0.8A, a
        /// variant of the %+A used by ToString.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<OtherOption, string>>(new PrintfFormat<FSharpFunc<OtherOption, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<OtherOption, string>>(new PrintfFormat<FSharpFunc<OtherOption, string>, Unit, string, string, OtherOption>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Non-null instances compare by their items through
        /// PlaceOnNewLineOptions.CompareTo(object, IComparer) with the F# generic comparer, which
        /// ends in CompareNewLineOptionsFlags. A null argument gives 1, and two nulls give 0.
        /// </summary>
        public int CompareTo(OtherOption obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    OtherOption obj2 = this;
                    OtherOption obj3 = (OtherOption)obj;
                    return obj2.item.CompareTo(obj3.item, LanguagePrimitives.GenericComparer);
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
            return CompareTo((OtherOption)obj);
        }

        /// <summary>
        /// Same as CompareTo(OtherOption), but the caller's comparer is handed to the item's
        /// structural CompareTo.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            OtherOption otherOption = (OtherOption)obj;
            if (this != null)
            {
                if ((OtherOption)obj != null)
                {
                    OtherOption obj2 = this;
                    OtherOption otherOption2 = otherOption;
                    return obj2.item.CompareTo(otherOption2.item, comp);
                }
                return 1;
            }
            if ((OtherOption)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// num stays 0, so the shift term (num &lt;&lt; 6) + (num &gt;&gt; 2) is 0 and the result
        /// is -1640531527 plus the item's hash under comp. For an item hash of 10, the result is
        /// -1640531517.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                OtherOption obj = this;
                num = 0;
                return -1640531527
                    + (obj.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// True when obj is an OtherOption whose item equals this item under comp. Null or any
        /// other type gives false.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                OtherOption otherOption = obj as OtherOption;
                if (otherOption != null)
                {
                    OtherOption obj2 = this;
                    OtherOption otherOption2 = otherOption;
                    return obj2.item.Equals(otherOption2.item, comp);
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Forwards to PlaceOnNewLineOptions.Equals(PlaceOnNewLineOptions), so two OtherOption
        /// values are equal exactly when all four wrapped flags match.
        /// </summary>
        public bool Equals(OtherOption obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    OtherOption obj2 = this;
                    OtherOption otherOption = obj;
                    return obj2.item.Equals(otherOption.item);
                }
                return false;
            }
            return !(obj != null);
        }

        public sealed override bool Equals(object obj)
        {
            OtherOption otherOption = obj as OtherOption;
            if (otherOption != null)
            {
                return Equals(otherOption);
            }
            return false;
        }
    }

    /// <summary>
    /// Four independent flags with getters only. Default has all four false, and the With methods
    /// return changed copies.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class PlaceOnNewLineOptions : IEquatable<PlaceOnNewLineOptions>, System.Collections.IStructuralEquatable, IComparable<PlaceOnNewLineOptions>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Declaration order else, while, catch, finally is the order Equals checks the flags,
        /// while GetHashCode folds them in reverse.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool elseOnNewLineFlag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool whileOnNewLineFlag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool catchOnNewLineFlag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool finallyOnNewLineFlag;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public bool ElseOnNewLine
        {
            get
            {
                return this.elseOnNewLineFlag;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public bool WhileOnNewLine
        {
            get
            {
                return this.whileOnNewLineFlag;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public bool CatchOnNewLine
        {
            get
            {
                return this.catchOnNewLineFlag;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public bool FinallyOnNewLine
        {
            get
            {
                return this.finallyOnNewLineFlag;
            }
        }

        /// <summary>
        /// Argument order is else, while, catch, finally; each With method copies the other three
        /// flags into these positions.
        /// </summary>
        public PlaceOnNewLineOptions(bool elseOnNewLine, bool whileOnNewLine, bool catchOnNewLine, bool finallyOnNewLine)
        {
            this.elseOnNewLineFlag = elseOnNewLine;
            this.whileOnNewLineFlag = whileOnNewLine;
            this.catchOnNewLineFlag = catchOnNewLine;
            this.finallyOnNewLineFlag = finallyOnNewLine;
        }

        /// <summary>
        /// Prints the four flags structurally with their names.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PlaceOnNewLineOptions, string>>(new PrintfFormat<FSharpFunc<PlaceOnNewLineOptions, string>, Unit, string, string, PlaceOnNewLineOptions>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Ordering is delegated entirely to
        /// TriviaFormatting.NewLineOptionComparer.CompareNewLineOptions. A null argument gives 1.
        /// </summary>
        public int CompareTo(PlaceOnNewLineOptions obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return 
                        TriviaFormatting.NewLineOptionComparer.CompareNewLineOptions(this, obj, null);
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
            return CompareTo((PlaceOnNewLineOptions)obj);
        }

        /// <summary>
        /// This overload calls CompareNewLineOptionsFlags, not the CompareNewLineOptions used by
        /// CompareTo(PlaceOnNewLineOptions), and OtherOption's comparisons reach this overload.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            PlaceOnNewLineOptions obj2 = (PlaceOnNewLineOptions)obj;
            if (this != null)
            {
                if ((PlaceOnNewLineOptions)obj != null)
                {
                    return
                        TriviaFormatting.NewLineOptionComparer.CompareNewLineOptionsFlags(this, obj2, null);
                }
                return 1;
            }
            if ((PlaceOnNewLineOptions)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Folds the flags in the order finally, catch, while, else. Each step computes flag +
        /// (prev &lt;&lt; 6) + (prev &gt;&gt; 2) + -1640531527, with prev starting at 0 and the
        /// flag counted as 1 or 0. With FinallyOnNewLine true, the first step gives 1 + 0 +
        /// -1640531527 = -1640531526, which becomes prev for the catch step.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                int num2 = num;
                int num3 = 0
                    + ((this.finallyOnNewLineFlag ? 1 : 0) + ((num2 << 6) + (num2 >> 2)) + -1640531527);
                num2 = num3;
                int num5 = 0
                    + ((this.catchOnNewLineFlag ? 1 : 0) + ((num2 << 6) + (num2 >> 2)) + -1640531527);
                num2 = num5;
                int num7 = 0
                    + ((this.whileOnNewLineFlag ? 1 : 0) + ((num2 << 6) + (num2 >> 2)) + -1640531527);
                num2 = num7;
                int num9 = 0
                    + ((this.elseOnNewLineFlag ? 1 : 0) + ((num2 << 6) + (num2 >> 2)) + -1640531527);
                return num9;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares the four bool flags directly in else, while, catch, finally order. A null obj
        /// or an obj of another type gives false.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                PlaceOnNewLineOptions designerOptions = obj as PlaceOnNewLineOptions;
                if (designerOptions != null)
                {
                    if (this.elseOnNewLineFlag == designerOptions.elseOnNewLineFlag)
                    {
                        if (this.whileOnNewLineFlag == designerOptions.whileOnNewLineFlag)
                        {
                            if (this.catchOnNewLineFlag == designerOptions.catchOnNewLineFlag)
                            {
                                return this.finallyOnNewLineFlag == designerOptions.finallyOnNewLineFlag;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Returns a new instance with only the else flag replaced; this instance is not modified.
        /// Calls can be chained, for example
        /// Default.WithElseOnNewLine(true).WithCatchOnNewLine(true).
        /// </summary>
        public PlaceOnNewLineOptions WithElseOnNewLine(bool value)
        {
            return new PlaceOnNewLineOptions(value, this.whileOnNewLineFlag, this.catchOnNewLineFlag, this.finallyOnNewLineFlag);
        }

        /// <summary>
        /// New instance with only the while flag replaced.
        /// </summary>
        public PlaceOnNewLineOptions WithWhileOnNewLine(bool value)
        {
            return new PlaceOnNewLineOptions(this.elseOnNewLineFlag, value, this.catchOnNewLineFlag, this.finallyOnNewLineFlag);
        }

        /// <summary>
        /// New instance with only the catch flag replaced.
        /// </summary>
        public PlaceOnNewLineOptions WithCatchOnNewLine(bool value)
        {
            return new PlaceOnNewLineOptions(this.elseOnNewLineFlag, this.whileOnNewLineFlag, value, this.finallyOnNewLineFlag);
        }

        /// <summary>
        /// New instance with only the finally flag replaced.
        /// </summary>
        public PlaceOnNewLineOptions WithFinallyOnNewLine(bool value)
        {
            return new PlaceOnNewLineOptions(this.elseOnNewLineFlag, this.whileOnNewLineFlag, this.catchOnNewLineFlag, value);
        }

        /// <summary>
        /// Builds a new instance with all four flags false on every read.
        /// </summary>
        public static PlaceOnNewLineOptions Default
        {
            get
            {
                return new PlaceOnNewLineOptions(false, false, false, false);
            }
        }

        /// <summary>
        /// Returns false at the first differing flag, checked in else, while, catch, finally order.
        /// A null argument gives false.
        /// </summary>
        public bool Equals(PlaceOnNewLineOptions obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (this.elseOnNewLineFlag == obj.elseOnNewLineFlag)
                    {
                        if (this.whileOnNewLineFlag == obj.whileOnNewLineFlag)
                        {
                            if (this.catchOnNewLineFlag == obj.catchOnNewLineFlag)
                            {
                                return this.finallyOnNewLineFlag == obj.finallyOnNewLineFlag;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// A null obj or an obj of another type returns false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            PlaceOnNewLineOptions designerOptions = obj as PlaceOnNewLineOptions;
            if (designerOptions != null)
            {
                return Equals(designerOptions);
            }
            return false;
        }
    }

}
