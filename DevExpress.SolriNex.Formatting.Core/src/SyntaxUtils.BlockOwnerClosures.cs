/*
 * Supplies F# function objects that SyntaxUtils applies to Roslyn C# syntax nodes. The predicates
 * decide whether a node counts as an owner of a block. The selectors climb an else-if chain to its
 * topmost if statement. The mappers find where a declaration really starts once its attribute
 * lists are skipped. The combiner classes apply a curried two-argument selector to an if statement
 * and wrap the resulting one-argument function in a forwarding class. The only state any instance
 * holds is the functions passed to its constructor.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Core;

public static partial class SyntaxUtils
{

    internal sealed partial class LocalFunctionFilter : FSharpFunc<SyntaxNode, bool>
    {
        /// <summary>
        /// Stores the predicate that is consulted only when the built-in type tests reject a node,
        /// so the caller decides what counts as a local function.
        /// </summary>
        [DebuggerNonUserCode]
        internal LocalFunctionFilter(FSharpFunc<SyntaxNode, bool> isLocalFunction)
        {
            this.isLocalFunction = isLocalFunction;
        }

        /// <summary>
        /// Returns true for any statement except a bare block, any member declaration, any accessor
        /// declaration, any node the local-function predicate accepts, and an assignment sitting
        /// directly in an object or collection initializer; everything else, including a node with
        /// no parent, gives false.
        /// </summary>
        public override bool Invoke(SyntaxNode node)
        {
            // Each test uses the node's runtime type and accepts either that exact base type or
            // any subclass of it, so a derived kind such as IfStatementSyntax passes the
            // StatementSyntax test.
            Type t = node.GetType();
            Type type2 = typeof(StatementSyntax);
            bool flag;
            if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(t, type2))
            {
                flag = true;
            }
            else
            {
                flag = t.IsSubclassOf(type2);
            }
            bool flag2;
            // BlockSyntax itself derives from StatementSyntax, so it is excluded here; a block
            // then falls through to the member and accessor tests, which it fails, and is left to
            // the local-function predicate.
            if (flag && !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(t, typeof(BlockSyntax)))
            {
                flag2 = true;
            }
            else
            {
                type2 = typeof(MemberDeclarationSyntax);
                bool flag4;
                if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(t, type2))
                {
                    flag4 = true;
                }
                else
                {
                    flag4 = t.IsSubclassOf(type2);
                }
                if (flag4)
                {
                    flag2 = true;
                }
                else
                {
                    type2 = typeof(AccessorDeclarationSyntax);
                    if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(t, type2))
                    {
                        flag2 = true;
                    }
                    else
                    {
                        flag2 = t.IsSubclassOf(type2);
                    }
                }
            }
            bool flag6;
            if (flag2)
            {
                flag6 = true;
            }
            else
            {
                // The supplied predicate runs only after all the type tests have failed, so it is
                // never invoked for statements, members or accessors.
                flag6 = isLocalFunction.Invoke(node);
            }
            if (flag6)
            {
                return true;
            }
            // Covers property assignments inside initializers, e.g. `Name = "x"` in `new Person {
            // Name = "x" }`: the node is an AssignmentExpressionSyntax whose parent is an
            // InitializerExpressionSyntax, so the result is true. A root node has no parent and
            // yields false.
            SyntaxNode parent = node.Parent;
            if ((node != null) && (parent != null))
            {
                AssignmentExpressionSyntax syntax = node as AssignmentExpressionSyntax;
                if (syntax != null)
                {
                    InitializerExpressionSyntax syntax2 = parent as InitializerExpressionSyntax;
                    if (syntax2 != null)
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;
        }
    }

    /// <summary>
    /// Curried two-argument selector that walks from an if statement up through the else clauses
    /// that contain it, returning the outermost if of an else-if chain.
    /// </summary>
    [Serializable]
    internal sealed class IfStatementStartSelector : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax>
    {
        [DebuggerNonUserCode]
        internal IfStatementStartSelector()
        {
        }

        /// <summary>
        /// Worked case for `if (a) {} else if (b) {} else if (c) {}`, starting at `if (c)`. Its
        /// parent is an else clause, so result becomes `if (c)` and the walk moves to `if (b)`.
        /// That node is also inside an else clause, so the walk moves to `if (a)`. Its parent is
        /// not an else clause, so `if (a)` is returned.
        /// </summary>
        public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result)
        {
            while (true)
            {
                IfStatementSyntax syntax = stmt as IfStatementSyntax;
                if (syntax == null)
                {
                    // When the node reached is not an if statement, the last if seen is returned.
                    // On the first pass this is the caller's `result` argument, so a non-if start
                    // node returns whatever was passed in.
                    return result;
                }
                ElseClauseSyntax parent = syntax.Parent as ElseClauseSyntax;
                if (parent == null)
                {
                    return syntax;
                }
                // The else clause's own parent is the if statement that owns that else, so the
                // loop climbs exactly one level of the chain on each pass.
                result = syntax;
                stmt = parent.Parent;
            }
        }
    }

    /// <summary>
    /// Forwards each call unchanged to the one-argument function it was built with; the combiner
    /// uses it to hold a partially applied selector.
    /// </summary>
    [Serializable]
    internal sealed class IfStatementFunc2 : FSharpFunc<IfStatementSyntax, IfStatementSyntax>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<IfStatementSyntax, IfStatementSyntax> InnerFunction;

        [DebuggerNonUserCode]
        internal IfStatementFunc2(FSharpFunc<IfStatementSyntax, IfStatementSyntax> InnerFunction)
        {
            this.InnerFunction = InnerFunction;
        }

        public override IfStatementSyntax Invoke(IfStatementSyntax arg10)
        {
            return this.InnerFunction.Invoke(arg10);
        }
    }

    /// <summary>
    /// Adapts a curried selector into a function that takes the if statement first and returns a
    /// one-argument function awaiting the fallback result.
    /// </summary>
    [Serializable]
    internal sealed class IfStatementStartCombiner : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;

        [DebuggerNonUserCode]
        internal IfStatementStartCombiner(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner)
        {
            this.getTopIfStatementInner = getTopIfStatementInner;
        }

        /// <summary>
        /// Passes the if statement as the selector's first, SyntaxNode-typed argument, then wraps
        /// the partially applied function that comes back, so the second argument is supplied later
        /// through IfStatementFunc2.
        /// </summary>
        public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax arg00)
        {
            FSharpFunc<IfStatementSyntax, IfStatementSyntax> func = this.getTopIfStatementInner.Invoke(arg00);
            return new SyntaxUtils.IfStatementFunc2(func);
        }
    }

    /// <summary>
    /// Performs the same else-clause walk as IfStatementStartSelector: it climbs from an if to the
    /// topmost if of its else-if chain, and returns the given fallback when the start node is not
    /// an if.
    /// </summary>
    [Serializable]
    internal sealed class ElseIfStatementStartSelector : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax>
    {
        [DebuggerNonUserCode]
        internal ElseIfStatementStartSelector()
        {
        }

        /// <summary>
        /// As in the other selector, each pass that finds an if nested in an else clause records
        /// that if and moves to the else clause's parent; the first if not inside an else clause is
        /// the answer.
        /// </summary>
        public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result)
        {
            while (true)
            {
                IfStatementSyntax syntax = stmt as IfStatementSyntax;
                if (syntax == null)
                {
                    return result;
                }
                ElseClauseSyntax parent = syntax.Parent as ElseClauseSyntax;
                if (parent == null)
                {
                    return syntax;
                }
                result = syntax;
                stmt = parent.Parent;
            }
        }
    }

    /// <summary>
    /// Forwards Invoke to the stored function without change; ElseIfStatementStartCombiner uses it
    /// to return its partial result.
    /// </summary>
    [Serializable]
    internal sealed class IfStatementFuncWrapper : FSharpFunc<IfStatementSyntax, IfStatementSyntax>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<IfStatementSyntax, IfStatementSyntax> InnerFunction;

        [DebuggerNonUserCode]
        internal IfStatementFuncWrapper(FSharpFunc<IfStatementSyntax, IfStatementSyntax> InnerFunction)
        {
            this.InnerFunction = InnerFunction;
        }

        public override IfStatementSyntax Invoke(IfStatementSyntax arg10)
        {
            return this.InnerFunction.Invoke(arg10);
        }
    }

    /// <summary>
    /// Curries the supplied selector on an if statement and wraps the partially applied result,
    /// mirroring IfStatementStartCombiner.
    /// </summary>
    [Serializable]
    internal sealed class ElseIfStatementStartCombiner : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;

        [DebuggerNonUserCode]
        internal ElseIfStatementStartCombiner(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner)
        {
            this.getTopIfStatementInner = getTopIfStatementInner;
        }

        public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax arg00)
        {
            FSharpFunc<IfStatementSyntax, IfStatementSyntax> func = this.getTopIfStatementInner.Invoke(arg00);
            return new SyntaxUtils.IfStatementFuncWrapper(func);
        }
    }

    /// <summary>
    /// Predicate that accepts no node.
    /// </summary>
    [Serializable]
    internal sealed class LambdaAncestorPredicate : FSharpFunc<SyntaxNode, bool>
    {
        [DebuggerNonUserCode]
        internal LambdaAncestorPredicate()
        {
        }

        /// <summary>
        /// Ignores its argument and always returns false, so any ancestor search using it matches
        /// nothing.
        /// </summary>
        public override bool Invoke(SyntaxNode _arg1)
        {
            return false;
        }
    }

    /// <summary>
    /// Maps a declaration to the token where its real text starts, stepping past any attribute
    /// lists in front of it.
    /// </summary>
    [Serializable]
    internal sealed class BlockOwnerStartTokenMapper : FSharpFunc<SyntaxNode, SyntaxToken>
    {
        [DebuggerNonUserCode]
        internal BlockOwnerStartTokenMapper()
        {
        }

        /// <summary>
        /// Type, delegate, enum member, field, method-like and property-like declarations supply
        /// their attribute lists; any other node goes straight to its first token. For `[Obsolete]
        /// public void M() {}` the last attribute list ends with `]`, and the token after it,
        /// `public`, is returned. For `void M() {}` with no attributes, `void` is returned.
        /// </summary>
        public override SyntaxToken Invoke(SyntaxNode parent)
        {
            Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax syntax;
            FSharpOption<SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>> option;
            BaseTypeDeclarationSyntax syntax2 = parent as BaseTypeDeclarationSyntax;
            FSharpOption<SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>> some;
            if (syntax2 != null)
            {
                BaseTypeDeclarationSyntax syntax3 = syntax2;
                some = FSharpOption<SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>>.Some(syntax3.AttributeLists);
            }
            else
            {
                DelegateDeclarationSyntax syntax4 = parent as DelegateDeclarationSyntax;
                if (syntax4 != null)
                {
                    DelegateDeclarationSyntax syntax5 = syntax4;
                    some = FSharpOption<SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>>.Some(syntax5.AttributeLists);
                }
                else
                {
                    EnumMemberDeclarationSyntax syntax6 = parent as EnumMemberDeclarationSyntax;
                    if (syntax6 != null)
                    {
                        EnumMemberDeclarationSyntax syntax7 = syntax6;
                        some = FSharpOption<SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>>.Some(syntax7.AttributeLists);
                    }
                    else
                    {
                        BaseFieldDeclarationSyntax syntax8 = parent as BaseFieldDeclarationSyntax;
                        if (syntax8 != null)
                        {
                            BaseFieldDeclarationSyntax syntax9 = syntax8;
                            some = FSharpOption<SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>>.Some(syntax9.AttributeLists);
                        }
                        else
                        {
                            BaseMethodDeclarationSyntax syntax10 = parent as BaseMethodDeclarationSyntax;
                            if (syntax10 != null)
                            {
                                BaseMethodDeclarationSyntax syntax11 = syntax10;
                                some = FSharpOption<SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>>.Some(syntax11.AttributeLists);
                            }
                            else
                            {
                                BasePropertyDeclarationSyntax syntax12 = parent as BasePropertyDeclarationSyntax;
                                if (syntax12 != null)
                                {
                                    BasePropertyDeclarationSyntax syntax13 = syntax12;
                                    some = FSharpOption<SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>>.Some(syntax13.AttributeLists);
                                }
                                else
                                {
                                    // A null option stands for "no attribute lists for this kind
                                    // of node", which sends the code to the first-token fallback
                                    // below.
                                    some = null;
                                }
                            }
                        }
                    }
                }
            }
            option = some;
            if (option != null)
            {
                FSharpOption<SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>> option2 = option;
                SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax> list = option2.Value;
                // LastOrDefault gives null for an empty list, so a declaration kind that can carry
                // attributes but has none is treated like a node that cannot.
                syntax = list.LastOrDefault<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>();
            }
            else
            {
                syntax = null;
            }
            Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax syntax14 = syntax;
            if (syntax14 != null)
            {
                // All four flags are false, so zero-width, skipped, directive and
                // documentation-comment tokens are passed over when stepping to the token after
                // the last `]`.
                SyntaxToken token = syntax14.GetLastToken(false, false, false, false);
                return token.GetNextToken(false, false, false, false);
            }
            // Reached when there are no attributes; the first token is taken with the same four
            // exclusions.
            return parent.GetFirstToken(false, false, false, false);
        }
    }

    /// <summary>
    /// Block-owner predicate that applies the same tests as LocalFunctionFilter, delegating to the
    /// captured local-function predicate only after the type tests fail.
    /// </summary>
    [Serializable]
    internal sealed class BlockOwnerAncestorPredicate : FSharpFunc<SyntaxNode, bool>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<SyntaxNode, bool> isLocalFunction;

        [DebuggerNonUserCode]
        internal BlockOwnerAncestorPredicate(FSharpFunc<SyntaxNode, bool> isLocalFunction)
        {
            this.isLocalFunction = isLocalFunction;
        }

        /// <summary>
        /// Accepts non-block statements, member and accessor declarations, nodes the local-function
        /// predicate accepts, and assignments directly inside an initializer; a node without a
        /// parent gives false.
        /// </summary>
        public override bool Invoke(SyntaxNode node)
        {
            Type t = node.GetType();
            Type type2 = typeof(StatementSyntax);
            bool flag;
            if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(t, type2))
            {
                flag = true;
            }
            else
            {
                flag = t.IsSubclassOf(type2);
            }
            bool flag2;
            // BlockSyntax is a StatementSyntax, so it is rejected here and continues to the member
            // and accessor checks.
            if (flag && !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(t, typeof(BlockSyntax)))
            {
                flag2 = true;
            }
            else
            {
                type2 = typeof(MemberDeclarationSyntax);
                bool flag4;
                if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(t, type2))
                {
                    flag4 = true;
                }
                else
                {
                    flag4 = t.IsSubclassOf(type2);
                }
                if (flag4)
                {
                    flag2 = true;
                }
                else
                {
                    type2 = typeof(AccessorDeclarationSyntax);
                    if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(t, type2))
                    {
                        flag2 = true;
                    }
                    else
                    {
                        flag2 = t.IsSubclassOf(type2);
                    }
                }
            }
            bool flag6;
            if (flag2)
            {
                flag6 = true;
            }
            else
            {
                // Invoked only for nodes that none of the type tests accept.
                flag6 = isLocalFunction.Invoke(node);
            }
            if (flag6)
            {
                return true;
            }
            // Catches cases such as `X = 1` in `new C { X = 1 }`, where the assignment's direct
            // parent is the InitializerExpressionSyntax.
            SyntaxNode parent = node.Parent;
            if ((node != null) && (parent != null))
            {
                AssignmentExpressionSyntax syntax = node as AssignmentExpressionSyntax;
                if (syntax != null)
                {
                    InitializerExpressionSyntax syntax2 = parent as InitializerExpressionSyntax;
                    if (syntax2 != null)
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;
        }
    }

    /// <summary>
    /// Maps a parent statement or declaration to its start token, skipping any attribute lists,
    /// with the same rules as BlockOwnerStartTokenMapper.
    /// </summary>
    [Serializable]
    internal sealed class ParentStmtStartTokenMapper : FSharpFunc<SyntaxNode, SyntaxToken>
    {
        [DebuggerNonUserCode]
        internal ParentStmtStartTokenMapper()
        {
        }

        /// <summary>
        /// For attributed declarations of the six supported kinds, returns the token after the last
        /// `]`; otherwise returns the node's first token. Zero-width, skipped, directive and
        /// documentation-comment tokens are excluded in both paths.
        /// </summary>
        public override SyntaxToken Invoke(SyntaxNode parent)
        {
            Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax syntax;
            FSharpOption<SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>> option;
            BaseTypeDeclarationSyntax syntax2 = parent as BaseTypeDeclarationSyntax;
            FSharpOption<SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>> some;
            if (syntax2 != null)
            {
                BaseTypeDeclarationSyntax syntax3 = syntax2;
                some = FSharpOption<SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>>.Some(syntax3.AttributeLists);
            }
            else
            {
                DelegateDeclarationSyntax syntax4 = parent as DelegateDeclarationSyntax;
                if (syntax4 != null)
                {
                    DelegateDeclarationSyntax syntax5 = syntax4;
                    some = FSharpOption<SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>>.Some(syntax5.AttributeLists);
                }
                else
                {
                    EnumMemberDeclarationSyntax syntax6 = parent as EnumMemberDeclarationSyntax;
                    if (syntax6 != null)
                    {
                        EnumMemberDeclarationSyntax syntax7 = syntax6;
                        some = FSharpOption<SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>>.Some(syntax7.AttributeLists);
                    }
                    else
                    {
                        BaseFieldDeclarationSyntax syntax8 = parent as BaseFieldDeclarationSyntax;
                        if (syntax8 != null)
                        {
                            BaseFieldDeclarationSyntax syntax9 = syntax8;
                            some = FSharpOption<SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>>.Some(syntax9.AttributeLists);
                        }
                        else
                        {
                            BaseMethodDeclarationSyntax syntax10 = parent as BaseMethodDeclarationSyntax;
                            if (syntax10 != null)
                            {
                                BaseMethodDeclarationSyntax syntax11 = syntax10;
                                some = FSharpOption<SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>>.Some(syntax11.AttributeLists);
                            }
                            else
                            {
                                BasePropertyDeclarationSyntax syntax12 = parent as BasePropertyDeclarationSyntax;
                                if (syntax12 != null)
                                {
                                    BasePropertyDeclarationSyntax syntax13 = syntax12;
                                    some = FSharpOption<SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>>.Some(syntax13.AttributeLists);
                                }
                                else
                                {
                                    some = null;
                                }
                            }
                        }
                    }
                }
            }
            option = some;
            if (option != null)
            {
                FSharpOption<SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>> option2 = option;
                SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax> list = option2.Value;
                // An empty attribute list yields null here, so an unattributed declaration falls
                // back to its first token.
                syntax = list.LastOrDefault<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>();
            }
            else
            {
                syntax = null;
            }
            Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax syntax14 = syntax;
            if (syntax14 != null)
            {
                SyntaxToken token = syntax14.GetLastToken(false, false, false, false);
                return token.GetNextToken(false, false, false, false);
            }
            return parent.GetFirstToken(false, false, false, false);
        }
    }

    [Serializable]
    internal sealed partial class ParentStmtServicePredicate : FSharpFunc<SyntaxNode, bool>
    {
        /// <summary>
        /// Predicate supplied at construction; it is kept in a public field so other parts of this
        /// class can call it.
        /// </summary>
        public FSharpFunc<SyntaxNode, bool> service;

        [DebuggerNonUserCode]
        internal ParentStmtServicePredicate(FSharpFunc<SyntaxNode, bool> service)
        {
            this.service = service;
        }
    }
}
