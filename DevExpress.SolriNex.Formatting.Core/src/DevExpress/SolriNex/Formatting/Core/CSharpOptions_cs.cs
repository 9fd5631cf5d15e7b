/*
 * Defines four immutable option records, each holding SpacesKind settings for one area of C#
 * spacing: arrow expressions, statements, unary operators and parenthesized expressions. Each
 * record keeps its values in internal fields behind read-only properties, and a change is made
 * through a With... method that builds a new instance with one field replaced, leaving the
 * original untouched. Equality, hashing and ordering compare fields in declaration order and stop
 * at the first difference, while the hash mixes every field into one integer. The overloads taking
 * an IComparer or IEqualityComparer let callers supply their own rules for the SpacesKind values,
 * and the plain overloads fall back to the LanguagePrimitives generic comparers.
 * StatementSpacesOption hands part of its comparison and its structural equality to
 * TriviaFormatting.SpacesOptionsComparers.
 */
namespace DevExpress.SolriNex.Formatting.Core {
    using Microsoft.FSharp.Core;
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Record with a single SpacesKind setting for the space around an arrow; the RecordType
    /// mapping lets F# reflection and %A printing treat it as an F# record, and every member below
    /// works on that one field.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ArrowExpressionSpacesOption: IEquatable<ArrowExpressionSpacesOption>, System.Collections.IStructuralEquatable, IComparable<ArrowExpressionSpacesOption>, IComparable, System.Collections.IStructuralComparable {
        /// <summary>
        /// The field is internal so code in the same assembly can read it directly, and it is
        /// hidden from the debugger so only the AroundArrow property shows up there.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SpacesKind aroundArrow;
        
