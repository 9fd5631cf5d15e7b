/*
 * Holds seven optional brace settings, one each for namespaces, types, methods, properties,
 * accessors, anonymous methods and statements, in an immutable record that the constructor fills
 * once. Each slot is an FSharpOption<BracesOptions>, where null means None, and Default leaves all
 * seven at None. Equality checks every slot in declaration order and stops at the first mismatch.
 * Ordering compares Namespace and then Type itself and hands the rest of the decision to
 * TriviaFormatting.BracesOptionsComparers, which also computes the hash. GetHashCode() goes
 * through GetHashCode(IEqualityComparer) with F#'s generic equality comparer.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// Marked as an F# record, so F# code sees the seven properties as record fields in the order
    /// of their CompilationMapping indices; Serializable lets the backing fields take part in
    /// binary serialization.
    /// </summary>
    [
    CompilationMapping(SourceConstructFlags.RecordType),
    Serializable]
    public sealed class AllBracesOptions : IEquatable<AllBracesOptions>, IStructuralEquatable, IComparable<AllBracesOptions>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The backing fields are internal and hidden from the debugger, and nothing in this class
        /// writes them after the constructor runs.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<BracesOptions> namespaceOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<BracesOptions> typeOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<BracesOptions> methodOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<BracesOptions> propertyOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<BracesOptions> accessorOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<BracesOptions> anonymousMethodOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<BracesOptions> statementOption;
        /// <summary>
        /// Indices 0 through 6 on these properties set the record's field order for F#, and that
        /// order matches the constructor's parameter order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpOption<BracesOptions> Namespace
        {
            get
            {
                return namespaceOption;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<BracesOptions> Type
        {
            get
            {
                return typeOption;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<BracesOptions> Method
        {
            get
            {
                return methodOption;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<BracesOptions> Property
        {
            get
            {
                return propertyOption;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<BracesOptions> Accessor
        {
            get
            {
                return accessorOption;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpOption<BracesOptions> AnonymousMethod
        {
            get
            {
                return anonymousMethodOption;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpOption<BracesOptions> Statement
        {
            get
            {
                return statementOption;
            }
        }
        /// <summary>
        /// Stores each argument as given, with no checks; passing null for a slot sets it to None
        /// for that kind of construct.
        /// </summary>
        public AllBracesOptions(FSharpOption<BracesOptions> @namespace, FSharpOption<BracesOptions> type, FSharpOption<BracesOptions> method, FSharpOption<BracesOptions> property, FSharpOption<BracesOptions> accessor, FSharpOption<BracesOptions> anonymousMethod, FSharpOption<BracesOptions> statement)
        {
            namespaceOption = @namespace;
            typeOption = type;
            methodOption = method;
            propertyOption = property;
            accessorOption = accessor;
            anonymousMethodOption = anonymousMethod;
            statementOption = statement;
        }
        /// <summary>
        /// Formats with the F# %+A pattern, which prints each record field by name with its value,
        /// so renaming or reordering fields changes this text.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AllBracesOptions, string>>(new PrintfFormat<FSharpFunc<AllBracesOptions, string>, Unit, string, string, AllBracesOptions>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Orders by Namespace first and then Type, using F#'s generic comparer. Only when both tie
        /// does CompareAllBracesOptions decide; it receives both records and a null third argument.
        /// A non-null record sorts after null, and two nulls compare equal. For example, Namespace
        /// None against Some value gives a negative result at the first step, because F# orders
        /// None before Some.
        /// </summary>
        public int CompareTo(AllBracesOptions obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // A non-zero result from a slot is returned as it is, not scaled down to -1 or
                    // 1.
                    int a = HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<BracesOptions>>(LanguagePrimitives.GenericComparer, namespaceOption, obj.namespaceOption);
                    if (a < 0)
                    {
                        return a;
                    }
                    else
                    {
                        if (a > 0)
                        {
                            return a;
                        }
                    }
                    int b = HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<BracesOptions>>(LanguagePrimitives.GenericComparer, typeOption, obj.typeOption);
                    if (b < 0)
                    {
                        return b;
                    }
                    else
                    {
                        if (b > 0)
                        {
                            return b;
                        }
                    }
                    return TriviaFormatting.BracesOptionsComparers.CompareAllBracesOptions(this, obj, null);
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if (obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Casts without a type check: a null argument reaches the typed overload and yields 1,
        /// while an object of another type throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((AllBracesOptions)obj);
        }
        /// <summary>
        /// Uses the same order as CompareTo(AllBracesOptions), but each step uses the caller's
        /// comp, and comp is also passed to CompareAllBracesOptionsWith for the final decision.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast throws InvalidCastException for a non-AllBracesOptions argument before any
            // slot is compared.
            AllBracesOptions a = (AllBracesOptions)obj;
            if (this != null)
            {
                if ((AllBracesOptions)obj != null)
                {
                    int b = HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<BracesOptions>>(comp, namespaceOption, a.namespaceOption);
                    if (b < 0)
                    {
                        return b;
                    }
                    else
                    {
                        if (b > 0)
                        {
                            return b;
                        }
                    }
                    int c = HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<BracesOptions>>(comp, typeOption, a.typeOption);
                    if (c < 0)
                    {
                        return c;
                    }
                    else
                    {
                        if (c > 0)
                        {
                            return c;
                        }
                    }
                    return TriviaFormatting.BracesOptionsComparers.CompareAllBracesOptionsWith(comp, this, a, null);
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if ((AllBracesOptions)obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// HashAllBracesOptions computes the hash from comp; two records that are equal under
        /// Equals(object, comp) need the same comp here for their hashes to match.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                return TriviaFormatting.BracesOptionsComparers.HashAllBracesOptions(comp, this, null);
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Uses F#'s generic equality comparer, so hash-based collections keyed on this record hash
        /// it the way F# structural hashing does.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Compares all seven slots with the supplied comparer in declaration order and returns
        /// false at the first mismatch. A null obj, or one that is not an AllBracesOptions, also
        /// gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                AllBracesOptions a = obj as AllBracesOptions;
                if (a != null)
                {
                    if (HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<BracesOptions>>(comp, (namespaceOption), a.namespaceOption))
                    {
                        if (HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<BracesOptions>>(comp, (typeOption), a.typeOption))
                        {
                            if (HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<BracesOptions>>(comp, (methodOption), a.methodOption))
                            {
                                if (HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<BracesOptions>>(comp, (propertyOption), a.propertyOption))
                                {
                                    if (HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<BracesOptions>>(comp, (accessorOption), a.accessorOption))
                                    {
                                        if (HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<BracesOptions>>(comp, (anonymousMethodOption), a.anonymousMethodOption))
                                        {
                                            return HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<BracesOptions>>(comp, (statementOption), a.statementOption);
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return (obj == null);
            }
        }
        /// <summary>
        /// Each access builds a new instance with every slot set to None, so two Default values are
        /// equal under Equals but are different references.
        /// </summary>
        public static AllBracesOptions Default
        {
            get
            {
                return new AllBracesOptions(null, null, null, null, null, null, null);
            }
        }
        /// <summary>
        /// Checks the same seven slots as the comparer overload, but with F#'s built-in generic
        /// equality, and stops at the first difference; a null argument returns false.
        /// </summary>
        public bool Equals(AllBracesOptions obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (HashCompare.GenericEqualityERIntrinsic<FSharpOption<BracesOptions>>(namespaceOption, obj.namespaceOption))
                    {
                        if (HashCompare.GenericEqualityERIntrinsic<FSharpOption<BracesOptions>>(typeOption, obj.typeOption))
                        {
                            if (HashCompare.GenericEqualityERIntrinsic<FSharpOption<BracesOptions>>(methodOption, obj.methodOption))
                            {
                                if (HashCompare.GenericEqualityERIntrinsic<FSharpOption<BracesOptions>>(propertyOption, obj.propertyOption))
                                {
                                    if (HashCompare.GenericEqualityERIntrinsic<FSharpOption<BracesOptions>>(accessorOption, obj.accessorOption))
                                    {
                                        if (HashCompare.GenericEqualityERIntrinsic<FSharpOption<BracesOptions>>(anonymousMethodOption, obj.anonymousMethodOption))
                                        {
                                            return HashCompare.GenericEqualityERIntrinsic<FSharpOption<BracesOptions>>(statementOption, obj.statementOption);
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return (obj == null);
            }
        }
        /// <summary>
        /// A null argument, or one of another type, gives false; otherwise the typed Equals
        /// decides, so this override and Equals(AllBracesOptions) agree for every AllBracesOptions
        /// argument.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            AllBracesOptions a = obj as AllBracesOptions;
            if (a != null)
            {
                return Equals(a);
            }
            else
            {
                return false;
            }
        }
    }
}
