/*
 * Builds the (TokenKind, trivia options) entries for four spaces option groups: unary operators,
 * parenthesized expressions, type argument lists and attribute lists. Each *SpacesSelector closure
 * holds the FormattingOptions and the token being formatted. Its Invoke turns the group's settings
 * into lists of rows made by fixedRows, one per tag, and concatenates them in a fixed order.
 * TokenOptionsMatcher later takes the first matching entry, so that order decides any overlap.
 * existLead and existTrail keep the token's current trivia on whichever side an option does not
 * set. Each *OptionsSelector passes a builder and a possibly unset group through OptionApplier to
 * collectOptions.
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
    /// Entries whose trivia does not depend on the construct's length, for builders that are
    /// generic in the trivia function's argument types.
    /// </summary>
    internal static FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> fixedRows<a, b>(FormattingOptions options, UserTriviaList lead, UserTriviaList trail, params int[] tags)
    {
      // One trivia options tuple is built here and shared by every tag, so all rows of one call
      // give the same lead and trail. For example, tags 121 to 126 yield six entries with
      // identical trivia.
      Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int> trivia = options.getTriviaOptions<UserTriviaList, UserTriviaList, a, b>(lead, trail);
      // Each tag is looked up in kindsByTag and the rows keep the order of tags. With no tags the
      // result is the empty list.
      return ListModule.OfSeq(tags.Select(tag => Tuple.Create(kindsByTag[tag], trivia)));
    }

    [Serializable]
    internal sealed class UnarySpacesSelector<a, b> : FSharpFunc<UnaryExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      /// <summary>
      /// Passed to fixedRows so that getTriviaOptions and the exist* helpers read this formatter's
      /// settings.
      /// </summary>
      public FormattingOptions @this;
      /// <summary>
      /// The token whose existing trivia existLead and existTrail copy into rows for the side the
      /// option leaves alone.
      /// </summary>
      public SyntaxToken token;

      internal UnarySpacesSelector(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      /// <summary>
      /// A prefix operator keeps what stands before it and gets afterPrefixOperator after it; a
      /// postfix operator gets beforePostfixOperator before it and keeps what follows.
      /// </summary>
      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(UnaryExpressionSpacesOption s)
      {
        // Append puts the six prefix rows before the two postfix rows, eight entries in all. Both
        // existLead and existTrail are read for the same token, whichever row ends up matching.
        return ListModule.Append(
          fixedRows<a, b>(@this, existLead(@this, token), spaces(s.afterPrefixOperator), 121, 122, 123, 124, 125, 126),
          fixedRows<a, b>(@this, spaces(s.beforePostfixOperator), existTrail(@this, token), 127, 128));
      }
    }

    /// <summary>
    /// Adds nothing to OptionApplier. It is the applier that pairs UnarySpacesSelector with the
    /// unary group's optional setting.
    /// </summary>
    [Serializable]
    internal sealed class UnaryOptionsSelector<a, b> : OptionApplier<UnaryExpressionSpacesOption, Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>
    {
      internal UnaryOptionsSelector(FormattingOptions @this) : base(@this)
      {
      }
    }

    [Serializable]
    internal sealed class ExpressionSpacesSelector<a, b> : FSharpFunc<ExpressionSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      /// <summary>
      /// Same role as in UnarySpacesSelector: the options source for fixedRows and the exist*
      /// helpers.
      /// </summary>
      public FormattingOptions @this;
      /// <summary>
      /// Only existTrail and existLead read it, for rows whose outer side keeps its current trivia.
      /// </summary>
      public SyntaxToken token;

      internal ExpressionSpacesSelector(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      /// <summary>
      /// typeof, nameof, default, sizeof, checked and unchecked get beforeParentheses before
      /// their parenthesis; those and the parenthesized and cast expressions get
      /// withinParentheses inside. A cast is followed directly by its operand.
      /// </summary>
      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(ExpressionSpacesOption s)
      {
        // Computed once and used on both sides of the parentheses, as trail of the opening rows
        // and lead of the closing ones. With Space that gives one WS just inside each parenthesis;
        // with any other SpacesKind it gives nothing.
        UserTriviaList within = spaces(s.withinParentheses);
        // Concatenates four groups of rows in this order: 6 + 7 + 2 + 1, sixteen entries in all.
        // The last group gives an empty trail, so no trivia is emitted after that token.
        return ListModule.Concat(new[] {
          fixedRows<a, b>(@this, spaces(s.beforeParentheses), within, 217, 219, 221, 223, 225, 227),
          fixedRows<a, b>(@this, within, existTrail(@this, token), 218, 220, 222, 224, 226, 228, 230),
          fixedRows<a, b>(@this, existLead(@this, token), within, 229, 231),
          fixedRows<a, b>(@this, within, UserTriviaList.Empty, 232) });
      }
    }

    /// <summary>
    /// Applier for the expression group, paired with ExpressionSpacesSelector.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionOptionsSelector<a, b> : OptionApplier<ExpressionSpacesOption, Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>
    {
      internal ExpressionOptionsSelector(FormattingOptions @this) : base(@this)
      {
      }
    }

    [Serializable]
    internal sealed class TypeArgumentSpacesSelector<a, b> : FSharpFunc<TypeArgumentListSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;
      /// <summary>
      /// Token whose existing trailing trivia is kept after the closing angle row.
      /// </summary>
      public SyntaxToken token;

      internal TypeArgumentSpacesSelector(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      /// <summary>
      /// Builds three lists in order. The first gives the opening tag beforeArgAngle before it and
      /// withinAngles after it. The second gives the closing tag withinAngles before it and keeps
      /// what follows it. The separators come from spaceRows, which also receives the token.
      /// </summary>
      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(TypeArgumentListSpacesOption s)
      {
        // Shared inside-spacing: it is the trail of tag 260 and the lead of tag 261.
        UserTriviaList within = spaces(s.withinAngles);
        return ListModule.Concat(new[] {
          fixedRows<a, b>(@this, spaces(s.beforeArgAngle), within, 260),
          fixedRows<a, b>(@this, within, existTrail(@this, token), 261),
          spaceRows<a, b>(@this, token, s.beforeSeparator, s.afterSeparator, 262) });
      }
    }

    /// <summary>
    /// Applier for the type argument group, paired with TypeArgumentSpacesSelector.
    /// </summary>
    [Serializable]
    internal sealed class TypeArgumentOptionsSelector<a, b> : OptionApplier<TypeArgumentListSpacesOption, Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>
    {
      internal TypeArgumentOptionsSelector(FormattingOptions @this) : base(@this)
      {
      }
    }

    [Serializable]
    internal sealed class AttributeSpacesSelector<a, b> : FSharpFunc<AttributeListSpacesOption, FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>>
    {
      public FormattingOptions @this;
      /// <summary>
      /// Token whose existing lead and trail surround the bracket rows.
      /// </summary>
      public SyntaxToken token;

      internal AttributeSpacesSelector(FormattingOptions @this, SyntaxToken token)
      {
        this.@this = @this;
        this.token = token;
      }

      /// <summary>
      /// The opening row keeps its existing lead and takes withinBrackets inside. The closing row
      /// takes withinBrackets inside and keeps its trail. The colon row is fully set by beforeColon
      /// and afterColon, so none of its existing trivia survives.
      /// </summary>
      public override FSharpList<Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>> Invoke(AttributeListSpacesOption s)
      {
        // Spaces inside both brackets come from this one list, so the two sides always match.
        UserTriviaList within = spaces(s.withinBrackets);
        return ListModule.Concat(new[] {
          fixedRows<a, b>(@this, existLead(@this, token), within, 263),
          fixedRows<a, b>(@this, within, existTrail(@this, token), 264),
          fixedRows<a, b>(@this, spaces(s.beforeColon), spaces(s.afterColon), 265) });
      }
    }

    /// <summary>
    /// Applier for the attribute group, paired with AttributeSpacesSelector.
    /// </summary>
    [Serializable]
    internal sealed class AttributeOptionsSelector<a, b> : OptionApplier<AttributeListSpacesOption, Tuple<TokenKind, Tuple<FSharpFunc<a, FSharpFunc<b, TriviaPair>>, bool, int>>>
    {
      internal AttributeOptionsSelector(FormattingOptions @this) : base(@this)
      {
      }
    }
  }
}
