/*
 * Gives TriviaKind its case tag numbers, some of its case accessors and Is tests, its text forms,
 * and tag-based equality, hashing and ordering. Every comparison member here reads only the
 * integer tag. So the cases sort from TriviaUnknown (0) to TriviaStartEnd (4), and two values with
 * the same tag are always equal and hash alike.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

public static partial class SyntaxUtils
{
    /// <summary>
    /// The rest of TriviaKind: the cases TriviaMiddle to TriviaStartEnd not declared with the
    /// others, the tag numbers, and the union's equality and ordering (by tag). TriviaStartEnd (4)
    /// is the state a run of trivia opens in.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed partial class TriviaKind
    {
        /// <summary>
        /// Tags run 0 to 4; CompareTo and GetHashCode use these numbers directly, so TriviaUnknown
        /// sorts first and TriviaStartEnd last.
        /// </summary>
        public static class Tags
        {
            public const int TriviaUnknown = 0;
            public const int TriviaStart = 1;
            public const int TriviaMiddle = 2;
            public const int TriviaEnd = 3;
            public const int TriviaStartEnd = 4;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        /// <summary>
        /// Identifies the case by its tag number, not by comparing against the shared instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTriviaMiddle => Tag == 2;

        public static TriviaKind TriviaEnd
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            get => _unique_TriviaEnd;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTriviaEnd => Tag == 3;

        public static TriviaKind TriviaStartEnd
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            get => _unique_TriviaStartEnd;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTriviaStartEnd => Tag == 4;

        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TriviaKind, string>, Unit, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Text comes from F#'s %A formatting, the same formatter the debugger display uses with
        /// other flags.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TriviaKind, string>, Unit, string, string, TriviaKind>("%+A")).Invoke(this);
        }

        public int CompareTo(TriviaKind obj)
        {
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((TriviaKind)obj, LanguagePrimitives.GenericComparer);
        }

        /// <summary>Cases sort by tag; null sorts before every case.</summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // Order is by tag only. Example: TriviaEnd (3) against TriviaMiddle (2) gives 1, and
            // TriviaStart (1) against TriviaStartEnd (4) gives -1.
            TriviaKind other = (TriviaKind)obj;
            if (other == null)
                return 1;
            return _tag == other._tag ? 0 : (_tag < other._tag ? -1 : 1);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return _tag;
        }

        /// <summary>
        /// Returns the same value as the comparer overload, so both hashes agree with tag-based
        /// equality.
        /// </summary>
        public override int GetHashCode()
        {
            return _tag;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is TriviaKind other && _tag == other._tag;
        }

        public bool Equals(TriviaKind obj)
        {
            // A null argument gives false here, while the CompareTo overloads place null before
            // every case.
            return obj != null && _tag == obj._tag;
        }

        public override bool Equals(object obj)
        {
            return obj is TriviaKind other && Equals(other);
        }
    }
}
