/*
 * Supplies function objects for formatting code: the token where a declaration starts after its
 * attributes, whether a node counts as a target ancestor, and the topmost if of an else-if chain.
 * Each class derives from an F# function type, so F# code can call it as a function value. The
 * two-argument finders derive from the OptimizedClosures form, so both arguments can be passed in
 * one Invoke. The mapper classes apply a curried finder to an if statement and wrap the function
 * it returns in a pass-through, so the seed result is supplied later.
 */
using System;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.OptimizedClosures;

namespace DevExpress.SolriNex.Formatting.Core {
    public static partial class FormattingTrivia {
        internal sealed partial class TokenSelector : FSharpFunc<SyntaxNode, SyntaxToken> {
            /// <summary>
            /// Returns the first token after the declaration's last attribute list, so for
            /// [Obsolete] public void M() the result is public rather than the opening bracket. A
            /// declaration with an empty attribute list falls back to the node's first token,
            /// because LastOrDefault yields null.
            /// </summary>
            public override SyntaxToken Invoke(SyntaxNode parent) {
                // Stays null for node kinds outside the six handled bases, and the HasValue test
                // below treats that like a declaration with no attributes.
                SyntaxList<AttributeListSyntax>? attributeLists = null;
                var typeDeclaration = parent as BaseTypeDeclarationSyntax;
                var delegateDeclaration = parent as DelegateDeclarationSyntax;
                var enumMemberDeclaration = parent as EnumMemberDeclarationSyntax;
                var fieldDeclaration = parent as BaseFieldDeclarationSyntax;
                var methodDeclaration = parent as BaseMethodDeclarationSyntax;
                var propertyDeclaration = parent as BasePropertyDeclarationSyntax;
                // The tests run in this fixed order and at most one branch assigns, so only the
                // first matching base is used.
                if (typeDeclaration != null)
                    attributeLists = typeDeclaration.AttributeLists;
                else if (delegateDeclaration != null)
                    attributeLists = delegateDeclaration.AttributeLists;
                else if (enumMemberDeclaration != null)
                    attributeLists = enumMemberDeclaration.AttributeLists;
                else if (fieldDeclaration != null)
                    attributeLists = fieldDeclaration.AttributeLists;
                else if (methodDeclaration != null)
                    attributeLists = methodDeclaration.AttributeLists;
                else if (propertyDeclaration != null)
                    attributeLists = propertyDeclaration.AttributeLists;

                AttributeListSyntax lastAttributeList = attributeLists.HasValue ? attributeLists.Value.LastOrDefault() : null;
                if (lastAttributeList != null)
                    return lastAttributeList.GetLastToken().GetNextToken();
                return parent.GetFirstToken();
            }
        }

        [Serializable]
        internal sealed class MatchingAncestorFilter : FSharpFunc<SyntaxNode, bool> {
            /// <summary>
            /// Extra predicate, consulted only when none of the built-in type tests matches,
            /// because the || chain short-circuits.
            /// </summary>
            public FSharpFunc<SyntaxNode, bool> service;

            internal MatchingAncestorFilter(FSharpFunc<SyntaxNode, bool> service) {
                this.service = service;
            }

            /// <summary>
            /// A node qualifies if its runtime type is a statement other than a block, a member
            /// declaration or an accessor declaration, or if the service predicate accepts it.
            /// </summary>
            public override bool Invoke(SyntaxNode node) {
                Type nodeType = node.GetType();
                bool isTarget = (IsOfType(nodeType, typeof(StatementSyntax)) && nodeType != typeof(BlockSyntax))
                    || IsOfType(nodeType, typeof(MemberDeclarationSyntax))
                    || IsOfType(nodeType, typeof(AccessorDeclarationSyntax))
                    || service.Invoke(node);
                if (isTarget)
                    return true;
                // Failing those tests, an assignment whose direct parent is an initializer
                // qualifies, such as X = 1 in new C { X = 1 }; any other node yields false.
                SyntaxNode parent = node.Parent;
                return node is AssignmentExpressionSyntax && parent is InitializerExpressionSyntax;
            }

            /// <summary>
            /// Compares runtime types by reflection, accepting the exact base type or any class
            /// derived from it.
            /// </summary>
            static bool IsOfType(Type type, Type baseType) {
                return type == baseType || type.IsSubclassOf(baseType);
            }
        }