        /// <summary>
        /// Index 0 in the mapping is the field's position in the record, which F# reflection and
        /// structured printing use to order fields.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SpacesKind AroundArrow {
            get {
                return aroundArrow;
            }
        }
        /// <summary>
        /// The value is stored as given with no validation; this constructor is the only place the
        /// field is assigned, so an instance never changes after it is built.
        /// </summary>
        public ArrowExpressionSpacesOption(SpacesKind aroundArrow) {
            this.aroundArrow = aroundArrow;
        }
        /// <summary>
        /// Formats the record with the F# "%+A" pattern, which prints the record with its field
        /// names; how the value itself appears depends on how SpacesKind prints.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ArrowExpressionSpacesOption, String>>(new PrintfFormat<FSharpFunc<ArrowExpressionSpacesOption, String>, Unit, String, String, ArrowExpressionSpacesOption>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Orders by the single field through SpacesKind.CompareTo with the generic comparer; a
        /// null argument returns 1, so any instance sorts after null.
        /// </summary>
        public int CompareTo(ArrowExpressionSpacesOption obj) {
            if (this != null) {
                if (obj != null) {
                    System.Collections.IComparer comp = LanguagePrimitives.GenericComparer;
                    SpacesKind value = aroundArrow;
                    SpacesKind item = obj.aroundArrow;
                    return value.CompareTo(item, comp);
                }
                else {
                    return 1;
                }
            }
            else {
                if (obj != null) {
                    return -1;
                }
                else {
                    return 0;
                }
            }
        }
        /// <summary>
        /// The cast means a non-null argument of another type throws InvalidCastException, while
        /// null reaches the typed overload and yields 1.
        /// </summary>
        public int CompareTo(object obj) {
            return CompareTo((ArrowExpressionSpacesOption)obj);
        }
        /// <summary>
        /// Same ordering as the typed overload, but the caller's comparer is passed to SpacesKind
        /// so a custom ordering of the setting takes effect; the cast comes first, so a wrong type
        /// throws before anything is compared.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp) {
            ArrowExpressionSpacesOption option = (ArrowExpressionSpacesOption) obj;
            if (this != null) {
                if (((ArrowExpressionSpacesOption) obj) != null) {
                    SpacesKind value = aroundArrow;
                    SpacesKind item = option.aroundArrow;
                    return value.CompareTo(item, comp);
                }
                else {
                    return 1;
                }
            }
            else {
                if (((ArrowExpressionSpacesOption) obj) != null) {
                    return -1;
                }
                else {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Mixes the field hash into a running value that starts at 0, so with one field the result
        /// is -1640531527 plus the field hash: a field hash of 5 gives -1640531522.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp) {
            if (this != null) {
                int num = 0;
                num = -1640531527 + (aroundArrow.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            else {
                return 0;
            }
        }
        /// <summary>
        /// Uses the generic equality comparer so that instances equal under Equals also produce
        /// equal hashes.
        /// </summary>
        public override sealed int GetHashCode() {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Any argument that is not an ArrowExpressionSpacesOption, null included, gives false; the
        /// field is compared with comp so the result agrees with GetHashCode(comp) for the same
        /// comparer.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
            if (this != null) {
                ArrowExpressionSpacesOption option = obj as ArrowExpressionSpacesOption;
                if (option != null) {
                    SpacesKind value = aroundArrow;
                    SpacesKind item = option.aroundArrow;
                    return value.Equals(item, comp);
                }
                else {
                    return false;
                }
            }
            else {
                return ((object) obj) == null;
            }
        }
        /// <summary>
        /// Returns a fresh instance rather than changing this one; with only one field this is the
        /// same as calling the constructor.
        /// </summary>
        public ArrowExpressionSpacesOption WithAroundArrow(SpacesKind kind) {
            return new ArrowExpressionSpacesOption(kind);
        }
        /// <summary>
        /// Compares the field with SpacesKind.Equals and no comparer; a null argument gives false.
        /// </summary>
        public bool Equals(ArrowExpressionSpacesOption obj) {
            if (this != null) {
                if (obj != null) {
                    return aroundArrow.Equals(obj.aroundArrow);
                }
                else {
                    return false;
                }
            }
            else {
                return ((object) obj) == null;
            }
        }
        /// <summary>
        /// Only another ArrowExpressionSpacesOption can be equal; null or any other type gives
        /// false before the typed overload is reached.
        /// </summary>
        public override sealed bool Equals(object obj) {
            ArrowExpressionSpacesOption option = obj as ArrowExpressionSpacesOption;
            if (option != null) {
                return Equals(option);
            }
            else {
                return false;
            }
        }
    }
    /// <summary>
    /// Record of six SpacesKind settings for statements; the field order here fixes the constructor
    /// argument order, the order of comparison and equality checks, and which position each With
    /// method replaces.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class StatementSpacesOption: IEquatable<StatementSpacesOption>, System.Collections.IStructuralEquatable, IComparable<StatementSpacesOption>, IComparable, System.Collections.IStructuralComparable {
        /// <summary>
        /// The six fields are internal and hidden from the debugger, so the debugger shows only the
        /// matching properties; they are assigned only in the constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SpacesKind beforeStatementParentheses;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SpacesKind withinStatementParentheses;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SpacesKind beforeSemicolon;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SpacesKind beforeForSemicolon;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SpacesKind afterForSemicolon;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SpacesKind beforeCaseColon;
        
        /// <summary>
        /// Indexes 0 to 5 in these mappings follow the field declaration order and give each
        /// property's position in the record.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SpacesKind BeforeStatementParentheses {
            get {
                return beforeStatementParentheses;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SpacesKind WithinStatementParentheses {
            get {
                return withinStatementParentheses;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public SpacesKind BeforeSemicolon {
            get {
                return beforeSemicolon;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public SpacesKind BeforeForSemicolon {
            get {
                return beforeForSemicolon;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public SpacesKind AfterForSemicolon {
            get {
                return afterForSemicolon;
            }
        }
        /// <summary>
        /// Index 5 is the last position, matching the last constructor argument.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public SpacesKind BeforeCaseColon {
            get {
                return beforeCaseColon;
            }
        }
        /// <summary>
        /// All six arguments share one type, so swapping two of them still compiles; callers must
        /// keep the declaration order, which the With methods below also follow.
        /// </summary>
        public StatementSpacesOption(SpacesKind beforeStatementParentheses, SpacesKind withinStatementParentheses, SpacesKind beforeSemicolon, SpacesKind beforeForSemicolon, SpacesKind afterForSemicolon, SpacesKind beforeCaseColon) {
            this.beforeStatementParentheses = beforeStatementParentheses;
            this.withinStatementParentheses = withinStatementParentheses;
            this.beforeSemicolon = beforeSemicolon;
            this.beforeForSemicolon = beforeForSemicolon;
            this.afterForSemicolon = afterForSemicolon;
            this.beforeCaseColon = beforeCaseColon;
        }
        /// <summary>
        /// Prints the record through the F# "%+A" pattern, listing all six fields by name.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StatementSpacesOption, String>>(new PrintfFormat<FSharpFunc<StatementSpacesOption, String>, Unit, String, String, StatementSpacesOption>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Compares beforeStatementParentheses and then withinStatementParentheses with the generic
        /// comparer, returning the first non-zero result; for example, if the first fields differ,
        /// that result is returned and no later field is consulted.
        /// </summary>
        public int CompareTo(StatementSpacesOption obj) {
            if (this != null) {
                if (obj != null) {
                    int num;
                    System.Collections.IComparer comp = LanguagePrimitives.GenericComparer;
                    SpacesKind value = beforeStatementParentheses;
                    SpacesKind item = obj.beforeStatementParentheses;
                    num = value.CompareTo(item, comp);
                    if (num < 0) {
                        return num;
                    }
                    else {
                        if (num > 0) {
                            return num;
                        }
                        else {
                            // The comparer is fetched again before the second field is compared.
                            comp = LanguagePrimitives.GenericComparer;
                            value = withinStatementParentheses;
                            item = obj.withinStatementParentheses;
                            int num2 = value.CompareTo(item, comp);
                            if (num2 < 0) {
                                return num2;
                            }
                            else {
                                if (num2 > 0) {
                                    return num2;
                                }
                                else {
                                    // When the first two fields tie, the final order comes from
                                    // the shared helper, which receives both records.
                                    return TriviaFormatting.SpacesOptionsComparers.CompareStatementSpacesOptions(this, obj, null);
                                }
                            }
                        }
                    }
                }
                else {
                    // A null argument returns 1, so any instance sorts after null.
                    return 1;
                }
            }
            else {
                if (obj != null) {
                    return -1;
                }
                else {
                    return 0;
                }
            }
        }
        /// <summary>
        /// A non-null argument of another type throws InvalidCastException at the cast; null goes
        /// on to the typed overload.
        /// </summary>
        public int CompareTo(object obj) {
            return CompareTo((StatementSpacesOption)obj);
        }
        /// <summary>
        /// Same first step as the typed overload, but every SpacesKind comparison uses the caller's
        /// comparer and the cast happens before any field is read.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp) {
            StatementSpacesOption option = (StatementSpacesOption) obj;
            if (this != null) {
                if (((StatementSpacesOption) obj) != null) {
                    int num;
                    SpacesKind value = beforeStatementParentheses;
                    SpacesKind item = option.beforeStatementParentheses;
                    num = value.CompareTo(item, comp);
                    if (num < 0) {
                        return num;
                    }
                    else {
                        if (num > 0) {
                            return num;
                        }
                        else {
                            value = withinStatementParentheses;
                            item = option.withinStatementParentheses;
                            int num2 = value.CompareTo(item, comp);
                            // For the second field only a negative result returns here; any other
                            // value of num2 is passed, together with both records and comp, to
                            // CompareStatementSpacesOptionsWithComparer, which produces the
                            // result.
                            if (num2 < 0) {
                                return num2;
                            }
                            else {
                                return TriviaFormatting.SpacesOptionsComparers.CompareStatementSpacesOptionsWithComparer(comp, this, option, num2, null);
                            }
                        }
                    }
                }
                else {
                    // A null argument gives 1 here as well, keeping both CompareTo paths
                    // consistent on null.
                    return 1;
                }
            }
            else {
                if (((StatementSpacesOption) obj) != null) {
                    return -1;
                }
                else {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Mixes the fields in reverse declaration order, beforeCaseColon first and
        /// beforeStatementParentheses last; because each step shifts the running value, the result
        /// depends on which field holds which value, not just on the set of values.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp) {
            if (this != null) {
                int num = 0;
                // Starting from 0, the first step gives -1640531527 plus the beforeCaseColon hash;
                // each later step adds -1640531527, the next field hash and num shifted left by 6
                // plus num shifted right by 2, with overflow wrapping in C#'s default unchecked
                // arithmetic.
                num = -1640531527 + (beforeCaseColon.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (afterForSemicolon.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (beforeForSemicolon.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (beforeSemicolon.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (withinStatementParentheses.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (beforeStatementParentheses.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            else {
                return 0;
            }
        }
        /// <summary>
        /// Uses the generic equality comparer so the hash agrees with Equals for the same values.
        /// </summary>
        public override sealed int GetHashCode() {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// The argument is handed to StatementSpacesOptionsEquals uncast, together with comp, so
        /// the type check and the field comparison for this overload happen in that helper.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
            if (this != null) {
                return TriviaFormatting.SpacesOptionsComparers.StatementSpacesOptionsEquals(this, obj, comp, null);
            }
            else {
                return ((object) obj) == null;
            }
        }
        /// <summary>
        /// Replaces beforeStatementParentheses; the method name is shorter than the field name, but
        /// the argument sits in the first constructor position.
        /// </summary>
        public StatementSpacesOption WithBeforeParentheses(SpacesKind kind) {
            return new StatementSpacesOption(kind, withinStatementParentheses, beforeSemicolon, beforeForSemicolon, afterForSemicolon, beforeCaseColon);
        }
        /// <summary>
        /// Replaces withinStatementParentheses, the second constructor position, copying the other
        /// five values unchanged.
        /// </summary>
        public StatementSpacesOption WithWithinParentheses(SpacesKind kind) {
            return new StatementSpacesOption(beforeStatementParentheses, kind, beforeSemicolon, beforeForSemicolon, afterForSemicolon, beforeCaseColon);
        }
        /// <summary>
        /// Each With method copies the other five fields into a new record, so the receiver stays
        /// unchanged and can still be shared.
        /// </summary>
        public StatementSpacesOption WithBeforeSemicolon(SpacesKind kind) {
            return new StatementSpacesOption(beforeStatementParentheses, withinStatementParentheses, kind, beforeForSemicolon, afterForSemicolon, beforeCaseColon);
        }
        public StatementSpacesOption WithBeforeForSemicolon(SpacesKind kind) {
            return new StatementSpacesOption(beforeStatementParentheses, withinStatementParentheses, beforeSemicolon, kind, afterForSemicolon, beforeCaseColon);
        }
        /// <summary>
        /// Replaces afterForSemicolon, the fifth position; mixing it up with beforeForSemicolon
        /// would still compile, so the position must match the constructor.
        /// </summary>
        public StatementSpacesOption WithAfterForSemicolon(SpacesKind kind) {
            return new StatementSpacesOption(beforeStatementParentheses, withinStatementParentheses, beforeSemicolon, beforeForSemicolon, kind, beforeCaseColon);
        }
        public StatementSpacesOption WithBeforeCaseColon(SpacesKind kind) {
            return new StatementSpacesOption(beforeStatementParentheses, withinStatementParentheses, beforeSemicolon, beforeForSemicolon, afterForSemicolon, kind);
        }
        /// <summary>
        /// Checks the six fields in declaration order and returns false at the first mismatch; a
        /// null argument gives false.
        /// </summary>
        public bool Equals(StatementSpacesOption obj) {
            if (this != null) {
                if (obj != null) {
                    if (beforeStatementParentheses.Equals(obj.beforeStatementParentheses)) {
                        if (withinStatementParentheses.Equals(obj.withinStatementParentheses)) {
                            if (beforeSemicolon.Equals(obj.beforeSemicolon)) {
                                if (beforeForSemicolon.Equals(obj.beforeForSemicolon)) {
                                    if (afterForSemicolon.Equals(obj.afterForSemicolon)) {
                                        return beforeCaseColon.Equals(obj.beforeCaseColon);
                                    }
                                    else {
                                        return false;
                                    }
                                }
                                else {
                                    return false;
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return ((object) obj) == null;
            }
        }
        /// <summary>
        /// Only another StatementSpacesOption can be equal; null or any other type gives false.
        /// </summary>
        public override sealed bool Equals(object obj) {
            StatementSpacesOption option = obj as StatementSpacesOption;
            if (option != null) {
                return Equals(option);
            }
            else {
                return false;
            }
        }
    }
    /// <summary>
    /// Record of two SpacesKind settings for unary operators, with beforePostfixOperator at
    /// position 0 and afterPrefixOperator at position 1; that order drives the constructor,
    /// comparison and equality.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class UnaryExpressionSpacesOption: IEquatable<UnaryExpressionSpacesOption>, System.Collections.IStructuralEquatable, IComparable<UnaryExpressionSpacesOption>, IComparable, System.Collections.IStructuralComparable {
        /// <summary>
        /// Internal fields hidden from the debugger; only the properties show there, and only the
        /// constructor assigns them.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SpacesKind beforePostfixOperator;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SpacesKind afterPrefixOperator;
        
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SpacesKind BeforePostfixOperator {
            get {
                return beforePostfixOperator;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SpacesKind AfterPrefixOperator {
            get {
                return afterPrefixOperator;
            }
        }
        /// <summary>
        /// The postfix setting comes first; both arguments have the same type, so swapping them
        /// compiles without notice.
        /// </summary>
        public UnaryExpressionSpacesOption(SpacesKind beforePostfixOperator, SpacesKind afterPrefixOperator) {
            this.beforePostfixOperator = beforePostfixOperator;
            this.afterPrefixOperator = afterPrefixOperator;
        }
        /// <summary>
        /// Prints both fields by name through the F# "%+A" pattern.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UnaryExpressionSpacesOption, String>>(new PrintfFormat<FSharpFunc<UnaryExpressionSpacesOption, String>, Unit, String, String, UnaryExpressionSpacesOption>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Compares beforePostfixOperator first and returns its result unless it is 0; only then
        /// does afterPrefixOperator decide, so records that differ only in the prefix setting order
        /// by that setting.
        /// </summary>
        public int CompareTo(UnaryExpressionSpacesOption obj) {
            if (this != null) {
                if (obj != null) {
                    int num;
                    System.Collections.IComparer comp = LanguagePrimitives.GenericComparer;
                    SpacesKind value = beforePostfixOperator;
                    SpacesKind item = obj.beforePostfixOperator;
                    num = value.CompareTo(item, comp);
                    if (num < 0) {
                        return num;
                    }
                    else {
                        if (num > 0) {
                            return num;
                        }
                        else {
                            comp = LanguagePrimitives.GenericComparer;
                            value = afterPrefixOperator;
                            item = obj.afterPrefixOperator;
                            return value.CompareTo(item, comp);
                        }
                    }
                }
                else {
                    // A null argument gives 1, so any instance sorts after null.
                    return 1;
                }
            }
            else {
                if (obj != null) {
                    return -1;
                }
                else {
                    return 0;
                }
            }
        }
        /// <summary>
        /// A non-null argument of the wrong type throws InvalidCastException at the cast.
        /// </summary>
        public int CompareTo(object obj) {
            return CompareTo((UnaryExpressionSpacesOption)obj);
        }
        /// <summary>
        /// Same two-step order as the typed overload, with the caller's comparer used for both
        /// SpacesKind comparisons.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp) {
            UnaryExpressionSpacesOption option = (UnaryExpressionSpacesOption) obj;
            if (this != null) {
                if (((UnaryExpressionSpacesOption) obj) != null) {
                    int num;
                    SpacesKind value = beforePostfixOperator;
                    SpacesKind item = option.beforePostfixOperator;
                    num = value.CompareTo(item, comp);
                    if (num < 0) {
                        return num;
                    }
                    else {
                        if (num > 0) {
                            return num;
                        }
                        else {
                            value = afterPrefixOperator;
                            item = option.afterPrefixOperator;
                            return value.CompareTo(item, comp);
                        }
                    }
                }
                else {
                    return 1;
                }
            }
            else {
                if (((UnaryExpressionSpacesOption) obj) != null) {
                    return -1;
                }
                else {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Hashes afterPrefixOperator first and beforePostfixOperator second: with field hashes a
        /// and b, num becomes -1640531527 + a, then -1640531527 + b + (num &lt;&lt; 6) + (num
        /// &gt;&gt; 2); the right shift keeps the sign of a negative num.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp) {
            if (this != null) {
                int num = 0;
                num = -1640531527 + (afterPrefixOperator.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (beforePostfixOperator.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            else {
                return 0;
            }
        }
        /// <summary>
        /// Uses the generic equality comparer so equal records hash alike.
        /// </summary>
        public override sealed int GetHashCode() {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Non-matching types and null give false; the fields are compared with comp in declaration
        /// order, and the second is compared only if the first matches.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
            if (this != null) {
                UnaryExpressionSpacesOption option = obj as UnaryExpressionSpacesOption;
                if (option != null) {
                    SpacesKind value = beforePostfixOperator;
                    SpacesKind item = option.beforePostfixOperator;
                    if (value.Equals(item, comp)) {
                        value = afterPrefixOperator;
                        item = option.afterPrefixOperator;
                        return value.Equals(item, comp);
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return ((object) obj) == null;
            }
        }
        /// <summary>
        /// Returns a new record with the postfix setting replaced and the prefix setting copied.
        /// </summary>
        public UnaryExpressionSpacesOption WithBeforePostfixOperator(SpacesKind kind) {
            return new UnaryExpressionSpacesOption(kind, afterPrefixOperator);
        }
        /// <summary>
        /// Returns a new record with the prefix setting replaced and the postfix setting copied.
        /// </summary>
        public UnaryExpressionSpacesOption WithAfterPrefixOperator(SpacesKind kind) {
            return new UnaryExpressionSpacesOption(beforePostfixOperator, kind);
        }
        /// <summary>
        /// Compares both fields with SpacesKind.Equals and no comparer, stopping at the first
        /// mismatch; null gives false.
        /// </summary>
        public bool Equals(UnaryExpressionSpacesOption obj) {
            if (this != null) {
                if (obj != null) {
                    if (beforePostfixOperator.Equals(obj.beforePostfixOperator)) {
                        return afterPrefixOperator.Equals(obj.afterPrefixOperator);
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return ((object) obj) == null;
            }
        }
        /// <summary>
        /// Only another UnaryExpressionSpacesOption can be equal; anything else, null included,
        /// gives false.
        /// </summary>
        public override sealed bool Equals(object obj) {
            UnaryExpressionSpacesOption option = obj as UnaryExpressionSpacesOption;
            if (option != null) {
                return Equals(option);
            }
            else {
                return false;
            }
        }
    }
    /// <summary>
    /// Record of two SpacesKind settings for parentheses in expressions, beforeParentheses at
    /// position 0 and withinParentheses at position 1; its members have the same shape as those of
    /// UnaryExpressionSpacesOption.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ExpressionSpacesOption: IEquatable<ExpressionSpacesOption>, System.Collections.IStructuralEquatable, IComparable<ExpressionSpacesOption>, IComparable, System.Collections.IStructuralComparable {
        /// <summary>
        /// Internal fields hidden from the debugger and assigned only in the constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SpacesKind beforeParentheses;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SpacesKind withinParentheses;
        
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SpacesKind BeforeParentheses {
            get {
                return beforeParentheses;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SpacesKind WithinParentheses {
            get {
                return withinParentheses;
            }
        }
        /// <summary>
        /// Both arguments share one type, so their order must match the declaration order.
        /// </summary>
        public ExpressionSpacesOption(SpacesKind beforeParentheses, SpacesKind withinParentheses) {
            this.beforeParentheses = beforeParentheses;
            this.withinParentheses = withinParentheses;
        }
        /// <summary>
        /// Prints both fields by name through the F# "%+A" pattern.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExpressionSpacesOption, String>>(new PrintfFormat<FSharpFunc<ExpressionSpacesOption, String>, Unit, String, String, ExpressionSpacesOption>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Compares beforeParentheses first; only when it gives 0 does withinParentheses decide the
        /// order, and its result is returned as is.
        /// </summary>
        public int CompareTo(ExpressionSpacesOption obj) {
            if (this != null) {
                if (obj != null) {
                    int num;
                    System.Collections.IComparer comp = LanguagePrimitives.GenericComparer;
                    SpacesKind value = beforeParentheses;
                    SpacesKind item = obj.beforeParentheses;
                    num = value.CompareTo(item, comp);
                    if (num < 0) {
                        return num;
                    }
                    else {
                        if (num > 0) {
                            return num;
                        }
                        else {
                            comp = LanguagePrimitives.GenericComparer;
                            value = withinParentheses;
                            item = obj.withinParentheses;
                            return value.CompareTo(item, comp);
                        }
                    }
                }
                else {
                    // A null argument gives 1, so any instance sorts after null.
                    return 1;
                }
            }
            else {
                if (obj != null) {
                    return -1;
                }
                else {
                    return 0;
                }
            }
        }
        /// <summary>
        /// The cast throws InvalidCastException for a non-null argument of another type; null is
        /// passed on and yields 1.
        /// </summary>
        public int CompareTo(object obj) {
            return CompareTo((ExpressionSpacesOption)obj);
        }
        /// <summary>
        /// Same ordering with the caller's comparer applied to each SpacesKind value; the cast
        /// comes before the null checks.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp) {
            ExpressionSpacesOption option = (ExpressionSpacesOption) obj;
            if (this != null) {
                if (((ExpressionSpacesOption) obj) != null) {
                    int num;
                    SpacesKind value = beforeParentheses;
                    SpacesKind item = option.beforeParentheses;
                    num = value.CompareTo(item, comp);
                    if (num < 0) {
                        return num;
                    }
                    else {
                        if (num > 0) {
                            return num;
                        }
                        else {
                            value = withinParentheses;
                            item = option.withinParentheses;
                            return value.CompareTo(item, comp);
                        }
                    }
                }
                else {
                    return 1;
                }
            }
            else {
                if (((ExpressionSpacesOption) obj) != null) {
                    return -1;
                }
                else {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Mixes withinParentheses first and beforeParentheses second with the same shift-and-add
        /// step as the other records, so the result depends on which field holds which value.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp) {
            if (this != null) {
                int num = 0;
                num = -1640531527 + (withinParentheses.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (beforeParentheses.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            else {
                return 0;
            }
        }
        /// <summary>
        /// Uses the generic equality comparer, matching the default Equals.
        /// </summary>
        public override sealed int GetHashCode() {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Non-matching types and null give false; withinParentheses is compared with comp only
        /// after beforeParentheses matches.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
            if (this != null) {
                ExpressionSpacesOption option = obj as ExpressionSpacesOption;
                if (option != null) {
                    SpacesKind value = beforeParentheses;
                    SpacesKind item = option.beforeParentheses;
                    if (value.Equals(item, comp)) {
                        value = withinParentheses;
                        item = option.withinParentheses;
                        return value.Equals(item, comp);
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return ((object) obj) == null;
            }
        }
        /// <summary>
        /// Returns a new record with beforeParentheses replaced and withinParentheses copied; the
        /// receiver is unchanged.
        /// </summary>
        public ExpressionSpacesOption WithBeforeParentheses(SpacesKind kind) {
            return new ExpressionSpacesOption(kind, withinParentheses);
        }
        /// <summary>
        /// Returns a new record with withinParentheses replaced and beforeParentheses copied.
        /// </summary>
        public ExpressionSpacesOption WithWithinParentheses(SpacesKind kind) {
            return new ExpressionSpacesOption(beforeParentheses, kind);
        }
        /// <summary>
        /// Compares beforeParentheses and then withinParentheses without a comparer, stopping at
        /// the first mismatch; null gives false.
        /// </summary>
        public bool Equals(ExpressionSpacesOption obj) {
            if (this != null) {
                if (obj != null) {
                    if (beforeParentheses.Equals(obj.beforeParentheses)) {
                        return withinParentheses.Equals(obj.withinParentheses);
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return ((object) obj) == null;
            }
        }
        /// <summary>
        /// Only another ExpressionSpacesOption can be equal; null or any other type gives false.
        /// </summary>
        public override sealed bool Equals(object obj) {
            ExpressionSpacesOption option = obj as ExpressionSpacesOption;
            if (option != null) {
                return Equals(option);
            }
            else {
                return false;
            }
        }
    }
}
