/*
 * Decides which line breaks to keep in a flat run of C# trivia, and supplies small syntax
 * predicates and lookups that work alongside that pass. TriviaRewriter walks an F# list of trivia
 * from front to back. It matches windows of up to three items (end of line, whitespace, then a
 * directive or another end of line) and conses what it keeps onto an accumulator, so the list it
 * returns is in reverse order. An end of line is kept only when checkCanKeepEOL approves it
 * against what has been kept so far. The other function objects find a node's enclosing expression
 * or statement, tell whether an assignment is a standalone statement, and pick the first token of
 * the top binary or assignment expression.
 */
namespace DevExpress.SolriNex.Formatting.Core {
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp;
    using Microsoft.CodeAnalysis.CSharp.Syntax;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using System;
    using System.Linq;

    public static partial class FormattingTrivia {

        internal sealed partial class TriviaRewriter : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>
        {
            /// <summary>
            /// Loops instead of recursing: each pass either replaces exists and state through
            /// matchValue and restarts, or consumes one head item. It returns state only when
            /// exists is empty, so kept trivia come out newest first. Example: [EOL, EOL, EOL] with
            /// checkCanKeepEOL always true goes through the two-item case twice and the single-item
            /// step once, returning three EOLs; with it always false the result is empty.
            /// </summary>
            public override FSharpList<SyntaxTrivia> Invoke(FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> state)
            {
                while (true)
                {
                    // state1 stays empty and only fills the middle tuple slot; the loop reads just
                    // Item1, the new input, and Item3, the new accumulator.
                    FSharpList<SyntaxTrivia> state1 = FSharpList<SyntaxTrivia>.Empty;
                    FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>> matchValue = null;
                    // An F# empty list has a null TailOrNull, so these tests count nodes: [a]
                    // gives hasTwo false, [a, b] gives hasTwo true and hasThree false, and [a, b,
                    // c] makes both true.
                    bool hasTwo = exists.TailOrNull != null && exists.TailOrNull.TailOrNull != null;
                    bool hasThree = hasTwo && exists.TailOrNull.TailOrNull.TailOrNull != null;

                    if (hasThree)
                    {
                        SyntaxTrivia syntaxTriviaL = exists.HeadOrDefault;
                        SyntaxTrivia syntaxTriviaKeep = exists.TailOrNull.HeadOrDefault;
                        SyntaxTrivia syntaxTriviaR = exists.TailOrNull.TailOrNull.HeadOrDefault;
                        // Everything after the three-item window, possibly empty.
                        FSharpList<SyntaxTrivia> list1 = exists.TailOrNull.TailOrNull.TailOrNull;

                        bool isDirective;
                        // Only the directive kinds listed here set isDirective; any other kind of
                        // R, including other directives, falls to false.
                        switch (syntaxTriviaR.Kind())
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
                                isDirective = true;
                                break;
                            default:
                                isDirective = false;
                                break;
                        }

                        bool eolThenWhitespace = SyntaxKind.EndOfLineTrivia == syntaxTriviaL.Kind() && SyntaxKind.WhitespaceTrivia == syntaxTriviaKeep.Kind();

                        // An end of line, indentation, then one of these directives is handed with
                        // its neighbours and the rest to TriviaMergeClosure. If that yields null,
                        // which is None, the blank-line test below still gets its turn.
                        if (eolThenWhitespace && isDirective)
                        {
                            FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> _add =
                                new FormattingTrivia.TriviaMergeClosure(state, state1, syntaxTriviaKeep, list1, syntaxTriviaL, syntaxTriviaR);
                            matchValue = _add.Invoke(null);
                        }

                        // An end of line, a whitespace-only line, then another end of line: the
                        // first EOL and the whitespace are kept together, with whitespace ahead of
                        // EOL in the reversed accumulator, or dropped together. The second EOL
                        // goes back onto the input to be judged on the next pass.
                        if (matchValue == null && eolThenWhitespace && SyntaxKind.EndOfLineTrivia == syntaxTriviaR.Kind())
                        {
                            bool fLag = FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, syntaxTriviaL);
                            FSharpList<SyntaxTrivia> listCons = FSharpList<SyntaxTrivia>.Cons(syntaxTriviaKeep, FSharpList<SyntaxTrivia>.Cons(syntaxTriviaL, state));
                            FSharpList<SyntaxTrivia> arg;
                            if (fLag)
                            {
                                arg = listCons;
                            }
                            else
                            {
                                arg = state;
                            }
                            matchValue = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(syntaxTriviaR, list1), state1, arg));
                        }
                    }

