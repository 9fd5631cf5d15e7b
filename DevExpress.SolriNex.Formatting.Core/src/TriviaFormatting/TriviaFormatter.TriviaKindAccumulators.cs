/*
 * These classes are F# function objects (FSharpFunc subclasses and plain Invoke holders) that the
 * trivia formatter passes to list folds, maps and filters. The two-argument folders each cons one
 * element, tagged with a fixed TriviaKind, onto an FSharpList of (element, kind) pairs. The
 * recorder functions map such a pair back to its trivia while writing the pair into a dictionary
 * shared with the caller. The predicates pick out trivia or syntax nodes by kind or type,
 * NodeToTokenMapper finds the token that follows a declaration's attributes, and the last group
 * adapts the if-statement helpers FindRootIfStatement2 and FindRootIfStatementAlt to curried F#
 * function shapes.
 */
using CSharpExtensions = Microsoft.CodeAnalysis.CSharp.CSharpExtensions;
using System;
using System.Collections.Generic;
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
using TriviaKind = SyntaxUtils.TriviaKind;

namespace TriviaFormatting
{
    internal static partial class TriviaFormatter
    {
        /// <summary>
        /// Two-argument folder that tags each element with TriviaKind.TriviaStart and puts it at
        /// the head of the accumulated list, whatever the middle in its name suggests.
        /// </summary>
        [Serializable]
        internal sealed class AppendMiddleTrivia<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>>
        {
            [DebuggerNonUserCode]
            internal AppendMiddleTrivia()
            {
            }

