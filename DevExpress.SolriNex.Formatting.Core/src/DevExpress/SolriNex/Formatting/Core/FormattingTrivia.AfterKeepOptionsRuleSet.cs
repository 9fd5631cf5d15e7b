/*
 * Merges an existing trivia list and a user trivia list into an accumulator, following end-of-line
 * and whitespace rules, and carries captured formatting values through a chain of type-argument
 * steps. AfterKeepOptionsFilter.Invoke walks both lists together. On each pass it either produces
 * a new (existing, user, accumulated) triple or returns the accumulator. The accumulator is built
 * by consing, so its newest trivia sits at the front. DirectiveRuleSet and RuleSetHolder take
 * their type arguments one at a time, and each Specialize copies the same nine captured values
 * forward together with the object that created it.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using System.Linq;
namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        internal sealed partial class AfterKeepOptionsFilter : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>
        {
            /// <summary>
            /// For F# lists a null TailOrNull marks the empty list, so "TailOrNull != null" means
            /// non-empty and "TailOrNull.TailOrNull == null" means exactly one element. Existing
            /// trivia reach the result only through the end-of-line and whitespace rules. Example:
            /// with exists [EOL, EOL, X], users [EOL, Y] and the line break keepable, the first
            /// pass gives state [EOL], users [Y], exists [EOL, X]. The lockstep step then gives
            /// state [Y, EOL], users empty, exists [X], and the next pass returns [Y, EOL].
            /// </summary>
            public override FSharpList<SyntaxTrivia> Invoke(FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state)
            {
                while (true)
                {
                    // Stays null, which is F# None, when no rule matches; the fallback steps at
                    // the bottom of the loop then decide.
                    FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> next = null;
                    // The rules that look at two leading existing trivia need at least two
                    // elements.
                    if (exists.TailOrNull != null && exists.TailOrNull.TailOrNull != null)
                    {
                        SyntaxTrivia first = exists.HeadOrDefault;
                        SyntaxTrivia second = exists.TailOrNull.HeadOrDefault;
                        FSharpList<SyntaxTrivia> rest = exists.TailOrNull.TailOrNull;
                        // With two consecutive existing line breaks, the first is accumulated only
                        // if checkCanKeepEOL allows it given the state so far. The existing list
                        // then advances by one, so the second line break is judged on the next
                        // pass.
                        if (first.Kind() == SyntaxKind.EndOfLineTrivia && second.Kind() == SyntaxKind.EndOfLineTrivia)
                        {
                            bool canKeep = FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, first);
                            FSharpList<SyntaxTrivia> newState = canKeep ? FSharpList<SyntaxTrivia>.Cons(first, state) : state;
                            FSharpList<SyntaxTrivia> newUsers = users;
                            // A kept existing line break takes the place of a leading user line
                            // break, so the user's one is dropped and the two are not both
                            // accumulated. When the existing one is not kept, the user list is
                            // left untouched.
                            if (users.TailOrNull != null && users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia && canKeep)
                            {
                                newUsers = users.TailOrNull;
                            }
                            next = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(second, rest), newUsers, newState));
                        }
                        else if (rest.TailOrNull == null && first.Kind() == SyntaxKind.EndOfLineTrivia && second.Kind() == SyntaxKind.WhitespaceTrivia)
                        {
                            // A final line break followed by whitespace in the existing list is
                            // handed to TriviaStateProducer, built from the filter's keepOpts and
                            // kinds and the current lists. Its result, which may be None, becomes
                            // the next step.
                            FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> producer = new FormattingTrivia.TriviaStateProducer(keepOpts, kinds, users, state, second, first);
                            next = producer.Invoke(null);
                        }
                    }
                    // A lone trailing existing whitespace stays in the existing list while leading
                    // user line breaks move into the accumulator one per pass. A non-empty user
                    // list that does not start with a line break leaves next as None.
                    if (next == null && exists.TailOrNull != null && exists.TailOrNull.TailOrNull == null && exists.HeadOrDefault.Kind() == SyntaxKind.WhitespaceTrivia)
                    {
                        SyntaxTrivia whitespace = exists.HeadOrDefault;
                        // With no user trivia left, the whitespace joins the accumulator and
                        // getState builds the next step from that list.
                        if (users.TailOrNull == null)
                        {
                            next = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(whitespace, state));
                        }
                        else if (users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia)
                        {
                            // When the user list is down to one line break, that line break is
                            // left out and only the whitespace is passed to getState.
                            if (users.TailOrNull.TailOrNull == null)
                            {
                                next = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(FSharpList<SyntaxTrivia>.Cons(whitespace, state));
                            }
                            else
                            {
                                // The user line break moves to the accumulator, and the whitespace
                                // remains the sole existing trivia, so this rule applies again on
                                // the next pass.
                                next = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(whitespace, FSharpList<SyntaxTrivia>.Empty), users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(users.HeadOrDefault, state)));
                            }
                        }
                    }
                    // When existing trivia are exhausted, leading user line breaks move into the
                    // accumulator one by one. A user list down to a single line break has that
                    // line break left out: users [EOL, EOL] adds one EOL, then getState builds
                    // from the accumulator alone.
                    if (next == null && exists.TailOrNull == null && users.TailOrNull != null && users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia)
                    {
                        if (users.TailOrNull.TailOrNull == null)
                        {
                            next = FormattingTrivia.getState<FSharpList<SyntaxTrivia>, SyntaxTrivia, SyntaxTrivia>(state);
                        }
                        else
                        {
                            next = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Empty, users.TailOrNull, FSharpList<SyntaxTrivia>.Cons(users.HeadOrDefault, state)));
                        }
                    }
                    // All three lists are replaced together before the next pass.
                    if (next != null)
                    {
                        exists = next.Value.Item1;
                        users = next.Value.Item2;
                        state = next.Value.Item3;
                        continue;
                    }
                    // No rule applied and no user trivia remain, so the accumulator is the result.
                    if (users.TailOrNull == null)
                    {
                        return state;
                    }
                    if (exists.TailOrNull == null)
                    {
                        // With no existing trivia to align against, the remaining user trivia go
                        // in front of the accumulator in reverse, which keeps the newest-first
                        // order. Example: users [A, B] with state [S] gives [B, A, S].
                        return ListModule.Append<SyntaxTrivia>(ListModule.Reverse<SyntaxTrivia>(users), state);
                    }
                    // Both lists are non-empty and no rule matched, so the user trivia is
                    // accumulated, the existing one is skipped, and both lists advance in step.
                    state = FSharpList<SyntaxTrivia>.Cons(users.HeadOrDefault, state);
                    users = users.TailOrNull;
                    exists = exists.TailOrNull;
                }
            }
        }
        /// <summary>
        /// A type-level closure over nine formatting values. Specialize&lt;TFirst&gt; fixes the
        /// first type argument and hands everything to a RuleSetHolder&lt;TFirst&gt;, passing
        /// itself along as gen.
        /// </summary>
        [Serializable]
        internal sealed class DirectiveRuleSet : FSharpTypeFunc
        {
            /// <summary>
            /// Shared unchanged by each specialization step; the other fields are functions and
            /// type functions passed on as they are.
            /// </summary>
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
            /// Only stores the captured values; none of them is invoked here.
            /// </summary>
            [DebuggerNonUserCode]
            internal DirectiveRuleSet(FormattingTrivia.KeepTriviaOptions keepOpts, FSharpFunc<int, FSharpList<SyntaxTrivia>> getEOLs, FSharpTypeFunc isTrivia, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator, FSharpTypeFunc defaultValue, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> getBetweenCount, FSharpTypeFunc getNewRemovedEols)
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
            /// Every call builds a new holder; nothing is cached between calls.
            /// </summary>
            [DebuggerNonUserCode]
            public override object Specialize<TFirst>()
            {
                return new FormattingTrivia.RuleSetHolder<TFirst>(keepOpts, getEOLs, isTrivia, getSeparator, defaultValue, getBeforeCount, getAfterCount, getBetweenCount, getNewRemovedEols, this);
            }
        }
        /// <summary>
        /// The second step of the type-argument chain, holding the same captured values plus the
        /// DirectiveRuleSet that created it.
        /// </summary>
        [Serializable]
        internal sealed class RuleSetHolder<TFirst> : FSharpTypeFunc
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
            /// The DirectiveRuleSet this holder came from, forwarded unchanged to the factory.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.DirectiveRuleSet gen;
            [DebuggerNonUserCode]
            internal RuleSetHolder(FormattingTrivia.KeepTriviaOptions keepOpts, FSharpFunc<int, FSharpList<SyntaxTrivia>> getEOLs, FSharpTypeFunc isTrivia, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator, FSharpTypeFunc defaultValue, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> getBetweenCount, FSharpTypeFunc getNewRemovedEols, FormattingTrivia.DirectiveRuleSet gen)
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
                this.gen = gen;
            }
            /// <summary>
            /// Fixes the second type argument and returns a RuleSetFactory&lt;TFirst, TSecond&gt;
            /// that receives every captured value, gen and this holder, so the factory can reach
            /// both earlier steps.
            /// </summary>
            [DebuggerNonUserCode]
            public override object Specialize<TSecond>()
            {
                return new FormattingTrivia.RuleSetFactory<TFirst, TSecond>(keepOpts, getEOLs, isTrivia, getSeparator, defaultValue, getBeforeCount, getAfterCount, getBetweenCount, getNewRemovedEols, gen, this);
            }
        }
    }
}
