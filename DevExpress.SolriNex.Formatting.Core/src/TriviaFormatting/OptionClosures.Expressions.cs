/*
 * Builds per-token-kind formatting rows for expression and clause constructs that have
 * operator-like tokens: ternary, binary, relational, bitwise, logical, coalesce, assignment,
 * arrow, base list and constructor initializer. Each row pairs a TokenKind with a trivia options
 * tuple holding a function, a flag and a number. Each construct repeats the same three shapes. A
 * one-argument selector takes only wrapping options and fixes single spaces. A two-argument
 * optimized selector takes wrapping and spaces options together. A generic builder captures a
 * token and maps a spaces option alone. Selectors go through wrapRows and builders through
 * spaceRows; each closure stores its inputs at construction and computes rows only in Invoke.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using UserTriviaList = Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>;
using TriviaPair = System.Tuple<Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>>;
using TriviaFunc = Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<DevExpress.SolriNex.Formatting.Core.TokenKind, System.Tuple<Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>>>>;
using TriviaOptions = System.Tuple<Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<DevExpress.SolriNex.Formatting.Core.TokenKind, System.Tuple<Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>>>>, bool, int>;
using KindOptions = System.Tuple<DevExpress.SolriNex.Formatting.Core.TokenKind, System.Tuple<Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<DevExpress.SolriNex.Formatting.Core.TokenKind, System.Tuple<Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>>>>, bool, int>>;
using KindOptionsList = Microsoft.FSharp.Collections.FSharpList<System.Tuple<DevExpress.SolriNex.Formatting.Core.TokenKind, System.Tuple<Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<DevExpress.SolriNex.Formatting.Core.TokenKind, System.Tuple<Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>>>>, bool, int>>>;
using FlatKindOptions = System.Tuple<DevExpress.SolriNex.Formatting.Core.TokenKind, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<DevExpress.SolriNex.Formatting.Core.TokenKind, System.Tuple<Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>>>>, bool, int>;
using FlatKindOptionsList = Microsoft.FSharp.Collections.FSharpList<System.Tuple<DevExpress.SolriNex.Formatting.Core.TokenKind, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<DevExpress.SolriNex.Formatting.Core.TokenKind, System.Tuple<Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>, Microsoft.FSharp.Collections.FSharpList<DevExpress.SolriNex.Formatting.Core.UserTrivia>>>>, bool, int>>;
using KindSelector = Microsoft.FSharp.Core.FSharpFunc<System.Tuple<int, int>, DevExpress.SolriNex.Formatting.Core.TokenKind>;
using Service = System.Tuple<Microsoft.FSharp.Core.FSharpFunc<Microsoft.CodeAnalysis.SyntaxNode, bool>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.CodeAnalysis.SyntaxNode, Microsoft.CodeAnalysis.SyntaxToken>>;

namespace TriviaFormatting
{
  internal static partial class OptionClosures
  {
    /// <summary>
    /// Wrapping entries: every listed kind gets getOptions with the given spaces, wrap and
    /// alignment.
    /// </summary>
    internal static KindOptionsList wrapRows(FormattingOptions options, WrapOption wrap, Tuple<AlignKind, int> align, SpacesKind lead, SpacesKind trail, params int[] tags)
    {
      // Unpacks the alignment pair into its kind and number for getOptions. That call runs once
      // per wrapRows call, so every tag passed in receives the same options tuple. When tokens of
      // one construct need different wrap, alignment or spaces, the callers below make separate
      // wrapRows calls and append the lists.
      return entries(options.getOptions(lead, trail, wrap, align.Item1, align.Item2), tags);
    }

    /// <summary>
    /// Spaces-only entries: the gap on each side gets its spaces unless it already holds a line
    /// break, which is kept.
    /// </summary>
    internal static FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> spaceRows<a, b>(FormattingOptions options, SyntaxToken token, SpacesKind lead, SpacesKind trail, params int[] tags)
    {
      // Computed once, before the tags are walked, so getSpacesExistOptions2 runs a single time
      // per call and every row in the result refers to this one tuple. With the seven binary
      // operator tags that gives seven rows sharing it. The type arguments a and b pass straight
      // through, which lets the builders stay generic.
      Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int> trivia = options.getSpacesExistOptions2<a, b>(token, lead, trail);
      // ListModule.OfSeq forces the lazy Select immediately, so kindsByTag is read during this
      // call and the list keeps the order of tags. Each tag must have an entry in kindsByTag. An
      // empty tags array gives an empty list, though the trivia above is still computed.
      return ListModule.OfSeq(tags.Select(tag => Tuple.Create(kindsByTag[tag], trivia)));
    }

    /// <summary>
    /// Ternary wrapping alone: the operators keep a space on both sides.
    /// </summary>
    [Serializable]
    internal sealed class TernaryOptionsSelector : FSharpFunc<TernaryExpressionOptions, KindOptionsList>
    {
      /// <summary>
      /// FormattingOptions captured when the closure is created; every Invoke reads it to compute
      /// rows.
      /// </summary>
      public FormattingOptions @this;

      /// <summary>
      /// Only stores the options; no rows exist until Invoke is called.
      /// </summary>
      internal TernaryOptionsSelector(FormattingOptions @this)
      {
        this.@this = @this;
      }

      /// <summary>
      /// Makes two wrapRows calls because the question mark and the colon each have their own wrap
      /// option, while both share w.Alignment and single spaces. Append puts the question rows
      /// before the colon rows.
      /// </summary>
      public override KindOptionsList Invoke(TernaryExpressionOptions w)
      {
        return ListModule.Append(wrapRows(@this, w.QuestionWrap, w.Alignment, SpacesKind.Space, SpacesKind.Space, TokenKind.Tags.QuestionOfTernaryExpression), wrapRows(@this, w.ColonWrap, w.Alignment, SpacesKind.Space, SpacesKind.Space, TokenKind.Tags.ColonOfTernaryExpression));
      }
    }

    /// <summary>
    /// Two-argument ternary selector built on the FSharpFunc optimized closure, so F# callers can
    /// pass wrapping and spaces options in one Invoke. Applying only the first argument still
    /// yields a partial function in the usual way.
    /// </summary>
    [Serializable]
    internal sealed class TernarySpacesOptionsSelector : OptimizedClosures.FSharpFunc<TernaryExpressionOptions, TernaryExpressionSpacesOption, KindOptionsList>
    {
      /// <summary>
      /// Options source used by each Invoke.
      /// </summary>
      public FormattingOptions @this;

      internal TernarySpacesOptionsSelector(FormattingOptions @this)
      {
        this.@this = @this;
      }

      /// <summary>
      /// Splits the rows the same way as the wrapping-only selector, but the spacing comes from s.
      /// The question mark uses beforeQuestion and afterQuestion, and the colon uses beforeColon
      /// and afterColon. w still decides wrapping and alignment for both.
      /// </summary>
      public override KindOptionsList Invoke(TernaryExpressionOptions w, TernaryExpressionSpacesOption s)
      {
        return ListModule.Append(wrapRows(@this, w.QuestionWrap, w.Alignment, s.beforeQuestion, s.afterQuestion, TokenKind.Tags.QuestionOfTernaryExpression), wrapRows(@this, w.ColonWrap, w.Alignment, s.beforeColon, s.afterColon, TokenKind.Tags.ColonOfTernaryExpression));
      }
    }

    /// <summary>
    /// Spaces-only builder for the ternary operators, with no wrapping or alignment input. It
    /// captures the options and a token, then turns each spaces option it is applied to into rows
    /// through spaceRows.
    /// </summary>
    [Serializable]
    internal sealed class TernarySpacesBuilder<a, b> : FSharpFunc<TernaryExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      /// <summary>
      /// Options source handed to spaceRows on every Invoke.
      /// </summary>
      public FormattingOptions @this;

      /// <summary>
      /// Token passed on to getSpacesExistOptions2. SyntaxToken is a Roslyn struct, so the builder
      /// keeps the value it was given at construction.
      /// </summary>
      public SyntaxToken token;

      /// <summary>
      /// Captures both inputs; spaceRows is not called until Invoke.
      /// </summary>
      internal TernarySpacesBuilder(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      /// <summary>
      /// Makes one spaceRows call per operator so each gets its own before and after spaces. Each
      /// call computes its own trivia tuple, so for one tag each the result has two rows with two
      /// tuples, question first.
      /// </summary>
      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(TernaryExpressionSpacesOption s)
      {
        return ListModule.Append(spaceRows<a, b>(@this, token, s.beforeQuestion, s.afterQuestion, TokenKind.Tags.QuestionOfTernaryExpression), spaceRows<a, b>(@this, token, s.beforeColon, s.afterColon, TokenKind.Tags.ColonOfTernaryExpression));
      }
    }

    /// <summary>
    /// Factory that returns the builder typed as its F# function base, so callers can apply it to a
    /// spaces option like any other function. The type arguments fix the shape of the trivia
    /// function in each row.
    /// </summary>
    internal static FSharpFunc<TernaryExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>> TernarySpacesOptions<a, b>(FormattingOptions @this, SyntaxToken token)
    {
      return new TernarySpacesBuilder<a, b>(@this, token);
    }

    /// <summary>
    /// Binary wrapping alone: the operators keep a space on both sides.
    /// </summary>
    [Serializable]
    internal sealed class BinaryOptionsSelector : FSharpFunc<BinaryExpressionOptions, KindOptionsList>
    {
      /// <summary>
      /// Options used by wrapRows on every Invoke.
      /// </summary>
      public FormattingOptions @this;

      internal BinaryOptionsSelector(FormattingOptions @this)
      {
        this.@this = @this;
      }

      /// <summary>
      /// All seven arithmetic and shift kinds (plus, minus, asterisk, slash, percent, left shift
      /// and right shift) share one wrap setting, one alignment and single spaces on both sides.
      /// That is why a single wrapRows call covers them.
      /// </summary>
      public override KindOptionsList Invoke(BinaryExpressionOptions w)
      {
        return wrapRows(@this, w.WrapBinary, w.Align, SpacesKind.Space, SpacesKind.Space, TokenKind.Tags.PlusOfBinaryExpression, TokenKind.Tags.MinusOfBinaryExpression, TokenKind.Tags.AsteriskOfBinaryExpression, TokenKind.Tags.SlashOfBinaryExpression, TokenKind.Tags.PercentOfBinaryExpression, TokenKind.Tags.LessThanLessThanOfBinaryExpression, TokenKind.Tags.GreaterThanGreaterThanOfBinaryExpression);
      }
    }

    /// <summary>
    /// Binary selector that takes wrapping and spaces options in one call. Every operator in the
    /// set shares both.
    /// </summary>
    [Serializable]
    internal sealed class BinarySpacesOptionsSelector : OptimizedClosures.FSharpFunc<BinaryExpressionOptions, BinaryExpressionSpacesOption, KindOptionsList>
    {
      public FormattingOptions @this;

      internal BinarySpacesOptionsSelector(FormattingOptions @this)
      {
        this.@this = @this;
      }

      /// <summary>
      /// binaryOperatorSpaces is passed as both lead and trail, so the gap before each of the seven
      /// operators always matches the gap after it.
      /// </summary>
      public override KindOptionsList Invoke(BinaryExpressionOptions w, BinaryExpressionSpacesOption s)
      {
        return wrapRows(@this, w.WrapBinary, w.Align, s.binaryOperatorSpaces, s.binaryOperatorSpaces, TokenKind.Tags.PlusOfBinaryExpression, TokenKind.Tags.MinusOfBinaryExpression, TokenKind.Tags.AsteriskOfBinaryExpression, TokenKind.Tags.SlashOfBinaryExpression, TokenKind.Tags.PercentOfBinaryExpression, TokenKind.Tags.LessThanLessThanOfBinaryExpression, TokenKind.Tags.GreaterThanGreaterThanOfBinaryExpression);
      }
    }

    /// <summary>
    /// Spaces-only builder for the same seven binary operators, with no wrapping input.
    /// </summary>
    [Serializable]
    internal sealed class BinarySpacesBuilder<a, b> : FSharpFunc<BinaryExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;

      /// <summary>
      /// Token forwarded to getSpacesExistOptions2 through spaceRows.
      /// </summary>
      public SyntaxToken token;

      internal BinarySpacesBuilder(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      /// <summary>
      /// One spaceRows call yields seven rows, one per tag in the listed order. All of them point
      /// to a single trivia tuple built from binaryOperatorSpaces on both sides.
      /// </summary>
      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(BinaryExpressionSpacesOption s)
      {
        return spaceRows<a, b>(@this, token, s.binaryOperatorSpaces, s.binaryOperatorSpaces, TokenKind.Tags.PlusOfBinaryExpression, TokenKind.Tags.MinusOfBinaryExpression, TokenKind.Tags.AsteriskOfBinaryExpression, TokenKind.Tags.SlashOfBinaryExpression, TokenKind.Tags.PercentOfBinaryExpression, TokenKind.Tags.LessThanLessThanOfBinaryExpression, TokenKind.Tags.GreaterThanGreaterThanOfBinaryExpression);
      }
    }

    /// <summary>
    /// Factory returning the binary builder as an F# function over the spaces option.
    /// </summary>
    internal static FSharpFunc<BinaryExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>> BinarySpacesOptions<a, b>(FormattingOptions @this, SyntaxToken token)
    {
      return new BinarySpacesBuilder<a, b>(@this, token);
    }

    /// <summary>
    /// Relational wrapping alone: the operators keep a space on both sides.
    /// </summary>
    [Serializable]
    internal sealed class RelationalOptionsSelector : FSharpFunc<RelationalExpressionOptions, KindOptionsList>
    {
      /// <summary>
      /// Options used by wrapRows on every Invoke.
      /// </summary>
      public FormattingOptions @this;

      internal RelationalOptionsSelector(FormattingOptions @this)
      {
        this.@this = @this;
      }

      /// <summary>
      /// The six comparison and equality kinds share wrap, alignment and single spaces. They are
      /// separate BinaryExpression kinds from the arithmetic set, so relational options never touch
      /// the plus or shift rows.
      /// </summary>
      public override KindOptionsList Invoke(RelationalExpressionOptions w)
      {
        return wrapRows(@this, w.WrapRelational, w.Align, SpacesKind.Space, SpacesKind.Space, TokenKind.Tags.GreaterThanOfBinaryExpression, TokenKind.Tags.LessThanOfBinaryExpression, TokenKind.Tags.GreaterThanOrEqualOfBinaryExpression, TokenKind.Tags.LessThanOrEqualOfBinaryExpression, TokenKind.Tags.EqualsOfBinaryExpression, TokenKind.Tags.NotEqualsOfBinaryExpression);
      }
    }

    /// <summary>
    /// Relational selector taking wrapping and spaces options together.
    /// </summary>
    [Serializable]
    internal sealed class RelationalSpacesOptionsSelector : OptimizedClosures.FSharpFunc<RelationalExpressionOptions, RelationalExpressionSpacesOption, KindOptionsList>
    {
      public FormattingOptions @this;

      internal RelationalSpacesOptionsSelector(FormattingOptions @this)
      {
        this.@this = @this;
      }

      public override KindOptionsList Invoke(RelationalExpressionOptions w, RelationalExpressionSpacesOption s)
      {
        // relationalOperatorSpaces serves as both lead and trail, so each comparison operator is
        // spaced the same on both sides.
        return wrapRows(@this, w.WrapRelational, w.Align, s.relationalOperatorSpaces, s.relationalOperatorSpaces, TokenKind.Tags.GreaterThanOfBinaryExpression, TokenKind.Tags.LessThanOfBinaryExpression, TokenKind.Tags.GreaterThanOrEqualOfBinaryExpression, TokenKind.Tags.LessThanOrEqualOfBinaryExpression, TokenKind.Tags.EqualsOfBinaryExpression, TokenKind.Tags.NotEqualsOfBinaryExpression);
      }
    }

    /// <summary>
    /// Spaces-only builder for the six relational kinds.
    /// </summary>
    [Serializable]
    internal sealed class RelationalSpacesBuilder<a, b> : FSharpFunc<RelationalExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;

      /// <summary>
      /// Token forwarded to getSpacesExistOptions2 through spaceRows.
      /// </summary>
      public SyntaxToken token;

      internal RelationalSpacesBuilder(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(RelationalExpressionSpacesOption s)
      {
        // Yields six rows, greater-than first and not-equals last, all sharing one trivia tuple.
        return spaceRows<a, b>(@this, token, s.relationalOperatorSpaces, s.relationalOperatorSpaces, TokenKind.Tags.GreaterThanOfBinaryExpression, TokenKind.Tags.LessThanOfBinaryExpression, TokenKind.Tags.GreaterThanOrEqualOfBinaryExpression, TokenKind.Tags.LessThanOrEqualOfBinaryExpression, TokenKind.Tags.EqualsOfBinaryExpression, TokenKind.Tags.NotEqualsOfBinaryExpression);
      }
    }

    /// <summary>
    /// Factory returning the relational builder as an F# function over the spaces option.
    /// </summary>
    internal static FSharpFunc<RelationalExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>> RelationalSpacesOptions<a, b>(FormattingOptions @this, SyntaxToken token)
    {
      return new RelationalSpacesBuilder<a, b>(@this, token);
    }

    /// <summary>
    /// Bitwise wrapping alone: the operators keep a space on both sides.
    /// </summary>
    [Serializable]
    internal sealed class BitwiseOptionsSelector : FSharpFunc<BitwiseExpressionOptions, KindOptionsList>
    {
      /// <summary>
      /// Options used by wrapRows on every Invoke.
      /// </summary>
      public FormattingOptions @this;

      internal BitwiseOptionsSelector(FormattingOptions @this)
      {
        this.@this = @this;
      }

      public override KindOptionsList Invoke(BitwiseExpressionOptions w)
      {
        // Ampersand, bar and caret share wrap, alignment and single spaces. The conditional forms
        // with doubled operators belong to the logical selectors instead.
        return wrapRows(@this, w.WrapBitwise, w.Align, SpacesKind.Space, SpacesKind.Space, TokenKind.Tags.AmpersandOfBinaryExpression, TokenKind.Tags.BarOfBinaryExpression, TokenKind.Tags.CaretOfBinaryExpression);
      }
    }

    /// <summary>
    /// Bitwise selector taking wrapping and spaces options together.
    /// </summary>
    [Serializable]
    internal sealed class BitwiseSpacesOptionsSelector : OptimizedClosures.FSharpFunc<BitwiseExpressionOptions, BitwiseExpressionSpacesOption, KindOptionsList>
    {
      public FormattingOptions @this;

      internal BitwiseSpacesOptionsSelector(FormattingOptions @this)
      {
        this.@this = @this;
      }

      public override KindOptionsList Invoke(BitwiseExpressionOptions w, BitwiseExpressionSpacesOption s)
      {
        // bitwiseOperatorSpaces serves as both lead and trail for all three kinds.
        return wrapRows(@this, w.WrapBitwise, w.Align, s.bitwiseOperatorSpaces, s.bitwiseOperatorSpaces, TokenKind.Tags.AmpersandOfBinaryExpression, TokenKind.Tags.BarOfBinaryExpression, TokenKind.Tags.CaretOfBinaryExpression);
      }
    }

    /// <summary>
    /// Spaces-only builder for the three bitwise kinds.
    /// </summary>
    [Serializable]
    internal sealed class BitwiseSpacesBuilder<a, b> : FSharpFunc<BitwiseExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;

      /// <summary>
      /// Token forwarded to getSpacesExistOptions2 through spaceRows.
      /// </summary>
      public SyntaxToken token;

      internal BitwiseSpacesBuilder(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(BitwiseExpressionSpacesOption s)
      {
        // Yields three rows sharing one trivia tuple.
        return spaceRows<a, b>(@this, token, s.bitwiseOperatorSpaces, s.bitwiseOperatorSpaces, TokenKind.Tags.AmpersandOfBinaryExpression, TokenKind.Tags.BarOfBinaryExpression, TokenKind.Tags.CaretOfBinaryExpression);
      }
    }

    /// <summary>
    /// Factory returning the bitwise builder as an F# function over the spaces option.
    /// </summary>
    internal static FSharpFunc<BitwiseExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>> BitwiseSpacesOptions<a, b>(FormattingOptions @this, SyntaxToken token)
    {
      return new BitwiseSpacesBuilder<a, b>(@this, token);
    }

    /// <summary>
    /// Logical wrapping alone: the operators keep a space on both sides.
    /// </summary>
    [Serializable]
    internal sealed class LogicalOptionsSelector : FSharpFunc<LogicalExpressionOptions, KindOptionsList>
    {
      /// <summary>
      /// Options used by wrapRows on every Invoke.
      /// </summary>
      public FormattingOptions @this;

      internal LogicalOptionsSelector(FormattingOptions @this)
      {
        this.@this = @this;
      }

      public override KindOptionsList Invoke(LogicalExpressionOptions w)
      {
        // The two conditional operators, bar-bar and ampersand-ampersand, share wrap, alignment
        // and single spaces; bar-bar comes first in the result.
        return wrapRows(@this, w.WrapLogical, w.Align, SpacesKind.Space, SpacesKind.Space, TokenKind.Tags.BarBarOfBinaryExpression, TokenKind.Tags.AmperAmperOfBinaryExpression);
      }
    }

    /// <summary>
    /// Logical selector taking wrapping and spaces options together.
    /// </summary>
    [Serializable]
    internal sealed class LogicalSpacesOptionsSelector : OptimizedClosures.FSharpFunc<LogicalExpressionOptions, LogicalExpressionSpacesOption, KindOptionsList>
    {
      public FormattingOptions @this;

      internal LogicalSpacesOptionsSelector(FormattingOptions @this)
      {
        this.@this = @this;
      }

      public override KindOptionsList Invoke(LogicalExpressionOptions w, LogicalExpressionSpacesOption s)
      {
        // logicalOperatorSpaces serves as both lead and trail for both operators.
        return wrapRows(@this, w.WrapLogical, w.Align, s.logicalOperatorSpaces, s.logicalOperatorSpaces, TokenKind.Tags.BarBarOfBinaryExpression, TokenKind.Tags.AmperAmperOfBinaryExpression);
      }
    }

    /// <summary>
    /// Spaces-only builder for the two logical kinds.
    /// </summary>
    [Serializable]
    internal sealed class LogicalSpacesBuilder<a, b> : FSharpFunc<LogicalExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;

      /// <summary>
      /// Token forwarded to getSpacesExistOptions2 through spaceRows.
      /// </summary>
      public SyntaxToken token;

      internal LogicalSpacesBuilder(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(LogicalExpressionSpacesOption s)
      {
        // Yields two rows sharing one trivia tuple.
        return spaceRows<a, b>(@this, token, s.logicalOperatorSpaces, s.logicalOperatorSpaces, TokenKind.Tags.BarBarOfBinaryExpression, TokenKind.Tags.AmperAmperOfBinaryExpression);
      }
    }

    /// <summary>
    /// Factory returning the logical builder as an F# function over the spaces option.
    /// </summary>
    internal static FSharpFunc<LogicalExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>> LogicalSpacesOptions<a, b>(FormattingOptions @this, SyntaxToken token)
    {
      return new LogicalSpacesBuilder<a, b>(@this, token);
    }

    /// <summary>
    /// Coalesce wrapping alone: the operators keep a space on both sides.
    /// </summary>
    [Serializable]
    internal sealed class CoalesceOptionsSelector : FSharpFunc<CoalesceExpressionOptions, KindOptionsList>
    {
      /// <summary>
      /// Options used by wrapRows on every Invoke.
      /// </summary>
      public FormattingOptions @this;

      internal CoalesceOptionsSelector(FormattingOptions @this)
      {
        this.@this = @this;
      }

      public override KindOptionsList Invoke(CoalesceExpressionOptions w)
      {
        // A single tag, so the result holds only the double question mark of a coalesce
        // expression.
        return wrapRows(@this, w.WrapCoalesce, w.Align, SpacesKind.Space, SpacesKind.Space, TokenKind.Tags.QuestionQuestionOfCoalesceExpression);
      }
    }

    /// <summary>
    /// Coalesce selector taking wrapping and spaces options together.
    /// </summary>
    [Serializable]
    internal sealed class CoalesceSpacesSelector : OptimizedClosures.FSharpFunc<CoalesceExpressionOptions, CoalesceExpressionSpacesOption, KindOptionsList>
    {
      public FormattingOptions @this;

      internal CoalesceSpacesSelector(FormattingOptions @this)
      {
        this.@this = @this;
      }

      public override KindOptionsList Invoke(CoalesceExpressionOptions w, CoalesceExpressionSpacesOption s)
      {
        // aroundCoalesceOperator sets both sides of the operator.
        return wrapRows(@this, w.WrapCoalesce, w.Align, s.aroundCoalesceOperator, s.aroundCoalesceOperator, TokenKind.Tags.QuestionQuestionOfCoalesceExpression);
      }
    }

    /// <summary>
    /// Spaces-only builder for the coalesce operator.
    /// </summary>
    [Serializable]
    internal sealed class CoalesceSpacesBuilder<a, b> : FSharpFunc<CoalesceExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;

      /// <summary>
      /// Token forwarded to getSpacesExistOptions2 through spaceRows.
      /// </summary>
      public SyntaxToken token;

      internal CoalesceSpacesBuilder(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(CoalesceExpressionSpacesOption s)
      {
        // Yields one row whose spaces come from aroundCoalesceOperator on both sides.
        return spaceRows<a, b>(@this, token, s.aroundCoalesceOperator, s.aroundCoalesceOperator, TokenKind.Tags.QuestionQuestionOfCoalesceExpression);
      }
    }

    /// <summary>
    /// Factory returning the coalesce builder as an F# function over the spaces option.
    /// </summary>
    internal static FSharpFunc<CoalesceExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>> CoalesceSpacesOptions<a, b>(FormattingOptions @this, SyntaxToken token)
    {
      return new CoalesceSpacesBuilder<a, b>(@this, token);
    }

    /// <summary>
    /// Assignment wrapping alone: the operators keep a space on both sides.
    /// </summary>
    [Serializable]
    internal sealed class AssignmentOptionsSelector : FSharpFunc<AssignmentExpressionOptions, KindOptionsList>
    {
      /// <summary>
      /// Options used by wrapRows on every Invoke.
      /// </summary>
      public FormattingOptions @this;

      internal AssignmentOptionsSelector(FormattingOptions @this)
      {
        this.@this = @this;
      }

      public override KindOptionsList Invoke(AssignmentExpressionOptions w)
      {
        // The first call covers twenty-two kinds: the eleven simple and compound assignment
        // operators for expressions, then the same eleven for statements, all wrapped by
        // WrapAssignment. The equals of an equals-value clause gets a second call. When WrapFirst
        // is false it gets NoWrap and keeps only alignment and spaces; when it is true it wraps
        // like the rest. Append places the clause row last.
        return ListModule.Append(wrapRows(@this, w.WrapAssignment, w.Align, SpacesKind.Space, SpacesKind.Space, TokenKind.Tags.EqualsOfAssignmentExpression, TokenKind.Tags.PlusEqualsOfAssignmentExpression, TokenKind.Tags.MinusEqualsOfAssignmentExpression, TokenKind.Tags.AsteriskEqualsOfAssignmentExpression, TokenKind.Tags.SlashEqualsOfAssignmentExpression, TokenKind.Tags.PercentEqualsOfAssignmentExpression, TokenKind.Tags.LessThanLessThanEqualsOfAssignmentExpression, TokenKind.Tags.GreaterThanGreaterThanEqualsOfAssignmentExpression, TokenKind.Tags.AmpersandEqualsOfAssignmentExpression, TokenKind.Tags.BarEqualsOfAssignmentExpression, TokenKind.Tags.CaretEqualsOfAssignmentExpression, TokenKind.Tags.EqualsOfAssignmentStmt, TokenKind.Tags.PlusEqualsOfAssignmentStmt, TokenKind.Tags.MinusEqualsOfAssignmentStmt, TokenKind.Tags.AsteriskEqualsOfAssignmentStmt, TokenKind.Tags.SlashEqualsOfAssignmentStmt, TokenKind.Tags.PercentEqualsOfAssignmentStmt, TokenKind.Tags.LessThanLessThanEqualsOfAssignmentStmt, TokenKind.Tags.GreaterThanGreaterThanEqualsOfAssignmentStmt, TokenKind.Tags.AmpersandEqualsOfAssignmentStmt, TokenKind.Tags.BarEqualsOfAssignmentStmt, TokenKind.Tags.CaretEqualsOfAssignmentStmt), wrapRows(@this, (w.WrapFirst ? w.WrapAssignment : WrapOption.NoWrap), w.Align, SpacesKind.Space, SpacesKind.Space, TokenKind.Tags.EqualsOfEqualsValueClause));
      }
    }

    /// <summary>
    /// Assignment selector taking wrapping and spaces options together.
    /// </summary>
    [Serializable]
    internal sealed class AssignmentSpacesOptionsSelector : OptimizedClosures.FSharpFunc<AssignmentExpressionOptions, AssignmentExpressionSpacesOption, KindOptionsList>
    {
      public FormattingOptions @this;

      public SyntaxToken token;

      internal AssignmentSpacesOptionsSelector(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      /// <summary>
      /// Splits the rows the same way as the wrapping-only selector, with assignmentOperatorSpaces
      /// on both sides of every kind, the equals-value clause included. WrapFirst still decides
      /// whether that clause wraps.
      /// </summary>
      public override KindOptionsList Invoke(AssignmentExpressionOptions w, AssignmentExpressionSpacesOption s)
      {
        return ListModule.Append(wrapRows(@this, w.WrapAssignment, w.Align, s.assignmentOperatorSpaces, s.assignmentOperatorSpaces, TokenKind.Tags.EqualsOfAssignmentExpression, TokenKind.Tags.PlusEqualsOfAssignmentExpression, TokenKind.Tags.MinusEqualsOfAssignmentExpression, TokenKind.Tags.AsteriskEqualsOfAssignmentExpression, TokenKind.Tags.SlashEqualsOfAssignmentExpression, TokenKind.Tags.PercentEqualsOfAssignmentExpression, TokenKind.Tags.LessThanLessThanEqualsOfAssignmentExpression, TokenKind.Tags.GreaterThanGreaterThanEqualsOfAssignmentExpression, TokenKind.Tags.AmpersandEqualsOfAssignmentExpression, TokenKind.Tags.BarEqualsOfAssignmentExpression, TokenKind.Tags.CaretEqualsOfAssignmentExpression, TokenKind.Tags.EqualsOfAssignmentStmt, TokenKind.Tags.PlusEqualsOfAssignmentStmt, TokenKind.Tags.MinusEqualsOfAssignmentStmt, TokenKind.Tags.AsteriskEqualsOfAssignmentStmt, TokenKind.Tags.SlashEqualsOfAssignmentStmt, TokenKind.Tags.PercentEqualsOfAssignmentStmt, TokenKind.Tags.LessThanLessThanEqualsOfAssignmentStmt, TokenKind.Tags.GreaterThanGreaterThanEqualsOfAssignmentStmt, TokenKind.Tags.AmpersandEqualsOfAssignmentStmt, TokenKind.Tags.BarEqualsOfAssignmentStmt, TokenKind.Tags.CaretEqualsOfAssignmentStmt), wrapRows(@this, (w.WrapFirst ? w.WrapAssignment : WrapOption.NoWrap), w.Align, s.assignmentOperatorSpaces, s.assignmentOperatorSpaces, TokenKind.Tags.EqualsOfEqualsValueClause));
      }
    }

    /// <summary>
    /// Spaces-only builder for all assignment kinds and the equals-value clause.
    /// </summary>
    [Serializable]
    internal sealed class AssignmentSpacesBuilder<a, b> : FSharpFunc<AssignmentExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;

      /// <summary>
      /// Token forwarded to getSpacesExistOptions2 through spaceRows.
      /// </summary>
      public SyntaxToken token;

      internal AssignmentSpacesBuilder(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(AssignmentExpressionSpacesOption s)
      {
        // The two spaceRows calls each build their own trivia tuple from the same spaces. The
        // twenty-two assignment rows share one tuple and the clause row has another, twenty-three
        // rows in all. The clause stays apart here only to match the selector's row order.
        return ListModule.Append(spaceRows<a, b>(@this, token, s.assignmentOperatorSpaces, s.assignmentOperatorSpaces, TokenKind.Tags.EqualsOfAssignmentExpression, TokenKind.Tags.PlusEqualsOfAssignmentExpression, TokenKind.Tags.MinusEqualsOfAssignmentExpression, TokenKind.Tags.AsteriskEqualsOfAssignmentExpression, TokenKind.Tags.SlashEqualsOfAssignmentExpression, TokenKind.Tags.PercentEqualsOfAssignmentExpression, TokenKind.Tags.LessThanLessThanEqualsOfAssignmentExpression, TokenKind.Tags.GreaterThanGreaterThanEqualsOfAssignmentExpression, TokenKind.Tags.AmpersandEqualsOfAssignmentExpression, TokenKind.Tags.BarEqualsOfAssignmentExpression, TokenKind.Tags.CaretEqualsOfAssignmentExpression, TokenKind.Tags.EqualsOfAssignmentStmt, TokenKind.Tags.PlusEqualsOfAssignmentStmt, TokenKind.Tags.MinusEqualsOfAssignmentStmt, TokenKind.Tags.AsteriskEqualsOfAssignmentStmt, TokenKind.Tags.SlashEqualsOfAssignmentStmt, TokenKind.Tags.PercentEqualsOfAssignmentStmt, TokenKind.Tags.LessThanLessThanEqualsOfAssignmentStmt, TokenKind.Tags.GreaterThanGreaterThanEqualsOfAssignmentStmt, TokenKind.Tags.AmpersandEqualsOfAssignmentStmt, TokenKind.Tags.BarEqualsOfAssignmentStmt, TokenKind.Tags.CaretEqualsOfAssignmentStmt), spaceRows<a, b>(@this, token, s.assignmentOperatorSpaces, s.assignmentOperatorSpaces, TokenKind.Tags.EqualsOfEqualsValueClause));
      }
    }

    /// <summary>
    /// Factory returning the assignment builder as an F# function over the spaces option.
    /// </summary>
    internal static FSharpFunc<AssignmentExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>> AssignmentSpacesOptions<a, b>(FormattingOptions @this, SyntaxToken token)
    {
      return new AssignmentSpacesBuilder<a, b>(@this, token);
    }

    /// <summary>
    /// Arrow wrapping alone: the operators keep a space on both sides.
    /// </summary>
    [Serializable]
    internal sealed class ArrowWrappingSelector : FSharpFunc<ArrowExpressionOptions, KindOptionsList>
    {
      /// <summary>
      /// Options used by wrapRows on every Invoke.
      /// </summary>
      public FormattingOptions @this;

      internal ArrowWrappingSelector(FormattingOptions @this)
      {
        this.@this = @this;
      }

      public override KindOptionsList Invoke(ArrowExpressionOptions w)
      {
        // A single tag: the arrow of an arrow expression clause, wrapped by WrapArrow with single
        // spaces.
        return wrapRows(@this, w.WrapArrow, w.Align, SpacesKind.Space, SpacesKind.Space, TokenKind.Tags.ArrowOfArrowExpressionClause);
      }
    }

    /// <summary>
    /// Arrow selector taking wrapping and spaces options together.
    /// </summary>
    [Serializable]
    internal sealed class ArrowOptionsSelector : OptimizedClosures.FSharpFunc<ArrowExpressionOptions, ArrowExpressionSpacesOption, KindOptionsList>
    {
      public FormattingOptions @this;

      internal ArrowOptionsSelector(FormattingOptions @this)
      {
        this.@this = @this;
      }

      public override KindOptionsList Invoke(ArrowExpressionOptions w, ArrowExpressionSpacesOption s)
      {
        // aroundArrow sets both sides of the arrow.
        return wrapRows(@this, w.WrapArrow, w.Align, s.aroundArrow, s.aroundArrow, TokenKind.Tags.ArrowOfArrowExpressionClause);
      }
    }

    /// <summary>
    /// Spaces-only builder for the arrow token.
    /// </summary>
    [Serializable]
    internal sealed class ArrowSpacesBuilder<a, b> : FSharpFunc<ArrowExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;

      /// <summary>
      /// Token forwarded to getSpacesExistOptions2 through spaceRows.
      /// </summary>
      public SyntaxToken token;

      internal ArrowSpacesBuilder(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(ArrowExpressionSpacesOption s)
      {
        // Yields one row whose spaces come from aroundArrow on both sides.
        return spaceRows<a, b>(@this, token, s.aroundArrow, s.aroundArrow, TokenKind.Tags.ArrowOfArrowExpressionClause);
      }
    }

    /// <summary>
    /// Factory returning the arrow builder as an F# function over the spaces option.
    /// </summary>
    internal static FSharpFunc<ArrowExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>> ArrowSpacesOptions<a, b>(FormattingOptions @this, SyntaxToken token)
    {
      return new ArrowSpacesBuilder<a, b>(@this, token);
    }

    /// <summary>
    /// BaseList wrapping alone: the colon keeps a space on both sides, a comma one after it.
    /// </summary>
    [Serializable]
    internal sealed class BaseListOptionsSelector : FSharpFunc<BaseListWrappingOptions, KindOptionsList>
    {
      /// <summary>
      /// Options used by wrapRows on every Invoke.
      /// </summary>
      public FormattingOptions @this;

      internal BaseListOptionsSelector(FormattingOptions @this)
      {
        this.@this = @this;
      }

      public override KindOptionsList Invoke(BaseListWrappingOptions w)
      {
        // The colon and the comma differ in every input. The colon uses WrapColon and AlignColon
        // with a space on each side. The comma uses WrapBaseListSeparator and
        // AlignBaseListSeparator with NoSpace before and Space after, so a list reads like "A, B".
        // The colon rows come first.
        return ListModule.Append(wrapRows(@this, w.WrapColon, w.AlignColon, SpacesKind.Space, SpacesKind.Space, TokenKind.Tags.ColonOfBaseList), wrapRows(@this, w.WrapBaseListSeparator, w.AlignBaseListSeparator, SpacesKind.NoSpace, SpacesKind.Space, TokenKind.Tags.CommaOfBaseList));
      }
    }

    /// <summary>
    /// Base-list selector taking wrapping and spaces options together.
    /// </summary>
    [Serializable]
    internal sealed class BaseListSpacesSelector : OptimizedClosures.FSharpFunc<BaseListWrappingOptions, BaseListSpacesOption, KindOptionsList>
    {
      public FormattingOptions @this;

      internal BaseListSpacesSelector(FormattingOptions @this)
      {
        this.@this = @this;
      }

      public override KindOptionsList Invoke(BaseListWrappingOptions w, BaseListSpacesOption s)
      {
        // Keeps the colon and comma split, taking all four spaces from s, so the colon and the
        // separator can be spaced independently on each side.
        return ListModule.Append(wrapRows(@this, w.WrapColon, w.AlignColon, s.beforeColon, s.afterColon, TokenKind.Tags.ColonOfBaseList), wrapRows(@this, w.WrapBaseListSeparator, w.AlignBaseListSeparator, s.beforeBaseListSeparator, s.afterBaseListSeparator, TokenKind.Tags.CommaOfBaseList));
      }
    }

    /// <summary>
    /// Spaces-only builder for the base-list colon and comma.
    /// </summary>
    [Serializable]
    internal sealed class BaseListSpacesBuilder<a, b> : FSharpFunc<BaseListSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;

      /// <summary>
      /// Token forwarded to getSpacesExistOptions2 through spaceRows.
      /// </summary>
      public SyntaxToken token;

      internal BaseListSpacesBuilder(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(BaseListSpacesOption s)
      {
        // Two spaceRows calls give the colon and the comma separate trivia tuples, colon first.
        return ListModule.Append(spaceRows<a, b>(@this, token, s.beforeColon, s.afterColon, TokenKind.Tags.ColonOfBaseList), spaceRows<a, b>(@this, token, s.beforeBaseListSeparator, s.afterBaseListSeparator, TokenKind.Tags.CommaOfBaseList));
      }
    }

    /// <summary>
    /// Factory returning the base-list builder as an F# function over the spaces option.
    /// </summary>
    internal static FSharpFunc<BaseListSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>> BaseListSpacesOptions<a, b>(FormattingOptions @this, SyntaxToken token)
    {
      return new BaseListSpacesBuilder<a, b>(@this, token);
    }

    /// <summary>
    /// CtorInit wrapping alone: the operators keep a space on both sides.
    /// </summary>
    [Serializable]
    internal sealed class CtorInitOptionsSelector : FSharpFunc<CtorInitWrappingOptions, KindOptionsList>
    {
      /// <summary>
      /// Options used by wrapRows on every Invoke.
      /// </summary>
      public FormattingOptions @this;

      internal CtorInitOptionsSelector(FormattingOptions @this)
      {
        this.@this = @this;
      }

      public override KindOptionsList Invoke(CtorInitWrappingOptions w)
      {
        // A single tag: the colon that introduces a constructor initializer, wrapped and aligned
        // by WrapCtorColon and AlignCtorColon.
        return wrapRows(@this, w.WrapCtorColon, w.AlignCtorColon, SpacesKind.Space, SpacesKind.Space, TokenKind.Tags.ColonOfConstructorInitializer);
      }
    }

    /// <summary>
    /// Constructor-initializer selector taking wrapping and spaces options together.
    /// </summary>
    [Serializable]
    internal sealed class CtorInitSpacesSelector : OptimizedClosures.FSharpFunc<CtorInitWrappingOptions, CtorInitSpacesOption, KindOptionsList>
    {
      public FormattingOptions @this;

      internal CtorInitSpacesSelector(FormattingOptions @this)
      {
        this.@this = @this;
      }

      public override KindOptionsList Invoke(CtorInitWrappingOptions w, CtorInitSpacesOption s)
      {
        // beforeCtorColon and afterCtorColon set the two sides separately, unlike the operator
        // groups that reuse one value.
        return wrapRows(@this, w.WrapCtorColon, w.AlignCtorColon, s.beforeCtorColon, s.afterCtorColon, TokenKind.Tags.ColonOfConstructorInitializer);
      }
    }

    /// <summary>
    /// Spaces-only builder for the constructor-initializer colon.
    /// </summary>
    [Serializable]
    internal sealed class CtorInitSpacesBuilder<a, b> : FSharpFunc<CtorInitSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;

      /// <summary>
      /// Token forwarded to getSpacesExistOptions2 through spaceRows.
      /// </summary>
      public SyntaxToken token;

      internal CtorInitSpacesBuilder(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(CtorInitSpacesOption s)
      {
        // Yields one row whose sides come from beforeCtorColon and afterCtorColon.
        return spaceRows<a, b>(@this, token, s.beforeCtorColon, s.afterCtorColon, TokenKind.Tags.ColonOfConstructorInitializer);
      }
    }

    /// <summary>
    /// Factory returning the constructor-initializer builder as an F# function over the spaces
    /// option.
    /// </summary>
    internal static FSharpFunc<CtorInitSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>> CtorInitSpacesOptions<a, b>(FormattingOptions @this, SyntaxToken token)
    {
      return new CtorInitSpacesBuilder<a, b>(@this, token);
    }
  }
}
