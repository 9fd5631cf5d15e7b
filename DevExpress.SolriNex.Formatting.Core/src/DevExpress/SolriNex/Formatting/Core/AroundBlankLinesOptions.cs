/*
 * Wraps one integer, AroundLines, in an immutable record. Ordering, equality and hashing all
 * depend only on that number. WithAroundLines returns a new instance instead of changing the
 * current one, and Default is a count of 0.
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
    public sealed class AroundBlankLinesOptions : IEquatable<AroundBlankLinesOptions>, IStructuralEquatable, IComparable<AroundBlankLinesOptions>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int aroundLines;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int AroundLines
        {
            get
            {
                return aroundLines;
            }
        }
        /// <summary>
        /// No range check is made, so negative or very large counts are stored as given.
        /// </summary>
        public AroundBlankLinesOptions(int aroundLines)
        {
            this.aroundLines = aroundLines;
        }
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AroundBlankLinesOptions, string>>(new PrintfFormat<FSharpFunc<AroundBlankLinesOptions, string>, Unit, string, string, AroundBlankLinesOptions>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Returns -1, 0 or 1 by comparing the two counts directly instead of subtracting them, so
        /// extreme values such as int.MinValue against 1 cannot overflow into the wrong sign. A
        /// non-null instance sorts after null, and two nulls compare equal.
        /// </summary>
        public int CompareTo(AroundBlankLinesOptions obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    IComparer a = LanguagePrimitives.GenericComparer;
                    int b = aroundLines;
                    int c = obj.aroundLines;
                    if (b < c)
                    {
                        return -1;
                    }
                    return b > c ? 1 : 0;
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
            return CompareTo((AroundBlankLinesOptions)obj);
        }
        /// <summary>
        /// comp is not used and the result matches the typed CompareTo; a non-null argument of
        /// another type makes the cast throw InvalidCastException.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            AroundBlankLinesOptions a = (AroundBlankLinesOptions)obj;
            if (this != null)
            {
                if ((AroundBlankLinesOptions)obj != null)
                {
                    int b = aroundLines;
                    int c = a.aroundLines;
                    if (b < c)
                    {
                        return -1;
                    }
                    return b > c ? 1 : 0;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if ((AroundBlankLinesOptions)obj != null)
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
        /// The comparer is not used. Because a starts at 0, the shift terms add nothing, so the
        /// hash is the constant plus the count: AroundLines 2 gives -1640531525. In the default
        /// unchecked context the addition wraps on overflow.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int a = 0;
                a = -1640531527 + (aroundLines + ((a << 6) + (a >> 2)));
                return a;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Passes F#'s generic equality comparer to the overload above, which ignores it, so both
        /// overloads return the same value.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Returns true only when obj is an AroundBlankLinesOptions whose count equals this one's
        /// under comp; a null obj gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                AroundBlankLinesOptions a = obj as AroundBlankLinesOptions;
                if (a != null)
                {
                    if (HashCompare.GenericEqualityWithComparerIntrinsic<int>(comp, (aroundLines), a.aroundLines))
                    {
                        return true;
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
        /// Returns a new record that holds count; the receiver keeps its own value, and that value
        /// plays no part in the result.
        /// </summary>
        public AroundBlankLinesOptions WithAroundLines(int count)
        {
            return new AroundBlankLinesOptions(count);
        }
        /// <summary>
        /// Each access creates a new instance with a count of 0.
        /// </summary>
        public static AroundBlankLinesOptions Default
        {
            get
            {
                return new AroundBlankLinesOptions(0);
            }
        }
        /// <summary>
        /// Compares the single field with F# generic equality; a null argument gives false.
        /// </summary>
        public bool Equals(AroundBlankLinesOptions obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (HashCompare.GenericEqualityERIntrinsic<int>(aroundLines, obj.aroundLines))
                    {
                        return true;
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
            AroundBlankLinesOptions a = obj as AroundBlankLinesOptions;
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
