/*
 * Builds the whitespace that lines up a wrapped line under an anchor token, and holds a few
 * trivia-list helpers. CreateIndentTrivia2 chooses one of six anchor strategies from the Indent
 * trivia's BasedOnKind tag. Each strategy yields the same triple: an optional anchor token, a flag
 * that allows the indent map's indent to be added, and an indent count. The anchor's current
 * column plus the tab settings' indentation size times the count becomes one WhitespaceTrivia.
 * FindMatchingUserTrivia converts the first qualifying user trivia, and TransitionTriviaState2
 * folds trivia into a tagged result list according to a state change.
 */
#pragma warning disable 1591

namespace TriviaFormatting
{
    using DevExpress.CodeAnalysis.Workspaces.Formatting;
    using DevExpress.SolriNex.Formatting.Core;
    using DevExpress.SolriNex.Formatting.Core.Utilities;
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp;
    using Microsoft.CodeAnalysis.CSharp.Syntax;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    internal static partial class TriviaFormatter
    {
        /// <summary>
        /// Searches t's parent and its ancestors for an enclosing construct, then takes a
        /// type-specific token from it as the alignment anchor; the flag in the result is always
        /// false and kind_1 is returned unchanged as the indent count.
        /// </summary>
        internal static Tuple<FSharpOption<SyntaxToken>, bool, int> FindAlignmentToken(SyntaxToken t, int kind_1, Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service, Unit unitVar)
        {
            FSharpFunc<SyntaxNode, bool> isAncestor = service.Item1;
            FSharpFunc<SyntaxNode, SyntaxToken> getAnchorToken = service.Item2;
            SyntaxNode expr;
            SyntaxNode parent = t.Parent;
            if (parent != null)
            {
                // TryPick stops at the first node TokenNodeFinder accepts, so the innermost match
                // wins; DefaultArg turns "no match" into null, which matches none of the casts
                // below and so ends at GetDeclarationToken with a null node.
                expr = Operators.DefaultArg<SyntaxNode>(SeqModule.TryPick<SyntaxNode, SyntaxNode>(new TokenNodeFinder(t, isAncestor), parent.AncestorsAndSelf(true)), null);
            }
            else
            {
                expr = null;
            }
            FSharpOption<SyntaxToken> token;
            // The type tests run in sequence and the first matching type decides the anchor; a
            // constructor initializer anchors on its own first token, the colon before base or
            // this.
            ConstructorInitializerSyntax constructorInitializerSyntax = expr as ConstructorInitializerSyntax;
            if (constructorInitializerSyntax != null)
            {
                token = FSharpOption<SyntaxToken>.Some(((CSharpSyntaxNode)constructorInitializerSyntax).GetFirstToken(false, false, false, false));
            }
            else
            {
                InvocationExpressionSyntax invocationExpressionSyntax = expr as InvocationExpressionSyntax;
                if (invocationExpressionSyntax != null)
                {
                    // For an invocation the anchor is the start of the invoked expression, not the
                    // parenthesis; for example in a.B(x, y) wrapped arguments line up under a.
                    token = FSharpOption<SyntaxToken>.Some(((CSharpSyntaxNode)invocationExpressionSyntax.Expression).GetFirstToken(false, false, false, false));
                }
                else
                {
                    MemberAccessExpressionSyntax memberAccessExpressionSyntax = expr as MemberAccessExpressionSyntax;
                    if (memberAccessExpressionSyntax != null)
                    {
                        // A member access anchors on the first token of its left-hand expression,
                        // so in a.b.c the anchor is a.
                        token = FSharpOption<SyntaxToken>.Some(((CSharpSyntaxNode)memberAccessExpressionSyntax.Expression).GetFirstToken(false, false, false, false));
                    }
                    else
                    {
                        ParenthesizedLambdaExpressionSyntax parenthesizedLambdaExpressionSyntax = expr as ParenthesizedLambdaExpressionSyntax;
                        if (parenthesizedLambdaExpressionSyntax != null)
                        {
                            // The whole lambda's first token is used, which is a leading modifier
                            // such as async when present, otherwise the open parenthesis of its
                            // parameter list.
                            token = FSharpOption<SyntaxToken>.Some(((CSharpSyntaxNode)parenthesizedLambdaExpressionSyntax).GetFirstToken(false, false, false, false));
                        }
                        else
                        {
                            AnonymousMethodExpressionSyntax anonymousMethodExpressionSyntax = expr as AnonymousMethodExpressionSyntax;
                            if (anonymousMethodExpressionSyntax != null)
                            {
                                // Anonymous methods anchor on the delegate keyword itself, so a
                                // leading async modifier is skipped, unlike the lambda case above.
                                token = FSharpOption<SyntaxToken>.Some(anonymousMethodExpressionSyntax.DelegateKeyword);
                            }
                            else
                            {
                                InitializerExpressionSyntax initializerExpressionSyntax = expr as InitializerExpressionSyntax;
                                // An initializer anchors on the first token of the construct that
                                // owns it, e.g. new in new List<int> { 1, 2 }; an initializer with
                                // no parent falls through to the declaration lookup.
                                if (initializerExpressionSyntax != null && initializerExpressionSyntax.Parent != null)
                                {
                                    token = FSharpOption<SyntaxToken>.Some(initializerExpressionSyntax.Parent.GetFirstToken(false, false, false, false));
                                }
                                else
                                {
                                    token = GetDeclarationToken(getAnchorToken, expr, null);
                                }
                            }
                        }
                    }
                }
            }
            return new Tuple<FSharpOption<SyntaxToken>, bool, int>(token, false, kind_1);
        }
        /// <summary>
        /// Anchors on the first element of the nearest enclosing list (parameters, arguments,
        /// initializer expressions or base types), so later elements of a wrapped list line up
        /// under the first; the flag is always false.
        /// </summary>
        internal static Tuple<FSharpOption<SyntaxToken>, bool, int> FindFirstListElementToken(SyntaxToken t, int kind_1, Unit unitVar)
        {
            // Unlike FindAlignmentToken, t.Parent is used here without a null test, so t must
            // belong to a node.
            SyntaxNode listNode = Operators.DefaultArg<SyntaxNode>(SeqModule.TryFind<SyntaxNode>(new ListNodePredicate(), t.Parent.AncestorsAndSelf(true)), null);
            SyntaxNode syntaxNode;
            ParameterListSyntax parameterListSyntax = listNode as ParameterListSyntax;
            if (parameterListSyntax != null)
            {
                IEnumerable<ParameterSyntax> parameters = parameterListSyntax.Parameters;
                // FirstOrDefault returns null for an empty list such as the parameters of Foo(),
                // which leaves the anchor empty and makes the caller start from column 0.
                syntaxNode = Enumerable.FirstOrDefault<ParameterSyntax>(parameters);
            }
            else
            {
                BracketedParameterListSyntax bracketedParameterListSyntax = listNode as BracketedParameterListSyntax;
                if (bracketedParameterListSyntax != null)
                {
                    IEnumerable<ParameterSyntax> parameters = bracketedParameterListSyntax.Parameters;
                    syntaxNode = Enumerable.FirstOrDefault<ParameterSyntax>(parameters);
                }
                else
                {
                    ArgumentListSyntax argumentListSyntax = listNode as ArgumentListSyntax;
                    if (argumentListSyntax != null)
                    {
                        IEnumerable<ArgumentSyntax> arguments = argumentListSyntax.Arguments;
                        syntaxNode = Enumerable.FirstOrDefault<ArgumentSyntax>(arguments);
                    }
                    else
                    {
                        BracketedArgumentListSyntax bracketedArgumentListSyntax = listNode as BracketedArgumentListSyntax;
                        if (bracketedArgumentListSyntax != null)
                        {
                            IEnumerable<ArgumentSyntax> arguments = bracketedArgumentListSyntax.Arguments;
                            syntaxNode = Enumerable.FirstOrDefault<ArgumentSyntax>(arguments);
                        }
                        else
                        {
                            InitializerExpressionSyntax initializerExpressionSyntax = listNode as InitializerExpressionSyntax;
                            if (initializerExpressionSyntax != null)
                            {
                                IEnumerable<ExpressionSyntax> expressions = initializerExpressionSyntax.Expressions;
                                syntaxNode = Enumerable.FirstOrDefault<ExpressionSyntax>(expressions);
                            }
                            else
                            {
                                BaseListSyntax baseListSyntax = listNode as BaseListSyntax;
                                if (baseListSyntax != null)
                                {
                                    // Base lists are included so that wrapped base types after the
                                    // colon of a type declaration align with the first base type.
                                    IEnumerable<BaseTypeSyntax> types = baseListSyntax.Types;
                                    syntaxNode = Enumerable.FirstOrDefault<BaseTypeSyntax>(types);
                                }
                                else
                                {
                                    // Any other node, including no node found at all, yields no
                                    // anchor.
                                    syntaxNode = null;
                                }
                            }
                        }
                    }
                }
            }
            FSharpOption<SyntaxToken> token;
            if (syntaxNode != null)
            {
                token = FSharpOption<SyntaxToken>.Some(syntaxNode.GetFirstToken(false, false, false, false));
            }
            else
            {
                // A null FSharpOption is F#'s None, which the caller reads as "no anchor".
                token = null;
            }
            return new Tuple<FSharpOption<SyntaxToken>, bool, int>(token, false, kind_1);
        }
        /// <summary>
        /// Wraps expr in a MemberAccessFlattener function object; no tree walking happens until
        /// that function is invoked.
        /// </summary>
        internal static FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> MatchMemberAccess(SyntaxNode expr)
        {
            return new MemberAccessFlattener(expr);
        }
        /// <summary>
        /// Runs the MemberAccessChainFactory function with memberAccess passed as both curried
        /// arguments and returns the operator token (the dot) of the node it gives back, or None
        /// when it gives back null.
        /// </summary>
        internal static FSharpOption<SyntaxToken> GetOperatorToken2(MemberAccessExpressionSyntax memberAccess)
        {
            MemberAccessExpressionSyntax outermost = FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>.InvokeFast<MemberAccessExpressionSyntax>(new MemberAccessChainFactory(), memberAccess, memberAccess);
            FSharpOption<SyntaxToken> result;
            if (outermost != null)
            {
                result = FSharpOption<SyntaxToken>.Some(outermost.OperatorToken);
            }
            else
            {
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Builds the indentation trivia for token t from an Indent user trivia; u must be the
        /// Indent case, because the cast throws InvalidCastException for any other UserTrivia.
        /// </summary>
        internal static SyntaxTrivia CreateIndentTrivia2(FormattingContext context, UserTrivia u, SyntaxToken t, Unit unitVar)
        {
            UserTrivia.Indent indent = (UserTrivia.Indent)u;
            Tuple<BasedOnKind, int> item = indent.item;
            BasedOnKind basedOn = item.Item1;
            int number = item.Item2;
            ILanguageTabSettings tabSettings = context.tabSettings;
            Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service = context.service;
            FSharpFunc<SyntaxNode, bool> isAncestor = service.Item1;
            Tuple<FSharpOption<SyntaxToken>, bool, int> tuple;
            // Tags 1 to 5 pick a dedicated strategy; tag 0 and any other value use the default
            // branch, which anchors on a top expression.
            switch (basedOn.Tag)
            {
                case 1:
                    tuple = GetTokenContext(t, number, null);
                    break;
                case 2:
                    {
                        SyntaxNode parent = t.Parent;
                        FSharpOption<SyntaxNode> owner;
                        if (parent != null)
                        {
                            // The owning node is looked up so that an initializer can be tested
                            // for a matching parent before the general statement search runs.
                            owner = FindOwningNode(parent);
                        }
                        else
                        {
                            owner = null;
                        }
                        SyntaxNode syntaxNode = Operators.DefaultArg<SyntaxNode>(owner, null);
                        FSharpOption<SyntaxToken> matched = null;
                        InitializerExpressionSyntax initializerExpressionSyntax = syntaxNode as InitializerExpressionSyntax;
                        if (initializerExpressionSyntax != null)
                        {
                            SyntaxNode initializerParent = initializerExpressionSyntax.Parent;
                            if (initializerParent != null)
                            {
                                // A token from GetTokenIfInMatch takes priority over the statement
                                // anchor below.
                                matched = GetTokenIfInMatch(initializerParent);
                            }
                        }
                        FSharpOption<SyntaxToken> expr;
                        if (matched != null)
                        {
                            expr = FSharpOption<SyntaxToken>.Some(matched.Value);
                        }
                        else
                        {
                            parent = t.Parent;
                            // Otherwise the first ancestor accepted by StatementNodePredicate is
                            // mapped through AttributeListEndToken2; if no ancestor qualifies the
                            // anchor stays None.
                            expr = OptionModule.Map<SyntaxNode, SyntaxToken>(new AttributeListEndToken2(), SeqModule.TryFind<SyntaxNode>(new StatementNodePredicate(isAncestor), parent.AncestorsAndSelf(true)));
                        }
                        // This is the only strategy that sets the flag to true, so only here can
                        // the indent map's extra indent be added.
                        tuple = new Tuple<FSharpOption<SyntaxToken>, bool, int>(expr, true, number);
                        break;
                    }
                case 3:
                    tuple = FindAlignmentToken(t, number, service, null);
                    break;
                case 4:
                    tuple = FindFirstListElementToken(t, number, null);
                    break;
                case 5:
                    {
                        SyntaxNode parent = t.Parent;
                        MemberAccessExpressionSyntax memberAccess = null;
                        // Only the SimpleMemberAccessExpression kind (a.b) qualifies, so a token
                        // whose parent is any other node gets no anchor here.
                        if (parent != null && parent.Kind() == SyntaxKind.SimpleMemberAccessExpression)
                        {
                            memberAccess = parent as MemberAccessExpressionSyntax;
                        }
                        FSharpOption<SyntaxToken> expr;
                        if (memberAccess != null)
                        {
                            expr = GetOperatorToken2(memberAccess);
                        }
                        else
                        {
                            expr = null;
                        }
                        // The flag is false, so member-access alignment never receives the indent
                        // map's extra indent.
                        tuple = new Tuple<FSharpOption<SyntaxToken>, bool, int>(expr, false, number);
                        break;
                    }
                default:
                    {
                        SyntaxNode parent = t.Parent;
                        FSharpOption<SyntaxNode> nearest;
                        if (parent != null)
                        {
                            // The nearest matching ancestor supplies the node whose top
                            // expression's first token becomes the anchor.
                            nearest = FindNearestAncestorOrSelf2(parent);
                        }
                        else
                        {
                            nearest = null;
                        }
                        SyntaxNode syntaxNode = Operators.DefaultArg<SyntaxNode>(nearest, null);
                        FSharpOption<SyntaxToken> expr;
                        if (syntaxNode != null)
                        {
                            expr = GetTopExpressionFirstToken(syntaxNode);
                        }
                        else
                        {
                            expr = null;
                        }
                        tuple = new Tuple<FSharpOption<SyntaxToken>, bool, int>(expr, false, number);
                        break;
                    }
            }
            FSharpOption<SyntaxToken> column = tuple.Item1;
            bool nextNewLine = tuple.Item2;
            int kind = tuple.Item3;
            int openParenColumn;
            // With no anchor, the indentation is counted from column 0 instead of from an anchor
            // column.
            if (column == null)
            {
                openParenColumn = 0;
            }
            else
            {
                // The column is read from the token stream's current layout, so earlier whitespace
                // changes to the anchor's line affect the result.
                openParenColumn = context.syntaxTokenStream.GetCurrentColumn(column.Value);
            }
            int additionalIndent;
            // The extra indent needs both a non-zero count and the flag, so a count of 0 gives
            // only the anchor column even in the statement strategy.
            if (kind != 0 && nextNewLine)
            {
                additionalIndent = context.indentMap.GetIndent.Invoke(t.Parent);
            }
            else
            {
                additionalIndent = 0;
            }
            // Width = anchor column + IndentationSize × (count + extra); e.g. column 8, size 4,
            // count 1, no extra gives 12, and with the flag set and an indent-map value of 2 gives
            // 8 + 4 × 3 = 20, which the tab settings turn into indentation text.
            return SyntaxFactory.SyntaxTrivia(SyntaxKind.WhitespaceTrivia, tabSettings.GetIndentationString(openParenColumn + tabSettings.IndentationSize * (kind + additionalIndent)));
        }
        /// <summary>
        /// Only the first pair accepted by ExistTriviaPredicate is converted; if
        /// UserTriviaConverter2 returns None for it, the result is None even when later pairs would
        /// also be accepted.
        /// </summary>
        internal static FSharpOption<SyntaxTrivia> FindMatchingUserTrivia(FormattingContext context, FSharpList<Tuple<UserTrivia, SyntaxToken>> users, Unit unitVar0)
        {
            return OptionModule.Bind<Tuple<UserTrivia, SyntaxToken>, SyntaxTrivia>(new UserTriviaConverter2(context), ListModule.TryFind<Tuple<UserTrivia, SyntaxToken>>(new ExistTriviaPredicate(), users));
        }
        /// <summary>
        /// The returned state always equals newState; the state pair chooses only which accumulator
        /// folds trivia into result, starting from result and going from the head of trivia.
        /// </summary>
        internal static Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<TTrivia, SyntaxUtils.TriviaKind>>> TransitionTriviaState2<TTrivia>(SyntaxUtils.TriviaKind currentState, SyntaxUtils.TriviaKind newState, FSharpList<TTrivia> trivia, FSharpList<Tuple<TTrivia, SyntaxUtils.TriviaKind>> result)
        {
            switch (currentState.Tag)
            {
                case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                    switch (newState.Tag)
                    {
                        case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                            // Staying in the middle state tags each trivia item through
                            // TriviaMiddleAccumulator.
                            return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<TTrivia, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<TTrivia, FSharpList<Tuple<TTrivia, SyntaxUtils.TriviaKind>>>(new TriviaMiddleAccumulator<TTrivia>(), result, trivia));
                        case SyntaxUtils.TriviaKind.Tags.TriviaEnd:
                            // Leaving the middle state for the end state uses
                            // TriviaEndAccumulator.
                            return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<TTrivia, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<TTrivia, FSharpList<Tuple<TTrivia, SyntaxUtils.TriviaKind>>>(new TriviaEndAccumulator<TTrivia>(), result, trivia));
                    }
                    // Any other new state after a middle state falls through to the
                    // unchanged-result return below.
                    break;
                case SyntaxUtils.TriviaKind.Tags.TriviaStartEnd:
                    switch (newState.Tag)
                    {
                        case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                            // Moving from TriviaStartEnd into the middle state uses
                            // TriviaStartAccumulator.
                            return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<TTrivia, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, ListModule.Fold<TTrivia, FSharpList<Tuple<TTrivia, SyntaxUtils.TriviaKind>>>(new TriviaStartAccumulator<TTrivia>(), result, trivia));
                        case SyntaxUtils.TriviaKind.Tags.TriviaEnd:
                            // Moving from TriviaStartEnd straight to the end state uses
                            // TriviaStartEndAccumulator.
                            return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<TTrivia, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, ListModule.Fold<TTrivia, FSharpList<Tuple<TTrivia, SyntaxUtils.TriviaKind>>>(new TriviaStartEndAccumulator<TTrivia>(), result, trivia));
                    }
                    break;
            }
            // Any other state pair, including a current state of TriviaEnd, returns result
            // unchanged, and the given trivia items are not added.
            return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<TTrivia, SyntaxUtils.TriviaKind>>>(newState, result);
        }
    }
}
#pragma warning restore 1591
