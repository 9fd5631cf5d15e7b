/*
 * Removes end-of-line trivia from a Roslyn trivia list using a keep check, finds the statement
 * enclosing a syntax node, and holds inputs for a three-argument folder to run later. TriviaFolder
 * walks the input from the front, trying patterns of three, then two, then one element. It pushes
 * each kept item onto an accumulator, so its result lists kept trivia in reverse input order. Each
 * newline is judged by checkCanKeepEOL against the accumulator so far. A newline followed by
 * whitespace and then a directive, or by whitespace alone, goes to TriviaMergeClosure or
 * TriviaTrailingClosure, whose result replaces both lists.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        internal sealed partial class TriviaFolder : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>
        {
            /// <summary>
            /// Folds remaining into state, one step per loop pass. The loop uses continue rather
            /// than recursion, so stack depth does not grow with list length. state works as a
            /// stack: each kept trivia is consed at its head. The loop stops only when remaining is
            /// empty, and state is then returned unreversed.
            /// </summary>
            public override FSharpList<SyntaxTrivia> Invoke(FSharpList<SyntaxTrivia> remaining, FSharpList<SyntaxTrivia> state)
            {
                while (true)
                {
                    // TailOrNull is null only on the empty list, so these three checks together
                    // mean remaining has at least three elements.
                    if (remaining.TailOrNull != null && remaining.TailOrNull.TailOrNull != null && remaining.TailOrNull.TailOrNull.TailOrNull != null)
                    {
                        FSharpList<SyntaxTrivia> secondCell = remaining.TailOrNull;
                        FSharpList<SyntaxTrivia> thirdCell = secondCell.TailOrNull;
                        SyntaxTrivia eol = remaining.HeadOrDefault;
                        SyntaxTrivia whitespace = secondCell.HeadOrDefault;
                        SyntaxTrivia next = thirdCell.HeadOrDefault;
                        if (eol.Kind() == SyntaxKind.EndOfLineTrivia && whitespace.Kind() == SyntaxKind.WhitespaceTrivia)
                        {
                            SyntaxKind nextKind = next.Kind();
                            bool isDirective = (nextKind >= SyntaxKind.IfDirectiveTrivia && nextKind <= SyntaxKind.EndRegionDirectiveTrivia)
                                || (nextKind >= SyntaxKind.ErrorDirectiveTrivia && nextKind <= SyntaxKind.PragmaChecksumDirectiveTrivia);
                            if (isDirective)
                            {
                                // The closure gets state, an empty list, the whitespace, the list
                                // after the directive, the newline and the directive. A null
                                // option means None, and the same head then falls through to the
                                // blank-line and two-element rules below. On Some, Item1 becomes
                                // the new input and Item3 the new accumulator; Item2 is not read.
                                FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> merged = new FormattingTrivia.TriviaMergeClosure(state, FSharpList<SyntaxTrivia>.Empty, whitespace, thirdCell.TailOrNull, eol, next).Invoke(null);
                                if (merged != null)
                                {
                                    remaining = merged.Value.Item1;
                                    state = merged.Value.Item3;
                                    continue;
                                }
                            }
                        }
                        // For newline, whitespace, newline, the first newline and its whitespace
                        // are kept or dropped together, so a dropped blank line leaves no stray
                        // indentation. The second newline goes back to the head and is judged in
                        // the next pass. For example, EOL, WS, EOL, X with the first EOL refused
                        // becomes EOL, X.
                        if (eol.Kind() == SyntaxKind.EndOfLineTrivia && whitespace.Kind() == SyntaxKind.WhitespaceTrivia && next.Kind() == SyntaxKind.EndOfLineTrivia)
                        {
                            bool canKeepBlank = FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol);
                            if (canKeepBlank)
                            {
                                // eol is pushed first and whitespace second, so from the head of
                                // state whitespace comes before eol, matching the reverse order of
                                // the rest of state.
                                state = FSharpList<SyntaxTrivia>.Cons(whitespace, FSharpList<SyntaxTrivia>.Cons(eol, state));
                            }
                            remaining = FSharpList<SyntaxTrivia>.Cons(next, thirdCell.TailOrNull);
                            continue;
                        }
                    }
                    // At least two elements: handles a run of newlines, or a newline followed by
                    // indentation.
                    if (remaining.TailOrNull != null && remaining.TailOrNull.TailOrNull != null)
                    {
                        FSharpList<SyntaxTrivia> tail = remaining.TailOrNull;
                        SyntaxTrivia first = remaining.HeadOrDefault;
                        SyntaxTrivia second = tail.HeadOrDefault;
                        // Only the first of two adjacent newlines is judged here; the second is
                        // re-examined. A run of N newlines is therefore checked one at a time
                        // against a growing state.
                        if (first.Kind() == SyntaxKind.EndOfLineTrivia && second.Kind() == SyntaxKind.EndOfLineTrivia)
                        {
                            bool canKeep = FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, first);
                            if (canKeep)
                            {
                                state = FSharpList<SyntaxTrivia>.Cons(first, state);
                            }
                            remaining = FSharpList<SyntaxTrivia>.Cons(second, tail.TailOrNull);
                            continue;
                        }
                        // A kept newline and its whitespace go to TriviaTrailingClosure with
                        // state, an empty list, the whitespace, what follows it, and the newline.
                        // If the closure returns None, control falls to the single-element rule,
                        // which handles the newline alone.
                        if (first.Kind() == SyntaxKind.EndOfLineTrivia && second.Kind() == SyntaxKind.WhitespaceTrivia)
                        {
                            if (FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, first))
                            {
                                FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> kept = new FormattingTrivia.TriviaTrailingClosure(state, FSharpList<SyntaxTrivia>.Empty, second, tail.TailOrNull, first).Invoke(null);
                                if (kept != null)
                                {
                                    remaining = kept.Value.Item1;
                                    state = kept.Value.Item3;
                                    continue;
                                }
                            }
                            else
                            {
                                // A refused newline is dropped without its whitespace. In the next
                                // pass the whitespace heads the list, matches neither newline
                                // pattern, and is kept by the single-element rule.
                                remaining = FSharpList<SyntaxTrivia>.Cons(second, tail.TailOrNull);
                                continue;
                            }
                        }
                    }
                    if (remaining.TailOrNull == null)
                    {
                        break;
                    }
                    SyntaxTrivia head = remaining.HeadOrDefault;
                    FSharpList<SyntaxTrivia> rest = remaining.TailOrNull;
                    // Anything other than a newline is always kept here; a newline still has to
                    // pass checkCanKeepEOL.
                    if (head.Kind() == SyntaxKind.EndOfLineTrivia)
                    {
                        bool keepHead = FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, head);
                        if (keepHead)
                        {
                            state = FSharpList<SyntaxTrivia>.Cons(head, state);
                        }
                    }
                    else
                    {
                        state = FSharpList<SyntaxTrivia>.Cons(head, state);
                    }
                    remaining = rest;
                }
                return state;
            }
        }

        /// <summary>
        /// Tests whether a node is a StatementSyntax; used as the predicate for FirstOrDefault in
        /// NearestStatementFinder.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class StatementNodePredicate
        {
            public StatementNodePredicate()
            {
            }

            internal bool Invoke(SyntaxNode n)
            {
                object n2 = n;
                return n2 is StatementSyntax;
            }
        }

        [Serializable]
        internal sealed class NearestStatementFinder : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>
        {
            [DebuggerNonUserCode]
            internal NearestStatementFinder()
            {
            }

            /// <summary>
            /// Returns the node itself if it is a statement, otherwise its closest statement
            /// ancestor, climbing out of structured trivia such as directives. The result is always
            /// Some. When no statement encloses the node, the wrapped value is null, so a caller
            /// must check the value as well as the option.
            /// </summary>
            public override FSharpOption<SyntaxNode> Invoke(SyntaxNode node)
            {
                return FSharpOption<SyntaxNode>.Some(node.AncestorsAndSelf(true).FirstOrDefault(new Func<SyntaxNode, bool>(new FormattingTrivia.StatementNodePredicate().Invoke)));
            }
        }

        /// <summary>
        /// Same test as StatementNodePredicate; used by NearestStatementLocator.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class StatementNodeMatcher
        {
            public StatementNodeMatcher()
            {
            }

            internal bool Invoke(SyntaxNode n)
            {
                object n2 = n;
                return n2 is StatementSyntax;
            }
        }

        [Serializable]
        internal sealed class NearestStatementLocator : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>
        {
            [DebuggerNonUserCode]
            internal NearestStatementLocator()
            {
            }

            /// <summary>
            /// Gives the same result as NearestStatementFinder.Invoke, including Some wrapping null
            /// when no statement is found.
            /// </summary>
            public override FSharpOption<SyntaxNode> Invoke(SyntaxNode node)
            {
                return FSharpOption<SyntaxNode>.Some(node.AncestorsAndSelf(true).FirstOrDefault(new Func<SyntaxNode, bool>(new FormattingTrivia.StatementNodeMatcher().Invoke)));
            }
        }

        /// <summary>
        /// A deferred step taking Unit. The constructor only stores a token, a curried
        /// three-argument folder and the folder's inputs; nothing runs until Invoke.
        /// </summary>
        [Serializable]
        internal sealed class PendingTokenMerge : FSharpFunc<Unit, FSharpList<Tuple<UserTrivia, SyntaxToken>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxToken token1;

            /// <summary>
            /// Curried as first trivia list, then second trivia list, then accumulated pairs; its
            /// result is what Invoke returns.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpList<UserTrivia>, FSharpFunc<FSharpList<UserTrivia>, FSharpFunc<FSharpList<Tuple<UserTrivia, SyntaxToken>>, FSharpList<Tuple<UserTrivia, SyntaxToken>>>>> mergedItemFolder;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<Tuple<UserTrivia, SyntaxToken>> state;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<UserTrivia> SecondTrivia;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<UserTrivia> FirstTrivia;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public UserTrivia FirstTriviaItem;

            [DebuggerNonUserCode]
            internal PendingTokenMerge(SyntaxToken token1, FSharpFunc<FSharpList<UserTrivia>, FSharpFunc<FSharpList<UserTrivia>, FSharpFunc<FSharpList<Tuple<UserTrivia, SyntaxToken>>, FSharpList<Tuple<UserTrivia, SyntaxToken>>>>> mergedItemFolder, FSharpList<Tuple<UserTrivia, SyntaxToken>> state, FSharpList<UserTrivia> secondTrivia, FSharpList<UserTrivia> firstTrivia, UserTrivia firstTriviaItem)
            {
                this.token1 = token1;
                this.mergedItemFolder = mergedItemFolder;
                this.state = state;
                this.SecondTrivia = secondTrivia;
                this.FirstTrivia = firstTrivia;
                this.FirstTriviaItem = firstTriviaItem;
            }

            public override FSharpList<Tuple<UserTrivia, SyntaxToken>> Invoke(Unit unit)
            {
                // Pairs FirstTriviaItem with token1, conses that pair onto state, and applies
                // mergedItemFolder to FirstTrivia, SecondTrivia and the extended list in one
                // InvokeFast call. The fields are public, so values changed before Invoke are the
                // ones used.
                return FSharpFunc<FSharpList<UserTrivia>, FSharpList<UserTrivia>>.InvokeFast<FSharpList<Tuple<UserTrivia, SyntaxToken>>, FSharpList<Tuple<UserTrivia, SyntaxToken>>>(this.mergedItemFolder, this.FirstTrivia, this.SecondTrivia, FSharpList<Tuple<UserTrivia, SyntaxToken>>.Cons(new Tuple<UserTrivia, SyntaxToken>(this.FirstTriviaItem, this.token1), this.state));
            }
        }

        [Serializable]
        internal sealed partial class PendingTokenMergeSecond : FSharpFunc<Unit, FSharpList<Tuple<UserTrivia, SyntaxToken>>>
        {
            /// <summary>
            /// PendingTokenMergeSecond stores the same kind of data as PendingTokenMerge, with
            /// token2 and SecondTriviaItem in place of token1 and FirstTriviaItem.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxToken token2;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpList<UserTrivia>, FSharpFunc<FSharpList<UserTrivia>, FSharpFunc<FSharpList<Tuple<UserTrivia, SyntaxToken>>, FSharpList<Tuple<UserTrivia, SyntaxToken>>>>> mergedItemFolder;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<Tuple<UserTrivia, SyntaxToken>> state;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<UserTrivia> SecondTrivia;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<UserTrivia> FirstTrivia;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public UserTrivia SecondTriviaItem;
        }
    }
}
