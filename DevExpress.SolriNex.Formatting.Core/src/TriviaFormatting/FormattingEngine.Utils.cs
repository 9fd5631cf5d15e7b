/*
 * Supplies small function objects that TriviaFormatter uses to decide where a node's trivia
 * belongs and which nodes to format. AttributeTokenFinder and AttributeTokenLocator run the same
 * steps: they return the first token after a declaration's last attribute list, or the node's
 * first token when it has no attributes. IsFormattableNode and IsFormattableSyntax apply the same
 * test, which accepts non-block statements, member declarations, accessors, and assignments that
 * sit directly in an initializer. The selector classes pass a node and an if statement on to
 * TriviaFormatter's static helpers. The invoker classes partially apply a curried two-argument
 * function to one if statement and wrap the function that remains in a forwarding class.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace TriviaFormatting {
    internal static partial class TriviaFormatter {
        internal sealed partial class AttributeTokenFinder : FSharpFunc<SyntaxNode, SyntaxToken> {
            /// <summary>
            /// The method finds the node's attribute lists if it is one of six declaration kinds,
            /// takes the last list, and returns the token that follows that list. Every other case
            /// returns the node's first token, so the result is never the default token for a node
            /// that has tokens.
            /// </summary>
            public override SyntaxToken Invoke(SyntaxNode parent) {
                AttributeListSyntax lastAttributeList;
                FSharpOption<SyntaxList<AttributeListSyntax>> attributeLists;
                // The casts cover types, enums, delegates, enum members, fields and event fields,
                // methods and other method-like members, and properties, indexers and events. A
                // given node matches at most one of these base types, so the order of the tests
                // does not change the result.
                BaseTypeDeclarationSyntax baseTypeDeclaration = parent as BaseTypeDeclarationSyntax;
                if (baseTypeDeclaration != null) {
                    BaseTypeDeclarationSyntax typeDeclaration = baseTypeDeclaration;
                    attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(typeDeclaration.AttributeLists);
                } else {
                    DelegateDeclarationSyntax delegateDeclaration = parent as DelegateDeclarationSyntax;
                    if (delegateDeclaration != null) {
                        DelegateDeclarationSyntax delegateDeclarationSyntax = delegateDeclaration;
                        attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(delegateDeclarationSyntax.AttributeLists);
                    } else {
                        EnumMemberDeclarationSyntax enumMemberDeclaration = parent as EnumMemberDeclarationSyntax;
                        if (enumMemberDeclaration != null) {
                            EnumMemberDeclarationSyntax enumMemberDeclarationSyntax = enumMemberDeclaration;
                            attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(enumMemberDeclarationSyntax.AttributeLists);
                        } else {
                            BaseFieldDeclarationSyntax fieldDeclaration = parent as BaseFieldDeclarationSyntax;
                            if (fieldDeclaration != null) {
                                BaseFieldDeclarationSyntax fieldsDeclaration = fieldDeclaration;
                                attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(fieldsDeclaration.AttributeLists);
                            } else {
                                BaseMethodDeclarationSyntax methodDeclaration = parent as BaseMethodDeclarationSyntax;
                                if (methodDeclaration != null) {
                                    BaseMethodDeclarationSyntax methodDeclarationSyntax = methodDeclaration;
                                    attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(methodDeclarationSyntax.AttributeLists);
                                } else {
                                    BasePropertyDeclarationSyntax propertyDeclaration = parent as BasePropertyDeclarationSyntax;
                                    if (propertyDeclaration != null) {
                                        BasePropertyDeclarationSyntax propertyDeclarationSyntax = propertyDeclaration;
                                        attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(propertyDeclarationSyntax.AttributeLists);
                                    } else {
                                        // An F# None option is represented as null. Any other node
                                        // kind, such as a statement, an accessor or a namespace,
                                        // therefore falls through to the first-token fallback.
                                        attributeLists = null;
                                    }
                                }
                            }
                        }
                    }
                }
                FSharpOption<SyntaxList<AttributeListSyntax>> fSharpOption = attributeLists;
                if (fSharpOption != null) {
                    FSharpOption<SyntaxList<AttributeListSyntax>> fSharpOption2 = fSharpOption;
                    SyntaxList<AttributeListSyntax> value = fSharpOption2.Value;
                    // LastOrDefault returns null for an empty SyntaxList. A declaration that can
                    // carry attributes but has none also reaches the fallback.
                    lastAttributeList = value.LastOrDefault();
                } else {
                    lastAttributeList = null;
                }
                AttributeListSyntax attributeListSyntax = lastAttributeList;
                if (attributeListSyntax != null) {
                    AttributeListSyntax attributeListSyntax2 = attributeListSyntax;
                    // The four false flags exclude zero-width, skipped, directive and
                    // documentation-comment tokens from both the last-token and next-token
                    // searches. For example, in `[Serializable] internal sealed class C`, the last
                    // list ends at `]`, and the method returns `internal`.
                    SyntaxToken lastToken = ((CSharpSyntaxNode)attributeListSyntax2).GetLastToken(false, false, false, false);
                    return lastToken.GetNextToken(false, false, false, false);
                }
                // Fallback example: for `public int X;` with no attributes, the result is the
                // `public` token. For `int X;` it is `int`.
                return parent.GetFirstToken(false, false, false, false);
            }
        }

        /// <summary>
        /// F# predicate that decides whether a node is one the formatter treats as its own unit.
        /// IsFormattableSyntax further down applies the same test.
        /// </summary>
        [Serializable]
        internal sealed class IsFormattableNode : FSharpFunc<SyntaxNode, bool> {
            [DebuggerNonUserCode]
            internal IsFormattableNode() {
            }
            /// <summary>
            /// The checks run in order: statements other than blocks, then member declarations,
            /// then accessors, then assignments inside initializers. The first check that matches
            /// returns true. For example, a ReturnStatementSyntax passes the first check, a
            /// MethodDeclarationSyntax passes the second, and a BlockSyntax fails all four and
            /// gives false.
            /// </summary>
            public override bool Invoke(SyntaxNode node) {
                Type type = ((object)node).GetType();
                Type typeFromHandle = typeof(StatementSyntax);
                // Each base type is tested first by type equality and then by IsSubclassOf. This
                // is needed because IsSubclassOf returns false when both types are the same.
                bool isStatementType = LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, typeFromHandle);
                bool isStatement;
                if (isStatementType) {
                    isStatement = true;
                } else {
                    Type type2 = type;
                    Type baseType = typeFromHandle;
                    isStatement = type2.IsSubclassOf(baseType);
                }
                bool isNonBlockStatement;
                if (isStatement) {
                    // BlockSyntax is ruled out by its exact type. This means a `{ ... }` body is
                    // not accepted just for being a statement, and it matches none of the later
                    // checks.
                    typeFromHandle = typeof(BlockSyntax);
                    isNonBlockStatement = !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, typeFromHandle);
                } else {
                    isNonBlockStatement = false;
                }
                bool result;
                if (isNonBlockStatement) {
                    result = true;
                } else {
                    // Member declarations include types, namespaces, fields, methods, properties
                    // and the other class members, all of which derive from
                    // MemberDeclarationSyntax.
                    typeFromHandle = typeof(MemberDeclarationSyntax);
                    bool isMemberType = LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, typeFromHandle);
                    bool isMember;
                    if (isMemberType) {
                        isMember = true;
                    } else {
                        Type type3 = type;
                        Type baseType = typeFromHandle;
                        isMember = type3.IsSubclassOf(baseType);
                    }
                    if (isMember) {
                        result = true;
                    } else {
                        // Accessors need their own test because AccessorDeclarationSyntax does not
                        // derive from MemberDeclarationSyntax. Without this step, a `get { ... }`
                        // or `set { ... }` would be rejected.
                        typeFromHandle = typeof(AccessorDeclarationSyntax);
                        bool isAccessorType = LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, typeFromHandle);
                        if (isAccessorType) {
                            result = true;
                        } else {
                            Type type4 = type;
                            Type baseType = typeFromHandle;
                            result = type4.IsSubclassOf(baseType);
                        }
                    }
                }
                if (result) {
                    return true;
                }
                // The only case left that returns true is an assignment whose direct parent is an
                // initializer, such as `X = 1` in `new C { X = 1 }`. An assignment used as an
                // ordinary statement expression has an ExpressionStatementSyntax as its parent, so
                // it gives false.
                SyntaxNode parent = node.Parent;
                if (node != null) {
                    if (parent != null) {
                        AssignmentExpressionSyntax assignmentExpression = node as AssignmentExpressionSyntax;
                        if (assignmentExpression != null) {
                            InitializerExpressionSyntax initializerExpression = parent as InitializerExpressionSyntax;
                            if (initializerExpression != null) {
                                return true;
                            }
                        }
                        return false;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Two-argument F# function that passes its node and if statement unchanged to
        /// TriviaFormatter.GetElseChainRootIf. As an OptimizedClosures subclass, it can be called
        /// with both arguments in one call rather than one argument at a time.
        /// </summary>
        [Serializable]
        internal sealed class IfStatementRootSelector : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax> {
            [DebuggerNonUserCode]
            internal IfStatementRootSelector() {
            }
            public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result) {
                return TriviaFormatter.GetElseChainRootIf(stmt, result);
            }
        }

        /// <summary>
        /// Single-argument wrapper whose Invoke simply calls InnerFunction. It holds the function
        /// left after IfStatementRootInvoker supplies the first argument.
        /// </summary>
        [Serializable]
        internal sealed class IfStatementClosure : FSharpFunc<IfStatementSyntax, IfStatementSyntax> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IfStatementSyntax, IfStatementSyntax> InnerFunction;
            [DebuggerNonUserCode]
            internal IfStatementClosure(FSharpFunc<IfStatementSyntax, IfStatementSyntax> innerFunction) {
                this.InnerFunction = innerFunction;
            }
            public override IfStatementSyntax Invoke(IfStatementSyntax ifStatement) {
                return InnerFunction.Invoke(ifStatement);
            }
        }

        /// <summary>
        /// Partially applies a curried function. Invoke supplies its if statement as the SyntaxNode
        /// argument, and the returned IfStatementClosure completes the call when it is given the
        /// second if statement.
        /// </summary>
        [Serializable]
        internal sealed class IfStatementRootInvoker : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;
            [DebuggerNonUserCode]
            internal IfStatementRootInvoker(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner) {
                this.getTopIfStatementInner = getTopIfStatementInner;
            }
            public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax ifStatement) {
                // An IfStatementSyntax is accepted where a SyntaxNode is expected through the
                // implicit upcast. Each call builds a new wrapper around the function that
                // remains.
                FSharpFunc<IfStatementSyntax, IfStatementSyntax> innerFunction = getTopIfStatementInner.Invoke(ifStatement);
                return new IfStatementClosure(innerFunction);
            }
        }

        /// <summary>
        /// Same shape as IfStatementRootSelector, except that the node and if statement go to
        /// TriviaFormatter.GetElseChainRootIfAlt.
        /// </summary>
        [Serializable]
        internal sealed class ElseClauseIfSelector : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax> {
            [DebuggerNonUserCode]
            internal ElseClauseIfSelector() {
            }
            public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result) {
                return TriviaFormatter.GetElseChainRootIfAlt(stmt, result);
            }
        }

        /// <summary>
        /// Forwarding wrapper used by ElseClauseIfInvoker. Invoke calls WrappedFunction with the
        /// given if statement and returns its result.
        /// </summary>
        [Serializable]
        internal sealed class IfStatementWrapper : FSharpFunc<IfStatementSyntax, IfStatementSyntax> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IfStatementSyntax, IfStatementSyntax> WrappedFunction;
            [DebuggerNonUserCode]
            internal IfStatementWrapper(FSharpFunc<IfStatementSyntax, IfStatementSyntax> wrappedFunction) {
                this.WrappedFunction = wrappedFunction;
            }
            public override IfStatementSyntax Invoke(IfStatementSyntax ifStatement) {
                return WrappedFunction.Invoke(ifStatement);
            }
        }

        /// <summary>
        /// Partial application like IfStatementRootInvoker. The difference is that the remaining
        /// function is wrapped in IfStatementWrapper instead of IfStatementClosure.
        /// </summary>
        [Serializable]
        internal sealed class ElseClauseIfInvoker : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;
            [DebuggerNonUserCode]
            internal ElseClauseIfInvoker(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner) {
                this.getTopIfStatementInner = getTopIfStatementInner;
            }
            /// <summary>
            /// Applies the curried function to the first if statement now. The second if statement
            /// is supplied later, when the returned wrapper is invoked.
            /// </summary>
            public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax ifStatement) {
                FSharpFunc<IfStatementSyntax, IfStatementSyntax> innerFunction = getTopIfStatementInner.Invoke(ifStatement);
                return new IfStatementWrapper(innerFunction);
            }
        }

        /// <summary>
        /// Function from a node to the first token after its last attribute list. It runs the same
        /// steps as AttributeTokenFinder and falls back to the node's first token.
        /// </summary>
        [Serializable]
        internal sealed class AttributeTokenLocator : FSharpFunc<SyntaxNode, SyntaxToken> {
            [DebuggerNonUserCode]
            internal AttributeTokenLocator() {
            }
            /// <summary>
            /// For example, for an enum member `[Obsolete] Red = 1`, the result is the `Red`
            /// identifier. For a local declaration statement, which has no branch here, the result
            /// is its first token.
            /// </summary>
            public override SyntaxToken Invoke(SyntaxNode parent) {
                AttributeListSyntax lastAttributeList;
                FSharpOption<SyntaxList<AttributeListSyntax>> attributeLists;
                BaseTypeDeclarationSyntax baseTypeDeclaration = parent as BaseTypeDeclarationSyntax;
                if (baseTypeDeclaration != null) {
                    BaseTypeDeclarationSyntax typeDeclaration = baseTypeDeclaration;
                    attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(typeDeclaration.AttributeLists);
                } else {
                    DelegateDeclarationSyntax delegateDeclaration = parent as DelegateDeclarationSyntax;
                    if (delegateDeclaration != null) {
                        DelegateDeclarationSyntax delegateDeclarationSyntax = delegateDeclaration;
                        attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(delegateDeclarationSyntax.AttributeLists);
                    } else {
                        EnumMemberDeclarationSyntax enumMemberDeclaration = parent as EnumMemberDeclarationSyntax;
                        if (enumMemberDeclaration != null) {
                            EnumMemberDeclarationSyntax enumMemberDeclarationSyntax = enumMemberDeclaration;
                            attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(enumMemberDeclarationSyntax.AttributeLists);
                        } else {
                            BaseFieldDeclarationSyntax fieldDeclaration = parent as BaseFieldDeclarationSyntax;
                            if (fieldDeclaration != null) {
                                BaseFieldDeclarationSyntax fieldsDeclaration = fieldDeclaration;
                                attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(fieldsDeclaration.AttributeLists);
                            } else {
                                BaseMethodDeclarationSyntax methodDeclaration = parent as BaseMethodDeclarationSyntax;
                                if (methodDeclaration != null) {
                                    BaseMethodDeclarationSyntax methodDeclarationSyntax = methodDeclaration;
                                    attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(methodDeclarationSyntax.AttributeLists);
                                } else {
                                    BasePropertyDeclarationSyntax propertyDeclaration = parent as BasePropertyDeclarationSyntax;
                                    if (propertyDeclaration != null) {
                                        BasePropertyDeclarationSyntax propertyDeclarationSyntax = propertyDeclaration;
                                        attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(propertyDeclarationSyntax.AttributeLists);
                                    } else {
                                        attributeLists = null;
                                    }
                                }
                            }
                        }
                    }
                }
                FSharpOption<SyntaxList<AttributeListSyntax>> fSharpOption = attributeLists;
                if (fSharpOption != null) {
                    FSharpOption<SyntaxList<AttributeListSyntax>> fSharpOption2 = fSharpOption;
                    SyntaxList<AttributeListSyntax> value = fSharpOption2.Value;
                    lastAttributeList = value.LastOrDefault();
                } else {
                    lastAttributeList = null;
                }
                AttributeListSyntax attributeListSyntax = lastAttributeList;
                if (attributeListSyntax != null) {
                    AttributeListSyntax attributeListSyntax2 = attributeListSyntax;
                    SyntaxToken lastToken = ((CSharpSyntaxNode)attributeListSyntax2).GetLastToken(false, false, false, false);
                    return lastToken.GetNextToken(false, false, false, false);
                }
                return parent.GetFirstToken(false, false, false, false);
            }
        }

        /// <summary>
        /// Node predicate with the same rules as IsFormattableNode: it accepts non-block
        /// statements, member declarations, accessors, and assignments directly inside an
        /// initializer.
        /// </summary>
        [Serializable]
        internal sealed class IsFormattableSyntax : FSharpFunc<SyntaxNode, bool> {
            [DebuggerNonUserCode]
            internal IsFormattableSyntax() {
            }
            /// <summary>
            /// Example: an IfStatementSyntax returns true at the statement check, a property's
            /// AccessorDeclarationSyntax returns true at the accessor check, and an
            /// InvocationExpressionSyntax reaches the final branch and returns false.
            /// </summary>
            public override bool Invoke(SyntaxNode node) {
                Type type = ((object)node).GetType();
                Type typeFromHandle = typeof(StatementSyntax);
                bool isStatementType = LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, typeFromHandle);
                bool isStatement;
                if (isStatementType) {
                    isStatement = true;
                } else {
                    Type type2 = type;
                    Type baseType = typeFromHandle;
                    isStatement = type2.IsSubclassOf(baseType);
                }
                bool isNonBlockStatement;
                if (isStatement) {
                    typeFromHandle = typeof(BlockSyntax);
                    isNonBlockStatement = !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, typeFromHandle);
                } else {
                    isNonBlockStatement = false;
                }
                bool result;
                if (isNonBlockStatement) {
                    result = true;
                } else {
                    typeFromHandle = typeof(MemberDeclarationSyntax);
                    bool isMemberType = LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, typeFromHandle);
                    bool isMember;
                    if (isMemberType) {
                        isMember = true;
                    } else {
                        Type type3 = type;
                        Type baseType = typeFromHandle;
                        isMember = type3.IsSubclassOf(baseType);
                    }
                    if (isMember) {
                        result = true;
                    } else {
                        typeFromHandle = typeof(AccessorDeclarationSyntax);
                        bool isAccessorType = LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, typeFromHandle);
                        if (isAccessorType) {
                            result = true;
                        } else {
                            Type type4 = type;
                            Type baseType = typeFromHandle;
                            result = type4.IsSubclassOf(baseType);
                        }
                    }
                }
                if (result) {
                    return true;
                }
                // Past this point the node must be an AssignmentExpressionSyntax whose parent is
                // an InitializerExpressionSyntax to be accepted. The InitializerExpressionSyntax
                // covers object, collection and array initializers alike.
                SyntaxNode parent = node.Parent;
                if (node != null) {
                    if (parent != null) {
                        AssignmentExpressionSyntax assignmentExpression = node as AssignmentExpressionSyntax;
                        if (assignmentExpression != null) {
                            InitializerExpressionSyntax initializerExpression = parent as InitializerExpressionSyntax;
                            if (initializerExpression != null) {
                                return true;
                            }
                        }
                        return false;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Two-argument function that passes its node and if statement to
        /// TriviaFormatter.FindRootIfStatement and returns that call's result unchanged.
        /// </summary>
        [Serializable]
        internal sealed class IfChainRootSelector : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax> {
            [DebuggerNonUserCode]
            internal IfChainRootSelector() {
            }
            public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result) {
                return TriviaFormatter.FindRootIfStatement(stmt, result);
            }
        }

        /// <summary>
        /// Forwarding wrapper returned by IfChainRootInvoker. Invoke completes the curried call
        /// with a second if statement.
        /// </summary>
        [Serializable]
        internal sealed class IfStatementHolder : FSharpFunc<IfStatementSyntax, IfStatementSyntax> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IfStatementSyntax, IfStatementSyntax> InnerFunction;
            [DebuggerNonUserCode]
            internal IfStatementHolder(FSharpFunc<IfStatementSyntax, IfStatementSyntax> innerFunction) {
                this.InnerFunction = innerFunction;
            }
            public override IfStatementSyntax Invoke(IfStatementSyntax ifStatement) {
                return InnerFunction.Invoke(ifStatement);
            }
        }

        /// <summary>
        /// Binds an if statement as the first argument of the stored curried function and returns
        /// the remaining function wrapped in IfStatementHolder.
        /// </summary>
        [Serializable]
        internal sealed class IfChainRootInvoker : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;
            [DebuggerNonUserCode]
            internal IfChainRootInvoker(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner) {
                this.getTopIfStatementInner = getTopIfStatementInner;
            }
            public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax ifStatement) {
                FSharpFunc<IfStatementSyntax, IfStatementSyntax> innerFunction = getTopIfStatementInner.Invoke(ifStatement);
                return new IfStatementHolder(innerFunction);
            }
        }

        /// <summary>
        /// Plain type test whose Invoke returns true for any StatementSyntax, blocks included. It
        /// returns false for null, because the `is` test fails on a null reference.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class IsBlockOrLambdaOwnerPredicate {
            public IsBlockOrLambdaOwnerPredicate() {
            }
            internal bool Invoke(SyntaxNode n) {
                return n is StatementSyntax;
            }
        }

        /// <summary>
        /// Type test whose Invoke returns true for any ExpressionSyntax, such as an assignment,
        /// invocation or lambda. It returns false for statements, declarations, tokens' parents
        /// that are not expressions, and null.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class IsExpressionNode {
            public IsExpressionNode() {
            }
            internal bool Invoke(SyntaxNode n) {
                return n is ExpressionSyntax;
            }
        }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed partial class InitializerExpressionPredicate {
            /// <summary>
            /// Parameterless constructor with an empty body. It sets no state, so instances carry
            /// no data.
            /// </summary>
            public InitializerExpressionPredicate() {
            }
        }
    }
}
