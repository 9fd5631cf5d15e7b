/*
 * Merges two trivia lists into one output list, called state, that is built in reverse: each kept
 * item is pushed onto its head. TriviaKeepFilter is the step function. It takes a continuation,
 * the two lists still to walk and the state. It keeps a lone whitespace that follows a line break
 * or directive, and otherwise hands the work to KeepTriviaThunk. The thunk matches line breaks and
 * either calls the continuation with shorter lists or returns the finished state.
 * LeadingIndentFolder and KeepEolFolder each hold the captured pieces of one run and always return
 * Some of a triple: two trivia lists still to process and the new reversed state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        internal sealed partial class KeepTriviaThunk : FSharpFunc<Unit, FSharpList<SyntaxTrivia>>
        {
            /// <summary>
            /// Tries its cases in order, and a case whose kind test fails falls through to the
            /// next. So a lone existing whitespace whose user head is not a line break ends up in
            /// the lock-step walk below.
            /// </summary>
            public override FSharpList<SyntaxTrivia> Invoke(Unit unitVar)
            {
                // A single whitespace followed by a line break in the user trivia: keep the line break
                if (!exists.IsEmpty && exists.Tail.IsEmpty && !users.IsEmpty) {
                    SyntaxTrivia user = users.Head;
                    if (exists.Head.Kind() == SyntaxKind.WhitespaceTrivia && user.Kind() == SyntaxKind.EndOfLineTrivia) {
                        // The existing whitespace is passed on unconsumed while the user line
                        // break is pushed, so the next step sees the same single whitespace
                        // against the rest of the user trivia.
                        return FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(nextFunc, exists, users.Tail, FSharpList<SyntaxTrivia>.Cons(user, state));
                    }
                }
                // A single line break with nothing left in the user trivia
                if (!exists.IsEmpty && exists.Tail.IsEmpty && users.IsEmpty) {
                    SyntaxTrivia eol = exists.Head;
                    // checkCanKeepEOL decides using the options, the kind map and the state. When
                    // it refuses, control reaches the final return and this line break is left
                    // out.
                    if (eol.Kind() == SyntaxKind.EndOfLineTrivia && FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol)) {
                        return FSharpList<SyntaxTrivia>.Cons(eol, state);
                    }
                }
                if (!users.IsEmpty) {
                    // When the existing trivia runs out, the remaining user trivia is reversed
                    // before it goes in front of state, so it keeps its order once state is read
                    // back: users [a, b] on state [x] gives [b, a, x].
                    if (!exists.IsEmpty) {
                        // Walks both lists in lock step: each step drops one existing item and
                        // pushes the matching user item, so the user trivia wins item for item.
                        return FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(nextFunc, exists.Tail, users.Tail, FSharpList<SyntaxTrivia>.Cons(users.Head, state));
                    }
                    // keep user trivia by default
                    return ListModule.Append(ListModule.Reverse(users), state);
                }
                // No user trivia is left here, so any existing trivia still unmatched is not
                // emitted.
                return state;
            }
        }

        /// <summary>
        /// Four-argument step: a continuation, existing trivia, user trivia and reversed state. The
        /// continuation is what KeepTriviaThunk calls to take the next step.
        /// </summary>
        internal sealed class TriviaKeepFilter : OptimizedClosures.FSharpFunc<FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>
        {
            /// <summary>
            /// Passed unchanged to KeepTriviaThunk, which uses it and kinds when it calls
            /// checkCanKeepEOL.
            /// </summary>
            public FormattingTrivia.KeepTriviaOptions keepOpts;

            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds;

            [DebuggerNonUserCode()]
            internal TriviaKeepFilter(FormattingTrivia.KeepTriviaOptions keepOpts, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds)
            {
                this.keepOpts = keepOpts;
                this.kinds = kinds;
            }

            public override FSharpList<SyntaxTrivia> Invoke(FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> nextFunc, FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state)
            {
                // The state starts with a line break or a preprocessor directive
                bool atLineStart = false;
                // Because state is reversed, its head is the most recently emitted trivia; an
                // empty state never counts as a line start.
                if (!state.IsEmpty) {
                    SyntaxKind kind = state.Head.Kind();
                    // The two range tests rely on the numeric order of SyntaxKind members, so any
                    // kind whose value lies between the bounds counts here.
                    atLineStart = kind == SyntaxKind.EndOfLineTrivia
                        || (kind >= SyntaxKind.IfDirectiveTrivia && kind <= SyntaxKind.EndRegionDirectiveTrivia)
                        || (kind >= SyntaxKind.ErrorDirectiveTrivia && kind <= SyntaxKind.PragmaChecksumDirectiveTrivia);
                }
                // A lone existing whitespace with no user trivia left is kept when it starts a
                // line, which preserves indentation after a break or directive.
                if (!exists.IsEmpty && exists.Tail.IsEmpty && users.IsEmpty) {
                    SyntaxTrivia ws = exists.Head;
                    if (ws.Kind() == SyntaxKind.WhitespaceTrivia && atLineStart) {
                        return FSharpList<SyntaxTrivia>.Cons(ws, state);
                    }
                }
                // All other inputs go to KeepTriviaThunk, which is built from the same values and
                // run at once.
                FSharpFunc<Unit, FSharpList<SyntaxTrivia>> thunk = new KeepTriviaThunk(keepOpts, kinds, nextFunc, exists, users, state);
                return thunk.Invoke(null);
            }
        }

        /// <summary>
        /// Emits its captured pieces in the forward order eol1, indentation, cmt, eol2 by pushing
        /// them in reverse onto state. Depending on how the user trivia starts, it emits all four
        /// pieces, stops after cmt, or emits only a user line break.
        /// </summary>
        internal sealed class LeadingIndentFolder : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>
        {
            /// <summary>
            /// Yields the user's indentation on demand; when it gives None, ws is used in its
            /// place.
            /// </summary>
            public FSharpFunc<Unit, FSharpOption<SyntaxTrivia>> userInd;

            public FSharpList<SyntaxTrivia> users;

            public FSharpList<SyntaxTrivia> state;

            public SyntaxTrivia ws;

            public FSharpList<SyntaxTrivia> rest;

            public SyntaxTrivia eol2;

            public SyntaxTrivia eol1;

            public SyntaxTrivia cmt;

            /// <summary>
            /// Handed back unchanged when only a user line break is emitted, so none of the
            /// captured pieces are consumed in that step.
            /// </summary>
            public FSharpList<SyntaxTrivia> all;

            [DebuggerNonUserCode()]
            internal LeadingIndentFolder(FSharpFunc<Unit, FSharpOption<SyntaxTrivia>> userInd, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia ws, FSharpList<SyntaxTrivia> rest, SyntaxTrivia eol2, SyntaxTrivia eol1, SyntaxTrivia cmt, FSharpList<SyntaxTrivia> all)
            {
                this.userInd = userInd;
                this.users = users;
                this.state = state;
                this.ws = ws;
                this.rest = rest;
                this.eol2 = eol2;
                this.eol1 = eol1;
                this.cmt = cmt;
                this.all = all;
            }

            public override FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar)
            {
                SyntaxTrivia indent = Operators.DefaultArg(userInd.Invoke(null), ws);
                // Two line breaks in a row
                if (!users.IsEmpty && !users.Tail.IsEmpty) {
                    SyntaxTrivia first = users.Head;
                    SyntaxTrivia second = users.Tail.Head;
                    if (first.Kind() == SyntaxKind.EndOfLineTrivia && second.Kind() == SyntaxKind.EndOfLineTrivia) {
                        // Only the first user line break is emitted. The second is kept at the
                        // head of the user list, rebuilt equal to users.Tail, so the next step
                        // sees it again.
                        return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(
                            new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(
                                all,
                                FSharpList<SyntaxTrivia>.Cons(second, users.Tail.Tail),
                                FSharpList<SyntaxTrivia>.Cons(first, state)));
                    }
                }
                // A single user line break: eol1, indentation and cmt are emitted, and eol2 goes
                // back in front of rest. users is passed on unchanged, so its line break is still
                // there for the next step.
                if (!users.IsEmpty && users.Head.Kind() == SyntaxKind.EndOfLineTrivia) {
                    return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(
                        new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(
                            FSharpList<SyntaxTrivia>.Cons(eol2, rest),
                            users,
                            FSharpList<SyntaxTrivia>.Cons(cmt, FSharpList<SyntaxTrivia>.Cons(indent, FSharpList<SyntaxTrivia>.Cons(eol1, state)))));
                }
                // No user line break at the head: all four pieces go out, and reading state
                // forward afterwards gives eol1, indentation, cmt, eol2.
                return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(
                    new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(
                        rest,
                        users,
                        FSharpList<SyntaxTrivia>.Cons(eol2, FSharpList<SyntaxTrivia>.Cons(cmt, FSharpList<SyntaxTrivia>.Cons(indent, FSharpList<SyntaxTrivia>.Cons(eol1, state))))));
            }
        }

        /// <summary>
        /// Same step shape as LeadingIndentFolder, but for a run of eol1, directive, ws, eol2; here
        /// ws is emitted as captured, with no user indentation in its place.
        /// </summary>
        internal sealed class KeepEolFolder : FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>
        {
            public FSharpList<SyntaxTrivia> users;

            public FSharpList<SyntaxTrivia> state;

            public SyntaxTrivia ws;

            public FSharpList<SyntaxTrivia> rest;

            public SyntaxTrivia eol2;

            public SyntaxTrivia eol1;

            public SyntaxTrivia directive;

            [DebuggerNonUserCode()]
            internal KeepEolFolder(FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state, SyntaxTrivia ws, FSharpList<SyntaxTrivia> rest, SyntaxTrivia eol2, SyntaxTrivia eol1, SyntaxTrivia directive)
            {
                this.users = users;
                this.state = state;
                this.ws = ws;
                this.rest = rest;
                this.eol2 = eol2;
                this.eol1 = eol1;
                this.directive = directive;
            }

            public override FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> Invoke(Unit unitVar)
            {
                // Two line breaks in a row: drop both
                if (!users.IsEmpty && !users.Tail.IsEmpty) {
                    SyntaxTrivia first = users.Head;
                    SyntaxTrivia second = users.Tail.Head;
                    if (first.Kind() == SyntaxKind.EndOfLineTrivia && second.Kind() == SyntaxKind.EndOfLineTrivia) {
                        // The whole run goes out in the forward order eol1, directive, ws, eol2.
                        return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(
                            new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(
                                rest,
                                users.Tail.Tail,
                                FSharpList<SyntaxTrivia>.Cons(eol2, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(eol1, state))))));
                    }
                }
                // One user line break: only eol1 and directive are emitted. ws and eol2 go back in
                // front of rest in that order, and the user break is consumed.
                if (!users.IsEmpty && users.Head.Kind() == SyntaxKind.EndOfLineTrivia) {
                    return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(
                        new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(
                            FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(eol2, rest)),
                            users.Tail,
                            FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(eol1, state))));
                }
                // No user line break at the head: users passes on untouched and the full run is
                // emitted as in the two-break case.
                return FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(
                    new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(
                        rest,
                        users,
                        FSharpList<SyntaxTrivia>.Cons(eol2, FSharpList<SyntaxTrivia>.Cons(ws, FSharpList<SyntaxTrivia>.Cons(directive, FSharpList<SyntaxTrivia>.Cons(eol1, state))))));
            }
        }
    }
}
