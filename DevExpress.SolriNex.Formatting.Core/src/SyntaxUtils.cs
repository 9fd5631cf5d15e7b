/*
 * Finds the syntax token that a block, statement, declaration or list is anchored to by walking up
 * the Roslyn tree from a node or token and returning the first token of the matching ancestor.
 * Results are F# options, and None is represented as null in .NET, so the null checks and the ??
 * operator below test for None. Caller-supplied predicates select which ancestor counts, and
 * getParentStmtToken routes blocks into getBlockOrLambdaStartColumn.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.CodeAnalysis.Text;

public static partial class SyntaxUtils {
    /// <summary>
    /// Only the block's direct parent is examined, so a block nested inside another block is not
    /// matched by any branch.
    /// </summary>
    public static FSharpOption<SyntaxToken> getBlockOrLambdaStartColumn(BlockSyntax block) {
        var anySomething = block.Parent;

        if (anySomething is SimpleLambdaExpressionSyntax d) {
            anySomething = d;
        } else if (anySomething is ParenthesizedLambdaExpressionSyntax e) {
            anySomething = e;
        } else if (anySomething is IfStatementSyntax f) {
            anySomething = f;
        } else if ((anySomething is ElseClauseSyntax g) &&
            (g.Parent is IfStatementSyntax i)) {
            // For a block under an else clause, the if statement that owns the else becomes the
            // owner, so "else { ... }" starts its walk from that if.
            anySomething = i;
        } else if (anySomething is ForStatementSyntax j) {
            anySomething = j;
        } else if (anySomething is ForEachStatementSyntax k) {
            anySomething = k;
        } else if (anySomething is UsingStatementSyntax l) {
            anySomething = l;
        } else if (anySomething is LockStatementSyntax m) {
            anySomething = m;
        } else if (anySomething is WhileStatementSyntax n) {
            anySomething = n;
        } else if (anySomething is DoStatementSyntax o) {
            anySomething = o;
        } else if (anySomething is FixedStatementSyntax p) {
            anySomething = p;
        } else if (anySomething is CheckedStatementSyntax q) {
            anySomething = q;
        } else {
            // Any other parent, such as a method or accessor declaration, leaves the block
            // anchored to its own first token, normally its opening brace.
            anySomething = null;
        }

        if (anySomething == null) {
            return FSharpOption<SyntaxToken>.Some(block.GetFirstToken());
        } else {
            var parent = anySomething;
            // The owner is only used to start the walk: the anchor is the nearest local
            // declaration at or above it, and with none the anchor is the owner's first token.
            var arg = FSharpFunc<SyntaxNode, bool>.FromConverter(x =>
                x.IsKind(SyntaxKind.LocalDeclarationStatement));
            var result = OptionModule.Map(
                FSharpFunc<SyntaxNode, SyntaxToken>.FromConverter(x => x.GetFirstToken()),
                SeqModule.TryFind(arg, parent.AncestorsAndSelf()));
            // TryFind yields None as null, so the fallback to the owner's first token applies
            // exactly when no ancestor is a local declaration.
            return result ?? FSharpOption<SyntaxToken>.Some(parent.GetFirstToken());
        }
    }

    /// <summary>
    /// Returns the first token of the nearest ancestor-or-self of the token's parent node that
    /// satisfies the predicate, or None when no node up to the root matches.
    /// </summary>
    public static FSharpOption<SyntaxToken> getParentStmtOrMemberStartColumn(
        SyntaxToken token,
        FSharpFunc<SyntaxNode, bool> service
    ) {
        var parent = token.Parent;
        var call = OptionModule.Map(
            FSharpFunc<SyntaxNode, SyntaxToken>.FromConverter(x => x.GetFirstToken()),
            SeqModule.TryFind(service, parent.AncestorsAndSelf()));
        return call;
    }

    /// <summary>
    /// The nearest statement is looked up first and the member only as a fallback. Blocks and if
    /// statements get special handling, and any other statement also falls back to the enclosing
    /// member's first token.
    /// </summary>
    public static FSharpOption<SyntaxToken> getParentStmtToken(SyntaxToken token) {
        var anySomething = token.Parent == null
            ? null
            : Operators.DefaultArg(getParentStmt(token.Parent), null);
        if (anySomething == null) {
            var anySomething2 = token.Parent == null
                ? null
                : Operators.DefaultArg(getParentMember(token.Parent), null);
            return anySomething2 == null
                ? null
                : FSharpOption<SyntaxToken>.Some(anySomething2.GetFirstToken());
        } else if (anySomething is BlockSyntax block) {
            return getBlockOrLambdaStartColumn(block);
        } else if (anySomething is IfStatementSyntax elseIf) {
            // The if statement is passed through SkipIfElse and then getParentIf, and the anchor
            // is the first token of the resulting node. Either helper returning null makes the
            // whole result None.
            var skipped = SkipIfElse(elseIf);
            var parentIf = skipped == null ? null : getParentIf(skipped);
            return parentIf == null
                ? null
                : FSharpOption<SyntaxToken>.Some(parentIf.GetFirstToken());
        } else {
            var anySomething3 = token.Parent == null
                ? null
                : Operators.DefaultArg(getParentMember(token.Parent), null);
            return anySomething3 == null
                ? null
                : FSharpOption<SyntaxToken>.Some(anySomething3.GetFirstToken());
        }
    }

    public static FSharpOption<SyntaxToken> getParentDeclIdentifier(
        SyntaxToken token,
        FSharpFunc<SyntaxNode, bool> isLocalFunction,
        FSharpFunc<SyntaxNode, SyntaxToken> getLocalFunctionIdent
    ) {
        // TryPick stops at the nearest qualifying ancestor, so an inner lambda inside an object
        // initializer wins over the initializer.
        var anySomething = token.Parent == null
            ? null
            : Operators.DefaultArg(SeqModule.TryPick(FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>.FromConverter(x =>
                isLocalFunction.Invoke(x)
                ? FSharpOption<SyntaxNode>.Some(x)
                : x is SimpleLambdaExpressionSyntax
                ? FSharpOption<SyntaxNode>.Some(x)
                : x is ParenthesizedLambdaExpressionSyntax
                ? FSharpOption<SyntaxNode>.Some(x)
                : x is AnonymousMethodExpressionSyntax
                ? FSharpOption<SyntaxNode>.Some(x)
                : x is InitializerExpressionSyntax
                ? FSharpOption<SyntaxNode>.Some(x)
                : null), token.Parent.AncestorsAndSelf()), null);
        switch (anySomething) {
            case ConstructorInitializerSyntax initializer:
                return FSharpOption<SyntaxToken>.Some(initializer.GetFirstToken());
            case InvocationExpressionSyntax invocation: // foo.Bar("abc", "def");
                return FSharpOption<SyntaxToken>.Some(invocation.Expression.GetFirstToken());
            case MemberAccessExpressionSyntax memberAccess: // foo.Bar, generic<T>.Foo
                return FSharpOption<SyntaxToken>.Some(memberAccess.Expression.GetFirstToken());
            case ParenthesizedLambdaExpressionSyntax node5:
                return FSharpOption<SyntaxToken>.Some(node5.GetFirstToken());
            // An anonymous method anchors at its delegate keyword rather than at its first token,
            // which can be an async modifier.
            case AnonymousMethodExpressionSyntax anonMethod:
                return FSharpOption<SyntaxToken>.Some(anonMethod.DelegateKeyword);
            // An initializer anchors at its owner, for example the "new Foo" of "new Foo { A = 1
            // }". One without a parent falls through to the default case.
            case InitializerExpressionSyntax initExpr when initExpr.Parent != null:
                return FSharpOption<SyntaxToken>.Some(initExpr.Parent.GetFirstToken());
            // Simple lambdas and nodes accepted by isLocalFunction reach this case, so
            // getLocalFunctionIdent must handle both.
            default:
                return anySomething == null
                    ? null
                    : FSharpOption<SyntaxToken>.Some(getLocalFunctionIdent.Invoke(anySomething));
        }
    }

    /// <summary>
    /// Returns None both for nodes that are not initializers and for an initializer without a
    /// parent.
    /// </summary>
    public static FSharpOption<SyntaxToken> GetInitializerOwnerToken(SyntaxNode node) {
        if (node is InitializerExpressionSyntax initializer) {
            var owner = initializer.Parent;
            if (owner != null) {
                return FSharpOption<SyntaxToken>.Some(owner.GetFirstToken());
            }
            return null;
        }
        return null;
    }

    public static FSharpOption<SyntaxToken> getParentDeclStartColumn(
        SyntaxToken token,
        FSharpFunc<SyntaxNode, bool> service
    ) {
        var anySomething = token.Parent == null
            ? null
            : Operators.DefaultArg(SeqModule.TryFind(service, token.Parent.AncestorsAndSelf()), null);
        // When the matched ancestor is an initializer with a parent, its owner's first token is
        // used instead of the initializer's opening brace.
        var token2 = anySomething is InitializerExpressionSyntax node1 && node1.Parent != null
            ? FSharpOption<SyntaxToken>.Some(node1.Parent.GetFirstToken())
            : null;
        switch (token2) {
            // This pattern only matches a non-null option, that is Some, since a null reference
            // never matches a type pattern.
            case FSharpOption<SyntaxToken> n2:
                return FSharpOption<SyntaxToken>.Some(n2.Value);
            default:
                // The same search is repeated here, so the result is the first token of the
                // matched node, or None when nothing matched.
                var parent = token.Parent;
                return OptionModule.Map(
                    FSharpFunc<SyntaxNode, SyntaxToken>.FromConverter(declOrTok => declOrTok.GetFirstToken()),
                    SeqModule.TryFind(service, parent.AncestorsAndSelf()));
        }
    }

    /// <summary>
    /// Returns the nearest enclosing object creation, collection initializer, invocation, or
    /// expression whose source text starts with '(', or null when none exists.
    /// </summary>
    public static SyntaxNode getParentList(SyntaxToken token) {
        return Operators.DefaultArg(
            SeqModule.TryFind(FSharpFunc<SyntaxNode, bool>.FromConverter(x => false
                || x is ObjectCreationExpressionSyntax
                || x.IsKind(SyntaxKind.CollectionInitializerExpression)
                || x is InvocationExpressionSyntax
                ||
                x is ExpressionSyntax &&
                x.SyntaxTree.TryGetText(out SourceText s) &&
                s.Length > x.Span.Start &&
                s[x.Span.Start] == '('),
                token.Parent.AncestorsAndSelf()),
            null);
    }
}
