using System;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core
{
  /// <summary>
  /// The trivia of one gap between two neighbouring tokens. The trivia itself lives in the token
  /// stream under triviaInfoIdx, the index of token1; building a TriviaData lays the gap out there.
  /// </summary>
  [Serializable]
  public class TriviaData
  {
    internal ISyntaxTokenStream tokenStream;

    internal int triviaInfoIdx;

    internal SyntaxToken token1;

    internal SyntaxToken token2;

    /// <summary>
    /// Whether the construct of either token was long or spanned lines when the gap was laid out;
    /// a handled gap keeps this answer.
    /// </summary>
    internal bool isLong;

    /// <summary>
    /// Set for a gap laid out while the streams are first explored: a gap whose token may wrap if
    /// long is then left for the pass that knows the lengths.
    /// </summary>
    internal bool exploring;

    /// <summary>
    /// Whether either token's option wraps if long, so that the gap's layout hangs on a length.
    /// </summary>
    internal bool waitsForLength;

    /// <summary>
    /// A gap whose trivia is given: kept in the stream as the existing layout, and recorded as a
    /// change only when changed is set.
    /// </summary>
    public TriviaData(ISyntaxTokenStream stream, SyntaxToken token1, SyntaxToken token2, bool isLong, bool changed, FSharpList<SyntaxTrivia> trivias)
    {
      this.tokenStream = stream;
      this.token1 = token1;
      this.token2 = token2;
      this.triviaInfoIdx = stream.GetTokenIndex(token1);
      this.isLong = isLong;
      this.exploring = false;
      if (changed)
        stream.ChangeTrivia(triviaInfoIdx, new ChangedTriviaInfo(stream, token1, token2, SyntaxFactory.TriviaList(trivias)));
    }

    /// <summary>
    /// A gap laid out from the options of its two tokens. isLongOrMultiline tells, for a token's
    /// satisfied node and the right margin, whether the construct is long or spans lines.
    /// </summary>
    public TriviaData(FormattingContext context, SyntaxToken token1, SyntaxToken token2, FSharpOption<TokenOptions> token1Options, FSharpOption<TokenOptions> token2Options, FSharpFunc<SyntaxNode, FSharpFunc<int, bool>> isLongOrMultiline, bool exploring)
    {
      this.tokenStream = context.syntaxTokenStream;
      this.token1 = token1;
      this.token2 = token2;
      this.triviaInfoIdx = tokenStream.GetTokenIndex(token1);
      this.exploring = exploring;
      int margin = context.options.general.RightMarginValue;
      bool long1 = token1Options != null && FSharpFunc<SyntaxNode, int>.InvokeFast(isLongOrMultiline, token1Options.Value.satisfiedNode, margin);
      this.isLong = long1 || (token2Options != null && FSharpFunc<SyntaxNode, int>.InvokeFast(isLongOrMultiline, token2Options.Value.satisfiedNode, margin));
      waitsForLength = (token1Options != null && token1Options.Value.hasWrapIfLong) || (token2Options != null && token2Options.Value.hasWrapIfLong);
      if (!(exploring && waitsForLength))
        TriviaFormatter.FormatBetweenTokens(context, token1, token2, token1Options, token2Options, isLongOrMultiline);
    }

    /// <summary>
    /// A gap laid out again, with the options the context holds for its tokens.
    /// </summary>
    public TriviaData(FormattingContext context, SyntaxToken token1, SyntaxToken token2, FSharpFunc<SyntaxNode, FSharpFunc<int, bool>> isLongOrMultiline, bool exploring)
      : this(context, token1, token2, context.GetTokenOptions.Invoke(token1), context.GetTokenOptions.Invoke(token2), isLongOrMultiline, exploring)
    {
    }
  }
}
