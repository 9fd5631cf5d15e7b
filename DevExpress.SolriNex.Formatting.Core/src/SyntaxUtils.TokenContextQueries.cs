/*
 * Answers context questions about Roslyn syntax for formatting code: what list or member access
 * encloses a token, which preprocessor directive a trivia is, and where two tokens sit relative to
 * braces or statements. Most queries climb from token.Parent through AncestorsAndSelf, stop at the
 * first node a small function object accepts, and then dispatch on that node's concrete syntax
 * type. Optional results use F# options, where a null return means None. calcTriviaKind labels a
 * trivia list with TriviaKind cases and returns the labels in a dictionary keyed by trivia;
 * nothing else keeps state between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class SyntaxUtils
{
    public static SyntaxNode getParentListFirstItem(SyntaxToken token)
    {
        // The token must have a parent node. The search includes the parent itself and stops at
        // the nearest node IsBracketedListPredicate accepts; if none is accepted, node is null and
        // every cast below fails, so the result is null.
        SyntaxNode node = Operators.DefaultArg<SyntaxNode>(SeqModule.TryFind<SyntaxNode>(new IsBracketedListPredicate(), token.Parent.AncestorsAndSelf(true)), null);
        // Only one of the six casts can match a given node. Each returns the list's first element,
        // or null when the list is empty. For example, if the search stops at the argument list of
        // Foo(a, b), the argument a is returned for either token inside it.
        ParameterListSyntax listSyntax = node as ParameterListSyntax;
        if (listSyntax != null)
        {
            var syntax = listSyntax;
            return Enumerable.FirstOrDefault<ParameterSyntax>(syntax.Parameters);
        }
        BracketedParameterListSyntax syntax2 = node as BracketedParameterListSyntax;
        if (syntax2 != null)
        {
            var syntax = syntax2;
            return Enumerable.FirstOrDefault<ParameterSyntax>(syntax.Parameters);
        }
        ArgumentListSyntax syntax3 = node as ArgumentListSyntax;
        if (syntax3 != null)
        {
            var syntax = syntax3;
            return Enumerable.FirstOrDefault<ArgumentSyntax>(syntax.Arguments);
        }
        BracketedArgumentListSyntax syntax4 = node as BracketedArgumentListSyntax;
        if (syntax4 != null)
        {
            var syntax = syntax4;
            return Enumerable.FirstOrDefault<ArgumentSyntax>(syntax.Arguments);
        }
        InitializerExpressionSyntax expressionSyntax = node as InitializerExpressionSyntax;
        if (expressionSyntax != null)
        {
            var syntax = expressionSyntax;
            return Enumerable.FirstOrDefault<ExpressionSyntax>(syntax.Expressions);
        }
        BaseListSyntax listSyntax2 = node as BaseListSyntax;
        if (listSyntax2 != null)
        {
            BaseListSyntax syntax = listSyntax2;
            return Enumerable.FirstOrDefault<BaseTypeSyntax>(syntax.Types);
        }
        // Any other accepted node kind has no first item here.
        return null;
    }

    public static FSharpOption<SyntaxToken> getParentListFirstItemToken(SyntaxToken token)
    {
        // Uses a different predicate from getParentListFirstItem, so the two methods can stop at
        // different ancestors for the same token.
        SyntaxNode node = Operators.DefaultArg<SyntaxNode>(SeqModule.TryFind<SyntaxNode>(new IsSeparatedListPredicate(), token.Parent.AncestorsAndSelf(true)), null);
        ParameterListSyntax listSyntax = node as ParameterListSyntax;
        // Each step runs only while syntaxNode is still null. Because node has a single type, at
        // most one step finds an item, and an empty list leaves null for all later steps too.
        SyntaxNode syntaxNode = listSyntax != null ? Enumerable.FirstOrDefault<ParameterSyntax>(listSyntax.Parameters) : null;
        if (syntaxNode == null)
            syntaxNode = node is BracketedParameterListSyntax syntax2 ? Enumerable.FirstOrDefault<ParameterSyntax>(syntax2.Parameters) : null;
        if (syntaxNode == null)
        {
            syntaxNode = node is ArgumentListSyntax listSyntax3 ? Enumerable.FirstOrDefault<ArgumentSyntax>(listSyntax3.Arguments) : null;
        }
        if (syntaxNode == null)
        {
            syntaxNode = node is BracketedArgumentListSyntax listSyntax3 ? Enumerable.FirstOrDefault<ArgumentSyntax>(listSyntax3.Arguments) : null;
        }
        if (syntaxNode == null)
            syntaxNode = node is InitializerExpressionSyntax expressionSyntax ? Enumerable.FirstOrDefault<ExpressionSyntax>(expressionSyntax.Expressions) : null;
        if (syntaxNode == null)
            syntaxNode = node is BaseListSyntax listSyntax4 ? Enumerable.FirstOrDefault<BaseTypeSyntax>(listSyntax4.Types) : null;
        FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> firstToken = new FirstTokenOfNode();
        // Maps the first item to a token. With no item the result is None (null), not an
        // exception.
        if (syntaxNode != null)
            return firstToken.Invoke(syntaxNode);
        return null;
    }

    public static FSharpOption<SyntaxToken> getParentFirstDotToken(SyntaxToken token)
    {
        SyntaxNode parent = token.Parent;
        MemberAccessExpressionSyntax syntax;
        // A token with no parent yields None.
        if (object.Equals(parent, null))
        {
            syntax = null;
        }
        else
        {
            SyntaxNode syntaxNode = parent;
            // Both the kind and the type must match, so only dotted access a.b qualifies; pointer
            // access a->b has another kind and gives None.
            syntax = syntaxNode.Kind() != SyntaxKind.SimpleMemberAccessExpression ? null : 
            (!(syntaxNode is MemberAccessExpressionSyntax) ? null : (MemberAccessExpressionSyntax) syntaxNode);
        }
        FSharpFunc<MemberAccessExpressionSyntax, FSharpOption<SyntaxToken>> operatorToken = new BottomOperatorTokenSelector();
        if (syntax != null)
            return operatorToken.Invoke(syntax);
        return null;
    }

    public static bool isParentedOrSelf(SyntaxNode parent, SyntaxNode node)
    {
        // Returns true when parent is node itself or any ancestor of node. A null node, or
        // reaching the root without a match, returns false.
        while (node != null)
        {
            if (object.Equals(node, parent))
                return true;
            SyntaxNode parent1 = parent;
            node = node.Parent;
            parent = parent1;
        }
        return false;
    }

    /// <summary>
    /// Returns the shared newline trivia from TriviaFormatting.SyntaxDefaults on every read, so
    /// callers all insert the same line ending.
    /// </summary>
    public static SyntaxTrivia endOfLine
    {
        get
        {
            return TriviaFormatting.SyntaxDefaults.NewLineTrivia;
        }
    }

    public static bool isDirective(SyntaxTrivia trivia)
    {
        SyntaxKind syntaxKind = trivia.Kind();
        switch (syntaxKind)
        {
            case SyntaxKind.IfDirectiveTrivia:
            case SyntaxKind.ElifDirectiveTrivia:
            case SyntaxKind.ElseDirectiveTrivia:
            case SyntaxKind.EndIfDirectiveTrivia:
            case SyntaxKind.RegionDirectiveTrivia:
            case SyntaxKind.EndRegionDirectiveTrivia:
                return true;
        }
        switch (syntaxKind)
        {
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

    public static bool isRegionDirective(SyntaxTrivia trivia)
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

    /// <summary>
    /// Only #if, #elif and #region count as starting a block. #else returns false even though it
    /// opens a branch.
    /// </summary>
    public static bool isStartDirective(SyntaxTrivia trivia)
    {
        SyntaxKind syntaxKind = trivia.Kind();
        switch (syntaxKind)
        {
            case SyntaxKind.IfDirectiveTrivia:
            case SyntaxKind.ElifDirectiveTrivia:
                return true;
        }
        switch (syntaxKind)
        {
            case SyntaxKind.RegionDirectiveTrivia:
                return true;
            default:
                return false;
        }
    }

    public static FSharpOption<SyntaxList<TypeParameterConstraintClauseSyntax>> getConstraintClauses(SyntaxNode node)
    {
        // Non-generic types and methods still give Some of an empty list, which sets them apart
        // from node kinds that cannot have constraint clauses. Delegate declarations and local
        // function statements are neither of these types, so they give None.
        TypeDeclarationSyntax declarationSyntax = node as TypeDeclarationSyntax;
        if (declarationSyntax != null)
        {
            var syntax = declarationSyntax;
            return FSharpOption<SyntaxList<TypeParameterConstraintClauseSyntax>>.Some(syntax.ConstraintClauses);
        }
        MethodDeclarationSyntax methodSyntax = node as MethodDeclarationSyntax;
        if (methodSyntax != null)
        {
            var syntax = methodSyntax;
            return FSharpOption<SyntaxList<TypeParameterConstraintClauseSyntax>>.Some(syntax.ConstraintClauses);
        }
        return null;
    }

    public static bool parentPropertyHasSemicolon(SyntaxToken token)
    {
        FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> nodeKindFilter = new NodeKindFilter();
        // The search starts at the token's parent, climbs its ancestors, and takes the first node
        // for which the picker returns Some. A parentless token skips the search.
        SyntaxNode syntaxNode = token.Parent != null
            ? Operators.DefaultArg<SyntaxNode>(SeqModule.TryPick<SyntaxNode, SyntaxNode>(new AncestorPicker(nodeKindFilter), token.Parent.AncestorsAndSelf(true)), null)
            : null;
        FSharpFunc<SyntaxNode, FSharpOption<bool>> hasSemicolon = new PropertyHasSemicolonFilter();
        FSharpOption<bool> fsharpOption = syntaxNode != null ? hasSemicolon.Invoke(syntaxNode) : null;
        // None at any stage, meaning no parent, no matching ancestor or no answer from the filter,
        // becomes false.
        return Operators.DefaultArg<bool>(fsharpOption, false);
    }

    public static Dictionary<SyntaxTrivia, TriviaKind> calcTriviaKind(FSharpList<SyntaxTrivia> exists)
    {
        FSharpTypeFunc triviaMapper = new GenericTriviaMapper();
        FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>>>>> fsharpFunc2 = new TriviaKindTracker(triviaMapper);
        // The tracker is started with the whole list, the initial kind TriviaStartEnd and two
        // empty accumulators. The pairs it returns are reversed before they are recorded.
        var _arg1 = ListModule.Reverse<Tuple<SyntaxTrivia, TriviaKind>>(FSharpFunc<FSharpList<SyntaxTrivia>, TriviaKind>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>>(fsharpFunc2, exists, TriviaKind.TriviaStartEnd, FSharpList<SyntaxTrivia>.Empty, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>.Empty));
        Dictionary<SyntaxTrivia, TriviaKind> triviaKinds = new Dictionary<SyntaxTrivia, TriviaKind>();
        // The mapped list is discarded. The call is made for the recorder's side effect of filling
        // triviaKinds, which is the only result.
        FSharpList<SyntaxTrivia> fsharpList = ListModule.Map<Tuple<SyntaxTrivia, TriviaKind>, SyntaxTrivia>(new TriviaKindRecorder(triviaKinds), _arg1);
        return triviaKinds;
    }

    public static bool checkInCodeContext(SyntaxToken token1, SyntaxToken token2)
    {
        FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> containerFinder = new AncestorStatementFinder();
        // Each token gets its own finder instance. A parentless token, or one with no container
        // found, leaves null.
        SyntaxNode syntaxNode1 = Operators.DefaultArg<SyntaxNode>(token1.Parent != null ? containerFinder.Invoke(token1.Parent) : null, null);
        containerFinder = new AncestorStatementFinderCopy();
        SyntaxNode syntaxNode2 = Operators.DefaultArg<SyntaxNode>(token2.Parent != null ? containerFinder.Invoke(token2.Parent) : null, null);
        // True only when both tokens have a container. Whether it is the same container for both
        // tokens is not checked.
        return !object.Equals(syntaxNode1, null) && !object.Equals(syntaxNode2, null);
    }

    public static BracesContext checkBracesContext(SyntaxToken token1, SyntaxToken token2)
    {
        // Only the first token's open brace and the second token's close brace matter. For
        // example, { followed by } gives InBraces, { followed by x gives AfterOpenBrace, x
        // followed by } gives BeforeCloseBrace, and x followed by y gives NoBraces.
        SyntaxKind syntaxKind1 = token1.Kind();
        SyntaxKind syntaxKind2 = token2.Kind();
        switch (syntaxKind1)
        {
            case SyntaxKind.OpenBraceToken:
                switch (syntaxKind2)
                {
                    case SyntaxKind.CloseBraceToken:
                        return BracesContext.InBraces;
                    default:
                        return BracesContext.AfterOpenBrace;
                }
            default:
                switch (syntaxKind2)
                {
                    case SyntaxKind.CloseBraceToken:
                        return BracesContext.BeforeCloseBrace;
                    default:
                        return BracesContext.NoBraces;
                }
        }
    }

    [Serializable]
    public sealed partial class TriviaKind : IEquatable<TriviaKind>, IStructuralEquatable, IComparable<TriviaKind>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Each case is held in one static instance with a fixed tag from 0 to 4. Case checks such
        /// as IsTriviaStart compare the tag, and calcTriviaKind starts from the tag 4 case.
        /// </summary>
        internal readonly int _tag;
        internal static readonly TriviaKind _unique_TriviaUnknown = new TriviaKind(0);
        internal static readonly TriviaKind _unique_TriviaStart = new TriviaKind(1);
        internal static readonly TriviaKind _unique_TriviaMiddle = new TriviaKind(2);
        internal static readonly TriviaKind _unique_TriviaEnd = new TriviaKind(3);
        internal static readonly TriviaKind _unique_TriviaStartEnd = new TriviaKind(4);

        /// <summary>
        /// Internal, so code outside the assembly reaches cases only through the static properties
        /// and cannot create new tags.
        /// </summary>
        internal TriviaKind(int tag)
        {
            this._tag = tag;
        }

        public static TriviaKind TriviaUnknown
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get
            {
                return _unique_TriviaUnknown;
            }
        }

        public bool IsTriviaUnknown
        {
            [DebuggerNonUserCode] get
            {
                // Compares the tag, not the reference, so any instance carrying tag 0 counts as
                // TriviaUnknown.
                return Tag == 0;
            }
        }

        public static TriviaKind TriviaStart
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get
            {
                return _unique_TriviaStart;
            }
        }

        public bool IsTriviaStart
        {
            [DebuggerNonUserCode] get
            {
                return Tag == 1;
            }
        }

        public static TriviaKind TriviaMiddle
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get
            {
                return _unique_TriviaMiddle;
            }
        }
    }
}
