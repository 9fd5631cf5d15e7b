/*
 * Defines four sealed record-shaped option classes that each bundle SpacesKind values describing
 * spacing for one construct: argument lists, parameter lists, initializers and lambda arrows.
 * Values are read through read-only properties tagged with CompilationMapping field indices, and a
 * value is changed by calling a With* method, which builds a new instance. Equality, ordering and
 * hashing each come in typed, object and structural (IEqualityComparer or IComparer) forms. The
 * two list classes pass part of that work to SpacesOptionsComparers, while the initializer and
 * lambda classes do it inline, and every ToString goes through F# printf formatting.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core {
    /// <summary>
    /// Holds seven spacing values for argument lists. Ordering compares before, within and
    /// withinEmpty first, and SpacesOptionsComparers settles any tie left after those three.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ArgumentListSpacesOption : IEquatable<ArgumentListSpacesOption>, IStructuralEquatable, IComparable<ArgumentListSpacesOption>, IComparable, IStructuralComparable {
        /// <summary>
        /// The fields are internal rather than private, so other code in the assembly can reach
        /// them. The public properties below only read them and never write.
        /// </summary>
        internal SpacesKind before, within, withinEmpty, beforeSeparator, afterSeparator, beforeColon, afterColon;

        /// <summary>
        /// The CompilationMapping index on each property matches the position of its constructor
        /// parameter, running from 0 to 6.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SpacesKind Before { get { return before; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SpacesKind Within { get { return within; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public SpacesKind WithinEmpty { get { return withinEmpty; } }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public SpacesKind BeforeSeparator { get { return beforeSeparator; } }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public SpacesKind AfterSeparator { get { return afterSeparator; } }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public SpacesKind BeforeColon { get { return beforeColon; } }
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public SpacesKind AfterColon { get { return afterColon; } }

        /// <summary>
        /// Each argument is stored in the field of the same name, with no checks on the values
        /// given.
        /// </summary>
        public ArgumentListSpacesOption(SpacesKind before, SpacesKind within, SpacesKind withinEmpty, SpacesKind beforeSeparator, SpacesKind afterSeparator, SpacesKind beforeColon, SpacesKind afterColon) {
            this.before = before;
            this.within = within;
            this.withinEmpty = withinEmpty;
            this.beforeSeparator = beforeSeparator;
            this.afterSeparator = afterSeparator;
            this.beforeColon = beforeColon;
            this.afterColon = afterColon;
        }

        /// <summary>
        /// Builds F#'s structured %+A text for this record, creating a fresh PrintfFormat on every
        /// call.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ArgumentListSpacesOption, string>>(
                new PrintfFormat<FSharpFunc<ArgumentListSpacesOption, string>, Unit, string, string, ArgumentListSpacesOption>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Null sorts before any instance, so a non-null receiver gets 1. The before, within and
        /// withinEmpty fields are compared in turn with F#'s generic comparer, and the first
        /// nonzero result is returned. When all three tie, CompareArgumentListSpacesOptions
        /// decides, receiving both instances and null.
        /// </summary>
        public int CompareTo(ArgumentListSpacesOption obj) {
            if (obj == null)
                return 1;
            IComparer comparer = LanguagePrimitives.GenericComparer;
            int result = before.CompareTo(obj.before, comparer);
            if (result != 0)
                return result;
            result = within.CompareTo(obj.within, comparer);
            if (result != 0)
                return result;
            result = withinEmpty.CompareTo(obj.withinEmpty, comparer);
            if (result != 0)
                return result;
            return SpacesOptionsComparers.CompareArgumentListSpacesOptions(this, obj, null);
        }

        /// <summary>
        /// Uses a direct cast. A null argument reaches the typed overload and gives 1, while an
        /// object of another type throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj) {
            return CompareTo((ArgumentListSpacesOption)obj);
        }

        /// <summary>
        /// Follows the same field order as the typed CompareTo but uses the caller's comparer.
        /// After withinEmpty, only a negative result returns at once; a zero or positive result is
        /// passed to CompareArgumentListSpacesOptionsWithComparer together with the other instance.
        /// For example, if before and within tie and withinEmpty gives 1, that 1 goes to the helper
        /// rather than being returned.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            var other = (ArgumentListSpacesOption)obj;
            if (other == null)
                return 1;
            int result = before.CompareTo(other.before, comp);
            if (result != 0)
                return result;
            result = within.CompareTo(other.within, comp);
            if (result != 0)
                return result;
            result = withinEmpty.CompareTo(other.withinEmpty, comp);
            if (result < 0)
                return result;
            return SpacesOptionsComparers.CompareArgumentListSpacesOptionsWithComparer(comp, this, other, result, null);
        }

        /// <summary>
        /// The hash is taken entirely from SpacesOptionsComparers, using the caller's comparer and
        /// null as its last argument.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            return SpacesOptionsComparers.ArgumentListSpacesOptionsHashCode(comp, this, null);
        }

        /// <summary>
        /// Runs the parameterless hash through the structural overload with F#'s
        /// GenericEqualityComparer, so both hash paths use the same helper.
        /// </summary>
        public override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// If the argument is null or of another type, as gives null, and the method returns false
        /// without calling the helper.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            var other = obj as ArgumentListSpacesOption;
            return other != null && SpacesOptionsComparers.ArgumentListSpacesOptionsEquals(this, other, comp, null);
        }

        /// <summary>
        /// Each With* method copies all seven fields into a new instance and replaces only one of
        /// them; this instance is left as it is. For example, WithAfterColon(k) keeps before
        /// through beforeColon and sets afterColon to k.
        /// </summary>
        public ArgumentListSpacesOption WithBefore(SpacesKind kind) {
            return new ArgumentListSpacesOption(kind, within, withinEmpty, beforeSeparator, afterSeparator, beforeColon, afterColon);
        }

        public ArgumentListSpacesOption WithWithin(SpacesKind kind) {
            return new ArgumentListSpacesOption(before, kind, withinEmpty, beforeSeparator, afterSeparator, beforeColon, afterColon);
        }

        public ArgumentListSpacesOption WithWithinEmpty(SpacesKind kind) {
            return new ArgumentListSpacesOption(before, within, kind, beforeSeparator, afterSeparator, beforeColon, afterColon);
        }

        public ArgumentListSpacesOption WithBeforeSeparator(SpacesKind kind) {
            return new ArgumentListSpacesOption(before, within, withinEmpty, kind, afterSeparator, beforeColon, afterColon);
        }

        public ArgumentListSpacesOption WithAfterSeparator(SpacesKind kind) {
            return new ArgumentListSpacesOption(before, within, withinEmpty, beforeSeparator, kind, beforeColon, afterColon);
        }

        public ArgumentListSpacesOption WithBeforeColon(SpacesKind kind) {
            return new ArgumentListSpacesOption(before, within, withinEmpty, beforeSeparator, afterSeparator, kind, afterColon);
        }

        public ArgumentListSpacesOption WithAfterColon(SpacesKind kind) {
            return new ArgumentListSpacesOption(before, within, withinEmpty, beforeSeparator, afterSeparator, beforeColon, kind);
        }

        /// <summary>
        /// Checks all seven fields with each SpacesKind's own Equals and stops at the first
        /// mismatch. Unlike Equals(object, IEqualityComparer), it does not go through
        /// SpacesOptionsComparers.
        /// </summary>
        public bool Equals(ArgumentListSpacesOption obj) {
            return obj != null
                && before.Equals(obj.before)
                && within.Equals(obj.within)
                && withinEmpty.Equals(obj.withinEmpty)
                && beforeSeparator.Equals(obj.beforeSeparator)
                && afterSeparator.Equals(obj.afterSeparator)
                && beforeColon.Equals(obj.beforeColon)
                && afterColon.Equals(obj.afterColon);
        }

        /// <summary>
        /// A null argument or one of another type gives false. Otherwise the typed field-by-field
        /// Equals above decides.
        /// </summary>
        public override bool Equals(object obj) {
            var other = obj as ArgumentListSpacesOption;
            return other != null && Equals(other);
        }
    }

    /// <summary>
    /// Holds five spacing values for parameter lists. The property BeforeP and the constructor
    /// parameter beforeP both map to the field beforeParen.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ParameterListSpacesOption : IEquatable<ParameterListSpacesOption>, IStructuralEquatable, IComparable<ParameterListSpacesOption>, IComparable, IStructuralComparable {
        internal SpacesKind beforeParen, within, withinEmpty, beforeSeparator, afterSeparator;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SpacesKind BeforeP { get { return beforeParen; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SpacesKind Within { get { return within; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public SpacesKind WithinEmpty { get { return withinEmpty; } }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public SpacesKind BeforeSeparator { get { return beforeSeparator; } }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public SpacesKind AfterSeparator { get { return afterSeparator; } }

        public ParameterListSpacesOption(SpacesKind beforeP, SpacesKind within, SpacesKind withinEmpty, SpacesKind beforeSeparator, SpacesKind afterSeparator) {
            beforeParen = beforeP;
            this.within = within;
            this.withinEmpty = withinEmpty;
            this.beforeSeparator = beforeSeparator;
            this.afterSeparator = afterSeparator;
        }

        /// <summary>
        /// Mixes one value into a running hash by adding the value, the hash shifted left 6, the
        /// hash arithmetic-shifted right 2, and a fixed constant. unchecked lets overflow wrap
        /// around instead of throwing. Starting from hash 0 with value 5, the result is -1640531527
        /// + 5 = -1640531522.
        /// </summary>
        static int CombineHash(int hash, int value) {
            return unchecked(-1640531527 + (value + ((hash << 6) + (hash >> 2))));
        }

        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ParameterListSpacesOption, string>>(
                new PrintfFormat<FSharpFunc<ParameterListSpacesOption, string>, Unit, string, string, ParameterListSpacesOption>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Only beforeParen is compared here, using F#'s generic comparer. A tie on it goes to
        /// CompareParameterListSpacesOptions, with null as the last argument.
        /// </summary>
        public int CompareTo(ParameterListSpacesOption obj) {
            if (obj == null)
                return 1;
            int result = beforeParen.CompareTo(obj.beforeParen, LanguagePrimitives.GenericComparer);
            if (result != 0)
                return result;
            return SpacesOptionsComparers.CompareParameterListSpacesOptions(this, obj, null);
        }

        public int CompareTo(object obj) {
            return CompareTo((ParameterListSpacesOption)obj);
        }

        /// <summary>
        /// Only a negative result from beforeParen returns at once. A zero or positive result is
        /// handed, along with both instances and the caller's comparer, to
        /// CompareParameterListSpacesOptionsWithComparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            var other = (ParameterListSpacesOption)obj;
            if (other == null)
                return 1;
            int result = beforeParen.CompareTo(other.beforeParen, comp);
            if (result < 0)
                return result;
            return SpacesOptionsComparers.CompareParameterListSpacesOptionsWithComparer(comp, this, other, result, null);
        }

        /// <summary>
        /// Folds the five field hashes into a hash that starts at 0, from the last field to the
        /// first, so beforeParen is mixed in last. Each step shifts the running hash, so the
        /// position of a field affects the result, and swapping two field values usually changes
        /// the hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            int hash = 0;
            hash = CombineHash(hash, afterSeparator.GetHashCode(comp));
            hash = CombineHash(hash, beforeSeparator.GetHashCode(comp));
            hash = CombineHash(hash, withinEmpty.GetHashCode(comp));
            hash = CombineHash(hash, within.GetHashCode(comp));
            hash = CombineHash(hash, beforeParen.GetHashCode(comp));
            return hash;
        }

        public override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares all five fields with the caller's comparer, in declaration order, and stops at
        /// the first mismatch. A null argument or one of another type gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            var other = obj as ParameterListSpacesOption;
            return other != null
                && beforeParen.Equals(other.beforeParen, comp)
                && within.Equals(other.within, comp)
                && withinEmpty.Equals(other.withinEmpty, comp)
                && beforeSeparator.Equals(other.beforeSeparator, comp)
                && afterSeparator.Equals(other.afterSeparator, comp);
        }

        /// <summary>
        /// Like the argument-list With* methods, each of these copies all five fields and replaces
        /// only the named one in the new instance.
        /// </summary>
        public ParameterListSpacesOption WithBeforeP(SpacesKind kind) {
            return new ParameterListSpacesOption(kind, within, withinEmpty, beforeSeparator, afterSeparator);
        }

        public ParameterListSpacesOption WithWithin(SpacesKind kind) {
            return new ParameterListSpacesOption(beforeParen, kind, withinEmpty, beforeSeparator, afterSeparator);
        }

        public ParameterListSpacesOption WithWithinEmpty(SpacesKind kind) {
            return new ParameterListSpacesOption(beforeParen, within, kind, beforeSeparator, afterSeparator);
        }

        public ParameterListSpacesOption WithBeforeSeparator(SpacesKind kind) {
            return new ParameterListSpacesOption(beforeParen, within, withinEmpty, kind, afterSeparator);
        }

        public ParameterListSpacesOption WithAfterSeparator(SpacesKind kind) {
            return new ParameterListSpacesOption(beforeParen, within, withinEmpty, beforeSeparator, kind);
        }

        /// <summary>
        /// Compares the five fields with each SpacesKind's own Equals rather than with a supplied
        /// comparer.
        /// </summary>
        public bool Equals(ParameterListSpacesOption obj) {
            return obj != null
                && beforeParen.Equals(obj.beforeParen)
                && within.Equals(obj.within)
                && withinEmpty.Equals(obj.withinEmpty)
                && beforeSeparator.Equals(obj.beforeSeparator)
                && afterSeparator.Equals(obj.afterSeparator);
        }

        public override bool Equals(object obj) {
            var other = obj as ParameterListSpacesOption;
            return other != null && Equals(other);
        }
    }

    /// <summary>
    /// Holds the brace and separator spacing for initializers. Ordering, hashing and equality are
    /// all written inline here, with no calls to SpacesOptionsComparers.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class InitializerSpacesOption : IEquatable<InitializerSpacesOption>, IStructuralEquatable, IComparable<InitializerSpacesOption>, IComparable, IStructuralComparable {
        internal SpacesKind withinBraces, beforeSeparator, afterSeparator;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SpacesKind WithinBraces { get { return withinBraces; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SpacesKind BeforeSeparator { get { return beforeSeparator; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public SpacesKind AfterSeparator { get { return afterSeparator; } }

        public InitializerSpacesOption(SpacesKind withinBraces, SpacesKind beforeSeparator, SpacesKind afterSeparator) {
            this.withinBraces = withinBraces;
            this.beforeSeparator = beforeSeparator;
            this.afterSeparator = afterSeparator;
        }

        /// <summary>
        /// Performs the same mixing step as ParameterListSpacesOption.CombineHash, with the same
        /// constant and shifts.
        /// </summary>
        static int CombineHash(int hash, int value) {
            return unchecked(-1640531527 + (value + ((hash << 6) + (hash >> 2))));
        }

        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InitializerSpacesOption, string>>(
                new PrintfFormat<FSharpFunc<InitializerSpacesOption, string>, Unit, string, string, InitializerSpacesOption>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Null gives 1. Otherwise the call is forwarded to the structural overload with F#'s
        /// GenericComparer, so both orderings follow the same path.
        /// </summary>
        public int CompareTo(InitializerSpacesOption obj) {
            if (obj == null)
                return 1;
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj) {
            return CompareTo((InitializerSpacesOption)obj);
        }

        /// <summary>
        /// Compares lexicographically: withinBraces, then beforeSeparator, then afterSeparator,
        /// returning the first nonzero result or else the afterSeparator result. For example, if
        /// withinBraces ties and beforeSeparator gives -1, the method returns -1 without looking at
        /// afterSeparator.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            var other = (InitializerSpacesOption)obj;
            if (other == null)
                return 1;
            int result = withinBraces.CompareTo(other.withinBraces, comp);
            if (result != 0)
                return result;
            result = beforeSeparator.CompareTo(other.beforeSeparator, comp);
            if (result != 0)
                return result;
            return afterSeparator.CompareTo(other.afterSeparator, comp);
        }

        /// <summary>
        /// Folds afterSeparator, then beforeSeparator, then withinBraces into a hash that starts at
        /// 0. This reverse order matches the parameter-list hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            int hash = 0;
            hash = CombineHash(hash, afterSeparator.GetHashCode(comp));
            hash = CombineHash(hash, beforeSeparator.GetHashCode(comp));
            hash = CombineHash(hash, withinBraces.GetHashCode(comp));
            return hash;
        }

        public override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// A null argument or one of another type gives false. Otherwise all three fields must
        /// match under the caller's comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            var other = obj as InitializerSpacesOption;
            return other != null
                && withinBraces.Equals(other.withinBraces, comp)
                && beforeSeparator.Equals(other.beforeSeparator, comp)
                && afterSeparator.Equals(other.afterSeparator, comp);
        }

        /// <summary>
        /// Each of these With* methods builds a new instance that differs only in the named field.
        /// </summary>
        public InitializerSpacesOption WithWithinBraces(SpacesKind kind) {
            return new InitializerSpacesOption(kind, beforeSeparator, afterSeparator);
        }

        public InitializerSpacesOption WithBeforeSeparator(SpacesKind kind) {
            return new InitializerSpacesOption(withinBraces, kind, afterSeparator);
        }

        public InitializerSpacesOption WithAfterSeparator(SpacesKind kind) {
            return new InitializerSpacesOption(withinBraces, beforeSeparator, kind);
        }

        /// <summary>
        /// Compares all three fields with each SpacesKind's own Equals and stops at the first
        /// mismatch.
        /// </summary>
        public bool Equals(InitializerSpacesOption obj) {
            return obj != null
                && withinBraces.Equals(obj.withinBraces)
                && beforeSeparator.Equals(obj.beforeSeparator)
                && afterSeparator.Equals(obj.afterSeparator);
        }

        public override bool Equals(object obj) {
            var other = obj as InitializerSpacesOption;
            return other != null && Equals(other);
        }
    }

    /// <summary>
    /// Holds a single spacing value, so ordering, hashing and equality all come down to
    /// aroundLambdaArrow.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LambdaExpressionSpacesOption : IEquatable<LambdaExpressionSpacesOption>, IStructuralEquatable, IComparable<LambdaExpressionSpacesOption>, IComparable, IStructuralComparable {
        internal SpacesKind aroundLambdaArrow;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SpacesKind AroundLambdaArrow { get { return aroundLambdaArrow; } }

        public LambdaExpressionSpacesOption(SpacesKind aroundLambdaArrow) {
            this.aroundLambdaArrow = aroundLambdaArrow;
        }

        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LambdaExpressionSpacesOption, string>>(
                new PrintfFormat<FSharpFunc<LambdaExpressionSpacesOption, string>, Unit, string, string, LambdaExpressionSpacesOption>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Null gives 1. Otherwise the only field is compared with F#'s generic comparer.
        /// </summary>
        public int CompareTo(LambdaExpressionSpacesOption obj) {
            if (obj == null)
                return 1;
            return aroundLambdaArrow.CompareTo(obj.aroundLambdaArrow, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj) {
            return CompareTo((LambdaExpressionSpacesOption)obj);
        }

        /// <summary>
        /// A null argument gives 1, and an object of another type throws InvalidCastException at
        /// the cast.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            var other = (LambdaExpressionSpacesOption)obj;
            if (other == null)
                return 1;
            return aroundLambdaArrow.CompareTo(other.aroundLambdaArrow, comp);
        }

        /// <summary>
        /// Equals CombineHash applied to a starting hash of 0. The shifted terms add nothing, which
        /// leaves the constant plus the field hash, wrapping on overflow.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            return unchecked(-1640531527 + aroundLambdaArrow.GetHashCode(comp));
        }

        public override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp) {
            var other = obj as LambdaExpressionSpacesOption;
            return other != null && aroundLambdaArrow.Equals(other.aroundLambdaArrow, comp);
        }

        /// <summary>
        /// With only one field, the new instance depends on kind alone, and this instance's value
        /// is never read.
        /// </summary>
        public LambdaExpressionSpacesOption WithAroundArrow(SpacesKind kind) {
            return new LambdaExpressionSpacesOption(kind);
        }

        /// <summary>
        /// Null gives false. Otherwise the result is the SpacesKind Equals of the single field.
        /// </summary>
        public bool Equals(LambdaExpressionSpacesOption obj) {
            return obj != null && aroundLambdaArrow.Equals(obj.aroundLambdaArrow);
        }

        /// <summary>
        /// A null argument or one of another type gives false. Otherwise the typed Equals decides.
        /// </summary>
        public override bool Equals(object obj) {
            var other = obj as LambdaExpressionSpacesOption;
            return other != null && Equals(other);
        }
    }
}