        [Serializable]
        internal sealed class ElseChainTopIfFinder : FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax> {
            internal ElseChainTopIfFinder() {
            }

            /// <summary>
            /// Climbs else clauses to the first if of the chain. From if (c) in if (a) … else if
            /// (b) … else if (c) …, the parent of if (c) is an else clause owned by if (b), so the
            /// walk moves to if (b) and then to if (a). The parent of if (a) is not an else clause,
            /// so if (a) is returned.
            /// </summary>
            public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result) {
                while (true) {
                    var ifStatement = stmt as IfStatementSyntax;
                    // Reached on entry when stmt is not an if statement, and then the caller's
                    // seed is returned unchanged.
                    if (ifStatement == null)
                        return result;
                    var elseClause = ifStatement.Parent as ElseClauseSyntax;
                    if (elseClause == null)
                        return ifStatement;
                    result = ifStatement;
                    // Moves from the else clause to the if statement that owns it, so the next
                    // pass examines the enclosing link of the chain.
                    stmt = elseClause.Parent;
                }
            }
        }

        [Serializable]
        internal sealed class IfStatementPassThrough : FSharpFunc<IfStatementSyntax, IfStatementSyntax> {
            /// <summary>
            /// Function that receives every call; it is set once by the constructor.
            /// </summary>
            public FSharpFunc<IfStatementSyntax, IfStatementSyntax> Inner;

            internal IfStatementPassThrough(FSharpFunc<IfStatementSyntax, IfStatementSyntax> inner) {
                Inner = inner;
            }

            /// <summary>
            /// Forwards the argument to Inner and returns its result unchanged.
            /// </summary>
            public override IfStatementSyntax Invoke(IfStatementSyntax ifStatement) {
                return Inner.Invoke(ifStatement);
            }
        }

        [Serializable]
        internal sealed class IfStatementTopMapper : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> {
            /// <summary>
            /// Curried finder: given a node, it returns a function that still awaits the second
            /// argument.
            /// </summary>
            public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;

            internal IfStatementTopMapper(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner) {
                this.getTopIfStatementInner = getTopIfStatementInner;
            }

