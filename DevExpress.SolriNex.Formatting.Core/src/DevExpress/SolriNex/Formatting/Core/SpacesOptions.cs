/*
 * Holds twenty optional spacing settings as an immutable record. Each setting covers one kind of
 * construct, such as binary expressions, argument lists or constructor initializers, and is fixed
 * by the constructor and read through getter-only properties. Each setting is an FSharpOption, so
 * any of them can be absent; Default builds an instance with all of them absent. Equality and
 * ordering check the leading fields inline, in declaration order, and pass the rest of the work,
 * with any partial result, to helpers in TriviaFormatting.SpacesOptionsComparers. Hashing goes
 * wholly to a helper there. The typed Equals and CompareTo use F#'s default generic comparers,
 * while the IStructural overloads use the comparer the caller passes.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// The RecordType mapping lets F# code see this class as a record whose fields are the twenty
    /// properties at the indices given on them. Serializable means binary serialization writes the
    /// internal fields directly.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class SpacesOptions : IEquatable<SpacesOptions>, IStructuralEquatable, IComparable<SpacesOptions>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The backing fields are internal and hidden from the debugger, which shows the public
        /// properties instead. Within this class they are assigned only in the constructor, so an
        /// instance never changes after it is built here; code elsewhere in the assembly can still
        /// reach them.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<BinaryExpressionSpacesOption> binaryExpressionSpacesOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<RelationalExpressionSpacesOption> relationalExpressionSpacesOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<BitwiseExpressionSpacesOption> bitwiseExpressionSpacesOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<AssignmentExpressionSpacesOption> assignmentExpressionSpacesOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<LogicalExpressionSpacesOption> logicalExpressionSpacesOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<ArgumentListSpacesOption> argumentListSpacesOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<ParameterListSpacesOption> parameterListSpacesOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<InitializerSpacesOption> initializerSpacesOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<LambdaExpressionSpacesOption> lambdaExpressionSpacesOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<ArrowExpressionSpacesOption> arrowExpressionSpacesOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<StatementSpacesOption> statementSpacesOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<UnaryExpressionSpacesOption> unaryExpressionSpacesOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<ExpressionSpacesOption> expressionSpacesOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<TernaryExpressionSpacesOption> ternaryExpressionSpacesOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<TypeParameterListSpacesOption> typeParameterListSpacesOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<TypeArgumentListSpacesOption> typeArgumentListSpacesOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<AttributeListSpacesOption> attributeListSpacesOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<CoalesceExpressionSpacesOption> coalesceExpressionSpacesOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<BaseListSpacesOption> baseListSpacesOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<CtorInitSpacesOption> ctorInitSpacesOption;

        /// <summary>
        /// The index in each Field mapping gives the property's position in the record. Indices 0
        /// to 19 run in the same order as the constructor parameters and the field declarations, so
        /// reordering any one of these means reordering all three together.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpOption<BinaryExpressionSpacesOption> BinaryExpressionSpaces
        {
            get
            {
                return this.binaryExpressionSpacesOption;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<RelationalExpressionSpacesOption> RelationalExpressionSpaces
        {
            get
            {
                return this.relationalExpressionSpacesOption;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<BitwiseExpressionSpacesOption> BitwiseExpressionSpaces
        {
            get
            {
                return this.bitwiseExpressionSpacesOption;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<AssignmentExpressionSpacesOption> AssignmentExpressionSpaces
        {
            get
            {
                return this.assignmentExpressionSpacesOption;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<LogicalExpressionSpacesOption> LogicalExpressionSpaces
        {
            get
            {
                return this.logicalExpressionSpacesOption;
            }
        }

        /// <summary>
        /// The public name ArgumentSpaces differs from its backing field argumentListSpacesOption,
        /// as ParameterSpaces, TernarySpaces and others below also differ from theirs. The
        /// constructor parameter names follow the property names, not the field names.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpOption<ArgumentListSpacesOption> ArgumentSpaces
        {
            get
            {
                return this.argumentListSpacesOption;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpOption<ParameterListSpacesOption> ParameterSpaces
        {
            get
            {
                return this.parameterListSpacesOption;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpOption<InitializerSpacesOption> InitializerSpaces
        {
            get
            {
                return this.initializerSpacesOption;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public FSharpOption<LambdaExpressionSpacesOption> LambdaExpressionSpaces
        {
            get
            {
                return this.lambdaExpressionSpacesOption;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public FSharpOption<ArrowExpressionSpacesOption> ArrowExpressionSpaces
        {
            get
            {
                return this.arrowExpressionSpacesOption;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public FSharpOption<StatementSpacesOption> StatementSpaces
        {
            get
            {
                return this.statementSpacesOption;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public FSharpOption<UnaryExpressionSpacesOption> UnaryExpressionSpaces
        {
            get
            {
                return this.unaryExpressionSpacesOption;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public FSharpOption<ExpressionSpacesOption> ExpressionSpaces
        {
            get
            {
                return this.expressionSpacesOption;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 13)]
        public FSharpOption<TernaryExpressionSpacesOption> TernarySpaces
        {
            get
            {
                return this.ternaryExpressionSpacesOption;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 14)]
        public FSharpOption<TypeParameterListSpacesOption> TypeParameterSpaces
        {
            get
            {
                return this.typeParameterListSpacesOption;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 15)]
        public FSharpOption<TypeArgumentListSpacesOption> TypeArgumentSpaces
        {
            get
            {
                return this.typeArgumentListSpacesOption;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 16)]
        public FSharpOption<AttributeListSpacesOption> AttributeSpaces
        {
            get
            {
                return this.attributeListSpacesOption;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 17)]
        public FSharpOption<CoalesceExpressionSpacesOption> CoalesceExpressionSpaces
        {
            get
            {
                return this.coalesceExpressionSpacesOption;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 18)]
        public FSharpOption<BaseListSpacesOption> BaseListSpaces
        {
            get
            {
                return this.baseListSpacesOption;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 19)]
        public FSharpOption<CtorInitSpacesOption> CtorInitSpaces
        {
            get
            {
                return this.ctorInitSpacesOption;
            }
        }

        /// <summary>
        /// Stores each argument as given, with no validation or defaulting. F# represents None as
        /// null, so passing null for a setting leaves it absent, the same as passing
        /// FSharpOption&lt;T&gt;.None. Arguments are positional in the same order as the field
        /// indices, so swapping two of the same shape is impossible only because every parameter
        /// has a distinct option type.
        /// </summary>
        public SpacesOptions(FSharpOption<BinaryExpressionSpacesOption> binaryExpressionSpaces, FSharpOption<RelationalExpressionSpacesOption> relationalExpressionSpaces, FSharpOption<BitwiseExpressionSpacesOption> bitwiseExpressionSpaces, FSharpOption<AssignmentExpressionSpacesOption> assignmentExpressionSpaces, FSharpOption<LogicalExpressionSpacesOption> logicalExpressionSpaces, FSharpOption<ArgumentListSpacesOption> argumentSpaces, FSharpOption<ParameterListSpacesOption> parameterSpaces, FSharpOption<InitializerSpacesOption> initializerSpaces, FSharpOption<LambdaExpressionSpacesOption> lambdaExpressionSpaces, FSharpOption<ArrowExpressionSpacesOption> arrowExpressionSpaces, FSharpOption<StatementSpacesOption> statementSpaces, FSharpOption<UnaryExpressionSpacesOption> unaryExpressionSpaces, FSharpOption<ExpressionSpacesOption> expressionSpaces, FSharpOption<TernaryExpressionSpacesOption> ternarySpaces, FSharpOption<TypeParameterListSpacesOption> typeParameterSpaces, FSharpOption<TypeArgumentListSpacesOption> typeArgumentSpaces, FSharpOption<AttributeListSpacesOption> attributeSpaces, FSharpOption<CoalesceExpressionSpacesOption> coalesceExpressionSpaces, FSharpOption<BaseListSpacesOption> baseListSpaces, FSharpOption<CtorInitSpacesOption> ctorInitSpaces)
        {
            this.binaryExpressionSpacesOption = binaryExpressionSpaces;
            this.relationalExpressionSpacesOption = relationalExpressionSpaces;
            this.bitwiseExpressionSpacesOption = bitwiseExpressionSpaces;
            this.assignmentExpressionSpacesOption = assignmentExpressionSpaces;
            this.logicalExpressionSpacesOption = logicalExpressionSpaces;
            this.argumentListSpacesOption = argumentSpaces;
            this.parameterListSpacesOption = parameterSpaces;
            this.initializerSpacesOption = initializerSpaces;
            this.lambdaExpressionSpacesOption = lambdaExpressionSpaces;
            this.arrowExpressionSpacesOption = arrowExpressionSpaces;
            this.statementSpacesOption = statementSpaces;
            this.unaryExpressionSpacesOption = unaryExpressionSpaces;
            this.expressionSpacesOption = expressionSpaces;
            this.ternaryExpressionSpacesOption = ternarySpaces;
            this.typeParameterListSpacesOption = typeParameterSpaces;
            this.typeArgumentListSpacesOption = typeArgumentSpaces;
            this.attributeListSpacesOption = attributeSpaces;
            this.coalesceExpressionSpacesOption = coalesceExpressionSpaces;
            this.baseListSpacesOption = baseListSpaces;
            this.ctorInitSpacesOption = ctorInitSpaces;
        }

        public override string ToString()
        {
            // Formats the instance with F#'s structured %A printer plus its + flag, so the text is
            // built from the record layout rather than from a hand-written format.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SpacesOptions, string>>((PrintfFormat<FSharpFunc<SpacesOptions, string>, Unit, string, string, SpacesOptions>)new PrintfFormat<FSharpFunc<SpacesOptions, string>, Unit, string, string, SpacesOptions>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders two instances field by field, starting with the binary-expression option and then
        /// the relational one, using F#'s generic comparison on options. F# sorts None before Some,
        /// so if this has Some for the first setting and obj has None, num is positive and returned
        /// at once.
        /// </summary>
        public int CompareTo(SpacesOptions obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<BinaryExpressionSpacesOption>>(LanguagePrimitives.GenericComparer, this.binaryExpressionSpacesOption, obj.binaryExpressionSpacesOption);
                    // The two checks together return any nonzero result from the first field; only
                    // a tie falls through to the next field.
                    if (num < 0)
                        return num;
                    if (num > 0)
                        return num;
                    int num1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<RelationalExpressionSpacesOption>>(LanguagePrimitives.GenericComparer, this.relationalExpressionSpacesOption, obj.relationalExpressionSpacesOption);
                    // Only a negative result is returned here. A tie or a positive num1 is passed
                    // to the helper along with both instances, so the helper decides the result in
                    // those cases.
                    if (num1 < 0)
                        return num1;
                    return TriviaFormatting.SpacesOptionsComparers.CompareSpacesOptionsGroup4(this, obj, num1, null);
                }
                // A null argument sorts before any instance, so a non-null receiver compared with
                // null gives 1; the branch after it gives -1 or 0 in the mirror cases.
                return 1;
            }
            if (obj != null)
                return -1;
            return 0;
        }

        /// <summary>
        /// The cast throws InvalidCastException when obj is some other type. A null obj casts to
        /// null and reaches the typed overload, which returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((SpacesOptions)obj);
        }

        /// <summary>
        /// Same field order and early returns as the typed CompareTo, but every comparison and the
        /// helper call use the caller's comparer instead of LanguagePrimitives.GenericComparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            SpacesOptions spacesOptions;
            if (this != null)
            {
                spacesOptions = (SpacesOptions)obj;
                // A non-null obj of another type makes the cast above throw before this test is
                // reached, so only SpacesOptions or null get this far.
                if ((SpacesOptions)obj != null)
                {
                    int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<BinaryExpressionSpacesOption>>(comp, this.binaryExpressionSpacesOption, spacesOptions.binaryExpressionSpacesOption);
                    if (num < 0)
                        return num;
                    if (num > 0)
                        return num;
                    int num1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<RelationalExpressionSpacesOption>>(comp, this.relationalExpressionSpacesOption, spacesOptions.relationalExpressionSpacesOption);
                    if (num1 < 0)
                        return num1;
                    return TriviaFormatting.SpacesOptionsComparers.CompareSpacesOptionsGroup4WithComparer(comp, this, spacesOptions, num1, null);
                }
                return 1;
            }
            if ((SpacesOptions)obj != null)
                return -1;
            return 0;
        }

        /// <summary>
        /// The hash of every field comes from the helper, which is given the caller's equality
        /// comparer. The fallback of 0 applies only on the null-receiver path.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
                return TriviaFormatting.SpacesOptionsComparers.SpacesOptionsHashCode(comp, this, null);
            return 0;
        }

        /// <summary>
        /// Routes through the structural overload with F#'s generic equality comparer, so both hash
        /// entry points share one computation. Any change to which fields count toward equality has
        /// to stay consistent with this hash so that equal instances hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares the first four options inline with the caller's comparer, stopping at the first
        /// mismatch, then hands the remaining settings to the group-3 helper. An obj that is not a
        /// SpacesOptions, including null, gives false here.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                SpacesOptions spacesOptions = obj as SpacesOptions;
                if (spacesOptions != null)
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<BinaryExpressionSpacesOption>>(comp, this.binaryExpressionSpacesOption, spacesOptions.binaryExpressionSpacesOption)
                        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<RelationalExpressionSpacesOption>>(comp, this.relationalExpressionSpacesOption, spacesOptions.relationalExpressionSpacesOption)
                        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<BitwiseExpressionSpacesOption>>(comp, this.bitwiseExpressionSpacesOption, spacesOptions.bitwiseExpressionSpacesOption)
                        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<AssignmentExpressionSpacesOption>>(comp, this.assignmentExpressionSpacesOption, spacesOptions.assignmentExpressionSpacesOption)
                        && TriviaFormatting.SpacesOptionsComparers.SpacesOptionsGroup3Equals(this, spacesOptions, comp, null);
                return false;
            }
            // Reached only when the receiver is null: the result is true exactly when obj is null
            // as well.
            return obj == null;
        }

        /// <summary>
        /// Builds a new instance on every read rather than caching one. Two reads are therefore
        /// different objects, so == between them, which is reference equality for this class, is
        /// false; compare them with Equals.
        /// </summary>
        public static SpacesOptions Default
        {
            get
            {
                // Every setting is None, which F# represents as null, so C# callers must check
                // each option before reading its Value.
                return new SpacesOptions(FSharpOption<BinaryExpressionSpacesOption>.None, FSharpOption<RelationalExpressionSpacesOption>.None, FSharpOption<BitwiseExpressionSpacesOption>.None, FSharpOption<AssignmentExpressionSpacesOption>.None, FSharpOption<LogicalExpressionSpacesOption>.None, FSharpOption<ArgumentListSpacesOption>.None, FSharpOption<ParameterListSpacesOption>.None, FSharpOption<InitializerSpacesOption>.None, FSharpOption<LambdaExpressionSpacesOption>.None, FSharpOption<ArrowExpressionSpacesOption>.None, FSharpOption<StatementSpacesOption>.None, FSharpOption<UnaryExpressionSpacesOption>.None, FSharpOption<ExpressionSpacesOption>.None, FSharpOption<TernaryExpressionSpacesOption>.None, FSharpOption<TypeParameterListSpacesOption>.None, FSharpOption<TypeArgumentListSpacesOption>.None, FSharpOption<AttributeListSpacesOption>.None, FSharpOption<CoalesceExpressionSpacesOption>.None, FSharpOption<BaseListSpacesOption>.None, FSharpOption<CtorInitSpacesOption>.None);
            }
        }

        /// <summary>
        /// Typed equality used by Equals(object). Unlike the comparer overload, it checks only the
        /// binary-expression option inline and relies on the group-4 helper for the remaining
        /// fields, without passing a comparer.
        /// </summary>
        public bool Equals(SpacesOptions obj)
        {
            bool flag;
            if (this != null)
            {
                if (obj != null)
                {
                    // The check uses F#'s ER generic equality intrinsic on the option, so two None
                    // values are equal and two Some values are equal when their contents compare
                    // equal under F#'s generic rules.
                    bool flag1 = LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<BinaryExpressionSpacesOption>>(this.binaryExpressionSpacesOption, obj.binaryExpressionSpacesOption);
                    // A mismatch on the first field yields false without calling the helper. Only
                    // a match goes on to compare the other settings.
                    flag = flag1 ? TriviaFormatting.SpacesOptionsComparers.SpacesOptionsGroup4Equals(this, obj, null) : false;
                }
                else
                    flag = false;
            }
            else
                flag = obj == null;
            return flag;
        }

        /// <summary>
        /// Any argument that is null or not a SpacesOptions gives false. Otherwise the call goes
        /// through the IEquatable interface to the typed Equals above, so both entry points agree.
        /// </summary>
        public override bool Equals(object obj)
        {
            SpacesOptions spacesOptions = obj as SpacesOptions;
            if (spacesOptions != null)
                return ((IEquatable<SpacesOptions>)this).Equals(spacesOptions);
            return false;
        }
    }
}
