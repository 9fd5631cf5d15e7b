/*
 * Merges two lists of trivia, exists and users, into one accumulated list, with special handling
 * of line breaks and whitespace. It also holds a set of captured helpers so they can be
 * specialized for two type arguments in turn. EolTriviaMerger walks both lists together in a loop.
 * It tries several end-of-line and whitespace rules first, then falls back to taking one users
 * item per exists item. It prepends each item it keeps to state, so the result comes back newest
 * first. DirectiveTriviaWalker and TriviaBuffer carry the same captured functions: specializing
 * the first yields a TriviaBuffer, and specializing that yields a TriviaRuleFactory.
 */
using CSharpExtensions = Microsoft.CodeAnalysis.CSharpExtensions;
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static SyntaxUtils;
using LO = Microsoft.FSharp.Collections.ListModule;
using CSK = Microsoft.CodeAnalysis.CSharp.SyntaxKind;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        internal sealed partial class EolTriviaMerger : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>
        {
            /// <summary>
            /// Each pass tests the heads of exists and users against the rules below, in order. The
            /// first rule that yields a triple replaces all three lists and restarts the loop. An
            /// F# None option is null, so gs == null means no rule matched. The loop stands in for
            /// recursion, so long lists do not deepen the stack.
            /// </summary>
            public override FSharpList<SyntaxTrivia> Invoke(FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state)
            {
                while (true)
                {
                    FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> gs = null;
                    // Two line breaks in a row in exists. The first is kept only if
                    // checkCanKeepEOL allows it given the current state. Only one exists item is
                    // consumed per pass, so for breaks b1, b2, b3 both b1 and b2 are checked, and
                    // b3 falls through to the later rules.
                    if (!exists.IsEmpty && !exists.TailOrNull.IsEmpty && CSharpExtensions.IsKind(exists.HeadOrDefault, CSK.EndOfLineTrivia) && CSharpExtensions.IsKind(exists.TailOrNull.HeadOrDefault, CSK.EndOfLineTrivia))
                    {
                        SyntaxTrivia eol = exists.HeadOrDefault;
                        bool canKeep = FormattingTrivia.checkCanKeepEOL(state, this.keepOpts, this.kinds, eol);
                        FSharpList<SyntaxTrivia> newState = canKeep ? new FSharpList<SyntaxTrivia>(eol, state) : state;
                        // A leading line break in users is consumed only when the existing break
                        // was kept, so the same break is not emitted twice.
                        FSharpList<SyntaxTrivia> newUsers = (!users.IsEmpty && CSharpExtensions.IsKind(users.HeadOrDefault, CSK.EndOfLineTrivia) && canKeep) ? users.TailOrNull : users;
                        gs = new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(exists.TailOrNull, newUsers, newState));
                    }
                    // Exactly two items left, a line break then whitespace. EndOfLineKeeper
                    // receives them separately and decides; if it returns None, the remaining
                    // rules are tried.
                    if (gs == null && !exists.IsEmpty && !exists.TailOrNull.IsEmpty && exists.TailOrNull.TailOrNull.IsEmpty && CSharpExtensions.IsKind(exists.HeadOrDefault, CSK.EndOfLineTrivia) && CSharpExtensions.IsKind(exists.TailOrNull.HeadOrDefault, CSK.WhitespaceTrivia))
                    {
                        // The null argument is the F# unit value.
                        gs = new FormattingTrivia.EndOfLineKeeper(this.keepOpts, this.kinds, users, state, exists.TailOrNull.HeadOrDefault, exists.HeadOrDefault).Invoke(null);
                    }
                    // A single whitespace item left in exists. With no users trivia, or with a
                    // lone users line break, the whitespace is pushed onto state and getState
                    // produces the next step. If that break is followed by more users trivia, the
                    // break moves to state and the whitespace stays pending. For users [eol, x],
                    // the next pass sees exists [ws] and users [x], and the fallback then takes x
                    // in place of ws.
                    if (gs == null && !exists.IsEmpty && exists.TailOrNull.IsEmpty && CSharpExtensions.IsKind(exists.HeadOrDefault, CSK.WhitespaceTrivia))
                    {
                        SyntaxTrivia ws = exists.HeadOrDefault;
                        if (users.IsEmpty)
                        {
                            gs = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(new FSharpList<SyntaxTrivia>(ws, state));
                        }
                        else if (CSharpExtensions.IsKind(users.HeadOrDefault, CSK.EndOfLineTrivia))
                        {
                            gs = users.TailOrNull.IsEmpty
                                ? FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(new FSharpList<SyntaxTrivia>(ws, state))
                                : new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(new FSharpList<SyntaxTrivia>(ws, FSharpList<SyntaxTrivia>.Empty), users.TailOrNull, new FSharpList<SyntaxTrivia>(users.HeadOrDefault, state)));
                        }
                    }
                    // exists is exhausted and users starts with a line break. A lone trailing
                    // break is not added, and state alone goes to getState. Otherwise the break
                    // moves onto state and the loop continues.
                    if (gs == null && exists.IsEmpty && !users.IsEmpty && CSharpExtensions.IsKind(users.HeadOrDefault, CSK.EndOfLineTrivia))
                    {
                        gs = users.TailOrNull.IsEmpty
                            ? FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(state)
                            : new FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Empty, users.TailOrNull, new FSharpList<SyntaxTrivia>(users.HeadOrDefault, state)));
                    }
                    // Copy the triple back into the loop variables and try the rules again from
                    // the top.
                    if (gs != null)
                    {
                        exists = gs.Value.Item1;
                        users = gs.Value.Item2;
                        state = gs.Value.Item3;
                        continue;
                    }
                    // No rule matched. Once users is empty, anything left in exists is discarded
                    // and the accumulator is the result.
                    if (users.IsEmpty)
                    {
                        return state;
                    }
                    if (exists.IsEmpty)
                    {
                        // Reversing users before appending keeps the same newest-first order as
                        // pushing each item onto state: users [a, b] over state s gives [b, a,
                        // s...].
                        return LO.Append<SyntaxTrivia>(LO.Reverse<SyntaxTrivia>(users), state);
                    }
                    // Otherwise each users item takes the place of one exists item: the users item
                    // is kept and the exists item is skipped, so both lists advance by one.
                    state = new FSharpList<SyntaxTrivia>(users.HeadOrDefault, state);
                    users = users.TailOrNull;
                    exists = exists.TailOrNull;
                }
            }
        }

        /// <summary>
        /// Generic function value whose first type argument is still open. It only holds the keep
        /// options and eight captured helpers and passes them on when specialized.
        /// </summary>
        [Serializable]
        internal sealed class DirectiveTriviaWalker : FSharpTypeFunc
        {
            public FormattingTrivia.KeepTriviaOptions keepOpts;

            /// <summary>
            /// Maps an int to a list of trivia. Like each captured field here, the walker only
            /// stores it and forwards it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpList<SyntaxTrivia>> getEOLs;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpTypeFunc isTrivia;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpTypeFunc defaultValue;

            /// <summary>
            /// The before, after and between counters each map optional trivia to an optional int
            /// and are forwarded unchanged.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> getBetweenCount;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpTypeFunc getNewRemovedEols;

            /// <summary>
            /// Only stores each argument in its matching field; nothing is checked or transformed.
            /// </summary>
            [DebuggerNonUserCode]
            internal DirectiveTriviaWalker(FormattingTrivia.KeepTriviaOptions keepOpts, FSharpFunc<int, FSharpList<SyntaxTrivia>> getEOLs, FSharpTypeFunc isTrivia, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator, FSharpTypeFunc defaultValue, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> getBetweenCount, FSharpTypeFunc getNewRemovedEols)
            {
                this.keepOpts = keepOpts;
                this.getEOLs = getEOLs;
                this.isTrivia = isTrivia;
                this.getSeparator = getSeparator;
                this.defaultValue = defaultValue;
                this.getBeforeCount = getBeforeCount;
                this.getAfterCount = getAfterCount;
                this.getBetweenCount = getBetweenCount;
                this.getNewRemovedEols = getNewRemovedEols;
            }

            /// <summary>
            /// Fixes the first type argument and returns a TriviaBuffer with the same captures plus
            /// this walker, so a second Specialize call can fix the other type argument.
            /// </summary>
            [DebuggerNonUserCode]
            public override object Specialize<TFirst>()
            {
                return new FormattingTrivia.TriviaBuffer<TFirst>(this.keepOpts, this.getEOLs, this.isTrivia, this.getSeparator, this.defaultValue, this.getBeforeCount, this.getAfterCount, this.getBetweenCount, this.getNewRemovedEols, this);
            }
        }

        /// <summary>
        /// Middle step of the two-stage specialization: TFirst is fixed and the second type
        /// argument is still open.
        /// </summary>
        [Serializable]
        internal sealed class TriviaBuffer<TFirst> : FSharpTypeFunc
        {
            public FormattingTrivia.KeepTriviaOptions keepOpts;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpList<SyntaxTrivia>> getEOLs;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpTypeFunc isTrivia;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpTypeFunc defaultValue;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> getBetweenCount;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpTypeFunc getNewRemovedEols;

            /// <summary>
            /// The walker that created this buffer, kept so the final factory can reach it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.DirectiveTriviaWalker BaseRules;

            /// <summary>
            /// Stores the walker's captures unchanged along with the walker itself.
            /// </summary>
            [DebuggerNonUserCode]
            internal TriviaBuffer(FormattingTrivia.KeepTriviaOptions keepOpts, FSharpFunc<int, FSharpList<SyntaxTrivia>> getEOLs, FSharpTypeFunc isTrivia, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator, FSharpTypeFunc defaultValue, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> getBetweenCount, FSharpTypeFunc getNewRemovedEols, FormattingTrivia.DirectiveTriviaWalker baseRules)
            {
                this.keepOpts = keepOpts;
                this.getEOLs = getEOLs;
                this.isTrivia = isTrivia;
                this.getSeparator = getSeparator;
                this.defaultValue = defaultValue;
                this.getBeforeCount = getBeforeCount;
                this.getAfterCount = getAfterCount;
                this.getBetweenCount = getBetweenCount;
                this.getNewRemovedEols = getNewRemovedEols;
                this.BaseRules = baseRules;
            }

            /// <summary>
            /// Fixes the second type argument and returns a TriviaRuleFactory for both types. It
            /// receives every capture, the originating walker and this buffer.
            /// </summary>
            [DebuggerNonUserCode]
            public override object Specialize<TSecond>()
            {
                return new FormattingTrivia.TriviaRuleFactory<TFirst, TSecond>(this.keepOpts, this.getEOLs, this.isTrivia, this.getSeparator, this.defaultValue, this.getBeforeCount, this.getAfterCount, this.getBetweenCount, this.getNewRemovedEols, this.BaseRules, this);
            }
        }
    }
}
