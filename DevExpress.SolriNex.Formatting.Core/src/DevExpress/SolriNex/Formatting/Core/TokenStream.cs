using System;
using System.Collections.Generic;
using Microsoft.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core
{
  [Serializable]
  public partial class TokenStream
  {
    /// <summary>
    /// Items are kept in source order; FSharpList is immutable, so updates build new lists rather
    /// than changing this one.
    /// </summary>
    internal FSharpList<TokenStreamItem> items;

    /// <summary>
    /// whether the stream has been wrapped with new lines
    /// </summary>
    internal bool handled;

    /// <summary>
    /// formatting context
    /// </summary>
    internal FormattingContext context;

    /// <summary>
    /// Column checks for length and wrapping measure only to the end of this token, not the first
    /// one.
    /// </summary>
    internal SyntaxToken lastToken;

    /// <summary>
    /// whether the stream contains at least one EndOfLine
    /// </summary>
    internal bool isMultiline;

    /// <summary>
    /// extract all trivia items from the underlying token stream
    /// </summary>
    public FSharpList<TriviaData> GetAllTriviaData()
    {
      // Each item yields its own trivia list, and the lists are joined in item order.
      var lists = ListModule.Map<TokenStreamItem, FSharpList<TriviaData>>(new TriviaFormatter.TriviaCollector(), items);

      return ListModule.Concat<TriviaData>(lists);
    }

    /// <summary>
    /// get first token from the stream
    /// </summary>
    public SyntaxToken GetFirstToken()
    {
      // The first item that yields a token wins; an empty stream or one with no token gives
      // SyntaxUtils.defaultToken.
      var token = ListModule.TryPick<TokenStreamItem, SyntaxToken>(new TriviaFormatter.FirstTokenSelector(), items);
      return Operators.DefaultArg(token, SyntaxUtils.defaultToken);
    }

    /// <summary>
    /// get last token from the stream
    /// </summary>
    public SyntaxToken GetLastToken()
    {
      return lastToken;
    }

    /// <summary>
    /// check whether the stream contains at least one line break inside
    /// </summary>
    public bool IsMultiLine()
    {
      return isMultiline;
    }

    /// <summary>
    /// is this stream already wrapped?
    /// </summary>
    public bool IsHandled
    {
      get { return handled; }
    }

    /// <summary>
    /// whole stream of characters as a single string
    /// </summary>
    public string ToFullString()
    {
      // Folds left from an empty string, so text comes out in item order and an empty stream gives
      // "".
      return ListModule.Fold<TokenStreamItem, string>(new TriviaFormatter.FullStringAccumulator(this), "", items);
    }

    /// <summary>
    /// does the line contain the whole string longer than given margin?
    /// </summary>
    public bool IsLong(FormattingContext context, int margin)
    {
      var getTokenColumn = new TriviaFormatter.ColumnSelector(context);

      // Strictly greater than the margin counts as long: an end column equal to the margin does
      // not.
      return margin < getTokenEndColumn(getTokenColumn, lastToken);
    }

    /// <summary>
    /// is the node longer than a margin or multiline?
    /// </summary>
    internal bool IsLongOrMultiLine(TokenStream parentStream, Dictionary<SyntaxNode, TokenStream> streams, SyntaxNode node, int margin)
    {
      TokenStream nodeStreamTmp = null;

      // Nodes not yet visited have no stream of their own, so the parent's stream stands in for
      // them.
      var streamPresent = streams.TryGetValue(node, out nodeStreamTmp);

      // node stream or parent if not available
      var nodeStream = streamPresent ? nodeStreamTmp : parentStream;

      // The length check runs against this stream's context, not the chosen stream's.
      return nodeStream.isMultiline || nodeStream.IsLong(context, margin);
    }

    /// <summary>
    /// correctly select lines for wrapping based on the exploring phase
    /// </summary>
    public FSharpList<TokenStreamItem> UpdateTrivia(FormattingContext context, TokenStream parentStream, Dictionary<SyntaxNode, TokenStream> streams)
    {
      return ListModule.Map<TokenStreamItem, TokenStreamItem>(new TriviaFormatter.TriviaLongPredicateUpdater(this, context, parentStream, streams), items);
    }

    /// <summary>
    /// reformat node children and return the corresponding stream
    /// </summary>
    public FSharpList<TokenStreamItem> UpdateChildren(FormattingContext context, TokenStream parentStream, Dictionary<SyntaxNode, TokenStream> streams)
    {
      return ListModule.Map<TokenStreamItem, TokenStreamItem>(new TriviaFormatter.ItemChildrenUpdater(this, context, parentStream, streams), items);
    }

    internal string toFullString(TokenStreamItem item)
    {
      // Trivia items are read back from their source stream by index rather than from any copy
      // held here.
      switch (item)
      {
        case TokenStreamItem.TriviaItem triviaItem:
          return triviaItem.item.tokenStream.GetTriviaInfo(triviaItem.item.triviaInfoIdx).ToFullString();
        case TokenStreamItem.HandledTriviaItem handledTriviaItem:
          return handledTriviaItem.item.tokenStream.GetTriviaInfo(handledTriviaItem.item.triviaInfoIdx).ToFullString();
        case TokenStreamItem.StreamItem streamItem:
          return streamItem.item.ToFullString();
        default:
          // Any other case is taken to be a TokenItem; a new item kind added without a case here
          // throws an invalid cast.
          return ((TokenStreamItem.TokenItem)item).item.ToString();
      }
    }

    internal int getTokenEndColumn(FSharpFunc<SyntaxToken, int> getTokenColumn, SyntaxToken token)
    {
      var startColumn = getTokenColumn.Invoke(token);
      // Adds the span length, trivia excluded, to the start column: a token at column 10 with
      // length 5 ends at 15.
      return startColumn + token.Span.Length;
    }

    internal int getLongestColumn(FSharpFunc<SyntaxToken, int> map, TokenStreamItem item)
    {
      SyntaxToken res;
      switch (item)
      {
        case TokenStreamItem.TriviaItem triviaItem:
          // For trivia the end column comes from token1, the token the trivia follows.
          res = triviaItem.item.token1;
          break;
        case TokenStreamItem.HandledTriviaItem handledTriviaItem:
          res = handledTriviaItem.item.token1;
          break;
        case TokenStreamItem.StreamItem innerStream:
          res = innerStream.item.lastToken;
          break;
        default:
          res = ((TokenStreamItem.TokenItem)item).item;
          break;
      }

      return getTokenEndColumn(map, res);
    }
  }
}
