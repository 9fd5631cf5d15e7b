using System;
using Microsoft.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core
{
  public partial class TokenStream
  {
    public TokenStream(FormattingContext context, FSharpList<TokenStreamItem> items)
      : this(context, items, false)
    {
    }

    /// <summary>
    /// The last token and the multi-line flag are folded once over the items: the last token
    /// item or nested stream gives the last token, and any line break in a token or a gap makes
    /// the stream multi-line.
    /// </summary>
    public TokenStream(FormattingContext context, FSharpList<TokenStreamItem> items, bool handled)
    {
      this.context = context;
      this.items = items;
      this.handled = handled;
      var folded = ListModule.Fold<TokenStreamItem, Tuple<SyntaxToken, bool>>(new TriviaFormatter.MultiLineTokenFolder(this), new Tuple<SyntaxToken, bool>(SyntaxUtils.defaultToken, false), items);
      this.lastToken = folded.Item1;
      this.isMultiline = folded.Item2;
    }
  }
}
