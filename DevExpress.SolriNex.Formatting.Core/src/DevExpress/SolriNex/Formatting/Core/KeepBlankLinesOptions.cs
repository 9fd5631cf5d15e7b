/*
 * Holds four blank-line settings for formatting: the maximum number of blank lines kept in
 * declarations and in code, and whether blank lines next to braces are removed in each. The
 * constructor sets the values, and read-only properties expose them. The With methods return a new
 * instance with one value replaced and leave the receiver unchanged. Equality and hashing compare
 * all four fields by value, ordering is passed to TriviaFormatting.BlankLinesComparer, and
 * ToString prints the record through FSharp.Core formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core {
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class KeepBlankLinesOptions : IEquatable<KeepBlankLinesOptions>, 
    IStructuralEquatable, IComparable<KeepBlankLinesOptions>, 
    IComparable, IStructuralComparable {
        /// <summary>
        /// The four backing fields are hidden from the debugger, so the properties below are what
        /// it shows instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int DeclarationLineLimit;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int CodeLineLimit;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool TrimBraceInDeclarations;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool TrimBraceInCode;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int KeepMaxLinesDeclarations {
            get => DeclarationLineLimit;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int KeepMaxLinesCode {
            get => CodeLineLimit;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public bool RemoveBeforeAfterBraceInDeclarations {
            get => TrimBraceInDeclarations;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public bool RemoveBeforeAfterBraceInCode {
            get => TrimBraceInCode;
        }

        /// <summary>
        /// Values are stored as given with no range checks, so a negative line limit is accepted.
        /// </summary>
        public KeepBlankLinesOptions(int keepMaxLinesDeclarations,
            int keepMaxLinesCode,
            bool removeBeforeAfterBraceInDeclarations,
            bool removeBeforeAfterBraceInCode) {
            DeclarationLineLimit = keepMaxLinesDeclarations;
            CodeLineLimit = keepMaxLinesCode;
            TrimBraceInDeclarations = removeBeforeAfterBraceInDeclarations;
            TrimBraceInCode = removeBeforeAfterBraceInCode;

        }

        /// <summary>
        /// The %+A format prints the record with its field names and values using FSharp.Core
        /// structured formatting.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<KeepBlankLinesOptions, string>, Unit, string, string, KeepBlankLinesOptions>("%+A"))
            .Invoke(this);

        /// <summary>
        /// Null sorts before any instance, and two non-null values are ordered by
        /// BlankLinesComparer.CompareKeepBlankLines.
        /// </summary>
        public int CompareTo(KeepBlankLinesOptions obj) {
            if (this != null) {
                if (obj != null) {
                    return TriviaFormatting.BlankLinesComparer.CompareKeepBlankLines(this, obj, null);
                }
                return 1;
            }
            if (obj != null) {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The direct cast makes an object of another type throw InvalidCastException, while a null
        /// argument reaches the typed overload and yields 1.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((KeepBlankLinesOptions)obj);

        /// <summary>
        /// The IComparer argument is not passed on; ordering comes from
        /// CompareKeepBlankLinesWithTemp, with the same null handling as the typed overload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            KeepBlankLinesOptions keepBlankLinesOption = (KeepBlankLinesOptions)obj;
            if (this != null) {
                if ((KeepBlankLinesOptions)obj != null) {
                    return TriviaFormatting.BlankLinesComparer.CompareKeepBlankLinesWithTemp(this, keepBlankLinesOption, null);
                }
                else
                    return 1;
            }
            if ((KeepBlankLinesOptions)obj != null) {
                return -1;
            }
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp) {
            if (this != null) {
                int tmp = 0;
                // Fields are folded in reverse declaration order. Each step adds a fixed constant,
                // the field value and shifted copies of the running total, and booleans count as 1
                // or 0. For Default, the first step gives -1640531527 + 1 + 0 + 0 = -1640531526,
                // and later steps wrap on int overflow in an unchecked context.
                tmp = -1640531527 + (TrimBraceInCode ? 1 : 0) + (tmp << 6) + (tmp >> 2);
                tmp = -1640531527 + (TrimBraceInDeclarations ? 1 : 0) + (tmp << 6) + (tmp >> 2);
                tmp = -1640531527 + CodeLineLimit + (tmp << 6) + (tmp >> 2);
                tmp = -1640531527 + DeclarationLineLimit + (tmp << 6) + (tmp >> 2);
                return tmp;
            }
            return 0;
        }
        /// <summary>
        /// The comparer is ignored by the fold, so both GetHashCode overloads return the same hash.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Gives the same result as Equals(KeepBlankLinesOptions) and ignores the comparer; a null
        /// argument or an object of another type gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            if (this != null) {
                KeepBlankLinesOptions pair = obj as KeepBlankLinesOptions;
                if (pair != null) {
                    if (DeclarationLineLimit == pair.DeclarationLineLimit) {
                        if (CodeLineLimit == pair.CodeLineLimit) {
                            if (TrimBraceInDeclarations == pair.TrimBraceInDeclarations) {
                                return TrimBraceInCode == pair.TrimBraceInCode;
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
        /// Each With method builds a fresh instance that copies the other three fields, so calls
        /// chain, for example Default.WithKeepMaxLinesCode(1).
        /// </summary>
        public KeepBlankLinesOptions WithKeepMaxLinesDeclarations(int count) =>
            new KeepBlankLinesOptions(count, CodeLineLimit, TrimBraceInDeclarations, TrimBraceInCode);

        public KeepBlankLinesOptions WithKeepMaxLinesCode(int count) =>
            new KeepBlankLinesOptions(DeclarationLineLimit, count, TrimBraceInDeclarations, TrimBraceInCode);

        public KeepBlankLinesOptions WithRemoveBeforeAfterBraceInDeclarations(bool value) =>
            new KeepBlankLinesOptions(DeclarationLineLimit, CodeLineLimit, value, TrimBraceInCode);

        public KeepBlankLinesOptions WithRemoveBeforeAfterBraceInCode(bool value) =>
            new KeepBlankLinesOptions(DeclarationLineLimit, CodeLineLimit, TrimBraceInDeclarations, value);

        /// <summary>
        /// Creates a new instance on every access that keeps two blank lines in declarations and in
        /// code and removes blank lines around braces in both.
        /// </summary>
        public static KeepBlankLinesOptions Default => new KeepBlankLinesOptions(2, 2, true, true);
        /// <summary>
        /// All four fields must match; a null argument gives false.
        /// </summary>
        public bool Equals(KeepBlankLinesOptions obj) {
            if (this != null) {
                if (obj != null) {
                    if (DeclarationLineLimit == obj.DeclarationLineLimit) {
                        if (CodeLineLimit == obj.CodeLineLimit) {
                            if (TrimBraceInDeclarations == obj.TrimBraceInDeclarations) {
                                return TrimBraceInCode == obj.TrimBraceInCode;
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
        /// Null and objects of other types are never equal; anything else goes to the typed Equals.
        /// </summary>
        public sealed override bool Equals(object obj) {
            KeepBlankLinesOptions pair = obj as KeepBlankLinesOptions;
            if (pair != null) {
                return Equals(pair);
            }
            return false;
        }
    }
}
