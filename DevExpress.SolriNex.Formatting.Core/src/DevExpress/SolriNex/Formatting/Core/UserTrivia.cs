/*
 * Two union types marked for F#, plus a table of short names. Each value stores its case as an
 * integer tag set by the base constructor; cases with data are subclasses holding one readonly
 * item and are built through the New* factories, while EndOfLine has no data and is served as one
 * shared object. Equality, hashing and ordering look at the tag first and then at the item, which
 * BoxedItem boxes for F#'s generic comparers, so cases order by tag and values of one case order
 * by item. TokenStreamItem also gives the first and last token of an item, descending into nested
 * streams.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.CodeAnalysis;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// Trivia that an option puts before or after a token: spaces of a width, a line break, a comment,
    /// an indent based on an ancestor with extra levels (resolved later, when the column is known), or
    /// trivia taken over as it stands.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class UserTrivia : IEquatable<UserTrivia>, IStructuralEquatable, IComparable<UserTrivia>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// These must match the numbers the case classes below pass to the base constructor, since
        /// Tag and every Is* property read that same stored number.
        /// </summary>
        public static class Tags
        {
            public const int Whitespace = 0;
            public const int EndOfLine = 1;
            public const int SingleComment = 2;
            public const int MultiComment = 3;
            public const int Indent = 4;
            public const int ExistTrivia = 5;
        }

        /// <summary>
        /// The case of this value, fixed at construction; for EndOfLine, which has no subclass, it
        /// is the only thing that marks the case.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        /// <summary>
        /// The EndOfLine property always returns this one object, as that case carries no data to
        /// tell two values apart.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly UserTrivia _unique_EndOfLine = new UserTrivia(1);

        /// <summary>
        /// Internal, so code outside the assembly can make values only through the New* factories
        /// and EndOfLine, which pair each tag with its matching case class.
        /// </summary>
        [DebuggerNonUserCode]
        internal UserTrivia(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        /// <summary>
        /// Builds a new object on each call; two values of the same width are Equal without being
        /// the same reference.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static UserTrivia NewWhitespace(int item) => new Whitespace(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWhitespace => _tag == 0;

        public static UserTrivia EndOfLine
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get => _unique_EndOfLine;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsEndOfLine => _tag == 1;

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static UserTrivia NewSingleComment(string item) => new SingleComment(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSingleComment => _tag == 2;

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static UserTrivia NewMultiComment(string item) => new MultiComment(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsMultiComment => _tag == 3;

        /// <summary>
        /// The pair is stored unchanged; nothing here checks the level count, so any number,
        /// negative included, passes through.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static UserTrivia NewIndent(Tuple<BasedOnKind, int> item) => new Indent(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsIndent => _tag == 4;

        /// <summary>
        /// SyntaxTrivia is a struct, so the case holds its own copy of the trivia value.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static UserTrivia NewExistTrivia(SyntaxTrivia item) => new ExistTrivia(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsExistTrivia => _tag == 5;

        /// <summary>
        /// Spaces of the width in Item, for example 1 for DomainHelpers.WS.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Whitespace : UserTrivia
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal Whitespace(int item) : base(0)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public int Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SingleComment : UserTrivia
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            [DebuggerNonUserCode]
            internal SingleComment(string item) : base(2)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public string Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class MultiComment : UserTrivia
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            [DebuggerNonUserCode]
            internal MultiComment(string item) : base(3)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public string Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Indent : UserTrivia
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<BasedOnKind, int> item;

            [DebuggerNonUserCode]
            internal Indent(Tuple<BasedOnKind, int> item) : base(4)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public Tuple<BasedOnKind, int> Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ExistTrivia : UserTrivia
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly SyntaxTrivia item;

            [DebuggerNonUserCode]
            internal ExistTrivia(SyntaxTrivia item) : base(5)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            public SyntaxTrivia Item => item;
        }

        /// <summary>
        /// Backs the DebuggerDisplay attributes of the union and its cases, printing with the F#
        /// format %+0.8A rather than the %+A that ToString uses.
        /// </summary>
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UserTrivia, string>, Unit, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UserTrivia, string>, Unit, string, string, UserTrivia>("%+A")).Invoke(this);
        }

        /// <summary>The item of a case that carries one, boxed; null for a case without.</summary>
        internal object BoxedItem()
        {
            // Items differ in type by case (a number, a string, a tuple, a struct), so they are
            // boxed to object for the generic helpers; EndOfLine matches no subclass and falls to
            // default.
            switch (this)
            {
                case Whitespace c: return c.item;
                case SingleComment c: return c.item;
                case MultiComment c: return c.item;
                case Indent c: return c.item;
                case ExistTrivia c: return c.item;
                default: return null;
            }
        }

        public int CompareTo(UserTrivia obj)
        {
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((UserTrivia)obj, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// Cases sort by tag; two values of one case compare their items structurally with the comparer.
        /// Null sorts before every case.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast comes before the null check, so an argument that is not a UserTrivia throws
            // InvalidCastException instead of returning a result.
            UserTrivia other = (UserTrivia)obj;
            if (other == null)
                return 1;
            // Different cases sort by tag alone, whatever their items: Whitespace(8) against
            // SingleComment("a") compares tags 0 and 2 and returns -1.
            if (_tag != other._tag)
                return _tag < other._tag ? -1 : 1;
            // Within one case the items decide, so Whitespace(1) sorts before Whitespace(4); two
            // EndOfLine values both pass null here.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, BoxedItem(), other.BoxedItem());
        }

        /// <summary>
        /// With no item, as for EndOfLine, the hash is just the tag, 1. Otherwise the item hash is
        /// mixed with the tag: Indent, tag 4, adds (4 &lt;&lt; 6) + (4 &gt;&gt; 2) = 257 and the
        /// fixed constant, so one item hash gives a different result in each case.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            object item = BoxedItem();
            if (item == null)
                return _tag;
            int num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item);
            return -1640531527 + (num + ((_tag << 6) + (_tag >> 2)));
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Values of different cases are never equal; within a case the boxed items are compared
        /// with the given comparer, and two EndOfLine values compare null with null.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is UserTrivia other) || _tag != other._tag)
                return false;
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, BoxedItem(), other.BoxedItem());
        }

        /// <summary>
        /// A null argument fails the type test in the overload it calls and gives false.
        /// </summary>
        public bool Equals(UserTrivia obj)
        {
            return Equals(obj, LanguagePrimitives.GenericEqualityComparer);
        }

        public sealed override bool Equals(object obj)
        {
            return obj is UserTrivia other && Equals(other);
        }

    }

    /// <summary>
    /// One element of a TokenStream: a token, the trivia gap after it (handled once wrapping has
    /// dealt with it), or the nested stream of a child node.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class TokenStreamItem : IEquatable<TokenStreamItem>, IStructuralEquatable, IComparable<TokenStreamItem>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// TriviaItem and HandledTriviaItem carry the same TriviaData type and differ only in this
        /// tag.
        /// </summary>
        public static class Tags
        {
            public const int TokenItem = 0;
            public const int TriviaItem = 1;
            public const int HandledTriviaItem = 2;
            public const int StreamItem = 3;
        }

        /// <summary>
        /// Every case here has its own subclass, so unlike UserTrivia there is no data-free case,
        /// and values made by the factories never reach the default branch of BoxedItem.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        [DebuggerNonUserCode]
        internal TokenStreamItem(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static TokenStreamItem NewTokenItem(SyntaxToken item) => new TokenItem(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTokenItem => _tag == 0;

        /// <summary>
        /// Wrapping the same TriviaData with NewHandledTriviaItem instead gives a value that is not
        /// Equal to this one, since the tags differ.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static TokenStreamItem NewTriviaItem(TriviaData item) => new TriviaItem(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTriviaItem => _tag == 1;

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static TokenStreamItem NewHandledTriviaItem(TriviaData item) => new HandledTriviaItem(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsHandledTriviaItem => _tag == 2;

        /// <summary>
        /// The nested stream is held by reference, and GetFirstToken and GetLastToken read its
        /// tokens through it each time they are called.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static TokenStreamItem NewStreamItem(TokenStream item) => new StreamItem(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsStreamItem => _tag == 3;

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class TokenItem : TokenStreamItem
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly SyntaxToken item;

            [DebuggerNonUserCode]
            internal TokenItem(SyntaxToken item) : base(0)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public SyntaxToken Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class TriviaItem : TokenStreamItem
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TriviaData item;

            [DebuggerNonUserCode]
            internal TriviaItem(TriviaData item) : base(1)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public TriviaData Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class HandledTriviaItem : TokenStreamItem
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TriviaData item;

            [DebuggerNonUserCode]
            internal HandledTriviaItem(TriviaData item) : base(2)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public TriviaData Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class StreamItem : TokenStreamItem
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TokenStream item;

            [DebuggerNonUserCode]
            internal StreamItem(TokenStream item) : base(3)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public TokenStream Item => item;
        }

        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TokenStreamItem, string>, Unit, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TokenStreamItem, string>, Unit, string, string, TokenStreamItem>("%+A")).Invoke(this);
        }

        /// <summary>The item of a case that carries one, boxed; null for a case without.</summary>
        internal object BoxedItem()
        {
            // Each case is matched by its subclass; the SyntaxToken struct is boxed, while the
            // TriviaData and TokenStream references are returned as they are.
            switch (this)
            {
                case TokenItem c: return c.item;
                case TriviaItem c: return c.item;
                case HandledTriviaItem c: return c.item;
                case StreamItem c: return c.item;
                default: return null;
            }
        }

        public int CompareTo(TokenStreamItem obj)
        {
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((TokenStreamItem)obj, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// Cases sort by tag; two values of one case compare their items structurally with the comparer.
        /// Null sorts before every case.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // As in UserTrivia, the cast comes before the null check, so a wrong type throws
            // InvalidCastException; by tag, TokenItem sorts first, then TriviaItem,
            // HandledTriviaItem and StreamItem.
            TokenStreamItem other = (TokenStreamItem)obj;
            if (other == null)
                return 1;
            if (_tag != other._tag)
                return _tag < other._tag ? -1 : 1;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, BoxedItem(), other.BoxedItem());
        }

        /// <summary>
        /// The same mix as in UserTrivia: HandledTriviaItem, tag 2, adds (2 &lt;&lt; 6) + (2
        /// &gt;&gt; 2) = 128 and the fixed constant to the item hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            object item = BoxedItem();
            if (item == null)
                return _tag;
            int num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item);
            return -1640531527 + (num + ((_tag << 6) + (_tag >> 2)));
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// A TriviaItem and a HandledTriviaItem holding the same TriviaData are unequal, because
        /// the tags are compared before the items.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is TokenStreamItem other) || _tag != other._tag)
                return false;
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, BoxedItem(), other.BoxedItem());
        }

        public bool Equals(TokenStreamItem obj)
        {
            return Equals(obj, LanguagePrimitives.GenericEqualityComparer);
        }

        public sealed override bool Equals(object obj)
        {
            return obj is TokenStreamItem other && Equals(other);
        }

        /// <summary>The token of a token item, the first token of a nested stream; None for trivia.</summary>
        public FSharpOption<SyntaxToken> GetFirstToken()
        {
            // The casts hold because the internal constructors tie each tag to its own subclass.
            switch (Tag)
            {
                case Tags.TokenItem:
                    return FSharpOption<SyntaxToken>.Some(((TokenItem)this).item);
                case Tags.StreamItem:
                    // The nested stream's first token is always wrapped in Some, so a StreamItem
                    // never yields None, whatever the nested stream holds.
                    return FSharpOption<SyntaxToken>.Some(((StreamItem)this).item.GetFirstToken());
                default:
                    // F# represents None of an option as null, so callers test the result against
                    // null or use the option helpers.
                    return null;
            }
        }

        /// <summary>
        /// The token of a token item, the last token of a nested stream; the default token for
        /// trivia, which holds none.
        /// </summary>
        public SyntaxToken GetLastToken()
        {
            switch (Tag)
            {
                case Tags.TokenItem:
                    return ((TokenItem)this).item;
                case Tags.StreamItem:
                    // Asks the nested stream, so the answer comes from however deep the nesting
                    // goes.
                    return ((StreamItem)this).item.GetLastToken();
                default:
                    // Trivia yields defaultToken, the same value the TokenStream constructor
                    // starts its last-token fold from.
                    return SyntaxUtils.defaultToken;
            }
        }
    }

    /// <summary>
    /// Short names for the trivia and indent bases that the option tables use.
    /// </summary>
    public static class DomainHelpers
    {
        /// <summary>One space.</summary>
        public static readonly UserTrivia WS = UserTrivia.NewWhitespace(1);
        /// <summary>
        /// The same shared object as UserTrivia.EndOfLine, not a copy.
        /// </summary>
        public static readonly UserTrivia EOL = UserTrivia.EndOfLine;
        /// <summary>
        /// Short aliases of BasedOnKind cases, the type that forms the first half of an Indent
        /// item.
        /// </summary>
        public static readonly BasedOnKind Exp = BasedOnKind.ParentExpression;
        public static readonly BasedOnKind Stmt = BasedOnKind.ParentStatement;
        public static readonly BasedOnKind Decl = BasedOnKind.ParentDeclaration;
        public static readonly BasedOnKind DeclName = BasedOnKind.ParentDeclarationName;
        public static readonly BasedOnKind FirstItem = BasedOnKind.ParentListFirstItem;
        public static readonly BasedOnKind FirstDot = BasedOnKind.ParentFirstDot;
    }
}
