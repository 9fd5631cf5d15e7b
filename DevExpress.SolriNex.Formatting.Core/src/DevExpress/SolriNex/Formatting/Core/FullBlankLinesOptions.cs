/*
 * Holds two integer counts, Around and Within, as an immutable record. Ordering compares Around
 * first and uses Within only on a tie, while equality needs both counts to match. The hash mixes
 * in Within before Around. WithAround and WithWithin each copy the record with one count replaced,
 * and Default is (0, 0).
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace DevExpress.SolriNex.Formatting.Core
{
    [
    CompilationMapping(SourceConstructFlags.RecordType),
    Serializable]
    public sealed class FullBlankLinesOptions : IEquatable<FullBlankLinesOptions>, IStructuralEquatable, IComparable<FullBlankLinesOptions>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int aroundCount;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int withinCount;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int Around
        {
            get
            {
                return aroundCount;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int Within
        {
            get
            {
                return withinCount;
            }
        }
        /// <summary>
        /// Stores both counts without checks; the order is around then within, so swapping the
        /// arguments quietly gives a different record.
        /// </summary>
        public FullBlankLinesOptions(int around, int within)
        {
            aroundCount = around;
            withinCount = within;
        }
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FullBlankLinesOptions, string>>(new PrintfFormat<FSharpFunc<FullBlankLinesOptions, string>, Unit, string, string, FullBlankLinesOptions>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Orders the two counts lexicographically: Around decides unless it ties, and then Within
        /// decides. For example, (1, 5) against (2, 0) returns -1 at the Around step and never
        /// reads Within, while (2, 1) against (2, 3) ties on Around and returns -1 from Within.
        /// Each step gives -1, 0 or 1 without subtracting, so no overflow can occur. A non-null
        /// instance sorts after null.
        /// </summary>
        public int CompareTo(FullBlankLinesOptions obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int a;
                    IComparer b = LanguagePrimitives.GenericComparer;
                    int c = aroundCount;
                    int d = obj.aroundCount;
                    int e;
                    if (c < d)
                    {
                        e = -1;
                    }
                    else
                    {
                        e = c > d ? 1 : 0;
                    }
                    a = e;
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
                    b = LanguagePrimitives.GenericComparer;
                    c = withinCount;
                    d = obj.withinCount;
                    if (c < d)
                    {
                        return -1;
                    }
                    return c > d ? 1 : 0;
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
        public int CompareTo(object obj)
        {
            return CompareTo((FullBlankLinesOptions)obj);
        }
        /// <summary>
        /// Uses the same lexicographic order as the typed overload. comp is never used, and a
        /// non-null argument of another type makes the cast throw InvalidCastException.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            FullBlankLinesOptions a = (FullBlankLinesOptions)obj;
            if (this != null)
            {
                if ((FullBlankLinesOptions)obj != null)
                {
                    int b;
                    int c = aroundCount;
                    int d = a.aroundCount;
                    int e;
                    if (c < d)
                    {
                        e = -1;
                    }
                    else
                    {
                        e = c > d ? 1 : 0;
                    }
                    b = e;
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
                    c = withinCount;
                    d = a.withinCount;
                    if (c < d)
                    {
                        return -1;
                    }
                    return c > d ? 1 : 0;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if ((FullBlankLinesOptions)obj != null)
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
        /// Folds Within and then Around into a running value; each step adds the constant, the next
        /// count, and the previous value shifted left by 6 and right by 2. For Within 3 the first
        /// step gives -1640531524, and the second step shifts that value and mixes it with Around.
        /// comp is not used, and overflow wraps.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int a = 0;
                a = -1640531527 + (withinCount + ((a << 6) + (a >> 2)));
                a = -1640531527 + (aroundCount + ((a << 6) + (a >> 2)));
                return a;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Passes F#'s generic equality comparer to the overload above, which ignores it.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Returns true only when obj is a FullBlankLinesOptions whose two counts both match under
        /// comp; Within is checked only if Around matches, and a null obj gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                FullBlankLinesOptions a = obj as FullBlankLinesOptions;
                if (a != null)
                {
                    if (HashCompare.GenericEqualityWithComparerIntrinsic<int>(comp, (aroundCount), a.aroundCount))
                    {
                        return HashCompare.GenericEqualityWithComparerIntrinsic<int>(comp, (withinCount), a.withinCount);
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
        /// Keeps this instance's Within and replaces Around with count; the receiver does not
        /// change.
        /// </summary>
        public FullBlankLinesOptions WithAround(int count)
        {
            return new FullBlankLinesOptions(count, withinCount);
        }
        /// <summary>
        /// Keeps this instance's Around and replaces Within with count; the receiver does not
        /// change.
        /// </summary>
        public FullBlankLinesOptions WithWithin(int count)
        {
            return new FullBlankLinesOptions(aroundCount, count);
        }
        /// <summary>
        /// Each access creates a new (0, 0) instance.
        /// </summary>
        public static FullBlankLinesOptions Default
        {
            get
            {
                return new FullBlankLinesOptions(0, 0);
            }
        }
        /// <summary>
        /// Checks Around first and Within only if Around matches, using F# generic equality; a null
        /// argument gives false.
        /// </summary>
        public bool Equals(FullBlankLinesOptions obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (HashCompare.GenericEqualityERIntrinsic<int>(aroundCount, obj.aroundCount))
                    {
                        return HashCompare.GenericEqualityERIntrinsic<int>(withinCount, obj.withinCount);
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
        /// Non-matching types and null give false; everything else goes to the typed Equals.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            FullBlankLinesOptions a = obj as FullBlankLinesOptions;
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
