using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// The cases of TokenKind that carry a (list id, position) pair and were not declared with the
    /// others, and the union's tag, equality, hashing and ordering. Equality and ordering go by the
    /// tag first and then, for the cases with a pair, by the pair.
    /// </summary>
    public partial class TokenKind
    {
        [Serializable]
        [DebuggerTypeProxy(typeof(OpenParenOfParameterListProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class OpenParenOfParameterList : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal OpenParenOfParameterList(Tuple<int, int> item) : base(95)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 95, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(CloseParenOfParameterListProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CloseParenOfParameterList : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal CloseParenOfParameterList(Tuple<int, int> item) : base(96)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 96, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(CommaOfParameterListProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CommaOfParameterList : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal CommaOfParameterList(Tuple<int, int> item) : base(97)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 97, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(OpenBracketOfParameterListProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class OpenBracketOfParameterList : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal OpenBracketOfParameterList(Tuple<int, int> item) : base(152)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 152, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(CloseBracketOfParameterListProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CloseBracketOfParameterList : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal CloseBracketOfParameterList(Tuple<int, int> item) : base(153)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 153, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(OpenParenOfArgumentListProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class OpenParenOfArgumentList : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal OpenParenOfArgumentList(Tuple<int, int> item) : base(154)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 154, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(CloseParenOfArgumentListProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CloseParenOfArgumentList : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal CloseParenOfArgumentList(Tuple<int, int> item) : base(155)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 155, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(OpenBracketOfArgumentListProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class OpenBracketOfArgumentList : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal OpenBracketOfArgumentList(Tuple<int, int> item) : base(156)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 156, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(CloseBracketOfArgumentListProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CloseBracketOfArgumentList : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal CloseBracketOfArgumentList(Tuple<int, int> item) : base(157)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 157, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(CommaOfArgumentListProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CommaOfArgumentList : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal CommaOfArgumentList(Tuple<int, int> item) : base(158)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 158, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(OpenBraceOfArrayInitializerProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class OpenBraceOfArrayInitializer : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal OpenBraceOfArrayInitializer(Tuple<int, int> item) : base(159)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 159, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(CloseBraceOfArrayInitializerProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CloseBraceOfArrayInitializer : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal CloseBraceOfArrayInitializer(Tuple<int, int> item) : base(160)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 160, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(CommaOfArrayInitializerProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CommaOfArrayInitializer : TokenKind
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<int, int> item;

            [DebuggerNonUserCode]
            internal CommaOfArrayInitializer(Tuple<int, int> item) : base(161)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 161, 0), DebuggerNonUserCode]
            public Tuple<int, int> Item => item;
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        /// <summary>The pair of a case that carries one, else null.</summary>
        internal Tuple<int, int> PairItem()
        {
            switch (this)
            {
                case OpenParenOfParameterList c: return c.item;
                case CloseParenOfParameterList c: return c.item;
                case CommaOfParameterList c: return c.item;
                case OpenBracketOfParameterList c: return c.item;
                case CloseBracketOfParameterList c: return c.item;
                case OpenParenOfArgumentList c: return c.item;
                case CloseParenOfArgumentList c: return c.item;
                case OpenBracketOfArgumentList c: return c.item;
                case CloseBracketOfArgumentList c: return c.item;
                case CommaOfArgumentList c: return c.item;
                case OpenBraceOfArrayInitializer c: return c.item;
                case CloseBraceOfArrayInitializer c: return c.item;
                case CommaOfArrayInitializer c: return c.item;
                case OpenBraceOfCollectionInitializer c: return c.item;
                case CloseBraceOfCollectionInitializer c: return c.item;
                case CommaOfCollectionInitializer c: return c.item;
                case OpenBraceOfObjectInitializer c: return c.item;
                case CloseBraceOfObjectInitializer c: return c.item;
                case CommaOfObjectInitializer c: return c.item;
                default: return null;
            }
        }

        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TokenKind, string>, Unit, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TokenKind, string>, Unit, string, string, TokenKind>("%+A")).Invoke(this);
        }

        public int CompareTo(TokenKind obj)
        {
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((TokenKind)obj, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// Cases sort by tag; two values of one case with a pair sort by the pair, item by item.
        /// Null sorts before every case.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            TokenKind other = (TokenKind)obj;
            if (other == null)
                return 1;
            if (_tag != other._tag)
                return _tag < other._tag ? -1 : 1;
            Tuple<int, int> item = PairItem();
            Tuple<int, int> otherItem = other.PairItem();
            if (item == null || otherItem == null)
                return item == null ? (otherItem == null ? 0 : -1) : 1;
            int c = item.Item1.CompareTo(otherItem.Item1);
            return c != 0 ? c : item.Item2.CompareTo(otherItem.Item2);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            Tuple<int, int> item = PairItem();
            if (item == null)
                return _tag;
            int num = -1640531527 + (item.Item2 + ((item.Item1 << 6) + (item.Item1 >> 2)));
            return -1640531527 + (num + ((_tag << 6) + (_tag >> 2)));
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is TokenKind other && Equals(other);
        }

        public bool Equals(TokenKind obj)
        {
            if (obj == null || _tag != obj._tag)
                return false;
            Tuple<int, int> item = PairItem();
            Tuple<int, int> otherItem = obj.PairItem();
            if (item == null || otherItem == null)
                return item == otherItem;
            return item.Item1 == otherItem.Item1 && item.Item2 == otherItem.Item2;
        }

        public sealed override bool Equals(object obj)
        {
            return obj is TokenKind other && Equals(other);
        }
    }
}