            /// <summary>
            /// Applies the finder to the if statement alone and wraps the partially applied
            /// function it returns.
            /// </summary>
            public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax ifStatement) {
                return new IfStatementPassThrough(getTopIfStatementInner.Invoke(ifStatement));
            }
        }

        [Serializable]
        internal sealed class ElseChainTopIfFinderCopy : FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax> {
            internal ElseChainTopIfFinderCopy() {
            }

            /// <summary>
            /// Does the same walk as ElseChainTopIfFinder.Invoke, returning the if that is no
            /// longer the body of an else clause, or the seed when stmt is not an if.
            /// </summary>
            public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result) {
                while (true) {
                    var ifStatement = stmt as IfStatementSyntax;
                    if (ifStatement == null)
                        return result;
                    var elseClause = ifStatement.Parent as ElseClauseSyntax;
                    if (elseClause == null)
                        return ifStatement;
                    result = ifStatement;
                    stmt = elseClause.Parent;
                }
            }
        }

        [Serializable]
        internal sealed class IfStatementPassThroughCopy : FSharpFunc<IfStatementSyntax, IfStatementSyntax> {
            /// <summary>
            /// Function that receives every call, set by the constructor.
            /// </summary>
            public FSharpFunc<IfStatementSyntax, IfStatementSyntax> Inner;

            internal IfStatementPassThroughCopy(FSharpFunc<IfStatementSyntax, IfStatementSyntax> inner) {
                Inner = inner;
            }

            /// <summary>
            /// Forwards the argument to Inner and returns its result unchanged.
            /// </summary>
            public override IfStatementSyntax Invoke(IfStatementSyntax ifStatement) {
                return Inner.Invoke(ifStatement);
            }
        }

        [Serializable]
        internal sealed class ElseIfTopMapper : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> {
            /// <summary>
            /// Curried finder, applied one argument at a time.
            /// </summary>
            public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;

            internal ElseIfTopMapper(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner) {
                this.getTopIfStatementInner = getTopIfStatementInner;
            }

            /// <summary>
            /// Applies the finder to the if statement and wraps the resulting function in an
            /// IfStatementPassThroughCopy.
            /// </summary>
            public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax ifStatement) {
                return new IfStatementPassThroughCopy(getTopIfStatementInner.Invoke(ifStatement));
            }
        }

        [Serializable]
        internal sealed class IsAncestorTarget : FSharpFunc<SyntaxNode, bool> {
            internal IsAncestorTarget() {
            }

            /// <summary>
            /// Rejects every node. Passed as the extra predicate to either ancestor filter, it
            /// leaves only their own type and initializer tests to decide.
            /// </summary>
            public override bool Invoke(SyntaxNode node) {
                return false;
            }
        }

        [Serializable]
        internal sealed class AttributeEndTokenLocator : FSharpFunc<SyntaxNode, SyntaxToken> {
            internal AttributeEndTokenLocator() {
            }

            /// <summary>
            /// Does the same lookup as TokenSelector.Invoke: the token after the last attribute
            /// list, or the node's first token when there is none or the kind is not handled.
            /// </summary>
            public override SyntaxToken Invoke(SyntaxNode parent) {
                SyntaxList<AttributeListSyntax>? attributeLists = null;
                var typeDeclaration = parent as BaseTypeDeclarationSyntax;
                var delegateDeclaration = parent as DelegateDeclarationSyntax;
                var enumMemberDeclaration = parent as EnumMemberDeclarationSyntax;
                var fieldDeclaration = parent as BaseFieldDeclarationSyntax;
                var methodDeclaration = parent as BaseMethodDeclarationSyntax;
                var propertyDeclaration = parent as BasePropertyDeclarationSyntax;
                if (typeDeclaration != null)
                    attributeLists = typeDeclaration.AttributeLists;
                else if (delegateDeclaration != null)
                    attributeLists = delegateDeclaration.AttributeLists;
                else if (enumMemberDeclaration != null)
                    attributeLists = enumMemberDeclaration.AttributeLists;
                else if (fieldDeclaration != null)
                    attributeLists = fieldDeclaration.AttributeLists;
                else if (methodDeclaration != null)
                    attributeLists = methodDeclaration.AttributeLists;
                else if (propertyDeclaration != null)
                    attributeLists = propertyDeclaration.AttributeLists;

                AttributeListSyntax lastAttributeList = attributeLists.HasValue ? attributeLists.Value.LastOrDefault() : null;
                if (lastAttributeList != null)
                    return lastAttributeList.GetLastToken().GetNextToken();
                return parent.GetFirstToken();
            }
        }

        [Serializable]
        internal sealed class AncestorTargetFilter : FSharpFunc<SyntaxNode, bool> {
            /// <summary>
            /// Extra predicate, consulted only after the built-in type tests fail.
            /// </summary>
            public FSharpFunc<SyntaxNode, bool> isLocalFunction;

            internal AncestorTargetFilter(FSharpFunc<SyntaxNode, bool> isLocalFunction) {
                this.isLocalFunction = isLocalFunction;
            }

            /// <summary>
            /// Uses the same rules as MatchingAncestorFilter.Invoke: statements other than blocks,
            /// member and accessor declarations, nodes accepted by isLocalFunction, and assignments
            /// directly inside an initializer.
            /// </summary>
            public override bool Invoke(SyntaxNode node) {
                Type nodeType = node.GetType();
                bool isTarget = (IsOfType(nodeType, typeof(StatementSyntax)) && nodeType != typeof(BlockSyntax))
                    || IsOfType(nodeType, typeof(MemberDeclarationSyntax))
                    || IsOfType(nodeType, typeof(AccessorDeclarationSyntax))
                    || isLocalFunction.Invoke(node);
                if (isTarget)
                    return true;
                SyntaxNode parent = node.Parent;
                return node is AssignmentExpressionSyntax && parent is InitializerExpressionSyntax;
            }

            /// <summary>
            /// Accepts the exact base type or any class derived from it, checked by reflection on
            /// runtime types.
            /// </summary>
            static bool IsOfType(Type type, Type baseType) {
                return type == baseType || type.IsSubclassOf(baseType);
            }
        }

        [Serializable]
        internal sealed partial class BlockAnchorToken : FSharpFunc<Unit, FSharpOption<SyntaxToken>> {
            /// <summary>
            /// Block passed to the constructor and stored as given.
            /// </summary>
            public BlockSyntax block;

            internal BlockAnchorToken(BlockSyntax block) {
                this.block = block;
            }
        }
    }
}