            public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t)
            {
                // Cons puts the new pair at the head, so a left fold reverses the input: folding
                // over [a; b] from an empty list gives [(b, TriviaStart); (a, TriviaStart)].
                // Callers that need source order must reverse the result or fold from the right.
                return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaStart), state);
            }
        }

        /// <summary>
        /// Folder like AppendMiddleTrivia, but each element is tagged TriviaKind.TriviaStartEnd.
        /// </summary>
        [Serializable]
        internal sealed class AppendEndTrivia<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>>
        {
            [DebuggerNonUserCode]
            internal AppendEndTrivia()
            {
            }

            public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaStartEnd), state);
            }
        }

        /// <summary>
        /// Folder that tags each element with TriviaKind.TriviaMiddle and conses it onto the state,
        /// so a left fold yields the pairs in reverse order.
        /// </summary>
        [Serializable]
        internal sealed class ContinueMiddleTrivia<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>>
        {
            [DebuggerNonUserCode]
            internal ContinueMiddleTrivia()
            {
            }

            public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaMiddle), state);
            }
        }

        /// <summary>
        /// Folder that tags each element with TriviaKind.TriviaEnd; it has the same head-insertion
        /// and reversal behaviour as the other folders.
        /// </summary>
        [Serializable]
        internal sealed class ContinueEndTrivia<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>>
        {
            [DebuggerNonUserCode]
            internal ContinueEndTrivia()
            {
            }

            public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaEnd), state);
            }
        }

        /// <summary>
        /// Map function that turns an (trivia, kind) pair back into its trivia and, as a side
        /// effect, records the kind for that trivia in the dictionary it was built with.
        /// </summary>
        [Serializable]
        internal sealed class KindedTriviaSelectorLast : FSharpFunc<Tuple<SyntaxTrivia, TriviaKind>, SyntaxTrivia>
        {
            [DebuggerNonUserCode]
            internal KindedTriviaSelectorLast(Dictionary<SyntaxTrivia, TriviaKind> map)
            {
                this.map = map;
            }
            
            public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, TriviaKind> tupledArg)
            {
                var item = tupledArg.Item1;
                var item2 = tupledArg.Item2;
                // Dictionary.Add throws ArgumentException when the key is already present, so the
                // same SyntaxTrivia value may pass through one instance only once. A map over a
                // list that holds a trivia twice fails on the second copy instead of overwriting
                // it.
                map.Add(item, item2);
                return item;
            }

            /// <summary>
            /// This is the caller's dictionary, held by reference, so entries added during the map
            /// are visible to the code that created this function once the map has run.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Dictionary<SyntaxTrivia, TriviaKind> map;
        }

        /// <summary>
        /// Folder that pairs each element with TriviaKind.TriviaStart and prepends it. Its Invoke
        /// body matches AppendMiddleTrivia's.
        /// </summary>
        [Serializable]
        internal sealed class TriviaStartPrepender<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>>
        {
            [DebuggerNonUserCode]
            internal TriviaStartPrepender()
            {
            }

            public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaStart), state);
            }
        }

        /// <summary>
        /// Folder that prepends each element tagged TriviaKind.TriviaStartEnd, with the same body
        /// as AppendEndTrivia.
        /// </summary>
        [Serializable]
        internal sealed class TriviaStartEndPrepender<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>>
        {
            [DebuggerNonUserCode]
            internal TriviaStartEndPrepender()
            {
            }

            public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaStartEnd), state);
            }
        }

        /// <summary>
        /// Folder that prepends each element tagged TriviaKind.TriviaMiddle, with the same body as
        /// ContinueMiddleTrivia.
        /// </summary>
        [Serializable]
        internal sealed class TriviaMiddlePrepender<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>>
        {
            [DebuggerNonUserCode]
            internal TriviaMiddlePrepender()
            {
            }

            public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaMiddle), state);
            }
        }

        /// <summary>
        /// Folder that prepends each element tagged TriviaKind.TriviaEnd, with the same body as
        /// ContinueEndTrivia.
        /// </summary>
        [Serializable]
        internal sealed class TriviaEndPrepender<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>>
        {
            [DebuggerNonUserCode]
            internal TriviaEndPrepender()
            {
            }

            public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaEnd), state);
            }
        }

        /// <summary>
        /// Map function with the same behaviour as KindedTriviaSelectorLast: it returns the trivia
        /// and stores its kind in the shared dictionary.
        /// </summary>
        [Serializable]
        internal sealed class TriviaKindRecorderFunc : FSharpFunc<Tuple<SyntaxTrivia, TriviaKind>, SyntaxTrivia>
        {
            [DebuggerNonUserCode]
            internal TriviaKindRecorderFunc(Dictionary<SyntaxTrivia, TriviaKind> map)
            {
                this.map = map;
            }

            public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, TriviaKind> tupledArg)
            {
                var item = tupledArg.Item1;
                var item2 = tupledArg.Item2;
                // As with KindedTriviaSelectorLast, a duplicate trivia key makes Add throw, so
                // each trivia must reach this call at most once per dictionary.
                map.Add(item, item2);
                return item;
            }

            /// <summary>
            /// The dictionary is supplied by the caller and mutated during the map, not copied.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Dictionary<SyntaxTrivia, TriviaKind> map;
        }

        /// <summary>
        /// Filter predicate built around a list of trivia. It hands each candidate and that list to
        /// FormattingTrivia.notContains and returns the result.
        /// </summary>
        [Serializable]
        internal sealed class NotInChangedTriviaPredicate : FSharpFunc<SyntaxTrivia, bool>
        {
            [DebuggerNonUserCode]
            internal NotInChangedTriviaPredicate(FSharpList<SyntaxTrivia> changedTrivia)
            {
                this.changedTrivia = changedTrivia;
            }

            public override bool Invoke(SyntaxTrivia trivia)
            {
                // The captured FSharpList is passed as-is on every call, so the cost of each test
                // grows with the length of the changed-trivia list.
                return FormattingTrivia.notContains<SyntaxTrivia>(changedTrivia, trivia);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<SyntaxTrivia> changedTrivia;
        }

        /// <summary>
        /// Filter that keeps only #region and #endregion directive trivia.
        /// </summary>
        [Serializable]
        internal sealed class LayoutTriviaPredicate : FSharpFunc<SyntaxTrivia, bool>
        {
            [DebuggerNonUserCode]
            internal LayoutTriviaPredicate()
            {
            }

            public override bool Invoke(SyntaxTrivia trivia)
            {
                // Kind is read through the CSharpExtensions alias. A trivia of any other kind,
                // including default(SyntaxTrivia), falls through to false.
                switch (CSharpExtensions.Kind(trivia))
                {
                    case SyntaxKind.RegionDirectiveTrivia:
                    case SyntaxKind.EndRegionDirectiveTrivia:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Plain holder with a non-virtual Invoke, not an FSharpFunc, so it can only be called
        /// directly and cannot be passed where an F# function value is expected.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ExpressionNodePredicate
        {
            public ExpressionNodePredicate()
            {
            }

            /// <summary>
            /// True when the node is any ExpressionSyntax subclass. A null node gives false because
            /// the is-test fails on null.
            /// </summary>
            internal bool Invoke(SyntaxNode n)
            {
                object obj2 = n;
                return obj2 is ExpressionSyntax;
            }
        }

        /// <summary>
        /// Predicate that rejects only an assignment used as a whole expression statement and
        /// accepts every other node.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionCondition : FSharpFunc<SyntaxNode, bool>
        {
            [DebuggerNonUserCode]
            internal ExpressionCondition()
            {
            }

            public override bool Invoke(SyntaxNode expr)
            {
                object obj2 = expr;
                var expr2 = obj2 as AssignmentExpressionSyntax;
                bool b;
                // For x = 1; the assignment's parent is an ExpressionStatementSyntax, so b becomes
                // true and the result is false. For y = (x = 1); the inner assignment's parent is
                // a ParenthesizedExpressionSyntax, so the result is true. A node that is not an
                // assignment also gives true.
                if (expr2 != null)
                {
                    obj2 = expr.Parent;
                    var expr3 = obj2 as ExpressionStatementSyntax;
                    b = expr3 != null;
                }
                else
                {
                    b = false;
                }
                return !b;
            }
        }

        /// <summary>
        /// Plain holder whose Invoke is true for any StatementSyntax, blocks included, and false
        /// for other nodes or null.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName, CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class SecondRuleMatcher
        {
            public SecondRuleMatcher()
            {
            }

            internal bool Invoke(SyntaxNode n)
            {
                object obj2 = n;
                return obj2 is StatementSyntax;
            }
        }

        /// <summary>
        /// Map from a declaration node to the token where its text after the attributes begins.
        /// </summary>
        [Serializable]
        internal sealed class NodeToTokenMapper : FSharpFunc<SyntaxNode, SyntaxToken>
        {
            [DebuggerNonUserCode]
            internal NodeToTokenMapper()
            {
            }

            public override SyntaxToken Invoke(SyntaxNode parent)
            {
                AttributeListSyntax lastList;
                FSharpOption<SyntaxList<AttributeListSyntax>> attributeListsOption;
                // Attribute lists are read only for type, delegate, enum member, field (including
                // event field), method-like and property-like declarations. Any other node leaves
                // the option null and falls back to its first token.
                var typeDeclaration = parent as BaseTypeDeclarationSyntax;
                FSharpOption<SyntaxList<AttributeListSyntax>> attributeLists;
                if (typeDeclaration != null)
                {
                    var typeDecl = typeDeclaration;
                    attributeLists = new FSharpOption<SyntaxList<AttributeListSyntax>>(typeDecl.AttributeLists);
                }
                else
                {
                    var delegateDeclaration = parent as DelegateDeclarationSyntax;
                    if (delegateDeclaration != null)
                    {
                        var delegateDecl = delegateDeclaration;
                        attributeLists = new FSharpOption<SyntaxList<AttributeListSyntax>>(delegateDecl.AttributeLists);
                    }
                    else
                    {
                        var enumMemberDeclaration = parent as EnumMemberDeclarationSyntax;
                        if (enumMemberDeclaration != null)
                        {
                            var enumMember = enumMemberDeclaration;
                            attributeLists = new FSharpOption<SyntaxList<AttributeListSyntax>>(enumMember.AttributeLists);
                        }
                        else
                        {
                            var fieldDeclaration = parent as BaseFieldDeclarationSyntax;
                            if (fieldDeclaration != null)
                            {
                                var fieldDecl = fieldDeclaration;
                                attributeLists = new FSharpOption<SyntaxList<AttributeListSyntax>>(fieldDecl.AttributeLists);
                            }
                            else
                            {
                                var methodDeclaration = parent as BaseMethodDeclarationSyntax;
                                if (methodDeclaration != null)
                                {
                                    var methodDecl = methodDeclaration;
                                    attributeLists = new FSharpOption<SyntaxList<AttributeListSyntax>>(methodDecl.AttributeLists);
                                }
                                else
                                {
                                    var propertyDeclaration = parent as BasePropertyDeclarationSyntax;
                                    if (propertyDeclaration != null)
                                    {
                                        var propertyDecl = propertyDeclaration;
                                        attributeLists = new FSharpOption<SyntaxList<AttributeListSyntax>>(propertyDecl.AttributeLists);
                                    }
                                    else
                                    {
                                        attributeLists = null;
                                    }
                                }
                            }
                        }
                    }
                }
                attributeListsOption = attributeLists;
                // An empty attribute list collection gives null from LastOrDefault, so a
                // declaration without attributes takes the same path as an unsupported node type.
                if (attributeListsOption != null)
                {
                    lastList = attributeListsOption.Value.LastOrDefault<AttributeListSyntax>();
                }
                else
                {
                    lastList = null;
                }
                var lastAttributeList = lastList;
                if (lastAttributeList != null)
                {
                    // For [Obsolete] public void M() the last attribute list ends with ']' and the
                    // next token is public. Passing false four times skips zero-width, skipped,
                    // directive and documentation-comment tokens.
                    return lastAttributeList.GetLastToken().GetNextToken(false, false, false, false);
                }
                // This is reached when no attribute list was found. parent must be non-null here,
                // since nothing before this line checks for null.
                return parent.GetFirstToken(false, false, false, false);
            }
        }

        /// <summary>
        /// Predicate for nodes that own their own layout: non-block statements, member declarations
        /// and accessor declarations. It also accepts an assignment that sits directly inside an
        /// initializer expression.
        /// </summary>
        [Serializable]
        internal sealed class BlockOwnerPredicate2 : FSharpFunc<SyntaxNode, bool>
        {
            [DebuggerNonUserCode]
            internal BlockOwnerPredicate2()
            {
            }

            public override bool Invoke(SyntaxNode node)
            {
                var type = node.GetType();
                var b = typeof(StatementSyntax);
                // Because && binds tighter than ||, the BlockSyntax exclusion applies only to the
                // statement test. Member and accessor declarations match on their own, and
                // IsSubclassOf makes the test match derived types as well as the exact type.
                var comparison = (type == b
                    || type.IsSubclassOf(b))
                    && (type != typeof(BlockSyntax))
                    || type == typeof(MemberDeclarationSyntax)
                    || type.IsSubclassOf(typeof(MemberDeclarationSyntax))
                    || type == typeof(AccessorDeclarationSyntax)
                    || type.IsSubclassOf(typeof(AccessorDeclarationSyntax));
                if (comparison)
                {
                    return true;
                }
                var type2 = node.Parent;
                var localNode = node;
                var parent = type2;
                // Only assignments are checked after this point, and a node without a parent
                // cannot qualify.
                if (localNode != null && parent != null)
                {
                    var assignmentExpression = localNode as AssignmentExpressionSyntax;
                    // In new C { X = 1 } the assignment X = 1 has an InitializerExpressionSyntax
                    // parent, so it returns true. The same assignment written as a statement
                    // already matched above as part of an ExpressionStatementSyntax.
                    if (assignmentExpression != null && parent is InitializerExpressionSyntax)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// Two-argument function object that forwards a statement and the current if-statement
        /// result to FindRootIfStatement2, so the helper can be passed to folds that need a
        /// two-argument function.
        /// </summary>
        [Serializable]
        internal sealed class IfChainRootSelector2 : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax>
        {
            [DebuggerNonUserCode]
            internal IfChainRootSelector2()
            {
            }

            public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result)
            {
                // Whatever FindRootIfStatement2 returns, including null, is passed back unchanged.
                return TriviaFormatter.FindRootIfStatement2(stmt, result);
            }
        }

        /// <summary>
        /// Wraps an already partially applied one-argument function and forwards each call to it,
        /// giving the result a concrete FSharpFunc&lt;IfStatementSyntax, IfStatementSyntax&gt;
        /// type.
        /// </summary>
        [Serializable]
        internal sealed class CurriedIfStatementFunction : FSharpFunc<IfStatementSyntax, IfStatementSyntax>
        {
            [DebuggerNonUserCode]
            internal CurriedIfStatementFunction(FSharpFunc<IfStatementSyntax, IfStatementSyntax> innerFunction)
            {
                this.InnerFunction = innerFunction;
            }

            public override IfStatementSyntax Invoke(IfStatementSyntax arg10)
            {
                return this.InnerFunction.Invoke(arg10);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IfStatementSyntax, IfStatementSyntax> InnerFunction;
        }

        /// <summary>
        /// Adapts a curried function that takes a SyntaxNode first into one that takes an
        /// IfStatementSyntax first, returning the remaining one-argument function.
        /// </summary>
        [Serializable]
        internal sealed class ElseIfParentSelector : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>>
        {
            [DebuggerNonUserCode]
            internal ElseIfParentSelector(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner)
            {
                this.getTopIfStatementInner = getTopIfStatementInner;
            }

            public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax arg00)
            {
                // arg00 is an IfStatementSyntax, which is a SyntaxNode, so it can be passed to the
                // inner function as it is. The partial application is then wrapped so callers
                // receive the IfStatementSyntax-typed function.
                FSharpFunc<IfStatementSyntax, IfStatementSyntax> clo1 = this.getTopIfStatementInner.Invoke(arg00);
                return new TriviaFormatter.CurriedIfStatementFunction(clo1);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;
        }

        /// <summary>
        /// Two-argument counterpart of IfChainRootSelector2 that forwards the statement and the
        /// current result to FindRootIfStatementAlt.
        /// </summary>
        [Serializable]
        internal sealed class ElseClauseIfSelector2 : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax>
        {
            [DebuggerNonUserCode]
            internal ElseClauseIfSelector2()
            {
            }

            public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result)
            {
                return TriviaFormatter.FindRootIfStatementAlt(stmt, result);
            }
        }

        /// <summary>
        /// Forwarding wrapper with the same behaviour as CurriedIfStatementFunction, used to hold a
        /// partially applied if-statement function.
        /// </summary>
        [Serializable]
        internal sealed class CurriedIfStatementWrapper : FSharpFunc<IfStatementSyntax, IfStatementSyntax>
        {
            [DebuggerNonUserCode]
            internal CurriedIfStatementWrapper(FSharpFunc<IfStatementSyntax, IfStatementSyntax> innerFunction)
            {
                this.InnerFunction = innerFunction;
            }

            public override IfStatementSyntax Invoke(IfStatementSyntax arg10)
            {
                return InnerFunction.Invoke(arg10);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IfStatementSyntax, IfStatementSyntax> InnerFunction;
        }

        [Serializable]
        internal sealed partial class ElseIfLiftSelector : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>>
        {
            /// <summary>
            /// Curried function, first applied to a SyntaxNode, that this selector holds for its
            /// Invoke in the other part of the class, in the way ElseIfParentSelector holds its
            /// own.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;
        }
    }
}
