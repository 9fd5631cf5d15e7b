/*
 * Merges the trivia lists of two neighbouring tokens into a single list of trivia, each paired
 * with the token it is attached to. It also supplies small predicates and factories over Roslyn
 * trivia. TriviaAccumulator walks the left token's list and the right token's list together. For
 * each pair of heads it picks one pending-merge closure, which prepends the chosen trivia and its
 * token to the accumulated state and calls back into the accumulator with the shortened lists. The
 * predicate classes sort SyntaxTrivia by kind, PredicateListEvaluator combines a list of
 * predicates into an any-match test, and the end-of-line factories build region-annotated line
 * breaks.
 */
using CSharpExtensions = Microsoft.CodeAnalysis.CSharp.CSharpExtensions;
using DevExpress.SolriNex.Core;
using DevExpress.SolriNex.Formatting.Utils;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Linq;
using System;
using System.Diagnostics;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        internal sealed partial class PendingTokenMergeSecond : FSharpFunc<Unit, FSharpList<Tuple<UserTrivia, SyntaxToken>>>
        {
            /// <summary>
            /// Captures the right head h2 with token2, both remaining tails and the state so far.
            /// Invoke emits only the right head, so when this closure is chosen the left head is
            /// consumed but dropped.
            /// </summary>
            [DebuggerNonUserCode]
            internal PendingTokenMergeSecond(SyntaxToken token2, FSharpFunc<FSharpList<UserTrivia>, FSharpFunc<FSharpList<UserTrivia>, FSharpFunc<FSharpList<Tuple<UserTrivia, SyntaxToken>>, FSharpList<Tuple<UserTrivia, SyntaxToken>>>>> mergedItemFolder, FSharpList<Tuple<UserTrivia, SyntaxToken>> state, FSharpList<UserTrivia> r2, FSharpList<UserTrivia> r1, UserTrivia h2)
            {
                this.token2 = token2;
                // mergedItemFolder is the TriviaAccumulator that built this closure, so Invoke
                // re-enters the same merge.
                this.mergedItemFolder = mergedItemFolder;
                this.state = state;
                // r2 and r1 arrive in right-then-left order, but Invoke passes FirstTrivia before
                // SecondTrivia, which restores the folder's left-then-right argument order.
                this.SecondTrivia = r2;
                this.FirstTrivia = r1;
                this.SecondTriviaItem = h2;
            }

            public override FSharpList<Tuple<UserTrivia, SyntaxToken>> Invoke(Unit unit)
            {
                // Conses (h2, token2) onto the state and recurses with both tails, so both heads
                // are used up and only the right one survives.
                return FSharpFunc<FSharpList<UserTrivia>, FSharpList<UserTrivia>>.InvokeFast(mergedItemFolder, FirstTrivia, SecondTrivia, FSharpList<Tuple<UserTrivia, SyntaxToken>>.Cons(new Tuple<UserTrivia, SyntaxToken>(SecondTriviaItem, token2), state));
            }
        }

        /// <summary>
        /// Continuation that keeps the left head with token1 and advances only the left list. The
        /// right list is passed on whole, head included, so its head is compared again with the
        /// next left item.
        /// </summary>
        [Serializable]
        internal sealed class PendingLeftHeadMerge : FSharpFunc<Unit, FSharpList<Tuple<UserTrivia, SyntaxToken>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxToken token1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpList<UserTrivia>, FSharpFunc<FSharpList<UserTrivia>, FSharpFunc<FSharpList<Tuple<UserTrivia, SyntaxToken>>, FSharpList<Tuple<UserTrivia, SyntaxToken>>>>> mergedItemFolder;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<UserTrivia> rightTail;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<Tuple<UserTrivia, SyntaxToken>> state;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<UserTrivia> leftRest;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public UserTrivia leftHead;

            [DebuggerNonUserCode]
            internal PendingLeftHeadMerge(SyntaxToken token1, FSharpFunc<FSharpList<UserTrivia>, FSharpFunc<FSharpList<UserTrivia>, FSharpFunc<FSharpList<Tuple<UserTrivia, SyntaxToken>>, FSharpList<Tuple<UserTrivia, SyntaxToken>>>>> mergedItemFolder, FSharpList<UserTrivia> tl2, FSharpList<Tuple<UserTrivia, SyntaxToken>> state, FSharpList<UserTrivia> r1, UserTrivia h1)
            {
                this.token1 = token1;
                this.mergedItemFolder = mergedItemFolder;
                // tl2 is the entire right list, not its tail.
                this.rightTail = tl2;
                this.state = state;
                this.leftRest = r1;
                this.leftHead = h1;
            }

            public override FSharpList<Tuple<UserTrivia, SyntaxToken>> Invoke(Unit unit)
            {
                // Recurses with the left rest and the untouched right list after prepending
                // (leftHead, token1).
                return FSharpFunc<FSharpList<UserTrivia>, FSharpList<UserTrivia>>.InvokeFast(mergedItemFolder, leftRest, rightTail, FSharpList<Tuple<UserTrivia, SyntaxToken>>.Cons(new Tuple<UserTrivia, SyntaxToken>(leftHead, token1), state));
            }
        }

        /// <summary>
        /// Mirror of PendingLeftHeadMerge: keeps the right head with token2, advances only the
        /// right list and passes the whole left list on.
        /// </summary>
        [Serializable]
        internal sealed class PendingLeftTailMerge : FSharpFunc<Unit, FSharpList<Tuple<UserTrivia, SyntaxToken>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxToken token2;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpList<UserTrivia>, FSharpFunc<FSharpList<UserTrivia>, FSharpFunc<FSharpList<Tuple<UserTrivia, SyntaxToken>>, FSharpList<Tuple<UserTrivia, SyntaxToken>>>>> mergedItemFolder;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<UserTrivia> leftTail;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<Tuple<UserTrivia, SyntaxToken>> state;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<UserTrivia> rightRest;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public UserTrivia rightHead;

            [DebuggerNonUserCode]
            internal PendingLeftTailMerge(SyntaxToken token2, FSharpFunc<FSharpList<UserTrivia>, FSharpFunc<FSharpList<UserTrivia>, FSharpFunc<FSharpList<Tuple<UserTrivia, SyntaxToken>>, FSharpList<Tuple<UserTrivia, SyntaxToken>>>>> mergedItemFolder, FSharpList<UserTrivia> tl1, FSharpList<Tuple<UserTrivia, SyntaxToken>> state, FSharpList<UserTrivia> r2, UserTrivia h2)
            {
                this.token2 = token2;
                this.mergedItemFolder = mergedItemFolder;
                // tl1 is the full left list, so its head stays pending for the next comparison.
                this.leftTail = tl1;
                this.state = state;
                this.rightRest = r2;
                this.rightHead = h2;
            }

            public override FSharpList<Tuple<UserTrivia, SyntaxToken>> Invoke(Unit unit)
            {
                return FSharpFunc<FSharpList<UserTrivia>, FSharpList<UserTrivia>>.InvokeFast(mergedItemFolder, leftTail, rightRest, FSharpList<Tuple<UserTrivia, SyntaxToken>>.Cons(new Tuple<UserTrivia, SyntaxToken>(rightHead, token2), state));
            }
        }

        /// <summary>
        /// Three-argument closure that merges tl1 (trivia of token1) and tl2 (trivia of token2)
        /// into state. Because every step prepends, the result holds the chosen pairs in reverse of
        /// the order in which they were chosen.
        /// </summary>
        [Serializable]
        internal sealed class TriviaAccumulator : OptimizedClosures.FSharpFunc<FSharpList<UserTrivia>, FSharpList<UserTrivia>, FSharpList<Tuple<UserTrivia, SyntaxToken>>, FSharpList<Tuple<UserTrivia, SyntaxToken>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxToken token1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxToken token2;

            [DebuggerNonUserCode]
            internal TriviaAccumulator(SyntaxToken token1, SyntaxToken token2)
            {
                this.token1 = token1;
                this.token2 = token2;
            }

            public override FSharpList<Tuple<UserTrivia, SyntaxToken>> Invoke(FSharpList<UserTrivia> tl1, FSharpList<UserTrivia> tl2, FSharpList<Tuple<UserTrivia, SyntaxToken>> state)
            {
                // The loop repeats only while one list is empty. When both lists have items, one
                // continuation runs and its result is returned. Each such step recurses through
                // InvokeFast, so nesting depth grows with the number of paired steps.
                while (true)
                {
                    // TailOrNull is null only for the empty F# list, so this tests tl1 for
                    // emptiness.
                    if (tl1.TailOrNull == null)
                    {
                        if (tl2.TailOrNull == null)
                        {
                            return state;
                        }

                        // Once the other side is exhausted, leftover items are copied through with
                        // their own token, except ExistTrivia items, which are skipped.
                        if (tl2.HeadOrDefault.Tag != UserTrivia.Tags.ExistTrivia)
                        {
                            state = FSharpList<Tuple<UserTrivia, SyntaxToken>>.Cons(new Tuple<UserTrivia, SyntaxToken>(tl2.HeadOrDefault, token2), state);
                        }

                        // tl2 advances whether or not its head was kept.
                        tl2 = tl2.TailOrNull;
                        continue;
                    }

                    if (tl2.TailOrNull == null)
                    {
                        if (tl1.HeadOrDefault.Tag != UserTrivia.Tags.ExistTrivia)
                        {
                            state = FSharpList<Tuple<UserTrivia, SyntaxToken>>.Cons(new Tuple<UserTrivia, SyntaxToken>(tl1.HeadOrDefault, token1), state);
                        }

                        tl1 = tl1.TailOrNull;
                        continue;
                    }

                    FSharpList<UserTrivia> rest2 = tl2.TailOrNull;
                    FSharpList<UserTrivia> rest1 = tl1.TailOrNull;
                    UserTrivia h2 = tl2.HeadOrDefault;
                    UserTrivia h1 = tl1.HeadOrDefault;
                    // All four continuations are built from the same state and tails, and exactly
                    // one of them is invoked below.
                    FSharpFunc<Unit, FSharpList<Tuple<UserTrivia, SyntaxToken>>> k3opt = new PendingTokenMerge(token1, this, state, rest2, rest1, h1);
                    FSharpFunc<Unit, FSharpList<Tuple<UserTrivia, SyntaxToken>>> k4opt = new PendingTokenMergeSecond(token2, this, state, rest2, rest1, h2);
                    FSharpFunc<Unit, FSharpList<Tuple<UserTrivia, SyntaxToken>>> k5opt = new PendingLeftHeadMerge(token1, this, tl2, state, rest1, h1);
                    FSharpFunc<Unit, FSharpList<Tuple<UserTrivia, SyntaxToken>>> k6opt = new PendingLeftTailMerge(token2, this, tl1, state, rest2, h2);

                    // The tests run in a fixed order and the first match wins. For example, if
                    // both heads are ExistTrivia, this h2 check picks k3opt before the h1
                    // ExistTrivia case could pick k4opt.
                    switch (h2.Tag)
                    {
                        case UserTrivia.Tags.Whitespace:
                            if (h1.Tag == UserTrivia.Tags.EndOfLine)
                            {
                                return k3opt.Invoke(null);
                            }

                            break;
                        case UserTrivia.Tags.ExistTrivia:
                            return k3opt.Invoke(null);
                    }

                    // Uses F# structural equality, so two heads with the same tag and the same
                    // data go to k3opt.
                    if (h1.Equals(h2, LanguagePrimitives.GenericEqualityComparer))
                    {
                        return k3opt.Invoke(null);
                    }

                    // From here k4opt keeps only the right head. A right end-of-line wins over
                    // left whitespace, and any right head wins over a left ExistTrivia.
                    switch (h1.Tag)
                    {
                        case UserTrivia.Tags.Whitespace:
                            if (h2.Tag == UserTrivia.Tags.EndOfLine)
                            {
                                return k4opt.Invoke(null);
                            }

                            break;
                        case UserTrivia.Tags.ExistTrivia:
                            return k4opt.Invoke(null);
                        case UserTrivia.Tags.Indent:
                            if (h2.Tag == UserTrivia.Tags.Indent)
                            {
                                // Example: token1 is '{' and token2 is '}', each carrying an
                                // indent, as in an empty block; only the closing brace's indent is
                                // kept. Any other pair of indents falls through to k5opt, which
                                // emits the left indent while the right one waits for the next
                                // round.
                                bool closesBlock = CSharpExtensions.Kind(token2) == SyntaxKind.CloseBraceToken
                                    && (CSharpExtensions.Kind(token1) == SyntaxKind.OpenBraceToken || CSharpExtensions.Kind(token1) == SyntaxKind.CommaToken);
                                if (closesBlock)
                                {
                                    return k4opt.Invoke(null);
                                }
                            }

                            break;
                    }

                    // For a left indent before a right end-of-line, the end-of-line is emitted
                    // first with token2, and the indent stays at the head of tl1 to be compared
                    // with what follows.
                    if (h1.Tag == UserTrivia.Tags.Indent && h2.Tag == UserTrivia.Tags.EndOfLine)
                    {
                        return k6opt.Invoke(null);
                    }

                    // Default: emit the left head with token1 and keep the whole right list.
                    return k5opt.Invoke(null);
                }
            }
        }

        /// <summary>
        /// Pairs each trivia with the one token captured at construction, so a whole list can be
        /// mapped onto a single token.
        /// </summary>
        [Serializable]
        internal sealed class TriviaTokenPairer : FSharpFunc<UserTrivia, Tuple<UserTrivia, SyntaxToken>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxToken token;

            [DebuggerNonUserCode]
            internal TriviaTokenPairer(SyntaxToken token)
            {
                this.token = token;
            }

            public override Tuple<UserTrivia, SyntaxToken> Invoke(UserTrivia i)
            {
                return new Tuple<UserTrivia, SyntaxToken>(i, token);
            }
        }

        [Serializable]
        internal sealed class IsNewLineTrivia : FSharpFunc<SyntaxTrivia, bool>
        {
            [DebuggerNonUserCode]
            internal IsNewLineTrivia()
            {
            }

            /// <summary>
            /// True only for #region and #endregion directive trivia; every other kind, including
            /// end-of-line trivia, gives false.
            /// </summary>
            public override bool Invoke(SyntaxTrivia trivia)
            {
                var kind = CSharpExtensions.Kind(trivia);
                switch (kind)
                {
                    case SyntaxKind.RegionDirectiveTrivia:
                    case SyntaxKind.EndRegionDirectiveTrivia:
                        return true;
                    default:
                        return false;
                }
            }
        }

        [Serializable]
        internal sealed class RegionEndOfLineFactory : FSharpFunc<int, SyntaxTrivia>
        {
            [DebuggerNonUserCode]
            internal RegionEndOfLineFactory()
            {
            }

            /// <summary>
            /// Ignores the index and returns the shared SyntaxUtils.endOfLine trivia with
            /// regionLineAnnotation added. Roslyn trivia are immutable, so
            /// WithAdditionalAnnotations yields a new value and the shared one keeps no annotation.
            /// </summary>
            public override SyntaxTrivia Invoke(int index)
            {
                SyntaxTrivia t = SyntaxUtils.endOfLine;
                return t.WithAdditionalAnnotations(new SyntaxAnnotation[1]
                {
                    FormattingTrivia.regionLineAnnotation
                });
            }
        }

        [Serializable]
        internal sealed class EndOfLineListFactory : FSharpFunc<int, FSharpList<SyntaxTrivia>>
        {
            [DebuggerNonUserCode]
            internal EndOfLineListFactory()
            {
            }

            public override FSharpList<SyntaxTrivia> Invoke(int count)
            {
                // RangeInt32(0, 1, count) is the inclusive range 0..count, so count + 1 trivia are
                // produced. A count of 2 gives three annotated end-of-lines, 0 gives one, and a
                // negative count gives an empty list.
                return ListModule.Map(new RegionEndOfLineFactory(), SeqModule.ToList(Operators.CreateSequence(Operators.OperatorIntrinsics.RangeInt32(0, 1, count))));
            }
        }

        [Serializable]
        internal sealed class TriviaAnyMatcher<T> : OptimizedClosures.FSharpFunc<bool, FSharpFunc<T, bool>, bool>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public T trivia;

            [DebuggerNonUserCode]
            internal TriviaAnyMatcher(T trivia)
            {
                this.trivia = trivia;
            }

            /// <summary>
            /// Fold step for an any-match. Once state is true it stays true and later predicates
            /// are not called; otherwise the next predicate is applied to the captured trivia.
            /// </summary>
            public override bool Invoke(bool state, FSharpFunc<T, bool> func)
            {
                if (state)
                {
                    return true;
                }

                return func.Invoke(trivia);
            }
        }

        [Serializable]
        internal sealed class PredicateListSpecializer : FSharpTypeFunc
        {
            [DebuggerNonUserCode]
            internal PredicateListSpecializer()
            {
            }

            [DebuggerNonUserCode]
            public override object Specialize<T>()
            {
                return new PredicateListEvaluator<T>(this);
            }
        }

        [Serializable]
        internal sealed class PredicateListEvaluator<T> : OptimizedClosures.FSharpFunc<T, FSharpList<FSharpFunc<T, bool>>, bool>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.PredicateListSpecializer typeSpecializer;

            [DebuggerNonUserCode]
            internal PredicateListEvaluator(FormattingTrivia.PredicateListSpecializer typeSpecializer)
            {
                this.typeSpecializer = typeSpecializer;
            }

            /// <summary>
            /// Folds from false, so an empty predicate list gives false and the result is true when
            /// at least one predicate accepts the trivia. The fold still walks the list to its end.
            /// </summary>
            public override bool Invoke(T trivia, FSharpList<FSharpFunc<T, bool>> funcs)
            {
                return ListModule.Fold(new TriviaAnyMatcher<T>(trivia), false, funcs);
            }
        }

        [Serializable]
        internal sealed class IsMarkerTrivia : FSharpFunc<SyntaxTrivia, bool>
        {
            [DebuggerNonUserCode]
            internal IsMarkerTrivia()
            {
            }

            /// <summary>
            /// True for the four comment kinds: single-line and multi-line comments and their
            /// documentation-comment forms.
            /// </summary>
            public override bool Invoke(SyntaxTrivia t)
            {
                bool isComment;
                if (SyntaxKind.SingleLineCommentTrivia == CSharpExtensions.Kind(t))
                {
                    isComment = true;
                }
                else
                {
                    isComment = SyntaxKind.MultiLineCommentTrivia == CSharpExtensions.Kind(t);
                }

                if (isComment)
                {
                    return true;
                }
                else if (SyntaxKind.SingleLineDocumentationCommentTrivia == CSharpExtensions.Kind(t))
                {
                    return true;
                }
                else
                {
                    return SyntaxKind.MultiLineDocumentationCommentTrivia == CSharpExtensions.Kind(t);
                }
            }
        }

        [Serializable]
        internal sealed class IsStructuralTrivia : FSharpFunc<SyntaxTrivia, bool>
        {
            [DebuggerNonUserCode]
            internal IsStructuralTrivia()
            {
            }

            public override bool Invoke(SyntaxTrivia trivia)
            {
                var kind = CSharpExtensions.Kind(trivia);
                switch (kind)
                {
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
        }

        [Serializable]
        internal sealed class IsSingleKindTrivia : FSharpFunc<SyntaxTrivia, bool>
        {
            [DebuggerNonUserCode]
            internal IsSingleKindTrivia()
            {
            }

            /// <summary>
            /// Matches only DisabledTextTrivia, the text inside an inactive conditional-compilation
            /// branch.
            /// </summary>
            public override bool Invoke(SyntaxTrivia t)
            {
                return SyntaxKind.DisabledTextTrivia == CSharpExtensions.Kind(t);
            }
        }

        [Serializable]
        internal sealed partial class TriviaFilter : FSharpFunc<SyntaxTrivia, FSharpList<SyntaxTrivia>>
        {
            /// <summary>
            /// Type function given to the constructor and stored unchanged.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpTypeFunc isTrivia;

            [DebuggerNonUserCode]
            internal TriviaFilter(FSharpTypeFunc isTrivia)
            {
                this.isTrivia = isTrivia;
            }
        }
    }
}
