/*
 * Re-emits captured end-of-line, whitespace, directive and comment trivia into an output list,
 * while taking end-of-line trivia off a held users list. Each class is an F# closure from unit to
 * an optional triple of trivia lists. The triple holds the list to match next, the user trivia
 * still held, and the output state. The output state grows by consing onto its head, so the newest
 * trivia is first. Each Invoke looks at how many end-of-line trivia lead users (two, one or none)
 * and picks its result from that, and every Invoke shown returns Some.
 */
namespace DevExpress.SolriNex.Formatting.Core {
  using CSharpExtensions = Microsoft.CodeAnalysis.CSharp.CSharpExtensions;
  using System;
  using System.Diagnostics;
  using System.Runtime.CompilerServices;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  using Microsoft.CodeAnalysis;
  using Microsoft.CodeAnalysis.CSharp;
  
  public static partial class FormattingTrivia {
    internal sealed partial class CommentLineMatcher : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>> {
      /// <summary>
      /// Builds a comment line from FirstEol, the indent and Comment. The number of end-of-line
      /// trivia leading users decides whether SecondEol is written now, pushed back into the input,
      /// or whether the whole line is postponed.
      /// </summary>
      public override FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>> Invoke(Unit unitVar) {
        Microsoft.CodeAnalysis.SyntaxTrivia indent;
        // userInd is invoked with null, which is the F# unit value. If it yields None, the
        // captured ws trivia is used as the indent instead.
        indent = Microsoft.FSharp.Core.Operators.DefaultArg<Microsoft.CodeAnalysis.SyntaxTrivia>(this.userInd.Invoke(null), this.ws);
        FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> restate;
        FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> moved;
        Microsoft.CodeAnalysis.SyntaxTrivia second;
        Microsoft.CodeAnalysis.SyntaxTrivia first;
        FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> remaining;
        // A non-null TailOrNull means users has at least one element, and a non-null tail of that
        // tail means it has at least two. Only then can the first two items be compared.
        if (this.users.TailOrNull != null) {
          restate = this.users;
          if (restate.TailOrNull.TailOrNull != null) {
            moved = restate.TailOrNull;
            second = moved.HeadOrDefault;
            first = restate.HeadOrDefault;
            bool bothEol = false;
            // The kind of the first item is tested before the second, so a head that is not
            // end-of-line leaves bothEol false. Items after the second are never looked at here.
            if (SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(first)) {
              bothEol = SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(second);
            }
            if (bothEol) {
              remaining = moved.TailOrNull;
              second = moved.HeadOrDefault;
              first = restate.HeadOrDefault;
              // Two user line breaks lead, so only the first moves to state and the comment line
              // is not emitted yet. Matching restarts over all with users one item shorter.
              // Example: users = [eol a; eol b; x] gives users [eol b; x] and state eol a ::
              // state.
              return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(all, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(second, remaining), FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(first, this.state)));
            }
          }
        }
        // Reached when users has one item, or when its first two items are not both end-of-line.
        // Only the head is tested from here on.
        if (this.users.TailOrNull != null) {
          remaining = this.users;
          second = remaining.HeadOrDefault;
          if (SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(second)) {
            second = remaining.HeadOrDefault;
            // One user line break is available. FirstEol, indent and Comment go to state, and
            // SecondEol is pushed back onto rest to be matched again with the remaining input.
            // The user line break is taken off users on this path.
            return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.SecondEol, this.rest), remaining.TailOrNull, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.Comment, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(indent, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.FirstEol, this.state)))));
          }
        }
        // No user line break leads, so users is returned unchanged and the full comment line goes
        // to state. Read oldest first, it is FirstEol, indent, Comment, SecondEol.
        return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(this.rest, this.users, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.SecondEol, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.Comment, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(indent, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.FirstEol, this.state))))));
      }
    }

    /// <summary>
    /// Emits a directive line made of FirstEol, directive and SecondEol. The held user line breaks
    /// decide whether SecondEol is written now or left at the front of the input.
    /// </summary>
    [Serializable]
    internal sealed class DeferredWhitespaceMatch : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>> {
      /// <summary>
      /// Output built so far, with the newest trivia at the head.
      /// </summary>
      public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> state;
      /// <summary>
      /// Held trivia, of which only leading end-of-line items are consumed; a non-end-of-line head
      /// stops any consumption.
      /// </summary>
      public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> users;
      /// <summary>
      /// Input still to be matched after this directive line.
      /// </summary>
      public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> rest;
      /// <summary>
      /// SecondEol is filled from the constructor argument eol2 and FirstEol from eol1, so callers
      /// pass the second line break before the first.
      /// </summary>
      public Microsoft.CodeAnalysis.SyntaxTrivia SecondEol;
      public Microsoft.CodeAnalysis.SyntaxTrivia FirstEol;
      public Microsoft.CodeAnalysis.SyntaxTrivia directive;
      
      /// <summary>
      /// Only stores its arguments; all the matching work happens in Invoke.
      /// </summary>
      [DebuggerNonUserCode]
      internal DeferredWhitespaceMatch(FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> state, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> users, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> rest, Microsoft.CodeAnalysis.SyntaxTrivia eol2, Microsoft.CodeAnalysis.SyntaxTrivia eol1, Microsoft.CodeAnalysis.SyntaxTrivia directive) {
        this.state = state;
        this.users = users;
        this.rest = rest;
        this.SecondEol = eol2;
        this.FirstEol = eol1;
        this.directive = directive;
      }

      public override FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>> Invoke(Unit unitVar) {
        FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> restate;
        FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> moved;
        Microsoft.CodeAnalysis.SyntaxTrivia second;
        Microsoft.CodeAnalysis.SyntaxTrivia first;
        FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> remaining;
        if (this.users.TailOrNull != null) {
          restate = this.users;
          if (restate.TailOrNull.TailOrNull != null) {
            moved = restate.TailOrNull;
            second = moved.HeadOrDefault;
            first = restate.HeadOrDefault;
            bool bothEol = false;
            if (SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(first)) {
              bothEol = SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(second);
            }
            if (bothEol) {
              remaining = moved.TailOrNull;
              second = moved.HeadOrDefault;
              first = restate.HeadOrDefault;
              // Both leading user breaks are consumed, and the whole line is emitted. Example:
              // users = [eol a; eol b; x] gives users [x] and state SecondEol :: directive ::
              // FirstEol :: state; eol a and eol b themselves are not copied to state.
              return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(this.rest, remaining, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.SecondEol, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.directive, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.FirstEol, this.state)))));
            }
          }
        }
        if (this.users.TailOrNull != null) {
          remaining = this.users;
          second = remaining.HeadOrDefault;
          // Exactly one usable user break: it is taken off users, and SecondEol goes back to the
          // front of rest so the next match sees it first. Only FirstEol and directive reach state
          // on this path.
          if (SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(second)) {
            FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> tail = remaining.TailOrNull;
            second = remaining.HeadOrDefault;
            return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.SecondEol, this.rest), tail, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.directive, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.FirstEol, this.state))));
          }
        }
        // No leading user break: users is unchanged and the full directive line goes to state at
        // once.
        return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(this.rest, this.users, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.SecondEol, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.directive, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.FirstEol, this.state)))));
      }
    }

    /// <summary>
    /// Follows the same three outcomes as DeferredWhitespaceMatch, but also carries a captured ws
    /// trivia that sits between the directive and SecondEol.
    /// </summary>
    [Serializable]
    internal sealed class SpacingTriviaContinuation : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>> {
      public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> state;
      public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> users;
      /// <summary>
      /// Whitespace emitted after directive; on the one-break path it travels back into the input
      /// together with SecondEol.
      /// </summary>
      public Microsoft.CodeAnalysis.SyntaxTrivia ws;
      public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> rest;
      public Microsoft.CodeAnalysis.SyntaxTrivia SecondEol;
      public Microsoft.CodeAnalysis.SyntaxTrivia FirstEol;
      public Microsoft.CodeAnalysis.SyntaxTrivia directive;
      
      /// <summary>
      /// Only stores its arguments, with ws passed right after users and eol2 before eol1.
      /// </summary>
      [DebuggerNonUserCode]
      internal SpacingTriviaContinuation(FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> state, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> users, Microsoft.CodeAnalysis.SyntaxTrivia ws, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> rest, Microsoft.CodeAnalysis.SyntaxTrivia eol2, Microsoft.CodeAnalysis.SyntaxTrivia eol1, Microsoft.CodeAnalysis.SyntaxTrivia directive) {
        this.state = state;
        this.users = users;
        this.ws = ws;
        this.rest = rest;
        this.SecondEol = eol2;
        this.FirstEol = eol1;
        this.directive = directive;
      }

      public override FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>> Invoke(Unit unitVar) {
        FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> restate;
        FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> moved;
        Microsoft.CodeAnalysis.SyntaxTrivia second;
        Microsoft.CodeAnalysis.SyntaxTrivia first;
        FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> remaining;
        if (this.users.TailOrNull != null) {
          restate = this.users;
          if (restate.TailOrNull.TailOrNull != null) {
            moved = restate.TailOrNull;
            second = moved.HeadOrDefault;
            first = restate.HeadOrDefault;
            bool bothEol = false;
            if (SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(first)) {
              bothEol = SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(second);
            }
            if (bothEol) {
              remaining = moved.TailOrNull;
              second = moved.HeadOrDefault;
              first = restate.HeadOrDefault;
              // Two breaks lead, so both are dropped from users. State gains, oldest first,
              // FirstEol, directive, ws and SecondEol.
              return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(this.rest, remaining, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.SecondEol, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.ws, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.directive, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.FirstEol, this.state))))));
            }
          }
        }
        if (this.users.TailOrNull != null) {
          remaining = this.users;
          second = remaining.HeadOrDefault;
          if (SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(second)) {
            FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> tail = remaining.TailOrNull;
            second = remaining.HeadOrDefault;
            // One break: ws is consed last, so the returned input reads ws, then SecondEol, then
            // the old rest. State gets only FirstEol and directive.
            return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.ws, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.SecondEol, this.rest)), tail, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.directive, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.FirstEol, this.state))));
          }
        }
        // No leading user break: users is kept, and ws and SecondEol are written straight after
        // the directive.
        return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(this.rest, this.users, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.SecondEol, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.ws, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.directive, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.FirstEol, this.state))))));
      }
    }

    /// <summary>
    /// Handles a directive with a single captured line end, emitting LineEnd then directive. When
    /// two user breaks lead, it instead moves one break to state and restarts matching over all.
    /// </summary>
    [Serializable]
    internal sealed class DirectiveCommentMatcher : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>> {
      public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> state;
      public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> users;
      public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> rest;
      /// <summary>
      /// The one line end captured with the directive; it enters state just before directive.
      /// </summary>
      public Microsoft.CodeAnalysis.SyntaxTrivia LineEnd;
      public Microsoft.CodeAnalysis.SyntaxTrivia directive;
      /// <summary>
      /// Input to resume from on the two-break path, in place of rest.
      /// </summary>
      public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> all;
      
      [DebuggerNonUserCode]
      internal DirectiveCommentMatcher(FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> state, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> users, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> rest, Microsoft.CodeAnalysis.SyntaxTrivia eol, Microsoft.CodeAnalysis.SyntaxTrivia directive, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> all) {
        this.state = state;
        this.users = users;
        this.rest = rest;
        this.LineEnd = eol;
        this.directive = directive;
        this.all = all;
      }

      public override FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>> Invoke(Unit unitVar) {
        FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> restate;
        FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> moved;
        Microsoft.CodeAnalysis.SyntaxTrivia second;
        Microsoft.CodeAnalysis.SyntaxTrivia first;
        FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> remaining;
        if (this.users.TailOrNull != null) {
          restate = this.users;
          if (restate.TailOrNull.TailOrNull != null) {
            moved = restate.TailOrNull;
            second = moved.HeadOrDefault;
            first = restate.HeadOrDefault;
            bool bothEol = false;
            if (SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(first)) {
              bothEol = SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(second);
            }
            if (bothEol) {
              remaining = moved.TailOrNull;
              second = moved.HeadOrDefault;
              first = restate.HeadOrDefault;
              // Same result shape as the two-break path of CommentLineMatcher. The first user
              // break goes to state, the second stays at the head of users, and neither LineEnd
              // nor directive is emitted on this path.
              return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(this.all, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(second, remaining), FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(first, this.state)));
            }
          }
        }
        if (this.users.TailOrNull != null) {
          remaining = this.users;
          second = remaining.HeadOrDefault;
          if (SyntaxKind.EndOfLineTrivia == CSharpExtensions.Kind(second)) {
            FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> tail = remaining.TailOrNull;
            second = remaining.HeadOrDefault;
            // One break: it is dropped from users and, unlike the other matchers here, nothing is
            // pushed back onto rest. State gains LineEnd then directive.
            return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(this.rest, tail, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.directive, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.LineEnd, this.state))));
          }
        }
        // Same state as the one-break path; the only difference is that users is kept whole.
        return FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>.Some(new Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(this.rest, this.users, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.directive, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>.Cons(this.LineEnd, this.state))));
      }
    }

    [Serializable]
    internal sealed partial class DirectiveMatchState : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>> {
      /// <summary>
      /// Holds the same captures as DirectiveCommentMatcher plus a ws trivia, as public fields set
      /// once by the constructor.
      /// </summary>
      public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> state;
      public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> users;
      public Microsoft.CodeAnalysis.SyntaxTrivia ws;
      public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> rest;
      public Microsoft.CodeAnalysis.SyntaxTrivia LineEnd;
      public Microsoft.CodeAnalysis.SyntaxTrivia directive;
      public FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> all;
      
      /// <summary>
      /// Arguments arrive as state, users, ws, rest, eol, directive, all. The eol argument is
      /// stored as LineEnd, and nothing is computed here.
      /// </summary>
      [DebuggerNonUserCode]
      internal DirectiveMatchState(FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> state, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> users, Microsoft.CodeAnalysis.SyntaxTrivia ws, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> rest, Microsoft.CodeAnalysis.SyntaxTrivia eol, Microsoft.CodeAnalysis.SyntaxTrivia directive, FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> all) {
        this.state = state;
        this.users = users;
        this.ws = ws;
        this.rest = rest;
        this.LineEnd = eol;
        this.directive = directive;
        this.all = all;
      }
    }
  }
}
