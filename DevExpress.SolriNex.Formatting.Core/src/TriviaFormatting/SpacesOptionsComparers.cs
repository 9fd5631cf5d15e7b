/*
 * Provides ordering, equality and hashing for the formatter's spaces-option records, and its
 * static constructor fills the preview repository. Each per-record routine walks that record's
 * SpacesKind fields in a fixed order and stops at the first field that settles the answer, so
 * later fields only break ties. The large SpacesOptions record is handled in four chained groups
 * per operation. In comparison, group 4 hands a tie to group 3, group 3 to group 2, and group 2 to
 * group 1. In equality without a comparer, group 4 hands a full match to group 1, and in equality
 * with a comparer, group 3 hands one to group 2. Because the class has a static constructor, the
 * repository assignment and version store run before the first access to any static member, so
 * calling any comparer method is enough to trigger them.
 */
namespace TriviaFormatting {
  using Microsoft.CodeAnalysis;
  using Microsoft.CodeAnalysis.CSharp;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Runtime.CompilerServices;
  internal static class SpacesOptionsComparers {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int Counter;
    internal static int CompareArgumentListSpacesOptions(DevExpress.SolriNex.Formatting.Core.ArgumentListSpacesOption @this, DevExpress.SolriNex.Formatting.Core.ArgumentListSpacesOption obj, Microsoft.FSharp.Core.Unit unitVar) {
        // GenericComparer is F#'s structural comparer, so SpacesKind values rank here the same way
        // they do under F#'s compare operator.
        System.Collections.IComparer comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        DevExpress.SolriNex.Formatting.Core.SpacesKind left = @this.beforeSeparator;
        DevExpress.SolriNex.Formatting.Core.SpacesKind right = obj.beforeSeparator;
        // A negative result means @this sorts first, a positive one means obj sorts first, and
        // zero passes the decision on to the next field.
        int first = left.CompareTo((object)right, comparer);
        // Only the sign carries meaning, and any non-zero value is returned unchanged. Callers
        // must therefore test for < 0 or > 0 rather than for -1 or 1.
        if (first < 0) {
            return first;
        }
        else {
            if (first > 0) {
                return first;
            }
            else {
                // Reached only on a tie in beforeSeparator. The comparer is set again to the same
                // shared GenericComparer before afterSeparator is compared, so the ordering rule
                // stays the same across steps.
                comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                left = @this.afterSeparator;
                right = obj.afterSeparator;
                // The second key is used only when the first key ties, which is what keeps the
                // ordering lexicographic rather than a combination of field results.
                int second = left.CompareTo((object)right, comparer);
                if (second < 0) {
                    return second;
                }
                else {
                    if (second > 0) {
                        return second;
                    }
                    else {
                        // Both separator fields tied, so the colon fields now decide, beginning
                        // with beforeColon.
                        comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                        left = @this.beforeColon;
                        right = obj.beforeColon;
                        int third = left.CompareTo((object)right, comparer);
                        if (third < 0) {
                            return third;
                        }
                        else {
                            if (third > 0) {
                                return third;
                            }
                            else {
                                // Final tie-breaker, again with the default structural comparer.
                                comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                left = @this.afterColon;
                                right = obj.afterColon;
                                // Its result, zero included, is the overall answer, so 0 means all
                                // four compared fields tied.
                                return left.CompareTo((object)right, comparer);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Uses the same field order as CompareArgumentListSpacesOptions, but every step uses the
    /// caller's comp, so a custom IComparer can change how SpacesKind values rank. n works as an
    /// earlier result. Example: n = 3 returns 3 at once, while n = 0 or n = -2 both go on to
    /// compare beforeSeparator.
    /// </summary>
    internal static int CompareArgumentListSpacesOptionsWithComparer(System.Collections.IComparer comp, DevExpress.SolriNex.Formatting.Core.ArgumentListSpacesOption @this, DevExpress.SolriNex.Formatting.Core.ArgumentListSpacesOption objTemp, int n, Microsoft.FSharp.Core.Unit unitVar) {
        // Only a strictly positive n short-circuits, so a negative n is not returned and the field
        // comparison runs as if n were zero.
        if (n > 0) {
            return n;
        }
        else {
            DevExpress.SolriNex.Formatting.Core.SpacesKind left = @this.beforeSeparator;
            DevExpress.SolriNex.Formatting.Core.SpacesKind right = objTemp.beforeSeparator;
            // comp is forwarded unchanged to each SpacesKind comparison, and no default comparer
            // replaces it anywhere in this method.
            int first = left.CompareTo((object)right, comp);
            // Any non-zero result from the first key ends the method, with the same sign rule as
            // the default-comparer version.
            if (first < 0) {
                return first;
            }
            else {
                if (first > 0) {
                    return first;
                }
                else {
                    left = @this.afterSeparator;
                    right = objTemp.afterSeparator;
                    // Reached only when beforeSeparator tied under comp.
                    int second = left.CompareTo((object)right, comp);
                    if (second < 0) {
                        return second;
                    }
                    else {
                        if (second > 0) {
                            return second;
                        }
                        else {
                            left = @this.beforeColon;
                            right = objTemp.beforeColon;
                            // Both separator keys tied, so beforeColon is compared next with the
                            // same comp.
                            int third = left.CompareTo((object)right, comp);
                            if (third < 0) {
                                return third;
                            }
                            else {
                                if (third > 0) {
                                    return third;
                                }
                                else {
                                    left = @this.afterColon;
                                    right = objTemp.afterColon;
                                    // Final key, whose result, zero included, becomes the answer.
                                    return left.CompareTo((object)right, comp);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Builds a hash from seven SpacesKind fields, starting with afterColon and ending with before,
    /// each hashed through comp. Every step adds the field hash, a fixed negative offset and the
    /// previous hash shifted left by 6 plus shifted right by 2. Because of this, field order
    /// matters, and swapping two field values generally changes the hash. Worked start: with hash =
    /// 0 and afterColon hashing to 5, the first step gives -1640531527 + 5 + 0 = -1640531522.
    /// </summary>
    internal static int ArgumentListSpacesOptionsHashCode(System.Collections.IEqualityComparer comp, DevExpress.SolriNex.Formatting.Core.ArgumentListSpacesOption @this, Microsoft.FSharp.Core.Unit unitVar) {
        // With a seed of 0, the shift terms vanish in the first step, so the first value depends
        // only on afterColon's hash and the offset.
        int hash = 0;
        // Later steps multiply large values by 64 through the left shift and overflow. In C#'s
        // default unchecked context this wraps instead of throwing, and hash >> 2 is an arithmetic
        // shift that keeps the sign of negative values.
        hash = -1640531527 + ((@this.afterColon.GetHashCode(comp)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((@this.beforeColon.GetHashCode(comp)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((@this.afterSeparator.GetHashCode(comp)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((@this.beforeSeparator.GetHashCode(comp)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((@this.withinEmpty.GetHashCode(comp)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((@this.within.GetHashCode(comp)) + ((hash << 6) + (hash >> 2)));
        // before is mixed in last. The seven fields hashed here are the same seven that
        // ArgumentListSpacesOptionsEquals tests, so values equal under comp produce equal hashes,
        // provided the SpacesKind hash agrees with its equality.
        hash = -1640531527 + ((@this.before.GetHashCode(comp)) + ((hash << 6) + (hash >> 2)));
        return hash;
    }
    /// <summary>
    /// Tests seven fields in the order before, within, withinEmpty, beforeSeparator,
    /// afterSeparator, beforeColon, afterColon, and returns false at the first mismatch. that is
    /// typed and not type-tested, so a null that throws NullReferenceException when its first field
    /// is read.
    /// </summary>
    internal static bool ArgumentListSpacesOptionsEquals(DevExpress.SolriNex.Formatting.Core.ArgumentListSpacesOption @this, DevExpress.SolriNex.Formatting.Core.ArgumentListSpacesOption that, System.Collections.IEqualityComparer comp, Microsoft.FSharp.Core.Unit unitVar) {
        DevExpress.SolriNex.Formatting.Core.SpacesKind left = @this.before;
        DevExpress.SolriNex.Formatting.Core.SpacesKind right = that.before;
        // Each field match goes through comp, which should be the same comparer the caller used
        // for ArgumentListSpacesOptionsHashCode so that equal values hash alike.
        if (left.Equals((object)right, comp)) {
            left = @this.within;
            right = that.within;
            if (left.Equals((object)right, comp)) {
                left = @this.withinEmpty;
                right = that.withinEmpty;
                // withinEmpty is checked only after before and within match. Every further level
                // of nesting means every earlier field already matched.
                if (left.Equals((object)right, comp)) {
                    left = @this.beforeSeparator;
                    right = that.beforeSeparator;
                    if (left.Equals((object)right, comp)) {
                        left = @this.afterSeparator;
                        right = that.afterSeparator;
                        // Five fields have matched at this point, and the two colon fields remain.
                        if (left.Equals((object)right, comp)) {
                            left = @this.beforeColon;
                            right = that.beforeColon;
                            if (left.Equals((object)right, comp)) {
                                left = @this.afterColon;
                                right = that.afterColon;
                                // Every earlier field matched, so afterColon alone decides the
                                // result.
                                return left.Equals((object)right, comp);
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
            // The before fields differ, so false is returned without reading any other field.
            return false;
        }
    }
    /// <summary>
    /// Orders ParameterListSpacesOption values on within, then withinEmpty, then beforeSeparator,
    /// then afterSeparator, returning the first non-zero result. Example: if within ties and
    /// withinEmpty differs, the result comes from withinEmpty and the separator fields are never
    /// read. obj is not null-checked before its fields are read.
    /// </summary>
    internal static int CompareParameterListSpacesOptions(DevExpress.SolriNex.Formatting.Core.ParameterListSpacesOption @this, DevExpress.SolriNex.Formatting.Core.ParameterListSpacesOption obj, Microsoft.FSharp.Core.Unit unitVar) {
        // Default structural comparer, which is set again before every later key.
        System.Collections.IComparer comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        DevExpress.SolriNex.Formatting.Core.SpacesKind left = @this.within;
        DevExpress.SolriNex.Formatting.Core.SpacesKind right = obj.within;
        int first = left.CompareTo((object)right, comparer);
        if (first < 0) {
            return first;
        }
        else {
            if (first > 0) {
                return first;
            }
            else {
                // Reached only on a tie in within.
                comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                left = @this.withinEmpty;
                right = obj.withinEmpty;
                int second = left.CompareTo((object)right, comparer);
                if (second < 0) {
                    return second;
                }
                else {
                    if (second > 0) {
                        return second;
                    }
                    else {
                        // within and withinEmpty both tied, so the separator fields decide.
                        comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                        left = @this.beforeSeparator;
                        right = obj.beforeSeparator;
                        int third = left.CompareTo((object)right, comparer);
                        if (third < 0) {
                            return third;
                        }
                        else {
                            if (third > 0) {
                                return third;
                            }
                            else {
                                comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                left = @this.afterSeparator;
                                right = obj.afterSeparator;
                                // Last key, whose result, zero included, is returned as the
                                // answer.
                                return left.CompareTo((object)right, comparer);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Same key order as CompareParameterListSpacesOptions, but with the caller's comp at every
    /// step. A positive n is returned at once. Zero or a negative n lets the comparison start at
    /// within, so n = -1 behaves the same as n = 0.
    /// </summary>
    internal static int CompareParameterListSpacesOptionsWithComparer(System.Collections.IComparer comp, DevExpress.SolriNex.Formatting.Core.ParameterListSpacesOption @this, DevExpress.SolriNex.Formatting.Core.ParameterListSpacesOption objTemp, int n, Microsoft.FSharp.Core.Unit unitVar) {
        // A strictly positive earlier result wins outright and no field is read.
        if (n > 0) {
            return n;
        }
        else {
            DevExpress.SolriNex.Formatting.Core.SpacesKind left = @this.within;
            DevExpress.SolriNex.Formatting.Core.SpacesKind right = objTemp.within;
            // comp decides the SpacesKind ranking for within and for every later key.
            int first = left.CompareTo((object)right, comp);
            if (first < 0) {
                return first;
            }
            else {
                if (first > 0) {
                    return first;
                }
                else {
                    left = @this.withinEmpty;
                    right = objTemp.withinEmpty;
                    // Compared only after a tie in within.
                    int second = left.CompareTo((object)right, comp);
                    if (second < 0) {
                        return second;
                    }
                    else {
                        if (second > 0) {
                            return second;
                        }
                        else {
                            left = @this.beforeSeparator;
                            right = objTemp.beforeSeparator;
                            // Both within keys tied, so beforeSeparator is next.
                            int third = left.CompareTo((object)right, comp);
                            if (third < 0) {
                                return third;
                            }
                            else {
                                if (third > 0) {
                                    return third;
                                }
                                else {
                                    left = @this.afterSeparator;
                                    right = objTemp.afterSeparator;
                                    // Final key, whose result, zero included, is returned.
                                    return left.CompareTo((object)right, comp);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Orders StatementSpacesOption values on beforeSemicolon, beforeForSemicolon,
    /// afterForSemicolon and beforeCaseColon, in that order, with the default structural comparer.
    /// Example: if both values share beforeSemicolon and differ in afterForSemicolon, the sign of
    /// the afterForSemicolon comparison is returned and beforeCaseColon is not read. obj must be
    /// non-null.
    /// </summary>
    internal static int CompareStatementSpacesOptions(DevExpress.SolriNex.Formatting.Core.StatementSpacesOption @this, DevExpress.SolriNex.Formatting.Core.StatementSpacesOption obj, Microsoft.FSharp.Core.Unit unitVar) {
        System.Collections.IComparer comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        DevExpress.SolriNex.Formatting.Core.SpacesKind left = @this.beforeSemicolon;
        DevExpress.SolriNex.Formatting.Core.SpacesKind right = obj.beforeSemicolon;
        int first = left.CompareTo((object)right, comparer);
        if (first < 0) {
            return first;
        }
        else {
            if (first > 0) {
                return first;
            }
            else {
                // Reached only when beforeSemicolon tied.
                comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                left = @this.beforeForSemicolon;
                right = obj.beforeForSemicolon;
                int second = left.CompareTo((object)right, comparer);
                if (second < 0) {
                    return second;
                }
                else {
                    if (second > 0) {
                        return second;
                    }
                    else {
                        // Both for-semicolon keys are compared only after the plain semicolon key
                        // ties, and beforeForSemicolon must tie before afterForSemicolon is read.
                        comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                        left = @this.afterForSemicolon;
                        right = obj.afterForSemicolon;
                        int third = left.CompareTo((object)right, comparer);
                        if (third < 0) {
                            return third;
                        }
                        else {
                            if (third > 0) {
                                return third;
                            }
                            else {
                                comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                left = @this.beforeCaseColon;
                                right = obj.beforeCaseColon;
                                // beforeCaseColon is the last tie-breaker, and its result, zero
                                // included, is the answer.
                                return left.CompareTo((object)right, comparer);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Mirrors CompareStatementSpacesOptions with the caller's comp in place of the default
    /// structural comparer. A positive n returns at once, and any other n starts the field walk at
    /// beforeSemicolon.
    /// </summary>
    internal static int CompareStatementSpacesOptionsWithComparer(System.Collections.IComparer comp, DevExpress.SolriNex.Formatting.Core.StatementSpacesOption @this, DevExpress.SolriNex.Formatting.Core.StatementSpacesOption objTemp, int n, Microsoft.FSharp.Core.Unit unitVar) {
        // Only n > 0 skips the fields. For example, n = 1 returns 1 without reading @this or
        // objTemp.
        if (n > 0) {
            return n;
        }
        else {
            DevExpress.SolriNex.Formatting.Core.SpacesKind left = @this.beforeSemicolon;
            DevExpress.SolriNex.Formatting.Core.SpacesKind right = objTemp.beforeSemicolon;
            // comp is forwarded to every SpacesKind comparison in this method.
            int first = left.CompareTo((object)right, comp);
            if (first < 0) {
                return first;
            }
            else {
                if (first > 0) {
                    return first;
                }
                else {
                    left = @this.beforeForSemicolon;
                    right = objTemp.beforeForSemicolon;
                    // Reached after beforeSemicolon tied under comp.
                    int second = left.CompareTo((object)right, comp);
                    if (second < 0) {
                        return second;
                    }
                    else {
                        if (second > 0) {
                            return second;
                        }
                        else {
                            left = @this.afterForSemicolon;
                            right = objTemp.afterForSemicolon;
                            // Both earlier keys tied, so afterForSemicolon is compared next.
                            int third = left.CompareTo((object)right, comp);
                            if (third < 0) {
                                return third;
                            }
                            else {
                                if (third > 0) {
                                    return third;
                                }
                                else {
                                    left = @this.beforeCaseColon;
                                    right = objTemp.beforeCaseColon;
                                    // Final key, whose result becomes the overall answer.
                                    return left.CompareTo((object)right, comp);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Tests structural equality against an untyped obj. The fields checked are
    /// beforeStatementParentheses, withinStatementParentheses, beforeSemicolon, beforeForSemicolon,
    /// afterForSemicolon and beforeCaseColon, in that order, each through comp. The method returns
    /// false as soon as one differs and true only when all six match.
    /// </summary>
    internal static bool StatementSpacesOptionsEquals(DevExpress.SolriNex.Formatting.Core.StatementSpacesOption @this, object obj, System.Collections.IEqualityComparer comp, Microsoft.FSharp.Core.Unit unitVar) {
        // The as cast yields null both for a null obj and for an object of another type, so both
        // cases end in false without throwing.
        DevExpress.SolriNex.Formatting.Core.StatementSpacesOption that = obj as DevExpress.SolriNex.Formatting.Core.StatementSpacesOption;
        if (that != null) {
            DevExpress.SolriNex.Formatting.Core.SpacesKind left = @this.beforeStatementParentheses;
            DevExpress.SolriNex.Formatting.Core.SpacesKind right = that.beforeStatementParentheses;
            // The parenthesis fields are checked first, and the semicolon fields are read only
            // when both parenthesis fields match.
            if (left.Equals((object)right, comp)) {
                left = @this.withinStatementParentheses;
                right = that.withinStatementParentheses;
                if (left.Equals((object)right, comp)) {
                    left = @this.beforeSemicolon;
                    right = that.beforeSemicolon;
                    // Two fields have matched so far, and beforeSemicolon is the third.
                    if (left.Equals((object)right, comp)) {
                        left = @this.beforeForSemicolon;
                        right = that.beforeForSemicolon;
                        if (left.Equals((object)right, comp)) {
                            left = @this.afterForSemicolon;
                            right = that.afterForSemicolon;
                            if (left.Equals((object)right, comp)) {
                                left = @this.beforeCaseColon;
                                right = that.beforeCaseColon;
                                // All five earlier fields matched, so beforeCaseColon decides the
                                // result.
                                return left.Equals((object)right, comp);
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
            // Reached when obj was null or was not a StatementSpacesOption.
            return false;
        }
    }
    internal static int CompareTernaryExpressionSpacesOptions(DevExpress.SolriNex.Formatting.Core.TernaryExpressionSpacesOption @this, DevExpress.SolriNex.Formatting.Core.TernaryExpressionSpacesOption obj, Microsoft.FSharp.Core.Unit unitVar) {
        System.Collections.IComparer comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        DevExpress.SolriNex.Formatting.Core.SpacesKind left = @this.beforeQuestion;
        DevExpress.SolriNex.Formatting.Core.SpacesKind right = obj.beforeQuestion;
        int first = left.CompareTo((object)right, comparer);
        if (first < 0) {
            return first;
        }
        else {
            if (first > 0) {
                return first;
            }
            else {
                // Reached only when beforeQuestion tied.
                comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                left = @this.afterQuestion;
                right = obj.afterQuestion;
                int second = left.CompareTo((object)right, comparer);
                if (second < 0) {
                    return second;
                }
                else {
                    if (second > 0) {
                        return second;
                    }
                    else {
                        // Both question-mark keys tied, so the colon keys decide, starting with
                        // beforeColon.
                        comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                        left = @this.beforeColon;
                        right = obj.beforeColon;
                        int third = left.CompareTo((object)right, comparer);
                        if (third < 0) {
                            return third;
                        }
                        else {
                            if (third > 0) {
                                return third;
                            }
                            else {
                                comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                left = @this.afterColon;
                                right = obj.afterColon;
                                // afterColon is the last key, and 0 here means all four keys tied.
                                return left.CompareTo((object)right, comparer);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Uses the same key order as CompareTernaryExpressionSpacesOptions with the caller's comp. obj
    /// is used only for the null test, while every field is read from objTemp. When obj is null,
    /// the method returns 1 without reading objTemp.
    /// </summary>
    internal static int CompareTernaryExpressionSpacesOptionsWithComparer(System.Collections.IComparer comp, DevExpress.SolriNex.Formatting.Core.TernaryExpressionSpacesOption @this, object obj, DevExpress.SolriNex.Formatting.Core.TernaryExpressionSpacesOption objTemp, Microsoft.FSharp.Core.Unit unitVar) {
        // This is a direct cast, not an as. An obj of another type therefore throws
        // InvalidCastException here, while a null obj casts to null and takes the else branch.
        if ((DevExpress.SolriNex.Formatting.Core.TernaryExpressionSpacesOption)obj != null) {
            DevExpress.SolriNex.Formatting.Core.SpacesKind left = @this.beforeQuestion;
            DevExpress.SolriNex.Formatting.Core.SpacesKind right = objTemp.beforeQuestion;
            // The first key is compared with comp, and a non-zero result ends the method.
            int first = left.CompareTo((object)right, comp);
            if (first < 0) {
                return first;
            }
            else {
                if (first > 0) {
                    return first;
                }
                else {
                    left = @this.afterQuestion;
                    right = objTemp.afterQuestion;
                    // Reached after beforeQuestion tied under comp.
                    int second = left.CompareTo((object)right, comp);
                    if (second < 0) {
                        return second;
                    }
                    else {
                        if (second > 0) {
                            return second;
                        }
                        else {
                            left = @this.beforeColon;
                            right = objTemp.beforeColon;
                            // Both question keys tied, so beforeColon is compared next.
                            int third = left.CompareTo((object)right, comp);
                            if (third < 0) {
                                return third;
                            }
                            else {
                                if (third > 0) {
                                    return third;
                                }
                                else {
                                    left = @this.afterColon;
                                    right = objTemp.afterColon;
                                    // Final key, whose result, zero included, is returned.
                                    return left.CompareTo((object)right, comp);
                                }
                            }
                        }
                    }
                }
            }
        }
        else {
            // A null obj yields 1, so a non-null @this sorts after null.
            return 1;
        }
    }
    /// <summary>
    /// Orders TypeParameterListSpacesOption values on beforeSeparator, afterSeparator, beforeColon
    /// and afterColon, stopping at the first non-zero result. Example: different beforeSeparator
    /// values return that comparison's sign immediately, whatever the later fields hold. obj must
    /// be non-null.
    /// </summary>
    internal static int CompareTypeParameterListSpacesOptions(DevExpress.SolriNex.Formatting.Core.TypeParameterListSpacesOption @this, DevExpress.SolriNex.Formatting.Core.TypeParameterListSpacesOption obj, Microsoft.FSharp.Core.Unit unitVar) {
        System.Collections.IComparer comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        DevExpress.SolriNex.Formatting.Core.SpacesKind left = @this.beforeSeparator;
        DevExpress.SolriNex.Formatting.Core.SpacesKind right = obj.beforeSeparator;
        int first = left.CompareTo((object)right, comparer);
        if (first < 0) {
            return first;
        }
        else {
            if (first > 0) {
                return first;
            }
            else {
                // Reached only on a tie in beforeSeparator.
                comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                left = @this.afterSeparator;
                right = obj.afterSeparator;
                int second = left.CompareTo((object)right, comparer);
                if (second < 0) {
                    return second;
                }
                else {
                    if (second > 0) {
                        return second;
                    }
                    else {
                        // Both separator keys tied, so beforeColon is compared next.
                        comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                        left = @this.beforeColon;
                        right = obj.beforeColon;
                        int third = left.CompareTo((object)right, comparer);
                        if (third < 0) {
                            return third;
                        }
                        else {
                            if (third > 0) {
                                return third;
                            }
                            else {
                                comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                left = @this.afterColon;
                                right = obj.afterColon;
                                // Last key, whose result, zero included, is the answer.
                                return left.CompareTo((object)right, comparer);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Mirrors CompareTypeParameterListSpacesOptions with the caller's comp. n &gt; 0 is returned
    /// at once, and zero or a negative n lets the field comparison run from beforeSeparator.
    /// </summary>
    internal static int CompareTypeParameterListSpacesOptionsWithComparer(System.Collections.IComparer comp, DevExpress.SolriNex.Formatting.Core.TypeParameterListSpacesOption @this, DevExpress.SolriNex.Formatting.Core.TypeParameterListSpacesOption objTemp, int n, Microsoft.FSharp.Core.Unit unitVar) {
        // Only a strictly positive n bypasses the field comparison.
        if (n > 0) {
            return n;
        }
        else {
            DevExpress.SolriNex.Formatting.Core.SpacesKind left = @this.beforeSeparator;
            DevExpress.SolriNex.Formatting.Core.SpacesKind right = objTemp.beforeSeparator;
            // comp decides the ranking of every SpacesKind key in this method.
            int first = left.CompareTo((object)right, comp);
            if (first < 0) {
                return first;
            }
            else {
                if (first > 0) {
                    return first;
                }
                else {
                    left = @this.afterSeparator;
                    right = objTemp.afterSeparator;
                    // Reached after beforeSeparator tied under comp.
                    int second = left.CompareTo((object)right, comp);
                    if (second < 0) {
                        return second;
                    }
                    else {
                        if (second > 0) {
                            return second;
                        }
                        else {
                            left = @this.beforeColon;
                            right = objTemp.beforeColon;
                            // Both separator keys tied, so beforeColon is next.
                            int third = left.CompareTo((object)right, comp);
                            if (third < 0) {
                                return third;
                            }
                            else {
                                if (third > 0) {
                                    return third;
                                }
                                else {
                                    left = @this.afterColon;
                                    right = objTemp.afterColon;
                                    // Final key, whose result is returned.
                                    return left.CompareTo((object)right, comp);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Tests equality against an untyped obj on beforeParamAngle, withinAngles, beforeSeparator,
    /// afterSeparator, beforeColon and afterColon, in that order, each through comp. The method
    /// returns false at the first difference and true only when all six match.
    /// </summary>
    internal static bool TypeParameterListSpacesOptionsEquals(DevExpress.SolriNex.Formatting.Core.TypeParameterListSpacesOption @this, object obj, System.Collections.IEqualityComparer comp, Microsoft.FSharp.Core.Unit unitVar) {
        // The as cast turns both a null obj and an object of another type into null, and both
        // cases reach the final false.
        DevExpress.SolriNex.Formatting.Core.TypeParameterListSpacesOption that = obj as DevExpress.SolriNex.Formatting.Core.TypeParameterListSpacesOption;
        if (that != null) {
            DevExpress.SolriNex.Formatting.Core.SpacesKind left = @this.beforeParamAngle;
            DevExpress.SolriNex.Formatting.Core.SpacesKind right = that.beforeParamAngle;
            // The angle-bracket fields are checked first, and the separator and colon fields are
            // read only if both angle fields match.
            if (left.Equals((object)right, comp)) {
                left = @this.withinAngles;
                right = that.withinAngles;
                if (left.Equals((object)right, comp)) {
                    left = @this.beforeSeparator;
                    right = that.beforeSeparator;
                    // The two angle fields matched, so beforeSeparator is tested next.
                    if (left.Equals((object)right, comp)) {
                        left = @this.afterSeparator;
                        right = that.afterSeparator;
                        if (left.Equals((object)right, comp)) {
                            left = @this.beforeColon;
                            right = that.beforeColon;
                            if (left.Equals((object)right, comp)) {
                                left = @this.afterColon;
                                right = that.afterColon;
                                // Five fields have matched, so afterColon alone decides.
                                return left.Equals((object)right, comp);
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
            // Reached when obj was null or was not a TypeParameterListSpacesOption.
            return false;
        }
    }
    /// <summary>
    /// Orders TypeArgumentListSpacesOption values on beforeArgAngle, withinAngles, beforeSeparator
    /// and afterSeparator, with the default structural comparer. Example: equal beforeArgAngle
    /// values with differing withinAngles values return the withinAngles result, and the separator
    /// keys are skipped. obj is not null-checked.
    /// </summary>
    internal static int CompareTypeArgumentListSpacesOptions(DevExpress.SolriNex.Formatting.Core.TypeArgumentListSpacesOption @this, DevExpress.SolriNex.Formatting.Core.TypeArgumentListSpacesOption obj, Microsoft.FSharp.Core.Unit unitVar) {
        System.Collections.IComparer comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        DevExpress.SolriNex.Formatting.Core.SpacesKind left = @this.beforeArgAngle;
        DevExpress.SolriNex.Formatting.Core.SpacesKind right = obj.beforeArgAngle;
        int first = left.CompareTo((object)right, comparer);
        if (first < 0) {
            return first;
        }
        else {
            if (first > 0) {
                return first;
            }
            else {
                // Reached only when beforeArgAngle tied.
                comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                left = @this.withinAngles;
                right = obj.withinAngles;
                int second = left.CompareTo((object)right, comparer);
                if (second < 0) {
                    return second;
                }
                else {
                    if (second > 0) {
                        return second;
                    }
                    else {
                        // Both angle keys tied, so the separator keys decide.
                        comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                        left = @this.beforeSeparator;
                        right = obj.beforeSeparator;
                        int third = left.CompareTo((object)right, comparer);
                        if (third < 0) {
                            return third;
                        }
                        else {
                            if (third > 0) {
                                return third;
                            }
                            else {
                                comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                left = @this.afterSeparator;
                                right = obj.afterSeparator;
                                // Final key, and 0 means all four keys tied.
                                return left.CompareTo((object)right, comparer);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Uses the same key order as CompareTypeArgumentListSpacesOptions with the caller's comp. obj
    /// serves only for the null test, and the fields come from objTemp. When obj is null, the
    /// method returns 1 before objTemp is touched.
    /// </summary>
    internal static int CompareTypeArgumentListSpacesOptionsWithComparer(System.Collections.IComparer comp, DevExpress.SolriNex.Formatting.Core.TypeArgumentListSpacesOption @this, object obj, DevExpress.SolriNex.Formatting.Core.TypeArgumentListSpacesOption objTemp, Microsoft.FSharp.Core.Unit unitVar) {
        // A direct cast: an obj of another type throws InvalidCastException, while a null obj
        // skips to the else branch.
        if ((DevExpress.SolriNex.Formatting.Core.TypeArgumentListSpacesOption)obj != null) {
            DevExpress.SolriNex.Formatting.Core.SpacesKind left = @this.beforeArgAngle;
            DevExpress.SolriNex.Formatting.Core.SpacesKind right = objTemp.beforeArgAngle;
            // A non-zero result from beforeArgAngle under comp ends the method.
            int first = left.CompareTo((object)right, comp);
            if (first < 0) {
                return first;
            }
            else {
                if (first > 0) {
                    return first;
                }
                else {
                    left = @this.withinAngles;
                    right = objTemp.withinAngles;
                    // Reached after beforeArgAngle tied.
                    int second = left.CompareTo((object)right, comp);
                    if (second < 0) {
                        return second;
                    }
                    else {
                        if (second > 0) {
                            return second;
                        }
                        else {
                            left = @this.beforeSeparator;
                            right = objTemp.beforeSeparator;
                            // Both angle keys tied, so beforeSeparator is next.
                            int third = left.CompareTo((object)right, comp);
                            if (third < 0) {
                                return third;
                            }
                            else {
                                if (third > 0) {
                                    return third;
                                }
                                else {
                                    left = @this.afterSeparator;
                                    right = objTemp.afterSeparator;
                                    // Final key, whose result, zero included, is returned.
                                    return left.CompareTo((object)right, comp);
                                }
                            }
                        }
                    }
                }
            }
        }
        else {
            // A null obj makes a non-null @this sort after it.
            return 1;
        }
    }
    /// <summary>
    /// Orders BaseListSpacesOption values on beforeColon, afterColon, beforeBaseListSeparator and
    /// afterBaseListSeparator, returning the first non-zero result. Example: equal colon keys with
    /// differing beforeBaseListSeparator values return that comparison, and afterBaseListSeparator
    /// is not read. obj must be non-null.
    /// </summary>
    internal static int CompareBaseListSpacesOptions(DevExpress.SolriNex.Formatting.Core.BaseListSpacesOption @this, DevExpress.SolriNex.Formatting.Core.BaseListSpacesOption obj, Microsoft.FSharp.Core.Unit unitVar) {
        System.Collections.IComparer comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        DevExpress.SolriNex.Formatting.Core.SpacesKind left = @this.beforeColon;
        DevExpress.SolriNex.Formatting.Core.SpacesKind right = obj.beforeColon;
        int first = left.CompareTo((object)right, comparer);
        if (first < 0) {
            return first;
        }
        else {
            if (first > 0) {
                return first;
            }
            else {
                // Reached only on a tie in beforeColon.
                comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                left = @this.afterColon;
                right = obj.afterColon;
                int second = left.CompareTo((object)right, comparer);
                if (second < 0) {
                    return second;
                }
                else {
                    if (second > 0) {
                        return second;
                    }
                    else {
                        // Both colon keys tied, so the base-list separator keys decide.
                        comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                        left = @this.beforeBaseListSeparator;
                        right = obj.beforeBaseListSeparator;
                        int third = left.CompareTo((object)right, comparer);
                        if (third < 0) {
                            return third;
                        }
                        else {
                            if (third > 0) {
                                return third;
                            }
                            else {
                                comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                left = @this.afterBaseListSeparator;
                                right = obj.afterBaseListSeparator;
                                // Last key, whose result, zero included, is the overall answer.
                                return left.CompareTo((object)right, comparer);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Uses the same key order as CompareBaseListSpacesOptions with the caller's comp. obj is only
    /// null-tested, every field comes from objTemp, and a null obj yields 1.
    /// </summary>
    internal static int CompareBaseListSpacesOptionsWithComparer(System.Collections.IComparer comp, DevExpress.SolriNex.Formatting.Core.BaseListSpacesOption @this, object obj, DevExpress.SolriNex.Formatting.Core.BaseListSpacesOption objTemp, Microsoft.FSharp.Core.Unit unitVar) {
        // A direct cast: an obj of another type throws InvalidCastException instead of reaching
        // either branch.
        if ((DevExpress.SolriNex.Formatting.Core.BaseListSpacesOption)obj != null) {
            DevExpress.SolriNex.Formatting.Core.SpacesKind left = @this.beforeColon;
            DevExpress.SolriNex.Formatting.Core.SpacesKind right = objTemp.beforeColon;
            // The first key is compared under comp, and a non-zero result ends the method.
            int first = left.CompareTo((object)right, comp);
            if (first < 0) {
                return first;
            }
            else {
                if (first > 0) {
                    return first;
                }
                else {
                    left = @this.afterColon;
                    right = objTemp.afterColon;
                    // Reached after beforeColon tied.
                    int second = left.CompareTo((object)right, comp);
                    if (second < 0) {
                        return second;
                    }
                    else {
                        if (second > 0) {
                            return second;
                        }
                        else {
                            left = @this.beforeBaseListSeparator;
                            right = objTemp.beforeBaseListSeparator;
                            // Both colon keys tied, so beforeBaseListSeparator is next.
                            int third = left.CompareTo((object)right, comp);
                            if (third < 0) {
                                return third;
                            }
                            else {
                                if (third > 0) {
                                    return third;
                                }
                                else {
                                    left = @this.afterBaseListSeparator;
                                    right = objTemp.afterBaseListSeparator;
                                    // Final key, whose result is returned.
                                    return left.CompareTo((object)right, comp);
                                }
                            }
                        }
                    }
                }
            }
        }
        else {
            // A non-null @this sorts after a null obj.
            return 1;
        }
    }
    /// <summary>
    /// The last stage of the SpacesOptions comparison chain. It compares the option fields
    /// typeArgumentListSpacesOption, attributeListSpacesOption, coalesceExpressionSpacesOption,
    /// baseListSpacesOption and ctorInitSpacesOption, in that order, with the default structural
    /// comparer. Under F#'s structural ordering None sorts before Some, and two Some values are
    /// ordered by their record comparisons. No further group follows, so a tie on all five fields
    /// returns 0.
    /// </summary>
    internal static int CompareSpacesOptionsGroup1(DevExpress.SolriNex.Formatting.Core.SpacesOptions @this, DevExpress.SolriNex.Formatting.Core.SpacesOptions obj, Microsoft.FSharp.Core.Unit unitVar) {
        // The generic intrinsic handles the option wrapper itself, including None, so no null test
        // is needed before comparing.
        int first = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TypeArgumentListSpacesOption>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.typeArgumentListSpacesOption, obj.typeArgumentListSpacesOption);
        if (first < 0) {
            return first;
        }
        else {
            if (first > 0) {
                return first;
            }
            else {
                // Reached only when typeArgumentListSpacesOption tied.
                int second = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.AttributeListSpacesOption>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.attributeListSpacesOption, obj.attributeListSpacesOption);
                if (second < 0) {
                    return second;
                }
                else {
                    if (second > 0) {
                        return second;
                    }
                    else {
                        // Both earlier options tied, so coalesceExpressionSpacesOption is compared
                        // next.
                        int third = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.CoalesceExpressionSpacesOption>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.coalesceExpressionSpacesOption, obj.coalesceExpressionSpacesOption);
                        if (third < 0) {
                            return third;
                        }
                        else {
                            if (third > 0) {
                                return third;
                            }
                            else {
                                // Three options tied, so baseListSpacesOption is next.
                                int fourth = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.BaseListSpacesOption>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.baseListSpacesOption, obj.baseListSpacesOption);
                                if (fourth < 0) {
                                    return fourth;
                                }
                                else {
                                    if (fourth > 0) {
                                        return fourth;
                                    }
                                    else {
                                        // ctorInitSpacesOption is the final SpacesOptions key, and
                                        // its result, zero included, ends the whole chain.
                                        return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.CtorInitSpacesOption>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.ctorInitSpacesOption, obj.ctorInitSpacesOption);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// The stage before group 1. A positive n is returned at once. Otherwise the method compares
    /// unaryExpressionSpacesOption, expressionSpacesOption, ternaryExpressionSpacesOption and
    /// typeParameterListSpacesOption with the default structural comparer, and passes a full tie on
    /// to group 1.
    /// </summary>
    internal static int CompareSpacesOptionsGroup2(DevExpress.SolriNex.Formatting.Core.SpacesOptions @this, DevExpress.SolriNex.Formatting.Core.SpacesOptions obj, int n, Microsoft.FSharp.Core.Unit unitVar) {
        // Only a strictly positive n short-circuits. Zero and negative values both go on to the
        // option fields.
        if (n > 0) {
            return n;
        }
        else {
            // Each option comparison uses F#'s default structural comparer regardless of how this
            // stage was reached.
            int first = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.UnaryExpressionSpacesOption>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.unaryExpressionSpacesOption, obj.unaryExpressionSpacesOption);
            if (first < 0) {
                return first;
            }
            else {
                if (first > 0) {
                    return first;
                }
                else {
                    // Reached only when unaryExpressionSpacesOption tied.
                    int second = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.ExpressionSpacesOption>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.expressionSpacesOption, obj.expressionSpacesOption);
                    if (second < 0) {
                        return second;
                    }
                    else {
                        if (second > 0) {
                            return second;
                        }
                        else {
                            // Two options tied, so ternaryExpressionSpacesOption is next.
                            int third = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TernaryExpressionSpacesOption>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.ternaryExpressionSpacesOption, obj.ternaryExpressionSpacesOption);
                            if (third < 0) {
                                return third;
                            }
                            else {
                                if (third > 0) {
                                    return third;
                                }
                                else {
                                    // Three options tied, so typeParameterListSpacesOption is
                                    // compared last in this stage.
                                    int fourth = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TypeParameterListSpacesOption>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.typeParameterListSpacesOption, obj.typeParameterListSpacesOption);
                                    if (fourth < 0) {
                                        return fourth;
                                    }
                                    else {
                                        if (fourth > 0) {
                                            return fourth;
                                        }
                                        else {
                                            // A tie on all four options hands the decision to
                                            // group 1, which starts at
                                            // typeArgumentListSpacesOption.
                                            return SpacesOptionsComparers.CompareSpacesOptionsGroup1(@this, obj, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// The stage before group 2. It compares parameterListSpacesOption, initializerSpacesOption,
    /// lambdaExpressionSpacesOption, arrowExpressionSpacesOption and statementSpacesOption in that
    /// order, returns the first non-zero result, and passes a full tie on to group 2.
    /// </summary>
    internal static int CompareSpacesOptionsGroup3(DevExpress.SolriNex.Formatting.Core.SpacesOptions @this, DevExpress.SolriNex.Formatting.Core.SpacesOptions obj, Microsoft.FSharp.Core.Unit unitVar) {
        int first = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.ParameterListSpacesOption>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.parameterListSpacesOption, obj.parameterListSpacesOption);
        if (first < 0) {
            return first;
        }
        else {
            if (first > 0) {
                return first;
            }
            else {
                // Reached only when parameterListSpacesOption tied.
                int second = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.InitializerSpacesOption>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.initializerSpacesOption, obj.initializerSpacesOption);
                if (second < 0) {
                    return second;
                }
                else {
                    if (second > 0) {
                        return second;
                    }
                    else {
                        // Two options tied, so lambdaExpressionSpacesOption is next.
                        int third = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.LambdaExpressionSpacesOption>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.lambdaExpressionSpacesOption, obj.lambdaExpressionSpacesOption);
                        if (third < 0) {
                            return third;
                        }
                        else {
                            if (third > 0) {
                                return third;
                            }
                            else {
                                // Three options tied, so arrowExpressionSpacesOption is next.
                                int fourth = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.ArrowExpressionSpacesOption>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.arrowExpressionSpacesOption, obj.arrowExpressionSpacesOption);
                                if (fourth < 0) {
                                    return fourth;
                                }
                                else {
                                    if (fourth > 0) {
                                        return fourth;
                                    }
                                    else {
                                        // Four options tied, so statementSpacesOption is the last
                                        // key in this stage.
                                        int fifth = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.StatementSpacesOption>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.statementSpacesOption, obj.statementSpacesOption);
                                        if (fifth < 0) {
                                            return fifth;
                                        }
                                        else {
                                            if (fifth > 0) {
                                                return fifth;
                                            }
                                            else {
                                                // fifth is always 0 at this point, because any
                                                // non-zero value returned above. Group 2's n > 0
                                                // test therefore does not fire, and group 2 goes on
                                                // to compare its own fields.
                                                return SpacesOptionsComparers.CompareSpacesOptionsGroup2(@this, obj, fifth, null);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// The head of the comparison chain. A positive n returns at once. Otherwise the keys run in
    /// this order: bitwise, assignment, logical and argumentList expression options here, then
    /// parameterList, initializer, lambda, arrow and statement in group 3, then unary, expression,
    /// ternary and typeParameter in group 2, then typeArgument, attribute, coalesce, baseList and
    /// ctorInit in group 1.
    /// </summary>
    internal static int CompareSpacesOptionsGroup4(DevExpress.SolriNex.Formatting.Core.SpacesOptions @this, DevExpress.SolriNex.Formatting.Core.SpacesOptions obj, int n, Microsoft.FSharp.Core.Unit unitVar) {
        // Only n > 0 bypasses the chain, and zero or a negative n starts at
        // bitwiseExpressionSpacesOption.
        if (n > 0) {
            return n;
        }
        else {
            int first = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.BitwiseExpressionSpacesOption>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.bitwiseExpressionSpacesOption, obj.bitwiseExpressionSpacesOption);
            if (first < 0) {
                return first;
            }
            else {
                if (first > 0) {
                    return first;
                }
                else {
                    // Reached only when bitwiseExpressionSpacesOption tied.
                    int second = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.AssignmentExpressionSpacesOption>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.assignmentExpressionSpacesOption, obj.assignmentExpressionSpacesOption);
                    if (second < 0) {
                        return second;
                    }
                    else {
                        if (second > 0) {
                            return second;
                        }
                        else {
                            // Two options tied, so logicalExpressionSpacesOption is next.
                            int third = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.LogicalExpressionSpacesOption>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.logicalExpressionSpacesOption, obj.logicalExpressionSpacesOption);
                            if (third < 0) {
                                return third;
                            }
                            else {
                                if (third > 0) {
                                    return third;
                                }
                                else {
                                    // Three options tied, so argumentListSpacesOption is the last
                                    // key here. Its Some values are ordered by the
                                    // ArgumentListSpacesOption comparison.
                                    int fourth = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.ArgumentListSpacesOption>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.argumentListSpacesOption, obj.argumentListSpacesOption);
                                    if (fourth < 0) {
                                        return fourth;
                                    }
                                    else {
                                        if (fourth > 0) {
                                            return fourth;
                                        }
                                        else {
                                            // A tie on all four options continues in group 3 at
                                            // parameterListSpacesOption.
                                            return SpacesOptionsComparers.CompareSpacesOptionsGroup3(@this, obj, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Mirrors CompareSpacesOptionsGroup1 with the caller's comp forwarded into every option
    /// comparison. The keys are typeArgument, attribute, coalesce, baseList and ctorInit, and a tie
    /// on all of them returns 0 as the end of the chain.
    /// </summary>
    internal static int CompareSpacesOptionsGroup1WithComparer(System.Collections.IComparer comp, DevExpress.SolriNex.Formatting.Core.SpacesOptions @this, DevExpress.SolriNex.Formatting.Core.SpacesOptions objTemp, Microsoft.FSharp.Core.Unit unitVar) {
        // comp reaches the nested record comparisons through the intrinsic, so a custom comparer
        // affects the inner SpacesKind fields too.
        int first = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TypeArgumentListSpacesOption>>(comp, @this.typeArgumentListSpacesOption, objTemp.typeArgumentListSpacesOption);
        if (first < 0) {
            return first;
        }
        else {
            if (first > 0) {
                return first;
            }
            else {
                // Reached after typeArgumentListSpacesOption tied under comp.
                int second = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.AttributeListSpacesOption>>(comp, @this.attributeListSpacesOption, objTemp.attributeListSpacesOption);
                if (second < 0) {
                    return second;
                }
                else {
                    if (second > 0) {
                        return second;
                    }
                    else {
                        int third = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.CoalesceExpressionSpacesOption>>(comp, @this.coalesceExpressionSpacesOption, objTemp.coalesceExpressionSpacesOption);
                        if (third < 0) {
                            return third;
                        }
                        else {
                            if (third > 0) {
                                return third;
                            }
                            else {
                                // Three options tied, so baseListSpacesOption is next.
                                int fourth = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.BaseListSpacesOption>>(comp, @this.baseListSpacesOption, objTemp.baseListSpacesOption);
                                if (fourth < 0) {
                                    return fourth;
                                }
                                else {
                                    if (fourth > 0) {
                                        return fourth;
                                    }
                                    else {
                                        // Final key of the chain, whose result, zero included, is
                                        // returned.
                                        return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.CtorInitSpacesOption>>(comp, @this.ctorInitSpacesOption, objTemp.ctorInitSpacesOption);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Mirrors CompareSpacesOptionsGroup2 with the caller's comp. A positive n returns at once.
    /// Otherwise the keys unary, expression, ternary and typeParameter are compared, and a tie
    /// moves on to group 1 with the same comp.
    /// </summary>
    internal static int CompareSpacesOptionsGroup2WithComparer(System.Collections.IComparer comp, DevExpress.SolriNex.Formatting.Core.SpacesOptions @this, DevExpress.SolriNex.Formatting.Core.SpacesOptions objTemp, int n, Microsoft.FSharp.Core.Unit unitVar) {
        // Only a strictly positive earlier result short-circuits this stage.
        if (n > 0) {
            return n;
        }
        else {
            int first = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.UnaryExpressionSpacesOption>>(comp, @this.unaryExpressionSpacesOption, objTemp.unaryExpressionSpacesOption);
            if (first < 0) {
                return first;
            }
            else {
                if (first > 0) {
                    return first;
                }
                else {
                    // Reached after unaryExpressionSpacesOption tied.
                    int second = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.ExpressionSpacesOption>>(comp, @this.expressionSpacesOption, objTemp.expressionSpacesOption);
                    if (second < 0) {
                        return second;
                    }
                    else {
                        if (second > 0) {
                            return second;
                        }
                        else {
                            int third = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TernaryExpressionSpacesOption>>(comp, @this.ternaryExpressionSpacesOption, objTemp.ternaryExpressionSpacesOption);
                            if (third < 0) {
                                return third;
                            }
                            else {
                                if (third > 0) {
                                    return third;
                                }
                                else {
                                    // Three options tied, so typeParameterListSpacesOption is the
                                    // last key in this stage.
                                    int fourth = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TypeParameterListSpacesOption>>(comp, @this.typeParameterListSpacesOption, objTemp.typeParameterListSpacesOption);
                                    if (fourth < 0) {
                                        return fourth;
                                    }
                                    else {
                                        if (fourth > 0) {
                                            return fourth;
                                        }
                                        else {
                                            // comp is passed on so that group 1 ranks its fields
                                            // with the same comparer.
                                            return SpacesOptionsComparers.CompareSpacesOptionsGroup1WithComparer(comp, @this, objTemp, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Mirrors CompareSpacesOptionsGroup3 with the caller's comp. It compares parameterList,
    /// initializer, lambda, arrow and statement options in order, and passes a full tie to group 2.
    /// </summary>
    internal static int CompareSpacesOptionsGroup3WithComparer(System.Collections.IComparer comp, DevExpress.SolriNex.Formatting.Core.SpacesOptions @this, DevExpress.SolriNex.Formatting.Core.SpacesOptions objTemp, Microsoft.FSharp.Core.Unit unitVar) {
        int first = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.ParameterListSpacesOption>>(comp, @this.parameterListSpacesOption, objTemp.parameterListSpacesOption);
        if (first < 0) {
            return first;
        }
        else {
            if (first > 0) {
                return first;
            }
            else {
                // Reached after parameterListSpacesOption tied under comp.
                int second = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.InitializerSpacesOption>>(comp, @this.initializerSpacesOption, objTemp.initializerSpacesOption);
                if (second < 0) {
                    return second;
                }
                else {
                    if (second > 0) {
                        return second;
                    }
                    else {
                        int third = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.LambdaExpressionSpacesOption>>(comp, @this.lambdaExpressionSpacesOption, objTemp.lambdaExpressionSpacesOption);
                        if (third < 0) {
                            return third;
                        }
                        else {
                            if (third > 0) {
                                return third;
                            }
                            else {
                                // Three options tied, so arrowExpressionSpacesOption is next.
                                int fourth = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.ArrowExpressionSpacesOption>>(comp, @this.arrowExpressionSpacesOption, objTemp.arrowExpressionSpacesOption);
                                if (fourth < 0) {
                                    return fourth;
                                }
                                else {
                                    if (fourth > 0) {
                                        return fourth;
                                    }
                                    else {
                                        // statementSpacesOption is the last key in this stage.
                                        int fifth = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.StatementSpacesOption>>(comp, @this.statementSpacesOption, objTemp.statementSpacesOption);
                                        if (fifth < 0) {
                                            return fifth;
                                        }
                                        else {
                                            if (fifth > 0) {
                                                return fifth;
                                            }
                                            else {
                                                // fifth is 0 here, so group 2 runs its own
                                                // comparisons instead of returning n, and it
                                                // receives the same comp.
                                                return SpacesOptionsComparers.CompareSpacesOptionsGroup2WithComparer(comp, @this, objTemp, fifth, null);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// The head of the comparer-driven chain. A positive n returns at once. Otherwise the 18 option
    /// keys are compared in the same order as CompareSpacesOptionsGroup4, each under comp.
    /// </summary>
    internal static int CompareSpacesOptionsGroup4WithComparer(System.Collections.IComparer comp, DevExpress.SolriNex.Formatting.Core.SpacesOptions @this, DevExpress.SolriNex.Formatting.Core.SpacesOptions objTemp, int n, Microsoft.FSharp.Core.Unit unitVar) {
        // Zero or a negative n starts the comparison at bitwiseExpressionSpacesOption.
        if (n > 0) {
            return n;
        }
        else {
            int first = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.BitwiseExpressionSpacesOption>>(comp, @this.bitwiseExpressionSpacesOption, objTemp.bitwiseExpressionSpacesOption);
            if (first < 0) {
                return first;
            }
            else {
                if (first > 0) {
                    return first;
                }
                else {
                    // Reached after bitwiseExpressionSpacesOption tied.
                    int second = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.AssignmentExpressionSpacesOption>>(comp, @this.assignmentExpressionSpacesOption, objTemp.assignmentExpressionSpacesOption);
                    if (second < 0) {
                        return second;
                    }
                    else {
                        if (second > 0) {
                            return second;
                        }
                        else {
                            int third = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.LogicalExpressionSpacesOption>>(comp, @this.logicalExpressionSpacesOption, objTemp.logicalExpressionSpacesOption);
                            if (third < 0) {
                                return third;
                            }
                            else {
                                if (third > 0) {
                                    return third;
                                }
                                else {
                                    // Three options tied, so argumentListSpacesOption is the last
                                    // key here.
                                    int fourth = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.ArgumentListSpacesOption>>(comp, @this.argumentListSpacesOption, objTemp.argumentListSpacesOption);
                                    if (fourth < 0) {
                                        return fourth;
                                    }
                                    else {
                                        if (fourth > 0) {
                                            return fourth;
                                        }
                                        else {
                                            // A full tie continues in group 3 with the same comp.
                                            return SpacesOptionsComparers.CompareSpacesOptionsGroup3WithComparer(comp, @this, objTemp, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Hashes 20 option fields, from ctorInitSpacesOption first to binaryExpressionSpacesOption
    /// last, each through comp. The step is the same as in ArgumentListSpacesOptionsHashCode: the
    /// field hash, plus a fixed offset, plus the previous hash shifted left by 6 and shifted right
    /// by 2. Because each step feeds the next, reordering these lines changes every resulting hash.
    /// </summary>
    internal static int SpacesOptionsHashCode(System.Collections.IEqualityComparer comp, DevExpress.SolriNex.Formatting.Core.SpacesOptions @this, Microsoft.FSharp.Core.Unit unitVar) {
        // A seed of 0 leaves the first step equal to the ctorInit option's hash plus the offset.
        int hash = 0;
        // The generic intrinsic hashes the option itself, so None and Some values both contribute
        // a step, and Some values are hashed through their record hash with comp.
        hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.CtorInitSpacesOption>>(comp, @this.ctorInitSpacesOption)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.BaseListSpacesOption>>(comp, @this.baseListSpacesOption)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.CoalesceExpressionSpacesOption>>(comp, @this.coalesceExpressionSpacesOption)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.AttributeListSpacesOption>>(comp, @this.attributeListSpacesOption)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TypeArgumentListSpacesOption>>(comp, @this.typeArgumentListSpacesOption)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TypeParameterListSpacesOption>>(comp, @this.typeParameterListSpacesOption)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TernaryExpressionSpacesOption>>(comp, @this.ternaryExpressionSpacesOption)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.ExpressionSpacesOption>>(comp, @this.expressionSpacesOption)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.UnaryExpressionSpacesOption>>(comp, @this.unaryExpressionSpacesOption)) + ((hash << 6) + (hash >> 2)));
        // The hash input continues in the same field order, with statementSpacesOption mixed in as
        // the tenth value.
        hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.StatementSpacesOption>>(comp, @this.statementSpacesOption)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.ArrowExpressionSpacesOption>>(comp, @this.arrowExpressionSpacesOption)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.LambdaExpressionSpacesOption>>(comp, @this.lambdaExpressionSpacesOption)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.InitializerSpacesOption>>(comp, @this.initializerSpacesOption)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.ParameterListSpacesOption>>(comp, @this.parameterListSpacesOption)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.ArgumentListSpacesOption>>(comp, @this.argumentListSpacesOption)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.LogicalExpressionSpacesOption>>(comp, @this.logicalExpressionSpacesOption)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.AssignmentExpressionSpacesOption>>(comp, @this.assignmentExpressionSpacesOption)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.BitwiseExpressionSpacesOption>>(comp, @this.bitwiseExpressionSpacesOption)) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.RelationalExpressionSpacesOption>>(comp, @this.relationalExpressionSpacesOption)) + ((hash << 6) + (hash >> 2)));
        // binaryExpressionSpacesOption is mixed in last. Overflow in the shifts and sums wraps in
        // C#'s default unchecked context.
        hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.BinaryExpressionSpacesOption>>(comp, @this.binaryExpressionSpacesOption)) + ((hash << 6) + (hash >> 2)));
        return hash;
    }
    /// <summary>
    /// The second half of the comparer-based equality. It tests the expression, ternary,
    /// typeParameterList, typeArgumentList, attributeList, coalesce, baseList and ctorInit options
    /// in order through comp, and returns false at the first mismatch.
    /// </summary>
    internal static bool SpacesOptionsGroup2Equals(DevExpress.SolriNex.Formatting.Core.SpacesOptions @this, DevExpress.SolriNex.Formatting.Core.SpacesOptions that, System.Collections.IEqualityComparer comp, Microsoft.FSharp.Core.Unit unitVar) {
        // GenericEqualityWithComparerIntrinsic compares the options through comp, so None equals
        // None and two Some values match only when their records match under comp.
        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.ExpressionSpacesOption>>(comp, @this.expressionSpacesOption, that.expressionSpacesOption)) {
            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TernaryExpressionSpacesOption>>(comp, @this.ternaryExpressionSpacesOption, that.ternaryExpressionSpacesOption)) {
                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TypeParameterListSpacesOption>>(comp, @this.typeParameterListSpacesOption, that.typeParameterListSpacesOption)) {
                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TypeArgumentListSpacesOption>>(comp, @this.typeArgumentListSpacesOption, that.typeArgumentListSpacesOption)) {
                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.AttributeListSpacesOption>>(comp, @this.attributeListSpacesOption, that.attributeListSpacesOption)) {
                            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.CoalesceExpressionSpacesOption>>(comp, @this.coalesceExpressionSpacesOption, that.coalesceExpressionSpacesOption)) {
                                // Seven options have matched, so baseListSpacesOption is the last
                                // one before ctorInit.
                                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.BaseListSpacesOption>>(comp, @this.baseListSpacesOption, that.baseListSpacesOption)) {
                                    // All earlier options matched, so ctorInitSpacesOption decides
                                    // the result.
                                    return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.CtorInitSpacesOption>>(comp, @this.ctorInitSpacesOption, that.ctorInitSpacesOption);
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
            // The expression options differ, so nothing else in this group is read.
            return false;
        }
    }
    /// <summary>
    /// The first half of the comparer-based equality. It tests the logical, argumentList,
    /// parameterList, initializer, lambda, arrow, statement and unary options in order through
    /// comp, then defers to SpacesOptionsGroup2Equals once all eight match.
    /// </summary>
    internal static bool SpacesOptionsGroup3Equals(DevExpress.SolriNex.Formatting.Core.SpacesOptions @this, DevExpress.SolriNex.Formatting.Core.SpacesOptions that, System.Collections.IEqualityComparer comp, Microsoft.FSharp.Core.Unit unitVar) {
        // The first mismatch returns false, so later groups never run.
        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.LogicalExpressionSpacesOption>>(comp, @this.logicalExpressionSpacesOption, that.logicalExpressionSpacesOption)) {
            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.ArgumentListSpacesOption>>(comp, @this.argumentListSpacesOption, that.argumentListSpacesOption)) {
                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.ParameterListSpacesOption>>(comp, @this.parameterListSpacesOption, that.parameterListSpacesOption)) {
                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.InitializerSpacesOption>>(comp, @this.initializerSpacesOption, that.initializerSpacesOption)) {
                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.LambdaExpressionSpacesOption>>(comp, @this.lambdaExpressionSpacesOption, that.lambdaExpressionSpacesOption)) {
                            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.ArrowExpressionSpacesOption>>(comp, @this.arrowExpressionSpacesOption, that.arrowExpressionSpacesOption)) {
                                // Six options have matched, and statementSpacesOption is the
                                // seventh.
                                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.StatementSpacesOption>>(comp, @this.statementSpacesOption, that.statementSpacesOption)) {
                                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.UnaryExpressionSpacesOption>>(comp, @this.unaryExpressionSpacesOption, that.unaryExpressionSpacesOption)) {
                                        // All eight options matched, so the result depends on
                                        // group 2, which gets the same comp.
                                        return SpacesOptionsComparers.SpacesOptionsGroup2Equals(@this, that, comp, null);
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
                return false;
            }
        }
        else {
            // The logical expression options differ, so false is returned without any further
            // field reads.
            return false;
        }
    }
    /// <summary>
    /// The second half of the equality that takes no comparer. It tests the statement, unary,
    /// expression, ternary, typeParameter, typeArgument, attribute, coalesce, baseList and ctorInit
    /// options in order, and returns false at the first mismatch.
    /// </summary>
    internal static bool SpacesOptionsGroup1Equals(DevExpress.SolriNex.Formatting.Core.SpacesOptions @this, DevExpress.SolriNex.Formatting.Core.SpacesOptions obj, Microsoft.FSharp.Core.Unit unitVar) {
        // GenericEqualityERIntrinsic is the comparer-free F# generic equality, so the options are
        // compared by their own structural equality without an IEqualityComparer argument.
        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.StatementSpacesOption>>(@this.statementSpacesOption, obj.statementSpacesOption)) {
            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.UnaryExpressionSpacesOption>>(@this.unaryExpressionSpacesOption, obj.unaryExpressionSpacesOption)) {
                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.ExpressionSpacesOption>>(@this.expressionSpacesOption, obj.expressionSpacesOption)) {
                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TernaryExpressionSpacesOption>>(@this.ternaryExpressionSpacesOption, obj.ternaryExpressionSpacesOption)) {
                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TypeParameterListSpacesOption>>(@this.typeParameterListSpacesOption, obj.typeParameterListSpacesOption)) {
                            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TypeArgumentListSpacesOption>>(@this.typeArgumentListSpacesOption, obj.typeArgumentListSpacesOption)) {
                                // Six options have matched, and attributeListSpacesOption is the
                                // seventh.
                                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.AttributeListSpacesOption>>(@this.attributeListSpacesOption, obj.attributeListSpacesOption)) {
                                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.CoalesceExpressionSpacesOption>>(@this.coalesceExpressionSpacesOption, obj.coalesceExpressionSpacesOption)) {
                                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.BaseListSpacesOption>>(@this.baseListSpacesOption, obj.baseListSpacesOption)) {
                                            // All nine earlier options matched, so
                                            // ctorInitSpacesOption decides.
                                            return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.CtorInitSpacesOption>>(@this.ctorInitSpacesOption, obj.ctorInitSpacesOption);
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
                    return false;
                }
            }
            else {
                return false;
            }
        }
        else {
            // The statement options differ, so false is returned at once.
            return false;
        }
    }
    /// <summary>
    /// The first half of the comparer-free equality. It tests the relational, bitwise, assignment,
    /// logical, argumentList, parameterList, initializer, lambda and arrow options in order, then
    /// hands a full match to SpacesOptionsGroup1Equals.
    /// </summary>
    internal static bool SpacesOptionsGroup4Equals(DevExpress.SolriNex.Formatting.Core.SpacesOptions @this, DevExpress.SolriNex.Formatting.Core.SpacesOptions obj, Microsoft.FSharp.Core.Unit unitVar) {
        // relationalExpressionSpacesOption is checked first, and a mismatch there ends the test
        // before any other field is read.
        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.RelationalExpressionSpacesOption>>(@this.relationalExpressionSpacesOption, obj.relationalExpressionSpacesOption)) {
            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.BitwiseExpressionSpacesOption>>(@this.bitwiseExpressionSpacesOption, obj.bitwiseExpressionSpacesOption)) {
                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.AssignmentExpressionSpacesOption>>(@this.assignmentExpressionSpacesOption, obj.assignmentExpressionSpacesOption)) {
                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.LogicalExpressionSpacesOption>>(@this.logicalExpressionSpacesOption, obj.logicalExpressionSpacesOption)) {
                        // Four options have matched, and argumentListSpacesOption is the fifth.
                        // Its Some values compare through the ArgumentListSpacesOption equality.
                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.ArgumentListSpacesOption>>(@this.argumentListSpacesOption, obj.argumentListSpacesOption)) {
                            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.ParameterListSpacesOption>>(@this.parameterListSpacesOption, obj.parameterListSpacesOption)) {
                                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.InitializerSpacesOption>>(@this.initializerSpacesOption, obj.initializerSpacesOption)) {
                                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.LambdaExpressionSpacesOption>>(@this.lambdaExpressionSpacesOption, obj.lambdaExpressionSpacesOption)) {
                                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.ArrowExpressionSpacesOption>>(@this.arrowExpressionSpacesOption, obj.arrowExpressionSpacesOption)) {
                                            // All nine options matched, so the result depends on
                                            // group 1.
                                            return SpacesOptionsComparers.SpacesOptionsGroup1Equals(@this, obj, null);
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
                    return false;
                }
            }
            else {
                return false;
            }
        }
        else {
            // The relational options differ, so false is returned.
            return false;
        }
    }
    /// <summary>
    /// Runs once, before the first access to any static member of this class. The repository
    /// dictionary and the version store are therefore set as a side effect of the first comparer
    /// call. An exception here would surface as TypeInitializationException on that call and on
    /// every later one.
    /// </summary>
    static SpacesOptionsComparers() {
        // Builds an F# list of (key, preview) string pairs through nested Cons calls ending in
        // Empty, then turns it into the dictionary stored in nameToPreviewRepository. The keys are
        // braced identifier strings matched as exact text, and each value is a C# source snippet,
        // several of them multi-line with \r\n breaks. The dictionary produced by F#'s dict
        // builder is read-only, so adding or replacing entries later throws.
        DevExpress.SolriNex.Formatting.Core.SpacesOptionsRepository.nameToPreviewRepository = Microsoft.FSharp.Core.ExtraTopLevelOperators.CreateDictionary<string, string>(Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Cons(new System.Tuple<string, string>("{43888577-23ae-4e8c-9103-b0e8b006dffd}", "var value = condition ? FromSomeMethod() : FromAnotherMethod();"), Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Cons(new System.Tuple<string, string>("{a4f7d021-5762-49a9-956e-040794d03b98}", "var value = 1 + 2 + 3 + 4 + 5;"), Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Cons(new System.Tuple<string, string>("{a957508f-bb2d-484c-b792-7eba9a44f0d4}", "var value = a > b || c < d || e >= f || g <= h || i == j || k != l;"), Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Cons(new System.Tuple<string, string>("{12b5408f-751d-4709-908f-d269e40b26ab}", "var value = a | b & c ^ d;"), Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Cons(new System.Tuple<string, string>("{6bd37f4f-1c00-4c06-a83a-2746936e6c8b}", "var value = a = b;"), Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Cons(new System.Tuple<string, string>("{1be4039d-43ba-4867-b1c6-1453ef76638b}", "var value = a && b || c;"), Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Cons(new System.Tuple<string, string>("{07d202aa-0580-489b-9883-c3a9d2f750f6}", "var type = typeof(string);\r\nvar name = nameof(Member);\r\nvar size = sizeof(int);\r\nvar t = default(T);"), Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Cons(new System.Tuple<string, string>("{20314921-1cb7-4b58-a259-e7200cfd1014}", "var value = TestMethod(a, b : GetB());"), Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Cons(new System.Tuple<string, string>("{b031d570-6511-4aa1-8dbb-075d09d9ed72}", "void Method(string first, string second) { }\r\nvoid ParameterlessMethod();"), Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Cons(new System.Tuple<string, string>("{ca5e97ed-0399-47cd-8bc2-8c2677f273ed}", "var letters = new string[] { \"A\", \"B\", \"C\", \"D\", \"E\", \"F\" };\r\nvar digits = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };\r\nvar country = new Country() { Name = \"Iceland\", Area = 102775, Population = 332529 };"), Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Cons(new System.Tuple<string, string>("{bd007738-8ed3-480b-8618-0c8841c68fb1}", "var value = () => { MethodCall(); };"), Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Cons(new System.Tuple<string, string>("{e677064b-b741-49b6-b6ad-b2634258bbed}", "public string GetGreeting() => \"Hello, World!\";"), Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Cons(new System.Tuple<string, string>("{8e1642cf-2fd0-4bd8-b0f9-a289bf7f889a}", "var value = ++ a + b--;"), Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Cons(new System.Tuple<string, string>("{b6cc94db-d940-47bc-9e4c-46e7d397e829}", "void Method(int count, Kind kind)\r\n{\r\n  for(int i = 0; i < count; i++)\r\n  {\r\n    switch(kind)\r\n    {\r\n      case Kind.Some:\r\n        Console.Write(0);\r\n      case Kind.Other:\r\n        Console.Write(1);\r\n  }\r\n}\r\n}\r\n"), Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Cons(new System.Tuple<string, string>("{1ee97312-d3a8-49b0-b557-e396e73a7898}", "class TestClass<T1, T2> where T1 : class where T2 : new() { }"), Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Cons(new System.Tuple<string, string>("{3d7f395a-bb87-43c2-b483-45b0e5662607}", "Dictionary<string, Action> dictionary = new Dictionary<string, Action>();"), Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Cons(new System.Tuple<string, string>("{a8d62687-d898-460d-9322-1088c09f5d9b}", "[assembly: AssemblyTitle(\"DevExpress.SolriNex.Engine\")]"), Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Cons(new System.Tuple<string, string>("{35f5e5b0-a043-4989-8680-da5aa592ece0}", "var value = a ?? b;"), Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Cons(new System.Tuple<string, string>("{c63dcf47-261a-4a10-9a4d-5ca4957f5061}", "public class TestClass : BaseClass, IService1, IService2\r\n{\r\n}\r\n"), Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Cons(new System.Tuple<string, string>("{6c1b5b15-b7c8-4b91-ad28-a52e7389dc9b}", "public class TestClass : BaseClass\r\n{\r\n  public TestClass(int value) : base(value)\r\n  {\r\n  }\r\n}\r\n"), Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, string>>.Empty)))))))))))))))))))));
        // Volatile.Write stores 41 with release semantics, after the dictionary assignment above.
        // A thread that reads InitializationVersion with a volatile read and sees 41 therefore
        // also sees the filled dictionary. Moving this store above the assignment would break that
        // guarantee.
        System.Threading.Volatile.Write(ref DevExpress.SolriNex.Formatting.Core.SpacesOptionsRepository.InitializationVersion, 41);
    }
  }
}
