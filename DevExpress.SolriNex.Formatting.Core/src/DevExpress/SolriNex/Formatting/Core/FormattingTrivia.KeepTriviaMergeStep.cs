/*
 * Classifies and merges the trivia around a token, using curried F# function objects over
 * immutable F# lists. TriviaKindAssigner walks an existing trivia list and cuts it into runs, each
 * ending at a comment or preprocessor directive. It hands every run, and finally the leftover
 * tail, to changeTriviaKindState along with a running state. TriviaKindRecorder6 stores each
 * trivia–kind pair in a shared dictionary. KeepTriviaStep and KeepTriviaResolver merge an existing
 * list with a user list one element at a time, pushing onto an accumulator whose head is the
 * newest kept trivia; in several cases they pass the shortened lists on to nextFunc, and the
 * options and kinds dictionary travel from each step into the resolver it creates.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.OptimizedClosures;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace DevExpress.SolriNex.Formatting.Core
{
   public static partial class FormattingTrivia
   {
      internal sealed partial class TriviaKindAssigner : FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>
      {
         /// <summary>
         /// The while loop carries the four arguments forward, so list length adds no stack depth.
         /// stateList gathers trivia in reverse order, newest at its head, until a comment or
         /// directive closes the run. Example: exists [ws; comment; eol] pushes ws, then passes
         /// [comment; ws] with TriviaMiddle. It then pushes eol, reaches the empty list and passes
         /// [eol] with TriviaEnd, returning only the result list.
         /// </summary>
         public override FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> Invoke(FSharpList<SyntaxTrivia> exists, SyntaxUtils.TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> result)
         {
            while (true)
            {
               // A non-empty F# list has a non-null tail; only the empty list has a null
               // TailOrNull.
               if (exists.TailOrNull != null)
               {
                  FSharpList<SyntaxTrivia> fSharpList2 = exists;
                  SyntaxTrivia syntaxTrivia = fSharpList2.HeadOrDefault;
                  SyntaxKind syntaxKind = syntaxTrivia.Kind();
                  // Only these comment and directive kinds close a run. Whitespace, end-of-line
                  // and every other kind fall through and join the current run below.
                  if (syntaxKind == SyntaxKind.SingleLineCommentTrivia || syntaxKind == SyntaxKind.MultiLineCommentTrivia
                     || syntaxKind == SyntaxKind.SingleLineDocumentationCommentTrivia || syntaxKind == SyntaxKind.MultiLineDocumentationCommentTrivia
                     || syntaxKind == SyntaxKind.IfDirectiveTrivia || syntaxKind == SyntaxKind.ElifDirectiveTrivia
                     || syntaxKind == SyntaxKind.ElseDirectiveTrivia || syntaxKind == SyntaxKind.EndIfDirectiveTrivia
                     || syntaxKind == SyntaxKind.RegionDirectiveTrivia || syntaxKind == SyntaxKind.EndRegionDirectiveTrivia
                     || syntaxKind == SyntaxKind.ErrorDirectiveTrivia || syntaxKind == SyntaxKind.WarningDirectiveTrivia
                     || syntaxKind == SyntaxKind.LineDirectiveTrivia || syntaxKind == SyntaxKind.PragmaWarningDirectiveTrivia
                     || syntaxKind == SyntaxKind.PragmaChecksumDirectiveTrivia)
                  {
                     FSharpList<SyntaxTrivia> tailOrNull = fSharpList2.TailOrNull;
                     FSharpTypeFunc fSharpTypeFunc = changeTriviaKindState;
                     // The closing trivia goes at the head of the run, in front of the reversed
                     // trivia gathered before it.
                     FSharpList<SyntaxTrivia> triviaList = FSharpList<SyntaxTrivia>.Cons(syntaxTrivia, stateList);
                     // changeTriviaKindState is a generic F# value, so it is specialized to
                     // SyntaxTrivia and then applied to four curried arguments. It returns a tuple
                     // of the next state and the extended result.
                     Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>> tuple = FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>((FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>>>)fSharpTypeFunc.Specialize<SyntaxTrivia>(), currentState, SyntaxUtils.TriviaKind.TriviaMiddle, triviaList, result);
                     result = tuple.Item2;
                     // Clearing the run after each call keeps any trivia from being passed to
                     // changeTriviaKindState twice.
                     stateList = FSharpList<SyntaxTrivia>.Empty;
                     currentState = tuple.Item1;
                     exists = tailOrNull;
                     continue;
                  }
               }

               // Reached only once the list is exhausted. The final run, possibly empty, is
               // flushed with TriviaEnd, and the returned state is discarded.
               if (exists.TailOrNull == null)
               {
                  FSharpTypeFunc fSharpTypeFunc2 = changeTriviaKindState;
                  return FSharpFunc<SyntaxUtils.TriviaKind, SyntaxUtils.TriviaKind>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>((FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>>>)fSharpTypeFunc2.Specialize<SyntaxTrivia>(), currentState, SyntaxUtils.TriviaKind.TriviaEnd, stateList, result).Item2;
               }

               // Any other trivia simply joins the current run, and the loop moves on to the tail.
               FSharpList<SyntaxTrivia> fSharpList3 = exists;
               stateList = FSharpList<SyntaxTrivia>.Cons(fSharpList3.HeadOrDefault, stateList);
               exists = fSharpList3.TailOrNull;
            }
         }
      }

      /// <summary>
      /// Maps a (trivia, kind) pair to the trivia alone and records the pair in the captured
      /// dictionary as a side effect. Dictionary.Add throws if an equal trivia is already a key, so
      /// each trivia can be recorded only once per dictionary.
      /// </summary>
      [Serializable]
      internal sealed class TriviaKindRecorder6 : FSharpFunc<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>
      {
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map;

         [DebuggerNonUserCode]
         internal TriviaKindRecorder6(Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map)
         {
            this.map = map;
         }

         public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind> tupledArg)
         {
            SyntaxTrivia item = tupledArg.Item1;
            SyntaxUtils.TriviaKind item2 = tupledArg.Item2;
            map.Add(item, item2);
            return item;
         }
      }

      /// <summary>
      /// Decides one merge step from captured lists: exists holds the existing trivia, users the
      /// user trivia, and state the kept trivia with the newest at its head. The cases are tried in
      /// order, and the first match wins.
      /// </summary>
      [Serializable]
      internal sealed class KeepTriviaResolver : FSharpFunc<Unit, FSharpList<SyntaxTrivia>>
      {
         public KeepTriviaOptions general;

         public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds;

         /// <summary>
         /// Continuation that receives the remaining existing list, the remaining user list and the
         /// extended state.
         /// </summary>
         public FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> nextFunc;

         public FSharpList<SyntaxTrivia> exists;

         public FSharpList<SyntaxTrivia> users;

         /// <summary>
         /// Accumulator in reverse order: its head is the most recently kept trivia.
         /// </summary>
         public FSharpList<SyntaxTrivia> state;

         [DebuggerNonUserCode]
         internal KeepTriviaResolver(KeepTriviaOptions general, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> nextFunc, FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state)
         {
            this.general = general;
            this.kinds = kinds;
            this.nextFunc = nextFunc;
            this.exists = exists;
            this.users = users;
            this.state = state;
         }

         public override FSharpList<SyntaxTrivia> Invoke(Unit unitVar)
         {
            if (exists.TailOrNull != null)
            {
               FSharpList<SyntaxTrivia> fSharpList2 = exists;
               // This case needs a single existing whitespace and a user list that starts with an
               // end-of-line. The user's end-of-line is kept, and the whitespace stays in exists
               // for the next step. Example: exists [ws], users [eol; x] and state [] call
               // nextFunc with [ws], [x] and [eol].
               if (fSharpList2.TailOrNull.TailOrNull == null && users.TailOrNull != null)
               {
                  FSharpList<SyntaxTrivia> fSharpList3 = users;
                  SyntaxTrivia headOrDefault = fSharpList3.HeadOrDefault;
                  SyntaxTrivia headOrDefault2 = fSharpList2.HeadOrDefault;
                  if (headOrDefault2.Kind() == SyntaxKind.WhitespaceTrivia && headOrDefault.Kind() == SyntaxKind.EndOfLineTrivia)
                  {
                     FSharpList<SyntaxTrivia> fSharpList4 = fSharpList3.TailOrNull;
                     SyntaxTrivia headOrDefault3 = fSharpList3.HeadOrDefault;
                     return FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast(nextFunc, exists, fSharpList4, FSharpList<SyntaxTrivia>.Cons(headOrDefault3, state));
                  }
               }
            }

            if (exists.TailOrNull != null)
            {
               FSharpList<SyntaxTrivia> fSharpList5 = exists;
               // A lone existing end-of-line with no user trivia left is kept only if
               // checkCanKeepEOL accepts it, given the kept state, options and recorded kinds.
               // This branch returns without calling nextFunc.
               if (fSharpList5.TailOrNull.TailOrNull == null && users.TailOrNull == null)
               {
                  SyntaxTrivia headOrDefault5 = fSharpList5.HeadOrDefault;
                  if (headOrDefault5.Kind() == SyntaxKind.EndOfLineTrivia && checkCanKeepEOL(state, general, kinds, headOrDefault5))
                  {
                     SyntaxTrivia headOrDefault6 = fSharpList5.HeadOrDefault;
                     return FSharpList<SyntaxTrivia>.Cons(headOrDefault6, state);
                  }
               }
            }

            // While both lists have elements, one element is dropped from each and only the user's
            // trivia is kept. User trivia therefore replaces existing trivia position by position.
            if (users.TailOrNull != null)
            {
               FSharpList<SyntaxTrivia> fSharpList6 = users;
               if (exists.TailOrNull != null)
               {
                  FSharpList<SyntaxTrivia> fSharpList7 = exists;
                  SyntaxTrivia headOrDefault7 = fSharpList6.HeadOrDefault;
                  FSharpList<SyntaxTrivia> tailOrNull = fSharpList6.TailOrNull;
                  FSharpList<SyntaxTrivia> tailOrNull2 = fSharpList7.TailOrNull;
                  return FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast(nextFunc, tailOrNull2, tailOrNull, FSharpList<SyntaxTrivia>.Cons(headOrDefault7, state));
               }

               // The existing trivia is used up, so the remaining user trivia is reversed onto the
               // front of state to keep the newest-first order. Example: users [a; b] and state
               // [s] give [b; a; s].
               return ListModule.Append(ListModule.Reverse(users), state);
            }

            // No user trivia is left and the end-of-line case did not apply, so any remaining
            // existing trivia is dropped.
            return state;
         }
      }

      /// <summary>
      /// Runs one merge step. It first checks whether the last kept trivia ends a line; otherwise
      /// it hands the same arguments to a fresh KeepTriviaResolver.
      /// </summary>
      [Serializable]
      internal sealed class KeepTriviaStep : FSharpFunc<FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>
      {
         public KeepTriviaOptions general;

         public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds;

         [DebuggerNonUserCode]
         internal KeepTriviaStep(KeepTriviaOptions general, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds)
         {
            this.general = general;
            this.kinds = kinds;
         }

         public override FSharpList<SyntaxTrivia> Invoke(FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> nextFunc, FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state)
         {
            // flag is set when the newest kept trivia is an end-of-line or a directive. Comments,
            // whitespace and an empty state leave it false.
            bool flag = false;
            if (state.TailOrNull != null)
            {
               SyntaxTrivia syntaxTrivia = state.HeadOrDefault;
               switch (syntaxTrivia.Kind())
               {
                  case SyntaxKind.EndOfLineTrivia:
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
                     flag = true;
                     break;
               }
            }

            if (exists.TailOrNull != null)
            {
               FSharpList<SyntaxTrivia> fSharpList3 = exists;
               // A lone existing whitespace with no user trivia left is kept right after such a
               // line end, and the merge stops here. Example: exists [ws], users [] and state
               // [eol; s] return [ws; eol; s].
               if (fSharpList3.TailOrNull.TailOrNull == null && users.TailOrNull == null)
               {
                  SyntaxTrivia headOrDefault = fSharpList3.HeadOrDefault;
                  if (headOrDefault.Kind() == SyntaxKind.WhitespaceTrivia && flag)
                  {
                     return FSharpList<SyntaxTrivia>.Cons(headOrDefault, state);
                  }
               }
            }

            // The resolver captures the same values and is invoked at once; F# represents unit as
            // null, so null is passed.
            FSharpFunc<Unit, FSharpList<SyntaxTrivia>> resolver = new KeepTriviaResolver(general, kinds, nextFunc, exists, users, state);
            return resolver.Invoke(null);
         }
      }

      [Serializable]
      internal sealed partial class CommentSpacingRule : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>
      {
         /// <summary>
         /// Deferred lookup that yields an optional trivia; as a function of unit, it runs only
         /// when invoked.
         /// </summary>
         public FSharpFunc<Unit, FSharpOption<SyntaxTrivia>> userInd;

         public FSharpList<SyntaxTrivia> users;

         public FSharpList<SyntaxTrivia> state;

         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         public SyntaxTrivia FirstTrivia;

         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         public FSharpList<SyntaxTrivia> rest;

         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         public SyntaxTrivia SecondEol;

         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         public SyntaxTrivia FirstEol;

         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         public SyntaxTrivia Comment;

         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         public FSharpList<SyntaxTrivia> all;

         /// <summary>
         /// Parameters map to fields under different names: ws to FirstTrivia, eol1 to FirstEol,
         /// eol2 to SecondEol and cmt to Comment. userInd, users, state, rest and all keep their
         /// names.
         /// </summary>
         [DebuggerNonUserCode]
         internal CommentSpacingRule(FSharpFunc<Unit, FSharpOption<SyntaxTrivia>> userInd, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia ws, FSharpList<SyntaxTrivia> rest, SyntaxTrivia eol2, SyntaxTrivia eol1, SyntaxTrivia cmt, FSharpList<SyntaxTrivia> all)
         {
            this.userInd = userInd;
            this.users = users;
            this.state = state;
            this.FirstTrivia = ws;
            this.rest = rest;
            this.SecondEol = eol2;
            this.FirstEol = eol1;
            this.Comment = cmt;
            this.all = all;
         }
      }
   }
}
