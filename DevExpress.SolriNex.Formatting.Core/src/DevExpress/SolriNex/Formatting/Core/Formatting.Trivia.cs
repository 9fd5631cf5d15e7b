/*
 * Finds the token that should stand for the start of the construct owning a C# block, so the block
 * can be laid out relative to it. BlockFirstToken holds the block and, when invoked, inspects the
 * block's parent to choose an anchor node. A lambda or an if, else, for, foreach, using, lock,
 * while, do, fixed or checked statement gives an anchor; an else clause anchors on the outermost
 * if of its else-if chain. Any other parent makes the block's own first token the answer. From the
 * anchor, ancestors are searched with IsStatementBoundary2, and GetTokenAfterAttributes2 turns the
 * match into a token placed after any attribute lists.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        /// <summary>
        /// Function object from unit to an optional token, closing over one block; it returns None
        /// only when an anchor exists but no ancestor of it passes the boundary test.
        /// </summary>
        [Serializable]
        internal sealed class BlockFirstToken : FSharpFunc<Unit, FSharpOption<SyntaxToken>>
        {
            /// <summary>
            /// The block whose owner is being located; set once by the constructor and read on
            /// every Invoke.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public BlockSyntax block;

            [DebuggerNonUserCode]
            internal BlockFirstToken(BlockSyntax block)
            {
                this.block = block;
            }

            /// <summary>
            /// Classifies the block's direct parent into an optional anchor node, then maps that
            /// anchor to a token. A null anchor, the F# representation of None, short-circuits to
            /// the block's own first token.
            /// </summary>
            public override FSharpOption<SyntaxToken> Invoke(Unit unitVar)
            {
                // Curried helper used only by the two if-related branches; each branch assigns its
                // own implementation before use.
                FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;
                var parentNode = block.Parent;
                FSharpOption<SyntaxNode> anchorNode;
                // Each test below assigns anchorNode exactly once, so the chain acts like a
                // pattern match whose final else yields None.
                bool flag = parentNode is SimpleLambdaExpressionSyntax;
                if (flag)
                {
                    // For `x => { ... }` the lambda itself is the anchor; since a lambda is not a
                    // statement, the ancestor search later climbs to the statement, member or
                    // initializer assignment that contains it.
                    var lambda0 = (SimpleLambdaExpressionSyntax)parentNode;
                    anchorNode = FSharpOption<SyntaxNode>.Some(lambda0);
                }
                else
                {
                    flag = parentNode is ParenthesizedLambdaExpressionSyntax;
                    if (flag)
                    {
                        var lambda1 = (ParenthesizedLambdaExpressionSyntax)parentNode;
                        anchorNode = FSharpOption<SyntaxNode>.Some(lambda1);
                    }
                    else
                    {
                        flag = parentNode is IfStatementSyntax;
                        if (flag)
                        {
                            // The if is applied to TopIfStatementCreator built around
                            // ElseChainRootFinder, and the if is passed twice: once to build the
                            // inner function and once as the argument to that function.
                            var ifStatement = (IfStatementSyntax)parentNode;
                            getTopIfStatementInner = new ElseChainRootFinder();
                            anchorNode = FSharpOption<SyntaxNode>.Some(FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast(new TopIfStatementCreator(getTopIfStatementInner), ifStatement, ifStatement));
                        }
                        else
                        {
                            flag = parentNode is ElseClauseSyntax;
                            if (flag)
                            {
                                // Here the block is the body of a bare `else { ... }`, so the
                                // anchor has to come from the if that owns the else clause rather
                                // than from the clause itself.
                                var elseClause0 = (ElseClauseSyntax)parentNode;
                                var elseParent = elseClause0.Parent;
                                var parentIf = elseParent as IfStatementSyntax;
                                // An else clause whose parent is not an if statement gives no
                                // anchor, so the block's first token is returned.
                                if (parentIf != null)
                                {
                                    var ifStatement0 = parentIf;
                                    // FindOuterIfStatement receives the owning if as both the
                                    // starting node and the initial result. For `if (a) {} else if
                                    // (b) {} else { }` the owning if is the `if (b)` statement,
                                    // and the loop climbs to the `if (a)` statement.
                                    getTopIfStatementInner = new FindOuterIfStatement();
                                    anchorNode = FSharpOption<SyntaxNode>.Some(FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast(new TopIfStatementWrapperFactory(getTopIfStatementInner), ifStatement0, ifStatement0));
                                }
                                else
                                {
                                    anchorNode = null;
                                }
                            }
                            else
                            {
                                flag = parentNode is ForStatementSyntax;
                                if (flag)
                                {
                                    // Loop, using, lock, fixed and checked statements anchor on
                                    // themselves; being statements, they are also the node the
                                    // ancestor search stops at.
                                    var for0 = (ForStatementSyntax)parentNode;
                                    anchorNode = FSharpOption<SyntaxNode>.Some(for0);
                                }
                                else
                                {
                                    flag = parentNode is ForEachStatementSyntax;
                                    if (flag)
                                    {
                                        var foreach0 = (ForEachStatementSyntax)parentNode;
                                        anchorNode = FSharpOption<SyntaxNode>.Some(foreach0);
                                    }
                                    else
                                    {
                                        flag = parentNode is UsingStatementSyntax;
                                        if (flag)
                                        {
                                            var using0 = (UsingStatementSyntax)parentNode;
                                            anchorNode = FSharpOption<SyntaxNode>.Some(using0);
                                        }
                                        else
                                        {
                                            flag = parentNode is LockStatementSyntax;
                                            if (flag)
                                            {
                                                var lock0 = (LockStatementSyntax)parentNode;
                                                anchorNode = FSharpOption<SyntaxNode>.Some(lock0);
                                            }
                                            else
                                            {
                                                flag = parentNode is WhileStatementSyntax;
                                                if (flag)
                                                {
                                                    var while0 = (WhileStatementSyntax)parentNode;
                                                    anchorNode = FSharpOption<SyntaxNode>.Some(while0);
                                                }
                                                else
                                                {
                                                    flag = parentNode is DoStatementSyntax;
                                                    if (flag)
                                                    {
                                                        var do0 = (DoStatementSyntax)parentNode;
                                                        anchorNode = FSharpOption<SyntaxNode>.Some(do0);
                                                    }
                                                    else
                                                    {
                                                        flag = parentNode is FixedStatementSyntax;
                                                        if (flag)
                                                        {
                                                            var fixed0 = (FixedStatementSyntax)parentNode;
                                                            anchorNode = FSharpOption<SyntaxNode>.Some(fixed0);
                                                        }
                                                        else
                                                        {
                                                            flag = parentNode is CheckedStatementSyntax;
                                                            if (flag)
                                                            {
                                                                var checked0 = (CheckedStatementSyntax)parentNode;
                                                                anchorNode = FSharpOption<SyntaxNode>.Some(checked0);
                                                            }
                                                            else
                                                            {
                                                                // Any other parent, such as a method body, accessor
                                                                // or nested block, yields no anchor.
                                                                anchorNode = null;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                var anchorOption = anchorNode;
                FSharpOption<SyntaxNode> found;
                // With no anchor, the block's first token (normally its opening brace) is the
                // answer. The four false arguments leave out zero-width tokens, skipped tokens,
                // directives and documentation comments.
                if (anchorOption == null)
                {
                    return FSharpOption<SyntaxToken>.Some(block.GetFirstToken(false, false, false, false));
                }

                found = anchorOption;
                var node = found.Value;
                // The local-function hook is given a predicate that always answers false, so only
                // the fixed rules in IsStatementBoundary2 decide.
                FSharpFunc<SyntaxNode, bool> isLocalFunction = new NeverMatches2();
                // AncestorsAndSelf(true) starts at the anchor itself and climbs through structured
                // trivia as well. TryFind takes the nearest node that passes the boundary test,
                // and Map turns it into a token; if no ancestor passes, the result is None.
                return OptionModule.Map(new GetTokenAfterAttributes2(), SeqModule.TryFind(new IsStatementBoundary2(isLocalFunction), node.AncestorsAndSelf(true)));
            }
        }

        [Serializable]
        internal sealed partial class TopIfStatementHolder : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>>
        {
            /// <summary>
            /// Curried function from a node to a function on if statements, in the same shape that
            /// the creator and wrapper factory types consume.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;
        }

        /// <summary>
        /// Wraps a function on if statements and forwards each call unchanged, so the partial
        /// application produced by the factories is returned as a concrete FSharpFunc.
        /// </summary>
        [Serializable]
        internal sealed class TopIfStatementInvoker : FSharpFunc<IfStatementSyntax, IfStatementSyntax>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IfStatementSyntax, IfStatementSyntax> Inner;

            [DebuggerNonUserCode]
            internal TopIfStatementInvoker(FSharpFunc<IfStatementSyntax, IfStatementSyntax> inner)
            {
                this.Inner = inner;
            }

            public override IfStatementSyntax Invoke(IfStatementSyntax arg10)
            {
                return Inner.Invoke(arg10);
            }
        }

        /// <summary>
        /// A second forwarding wrapper with exactly the same behaviour as TopIfStatementInvoker.
        /// </summary>
        [Serializable]
        internal sealed class IfStatementFunc2 : FSharpFunc<IfStatementSyntax, IfStatementSyntax>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IfStatementSyntax, IfStatementSyntax> Inner;

            [DebuggerNonUserCode]
            internal IfStatementFunc2(FSharpFunc<IfStatementSyntax, IfStatementSyntax> inner)
            {
                this.Inner = inner;
            }

            public override IfStatementSyntax Invoke(IfStatementSyntax arg10)
            {
                return Inner.Invoke(arg10);
            }
        }

        /// <summary>
        /// Applies the stored curried function to an if statement and wraps the resulting
        /// one-argument function in TopIfStatementInvoker. FSharpFunc.InvokeFast on this type calls
        /// Invoke and then applies the returned function to the second argument.
        /// </summary>
        [Serializable]
        internal sealed class TopIfStatementWrapperFactory : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;

            [DebuggerNonUserCode]
            internal TopIfStatementWrapperFactory(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner)
            {
                this.getTopIfStatementInner = getTopIfStatementInner;
            }

            public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax arg00)
            {
                // getTopIfStatementInner is two-argument; when it is an OptimizedClosures function
                // such as FindOuterIfStatement, this single-argument call returns a closure that
                // later runs Invoke(stmt, result) with the stored first argument.
                FSharpFunc<IfStatementSyntax, IfStatementSyntax> topIfFunction = getTopIfStatementInner.Invoke(arg00);
                return new TopIfStatementInvoker(topIfFunction);
            }
        }

        /// <summary>
        /// Two-argument climb up an else-if chain that returns the outermost if statement reached;
        /// its code is identical to FindOuterIfStatement.
        /// </summary>
        [Serializable]
        internal sealed class FindRootIfStatement : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax>
        {
            [DebuggerNonUserCode]
            internal FindRootIfStatement()
            {
            }

            /// <summary>
            /// stmt is the node being examined and result is the last if statement seen, which is
            /// returned if stmt is not an if.
            /// </summary>
            public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result)
            {
                while (true)
                {
                    var candidate = stmt as IfStatementSyntax;
                    // A non-if stmt ends the climb with the previous result; on the first pass
                    // this is the caller's initial value.
                    if (candidate == null)
                    {
                        break;
                    }

                    var ifStatement2 = candidate;
                    var parent = ifStatement2.Parent;
                    var elseCandidate = parent as ElseClauseSyntax;
                    // An if that is not the body of an else clause is the head of its chain, so it
                    // becomes the result.
                    if (elseCandidate == null)
                    {
                        result = ifStatement2;
                        break;
                    }

                    // An if that follows `else` belongs to the enclosing if; the loop continues
                    // from the else clause's parent, keeping the current if in case that parent is
                    // not an if.
                    var clause = elseCandidate;
                    var nextStatement = clause.Parent;
                    result = ifStatement2;
                    stmt = nextStatement;
                }

                return result;
            }
        }

        /// <summary>
        /// Same climb as FindRootIfStatement. Given `if (a) {} else if (b) {} else if (c) {}` and
        /// started at the `if (c)` statement, it passes through the `if (b)` statement and returns
        /// the `if (a)` statement.
        /// </summary>
        [Serializable]
        internal sealed class FindOuterIfStatement : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax>
        {
            [DebuggerNonUserCode]
            internal FindOuterIfStatement()
            {
            }

            /// <summary>
            /// The loop ends once a node is not an if or an if is not inside an else clause, and
            /// result always holds the last if visited.
            /// </summary>
            public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result)
            {
                while (true)
                {
                    var candidate = stmt as IfStatementSyntax;
                    if (candidate == null)
                    {
                        break;
                    }

                    var ifStatement0 = candidate;
                    var parent = ifStatement0.Parent;
                    var elseCandidate = parent as ElseClauseSyntax;
                    if (elseCandidate == null)
                    {
                        result = ifStatement0;
                        break;
                    }

                    var clause = elseCandidate;
                    var nextStatement = clause.Parent;
                    result = ifStatement0;
                    stmt = nextStatement;
                }

                return result;
            }
        }

        /// <summary>
        /// Predicate that marks the nodes a block can be aligned to: statements other than blocks,
        /// member and accessor declarations, local functions as decided by the hook, and
        /// assignments inside object or collection initializers.
        /// </summary>
        [Serializable]
        internal sealed class IsStatementBoundary2 : FSharpFunc<SyntaxNode, bool>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxNode, bool> isLocalFunction;

            [DebuggerNonUserCode]
            internal IsStatementBoundary2(FSharpFunc<SyntaxNode, bool> isLocalFunction)
            {
                this.isLocalFunction = isLocalFunction;
            }

            /// <summary>
            /// Type tests compare the node's runtime type to the base type or check IsSubclassOf,
            /// so any derived syntax class counts.
            /// </summary>
            public override bool Invoke(SyntaxNode node)
            {
                var type0 = node.GetType();
                bool flag = typeof(StatementSyntax) == type0;
                bool flag2;
                if (!flag)
                {
                    flag2 = type0.IsSubclassOf(typeof(StatementSyntax));
                }
                else
                {
                    flag2 = true;
                }

                bool flag3;
                if (flag2)
                {
                    // BlockSyntax is itself a statement but is excluded, so a nested block never
                    // stops the search; the search goes on to the statement that contains it.
                    flag = typeof(BlockSyntax) != type0;
                    flag3 = flag;
                }
                else
                {
                    flag3 = false;
                }

                bool flag4;
                if (flag3)
                {
                    flag4 = true;
                }
                else
                {
                    // Member declarations cover types, methods, properties, fields and similar
                    // declarations, so a lambda in a field initializer anchors on the field
                    // declaration.
                    flag3 = typeof(MemberDeclarationSyntax) == type0;
                    bool flag5;
                    if (flag3)
                    {
                        flag5 = true;
                    }
                    else
                    {
                        flag5 = type0.IsSubclassOf(typeof(MemberDeclarationSyntax));
                    }

                    if (flag5)
                    {
                        flag4 = true;
                    }
                    else
                    {
                        // Accessors such as `get { ... }` also count, so a lambda inside an
                        // accessor body that is not within a statement anchors on the accessor.
                        flag5 = typeof(AccessorDeclarationSyntax) == type0;
                        if (flag5)
                        {
                            flag4 = true;
                        }
                        else
                        {
                            flag4 = type0.IsSubclassOf(typeof(AccessorDeclarationSyntax));
                        }
                    }
                }

                bool flag6;
                if (flag4)
                {
                    flag6 = true;
                }
                else
                {
                    // Only reached when none of the fixed syntax kinds matched; with NeverMatches2
                    // this adds no extra matches.
                    flag6 = isLocalFunction.Invoke(node);
                }

                if (flag6)
                {
                    return true;
                }

                // The remaining case needs both the node and its parent to be present; otherwise
                // the node is not a boundary.
                var parent = node.Parent;
                if (node != null && parent != null)
                {
                    // An assignment directly inside an initializer is a boundary, so in `new C {
                    // Handler = () => { ... } }` the lambda anchors on `Handler = ...` rather than
                    // on the enclosing statement.
                    var assignment = node as AssignmentExpressionSyntax;
                    if (assignment != null)
                    {
                        var initializer = parent as InitializerExpressionSyntax;
                        if (initializer != null)
                        {
                            return true;
                        }
                    }

                    return false;
                }

                return false;
            }
        }

        internal sealed partial class TopIfStatementCreator : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>>
        {
            /// <summary>
            /// Same construction as TopIfStatementWrapperFactory: apply the stored curried function
            /// to the if statement, then wrap the resulting function in TopIfStatementInvoker.
            /// </summary>
            public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax arg00)
            {
                FSharpFunc<IfStatementSyntax, IfStatementSyntax> topIfFunction = getTopIfStatementInner.Invoke(arg00);
                return new TopIfStatementInvoker(topIfFunction);
            }
        }

        /// <summary>
        /// Predicate that rejects every node; it fills the local-function slot of
        /// IsStatementBoundary2.
        /// </summary>
        [Serializable]
        internal sealed class NeverMatches2 : FSharpFunc<SyntaxNode, bool>
        {
            [DebuggerNonUserCode]
            internal NeverMatches2()
            {
            }

            public override bool Invoke(SyntaxNode node)
            {
                return false;
            }
        }

        /// <summary>
        /// Maps a boundary node to the token where its own text begins, skipping attribute lists on
        /// the declaration kinds that carry them.
        /// </summary>
        [Serializable]
        internal sealed class GetTokenAfterAttributes2 : FSharpFunc<SyntaxNode, SyntaxToken>
        {
            [DebuggerNonUserCode]
            internal GetTokenAfterAttributes2()
            {
            }

            /// <summary>
            /// Collects the attribute lists of types, delegates, enum members, fields, methods and
            /// properties (including the derived kinds of each base type), takes the last list, and
            /// returns the token after it. All other nodes, statements included, give their first
            /// token.
            /// </summary>
            public override SyntaxToken Invoke(SyntaxNode parent)
            {
                AttributeListSyntax attributeListSyntax;
                var baseType = parent as BaseTypeDeclarationSyntax;
                FSharpOption<SyntaxList<AttributeListSyntax>> syntaxList;
                if (baseType != null)
                {
                    var typeDeclarationSyntax = baseType;
                    syntaxList = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(typeDeclarationSyntax.AttributeLists);
                }
                else
                {
                    var delegateDeclaration = parent as DelegateDeclarationSyntax;
                    if (delegateDeclaration != null)
                    {
                        var delegate0 = delegateDeclaration;
                        syntaxList = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(
                            delegate0.AttributeLists);
                    }
                    else
                    {
                        var enumMember = parent as EnumMemberDeclarationSyntax;
                        if (enumMember != null)
                        {
                            var enumMemberDeclarationSyntax =
                                enumMember;
                            syntaxList = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(
                                enumMemberDeclarationSyntax.AttributeLists);
                        }
                        else
                        {
                            var baseField = parent as BaseFieldDeclarationSyntax;
                            if (baseField != null)
                            {
                                var fieldDeclarationSyntax = baseField;
                                syntaxList = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(
                                    fieldDeclarationSyntax.AttributeLists);
                            }
                            else
                            {
                                var baseMethod = parent as BaseMethodDeclarationSyntax;
                                if (baseMethod != null)
                                {
                                    var baseMethodDeclarationSyntax =
                                        baseMethod;
                                    syntaxList = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(
                                        baseMethodDeclarationSyntax.AttributeLists);
                                }
                                else
                                {
                                    var baseProperty = parent as BasePropertyDeclarationSyntax;
                                    if (baseProperty != null)
                                    {
                                        var basePropertyDeclarationSyntax =
                                            baseProperty;
                                        syntaxList = FSharpOption<SyntaxList<AttributeListSyntax>>
                                            .Some(basePropertyDeclarationSyntax.AttributeLists);
                                    }
                                    else
                                    {
                                        // A node kind without attribute lists here gives None,
                                        // which then leads straight to the node's first token.
                                        syntaxList =
                                            null;
                                    }
                                }
                            }
                        }
                    }
                }

                var attributeListsOption = syntaxList;
                Microsoft.CodeAnalysis.SyntaxList<AttributeListSyntax> variableValue;
                if (attributeListsOption != null)
                {
                    var presentLists = attributeListsOption;
                    variableValue = presentLists.Value;
                    // An empty list gives null from LastOrDefault, so a declaration with no
                    // attributes also falls back to its first token.
                    attributeListSyntax = variableValue.LastOrDefault();
                }
                else
                {
                    attributeListSyntax = null;
                }

                var lastAttributeList = attributeListSyntax;
                SyntaxToken nextToken;
                // The last token of the last list is its closing bracket, so the next token is the
                // first modifier or keyword. For `[A][B] public int X;` this yields `public`.
                if (lastAttributeList != null)
                {
                    var attr = lastAttributeList;
                    var lastToken = attr.GetLastToken(false, false, false, false);
                    nextToken = lastToken.GetNextToken(false, false, false, false);
                }
                else
                {
                    // With no attributes the node's first token already starts the construct; for
                    // a statement this is its leading keyword, such as `if` or `foreach`.
                    nextToken = parent.GetFirstToken(false, false, false, false);
                }

                return nextToken;
            }
        }
    }
}
