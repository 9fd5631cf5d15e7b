/*
 * Represents the two states of the directive walker as an F# union whose cases carry no fields, so
 * each case is a single instance held in a static field. Equality, hashing and ordering look only
 * at the integer tag, where Start is 0 and Inside is 1. Callers get the case objects from the
 * Start and Inside properties, since the constructor is internal.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        /// <summary>
        /// Where the directive walker stands: before the first directive of a group, or inside one.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public sealed class DirectiveWalkerState : IEquatable<DirectiveWalkerState>, IStructuralEquatable, IComparable<DirectiveWalkerState>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// These constants equal the _tag values, so code can switch on Tag against them.
            /// </summary>
            public static class Tags
            {
                public const int Start = 0;
                public const int Inside = 1;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            /// <summary>
            /// Both cases are created once here, and Start and Inside always return these same
            /// objects.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly DirectiveWalkerState _unique_Start = new DirectiveWalkerState(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly DirectiveWalkerState _unique_Inside = new DirectiveWalkerState(1);

            [DebuggerNonUserCode]
            internal DirectiveWalkerState(int _tag)
            {
                this._tag = _tag;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag => _tag;

            public static DirectiveWalkerState Start
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get => _unique_Start;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsStart => _tag == 0;

            public static DirectiveWalkerState Inside
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get => _unique_Inside;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsInside => _tag == 1;

            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // The debugger display and ToString both render the case through F#'s %A
                // formatting.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DirectiveWalkerState, string>, Unit, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DirectiveWalkerState, string>, Unit, string, string, DirectiveWalkerState>("%+A")).Invoke(this);
            }

            public int CompareTo(DirectiveWalkerState obj)
            {
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            /// <summary>
            /// The cast throws InvalidCastException for an object of another type. Null casts to
            /// null, and the null check below then gives 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((DirectiveWalkerState)obj, LanguagePrimitives.GenericComparer);
            }

            /// <summary>
            /// Cases sort by tag.
            /// Null sorts before every case.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                DirectiveWalkerState other = (DirectiveWalkerState)obj;
                if (other == null)
                    return 1;
                // With Start at 0 and Inside at 1, Start.CompareTo(Inside) is -1 and
                // Inside.CompareTo(Start) is 1; equal tags give 0.
                if (_tag != other._tag)
                    return _tag < other._tag ? -1 : 1;
                return 0;
            }

            /// <summary>
            /// The hash is the tag itself, 0 for Start and 1 for Inside, which keeps it consistent
            /// with tag-based equality.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                return _tag;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // Null or an object of another type is unequal; otherwise two states are equal
                // exactly when their tags match.
                if (!(obj is DirectiveWalkerState other) || _tag != other._tag)
                    return false;
                return true;
            }

            public bool Equals(DirectiveWalkerState obj)
            {
                return Equals(obj, LanguagePrimitives.GenericEqualityComparer);
            }

            public sealed override bool Equals(object obj)
            {
                return obj is DirectiveWalkerState other && Equals(other);
            }

        }
    }
}
