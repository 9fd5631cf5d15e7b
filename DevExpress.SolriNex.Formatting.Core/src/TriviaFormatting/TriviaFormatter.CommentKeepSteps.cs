/*
 * Merges the trivia list `exists` into a result that keeps comments, preprocessor directives,
 * disabled text and some end-of-line trivia, while walking the list `a` in step. KeepTrivia calls
 * NextKeepStep repeatedly, and each call matches a pattern against up to four leading trivia of
 * `exists`. Each step returns the new `exists`, the new `a` and the accumulated `state`, which is
 * built newest-first with Cons. When no pattern matches, KeepTrailingEol finishes the merge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using FormattingContext = DevExpress.SolriNex.Formatting.Core.FormattingContext;
using FormattingTrivia = DevExpress.SolriNex.Formatting.Core.FormattingTrivia;
using KeepTriviaOptions = DevExpress.SolriNex.Formatting.Core.FormattingTrivia.KeepTriviaOptions;
using UserTrivia = DevExpress.SolriNex.Formatting.Core.UserTrivia;
using TriviaKind = SyntaxUtils.TriviaKind;
using TriviaList = Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>;
using TriviaStep = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>;

namespace TriviaFormatting {
  internal static partial class TriviaFormatter {
    /// <summary>
    /// Runs as a loop rather than recursion, so a long trivia list needs no extra stack per step;
    /// every matched step replaces all three lists before the next match is tried.
    /// </summary>
    internal static FSharpList<SyntaxTrivia> KeepTrivia(FormattingContext context, KeepTriviaOptions keepOpts, FSharpList<Tuple<UserTrivia, SyntaxToken>> users, Dictionary<SyntaxTrivia, TriviaKind> kinds, FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> a, FSharpList<SyntaxTrivia> state) {
      while (true) {
        var step = NextKeepStep(context, keepOpts, users, kinds, exists, a, state);
        if (step == null) {
          // A null step also arrives when `exists` is empty, because every pattern needs at least
          // one element; the remaining lists and the reversed `state` then go to KeepTrailingEol.
          return KeepTrailingEol(keepOpts, kinds, new KeepTriviaMerger(context, keepOpts, users, kinds), exists, a, state);
        }
        exists = step.Item1;
        a = step.Item2;
        state = step.Item3;
      }
    }

    /// <summary>
    /// Only these directive kinds count as kept; #define, #undef, #nullable and other directives
    /// are not listed, so they fall through to the general rules below.
    /// </summary>
    private static bool IsKeptDirective(SyntaxKind kind) {
      switch (kind) {
        case SyntaxKind.IfDirectiveTrivia:
        case SyntaxKind.ElifDirectiveTrivia:
        case SyntaxKind.ElseDirectiveTrivia:
        case SyntaxKind.EndIfDirectiveTrivia:
        case SyntaxKind.RegionDirectiveTrivia:
        case SyntaxKind.EndRegionDirectiveTrivia:
        case SyntaxKind.ErrorDirectiveTrivia:
        case SyntaxKind.WarningDirectiveTrivia:
        case SyntaxKind.LineDirectiveTrivia:
        case SyntaxKind.PragmaWarningDirectiveTrivia:
        case SyntaxKind.PragmaChecksumDirectiveTrivia:
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// Documentation comments have their own kinds and are deliberately not matched here;
    /// NextKeepStep handles them through its SingleDoc and MultiDoc patterns.
    /// </summary>
    private static bool IsComment(SyntaxKind kind) {
      return kind == SyntaxKind.SingleLineCommentTrivia || kind == SyntaxKind.MultiLineCommentTrivia;
    }

    /// <summary>
    /// The patterns are tried top to bottom and the first match wins, so order matters. For
    /// example, the whitespace-then-EOL drop must come after the whitespace-then-comment and
    /// whitespace-then-directive rules, or the whitespace before those would be lost.
    /// </summary>
    private static TriviaStep NextKeepStep(FormattingContext context, KeepTriviaOptions keepOpts, FSharpList<Tuple<UserTrivia, SyntaxToken>> users, Dictionary<SyntaxTrivia, TriviaKind> kinds, TriviaList exists, TriviaList a, TriviaList state) {
      // A window of at most four trivia is enough for the longest pattern; `count` guards every
      // index into `x` and `k`.
      var x = exists.Take(4).ToArray();
      int count = x.Length;
      var k = x.Select(t => t.Kind()).ToArray();
      // Each restN is `exists` with N items consumed, and it is null when fewer than N exist; each
      // pattern returns only a restN that its own count check guarantees.
      var rest1 = count >= 1 ? exists.Tail : null;
      var rest2 = count >= 2 ? rest1.Tail : null;
      var rest3 = count >= 3 ? rest2.Tail : null;
      var rest4 = count >= 4 ? rest3.Tail : null;
      bool aHeadIsEol = !a.IsEmpty && a.Head.Kind() == SyntaxKind.EndOfLineTrivia;
      bool aHeadIsWhitespace = !a.IsEmpty && a.Head.Kind() == SyntaxKind.WhitespaceTrivia;
      const SyntaxKind Eol = SyntaxKind.EndOfLineTrivia;
      const SyntaxKind Ws = SyntaxKind.WhitespaceTrivia;
      const SyntaxKind SingleDoc = SyntaxKind.SingleLineDocumentationCommentTrivia;
      const SyntaxKind MultiDoc = SyntaxKind.MultiLineDocumentationCommentTrivia;

      // When the same trivia heads both lists, both advance together and the trivia is kept once,
      // so a shared item is not duplicated.
      if (count >= 1 && !a.IsEmpty && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<SyntaxTrivia>(x[0], a.Head)) {
        return Tuple.Create(rest1, a.Tail, TriviaList.Cons(x[0], state));
      }
      // An annotated region-line EOL is always kept, and a leading EOL in `a` is consumed with it,
      // so the merged output does not get two line breaks.
      if (count >= 1 && k[0] == Eol && x[0].HasAnnotation(FormattingTrivia.regionLineAnnotation)) {
        return Tuple.Create(rest1, aHeadIsEol ? a.Tail : a, TriviaList.Cons(x[0], state));
      }
      // Matches whitespace, a line comment and an EOL. If `a` also starts with an EOL, the
      // comment's EOL is pushed back onto `exists` instead of being kept, so the next step can
      // pair it with `a`'s head.
      if (count >= 3 && k[0] == Ws && k[1] == SyntaxKind.SingleLineCommentTrivia && k[2] == Eol) {
        if (aHeadIsEol) {
          return Tuple.Create(TriviaList.Cons(x[2], rest3), a, TriviaList.Cons(x[1], TriviaList.Cons(x[0], state)));
        }
        return Tuple.Create(rest3, a, TriviaList.Cons(x[2], TriviaList.Cons(x[1], TriviaList.Cons(x[0], state))));
      }
      if (count >= 2 && k[0] == SyntaxKind.SingleLineCommentTrivia && k[1] == Eol) {
        if (aHeadIsEol) {
          return Tuple.Create(TriviaList.Cons(x[1], rest2), a, TriviaList.Cons(x[0], state));
        }
        return Tuple.Create(rest2, a, TriviaList.Cons(x[1], TriviaList.Cons(x[0], state)));
      }
      // A comment on its own indented line is handed to SplitCommentLine; if it returns null, the
      // later patterns are tried.
      if (count >= 4 && k[0] == Eol && k[1] == Ws && k[2] == SyntaxKind.SingleLineCommentTrivia && k[3] == Eol) {
        var split = SplitCommentLine(context, users, a, state, x[1], rest4, x[3], x[0], x[2], exists, null);
        if (split != null) {
          return split.Value;
        }
      }
      if (count >= 3 && k[0] == Eol && k[1] == Ws && k[2] == SyntaxKind.MultiLineCommentTrivia) {
        var indent = Operators.DefaultArg(TryCreateUserTrivia(context, users, null), x[1]);
        var comment = SyntaxFactory.SyntaxTrivia(SyntaxKind.MultiLineCommentTrivia, Regex.Replace(x[2].ToString(), "\r\n *", string.Concat("\r\n", indent.ToString())));
        return Tuple.Create(rest3, a, TriviaList.Cons(comment, TriviaList.Cons(indent, TriviaList.Cons(x[0], state))));
      }
      // Inserts the user's indentation between the EOL and the comment only when
      // TryCreateUserTrivia returns a value; otherwise the comment follows the EOL directly.
      if (count >= 2 && k[0] == Eol && IsComment(k[1])) {
        var userTrivia = TryCreateUserTrivia(context, users, null);
        var newState = userTrivia == null
          ? TriviaList.Cons(x[1], TriviaList.Cons(x[0], state))
          : TriviaList.Cons(x[1], TriviaList.Cons(userTrivia.Value, TriviaList.Cons(x[0], state)));
        return Tuple.Create(rest2, a, newState);
      }
      // With `a` exhausted, the whitespace before the comment is dropped and only the comment is
      // kept.
      if (count >= 2 && k[0] == Ws && IsComment(k[1])) {
        if (a.IsEmpty) {
          return Tuple.Create(rest2, a, TriviaList.Cons(x[1], state));
        }
        return Tuple.Create(rest2, a, TriviaList.Cons(x[1], TriviaList.Cons(x[0], state)));
      }
      if (count >= 1 && IsComment(k[0])) {
        return Tuple.Create(rest1, a, TriviaList.Cons(x[0], state));
      }
      // When `a` starts with an EOL, that EOL replaces the EOL from `exists`, so the doc comment
      // and directive follow `a`'s line break instead.
      if (count >= 4 && k[0] == Eol && k[1] == Ws && k[2] == SingleDoc && IsKeptDirective(k[3])) {
        if (aHeadIsEol) {
          return Tuple.Create(rest4, a.Tail, TriviaList.Cons(x[3], TriviaList.Cons(x[2], TriviaList.Cons(x[1], TriviaList.Cons(a.Head, state)))));
        }
        return Tuple.Create(rest4, a, TriviaList.Cons(x[3], TriviaList.Cons(x[2], TriviaList.Cons(x[1], TriviaList.Cons(x[0], state)))));
      }
      // With an EOL at the head of `a`, only that EOL is emitted and `exists` is left unchanged,
      // so the next step sees the doc comment again. If `a` instead starts with whitespace, the
      // trailing whitespace after the doc comment is dropped.
      if (count >= 3 && k[0] == Ws && k[1] == SingleDoc && k[2] == Ws) {
        if (aHeadIsEol) {
          return Tuple.Create(exists, a.Tail, TriviaList.Cons(a.Head, state));
        }
        if (aHeadIsWhitespace) {
          return Tuple.Create(rest3, a, TriviaList.Cons(x[1], TriviaList.Cons(x[0], state)));
        }
        return Tuple.Create(rest3, a, TriviaList.Cons(x[2], TriviaList.Cons(x[1], TriviaList.Cons(x[0], state))));
      }
      // On the EOL branch the doc comment's own EOL x[2] is dropped, and `a`'s EOL is placed
      // before the whitespace, so the output is a.Head, x0, x1, x3 in forward order.
      if (count >= 4 && k[0] == Ws && k[1] == SingleDoc && k[2] == Eol && k[3] == Ws) {
        if (aHeadIsEol) {
          return Tuple.Create(rest4, a.Tail, TriviaList.Cons(x[3], TriviaList.Cons(x[1], TriviaList.Cons(x[0], TriviaList.Cons(a.Head, state)))));
        }
        return Tuple.Create(rest4, a, TriviaList.Cons(x[3], TriviaList.Cons(x[2], TriviaList.Cons(x[1], TriviaList.Cons(x[0], state)))));
      }
      // As in the previous rule, the EOL from `a` is put before the doc comment and the doc
      // comment's own EOL is discarded.
      if (count >= 3 && k[0] == Ws && k[1] == SingleDoc && k[2] == Eol) {
        if (aHeadIsEol) {
          return Tuple.Create(rest3, a.Tail, TriviaList.Cons(x[1], TriviaList.Cons(x[0], TriviaList.Cons(a.Head, state))));
        }
        return Tuple.Create(rest3, a, TriviaList.Cons(x[2], TriviaList.Cons(x[1], TriviaList.Cons(x[0], state))));
      }
      if (count >= 2 && k[0] == SingleDoc && k[1] == Ws) {
        if (aHeadIsEol) {
          return Tuple.Create(exists, a.Tail, TriviaList.Cons(a.Head, state));
        }
        return Tuple.Create(rest2, a, TriviaList.Cons(x[1], TriviaList.Cons(x[0], state)));
      }
      if (count >= 3 && k[0] == Ws && k[1] == MultiDoc && k[2] == Eol) {
        if (aHeadIsEol) {
          return Tuple.Create(exists, a.Tail, TriviaList.Cons(a.Head, state));
        }
        return Tuple.Create(rest3, a, TriviaList.Cons(x[2], TriviaList.Cons(x[1], TriviaList.Cons(x[0], state))));
      }
      if (count >= 2 && k[0] == MultiDoc && k[1] == Eol) {
        if (aHeadIsEol) {
          return Tuple.Create(exists, a.Tail, TriviaList.Cons(a.Head, state));
        }
        return Tuple.Create(rest2, a, TriviaList.Cons(x[1], TriviaList.Cons(x[0], state)));
      }
      // Only applies when these three trivia are all that is left. The trailing whitespace goes
      // back as a one-item `exists`, and `a` loses a leading EOL, or is cleared when it holds just
      // one whitespace.
      if (count == 3 && k[0] == Eol && IsKeptDirective(k[1]) && k[2] == Ws) {
        TriviaList rest;
        if (aHeadIsEol) {
          rest = a.Tail;
        } else if (aHeadIsWhitespace && a.Tail.IsEmpty) {
          rest = TriviaList.Empty;
        } else {
          rest = a;
        }
        return Tuple.Create(TriviaList.Cons(x[2], TriviaList.Empty), rest, TriviaList.Cons(x[1], TriviaList.Cons(x[0], state)));
      }
      // The directive-line helpers below return null when they do not apply, and matching then
      // continues with the next pattern.
      if (count >= 4 && k[0] == Eol && IsKeptDirective(k[1]) && k[2] == Ws && k[3] == Eol) {
        var split = SplitDirectiveLine(a, state, x[2], rest4, x[3], x[0], x[1], null);
        if (split != null) {
          return split.Value;
        }
      }
      if (count >= 3 && k[0] == Eol && IsKeptDirective(k[1]) && k[2] == Eol) {
        var match = MatchDirectiveBetweenEols(a, state, rest3, x[2], x[0], x[1], null);
        if (match != null) {
          return match.Value;
        }
      }
      if (count >= 2 && k[0] == Eol && IsKeptDirective(k[1])) {
        var match = MatchDirectiveWithTail(a, state, rest2, x[0], x[1], exists, null);
        if (match != null) {
          return match.Value;
        }
      }
      if (count >= 2 && k[0] == Ws && IsKeptDirective(k[1])) {
        if (aHeadIsEol) {
          return Tuple.Create(exists, a.Tail, TriviaList.Cons(a.Head, state));
        }
        return Tuple.Create(rest2, a, TriviaList.Cons(x[1], TriviaList.Cons(x[0], state)));
      }
      // Trailing whitespace before a line break is dropped, while the EOL stays at the head of
      // `exists` for the next step.
      if (count >= 2 && k[0] == Ws && k[1] == Eol) {
        return Tuple.Create(rest1, a, state);
      }
      // Only applies when the directive and whitespace are the last two trivia; an EOL from `a` is
      // placed after the directive, and the whitespace is left for the next step.
      if (count == 2 && IsKeptDirective(k[0]) && k[1] == Ws) {
        if (aHeadIsEol) {
          return Tuple.Create(TriviaList.Cons(x[1], TriviaList.Empty), a.Tail, TriviaList.Cons(a.Head, TriviaList.Cons(x[0], state)));
        }
        return Tuple.Create(TriviaList.Cons(x[1], TriviaList.Empty), a, TriviaList.Cons(x[0], state));
      }
      if (count >= 1 && IsKeptDirective(k[0])) {
        return Tuple.Create(rest1, a, TriviaList.Cons(x[0], state));
      }
      // Disabled text inside inactive #if branches is copied exactly as it is.
      if (count >= 1 && k[0] == SyntaxKind.DisabledTextTrivia) {
        return Tuple.Create(rest1, a, TriviaList.Cons(x[0], state));
      }
      if (count >= 3 && k[0] == Eol && k[1] == Ws && IsKeptDirective(k[2])) {
        var match = MatchIndentedDirective(a, state, x[1], rest3, x[0], x[2], exists, null);
        if (match != null) {
          return match.Value;
        }
      }
      // Handles a blank line that contains only whitespace. checkCanKeepEOL decides whether the
      // first EOL and its whitespace are kept together or dropped together. The second EOL stays
      // in `exists`, so it is judged in the next step.
      if (count >= 3 && k[0] == Eol && k[1] == Ws && k[2] == Eol) {
        bool keep = FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, x[0]);
        return Tuple.Create(rest2, a, keep ? TriviaList.Cons(x[1], TriviaList.Cons(x[0], state)) : state);
      }
      // When consecutive EOLs appear, each one is checked separately; a kept EOL also consumes a
      // matching EOL at the head of `a`.
      if (count >= 2 && k[0] == Eol && k[1] == Eol) {
        bool keep = FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, x[0]);
        return Tuple.Create(rest1, aHeadIsEol && keep ? a.Tail : a, keep ? TriviaList.Cons(x[0], state) : state);
      }
      // If the EOL cannot be kept, only the EOL is dropped and the whitespace stays for the next
      // step. If it can be kept and MatchWhitespaceEol2 declines, the final EOL rule is tried.
      if (count >= 2 && k[0] == Eol && k[1] == Ws) {
        if (FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, x[0])) {
          var match = MatchWhitespaceEol2(a, state, x[1], rest2, x[0], null);
          if (match != null) {
            return match.Value;
          }
        } else {
          return Tuple.Create(rest1, a, state);
        }
      }
      // When a keepable EOL is the very last item of `exists` and `a` starts with whitespace, the
      // EOL is kept and that whitespace is dropped.
      if (count >= 1 && k[0] == Eol && FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, x[0])) {
        if (rest1.IsEmpty && aHeadIsWhitespace) {
          return Tuple.Create(rest1, a.Tail, TriviaList.Cons(x[0], state));
        }
      }
      // No pattern applies, so KeepTrivia stops looping and passes the current lists to
      // KeepTrailingEol.
      return null;
    }
  }
}
