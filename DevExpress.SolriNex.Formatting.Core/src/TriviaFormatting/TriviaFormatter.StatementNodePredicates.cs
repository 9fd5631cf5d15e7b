/*
 * Holds function objects that TriviaFormatter passes around as values. They classify syntax nodes,
 * find the token after a declaration's attribute lists, and wrap curried functions over if
 * statements and member accesses. Most subclass FSharpFunc so F# list, option and pipeline code
 * can call them through Invoke; three closure classes instead expose a plain internal Invoke
 * predicate. The type tests compare a node's runtime type with a base syntax type by exact
 * equality or IsSubclassOf, so any derived syntax kind counts. Fields are set once in constructors
 * and only read afterwards: a curried if-statement function, an inner function, or a token with a
 * local-function predicate.
 */
namespace TriviaFormatting
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp;
    using Microsoft.CodeAnalysis.CSharp.Syntax;
    using Microsoft.CodeAnalysis.Formatting;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;

    internal static partial class TriviaFormatter
    {
        internal sealed partial class ElseIfLiftSelector : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>>
        {
            /// <summary>
            /// Stores the curried two-step function. Invoke applies it to the first if statement
            /// and leaves the second argument open.
            /// </summary>
            [DebuggerNonUserCode]
            internal ElseIfLiftSelector(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner)
            {
                this.getTopIfStatementInner = getTopIfStatementInner;
            }

            /// <summary>
            /// Applies the stored function to arg00, an IfStatementSyntax passed where a SyntaxNode
            /// is expected. The resulting one-argument function is wrapped in
            /// CurriedIfStatementWrapper, so the caller gets a function that still waits for the
            /// second if statement.
            /// </summary>
            public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax arg00)
            {
                FSharpFunc<IfStatementSyntax, IfStatementSyntax> arg10 = this.getTopIfStatementInner.Invoke(arg00);
                return new CurriedIfStatementWrapper(arg10);
            }
        }

        /// <summary>
        /// Maps a declaration node to the first token after its attribute lists, or to its first
        /// token when there are none. AttributeListTrailingTokenFinder below runs the same logic.
        /// </summary>
        [Serializable]
        internal sealed class AttributeListEndFinder : FSharpFunc<SyntaxNode, SyntaxToken>
        {
            [DebuggerNonUserCode]
            internal AttributeListEndFinder()
            {
            }

            /// <summary>
            /// Tests declaration kinds in a fixed order: types, delegates, enum members, fields,
            /// methods, properties. The first match supplies its AttributeLists. Each branch wraps
            /// the list in Some, so even an empty list is carried forward as a value.
            /// </summary>
            public override SyntaxToken Invoke(SyntaxNode parent)
            {
                // In F#, a null FSharpOption means None. This variable ends up either
                // Some(attribute lists) or null.
                FSharpOption<SyntaxList<AttributeListSyntax>> arg00;
                SyntaxToken nextToken;
                BaseTypeDeclarationSyntax declaringType = parent as BaseTypeDeclarationSyntax;
                if (declaringType != null)
                {
                    BaseTypeDeclarationSyntax arg01 = declaringType;
                    arg00 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(arg01.AttributeLists);
                }
                else
                {
                    DelegateDeclarationSyntax delegateDeclaringType = parent as DelegateDeclarationSyntax;
                    if (delegateDeclaringType != null)
                    {
                        DelegateDeclarationSyntax arg01 = delegateDeclaringType;
                        arg00 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(arg01.AttributeLists);
                    }
                    else
                    {
                        EnumMemberDeclarationSyntax member = parent as EnumMemberDeclarationSyntax;
                        if (member != null)
                        {
                            EnumMemberDeclarationSyntax arg01 = member;
                            arg00 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(arg01.AttributeLists);
                        }
                        else
                        {
                            BaseFieldDeclarationSyntax field = parent as BaseFieldDeclarationSyntax;
                            if (field != null)
                            {
                                BaseFieldDeclarationSyntax arg01 = field;
                                arg00 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(arg01.AttributeLists);
                            }
                            else
                            {
                                BaseMethodDeclarationSyntax method = parent as BaseMethodDeclarationSyntax;
                                if (method != null)
                                {
                                    BaseMethodDeclarationSyntax arg01 = method;
                                    arg00 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(arg01.AttributeLists);
                                }
                                else
                                {
                                    BasePropertyDeclarationSyntax property = parent as BasePropertyDeclarationSyntax;
                                    if (property != null)
                                    {
                                        BasePropertyDeclarationSyntax arg01 = property;
                                        arg00 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(arg01.AttributeLists);
                                    }
                                    else
                                    {
                                        // Any other node kind, such as a statement or accessor,
                                        // has no attribute list to skip. Null marks None, and the
                                        // method falls back to the node's first token.
                                        arg00 = null;
                                    }
                                }
                            }
                        }
                    }
                }
                FSharpOption<SyntaxList<AttributeListSyntax>> list = arg00;
                // LastOrDefault returns null for an empty list. So a declaration that has no
                // attributes takes the same fallback as an unsupported node kind.
                AttributeListSyntax arg10 = (list != null) ? arg00.Value.LastOrDefault() : null;
                if (arg10 != null)
                {
                    // Steps from the closing bracket of the last attribute list to the next token.
                    // For "[A][B] public int X;" the last list is "[B]", its last token is "]",
                    // and the result is "public". The four false flags skip zero-width, skipped,
                    // directive and documentation-comment tokens, so the result is a real token
                    // the user typed.
                    nextToken = arg10.GetLastToken(false, false, false, false).GetNextToken(false, false, false, false);
                }
                else
                {
                    // No attributes, so the declaration starts at its own first token, for example
                    // a modifier or the type keyword.
                    nextToken = parent.GetFirstToken(false, false, false, false);
                }
                return nextToken;
            }
        }

        /// <summary>
        /// Returns true for node kinds treated as standalone units: any statement except a block,
        /// any member declaration, any accessor declaration, and an assignment written directly
        /// inside an object or collection initializer.
        /// </summary>
        [Serializable]
        internal sealed class IsStatementOrMemberNode : FSharpFunc<SyntaxNode, bool>
        {
            [DebuggerNonUserCode]
            internal IsStatementOrMemberNode()
            {
            }

            public override bool Invoke(SyntaxNode node)
            {
                bool flag;
                bool flag2;
                // Each check accepts the exact type or any subclass of it, so concrete kinds such
                // as IfStatementSyntax or MethodDeclarationSyntax match their abstract bases.
                Type type = node.GetType();
                Type c = typeof(StatementSyntax);
                if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, c))
                {
                    flag = true;
                }
                else
                {
                    flag = type.IsSubclassOf(c);
                }
                if (flag)
                {
                    c = typeof(BlockSyntax);
                    // A block is excluded by an exact-type test. A block's braces therefore do not
                    // count as a statement here, while every other statement kind does.
                    flag2 = !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, c);
                }
                else
                {
                    flag2 = false;
                }
                bool flag3 = flag2;
                bool flag4;
                if (flag3)
                {
                    flag4 = true;
                }
                else
                {
                    bool flag5;
                    // Only reached when the statement test failed, so a block still gets a chance
                    // to match the member and accessor tests. Block derives from neither, so it
                    // ends up false.
                    c = typeof(MemberDeclarationSyntax);
                    if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, c))
                    {
                        flag5 = true;
                    }
                    else
                    {
                        flag5 = type.IsSubclassOf(c);
                    }
                    if (flag5)
                    {
                        flag4 = true;
                    }
                    else
                    {
                        // Accessors such as get and set are not members in the Roslyn hierarchy,
                        // so they need their own test.
                        c = typeof(AccessorDeclarationSyntax);
                        if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, c))
                        {
                            flag4 = true;
                        }
                        else
                        {
                            flag4 = type.IsSubclassOf(c);
                        }
                    }
                }
                if (flag4)
                {
                    return true;
                }
                SyntaxNode parent = node.Parent;
                if ((node != null) && (parent != null))
                {
                    // Example: in "new C { X = 1, Y = 2 }", each "X = 1" is an
                    // AssignmentExpressionSyntax whose parent is the InitializerExpressionSyntax.
                    // Each such entry counts as a unit.
                    AssignmentExpressionSyntax exprSyntax = node as AssignmentExpressionSyntax;
                    if (exprSyntax != null)
                    {
                        InitializerExpressionSyntax initSyntax = parent as InitializerExpressionSyntax;
                        if (initSyntax != null)
                        {
                            return true;
                        }
                    }
                    // An assignment anywhere else, such as inside an expression statement, is not
                    // a unit itself. Its enclosing statement matched earlier instead.
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// Two-argument closure that passes stmt and result straight to FindRootIfStatement3.
        /// Deriving from OptimizedClosures.FSharpFunc lets F# callers, such as a fold, apply both
        /// arguments in one call without building a partial closure.
        /// </summary>
        [Serializable]
        internal sealed class IfStatementMerger : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax>
        {
            [DebuggerNonUserCode]
            internal IfStatementMerger()
            {
            }

            public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result) => 
                TriviaFormatter.FindRootIfStatement3(stmt, result);
        }

        /// <summary>
        /// Wraps a one-argument function over if statements and forwards every call to it
        /// unchanged.
        /// </summary>
        [Serializable]
        internal sealed class IfStatementFuncWrapper : FSharpFunc<IfStatementSyntax, IfStatementSyntax>
        {
            /// <summary>
            /// The wrapped function. Invoke calls it directly, so any exception it throws reaches
            /// the caller.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IfStatementSyntax, IfStatementSyntax> InnerFunc;

            [DebuggerNonUserCode]
            internal IfStatementFuncWrapper(FSharpFunc<IfStatementSyntax, IfStatementSyntax> InnerFunc)
            {
                this.InnerFunc = InnerFunc;
            }

            public override IfStatementSyntax Invoke(IfStatementSyntax arg10) => 
                this.InnerFunc.Invoke(arg10);
        }

        /// <summary>
        /// Same shape as ElseIfLiftSelector, but the partial result is wrapped in
        /// IfStatementFuncWrapper.
        /// </summary>
        [Serializable]
        internal sealed class IfStatementChainSelector : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>>
        {
            /// <summary>
            /// Curried function whose first argument is an if statement, passed as a SyntaxNode.
            /// Invoke supplies that argument.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;

            [DebuggerNonUserCode]
            internal IfStatementChainSelector(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner)
            {
                this.getTopIfStatementInner = getTopIfStatementInner;
            }

            /// <summary>
            /// Applying the first argument produces a function that still waits for the second if
            /// statement. The wrapper adds no behavior beyond forwarding.
            /// </summary>
            public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax arg00)
            {
                FSharpFunc<IfStatementSyntax, IfStatementSyntax> arg10 = this.getTopIfStatementInner.Invoke(arg00);
                return new IfStatementFuncWrapper(arg10);
            }
        }

        /// <summary>
        /// Tests only for StatementSyntax. Blocks return true here, unlike the type tests above,
        /// and expressions return false.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Closure), Serializable, StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto), SpecialName]
        internal sealed class ExpressionOrStatementPredicate
        {
            public ExpressionOrStatementPredicate()
            {
            }

            /// <summary>
            /// Uses an "is" test, so null yields false instead of throwing.
            /// </summary>
            internal bool Invoke(SyntaxNode n) => 
                (n is StatementSyntax);
        }

        /// <summary>
        /// Accepts any ExpressionSyntax. In Roslyn that includes initializer expressions and
        /// assignments, which the other predicates treat separately.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Closure), Serializable, StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto), SpecialName]
        internal sealed class IsExpressionNode2
        {
            public IsExpressionNode2()
            {
            }

            internal bool Invoke(SyntaxNode n) => 
                (n is ExpressionSyntax);
        }

        /// <summary>
        /// Narrower check that matches object, collection, array and complex-element initializers,
        /// all of which are InitializerExpressionSyntax.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Closure), Serializable, StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto), SpecialName]
        internal sealed class IsInitializerNode
        {
            public IsInitializerNode()
            {
            }

            internal bool Invoke(SyntaxNode n) => 
                (n is InitializerExpressionSyntax);
        }

        /// <summary>
        /// Gives the same results as AttributeListEndFinder: the token after the last attribute
        /// list of a type, delegate, enum member, field, method or property, else the node's first
        /// token.
        /// </summary>
        [Serializable]
        internal sealed class AttributeListTrailingTokenFinder : FSharpFunc<SyntaxNode, SyntaxToken>
        {
            [DebuggerNonUserCode]
            internal AttributeListTrailingTokenFinder()
            {
            }

            /// <summary>
            /// Branch order matters only in readability. Each tested base type is a distinct branch
            /// of the Roslyn hierarchy, so at most one cast succeeds.
            /// </summary>
            public override SyntaxToken Invoke(SyntaxNode parent)
            {
                FSharpOption<SyntaxList<AttributeListSyntax>> arg00;
                SyntaxToken nextToken;
                BaseTypeDeclarationSyntax declaringType = parent as BaseTypeDeclarationSyntax;
                if (declaringType != null)
                {
                    BaseTypeDeclarationSyntax arg01 = declaringType;
                    arg00 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(arg01.AttributeLists);
                }
                else
                {
                    DelegateDeclarationSyntax delegateDeclaringType = parent as DelegateDeclarationSyntax;
                    if (delegateDeclaringType != null)
                    {
                        DelegateDeclarationSyntax arg01 = delegateDeclaringType;
                        arg00 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(arg01.AttributeLists);
                    }
                    else
                    {
                        EnumMemberDeclarationSyntax member = parent as EnumMemberDeclarationSyntax;
                        if (member != null)
                        {
                            EnumMemberDeclarationSyntax arg01 = member;
                            arg00 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(arg01.AttributeLists);
                        }
                        else
                        {
                            BaseFieldDeclarationSyntax field = parent as BaseFieldDeclarationSyntax;
                            if (field != null)
                            {
                                BaseFieldDeclarationSyntax arg01 = field;
                                arg00 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(arg01.AttributeLists);
                            }
                            else
                            {
                                BaseMethodDeclarationSyntax method = parent as BaseMethodDeclarationSyntax;
                                if (method != null)
                                {
                                    BaseMethodDeclarationSyntax arg01 = method;
                                    arg00 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(arg01.AttributeLists);
                                }
                                else
                                {
                                    BasePropertyDeclarationSyntax property = parent as BasePropertyDeclarationSyntax;
                                    if (property != null)
                                    {
                                        BasePropertyDeclarationSyntax arg01 = property;
                                        arg00 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(arg01.AttributeLists);
                                    }
                                    else
                                    {
                                        arg00 = null;
                                    }
                                }
                            }
                        }
                    }
                }
                FSharpOption<SyntaxList<AttributeListSyntax>> list = arg00;
                // An empty attribute list or an unsupported kind yields null here, which selects
                // the first-token fallback.
                AttributeListSyntax arg10 = (list != null) ? arg00.Value.LastOrDefault() : null;
                if (arg10 != null)
                {
                    // Example: for "[Flags] enum E" the result is "enum". With a documentation
                    // comment above the attributes, that comment sits in trivia and is not
                    // returned as a token.
                    nextToken = arg10.GetLastToken(false, false, false, false).GetNextToken(false, false, false, false);
                }
                else
                {
                    nextToken = parent.GetFirstToken(false, false, false, false);
                }
                return nextToken;
            }
        }

        /// <summary>
        /// Same classification as IsStatementOrMemberNode, with one extra step: the captured
        /// predicate can accept further nodes before the initializer-assignment test runs.
        /// </summary>
        [Serializable]
        internal sealed class IsStatementOrLocalFunctionNode : FSharpFunc<SyntaxNode, bool>
        {
            /// <summary>
            /// Caller-supplied test, consulted only for nodes that are not a non-block statement, a
            /// member or an accessor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxNode, bool> isLocalFunction;

            [DebuggerNonUserCode]
            internal IsStatementOrLocalFunctionNode(FSharpFunc<SyntaxNode, bool> isLocalFunction)
            {
                this.isLocalFunction = isLocalFunction;
            }

            /// <summary>
            /// The type tests match IsStatementOrMemberNode exactly. Keep the two in step when
            /// changing which kinds count.
            /// </summary>
            public override bool Invoke(SyntaxNode node)
            {
                bool flag;
                bool flag2;
                Type type = node.GetType();
                Type c = typeof(StatementSyntax);
                if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, c))
                {
                    flag = true;
                }
                else
                {
                    flag = type.IsSubclassOf(c);
                }
                if (flag)
                {
                    c = typeof(BlockSyntax);
                    flag2 = !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, c);
                }
                else
                {
                    flag2 = false;
                }
                bool flag3 = flag2;
                bool flag4;
                if (flag3)
                {
                    flag4 = true;
                }
                else
                {
                    bool flag5;
                    c = typeof(MemberDeclarationSyntax);
                    if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, c))
                    {
                        flag5 = true;
                    }
                    else
                    {
                        flag5 = type.IsSubclassOf(c);
                    }
                    if (flag5)
                    {
                        flag4 = true;
                    }
                    else
                    {
                        c = typeof(AccessorDeclarationSyntax);
                        if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, c))
                        {
                            flag4 = true;
                        }
                        else
                        {
                            flag4 = type.IsSubclassOf(c);
                        }
                    }
                }
                bool flag6 = flag4;
                // The short-circuit means isLocalFunction is never called for nodes already
                // accepted. It sees only blocks, expressions and other non-member nodes.
                bool flag7 = flag6 ? true : this.isLocalFunction.Invoke(node);
                if (flag7)
                {
                    return true;
                }
                SyntaxNode parent = node.Parent;
                if ((node != null) && (parent != null))
                {
                    // Reached only when both the type tests and the predicate rejected the node.
                    // An initializer entry such as "X = 1" inside "{ X = 1 }" is still accepted.
                    AssignmentExpressionSyntax exprSyntax = node as AssignmentExpressionSyntax;
                    if (exprSyntax != null)
                    {
                        InitializerExpressionSyntax initSyntax = parent as InitializerExpressionSyntax;
                        if (initSyntax != null)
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
        /// Captures a token and a local-function predicate, so SelectAnchorNode can be used as a
        /// one-argument function over candidate parent nodes, for example while walking ancestors.
        /// </summary>
        [Serializable]
        internal sealed class AlignmentNodeSelector : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>
        {
            /// <summary>
            /// Token whose anchor is sought. It is passed unchanged on every call.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxToken token;
            /// <summary>
            /// Predicate forwarded to SelectAnchorNode with the token.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxNode, bool> isLocalFunction;

            [DebuggerNonUserCode]
            internal AlignmentNodeSelector(SyntaxToken token, FSharpFunc<SyntaxNode, bool> isLocalFunction)
            {
                this.token = token;
                this.isLocalFunction = isLocalFunction;
            }

            /// <summary>
            /// Returns whatever SelectAnchorNode yields for this parent. A null option means no
            /// anchor at that node.
            /// </summary>
            public override FSharpOption<SyntaxNode> Invoke(SyntaxNode parent) => 
                TriviaFormatter.SelectAnchorNode(this.token, this.isLocalFunction, parent);
        }

        /// <summary>
        /// True for nodes that hold a comma- or brace-separated list: parameter lists (including
        /// bracketed ones), argument lists (including bracketed ones), initializer expressions, and
        /// base lists.
        /// </summary>
        [Serializable]
        internal sealed class IsListContainerNode : FSharpFunc<SyntaxNode, bool>
        {
            [DebuggerNonUserCode]
            internal IsListContainerNode()
            {
            }

            public override bool Invoke(SyntaxNode node)
            {
                bool flag;
                bool flag2;
                bool flag3;
                // Tests run in order and stop at the first match. Each accepts the exact type or a
                // subclass.
                Type type = node.GetType();
                Type c = typeof(BaseParameterListSyntax);
                if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, c))
                {
                    flag = true;
                }
                else
                {
                    flag = type.IsSubclassOf(c);
                }
                if (flag)
                {
                    flag2 = true;
                }
                else
                {
                    c = typeof(BaseArgumentListSyntax);
                    if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, c))
                    {
                        flag2 = true;
                    }
                    else
                    {
                        flag2 = type.IsSubclassOf(c);
                    }
                }
                if (flag2)
                {
                    flag3 = true;
                }
                else
                {
                    // Initializers count as list containers, so "{ 1, 2, 3 }" is handled like "(a,
                    // b, c)".
                    c = typeof(InitializerExpressionSyntax);
                    if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, c))
                    {
                        flag3 = true;
                    }
                    else
                    {
                        flag3 = type.IsSubclassOf(c);
                    }
                }
                if (flag3)
                {
                    return true;
                }
                // BaseListSyntax is the ": Base, IInterface" part of a type declaration, which is
                // also a comma-separated list.
                c = typeof(BaseListSyntax);
                if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, c))
                {
                    return true;
                }
                // Any other node kind, such as a statement, declaration or ordinary expression,
                // returns false.
                return type.IsSubclassOf(c);
            }
        }

        /// <summary>
        /// Wraps a function from member access to member access and forwards calls unchanged. It
        /// mirrors IfStatementFuncWrapper for "a.b" expressions.
        /// </summary>
        [Serializable]
        internal sealed class MemberAccessFuncWrapper : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
        {
            /// <summary>
            /// The wrapped function. Invoke returns its result without changes.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> InnerFunc;

            [DebuggerNonUserCode]
            internal MemberAccessFuncWrapper(FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> InnerFunc)
            {
                this.InnerFunc = InnerFunc;
            }

            public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax arg10) => 
                this.InnerFunc.Invoke(arg10);
        }

        [Serializable]
        internal sealed partial class ExpressionMemberAccessCurry : FSharpFunc<ExpressionSyntax, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>>
        {
            /// <summary>
            /// Takes no arguments, so this constructor captures no values and every instance
            /// behaves the same when invoked.
            /// </summary>
            [DebuggerNonUserCode]
            internal ExpressionMemberAccessCurry()
            {
            }
        }
    }
}
