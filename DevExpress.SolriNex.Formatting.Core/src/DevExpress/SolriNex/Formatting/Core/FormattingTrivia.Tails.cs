using System;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// The Invoke halves of closures whose fields and constructor stand in other files.
    /// </summary>
    public static partial class FormattingTrivia
    {
        internal sealed partial class MemberAccessChainWalker
        {
            /// <summary>
            /// Walks a call chain such as x.A().B().C down through each invocation receiver and
            /// returns the member access whose receiver is not a call (x.A). When expr is not a
            /// member access, the last one visited is the result.
            /// </summary>
            public override MemberAccessExpressionSyntax Invoke(SyntaxNode expr, MemberAccessExpressionSyntax result)
            {
                while (expr is MemberAccessExpressionSyntax memberAccess)
                {
                    if (!(memberAccess.Expression is InvocationExpressionSyntax invocation))
                        return memberAccess;
                    result = memberAccess;
                    expr = invocation.Expression;
                }
                return result;
            }
        }

        internal sealed partial class ElseChainRootFinder
        {
            /// <summary>
            /// Climbs from an if nested as else if to its enclosing if. For if a ... else if b ...
            /// else if c, starting at c, it returns the if on a.
            /// </summary>
            public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result)
            {
                while (stmt is IfStatementSyntax ifStatement)
                {
                    if (!(ifStatement.Parent is ElseClauseSyntax elseClause))
                        return ifStatement;
                    result = ifStatement;
                    stmt = elseClause.Parent;
                }
                return result;
            }
        }

        internal sealed partial class IfStatementInvoker
        {
            internal IfStatementInvoker(FSharpFunc<IfStatementSyntax, IfStatementSyntax> innerMapper)
            {
                InnerMapper = innerMapper;
            }

            public override IfStatementSyntax Invoke(IfStatementSyntax ifStatement)
            {
                return InnerMapper.Invoke(ifStatement);
            }
        }

        /// <summary>
        /// A twin of SeparatorOffsetFinder with its offsets under other names; the rules are that
        /// closure's.
        /// </summary>
        internal sealed partial class SpacingResolver
        {
            public override FSharpOption<int> Invoke(Unit unitVar)
            {
                return new SeparatorOffsetFinder(within, around, isTrivia, FirstPattern, SecondPattern, ThirdPattern, FourthPattern, sep2Trivia, sep1Trivia).Invoke(unitVar);
            }
        }
    
        /// <summary>
        /// Tags the trivia of one run by the state pair, as SyntaxUtils.TriviaStateTransition
        /// does: from the opening state (TriviaStartEnd) a run is tagged TriviaStart, or
        /// TriviaStartEnd when it also closes; from TriviaMiddle it is tagged TriviaMiddle or
        /// TriviaEnd. Any other pair adds nothing and adopts newState.
        /// </summary>
        internal sealed partial class TriviaKindFolder2<a>
        {
            public override Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<a, SyntaxUtils.TriviaKind>>> Invoke(SyntaxUtils.TriviaKind currentState, SyntaxUtils.TriviaKind newState, FSharpList<a> trivia, FSharpList<Tuple<a, SyntaxUtils.TriviaKind>> result)
            {
                switch (currentState.Tag)
                {
                    case SyntaxUtils.TriviaKind.Tags.TriviaStartEnd:
                        if (newState.IsTriviaMiddle)
                            return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<a, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold(new MiddleTagger2<a>(), result, trivia));
                        if (newState.IsTriviaEnd)
                            return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<a, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold(new EndTagger2<a>(), result, trivia));
                        break;
                    case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                        if (newState.IsTriviaMiddle)
                            return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<a, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold(new MiddleCloseTagger<a>(), result, trivia));
                        if (newState.IsTriviaEnd)
                            return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<a, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold(new EndCloseTagger<a>(), result, trivia));
                        break;
                }
                return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<a, SyntaxUtils.TriviaKind>>>(newState, result);
            }
        }

        /// <summary>
        /// Splits trivia into runs closed by comments and directives and tags each run; the walk
        /// is SyntaxUtils.TriviaKindTracker's.
        /// </summary>
        internal sealed partial class TriviaKindFolder
        {
            public override FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> Invoke(FSharpList<SyntaxTrivia> exists, SyntaxUtils.TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> result)
            {
                return new SyntaxUtils.TriviaKindTracker(changeTriviaKindState).Invoke(exists, currentState, stateList, result);
            }
        }
    
        internal sealed partial class TriviaKindMapper
        {
            public override FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> Invoke(FSharpList<SyntaxTrivia> exists, SyntaxUtils.TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> result)
            {
                return new SyntaxUtils.TriviaKindTracker(changeTriviaKindState).Invoke(exists, currentState, stateList, result);
            }
        }
    }
}
