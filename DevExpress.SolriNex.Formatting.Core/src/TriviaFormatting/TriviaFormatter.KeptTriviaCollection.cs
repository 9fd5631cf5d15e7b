/*
 * Filters a list of Roslyn trivia down to the pieces formatting keeps, and provides helpers that
 * walk up the syntax tree from a node. CollectKeptTrivia reads the input from its head, matching
 * short patterns of line break, whitespace and directive trivia, and prepends each kept item to an
 * accumulator, so the newest kept trivia ends up at the head. Whether a line break survives is
 * decided by FormattingTrivia.checkCanKeepEOL, which receives the accumulator, the options and the
 * trivia-kind map. The other helpers find a matching ancestor, the first token of a top
 * expression, or the top if of an else-if chain, and return F# options where null stands for None.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TriviaStep = Microsoft.FSharp.Core.FSharpOption<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>;

namespace TriviaFormatting {
    internal static partial class TriviaFormatter {
        /// <summary>
        /// Each iteration consumes trivia from exists and may prepend to state. When exists runs
        /// out, state is returned as it stands. Because items are prepended, the returned list
        /// holds the kept trivia in reverse order on top of the state passed in.
        /// </summary>
        internal static FSharpList<SyntaxTrivia> CollectKeptTrivia(FormattingTrivia.KeepTriviaOptions keepOpts, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds, FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> state) {
            while (true) {
                var empty = FSharpList<SyntaxTrivia>.Empty;
                TriviaStep step = null;

                // line break, whitespace, directive
                if (!exists.IsEmpty && !exists.Tail.IsEmpty && !exists.Tail.Tail.IsEmpty) {
                    var eol = exists.Head;
                    var whitespace = exists.Tail.Head;
                    var directive = exists.Tail.Tail.Head;
                    if (eol.Kind() == SyntaxKind.EndOfLineTrivia && whitespace.Kind() == SyntaxKind.WhitespaceTrivia) {
                        switch (directive.Kind()) {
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
                                // The trivia after the directive is passed as the remaining input,
                                // and the result's first item replaces exists. If the result is
                                // null, the same trivia falls through to the later patterns. For
                                // example, break, whitespace, #region reaches the break-whitespace
                                // case.
                                step = TryAcceptDirective(state, empty, whitespace, exists.Tail.Tail.Tail, eol, directive, null);
                                break;
                        }
                    }
                }
                if (step != null) {
                    exists = step.Value.Item1;
                    state = step.Value.Item3;
                    continue;
                }

                // line break, whitespace, line break
                if (!exists.IsEmpty && !exists.Tail.IsEmpty && !exists.Tail.Tail.IsEmpty) {
                    var eol = exists.Head;
                    var whitespace = exists.Tail.Head;
                    var nextEol = exists.Tail.Tail.Head;
                    // A whitespace-only line keeps its whitespace only together with its break.
                    // Both are pushed as a pair, with the whitespace ending above the break.
                    if (eol.Kind() == SyntaxKind.EndOfLineTrivia && whitespace.Kind() == SyntaxKind.WhitespaceTrivia && nextEol.Kind() == SyntaxKind.EndOfLineTrivia) {
                        var kept = FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol)
                            ? FSharpList<SyntaxTrivia>.Cons(whitespace, FSharpList<SyntaxTrivia>.Cons(eol, state))
                            : state;
                        // Only the break and the whitespace are consumed. The second break stays
                        // at the head, so it gets its own keep check on the next pass.
                        exists = exists.Tail.Tail;
                        state = kept;
                        continue;
                    }
                }

                // two line breaks
                if (!exists.IsEmpty && !exists.Tail.IsEmpty) {
                    var eol = exists.Head;
                    var nextEol = exists.Tail.Head;
                    // Only the first of two breaks is decided here. The second is re-examined with
                    // the updated state, so checkCanKeepEOL sees whether the first one was kept.
                    if (eol.Kind() == SyntaxKind.EndOfLineTrivia && nextEol.Kind() == SyntaxKind.EndOfLineTrivia) {
                        var kept = FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol)
                            ? FSharpList<SyntaxTrivia>.Cons(eol, state)
                            : state;
                        exists = exists.Tail;
                        state = kept;
                        continue;
                    }
                }

                // line break followed by whitespace
                if (!exists.IsEmpty && !exists.Tail.IsEmpty) {
                    var eol = exists.Head;
                    var whitespace = exists.Tail.Head;
                    if (eol.Kind() == SyntaxKind.EndOfLineTrivia && whitespace.Kind() == SyntaxKind.WhitespaceTrivia) {
                        // When the break is dropped, the whitespace after it goes too, and nothing
                        // is added to state.
                        if (FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, eol)) {
                            step = AcceptTrailingWhitespace(state, empty, whitespace, exists.Tail.Tail, eol, null);
                        } else {
                            // A dropped break also drops the whitespace after it: the tail past
                            // the whitespace is kept as the remaining input.
                            step = TriviaStep.Some(Tuple.Create(exists.Tail.Tail, empty, state));
                        }
                        // A null result from AcceptTrailingWhitespace leaves exists unchanged. The
                        // pair then reaches the single-trivia handling below.
                        if (step != null) {
                            exists = step.Value.Item1;
                            state = step.Value.Item3;
                            continue;
                        }
                    }
                }

                if (exists.IsEmpty) {
                    return state;
                }
                var head = exists.Head;
                // A lone break still needs checkCanKeepEOL. Every other kind of trivia that
                // reaches this point is kept unconditionally.
                if (head.Kind() == SyntaxKind.EndOfLineTrivia) {
                    if (FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, head)) {
                        state = FSharpList<SyntaxTrivia>.Cons(head, state);
                    }
                } else {
                    state = FSharpList<SyntaxTrivia>.Cons(head, state);
                }
                exists = exists.Tail;
            }
        }

        internal static FSharpOption<SyntaxNode> FindFirstAncestorOrSelf(SyntaxNode node) {
            // The search also climbs out of structured trivia into the enclosing tree. If no node
            // satisfies AncestorPredicate, the caller gets Some holding null rather than None.
            return FSharpOption<SyntaxNode>.Some(node.AncestorsAndSelf(true).FirstOrDefault(new Func<SyntaxNode, bool>(new AncestorPredicate().Invoke)));
        }

        /// <summary>
        /// Binary and assignment expressions are first widened to a top expression found by
        /// SyntaxUtils. Any other node is used as it is.
        /// </summary>
        internal static FSharpOption<SyntaxToken> GetFirstTokenOfTopExpression(SyntaxNode node) {
            SyntaxNode top;
            if (node is BinaryExpressionSyntax) {
                top = SyntaxUtils.getTopExpressionOfType<BinaryExpressionSyntax>(node, node);
            } else if (node is AssignmentExpressionSyntax) {
                top = SyntaxUtils.getTopExpressionOfTypeCond<AssignmentExpressionSyntax>(node, node, new AssignmentConditionPredicate());
            } else {
                top = node;
            }
            // All four flags are false, so zero-width, skipped, directive and
            // documentation-comment tokens are passed over. A null top yields None.
            if (top != null) {
                return FSharpOption<SyntaxToken>.Some(top.GetFirstToken(false, false, false, false));
            }
            return null;
        }

        internal static FSharpOption<SyntaxNode> FindFirstEnclosingStatementOrSelf(SyntaxNode node) {
            // This is the same ancestor search as FindFirstAncestorOrSelf, but it uses
            // EnclosingNodePredicate. It likewise returns Some holding null when nothing matches.
            return FSharpOption<SyntaxNode>.Some(node.AncestorsAndSelf(true).FirstOrDefault(new Func<SyntaxNode, bool>(new EnclosingNodePredicate().Invoke)));
        }

        /// <summary>
        /// The walk climbs through else clauses to the outermost if. For example, in "if (a) {}
        /// else if (b) {} else if (c) {}", starting at the c-if leads to the b-if and then the
        /// a-if, whose parent is not an else clause, so the a-if is returned. A stmt that is not an
        /// if returns the seed passed as result.
        /// </summary>
        internal static IfStatementSyntax GetElseChainRootIf(SyntaxNode stmt, IfStatementSyntax result) {
            while (true) {
                var ifStatement = stmt as IfStatementSyntax;
                if (ifStatement == null) {
                    return result;
                }
                var elseClause = ifStatement.Parent as ElseClauseSyntax;
                if (elseClause == null) {
                    return ifStatement;
                }
                // result remembers the last if reached. It is returned if climbing through the
                // else clause leads to something other than an if.
                result = ifStatement;
                stmt = elseClause.Parent;
            }
        }

        /// <summary>
        /// This method follows the same else-chain walk and the same seed rule as
        /// GetElseChainRootIf.
        /// </summary>
        internal static IfStatementSyntax GetElseChainRootIfAlt(SyntaxNode stmt, IfStatementSyntax result) {
            while (true) {
                var ifStatement = stmt as IfStatementSyntax;
                if (ifStatement == null) {
                    return result;
                }
                var elseClause = ifStatement.Parent as ElseClauseSyntax;
                if (elseClause == null) {
                    return ifStatement;
                }
                result = ifStatement;
                stmt = elseClause.Parent;
            }
        }
    }
}
