/*
 * Small function objects for trivia formatting: type predicates over syntax nodes, a selector for
 * the token that follows a declaration's attributes, and mappers over member-access chains. It
 * also holds a converter from UserTrivia values to Roslyn SyntaxTrivia and a filter that drops
 * listed end-of-line trivia. Most derive from FSharpFunc, so they can be passed wherever an F#
 * function value is expected, and are applied through Invoke. Types that capture data keep it in
 * public fields assigned once in the constructor and only read in Invoke; the others hold no
 * state.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using SyntaxToken = Microsoft.CodeAnalysis.SyntaxToken;
using SyntaxKind = Microsoft.CodeAnalysis.CSharp.SyntaxKind;

namespace TriviaFormatting
{
    static partial class TriviaFormatter
    {
        internal sealed partial class InitializerExpressionPredicate
        {
            /// <summary>
            /// Uses a plain type test, so a null node yields false rather than throwing.
            /// </summary>
            internal bool Invoke(SyntaxNode n)
            {
                object obj = n;
                return obj is InitializerExpressionSyntax;
            }
        }
        /// <summary>
        /// Maps a declaration node to the first token after its attribute lists, or to the node's
        /// first token when it has no attributes.
        /// </summary>
        [Serializable]
        internal sealed class AttributeListEndToken : FSharpFunc<SyntaxNode, SyntaxToken>
        {
            /// <summary>
            /// Stateless, so a single instance can serve any number of calls.
            /// </summary>
            [DebuggerNonUserCode]
            internal AttributeListEndToken()
            {
            }

            /// <summary>
            /// Reads AttributeLists from the six declaration kinds tested below and takes the last
            /// list. For `[A][B] public class C {}`, the last list is `[B]`, its last token is `]`,
            /// and the next token is `public`. All four false flags skip zero-width, skipped,
            /// directive and documentation-comment tokens.
            /// </summary>
            public override SyntaxToken Invoke(SyntaxNode parent)
            {
                // Stays null for any node kind not tested below; both that case and an empty list
                // end at the node's first token.
                SyntaxList<AttributeListSyntax>? attrLists;
                BaseTypeDeclarationSyntax baseTypeDeclarationSyntax = parent as BaseTypeDeclarationSyntax;
                if (baseTypeDeclarationSyntax != null)
                {
                    attrLists = baseTypeDeclarationSyntax.AttributeLists;
                }
                else
                {
                    DelegateDeclarationSyntax delegateDeclarationSyntax = parent as DelegateDeclarationSyntax;
                    if (delegateDeclarationSyntax != null)
                    {
                        attrLists = delegateDeclarationSyntax.AttributeLists;
                    }
                    else
                    {
                        EnumMemberDeclarationSyntax enumMemberDeclarationSyntax = parent as EnumMemberDeclarationSyntax;
                        if (enumMemberDeclarationSyntax != null)
                        {
                            attrLists = enumMemberDeclarationSyntax.AttributeLists;
                        }
                        else
                        {
                            BaseFieldDeclarationSyntax baseFieldDeclarationSyntax = parent as BaseFieldDeclarationSyntax;
                            if (baseFieldDeclarationSyntax != null)
                            {
                                attrLists = baseFieldDeclarationSyntax.AttributeLists;
                            }
                            else
                            {
                                BaseMethodDeclarationSyntax baseMethodDeclarationSyntax = parent as BaseMethodDeclarationSyntax;
                                if (baseMethodDeclarationSyntax != null)
                                {
                                    attrLists = baseMethodDeclarationSyntax.AttributeLists;
                                }
                                else
                                {
                                    BasePropertyDeclarationSyntax basePropertyDeclarationSyntax = parent as BasePropertyDeclarationSyntax;
                                    if (basePropertyDeclarationSyntax != null)
                                    {
                                        attrLists = basePropertyDeclarationSyntax.AttributeLists;
                                    }
                                    else
                                    {
                                        attrLists = null;
                                    }
                                }
                            }
                        }
                    }
                }

                AttributeListSyntax attrListSyntax;
                if (attrLists != null)
                {
                    // LastOrDefault gives null for an empty attribute list, which sends control to
                    // the fallback at the end.
                    attrListSyntax = attrLists.Value.LastOrDefault();
                }
                else
                {
                    attrListSyntax = null;
                }

                if (attrListSyntax != null)
                {
                    var lastToken = attrListSyntax.GetLastToken(false, false, false, false);
                    // The token after the closing `]` is the declaration's first modifier or
                    // keyword, the point just past the attributes.
                    return lastToken.GetNextToken(false, false, false, false);
                }

                // With no attributes, the first token is already the start of the declaration, for
                // example `void` in `void M() {}`.
                return parent.GetFirstToken(false, false, false, false);
            }
        }
        /// <summary>
        /// Accepts non-block statements, member and accessor declarations, nodes that the supplied
        /// local-function test accepts, and assignments whose direct parent is an initializer.
        /// </summary>
        [Serializable]
        internal sealed class AncestorTokenPredicate : FSharpFunc<SyntaxNode, bool>
        {
            /// <summary>
            /// Caller-supplied test for local functions; it is consulted only after every type test
            /// has failed.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxNode, bool> isLocalFunction;

            [DebuggerNonUserCode]
            internal AncestorTokenPredicate(FSharpFunc<SyntaxNode, bool> isLocalFunction)
            {
                this.isLocalFunction = isLocalFunction;
            }

            /// <summary>
            /// Each type check is exact equality or IsSubclassOf, which together amount to "is this
            /// type or derives from it".
            /// </summary>
            public override bool Invoke(SyntaxNode node)
            {
                Type type = node.GetType();
                Type t = typeof(StatementSyntax);
                bool flag;
                if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, t))
                {
                    flag = true;
                }
                else
                {
                    flag = type.IsSubclassOf(t);
                }

                bool flag1;
                if (!flag)
                {
                    flag1 = false;
                }
                else
                {
                    t = typeof(BlockSyntax);
                    // A BlockSyntax is a statement but is rejected here. It then fails the member
                    // and accessor tests, so a block is accepted only if isLocalFunction accepts
                    // it.
                    flag1 = !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, t);
                }

                bool flag2;
                if (flag1)
                {
                    flag2 = true;
                }
                else
                {
                    t = typeof(MemberDeclarationSyntax);
                    bool isMember;
                    if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, t))
                    {
                        isMember = true;
                    }
                    else
                    {
                        isMember = type.IsSubclassOf(t);
                    }

                    if (isMember)
                    {
                        flag2 = true;
                    }
                    else
                    {
                        t = typeof(AccessorDeclarationSyntax);
                        if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, t))
                        {
                            flag2 = true;
                        }
                        else
                        {
                            flag2 = type.IsSubclassOf(t);
                        }
                    }
                }

                bool flag3;
                if (flag2)
                {
                    flag3 = true;
                }
                else
                {
                    // Evaluated lazily, only for nodes that none of the type tests matched.
                    flag3 = this.isLocalFunction.Invoke(node);
                }

                if (flag3)
                {
                    return true;
                }

                // Handles initializer entries such as `X = 1` in `new C { X = 1 }`. The
                // assignment's parent is the InitializerExpressionSyntax, so it is accepted; any
                // other remaining node, or a node without a parent, gives false.
                SyntaxNode other = node.Parent;
                if (node != null && other != null)
                {
                    AssignmentExpressionSyntax assignmentExpressionSyntax = node as AssignmentExpressionSyntax;
                    if (assignmentExpressionSyntax != null)
                    {
                        InitializerExpressionSyntax initializerExpressionSyntax = other as InitializerExpressionSyntax;
                        if (initializerExpressionSyntax != null)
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
        /// Fixes the token and the local-function test so that GetParentDeclarationNode can be
        /// applied to one parent node at a time, returning an F# option.
        /// </summary>
        [Serializable]
        internal sealed class AnchorCandidateSelector : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>
        {
            /// <summary>
            /// The token whose enclosing declaration is sought; it is the same for every call of
            /// Invoke.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxToken token;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxNode, bool> isLocalFunction;

            [DebuggerNonUserCode]
            internal AnchorCandidateSelector(SyntaxToken token, FSharpFunc<SyntaxNode, bool> isLocalFunction)
            {
                this.token = token;
                this.isLocalFunction = isLocalFunction;
            }

            public override FSharpOption<SyntaxNode> Invoke(SyntaxNode parent)
            {
                // Arguments are forwarded in the order token, local-function test, parent.
                return TriviaFormatter.GetParentDeclarationNode(this.token, this.isLocalFunction, parent);
            }
        }
        /// <summary>
        /// Recognises list-like nodes: parameter lists, argument lists (either class derived from
        /// the two bases), initializer expressions, and base lists such as `: Base, IFoo`.
        /// </summary>
        [Serializable]
        internal sealed class IsListNodePredicate : FSharpFunc<SyntaxNode, bool>
        {
            [DebuggerNonUserCode]
            internal IsListNodePredicate()
            {
            }

            /// <summary>
            /// Any single match returns true, so the order of the four tests does not change the
            /// result.
            /// </summary>
            public override bool Invoke(SyntaxNode node)
            {
                Type type = node.GetType();
                Type t = typeof(BaseParameterListSyntax);
                bool isParameterList;
                if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, t))
                {
                    isParameterList = true;
                }
                else
                {
                    isParameterList = type.IsSubclassOf(t);
                }

                bool flag;
                if (isParameterList)
                {
                    flag = true;
                }
                else
                {
                    t = typeof(BaseArgumentListSyntax);
                    bool isArgumentList;
                    if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, t))
                    {
                        isArgumentList = true;
                    }
                    else
                    {
                        isArgumentList = type.IsSubclassOf(t);
                    }

                    bool isArgumentOrInitializer;
                    if (isArgumentList)
                    {
                        isArgumentOrInitializer = true;
                    }
                    else
                    {
                        t = typeof(InitializerExpressionSyntax);
                        if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, t))
                        {
                            isArgumentOrInitializer = true;
                        }
                        else
                        {
                            isArgumentOrInitializer = type.IsSubclassOf(t);
                        }
                    }

                    flag = isArgumentOrInitializer;
                }

                if (flag)
                {
                    return true;
                }

                // BaseListSyntax is checked last, only after the parameter, argument and
                // initializer tests fail.
                t = typeof(BaseListSyntax);
                if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, t))
                {
                    return true;
                }

                return type.IsSubclassOf(t);
            }
        }
        /// <summary>
        /// Thin wrapper whose Invoke delegates unchanged to the mapper it holds.
        /// </summary>
        [Serializable]
        internal sealed class MemberAccessChainClosure : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Inner;

            [DebuggerNonUserCode]
            internal MemberAccessChainClosure(FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> inner)
            {
                this.Inner = inner;
            }

            public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax memberAccess)
            {
                return this.Inner.Invoke(memberAccess);
            }
        }
        /// <summary>
        /// Builds a mapper for an expression with CreateMemberAccessMapper and wraps it in
        /// MemberAccessChainClosure.
        /// </summary>
        [Serializable]
        internal sealed class MemberAccessChainClosureFactory :
            FSharpFunc
                <ExpressionSyntax, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>>
        {
            [DebuggerNonUserCode]
            internal MemberAccessChainClosureFactory()
            {
            }

            public override FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Invoke(
                ExpressionSyntax expression)
            {
                FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> inner =
                    TriviaFormatter.CreateMemberAccessMapper(expression);
                return new TriviaFormatter.MemberAccessChainClosure(inner);
            }
        }
        /// <summary>
        /// Steps a member-access chain back through an invocation, using the expression captured in
        /// expr.
        /// </summary>
        [Serializable]
        internal sealed class MemberAccessChainFlattener : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxNode expr;

            [DebuggerNonUserCode]
            internal MemberAccessChainFlattener(SyntaxNode expr)
            {
                this.expr = expr;
            }

            /// <summary>
            /// For expr `a.B().C`, the target `a.B()` is an invocation, so the factory builds a
            /// mapper from `a.B` and applies it to `a.B().C`. For `a.B` the access itself is
            /// returned, and a non-member-access expr returns the argument unchanged. The argument
            /// is read only in that last case.
            /// </summary>
            public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax result)
            {
                MemberAccessExpressionSyntax memberAccessExpressionSyntax = expr as MemberAccessExpressionSyntax;
                if (memberAccessExpressionSyntax != null)
                {
                    ExpressionSyntax expression = memberAccessExpressionSyntax.Expression;
                    InvocationExpressionSyntax invocationExpressionSyntax = expression as InvocationExpressionSyntax;
                    if (invocationExpressionSyntax != null)
                    {
                        // InvokeFast applies the two-argument curried factory in one call: first
                        // the invocation's callee, then the member access.
                        return FSharpFunc
                            <ExpressionSyntax, MemberAccessExpressionSyntax>.InvokeFast<
                                MemberAccessExpressionSyntax>(
                                new TriviaFormatter.MemberAccessChainClosureFactory(),
                                invocationExpressionSyntax.Expression,
                                memberAccessExpressionSyntax);
                    }

                    return memberAccessExpressionSyntax;
                }

                return result;
            }
        }
        /// <summary>
        /// Like MemberAccessChainClosure, it only delegates to the mapper it holds.
        /// </summary>
        [Serializable]
        internal sealed class MemberAccessChainWrapper : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Inner;

            [DebuggerNonUserCode]
            internal MemberAccessChainWrapper(FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> inner)
            {
                this.Inner = inner;
            }

            public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax memberAccess)
            {
                return this.Inner.Invoke(memberAccess);
            }
        }
        /// <summary>
        /// Builds a mapper directly from a member access with CreateMemberAccessMapper and wraps it
        /// in MemberAccessChainWrapper.
        /// </summary>
        [Serializable]
        internal sealed class MemberAccessChainWrapperFactory :
            FSharpFunc
                <MemberAccessExpressionSyntax, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
                >
        {
            [DebuggerNonUserCode]
            internal MemberAccessChainWrapperFactory()
            {
            }

            public override FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Invoke(
                MemberAccessExpressionSyntax memberAccess)
            {
                FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> inner =
                    TriviaFormatter.CreateMemberAccessMapper(memberAccess);
                return new TriviaFormatter.MemberAccessChainWrapper(inner);
            }
        }
        /// <summary>
        /// Turns a UserTrivia value, paired with the token it belongs to, into one Roslyn
        /// SyntaxTrivia, choosing the case by Tag.
        /// </summary>
        [Serializable]
        internal sealed class UserTriviaConverter :
            FSharpFunc
                <Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, SyntaxToken>, SyntaxTrivia>
        {
            /// <summary>
            /// Read only by the Indent case, which passes it to CreateIndentTrivia.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public DevExpress.SolriNex.Formatting.Core.FormattingContext context;

            [DebuggerNonUserCode]
            internal UserTriviaConverter(DevExpress.SolriNex.Formatting.Core.FormattingContext context)
            {
                this.context = context;
            }

            public override SyntaxTrivia Invoke(
                Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia, SyntaxToken> tupledArg)
            {
                DevExpress.SolriNex.Formatting.Core.UserTrivia trivia =
                    tupledArg.Item1;
                SyntaxToken newToken = tupledArg.Item2;
                // Whitespace shares its branch with default, so any tag not listed is cast to
                // Whitespace.
                switch (trivia.Tag)
                {
                    case UserTrivia.Tags.Whitespace:
                    default:
                    {
                        DevExpress.SolriNex.Formatting.Core.UserTrivia.Whitespace whitespace =
                            (DevExpress.SolriNex.Formatting.Core.UserTrivia.Whitespace) trivia;
                        // Count of spaces: a value of 4 gives "    ". A negative value makes the
                        // string constructor throw ArgumentOutOfRangeException.
                        int item = whitespace.item;
                        return SyntaxFactory.SyntaxTrivia(
                            SyntaxKind.WhitespaceTrivia, new string(' ', item));
                    }
                    case UserTrivia.Tags.EndOfLine:
                    {
                        // Returns the single shared end-of-line trivia from SyntaxUtils instead of
                        // building a new one.
                        return SyntaxUtils.endOfLine;
                    }
                    case UserTrivia.Tags.SingleComment:
                    {
                        UserTrivia.SingleComment singleComment =
                            (UserTrivia.SingleComment) trivia;
                        // The stored text becomes the trivia text as given, so it must already
                        // contain its comment delimiters.
                        return SyntaxFactory.SyntaxTrivia(
                            SyntaxKind.SingleLineCommentTrivia, singleComment.item);
                    }
                    case UserTrivia.Tags.MultiComment:
                    {
                        UserTrivia.MultiComment multiComment =
                            (UserTrivia.MultiComment) trivia;
                        return SyntaxFactory.SyntaxTrivia(
                            SyntaxKind.MultiLineCommentTrivia, multiComment.item);
                    }
                    case UserTrivia.Tags.Indent:
                    {
                        // Indentation depends on the formatting context and the token, so building
                        // it is delegated; the trailing null fills CreateIndentTrivia's last
                        // parameter.
                        return TriviaFormatter.CreateIndentTrivia(context, trivia, newToken, null);
                    }
                    case UserTrivia.Tags.ExistTrivia:
                    {
                        // Returns the trivia held in the value unchanged.
                        return ((UserTrivia.ExistTrivia) trivia).item;
                    }
                }
            }
        }
        /// <summary>
        /// Predicate that keeps trivia: it returns true for anything FormattingTrivia.notContains
        /// reports as absent from removedEols.
        /// </summary>
        [Serializable]
        internal sealed class RemovedEolFilter : FSharpFunc<SyntaxTrivia, bool>
        {
            /// <summary>
            /// End-of-line trivia to be excluded, captured once at construction.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> removedEols;

            [DebuggerNonUserCode]
            internal RemovedEolFilter(FSharpList<SyntaxTrivia> removedEols)
            {
                this.removedEols = removedEols;
            }

            public override bool Invoke(SyntaxTrivia trivia)
            {
                return FormattingTrivia.notContains(removedEols, trivia);
            }
        }
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class AncestorPredicate2
        {
            public AncestorPredicate2()
            {
            }

            /// <summary>
            /// True for any ExpressionSyntax, including derived kinds; false for null.
            /// </summary>
            internal bool Invoke(SyntaxNode n)
            {
                object obj = n;
                return obj is ExpressionSyntax;
            }
        }

        /// <summary>
        /// Rejects only an assignment that forms a whole expression statement; every other node
        /// passes.
        /// </summary>
        [Serializable]
        internal sealed class AssignmentPredicate : FSharpFunc<SyntaxNode, bool>
        {
            [DebuggerNonUserCode]
            internal AssignmentPredicate()
            {
            }

            /// <summary>
            /// In `x = y = 1;` the outer assignment's parent is an ExpressionStatementSyntax, so it
            /// returns false. The inner `y = 1` has an assignment as its parent, so it returns
            /// true, as do non-assignment nodes.
            /// </summary>
            public override bool Invoke(SyntaxNode expr)
            {
                object obj = expr;
                bool flag;
                if (obj is AssignmentExpressionSyntax)
                {
                    obj = expr.Parent;
                    flag = obj is ExpressionStatementSyntax;
                }
                else
                {
                    flag = false;
                }

                return !flag;
            }
        }
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class IsStatementNodePredicate
        {
            public IsStatementNodePredicate()
            {
            }

            /// <summary>
            /// Accepts every StatementSyntax, blocks included, unlike AncestorTokenPredicate, which
            /// rejects plain blocks.
            /// </summary>
            internal bool Invoke(SyntaxNode n)
            {
                object obj = n;
                return obj is StatementSyntax;
            }
        }
        [Serializable]
        internal sealed partial class AncestorTokenMapper : FSharpFunc<SyntaxNode, SyntaxToken>
        {
            /// <summary>
            /// Has no constructor parameters, so each instance carries no captured values.
            /// </summary>
            [DebuggerNonUserCode]
            internal AncestorTokenMapper()
            {
            }
        }

    }
}