                    // Runs only when no three-item window produced a result.
                    if (matchValue == null && hasTwo)
                    {
                        SyntaxTrivia syntaxTrivia1 = exists.HeadOrDefault;
                        SyntaxTrivia syntaxTrivia2 = exists.TailOrNull.HeadOrDefault;
                        FSharpList<SyntaxTrivia> list = exists.TailOrNull.TailOrNull;

                        // Two breaks in a row: the first is kept only if allowed and the second is
                        // pushed back. A run of N breaks is therefore judged one at a time against
                        // a state that grows as breaks are kept.
                        if (SyntaxKind.EndOfLineTrivia == syntaxTrivia1.Kind() && SyntaxKind.EndOfLineTrivia == syntaxTrivia2.Kind())
                        {
                            bool fLag1 = FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, syntaxTrivia1);
                            FSharpList<SyntaxTrivia> listCons1 = FSharpList<SyntaxTrivia>.Cons(syntaxTrivia1, state);
                            FSharpList<SyntaxTrivia> arg;
                            if (fLag1)
                            {
                                arg = listCons1;
                            }
                            else
                            {
                                arg = state;
                            }
                            matchValue = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(syntaxTrivia2, list), state1, arg));
                        }
                        else if (SyntaxKind.EndOfLineTrivia == syntaxTrivia1.Kind() && SyntaxKind.WhitespaceTrivia == syntaxTrivia2.Kind())
                        {
                            if (FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, syntaxTrivia1))
                            {
                                FSharpFunc<Unit, FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> _trailing =
                                    new FormattingTrivia.TriviaTrailingClosure(state, state1, syntaxTrivia2, list, syntaxTrivia1);
                                matchValue = _trailing.Invoke(null);
                            }
                            else
                            {
                                matchValue = FSharpOption<Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>.Some(new Tuple<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(FSharpList<SyntaxTrivia>.Cons(syntaxTrivia2, list), state1, state));
                            }
                        }
                    }

                    // A matched window sets the new input and accumulator and restarts the scan
                    // from the top.
                    if (matchValue != null)
                    {
                        exists = matchValue.Value.Item1;
                        state = matchValue.Value.Item3;
                        continue;
                    }

                    // Empty input ends the walk. A single remaining item still has an empty,
                    // non-null tail, so it is handled below.
                    if (exists.TailOrNull == null)
                    {
                        return state;
                    }

                    SyntaxTrivia syntaxTriviaHead = exists.HeadOrDefault;
                    FSharpList<SyntaxTrivia> state2 = exists.TailOrNull;
                    // A lone end of line is still subject to checkCanKeepEOL; any other trivia is
                    // kept unconditionally.
                    if (SyntaxKind.EndOfLineTrivia == syntaxTriviaHead.Kind())
                    {
                        bool fLag2 = FormattingTrivia.checkCanKeepEOL(state, keepOpts, kinds, syntaxTriviaHead);
                        FSharpList<SyntaxTrivia> listCons = FSharpList<SyntaxTrivia>.Cons(syntaxTriviaHead, state);
                        if (fLag2)
                        {
                            state = listCons;
                        }
                    }
                    else
                    {
                        state = FSharpList<SyntaxTrivia>.Cons(syntaxTriviaHead, state);
                    }
                    exists = state2;
                }
            }
        }

        [Serializable]
        internal sealed class IsWhitespaceTrivia : FSharpFunc<SyntaxTrivia, bool>
        {
            internal IsWhitespaceTrivia()
            {
            }

            /// <summary>
            /// True only for #region and #endregion trivia; every other kind, ordinary whitespace
            /// included, gives false.
            /// </summary>
            public override bool Invoke(SyntaxTrivia trivia)
            {
                switch (trivia.Kind())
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
        internal sealed class IsExpressionNode
        {
            public IsExpressionNode()
            {
            }

            /// <summary>
            /// Predicate handed to FirstOrDefault in FindEnclosingExpression.
            /// </summary>
            internal bool Invoke(SyntaxNode n)
            {
                return n is ExpressionSyntax;
            }
        }

        [Serializable]
        internal sealed class FindEnclosingExpression : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>
        {
            internal FindEnclosingExpression()
            {
            }

            /// <summary>
            /// Passing true to AncestorsAndSelf lets the climb leave structured trivia and continue
            /// through the token that holds it.
            /// </summary>
            public override FSharpOption<SyntaxNode> Invoke(SyntaxNode _arg1)
            {
                // the node itself or its nearest ExpressionSyntax ancestor
                return FSharpOption<SyntaxNode>.Some(_arg1.AncestorsAndSelf(true).FirstOrDefault(new Func<SyntaxNode, bool>(new FormattingTrivia.IsExpressionNode().Invoke)));
            }
        }

        [Serializable]
        internal sealed class IsNotStandaloneAssignment : FSharpFunc<SyntaxNode, bool>
        {
            internal IsNotStandaloneAssignment()
            {
            }

            /// <summary>
            /// False only for an assignment that is the whole of an expression statement. For `x =
            /// 1;` the parent is an ExpressionStatementSyntax, so the result is false. For the
            /// inner `b = c` in `a = b = c;` the parent is an assignment, so the result is true.
            /// </summary>
            public override bool Invoke(SyntaxNode expr)
            {
                bool standalone;
                if (expr is AssignmentExpressionSyntax)
                {
                    standalone = expr.Parent is ExpressionStatementSyntax;
                }
                else
                {
                    standalone = false;
                }
                return !standalone;
            }
        }

        [Serializable]
        internal sealed class GetFirstTokenOption : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>>
        {
            internal GetFirstTokenOption()
            {
            }

            public override FSharpOption<SyntaxToken> Invoke(SyntaxNode _arg2)
            {
                // All four flags are false, so zero-width, skipped, directive and
                // documentation-comment tokens are passed over when picking the first token.
                return FSharpOption<SyntaxToken>.Some(_arg2.GetFirstToken(false, false, false, false));
            }
        }

        [Serializable]
        internal sealed class GetTopExpressionFirstToken : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>>
        {
            internal GetTopExpressionFirstToken()
            {
            }

            /// <summary>
            /// For a binary or assignment expression, asks SyntaxUtils for the top expression of
            /// that same type; any other node is used as it is. The first token of the chosen node
            /// is returned, and a null node gives null, which is None for an F# option.
            /// </summary>
            public override FSharpOption<SyntaxToken> Invoke(SyntaxNode _arg1)
            {
                SyntaxNode node;
                BinaryExpressionSyntax _var0 = _arg1 as BinaryExpressionSyntax;
                if (_var0 != null)
                {
                    node = SyntaxUtils.getTopExpressionOfType<BinaryExpressionSyntax>(_arg1, _arg1);
                }
                else
                {
                    AssignmentExpressionSyntax _var1 = _arg1 as AssignmentExpressionSyntax;
                    if (_var1 != null)
                    {
                        // IsNotStandaloneAssignment is the condition, so an assignment that forms
                        // a whole statement is treated differently from one nested in a larger
                        // expression.
                        node = SyntaxUtils.getTopExpressionOfTypeCond<AssignmentExpressionSyntax>(_arg1, _arg1, new FormattingTrivia.IsNotStandaloneAssignment());
                    }
                    else
                    {
                        node = _arg1;
                    }
                }
                FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> firstToken = new FormattingTrivia.GetFirstTokenOption();
                if (node != null)
                {
                    return firstToken.Invoke(node);
                }
                return null;
            }
        }

        [Serializable]
        internal sealed class IsStatementNode
        {
            public IsStatementNode()
            {
            }

            /// <summary>
            /// Predicate handed to FirstOrDefault in FindEnclosingStatement.
            /// </summary>
            internal bool Invoke(SyntaxNode n)
            {
                return n is StatementSyntax;
            }
        }

        [Serializable]
        internal sealed class FindEnclosingStatement : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>
        {
            internal FindEnclosingStatement()
            {
            }

            /// <summary>
            /// Same climb as FindEnclosingExpression, but it stops at statements; true again lets
            /// it leave structured trivia.
            /// </summary>
            public override FSharpOption<SyntaxNode> Invoke(SyntaxNode _arg1)
            {
                // the node itself or its nearest StatementSyntax ancestor
                return FSharpOption<SyntaxNode>.Some(_arg1.AncestorsAndSelf(true).FirstOrDefault(new Func<SyntaxNode, bool>(new FormattingTrivia.IsStatementNode().Invoke)));
            }
        }

        [Serializable]
        internal sealed class NeverMatch : FSharpFunc<SyntaxNode, bool>
        {
            internal NeverMatch()
            {
            }

            /// <summary>
            /// Rejects every node, whatever its kind.
            /// </summary>
            public override bool Invoke(SyntaxNode _arg1)
            {
                return false;
            }
        }

        [Serializable]
        internal sealed partial class TokenSelector : FSharpFunc<SyntaxNode, SyntaxToken>
        {
            /// <summary>
            /// Stateless; the constructor does nothing.
            /// </summary>
            internal TokenSelector()
            {
            }
        }
    }
}
