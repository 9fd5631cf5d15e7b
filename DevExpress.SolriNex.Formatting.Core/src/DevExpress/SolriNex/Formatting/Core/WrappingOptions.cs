/*
 * Holds one optional wrapping setting per kind of syntax construct, in an immutable record of
 * nineteen F# option fields, each either None (represented as null) or Some value. Values can only
 * be set through the nineteen-argument constructor, and Default leaves every slot None. Ordering,
 * equality and hashing follow F# structural rules. Some leading fields are checked inline, and the
 * rest of the work, including the whole hash, is handed to WrappingOptionsComparers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// There are no With methods, so changing one setting means rebuilding the record and passing
    /// all nineteen constructor arguments again.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class WrappingOptions : IEquatable<WrappingOptions>, IStructuralEquatable, IComparable<WrappingOptions>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Each backing field is hidden from the debugger view, so inspect the matching public
        /// property instead; a null value here is F#'s None.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<TernaryExpressionOptions> ternaryOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<QueryExpressionOptions> queryOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<BinaryExpressionOptions> binaryOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<RelationalExpressionOptions> relationalOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<BitwiseExpressionOptions> bitwiseOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<AssignmentExpressionOptions> assignmentOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<LogicalExpressionOptions> logicalOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<DeclarationParameterListOptions> parameterListOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<InvocationArgumentListOptions> argumentListOptions;
        /// <summary>
        /// Array, collection and object initializer settings share the type
        /// InitializerExpressionOptions, so passing them to the constructor in the wrong order
        /// still compiles; only their position tells them apart.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<InitializerExpressionOptions> arrayInitializerOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<InitializerExpressionOptions> collectionInitializerOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<InitializerExpressionOptions> objectInitializerOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<ChainedMethodCallsOptions> chainedMethodCallsOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<LambdaExpressionOptions> lambdaOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<ArrowExpressionOptions> arrowOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<TypeParameterOptions> typeParameterOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<CoalesceExpressionOptions> coalesceOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<BaseListWrappingOptions> baseListOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<CtorInitWrappingOptions> ctorInitOptions;
        /// <summary>
        /// The index on each property records the field's position, 0 through 18, and matches the
        /// constructor's parameter order; keep them in step if fields are added or reordered.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpOption<TernaryExpressionOptions> Ternary
        {
            get
            {
                return this.ternaryOptions;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<QueryExpressionOptions> Query
        {
            get
            {
                return this.queryOptions;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<BinaryExpressionOptions> Binary
        {
            get
            {
                return this.binaryOptions;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<RelationalExpressionOptions> Relational
        {
            get
            {
                return this.relationalOptions;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<BitwiseExpressionOptions> Bitwise
        {
            get
            {
                return this.bitwiseOptions;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpOption<AssignmentExpressionOptions> Assignment
        {
            get
            {
                return this.assignmentOptions;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpOption<LogicalExpressionOptions> Logical
        {
            get
            {
                return this.logicalOptions;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpOption<DeclarationParameterListOptions> Parameters
        {
            get
            {
                return this.parameterListOptions;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public FSharpOption<InvocationArgumentListOptions> Arguments
        {
            get
            {
                return this.argumentListOptions;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public FSharpOption<InitializerExpressionOptions> ArrayInitializer
        {
            get
            {
                return this.arrayInitializerOptions;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public FSharpOption<InitializerExpressionOptions> CollectionInitializer
        {
            get
            {
                return this.collectionInitializerOptions;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public FSharpOption<InitializerExpressionOptions> ObjectInitializer
        {
            get
            {
                return this.objectInitializerOptions;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public FSharpOption<ChainedMethodCallsOptions> ChainedMethodCalls
        {
            get
            {
                return this.chainedMethodCallsOptions;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 13)]
        public FSharpOption<LambdaExpressionOptions> Lambda
        {
            get
            {
                return this.lambdaOptions;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 14)]
        public FSharpOption<ArrowExpressionOptions> Arrow
        {
            get
            {
                return this.arrowOptions;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 15)]
        public FSharpOption<TypeParameterOptions> TypeParameters
        {
            get
            {
                return this.typeParameterOptions;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 16)]
        public FSharpOption<CoalesceExpressionOptions> Coalesce
        {
            get
            {
                return this.coalesceOptions;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 17)]
        public FSharpOption<BaseListWrappingOptions> BaseList
        {
            get
            {
                return this.baseListOptions;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 18)]
        public FSharpOption<CtorInitWrappingOptions> CtorInit
        {
            get
            {
                return this.ctorInitOptions;
            }
        }
        /// <summary>
        /// Stores the arguments exactly as given, with no null checks and no defaults; a null
        /// argument means None for that construct.
        /// </summary>
        public WrappingOptions(FSharpOption<TernaryExpressionOptions> ternary, FSharpOption<QueryExpressionOptions> query, FSharpOption<BinaryExpressionOptions> binary, FSharpOption<RelationalExpressionOptions> relational, FSharpOption<BitwiseExpressionOptions> bitwise, FSharpOption<AssignmentExpressionOptions> assignment, FSharpOption<LogicalExpressionOptions> logical, FSharpOption<DeclarationParameterListOptions> parameters, FSharpOption<InvocationArgumentListOptions> arguments, FSharpOption<InitializerExpressionOptions> arrayInitializer, FSharpOption<InitializerExpressionOptions> collectionInitializer, FSharpOption<InitializerExpressionOptions> objectInitializer, FSharpOption<ChainedMethodCallsOptions> chainedMethodCalls, FSharpOption<LambdaExpressionOptions> lambda, FSharpOption<ArrowExpressionOptions> arrow, FSharpOption<TypeParameterOptions> typeParameters, FSharpOption<CoalesceExpressionOptions> coalesce, FSharpOption<BaseListWrappingOptions> baseList, FSharpOption<CtorInitWrappingOptions> ctorInit)
        {
            this.ternaryOptions = ternary;
            this.queryOptions = query;
            this.binaryOptions = binary;
            this.relationalOptions = relational;
            this.bitwiseOptions = bitwise;
            this.assignmentOptions = assignment;
            this.logicalOptions = logical;
            this.parameterListOptions = parameters;
            this.argumentListOptions = arguments;
            this.arrayInitializerOptions = arrayInitializer;
            this.collectionInitializerOptions = collectionInitializer;
            this.objectInitializerOptions = objectInitializer;
            this.chainedMethodCallsOptions = chainedMethodCalls;
            this.lambdaOptions = lambda;
            this.arrowOptions = arrow;
            this.typeParameterOptions = typeParameters;
            this.coalesceOptions = coalesce;
            this.baseListOptions = baseList;
            this.ctorInitOptions = ctorInit;
        }
        /// <summary>
        /// Prints every field of the record by name, using F#'s %+A structured format.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WrappingOptions, string>>(new PrintfFormat<FSharpFunc<WrappingOptions, string>, Unit, string, string, WrappingOptions>("%+A")).Invoke(this);
        }
        /// <summary>
        /// A null argument sorts first, so x.CompareTo(null) is 1; otherwise Ternary is compared
        /// here before any other field.
        /// </summary>
        public int CompareTo(WrappingOptions obj)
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
                    // Under F# generic comparison None sorts before Some, and two Some values are
                    // ordered by the TernaryExpressionOptions they hold; for example, None here
                    // against Some there gives a negative value.
                    int comparison = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<TernaryExpressionOptions>>(LanguagePrimitives.GenericComparer, this.ternaryOptions, obj.ternaryOptions);
                    // Only a negative result returns at once. Zero or positive is not returned
                    // here: it is passed, with both records, to
                    // WrappingOptionsComparers.CompareWrappingOptionsStageFour, which produces the
                    // final value.
                    if (comparison < 0)
                        return comparison;
                    else
                        return WrappingOptionsComparers.CompareWrappingOptionsStageFour(this, obj, comparison, null);
                }
            }
        }
        /// <summary>
        /// A direct cast: an argument that is not a WrappingOptions throws InvalidCastException,
        /// while null reaches the typed overload and gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((WrappingOptions)obj);
        }
        /// <summary>
        /// Follows the same flow as the typed overload, but uses the caller's comparer on Ternary
        /// and hands both it and the Ternary result to CompareWrappingOptionsStageFourWithComparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            WrappingOptions other = (WrappingOptions)obj;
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
                    int comparison = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<TernaryExpressionOptions>>(comp, this.ternaryOptions, other.ternaryOptions);
                    if (comparison < 0)
                        return comparison;
                    else
                        return WrappingOptionsComparers.CompareWrappingOptionsStageFourWithComparer(comp, this, other, comparison, null);
                }
            }
        }
        /// <summary>
        /// The hash is computed entirely by WrappingOptionsComparers.HashWrappingOptions with the
        /// given comparer; this method adds no mixing of its own.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if ((object)this == null)
                return 0;
            else
                return WrappingOptionsComparers.HashWrappingOptions(comp, this, null);
        }
        /// <summary>
        /// Calls the comparer overload with F#'s generic equality comparer, so both hash entry
        /// points share one computation.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Null, or an object that is not a WrappingOptions, gives false before any field is read.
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
                WrappingOptions other = obj as WrappingOptions;
                if ((object)other == null)
                    return false;
                else
                {
                    // Checks Ternary, Query and Binary in that order with the caller's comparer
                    // and stops at the first mismatch; only when all three agree does
                    // EqualsWrappingOptionsStageTwoWithComparer decide the result.
                    if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<TernaryExpressionOptions>>(comp, this.ternaryOptions, other.ternaryOptions))
                        return false;
                    else if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<QueryExpressionOptions>>(comp, this.queryOptions, other.queryOptions))
                        return false;
                    else if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<BinaryExpressionOptions>>(comp, this.binaryOptions, other.binaryOptions))
                        return false;
                    else
                        return WrappingOptionsComparers.EqualsWrappingOptionsStageTwoWithComparer(this, other, comp, null);
                }
            }
        }
        /// <summary>
        /// Builds a new record on every read with all nineteen slots None, so no construct has a
        /// wrapping setting chosen.
        /// </summary>
        public static WrappingOptions Default
        {
            get
            {
                return new WrappingOptions(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
            }
        }
        /// <summary>
        /// Unlike the comparer overload, no field is checked inline: after the null checks,
        /// WrappingOptionsComparers.EqualsWrappingOptionsStageTwo does the whole comparison.
        /// </summary>
        public bool Equals(WrappingOptions obj)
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
                else
                    return WrappingOptionsComparers.EqualsWrappingOptionsStageTwo(this, obj, null);
            }
        }
        /// <summary>
        /// Null or another type gives false; a WrappingOptions goes to the typed Equals.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            WrappingOptions other = obj as WrappingOptions;
            if ((object)other == null)
                return false;
            else
                return this.Equals(other);
        }
    }
}
