/*
 * Walks Roslyn C# syntax trees to find the boundary node or token of a construct, with each helper
 * written as an F# function object so it can be passed around and partly applied. Upward walks
 * climb a fluent call chain to its outermost invocation or an else-if chain to its first if. A
 * downward walk finds the innermost member access of a call chain. Other helpers find the nearest
 * ancestor-or-self of a given kind, or reduce a node to its first token while skipping attribute
 * lists on declarations. The two-argument walkers recurse through small adapter classes: each
 * adapter applies the walker to a node and wraps the resulting one-argument function, so the
 * second argument arrives in a separate call.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Core;
using LanguagePrimitives = Microsoft.FSharp.Core.LanguagePrimitives;

public static partial class SyntaxUtils
{
    internal sealed partial class InvocationChainStep : OptimizedClosures.FSharpFunc<SyntaxNode, SyntaxNode, SyntaxNode>
    {
        /// <summary>
        /// Climbs from a member access through alternating invocation and member-access parents,
        /// keeping the last invocation seen. For a.B().C(); starting at a.B, the parent a.B()
        /// becomes result. Its parent a.B().C is a member access, and the next parent a.B().C()
        /// becomes result. That node's parent, the expression statement, ends the loop, so
        /// a.B().C() is returned. If expr is not a member access at the start, the given result
        /// comes back unchanged.
        /// </summary>
        public override SyntaxNode Invoke(SyntaxNode expr, SyntaxNode result)
        {
            while (expr is MemberAccessExpressionSyntax)
            {
                SyntaxNode parent = expr.Parent;
                // A member access that is not being called, such as the B in a.B.C, stops the
                // climb, and the last invocation found so far is returned.
                if (!(parent is InvocationExpressionSyntax))
                {
                    return result;
                }
                result = parent;
                // The invocation's parent is tested on the next pass; only another member access
                // keeps the loop going.
                expr = parent.Parent;
            }
            return result;
        }
    }

    /// <summary>
    /// Wraps an inner one-argument function and forwards every call to it, giving the partial
    /// result of a curried walker a concrete type.
    /// </summary>
    [Serializable]
    internal sealed class MemberAccessMapper : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Inner;

        [DebuggerNonUserCode]
        internal MemberAccessMapper(
          FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> inner)
        {
            this.Inner = inner;
        }
        /// <summary>
        /// Passes the argument straight through to Inner, so the result is whatever the wrapped
        /// function returns.
        /// </summary>
        public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax arg10)
        {
            return this.Inner.Invoke(arg10);
        }
    }

    /// <summary>
    /// Curried adapter for the downward walker: given an expression, it applies the stored walker
    /// to that node and returns a function that still waits for the fallback member access.
    /// </summary>
    [Serializable]
    internal sealed class BottomMemberAccessPartial :
      FSharpFunc<ExpressionSyntax, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>>
    {
        /// <summary>
        /// The downward walker viewed as a curried function: it takes one node and returns a
        /// function of the fallback access.
        /// </summary>
        public FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner;

        [DebuggerNonUserCode]
        internal BottomMemberAccessPartial(
          FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner)
        {
            this.getBottomMemberAccessExprInner = getBottomMemberAccessExprInner;
        }

        public override FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Invoke(
          ExpressionSyntax arg00)
        {
            // This call only fixes the node; the walk itself runs when the returned function is
            // invoked with its second argument.
            FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> arg10 =
              this.getBottomMemberAccessExprInner.Invoke((SyntaxNode)arg00);
            return (FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>)new SyntaxUtils.MemberAccessMapper(arg10);
        }
    }

    /// <summary>
    /// Descends a fluent call chain from its outer member access to the innermost one, which is the
    /// access whose target is not itself a call.
    /// </summary>
    [Serializable]
    internal sealed class BottomMemberAccessFinder :
      OptimizedClosures.FSharpFunc<SyntaxNode, MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
    {
        [DebuggerNonUserCode]
        internal BottomMemberAccessFinder()
        {
        }
        /// <summary>
        /// For a.B().C, the target a.B() is an invocation, so the walker recurses on a.B with
        /// a.B().C as the fallback. The target of a.B is a, which is not an invocation, so a.B is
        /// returned. When the recursion reaches a node that is not a member access, such as F in
        /// F().C, the fallback F().C is returned instead.
        /// </summary>
        public override MemberAccessExpressionSyntax Invoke(
          SyntaxNode expr,
          MemberAccessExpressionSyntax result)
        {
            switch (expr as MemberAccessExpressionSyntax)
            {
                case MemberAccessExpressionSyntax _:
                    MemberAccessExpressionSyntax memberAccessExpressionSyntax1 = (MemberAccessExpressionSyntax)expr;
                    switch (memberAccessExpressionSyntax1.Expression as InvocationExpressionSyntax)
                    {
                        case InvocationExpressionSyntax _:
                            InvocationExpressionSyntax expressionSyntax =
                              (InvocationExpressionSyntax)memberAccessExpressionSyntax1.Expression;
                            // InvokeFast first applies the adapter to the invocation's callee and
                            // then to the current member access, so the recursion passes the
                            // current access down as the fallback result.
                            return FSharpFunc<ExpressionSyntax, MemberAccessExpressionSyntax>.InvokeFast<MemberAccessExpressionSyntax>(
                              new SyntaxUtils.BottomMemberAccessPartial(this),
                              expressionSyntax.Expression,
                              memberAccessExpressionSyntax1);
                    }
                    // A member access whose target is not a call is the bottom of the chain.
                    return memberAccessExpressionSyntax1;

                default:
                    // A node that is not a member access ends the descent with the access passed
                    // down from the level above.
                    return result;
            }
        }
    }

    /// <summary>
    /// Same forwarding wrapper as MemberAccessMapper, used as the return type of the
    /// member-access-typed adapter below.
    /// </summary>
    [Serializable]
    internal sealed class MemberAccessTransform : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Inner;

        [DebuggerNonUserCode]
        internal MemberAccessTransform(
          FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> inner)
        {
            this.Inner = inner;
        }
        public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax arg10)
        {
            return this.Inner.Invoke(arg10);
        }
    }

    /// <summary>
    /// Curried adapter like BottomMemberAccessPartial, except that its first argument is typed as a
    /// member access. It applies the stored walker to that node and wraps the resulting function in
    /// a MemberAccessTransform.
    /// </summary>
    [Serializable]
    internal sealed class MemberAccessFinderPartial :
      FSharpFunc<MemberAccessExpressionSyntax, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>>
    {
        public FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner;

        [DebuggerNonUserCode]
        internal MemberAccessFinderPartial(
          FSharpFunc<SyntaxNode, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>> getBottomMemberAccessExprInner)
        {
            this.getBottomMemberAccessExprInner = getBottomMemberAccessExprInner;
        }

        /// <summary>
        /// The cast to SyntaxNode matches the stored walker's parameter type; the walk itself runs
        /// only when the returned function gets its second argument.
        /// </summary>
        public override FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Invoke(
          MemberAccessExpressionSyntax arg00)
        {
            FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> arg10 =
              this.getBottomMemberAccessExprInner.Invoke((SyntaxNode)arg00);
            return (FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>)new SyntaxUtils.MemberAccessTransform(arg10);
        }
    }

    /// <summary>
    /// Climbs an else-if chain to its first if statement.
    /// </summary>
    [Serializable]
    internal sealed class IfStatementChainStep :
      OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax>
    {
        [DebuggerNonUserCode]
        internal IfStatementChainStep()
        {
        }
        /// <summary>
        /// For if (a) {} else if (b) {}, start at the inner if. Its parent is an else clause whose
        /// parent is the outer if, so the loop moves there. The outer if's parent is not an else
        /// clause, so the outer if is returned. An if that is not inside an else clause is its own
        /// top. If stmt is not an if statement at the start, the given result is returned.
        /// </summary>
        public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result)
        {
            while (stmt is IfStatementSyntax)
            {
                IfStatementSyntax ifStatementSyntax = (IfStatementSyntax)stmt;
                SyntaxNode parent1 = ((SyntaxNode)ifStatementSyntax).Parent;
                if (!(parent1 is ElseClauseSyntax))
                {
                    return ifStatementSyntax;
                }
                // The else clause's parent is the if that owns it, which becomes the next
                // candidate. Result keeps the latest if in case the loop exits on the type test.
                ElseClauseSyntax elseClauseSyntax = (ElseClauseSyntax)parent1;
                SyntaxNode parent2 = ((SyntaxNode)elseClauseSyntax).Parent;
                result = ifStatementSyntax;
                stmt = parent2;
            }
            return result;
        }
    }

    /// <summary>
    /// Forwarding wrapper for the partly applied else-if walker.
    /// </summary>
    [Serializable]
    internal sealed class IfStatementFunc : FSharpFunc<IfStatementSyntax, IfStatementSyntax>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<IfStatementSyntax, IfStatementSyntax> Inner;

        [DebuggerNonUserCode]
        internal IfStatementFunc(FSharpFunc<IfStatementSyntax, IfStatementSyntax> inner)
        {
            this.Inner = inner;
        }
        public override IfStatementSyntax Invoke(IfStatementSyntax arg10)
        {
            return this.Inner.Invoke(arg10);
        }
    }

    /// <summary>
    /// Curried adapter that applies the stored else-if walker to an if statement and wraps the
    /// returned one-argument function in IfStatementFunc.
    /// </summary>
    [Serializable]
    internal sealed class IfStatementFolder :
      FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>>
    {
        /// <summary>
        /// The else-if walker viewed as a curried function of one node.
        /// </summary>
        public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;

        [DebuggerNonUserCode]
        internal IfStatementFolder(
          FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner)
        {
            this.getTopIfStatementInner = getTopIfStatementInner;
        }

        public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(
          IfStatementSyntax arg00)
        {
            FSharpFunc<IfStatementSyntax, IfStatementSyntax> arg10 =
              this.getTopIfStatementInner.Invoke((SyntaxNode)arg00);
            return (FSharpFunc<IfStatementSyntax, IfStatementSyntax>)new SyntaxUtils.IfStatementFunc(arg10);
        }
    }

    /// <summary>
    /// Type test used as the LINQ predicate when searching ancestors for an expression.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class IsExpressionPredicate
    {
        public IsExpressionPredicate()
        {
        }
        internal bool Invoke(SyntaxNode n)
        {
            return n is ExpressionSyntax;
        }
    }

    /// <summary>
    /// Finds the nearest node that is an expression, starting with the given node itself.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionParentFinder : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>
    {
        [DebuggerNonUserCode]
        internal ExpressionParentFinder()
        {
        }
        public override FSharpOption<SyntaxNode> Invoke(SyntaxNode _arg1)
        {
            // AncestorsAndSelf(true) also climbs out of structured trivia into the nodes that hold
            // the enclosing token. The result is Some even when nothing matches, in which case its
            // value is null.
            return FSharpOption<SyntaxNode>.Some(_arg1.AncestorsAndSelf(true).FirstOrDefault<SyntaxNode>(new Func<SyntaxNode, bool>(new SyntaxUtils.IsExpressionPredicate().Invoke)));
        }
    }

    /// <summary>
    /// Predicate that is false only for an assignment written as a standalone statement, such as x
    /// = 1;. It is true for every other node, including an assignment nested in a larger expression
    /// such as y = (x = 1).
    /// </summary>
    [Serializable]
    internal sealed class IsNotAssignmentStatement : FSharpFunc<SyntaxNode, bool>
    {
        [DebuggerNonUserCode]
        internal IsNotAssignmentStatement()
        {
        }
        public override bool Invoke(SyntaxNode expr)
        {
            return !(expr is AssignmentExpressionSyntax && expr.Parent is ExpressionStatementSyntax);
        }
    }

    /// <summary>
    /// Turns a node into Some of its first token. The four false flags leave out zero-width,
    /// skipped, directive and documentation-comment tokens.
    /// </summary>
    [Serializable]
    internal sealed class FirstTokenOption : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>>
    {
        [DebuggerNonUserCode]
        internal FirstTokenOption()
        {
        }
        public override FSharpOption<SyntaxToken> Invoke(SyntaxNode _arg2)
        {
            return FSharpOption<SyntaxToken>.Some(_arg2.GetFirstToken(false, false, false, false));
        }
    }

    /// <summary>
    /// Picks the node whose first token stands for an expression, then returns that token as an
    /// option.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionNodeToToken : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>>
    {
        [DebuggerNonUserCode]
        internal ExpressionNodeToToken()
        {
        }
        public override FSharpOption<SyntaxToken> Invoke(SyntaxNode _arg1)
        {
            // Binary expressions go to getTopExpressionOfType, and assignments go to
            // getTopExpressionOfTypeCond with the standalone-assignment test as its condition;
            // each call gets the node twice. Any other node is used as it is.
            SyntaxNode syntaxNode =
              _arg1 is BinaryExpressionSyntax ? SyntaxUtils.getTopExpressionOfType<BinaryExpressionSyntax>(_arg1, _arg1) : (!(_arg1 is AssignmentExpressionSyntax) ? _arg1 : SyntaxUtils.getTopExpressionOfTypeCond<AssignmentExpressionSyntax>(_arg1, _arg1, (FSharpFunc<SyntaxNode, bool>)new SyntaxUtils.IsNotAssignmentStatement()));
            // A null node yields null, the runtime form of the F# None option, rather than Some.
            return syntaxNode != null ? new SyntaxUtils.FirstTokenOption().Invoke(syntaxNode) : null;
        }
    }

    /// <summary>
    /// Generic type test used as the LINQ predicate in FirstAncestorOfType.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class TypeTestPredicate<T>
    {
        public TypeTestPredicate()
        {
        }
        internal bool Invoke(SyntaxNode n)
        {
            return n is T;
        }
    }

    /// <summary>
    /// Finds the nearest node of type T among the node and its ancestors, including those reached
    /// out of structured trivia. As with ExpressionParentFinder, no match gives Some holding null.
    /// </summary>
    [Serializable]
    internal sealed class FirstAncestorOfType<T> : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>
    {
        [DebuggerNonUserCode]
        internal FirstAncestorOfType()
        {
        }
        public override FSharpOption<SyntaxNode> Invoke(SyntaxNode _arg1)
        {
            return FSharpOption<SyntaxNode>.Some(_arg1.AncestorsAndSelf(true).FirstOrDefault<SyntaxNode>(new Func<SyntaxNode, bool>(new SyntaxUtils.TypeTestPredicate<T>().Invoke)));
        }
    }

    /// <summary>
    /// Same as FirstTokenOption: Some of the node's first token, excluding zero-width, skipped,
    /// directive and documentation-comment tokens.
    /// </summary>
    [Serializable]
    internal sealed class FirstTokenSelector : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>>
    {
        [DebuggerNonUserCode]
        internal FirstTokenSelector()
        {
        }
        public override FSharpOption<SyntaxToken> Invoke(SyntaxNode _arg1)
        {
            return FSharpOption<SyntaxToken>.Some(_arg1.GetFirstToken(false, false, false, false));
        }
    }

    /// <summary>
    /// Forwards each call to the stored option-returning function, giving it this concrete type.
    /// </summary>
    [Serializable]
    internal sealed class OptionalPredicate<T> : FSharpFunc<SyntaxNode, FSharpOption<T>>
      where T : class
    {
        public FSharpFunc<SyntaxNode, FSharpOption<T>> predicate;

        [DebuggerNonUserCode]
        internal OptionalPredicate(FSharpFunc<SyntaxNode, FSharpOption<T>> predicate)
        {
            this.predicate = predicate;
        }
        public override FSharpOption<T> Invoke(SyntaxNode parent)
        {
            return this.predicate.Invoke(parent);
        }
    }

    /// <summary>
    /// Finds the token where a declaration proper begins, after any attribute lists, and otherwise
    /// falls back to the node's first token.
    /// </summary>
    [Serializable]
    internal sealed class StatementNodeToToken : FSharpFunc<SyntaxNode, SyntaxToken>
    {
        [DebuggerNonUserCode]
        internal StatementNodeToToken()
        {
        }
        public override SyntaxToken Invoke(SyntaxNode parent)
        {
            SyntaxNode lastSyntaxNode;

            // Each declaration kind that carries attribute lists is tested in turn: types,
            // delegates, enum members, fields and event fields, method-like declarations, and
            // property-like declarations.
            switch (parent as BaseTypeDeclarationSyntax)
            {
                case BaseTypeDeclarationSyntax _:
                    lastSyntaxNode = ((BaseTypeDeclarationSyntax)parent).AttributeLists.LastOrDefault<AttributeListSyntax>();
                    break;
                default:
                    switch (parent as DelegateDeclarationSyntax)
                    {
                        case DelegateDeclarationSyntax _:
                            lastSyntaxNode = ((DelegateDeclarationSyntax)parent).AttributeLists.LastOrDefault<AttributeListSyntax>();
                            break;
                        default:
                            switch (parent as EnumMemberDeclarationSyntax)
                            {
                                case EnumMemberDeclarationSyntax _:
                                    lastSyntaxNode = ((EnumMemberDeclarationSyntax)parent).AttributeLists.LastOrDefault<AttributeListSyntax>();
                                    break;
                                default:
                                    switch (parent as BaseFieldDeclarationSyntax)
                                    {
                                        case BaseFieldDeclarationSyntax _:
                                            lastSyntaxNode = ((BaseFieldDeclarationSyntax)parent).AttributeLists.LastOrDefault<AttributeListSyntax>();
                                            break;
                                        default:
                                            switch (parent as BaseMethodDeclarationSyntax)
                                            {
                                                case BaseMethodDeclarationSyntax _:
                                                    lastSyntaxNode = ((BaseMethodDeclarationSyntax)parent).AttributeLists.LastOrDefault<AttributeListSyntax>();
                                                    break;
                                                default:
                                                    switch (parent as BasePropertyDeclarationSyntax)
                                                    {
                                                        case BasePropertyDeclarationSyntax _:
                                                            lastSyntaxNode = ((BasePropertyDeclarationSyntax)parent).AttributeLists.LastOrDefault<AttributeListSyntax>();
                                                            break;
                                                        default:
                                                            // Nodes of any other kind have no attribute lists to
                                                            // skip.
                                                            lastSyntaxNode = (SyntaxNode)null;
                                                            break;
                                                    }
                                                    break;
                                            }
                                            break;
                                    }
                                    break;
                            }
                            break;
                    }
                    break;
            }

            // LastOrDefault gives null for an empty attribute list, so a declaration without
            // attributes also lands in the default branch.
            switch (lastSyntaxNode as AttributeListSyntax)
            {
                case AttributeListSyntax _:
                    // For [Obsolete] public int X;, the last attribute list ends with ], and the
                    // token after it is public, which is returned.
                    return ((CSharpSyntaxNode)lastSyntaxNode).GetLastToken(false, false, false, false).GetNextToken(false, false, false, false);
                default:
                    // No attribute list was found, so the declaration or node starts at its own
                    // first token.
                    return parent.GetFirstToken(false, false, false, false);
            }
        }
    }

    [Serializable]
    internal sealed partial class LocalFunctionFilter :
      FSharpFunc<SyntaxNode, bool>
    {
        /// <summary>
        /// Predicate over syntax nodes, kept as a public field of this filter.
        /// </summary>
        public FSharpFunc<SyntaxNode, bool> isLocalFunction;
    }
}
