/*
 * Defines small function objects, nested in the partial TriviaFormatter class, that the formatter
 * hands to F# list and option operations while rewriting trivia. Some convert or filter syntax:
 * they turn UserTrivia descriptions into Roslyn SyntaxTrivia, drop end-of-line trivia marked for
 * removal, test nodes for expression, statement or scope kinds, and find where a declaration
 * starts after its attributes. The member-access and if-statement types are two-stage functions. A
 * factory or combiner takes one node, builds a selector from it through another TriviaFormatter
 * method, and wraps that selector so the second node can be supplied later.
 * InvocationChainRewriter drives the member-access pair by stepping from a member access to the
 * target of the invocation it is called on, and no type holds state beyond fields set in its
 * constructor.
 */
namespace TriviaFormatting
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp;
    using Microsoft.CodeAnalysis.CSharp.Syntax;
    using DevExpress.SolriNex.Formatting.Core;

    internal static partial class TriviaFormatter
    {
        internal sealed partial class ExpressionMemberAccessCurry : FSharpFunc<ExpressionSyntax, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>>
        {
            /// <summary>
            /// First stage of a two-argument function: it builds the selector for the given
            /// expression with CreateMemberAccessSelector and returns it wrapped, so the member
            /// access arrives as the second argument. InvocationChainRewriter reaches it through
            /// InvokeFast, which supplies both arguments in one call.
            /// </summary>
            public override FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Invoke(ExpressionSyntax arg00)
            {
                FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> selector = TriviaFormatter.CreateMemberAccessSelector(arg00);
                return new TriviaFormatter.MemberAccessFuncWrapper(selector);
            }
        }

        /// <summary>
        /// One step over a member-access chain. The node captured in expr decides the outcome, and
        /// the incoming result is only a fallback value.
        /// </summary>
        [Serializable]
        internal sealed class InvocationChainRewriter : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
        {
            /// <summary>
            /// Node whose shape is examined on every call; set once by the constructor and not
            /// changed by Invoke.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxNode expr;

            [DebuggerNonUserCode]
            internal InvocationChainRewriter(SyntaxNode expr)
            {
                this.expr = expr;
            }

            /// <summary>
            /// There are three outcomes. If expr is a member access on an invocation, the selector
            /// built from the invocation's callee is applied to that member access. If it is a
            /// member access on anything else, that member access is returned. For any other node
            /// the given result passes through. For a.B().C, expr is .C over a.B(), so the selector
            /// comes from a.B and is applied to a.B().C.
            /// </summary>
            public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax result)
            {
                MemberAccessExpressionSyntax memberAccess = this.expr as MemberAccessExpressionSyntax;
                if (memberAccess != null)
                {
                    InvocationExpressionSyntax invocation = memberAccess.Expression as InvocationExpressionSyntax;
                    if (invocation != null)
                    {
                        // InvokeFast passes both curried arguments at once instead of building the
                        // intermediate function and then invoking it.
                        return FSharpFunc<ExpressionSyntax, MemberAccessExpressionSyntax>.InvokeFast<MemberAccessExpressionSyntax>(new TriviaFormatter.ExpressionMemberAccessCurry(), invocation.Expression, memberAccess);
                    }
                    return memberAccess;
                }
                // Nodes that are not member accesses, including a null expr (the as cast yields
                // null), leave the accumulated result untouched.
                return result;
            }
        }

        /// <summary>
        /// Forwards each call to Inner unchanged, giving the selector built by
        /// MemberAccessCurryFactory a fixed function type.
        /// </summary>
        [Serializable]
        internal sealed class MemberAccessClosureWrapper : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Inner;

            [DebuggerNonUserCode]
            internal MemberAccessClosureWrapper(FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> inner)
            {
                this.Inner = inner;
            }

            public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax arg10)
            {
                return this.Inner.Invoke(arg10);
            }
        }

        /// <summary>
        /// Same two-stage shape as ExpressionMemberAccessCurry, except that the first argument is
        /// already a member access and the result is wrapped in MemberAccessClosureWrapper.
        /// </summary>
        [Serializable]
        internal sealed class MemberAccessCurryFactory : FSharpFunc<MemberAccessExpressionSyntax, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>>
        {
            [DebuggerNonUserCode]
            internal MemberAccessCurryFactory()
            {
            }

            public override FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Invoke(MemberAccessExpressionSyntax arg00)
            {
                FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> selector = TriviaFormatter.CreateMemberAccessSelector(arg00);
                return new TriviaFormatter.MemberAccessClosureWrapper(selector);
            }
        }

        /// <summary>
        /// Turns one formatter-level trivia description, paired with the token it belongs to, into
        /// a Roslyn trivia. The token is consulted only for indentation.
        /// </summary>
        [Serializable]
        internal sealed class UserTriviaConverter3 : FSharpFunc<Tuple<UserTrivia, SyntaxToken>, SyntaxTrivia>
        {
            /// <summary>
            /// Formatting context handed to CreateIndentTrivia3 whenever an Indent entry is
            /// converted.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingContext context;

            [DebuggerNonUserCode]
            internal UserTriviaConverter3(FormattingContext context)
            {
                this.context = context;
            }

            public override SyntaxTrivia Invoke(Tuple<UserTrivia, SyntaxToken> tupledArg)
            {
                UserTrivia userTrivia = tupledArg.Item1;
                SyntaxToken syntaxToken = tupledArg.Item2;
                switch (userTrivia.Tag)
                {
                    // EndOfLine reuses the shared SyntaxUtils.endOfLine value instead of creating
                    // a new trivia, so every converted line break is that single value.
                    case UserTrivia.Tags.EndOfLine:
                        return SyntaxUtils.endOfLine;
                    case UserTrivia.Tags.SingleComment:
                        UserTrivia.SingleComment singleComment = (UserTrivia.SingleComment)userTrivia;
                        return SyntaxFactory.SyntaxTrivia(SyntaxKind.SingleLineCommentTrivia, singleComment.item);
                    case UserTrivia.Tags.MultiComment:
                        UserTrivia.MultiComment multiComment = (UserTrivia.MultiComment)userTrivia;
                        return SyntaxFactory.SyntaxTrivia(SyntaxKind.MultiLineCommentTrivia, multiComment.item);
                    // Indentation depends on the surrounding token and context, so it is delegated
                    // to CreateIndentTrivia3 with a null last argument.
                    case UserTrivia.Tags.Indent:
                        return TriviaFormatter.CreateIndentTrivia3(this.context, userTrivia, syntaxToken, null);
                    // Trivia carried over from the tree is returned unchanged, keeping its
                    // original text.
                    case UserTrivia.Tags.ExistTrivia:
                        return ((UserTrivia.ExistTrivia)userTrivia).item;
                    // Every remaining tag is taken to be Whitespace, whose item is a space count:
                    // 4 yields a trivia of four spaces and 0 an empty whitespace trivia. A
                    // negative count makes the string constructor throw
                    // ArgumentOutOfRangeException.
                    default:
                        UserTrivia.Whitespace whitespace = (UserTrivia.Whitespace)userTrivia;
                        int item1 = whitespace.item;
                        return SyntaxFactory.SyntaxTrivia(SyntaxKind.WhitespaceTrivia, new string(' ', item1));
                }
            }
        }

        /// <summary>
        /// Predicate for filtering a trivia list: a trivia is kept when
        /// FormattingTrivia.notContains reports it absent from removedEols, so the end-of-line
        /// trivia chosen for removal drop out.
        /// </summary>
        [Serializable]
        internal sealed class EolFilter : FSharpFunc<SyntaxTrivia, bool>
        {
            /// <summary>
            /// Trivia to exclude, fixed at construction.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> removedEols;

            [DebuggerNonUserCode]
            internal EolFilter(FSharpList<SyntaxTrivia> removedEols)
            {
                this.removedEols = removedEols;
            }

            public override bool Invoke(SyntaxTrivia trivia)
            {
                return FormattingTrivia.notContains<Microsoft.CodeAnalysis.SyntaxTrivia>(this.removedEols, trivia);
            }
        }

        /// <summary>
        /// Plain node test rather than an F# function value: true for any ExpressionSyntax, and
        /// false for other nodes and for null, since the is test fails on null.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ExpressionPredicate
        {
            internal bool Invoke(SyntaxNode n)
            {
                return n is ExpressionSyntax;
            }
        }

        [Serializable]
        internal sealed class AssignmentNotStatementPredicate : FSharpFunc<SyntaxNode, bool>
        {
            [DebuggerNonUserCode]
            internal AssignmentNotStatementPredicate()
            {
            }

            /// <summary>
            /// Rejects only an assignment that forms a whole expression statement, such as x = 1;.
            /// A nested assignment like the inner one in y = (x = 1); has a parenthesized parent
            /// and passes, and so does every non-assignment node, including null.
            /// </summary>
            public override bool Invoke(SyntaxNode expr)
            {
                object item1 = (object)expr;
                bool flag;
                if (item1 is AssignmentExpressionSyntax)
                {
                    object parent = expr.Parent;
                    flag = parent is ExpressionStatementSyntax;
                }
                else
                    flag = false;
                return !flag;
            }
        }

        /// <summary>
        /// Same shape as ExpressionPredicate, but for statements: blocks, if statements and every
        /// other StatementSyntax match, and null does not.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class StatementNodeMatcher
        {
            internal bool Invoke(SyntaxNode n)
            {
                return (object)n is StatementSyntax;
            }
        }

        /// <summary>
        /// Finds the first token of a declaration that follows its attributes, such as the modifier
        /// or keyword that begins it.
        /// </summary>
        [Serializable]
        internal sealed class AttributeEndTokenFinder : FSharpFunc<SyntaxNode, SyntaxToken>
        {
            [DebuggerNonUserCode]
            internal AttributeEndTokenFinder()
            {
            }

            public override SyntaxToken Invoke(SyntaxNode parent)
            {
                // Only declaration kinds that expose AttributeLists are examined: types,
                // delegates, enum members, field-like members, method-like members and
                // property-like members. Any other node yields None.
                object item1 = (object)parent;
                FSharpOption<SyntaxList<AttributeListSyntax>> fsharpOption;
                if (item1 is BaseTypeDeclarationSyntax)
                {
                    BaseTypeDeclarationSyntax typeDeclarationSyntax = (BaseTypeDeclarationSyntax)item1;
                    fsharpOption = FSharpOption<SyntaxList<AttributeListSyntax>>.Some((SyntaxList<AttributeListSyntax>)typeDeclarationSyntax.AttributeLists);
                }
                else
                {
                    object item2 = (object)parent;
                    if (item2 is DelegateDeclarationSyntax)
                    {
                        DelegateDeclarationSyntax declarationSyntax = (DelegateDeclarationSyntax)item2;
                        fsharpOption = FSharpOption<SyntaxList<AttributeListSyntax>>.Some((SyntaxList<AttributeListSyntax>)declarationSyntax.AttributeLists);
                    }
                    else
                    {
                        object item3 = (object)parent;
                        if (item3 is EnumMemberDeclarationSyntax)
                        {
                            EnumMemberDeclarationSyntax memberDeclarationSyntax = (EnumMemberDeclarationSyntax)item3;
                            fsharpOption = FSharpOption<SyntaxList<AttributeListSyntax>>.Some((SyntaxList<AttributeListSyntax>)memberDeclarationSyntax.AttributeLists);
                        }
                        else
                        {
                            object item4 = (object)parent;
                            if (item4 is BaseFieldDeclarationSyntax)
                            {
                                BaseFieldDeclarationSyntax fieldDeclarationSyntax = (BaseFieldDeclarationSyntax)item4;
                                fsharpOption = FSharpOption<SyntaxList<AttributeListSyntax>>.Some((SyntaxList<AttributeListSyntax>)fieldDeclarationSyntax.AttributeLists);
                            }
                            else
                            {
                                object item5 = (object)parent;
                                if (item5 is BaseMethodDeclarationSyntax)
                                {
                                    BaseMethodDeclarationSyntax methodDeclarationSyntax = (BaseMethodDeclarationSyntax)item5;
                                    fsharpOption = FSharpOption<SyntaxList<AttributeListSyntax>>.Some((SyntaxList<AttributeListSyntax>)methodDeclarationSyntax.AttributeLists);
                                }
                                else
                                {
                                    object item6 = (object)parent;
                                    if (item6 is BasePropertyDeclarationSyntax)
                                    {
                                        BasePropertyDeclarationSyntax declarationSyntax = (BasePropertyDeclarationSyntax)item6;
                                        fsharpOption = FSharpOption<SyntaxList<AttributeListSyntax>>.Some((SyntaxList<AttributeListSyntax>)declarationSyntax.AttributeLists);
                                    }
                                    else
                                        fsharpOption = (FSharpOption<SyntaxList<AttributeListSyntax>>)null;
                                }
                            }
                        }
                    }
                }
                // Both None and an empty attribute list leave attributeList null (LastOrDefault on
                // an empty list gives null), and that sends the method to the node's first token.
                FSharpOption<SyntaxList<AttributeListSyntax>> attributeLists = fsharpOption;
                AttributeListSyntax attributeListSyntax = (AttributeListSyntax)null;
                if (attributeLists != null)
                {
                    FSharpOption<SyntaxList<AttributeListSyntax>> option = attributeLists;
                    SyntaxList<AttributeListSyntax> syntaxList = option.Value;
                    attributeListSyntax = ((IEnumerable<AttributeListSyntax>)syntaxList).LastOrDefault<AttributeListSyntax>();
                }
                AttributeListSyntax attributeList = attributeListSyntax;
                if (attributeList != null)
                {
                    // For [Obsolete] public int X;, the last token of the final list is ] and the
                    // next token is public. The false flags leave out zero-width, skipped,
                    // directive and documentation-comment tokens, so the step lands on real source
                    // text.
                    SyntaxToken lastToken = ((CSharpSyntaxNode)attributeList).GetLastToken(false, false, false, false);
                    return lastToken.GetNextToken(false, false, false, false);
                }
                else
                    return parent.GetFirstToken(false, false, false, false);
            }
        }

        [Serializable]
        internal sealed class ScopeNodePredicate : FSharpFunc<SyntaxNode, bool>
        {
            [DebuggerNonUserCode]
            internal ScopeNodePredicate()
            {
            }

            /// <summary>
            /// Type tests use the runtime type plus IsSubclassOf, so each one matches the named
            /// type or any subclass. Statements qualify except a bare block, so an if or a return
            /// counts but its { } body does not. Member declarations and accessors qualify as well.
            /// </summary>
            public override bool Invoke(SyntaxNode node)
            {
                Type baseType1 = ((object)node).GetType();
                Type type1 = typeof(StatementSyntax);
                bool flag1;
                if (!object.Equals((object)baseType1, (object)type1))
                    flag1 = baseType1.IsSubclassOf(type1);
                else
                    flag1 = true;
                bool flag2;
                if (flag1)
                {
                    Type type2 = typeof(BlockSyntax);
                    // Exact type comparison: only BlockSyntax itself is excluded, and every other
                    // statement keeps flag2 true.
                    flag2 = !object.Equals((object)baseType1, (object)type2);
                }
                else
                    flag2 = false;
                bool flag3;
                if (flag2)
                {
                    flag3 = true;
                }
                else
                {
                    Type type2 = typeof(MemberDeclarationSyntax);
                    bool flag4;
                    if (!object.Equals((object)baseType1, (object)type2))
                        flag4 = baseType1.IsSubclassOf(type2);
                    else
                        flag4 = true;
                    if (flag4)
                    {
                        flag3 = true;
                    }
                    else
                    {
                        Type type3 = typeof(AccessorDeclarationSyntax);
                        if (!object.Equals((object)baseType1, (object)type3))
                            flag3 = baseType1.IsSubclassOf(type3);
                        else
                            flag3 = true;
                    }
                }
                if (flag3)
                    return true;
                // The one case outside statements and members: an assignment directly inside an
                // initializer, such as A = 1 in new C { A = 1 }, is also accepted.
                SyntaxNode syntaxNode = node.Parent;
                if (node != null && syntaxNode != null)
                {
                    object obj1 = (object)node;
                    if (obj1 is AssignmentExpressionSyntax)
                    {
                        object obj2 = (object)syntaxNode;
                        if (obj2 is InitializerExpressionSyntax)
                            return true;
                    }
                    return false;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Two-argument function that forwards to FindOutermostIfStatement. Deriving from
        /// OptimizedClosures.FSharpFunc lets F# callers pass both arguments in one Invoke. A
        /// single-argument call yields a partial application, which IfStatementCombiner relies on.
        /// </summary>
        [Serializable]
        internal sealed class IfStatementSelector : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax>
        {
            [DebuggerNonUserCode]
            internal IfStatementSelector()
            {
            }

            public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result)
            {
                return TriviaFormatter.FindOutermostIfStatement(stmt, result);
            }
        }

        /// <summary>
        /// Forwards to Inner, giving the partial application made by IfStatementCombiner a fixed
        /// function type.
        /// </summary>
        [Serializable]
        internal sealed class TopIfStatementClosureWrapper : FSharpFunc<IfStatementSyntax, IfStatementSyntax>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IfStatementSyntax, IfStatementSyntax> Inner;

            [DebuggerNonUserCode]
            internal TopIfStatementClosureWrapper(FSharpFunc<IfStatementSyntax, IfStatementSyntax> inner)
            {
                this.Inner = inner;
            }

            public override IfStatementSyntax Invoke(IfStatementSyntax arg10)
            {
                return this.Inner.Invoke(arg10);
            }
        }

        /// <summary>
        /// Adapts a function whose first argument is any SyntaxNode into one that takes an
        /// IfStatementSyntax first.
        /// </summary>
        [Serializable]
        internal sealed class IfStatementCombiner : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>>
        {
            /// <summary>
            /// Curried function whose first parameter is a SyntaxNode; each Invoke fixes that
            /// parameter to the given if statement.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;

            [DebuggerNonUserCode]
            internal IfStatementCombiner(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner)
            {
                this.getTopIfStatementInner = getTopIfStatementInner;
            }

            public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax arg00)
            {
                // The upcast is what lets an if statement feed a function declared over
                // SyntaxNode; the second argument stays open.
                FSharpFunc<IfStatementSyntax, IfStatementSyntax> fsharpFunc = this.getTopIfStatementInner.Invoke((SyntaxNode)arg00);
                return new TriviaFormatter.TopIfStatementClosureWrapper(fsharpFunc);
            }
        }

        /// <summary>
        /// Same two-argument arrangement as IfStatementSelector, but it forwards to
        /// FindLastIfInElseChain.
        /// </summary>
        [Serializable]
        internal sealed class ElseIfStatementSelector : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax>
        {
            [DebuggerNonUserCode]
            internal ElseIfStatementSelector()
            {
            }

            public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result)
            {
                return TriviaFormatter.FindLastIfInElseChain(stmt, result);
            }
        }

        /// <summary>
        /// Forwards to Inner, giving the partial application made by ElseIfStatementCombiner a
        /// fixed function type.
        /// </summary>
        [Serializable]
        internal sealed class IfStatementClosureWrapper : FSharpFunc<IfStatementSyntax, IfStatementSyntax>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IfStatementSyntax, IfStatementSyntax> Inner;

            [DebuggerNonUserCode]
            internal IfStatementClosureWrapper(FSharpFunc<IfStatementSyntax, IfStatementSyntax> inner)
            {
                this.Inner = inner;
            }

            public override IfStatementSyntax Invoke(IfStatementSyntax arg10)
            {
                return this.Inner.Invoke(arg10);
            }
        }

        /// <summary>
        /// Performs the same adaptation as IfStatementCombiner; only the wrapper type of the
        /// returned function differs.
        /// </summary>
        [Serializable]
        internal sealed class ElseIfStatementCombiner : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;

            [DebuggerNonUserCode]
            internal ElseIfStatementCombiner(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner)
            {
                this.getTopIfStatementInner = getTopIfStatementInner;
            }

            public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax arg00)
            {
                FSharpFunc<IfStatementSyntax, IfStatementSyntax> fsharpFunc = this.getTopIfStatementInner.Invoke((SyntaxNode)arg00);
                return new TriviaFormatter.IfStatementClosureWrapper(fsharpFunc);
            }
        }

        [Serializable]
        internal sealed partial class AttributeEndTokenFinder2 : FSharpFunc<SyntaxNode, SyntaxToken>
        {
            /// <summary>
            /// Takes no arguments and stores nothing, so every instance behaves the same.
            /// </summary>
            [DebuggerNonUserCode]
            internal AttributeEndTokenFinder2()
            {
            }
        }
    }
}
