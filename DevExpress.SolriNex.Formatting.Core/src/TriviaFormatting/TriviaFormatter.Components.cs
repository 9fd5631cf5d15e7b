/*
 * Builds the whitespace trivia for a user-requested indent and advances the state used when
 * tagging trivia by position. CreateUserIndentTrivia reads an indent kind and level and picks an
 * anchor token through one of several helpers, among them FindAnchorTokenFromService,
 * GetFirstElementToken and GetMemberAccessOperatorToken2. It then turns the anchor's column plus a
 * number of indentation steps into one whitespace trivia. Each anchor helper returns the same
 * triple: an optional anchor token, a flag saying whether the context's indent map adds levels,
 * and the level. TryCreateUserTrivia hands the first qualifying user entry to a binder built on
 * the formatting context. FoldTriviaState moves between start/end, middle and end states while
 * folding trivia items into a tagged list.
 */
namespace TriviaFormatting
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.CodeAnalysis.Workspaces.Formatting;
    using DevExpress.SolriNex.Formatting.Core;
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp;
    using Microsoft.CodeAnalysis.CSharp.Syntax;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    internal static partial class TriviaFormatter
    {
        /// <summary>
        /// Finds the node the anchor token is taken from and returns that token as an option, with
        /// false for the indent-map flag and kind_1 as the level. The service pair supplies a node
        /// predicate, used only by AnchorNodeFinder, and a node-to-token function, used only in the
        /// fallback through GetDeclarationIdentifier3.
        /// </summary>
        internal static Tuple<FSharpOption<SyntaxToken>, bool, int> FindAnchorTokenFromService(SyntaxToken t, int kind_1, Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service, Unit unitVar)
        {
            FSharpFunc<SyntaxNode, bool> isParameterList = service.Item1;
            FSharpFunc<SyntaxNode, SyntaxToken> getFirstToken = service.Item2;
            // Walks from the token's parent outward, the parent itself first, and keeps the first
            // node AnchorNodeFinder picks. A parentless token, or no pick, leaves startNode null;
            // null fails every type test below and reaches the fallback.
            SyntaxNode startNode = t.Parent == null ? null : Operators.DefaultArg<SyntaxNode>(SeqModule.TryPick<SyntaxNode, SyntaxNode>(new AnchorNodeFinder(t, isParameterList), t.Parent.AncestorsAndSelf(true)), null);
            FSharpOption<SyntaxToken> firstToken;
            ConstructorInitializerSyntax baseInit = startNode as ConstructorInitializerSyntax;
            if (baseInit != null)
            {
                ConstructorInitializerSyntax x = baseInit;
                // A constructor initializer is anchored on its own first token.
                firstToken = FSharpOption<SyntaxToken>.Some(((CSharpSyntaxNode) x).GetFirstToken(false, false, false, false));
            }
            else
            {
                InvocationExpressionSyntax invocation = startNode as InvocationExpressionSyntax;
                if (invocation != null)
                {
                    InvocationExpressionSyntax x = invocation;
                    // For a call such as a.b.c(x), the anchor is the first token of the called
                    // expression, a, not anything in the argument list.
                    firstToken = FSharpOption<SyntaxToken>.Some(((CSharpSyntaxNode) x.Expression).GetFirstToken(false, false, false, false));
                }
                else
                {
                    MemberAccessExpressionSyntax memberAccess = startNode as MemberAccessExpressionSyntax;
                    if (memberAccess != null)
                    {
                        MemberAccessExpressionSyntax x = memberAccess;
                        // A member access follows the same rule: for a.b the anchor is the first
                        // token of a.
                        firstToken = FSharpOption<SyntaxToken>.Some(((CSharpSyntaxNode) x.Expression).GetFirstToken(false, false, false, false));
                    }
                    else
                    {
                        ParenthesizedLambdaExpressionSyntax lambda = startNode as ParenthesizedLambdaExpressionSyntax;
                        if (lambda != null)
                        {
                            ParenthesizedLambdaExpressionSyntax x = lambda;
                            // A parenthesized lambda is anchored on its own first token, which is
                            // the opening parenthesis of (x) => x when no modifier precedes it.
                            firstToken = FSharpOption<SyntaxToken>.Some(((CSharpSyntaxNode) x).GetFirstToken(false, false, false, false));
                        }
                        else
                        {
                            AnonymousMethodExpressionSyntax method = startNode as AnonymousMethodExpressionSyntax;
                            if (method != null)
                            {
                                AnonymousMethodExpressionSyntax x = method;
                                // Anchors on the delegate keyword itself, skipping any modifier
                                // written before it.
                                firstToken = FSharpOption<SyntaxToken>.Some(x.DelegateKeyword);
                            }
                            else
                            {
                                InitializerExpressionSyntax collection = startNode as InitializerExpressionSyntax;
                                // An initializer is anchored on its parent, so for new List<int> {
                                // 1, 2 } the anchor is the new keyword. An initializer with no
                                // parent goes to the fallback instead.
                                if ((collection != null) && (collection.Parent != null))
                                {
                                    InitializerExpressionSyntax x = collection;
                                    firstToken = FSharpOption<SyntaxToken>.Some(x.Parent.GetFirstToken(false, false, false, false));
                                }
                                else
                                {
                                    // The fallback, also reached when startNode is null, passes
                                    // the service's token function to GetDeclarationIdentifier3.
                                    firstToken = GetDeclarationIdentifier3(getFirstToken, startNode, null);
                                }
                            }
                        }
                    }
                }
            }
            // The false flag keeps CreateUserIndentTrivia from adding the indent map's levels.
            return new Tuple<FSharpOption<SyntaxToken>, bool, int>(firstToken, false, kind_1);
        }

        /// <summary>
        /// Anchors on the first token of the first element in the nearest enclosing list container,
        /// returning false for the indent-map flag and kind_1 as the level.
        /// </summary>
        internal static Tuple<FSharpOption<SyntaxToken>, bool, int> GetFirstElementToken(SyntaxToken t, int kind_1, Unit unitVar)
        {
            // Searches t.Parent and its ancestors, nearest first, for the first node
            // IsListContainerNode2 accepts. The token must have a parent, because t.Parent is used
            // directly here.
            SyntaxNode listNode = Operators.DefaultArg<SyntaxNode>(SeqModule.TryFind<SyntaxNode>(new IsListContainerNode2(), t.Parent.AncestorsAndSelf(true)), null);
            SyntaxNode result = null;
            ParameterListSyntax node2 = listNode as ParameterListSyntax;
            ParameterListSyntax parameterList;
            IEnumerable<ParameterSyntax> lst;
            // Each branch takes the first element, if any, of the list kind it matches:
            // parameters, bracketed parameters, arguments, bracketed arguments, initializer
            // expressions or base types.
            if (node2 != null)
            {
                parameterList = node2;
                lst = parameterList.Parameters;
                result = lst.FirstOrDefault<ParameterSyntax>();
            }
            else
            {
                BracketedParameterListSyntax node3 = listNode as BracketedParameterListSyntax;
                if (node3 != null)
                {
                    BracketedParameterListSyntax x = node3;
                    lst = x.Parameters;
                    result = lst.FirstOrDefault<ParameterSyntax>();
                }
                else
                {
                    ArgumentListSyntax node4 = listNode as ArgumentListSyntax;
                    ArgumentListSyntax argumentList;
                    IEnumerable<ArgumentSyntax> lst2;
                    if (node4 != null)
                    {
                        argumentList = node4;
                        lst2 = argumentList.Arguments;
                        result = lst2.FirstOrDefault<ArgumentSyntax>();
                    }
                    else
                    {
                        BracketedArgumentListSyntax node5 = listNode as BracketedArgumentListSyntax;
                        if (node5 != null)
                        {
                            BracketedArgumentListSyntax x = node5;
                            lst2 = x.Arguments;
                            result = lst2.FirstOrDefault<ArgumentSyntax>();
                        }
                        else
                        {
                            InitializerExpressionSyntax node6 = listNode as InitializerExpressionSyntax;
                            if (node6 != null)
                            {
                                InitializerExpressionSyntax x = node6;
                                IEnumerable<ExpressionSyntax> lst3 = x.Expressions;
                                result = lst3.FirstOrDefault<ExpressionSyntax>();
                            }
                            else
                            {
                                BaseListSyntax node7 = listNode as BaseListSyntax;
                                if (node7 != null)
                                {
                                    BaseListSyntax x = node7;
                                    IEnumerable<BaseTypeSyntax> lst4 = x.Types;
                                    result = lst4.FirstOrDefault<BaseTypeSyntax>();
                                }
                            }
                        }
                    }
                }
            }
            FSharpOption<SyntaxToken> some;
            // An empty list, or a container of none of these kinds, leaves result null and yields
            // no anchor. For f(x, y) the anchor is the first token of x.
            if (result != null)
            {
                some = FSharpOption<SyntaxToken>.Some(result.GetFirstToken(false, false, false, false));
            }
            else
            {
                // Null is how the F# option None is represented here.
                some = null;
            }
            return new Tuple<FSharpOption<SyntaxToken>, bool, int>(some, false, kind_1);
        }

        /// <summary>
        /// Wraps expr in a MemberAccessClosure and returns it as an F# function over member-access
        /// nodes; the closure decides what each call returns.
        /// </summary>
        internal static FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> CreateMemberAccessSelector2(SyntaxNode expr)
        {
            return new MemberAccessClosure(expr);
        }

        internal static FSharpOption<SyntaxToken> GetMemberAccessOperatorToken2(MemberAccessExpressionSyntax expression)
        {
            // Applies the two-argument function from MemberAccessFuncFactory, passing the
            // expression as both arguments; a null result means there is no anchor.
            MemberAccessExpressionSyntax memberAccess = FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>.InvokeFast<MemberAccessExpressionSyntax>(new MemberAccessFuncFactory(), expression, expression);
            if (memberAccess != null)
            {
                MemberAccessExpressionSyntax x = memberAccess;
                // The anchor is the operator token, the dot in a.b.
                return FSharpOption<SyntaxToken>.Some(x.OperatorToken);
            }
            return null;
        }

        /// <summary>
        /// Builds the whitespace trivia for an indent request. u must be the Indent case of
        /// UserTrivia, because the cast below throws for any other case.
        /// </summary>
        internal static SyntaxTrivia CreateUserIndentTrivia(FormattingContext context, UserTrivia u, SyntaxToken t, Unit unitVar)
        {
            UserTrivia.Indent indent = (UserTrivia.Indent) u;
            Tuple<BasedOnKind, int> tuple2 = indent.item;
            BasedOnKind kind = tuple2.Item1;
            int level = tuple2.Item2;
            ILanguageTabSettings tabSettings = context.tabSettings;
            Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service = context.service;
            FSharpFunc<SyntaxNode, bool> nodePredicate = service.Item1;
            Tuple<FSharpOption<SyntaxToken>, bool, int> tuple3;
            SyntaxNode curNode;
            // Each tag chooses how the anchor is found, and every branch yields the triple of
            // optional anchor, indent-map flag and level.
            switch (kind.Tag)
            {
                case 1:
                    // Tag 1 leaves the whole triple to GetScopeToken.
                    tuple3 = GetScopeToken(t, level, null);
                    break;
                case 2:
                {
                    // Tag 2 starts from the nearest declaration-or-self node above the token. An
                    // initializer that has a parent is anchored through GetFirstTokenIfMatched,
                    // which may still yield no token.
                    curNode = Operators.DefaultArg<SyntaxNode>(t.Parent == null ? null : FindFirstDeclarationOrSelf(t.Parent), null);
                    InitializerExpressionSyntax initializer = curNode as InitializerExpressionSyntax;
                    FSharpOption<SyntaxToken> matched = (initializer == null || initializer.Parent == null) ? null : GetFirstTokenIfMatched(initializer.Parent);
                    FSharpOption<SyntaxToken> anchor;
                    if (matched != null)
                    {
                        anchor = matched;
                    }
                    else
                    {
                        // Otherwise, the nearest ancestor accepted by
                        // IsStatementOrLocalFunctionNode2, built on the context's node predicate,
                        // is mapped through AttributeEndTokenLocator. With no such ancestor there
                        // is no anchor.
                        anchor = OptionModule.Map<SyntaxNode, SyntaxToken>(new AttributeEndTokenLocator(), SeqModule.TryFind<SyntaxNode>(new IsStatementOrLocalFunctionNode2(nodePredicate), t.Parent.AncestorsAndSelf(true)));
                    }
                    // This is the only branch shown that sets the flag to true, so it is the
                    // branch that lets the indent map add levels.
                    tuple3 = new Tuple<FSharpOption<SyntaxToken>, bool, int>(anchor, true, level);
                    break;
                }
                case 3:
                    tuple3 = FindAnchorTokenFromService(t, level, service, null);
                    break;
                case 4:
                    tuple3 = GetFirstElementToken(t, level, null);
                    break;
                case 5:
                {
                    curNode = t.Parent;
                    MemberAccessExpressionSyntax element = null;
                    // Tag 5 applies only when the token's direct parent is a simple member access
                    // such as a.b. A pointer access a->b fails the kind check, gets no anchor and
                    // so starts from column 0.
                    if ((curNode != null) && (curNode.Kind() == SyntaxKind.SimpleMemberAccessExpression))
                    {
                        element = curNode as MemberAccessExpressionSyntax;
                    }
                    FSharpOption<SyntaxToken> item = (element == null) ? null : GetMemberAccessOperatorToken2(element);
                    tuple3 = new Tuple<FSharpOption<SyntaxToken>, bool, int>(item, false, level);
                    break;
                }
                default:
                {
                    // The default tag takes the nearest scope-or-self node above the token and
                    // asks GetTopExpressionToken for its anchor.
                    curNode = Operators.DefaultArg<SyntaxNode>(t.Parent == null ? null : FindScopeNodeOrSelf(t.Parent), null);
                    FSharpOption<SyntaxToken> topToken = (curNode == null) ? null : GetTopExpressionToken(curNode);
                    tuple3 = new Tuple<FSharpOption<SyntaxToken>, bool, int>(topToken, false, level);
                    break;
                }
            }
            FSharpOption<SyntaxToken> firstTokenOption = tuple3.Item1;
            bool useIndentMap = tuple3.Item2;
            int indentLevel = tuple3.Item3;
            int column;
            if (firstTokenOption != null)
            {
                // The anchor's column comes from the context's token stream; with no anchor the
                // indentation starts at column 0 and consists of the levels alone.
                column = context.syntaxTokenStream.GetCurrentColumn(firstTokenOption.Value);
            }
            else
            {
                column = 0;
            }
            int blockIndent;
            // The indent map is consulted only when the branch asked for it and the level is
            // nonzero, so a zero level suppresses it even for tag 2.
            if ((indentLevel == 0) || !useIndentMap)
            {
                blockIndent = 0;
            }
            else
            {
                blockIndent = context.indentMap.GetIndent.Invoke(t.Parent);
            }
            int totalLevel = indentLevel + blockIndent;
            // The width is the column plus IndentationSize per level. For example, anchor column
            // 8, IndentationSize 4, level 1 and map indent 2 give 8 + 4 * 3 = 20, and the tab
            // settings turn that width into the string.
            return SyntaxFactory.SyntaxTrivia(SyntaxKind.WhitespaceTrivia, tabSettings.GetIndentationString(column + (tabSettings.IndentationSize * totalLevel)));
        }

        /// <summary>
        /// Returns the trivia for the first user entry that ExistTriviaPredicate2 accepts, built by
        /// UserTriviaBinder from the context. Later entries are never tried, even when the binder
        /// gives None for the first match, and an empty list gives None.
        /// </summary>
        internal static FSharpOption<SyntaxTrivia> TryCreateUserTrivia(FormattingContext context, FSharpList<Tuple<UserTrivia, SyntaxToken>> users, Unit unitVar0)
        {
            FSharpFunc<Tuple<UserTrivia, SyntaxToken>, FSharpOption<SyntaxTrivia>> binder = new UserTriviaBinder(context);
            FSharpFunc<Tuple<UserTrivia, SyntaxToken>, bool> predicate = new ExistTriviaPredicate2();
            return OptionModule.Bind<Tuple<UserTrivia, SyntaxToken>, SyntaxTrivia>(binder, ListModule.TryFind<Tuple<UserTrivia, SyntaxToken>>(predicate, users));
        }

        /// <summary>
        /// Advances a trivia position state. From StartEnd or Middle, a new Middle or End state
        /// folds every item of trivia into result, head first, with the accumulator for that
        /// transition, and returns the new state with the grown list.
        /// </summary>
        internal static Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> FoldTriviaState<T>(SyntaxUtils.TriviaKind currentState, SyntaxUtils.TriviaKind newState, FSharpList<T> trivia, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> result)
        {
            switch (currentState.Tag)
            {
                case SyntaxUtils.TriviaKind.Tags.TriviaStartEnd:
                    switch (newState.Tag)
                    {
                        case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                        {
                            FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> middle = ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new MiddleTriviaAccumulator<T>(), result, trivia);
                            return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, middle);
                        }
                        case SyntaxUtils.TriviaKind.Tags.TriviaEnd:
                        {
                            FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> end = ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new EndTriviaAccumulator<T>(), result, trivia);
                            return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, end);
                        }
                    }
                    // Any other new state after StartEnd falls through to the final return.
                    break;

                case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                    switch (newState.Tag)
                    {
                        case SyntaxUtils.TriviaKind.Tags.TriviaMiddle:
                        {
                            FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state = ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new ContinuedMiddleAccumulator<T>(), result, trivia);
                            return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaMiddle, state);
                        }
                        case SyntaxUtils.TriviaKind.Tags.TriviaEnd:
                        {
                            FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> endState = ListModule.Fold<T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(new ContinuedEndAccumulator<T>(), result, trivia);
                            return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(SyntaxUtils.TriviaKind.TriviaEnd, endState);
                        }
                    }
                    // From Middle, any new state other than Middle or End falls through as well,
                    // and so does any current state other than StartEnd or Middle.
                    break;
            }
            // Returns the new state with result unchanged, so the items in trivia from this call
            // are not added; for example, an End state followed by Middle adds nothing.
            return new Tuple<SyntaxUtils.TriviaKind, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>(newState, result);
        }
    }
}
