/*
 * Defines four immutable option records that hold SpacesKind settings for spacing around ternary
 * expressions, type parameter lists, type argument lists and attribute lists. Each class follows
 * the same pattern: fields set once by the constructor, read-only properties, With* methods that
 * return a copy with one setting changed, and the full F# record contract of structural equality,
 * hashing, ordering and %+A printing. Some ordering and equality overloads hand the work to
 * SpacesOptionsComparers, so those results depend on that helper as well as on the code here.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core {

    #region Spaces

    /// <summary>
    /// Holds four spacing settings for a ternary expression: before and after the question mark and
    /// before and after the colon. Two instances with the same four values are equal and hash
    /// alike, so they can be used as dictionary keys or set members.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TernaryExpressionSpacesOption : IEquatable<TernaryExpressionSpacesOption>, IStructuralEquatable, IComparable<TernaryExpressionSpacesOption>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Internal rather than private, so other code in the assembly and the comparer helpers can
        /// read them directly. The class itself only assigns them in the constructor.
        /// </summary>
        internal SpacesKind beforeQuestion;
        internal SpacesKind afterQuestion;
        internal SpacesKind beforeColon;
        internal SpacesKind afterColon;

        /// <summary>
        /// The index passed to CompilationMapping gives each property's position in the F# record.
        /// Reflection-based printing and tooling depend on these indexes staying 0 to 3 in
        /// constructor order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SpacesKind BeforeQuestion { get { return beforeQuestion; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SpacesKind AfterQuestion { get { return afterQuestion; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public SpacesKind BeforeColon { get { return beforeColon; } }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public SpacesKind AfterColon { get { return afterColon; } }

        /// <summary>
        /// Performs no validation: any SpacesKind value is stored as given. The argument order
        /// matches the field indexes 0 to 3.
        /// </summary>
        public TernaryExpressionSpacesOption(SpacesKind beforeQuestion, SpacesKind afterQuestion, SpacesKind beforeColon, SpacesKind afterColon)
        {
            this.beforeQuestion = beforeQuestion;
            this.afterQuestion = afterQuestion;
            this.beforeColon = beforeColon;
            this.afterColon = afterColon;
        }

        /// <summary>
        /// Builds a new F# format object on every call and prints the whole record with the
        /// structured %+A layout. It suits diagnostics but is not a fixed serialization format.
        /// </summary>
        public override string ToString()
        {
            var format = new PrintfFormat<FSharpFunc<TernaryExpressionSpacesOption, string>, Unit, string, string, TernaryExpressionSpacesOption>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TernaryExpressionSpacesOption, string>>(format).Invoke(this);
        }

        /// <summary>
        /// A null argument returns 1, so any instance sorts after null. Every other case goes to
        /// the shared comparer helper.
        /// </summary>
        public int CompareTo(TernaryExpressionSpacesOption obj)
        {
            if (obj == null)
                return 1;
            return SpacesOptionsComparers.CompareTernaryExpressionSpacesOptions(this, obj, null);
        }

        /// <summary>
        /// A null argument casts to null and reaches the null check above. An object of another
        /// type makes the cast throw InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((TernaryExpressionSpacesOption)obj);
        }

        /// <summary>
        /// Passes both the raw object and the cast instance to the helper, which decides how null
        /// and the supplied comparer are handled.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            TernaryExpressionSpacesOption other = (TernaryExpressionSpacesOption)obj;
            return SpacesOptionsComparers.CompareTernaryExpressionSpacesOptionsWithComparer(comp, this, obj, other, null);
        }

        /// <summary>
        /// Folds the four field hashes, starting with the last field. Each step adds the field
        /// hash, the running hash shifted left by 6 and the running hash shifted right by 2, then
        /// adds a fixed constant. Because earlier values are shifted and mixed in, swapping two
        /// settings usually changes the result. Intermediate values can leave the int range.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // The running hash is 0 here, so the shift terms are 0 and this step gives the
            // constant plus afterColon's hash. Later steps mix that value in again.
            hash = -1640531527 + (afterColon.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (beforeColon.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (afterQuestion.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (beforeQuestion.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Uses F#'s generic equality comparer. The hash therefore depends only on the four field
        /// values, which keeps it consistent with the Equals overloads.
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares field by field in declaration order and stops at the first mismatch. An object
        /// of any other type, or null, yields false because the as-cast gives null.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            TernaryExpressionSpacesOption other = obj as TernaryExpressionSpacesOption;
            return other != null
                && beforeQuestion.Equals((object)other.beforeQuestion, comp)
                && afterQuestion.Equals((object)other.afterQuestion, comp)
                && beforeColon.Equals((object)other.beforeColon, comp)
                && afterColon.Equals((object)other.afterColon, comp);
        }

        /// <summary>
        /// Returns a new instance and leaves this one unchanged. To change several settings, chain
        /// calls such as WithBeforeQuestion(a).WithAfterColon(b).
        /// </summary>
        public TernaryExpressionSpacesOption WithBeforeQuestion(SpacesKind kind)
        {
            return new TernaryExpressionSpacesOption(kind, afterQuestion, beforeColon, afterColon);
        }

        public TernaryExpressionSpacesOption WithAfterQuestion(SpacesKind kind)
        {
            return new TernaryExpressionSpacesOption(beforeQuestion, kind, beforeColon, afterColon);
        }

        public TernaryExpressionSpacesOption WithBeforeColon(SpacesKind kind)
        {
            return new TernaryExpressionSpacesOption(beforeQuestion, afterQuestion, kind, afterColon);
        }

        public TernaryExpressionSpacesOption WithAfterColon(SpacesKind kind)
        {
            return new TernaryExpressionSpacesOption(beforeQuestion, afterQuestion, beforeColon, kind);
        }

        /// <summary>
        /// Uses each field's default Equals rather than a supplied comparer. For SpacesKind values
        /// this should agree with the comparer-based overload.
        /// </summary>
        public bool Equals(TernaryExpressionSpacesOption obj)
        {
            return obj != null
                && beforeQuestion.Equals(obj.beforeQuestion)
                && afterQuestion.Equals(obj.afterQuestion)
                && beforeColon.Equals(obj.beforeColon)
                && afterColon.Equals(obj.afterColon);
        }

        /// <summary>
        /// Without this override, the override of GetHashCode above would not match equality. Types
        /// other than this class return false.
        /// </summary>
        public override bool Equals(object obj)
        {
            TernaryExpressionSpacesOption other = obj as TernaryExpressionSpacesOption;
            return other != null && Equals(other);
        }
    }

    /// <summary>
    /// Holds six spacing settings for a type parameter list: before the opening angle, within the
    /// angles, around each separator and around the colon. It follows the same equality and copy
    /// pattern as the ternary option.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TypeParameterListSpacesOption : IEquatable<TypeParameterListSpacesOption>, IStructuralEquatable, IComparable<TypeParameterListSpacesOption>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Six fields, hashed and compared in this order by index. Adding a field means updating
        /// the constructor, every With* method, both Equals overloads and GetHashCode.
        /// </summary>
        internal SpacesKind beforeParamAngle;
        internal SpacesKind withinAngles;
        internal SpacesKind beforeSeparator;
        internal SpacesKind afterSeparator;
        internal SpacesKind beforeColon;
        internal SpacesKind afterColon;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SpacesKind BeforeParamAngle { get { return beforeParamAngle; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SpacesKind WithinAngles { get { return withinAngles; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public SpacesKind BeforeSeparator { get { return beforeSeparator; } }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public SpacesKind AfterSeparator { get { return afterSeparator; } }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public SpacesKind BeforeColon { get { return beforeColon; } }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public SpacesKind AfterColon { get { return afterColon; } }

        /// <summary>
        /// Argument order is the field order 0 to 5. Two adjacent arguments of the same type can be
        /// swapped without any compiler error, so check call sites carefully.
        /// </summary>
        public TypeParameterListSpacesOption(SpacesKind beforeParamAngle, SpacesKind withinAngles, SpacesKind beforeSeparator, SpacesKind afterSeparator, SpacesKind beforeColon, SpacesKind afterColon)
        {
            this.beforeParamAngle = beforeParamAngle;
            this.withinAngles = withinAngles;
            this.beforeSeparator = beforeSeparator;
            this.afterSeparator = afterSeparator;
            this.beforeColon = beforeColon;
            this.afterColon = afterColon;
        }

        public override string ToString()
        {
            var format = new PrintfFormat<FSharpFunc<TypeParameterListSpacesOption, string>, Unit, string, string, TypeParameterListSpacesOption>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TypeParameterListSpacesOption, string>>(format).Invoke(this);
        }

        /// <summary>
        /// Ordering is lexicographic. beforeParamAngle decides first and withinAngles second, and
        /// the helper handles any remaining fields. For example, if beforeParamAngle differs, later
        /// fields are never examined.
        /// </summary>
        public int CompareTo(TypeParameterListSpacesOption obj)
        {
            if (obj == null)
                return 1;
            // F#'s generic comparer orders SpacesKind values the same way F# compare would.
            IComparer comparer = LanguagePrimitives.GenericComparer;
            int result = beforeParamAngle.CompareTo((object)obj.beforeParamAngle, comparer);
            if (result != 0)
                return result;
            result = withinAngles.CompareTo((object)obj.withinAngles, LanguagePrimitives.GenericComparer);
            if (result != 0)
                return result;
            return SpacesOptionsComparers.CompareTypeParameterListSpacesOptions(this, obj, null);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((TypeParameterListSpacesOption)obj);
        }

        /// <summary>
        /// Same precedence as the typed CompareTo, but it uses the caller's comparer for the fields
        /// compared here. A null or cast-to-null argument returns 1.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            TypeParameterListSpacesOption other = (TypeParameterListSpacesOption)obj;
            if (other == null)
                return 1;
            int result = beforeParamAngle.CompareTo((object)other.beforeParamAngle, comp);
            if (result != 0)
                return result;
            result = withinAngles.CompareTo((object)other.withinAngles, comp);
            if (result < 0)
                return result;
            return SpacesOptionsComparers.CompareTypeParameterListSpacesOptionsWithComparer(comp, this, other, result, null);
        }

        /// <summary>
        /// Uses the same shift-and-add folding as the other options, over six fields from
        /// afterColon back to beforeParamAngle.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (afterColon.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (beforeColon.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (afterSeparator.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (beforeSeparator.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (withinAngles.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (beforeParamAngle.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality with a comparer is left entirely to the helper, which receives the
        /// raw object.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            return SpacesOptionsComparers.TypeParameterListSpacesOptionsEquals(this, obj, comp, null);
        }

        /// <summary>
        /// Each With* method copies the five other fields unchanged into a new instance.
        /// </summary>
        public TypeParameterListSpacesOption WithBeforeParamAngle(SpacesKind kind)
        {
            return new TypeParameterListSpacesOption(kind, withinAngles, beforeSeparator, afterSeparator, beforeColon, afterColon);
        }

        public TypeParameterListSpacesOption WithWithinAngles(SpacesKind kind)
        {
            return new TypeParameterListSpacesOption(beforeParamAngle, kind, beforeSeparator, afterSeparator, beforeColon, afterColon);
        }

        public TypeParameterListSpacesOption WithBeforeSeparator(SpacesKind kind)
        {
            return new TypeParameterListSpacesOption(beforeParamAngle, withinAngles, kind, afterSeparator, beforeColon, afterColon);
        }

        public TypeParameterListSpacesOption WithAfterSeparator(SpacesKind kind)
        {
            return new TypeParameterListSpacesOption(beforeParamAngle, withinAngles, beforeSeparator, kind, beforeColon, afterColon);
        }

        public TypeParameterListSpacesOption WithBeforeColon(SpacesKind kind)
        {
            return new TypeParameterListSpacesOption(beforeParamAngle, withinAngles, beforeSeparator, afterSeparator, kind, afterColon);
        }

        public TypeParameterListSpacesOption WithAfterColon(SpacesKind kind)
        {
            return new TypeParameterListSpacesOption(beforeParamAngle, withinAngles, beforeSeparator, afterSeparator, beforeColon, kind);
        }

        /// <summary>
        /// Short-circuits at the first field that differs, in declaration order, and returns false
        /// for null.
        /// </summary>
        public bool Equals(TypeParameterListSpacesOption obj)
        {
            return obj != null
                && beforeParamAngle.Equals(obj.beforeParamAngle)
                && withinAngles.Equals(obj.withinAngles)
                && beforeSeparator.Equals(obj.beforeSeparator)
                && afterSeparator.Equals(obj.afterSeparator)
                && beforeColon.Equals(obj.beforeColon)
                && afterColon.Equals(obj.afterColon);
        }

        /// <summary>
        /// An as-cast followed by the typed Equals. Only another TypeParameterListSpacesOption can
        /// compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            TypeParameterListSpacesOption other = obj as TypeParameterListSpacesOption;
            return other != null && Equals(other);
        }
    }

    /// <summary>
    /// Holds four spacing settings for a type argument list: before the opening angle, within the
    /// angles, and before and after each separator. It has the same record contract as the other
    /// options.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TypeArgumentListSpacesOption : IEquatable<TypeArgumentListSpacesOption>, IStructuralEquatable, IComparable<TypeArgumentListSpacesOption>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Only the constructor assigns these fields, and the With* methods produce copies instead
        /// of changing them.
        /// </summary>
        internal SpacesKind beforeArgAngle;
        internal SpacesKind withinAngles;
        internal SpacesKind beforeSeparator;
        internal SpacesKind afterSeparator;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SpacesKind BeforeArgAngle { get { return beforeArgAngle; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SpacesKind WithinAngles { get { return withinAngles; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public SpacesKind BeforeSeparator { get { return beforeSeparator; } }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public SpacesKind AfterSeparator { get { return afterSeparator; } }

        /// <summary>
        /// No validation. The argument order matches the field indexes 0 to 3.
        /// </summary>
        public TypeArgumentListSpacesOption(SpacesKind beforeArgAngle, SpacesKind withinAngles, SpacesKind beforeSeparator, SpacesKind afterSeparator)
        {
            this.beforeArgAngle = beforeArgAngle;
            this.withinAngles = withinAngles;
            this.beforeSeparator = beforeSeparator;
            this.afterSeparator = afterSeparator;
        }

        public override string ToString()
        {
            var format = new PrintfFormat<FSharpFunc<TypeArgumentListSpacesOption, string>, Unit, string, string, TypeArgumentListSpacesOption>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TypeArgumentListSpacesOption, string>>(format).Invoke(this);
        }

        /// <summary>
        /// null sorts first because this returns 1 for it. All other ordering comes from the shared
        /// helper.
        /// </summary>
        public int CompareTo(TypeArgumentListSpacesOption obj)
        {
            if (obj == null)
                return 1;
            return SpacesOptionsComparers.CompareTypeArgumentListSpacesOptions(this, obj, null);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((TypeArgumentListSpacesOption)obj);
        }

        /// <summary>
        /// Both the raw object and the cast instance go to the helper. An argument of another type
        /// throws at the cast before the helper runs.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            TypeArgumentListSpacesOption other = (TypeArgumentListSpacesOption)obj;
            return SpacesOptionsComparers.CompareTypeArgumentListSpacesOptionsWithComparer(comp, this, obj, other, null);
        }

        /// <summary>
        /// Folds afterSeparator, beforeSeparator, withinAngles and beforeArgAngle in that order,
        /// using the shift-and-add mixing shown for the ternary option.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (afterSeparator.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (beforeSeparator.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (withinAngles.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (beforeArgAngle.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Uses the supplied comparer on each boxed field. A failed as-cast gives false rather than
        /// an exception.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            TypeArgumentListSpacesOption other = obj as TypeArgumentListSpacesOption;
            return other != null
                && beforeArgAngle.Equals((object)other.beforeArgAngle, comp)
                && withinAngles.Equals((object)other.withinAngles, comp)
                && beforeSeparator.Equals((object)other.beforeSeparator, comp)
                && afterSeparator.Equals((object)other.afterSeparator, comp);
        }

        /// <summary>
        /// Returns a fresh copy with only beforeArgAngle replaced.
        /// </summary>
        public TypeArgumentListSpacesOption WithBeforeArgAngle(SpacesKind kind)
        {
            return new TypeArgumentListSpacesOption(kind, withinAngles, beforeSeparator, afterSeparator);
        }

        public TypeArgumentListSpacesOption WithWithinAngles(SpacesKind kind)
        {
            return new TypeArgumentListSpacesOption(beforeArgAngle, kind, beforeSeparator, afterSeparator);
        }

        public TypeArgumentListSpacesOption WithBeforeSeparator(SpacesKind kind)
        {
            return new TypeArgumentListSpacesOption(beforeArgAngle, withinAngles, kind, afterSeparator);
        }

        public TypeArgumentListSpacesOption WithAfterSeparator(SpacesKind kind)
        {
            return new TypeArgumentListSpacesOption(beforeArgAngle, withinAngles, beforeSeparator, kind);
        }

        /// <summary>
        /// Default field equality in declaration order, with false for null.
        /// </summary>
        public bool Equals(TypeArgumentListSpacesOption obj)
        {
            return obj != null
                && beforeArgAngle.Equals(obj.beforeArgAngle)
                && withinAngles.Equals(obj.withinAngles)
                && beforeSeparator.Equals(obj.beforeSeparator)
                && afterSeparator.Equals(obj.afterSeparator);
        }

        public override bool Equals(object obj)
        {
            TypeArgumentListSpacesOption other = obj as TypeArgumentListSpacesOption;
            return other != null && Equals(other);
        }
    }

    /// <summary>
    /// Holds three spacing settings for an attribute list: before and after the colon and within
    /// the brackets. Here, unlike the other options, ordering is computed fully in the class.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class AttributeListSpacesOption : IEquatable<AttributeListSpacesOption>, IStructuralEquatable, IComparable<AttributeListSpacesOption>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Field order is beforeColon, afterColon, withinBrackets. Both CompareTo overloads use
        /// this order as their sort priority.
        /// </summary>
        internal SpacesKind beforeColon;
        internal SpacesKind afterColon;
        internal SpacesKind withinBrackets;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SpacesKind BeforeColon { get { return beforeColon; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SpacesKind AfterColon { get { return afterColon; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public SpacesKind WithinBrackets { get { return withinBrackets; } }

        /// <summary>
        /// Stores the three values as given.
        /// </summary>
        public AttributeListSpacesOption(SpacesKind beforeColon, SpacesKind afterColon, SpacesKind withinBrackets)
        {
            this.beforeColon = beforeColon;
            this.afterColon = afterColon;
            this.withinBrackets = withinBrackets;
        }

        public override string ToString()
        {
            var format = new PrintfFormat<FSharpFunc<AttributeListSpacesOption, string>, Unit, string, string, AttributeListSpacesOption>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AttributeListSpacesOption, string>>(format).Invoke(this);
        }

        /// <summary>
        /// Lexicographic: if beforeColon differs, that result is returned; otherwise afterColon
        /// decides, and withinBrackets only when both are equal. Two instances that differ only in
        /// withinBrackets order by that field alone.
        /// </summary>
        public int CompareTo(AttributeListSpacesOption obj)
        {
            if (obj == null)
                return 1;
            int result = beforeColon.CompareTo((object)obj.beforeColon, LanguagePrimitives.GenericComparer);
            if (result != 0)
                return result;
            result = afterColon.CompareTo((object)obj.afterColon, LanguagePrimitives.GenericComparer);
            if (result != 0)
                return result;
            return withinBrackets.CompareTo((object)obj.withinBrackets, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((AttributeListSpacesOption)obj);
        }

        /// <summary>
        /// Same three-step priority as the typed CompareTo, but uses the caller's comparer for
        /// every field. A null argument returns 1.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            AttributeListSpacesOption other = (AttributeListSpacesOption)obj;
            if (other == null)
                return 1;
            int result = beforeColon.CompareTo((object)other.beforeColon, comp);
            if (result != 0)
                return result;
            result = afterColon.CompareTo((object)other.afterColon, comp);
            if (result != 0)
                return result;
            return withinBrackets.CompareTo((object)other.withinBrackets, comp);
        }

        /// <summary>
        /// Mixes withinBrackets first, then afterColon, then beforeColon, with the same constant
        /// and shifts as the other options.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (withinBrackets.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (afterColon.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (beforeColon.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Comparer-aware equality over all three fields. Non-matching types give false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            AttributeListSpacesOption other = obj as AttributeListSpacesOption;
            return other != null
                && beforeColon.Equals((object)other.beforeColon, comp)
                && afterColon.Equals((object)other.afterColon, comp)
                && withinBrackets.Equals((object)other.withinBrackets, comp);
        }

        /// <summary>
        /// With* methods return new instances, so a shared option can be passed around without
        /// being changed by its users.
        /// </summary>
        public AttributeListSpacesOption WithBeforeColon(SpacesKind kind)
        {
            return new AttributeListSpacesOption(kind, afterColon, withinBrackets);
        }

        public AttributeListSpacesOption WithAfterColon(SpacesKind kind)
        {
            return new AttributeListSpacesOption(beforeColon, kind, withinBrackets);
        }

        public AttributeListSpacesOption WithWithinBrackets(SpacesKind kind)
        {
            return new AttributeListSpacesOption(beforeColon, afterColon, kind);
        }

        /// <summary>
        /// True only when all three fields match.
        /// </summary>
        public bool Equals(AttributeListSpacesOption obj)
        {
            return obj != null
                && beforeColon.Equals(obj.beforeColon)
                && afterColon.Equals(obj.afterColon)
                && withinBrackets.Equals(obj.withinBrackets);
        }

        /// <summary>
        /// Routes through the typed Equals after an as-cast, so this override agrees with
        /// GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            AttributeListSpacesOption other = obj as AttributeListSpacesOption;
            return other != null && Equals(other);
        }
    }
    #endregion
}
