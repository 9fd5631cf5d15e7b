/*
 * Works out, for the token gap ending at token2, whether a line break should exist and which
 * trivia to keep. ResolveTokenTrivia derives that flag from either token's options. It returns the
 * existing trivia unchanged when token2 ends the file or more than one layout trivia is present.
 * Otherwise it converts the user trivia, records the existing trivia's kinds in a dictionary and
 * passes both to RetainTrivia.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
namespace TriviaFormatting
{
  internal static partial class TriviaFormatter
  {
    /// <summary>
    /// The first tuple element is true on both return paths; the second element carries
    /// shouldExistEol.
    /// </summary>
    internal static Tuple<bool, bool, FSharpList<SyntaxTrivia>> ResolveTokenTrivia(FSharpOption<DevExpress.SolriNex.Formatting.Core.TokenOptions> token2Options, SyntaxToken token2, FSharpOption<DevExpress.SolriNex.Formatting.Core.TokenOptions> token1Options, FSharpFunc<SyntaxNode, FSharpFunc<int, bool>> isLongOrMultiline, DevExpress.SolriNex.Formatting.Core.FormattingContext context, DevExpress.SolriNex.Formatting.Core.FormattingTrivia.KeepTriviaOptions keepOpts, int margin, FSharpList<SyntaxTrivia> removedEols, FSharpList<SyntaxTrivia> existTrivia, FSharpList<Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, SyntaxToken>> users, Unit unitVar)
    {
      bool shouldExistEol;
      FSharpOption<DevExpress.SolriNex.Formatting.Core.TokenOptions> opt;
      bool ld;
      // token1's node is tested first, and token2's only when that test gives false; a short
      // token1 node with a multiline token2 node still yields true.
      if (null != token1Options)
      {
        opt = token1Options;
        ld = FSharpFunc<SyntaxNode, int>.InvokeFast<bool>(isLongOrMultiline, opt.Value.satisfiedNode, margin);
      }
      else
      {
        ld = false;
      }
      bool ly;
      if (ld)
      {
        ly = true;
      }
      else if (null != token2Options)
      {
        opt = token2Options;
        ly = FSharpFunc<SyntaxNode, int>.InvokeFast<bool>(isLongOrMultiline, opt.Value.satisfiedNode, margin);
      }
      else
      {
        ly = false;
      }
      shouldExistEol = ly;
      int eolsCount = ListModule.Filter<SyntaxTrivia>(new TriviaFormatter.IsLayoutTrivia(), existTrivia).Length;
      bool autoNewLine;
      // With two layout trivia, eolsCount is 2, which is over 1, so the trivia is returned as is.
      if (token2.IsKind(SyntaxKind.EndOfFileToken))
      {
        autoNewLine = true;
      }
      else
      {
        autoNewLine = eolsCount > 1;
      }
      if (autoNewLine)
        return new Tuple<bool, bool, FSharpList<SyntaxTrivia>>(true, shouldExistEol, existTrivia);
      FSharpList<SyntaxTrivia> toRemove;
      FSharpList<SyntaxTrivia> cleared = ListModule.Map<Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, SyntaxToken>, SyntaxTrivia>(new TriviaFormatter.UserTriviaConverter(context), users);
      // TailOrNull is null only for the empty F# list, so RemovedEolFilter runs only when
      // removedEols has entries.
      if (null != removedEols.TailOrNull)
        toRemove = ListModule.Filter<SyntaxTrivia>(new TriviaFormatter.RemovedEolFilter(removedEols), cleared);
      else
        toRemove = cleared;
      bool flag = true;
      bool flag2 = shouldExistEol;
      Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> sws;
      FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> classified = ListModule.Reverse<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>(TriviaFormatter.GroupTriviaByKind(existTrivia, SyntaxUtils.TriviaKind.TriviaStartEnd, FSharpList<SyntaxTrivia>.Empty, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>.Empty));
      Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> newMacro = new Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind>();
      // The mapping fills newMacro through TriviaKindMapper, and that dictionary is handed to
      // RetainTrivia as sws.
      FSharpList<SyntaxTrivia> toRemove1 = ListModule.Map<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>(new TriviaFormatter.TriviaKindMapper(newMacro), classified);
      sws = newMacro;
      // RetainTrivia starts from an empty list, and its result is reversed before it is returned.
      return new Tuple<bool, bool, FSharpList<SyntaxTrivia>>(flag, flag2, ListModule.Reverse<SyntaxTrivia>(TriviaFormatter.RetainTrivia(context, keepOpts, users, sws, existTrivia, toRemove, FSharpList<SyntaxTrivia>.Empty)));
    }
  }
}
