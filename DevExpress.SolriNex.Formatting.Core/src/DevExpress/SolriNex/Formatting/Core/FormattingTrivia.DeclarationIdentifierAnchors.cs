/*
 * Finds anchor tokens in Roslyn syntax trees for formatting decisions. One path starts at a
 * token's parent and walks up through ancestors until it reaches the nearest enclosing expression,
 * member, accessor, local function or constructor initializer. It then maps that container to a
 * head token: the invoked expression, a lambda's start, "new", or a declaration's identifier or
 * keyword. Separate helpers find the first token after a declaration's attribute lists and decide
 * which nodes count as statement or member boundaries. The caller supplies the local-function test
 * and the local-function identifier extractor as F# functions.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;

namespace DevExpress.SolriNex.Formatting.Core
{
	public static partial class FormattingTrivia
	{
		/// <summary>
		/// Maps a declaration node to the token where the declaration starts once its attribute
		/// lists are skipped, so anchoring does not land on a "[...]" line.
		/// </summary>
		internal sealed class AttributeEndTokenFinder : FSharpFunc<SyntaxNode, SyntaxToken>
		{
			internal AttributeEndTokenFinder()
			{
			}

			/// <summary>
			/// Only six declaration families are checked for attributes; any other node leaves
			/// attributes as None. Example: for "[Obsolete] public int F;" the last list ends at
			/// "]", and the token after it is "public".
			/// </summary>
			public override SyntaxToken Invoke(SyntaxNode parent)
			{
				AttributeListSyntax lastAttribute = null;
				BaseTypeDeclarationSyntax baseTypeDeclarationSyntax = parent as BaseTypeDeclarationSyntax;
				FSharpOption<SyntaxList<AttributeListSyntax>> attributes;
				if (baseTypeDeclarationSyntax != null)
				{
					BaseTypeDeclarationSyntax baseTypeDeclarationSyntax2 = baseTypeDeclarationSyntax;
					attributes = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(baseTypeDeclarationSyntax2.AttributeLists);
				}
				else
				{
					DelegateDeclarationSyntax delegateDeclarationSyntax = parent as DelegateDeclarationSyntax;
					if (delegateDeclarationSyntax != null)
					{
						DelegateDeclarationSyntax delegateDeclarationSyntax2 = delegateDeclarationSyntax;
						attributes = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(delegateDeclarationSyntax2.AttributeLists);
					}
					else
					{
						EnumMemberDeclarationSyntax enumMemberDeclarationSyntax = parent as EnumMemberDeclarationSyntax;
						if (enumMemberDeclarationSyntax != null)
						{
							EnumMemberDeclarationSyntax enumMemberDeclarationSyntax2 = enumMemberDeclarationSyntax;
							attributes = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(enumMemberDeclarationSyntax2.AttributeLists);
						}
						else
						{
							BaseFieldDeclarationSyntax baseFieldDeclarationSyntax = parent as BaseFieldDeclarationSyntax;
							if (baseFieldDeclarationSyntax != null)
							{
								BaseFieldDeclarationSyntax baseFieldDeclarationSyntax2 = baseFieldDeclarationSyntax;
								attributes = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(baseFieldDeclarationSyntax2.AttributeLists);
							}
							else
							{
								BaseMethodDeclarationSyntax baseMethodDeclarationSyntax = parent as BaseMethodDeclarationSyntax;
								if (baseMethodDeclarationSyntax != null)
								{
									BaseMethodDeclarationSyntax baseMethodDeclarationSyntax2 = baseMethodDeclarationSyntax;
									attributes = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(baseMethodDeclarationSyntax2.AttributeLists);
								}
								else
								{
									BasePropertyDeclarationSyntax basePropertyDeclarationSyntax = parent as BasePropertyDeclarationSyntax;
									if (basePropertyDeclarationSyntax != null)
									{
										BasePropertyDeclarationSyntax basePropertyDeclarationSyntax2 = basePropertyDeclarationSyntax;
										attributes = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(basePropertyDeclarationSyntax2.AttributeLists);
									}
									else
									{
										attributes = null;
									}
								}
							}
						}
					}
				}
				// attributes is null when no family matched. An empty SyntaxList makes
				// LastOrDefault return null. Both cases fall through to the first-token return.
				if (attributes != null)
				{
					lastAttribute = attributes.Value.LastOrDefault();
				}
				if (lastAttribute != null)
				{
					// The token after the last list's closing bracket is the declaration's first
					// modifier or keyword.
					return lastAttribute.GetLastToken(false, false, false, false).GetNextToken(false, false, false, false);
				}
				// No attributes: the node's first token, leaving out zero-width, skipped,
				// directive and documentation tokens (the four false flags).
				return parent.GetFirstToken(false, false, false, false);
			}
		}

		/// <summary>
		/// Decides whether a node is a boundary for formatting: a non-block statement, a member or
		/// accessor declaration, a local function, or an assignment inside an object or collection
		/// initializer.
		/// </summary>
		internal sealed class BoundaryNodePredicate : FSharpFunc<SyntaxNode, bool>
		{
			/// <summary>
			/// Caller-supplied test, consulted only when the type-based checks fail.
			/// </summary>
			public FSharpFunc<SyntaxNode, bool> isLocalFunction;

			internal BoundaryNodePredicate(FSharpFunc<SyntaxNode, bool> isLocalFunction)
			{
				this.isLocalFunction = isLocalFunction;
			}

			public override bool Invoke(SyntaxNode node)
			{
				// Compares the runtime type both exactly and by subclass, so the abstract bases
				// StatementSyntax, MemberDeclarationSyntax and AccessorDeclarationSyntax cover all
				// their concrete kinds.
				Type type = node.GetType();
				bool flag;
				if (type == typeof(StatementSyntax))
				{
					flag = true;
				}
				else
				{
					flag = type.IsSubclassOf(typeof(StatementSyntax));
				}
				bool flag2;
				if (flag)
				{
					// A BlockSyntax is excluded, so the braces themselves are not a boundary while
					// the statements inside them are.
					flag2 = type != typeof(BlockSyntax);
				}
				else
				{
					flag2 = false;
				}
				bool result;
				if (flag2)
				{
					result = true;
				}
				else if (type == typeof(MemberDeclarationSyntax) || type.IsSubclassOf(typeof(MemberDeclarationSyntax)))
				{
					result = true;
				}
				else if (type == typeof(AccessorDeclarationSyntax))
				{
					result = true;
				}
				else
				{
					result = type.IsSubclassOf(typeof(AccessorDeclarationSyntax));
				}
				if (result || isLocalFunction.Invoke(node))
				{
					return true;
				}
				// Last case: an assignment that is a direct child of an initializer. In "new C { X
				// = 1, Y = 2 }", each "X = 1" counts as a boundary.
				SyntaxNode parent = node.Parent;
				if (node != null && parent != null)
				{
					AssignmentExpressionSyntax assignmentExpressionSyntax = node as AssignmentExpressionSyntax;
					if (assignmentExpressionSyntax != null)
					{
						InitializerExpressionSyntax initializerExpressionSyntax = parent as InitializerExpressionSyntax;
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
		/// Ancestor-search step that accepts the first node able to contain the token for
		/// anchoring, or returns None to keep climbing.
		/// </summary>
		internal sealed class TokenContainerSelector : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>
		{
			/// <summary>
			/// Used only to check whether the token is a constructor initializer's colon.
			/// </summary>
			public SyntaxToken token;

			public FSharpFunc<SyntaxNode, bool> isLocalFunction;

			internal TokenContainerSelector(SyntaxToken token, FSharpFunc<SyntaxNode, bool> isLocalFunction)
			{
				this.token = token;
				this.isLocalFunction = isLocalFunction;
			}

			public override FSharpOption<SyntaxNode> Invoke(SyntaxNode parent)
			{
				ConstructorInitializerSyntax constructorInitializerSyntax = parent as ConstructorInitializerSyntax;
				if (constructorInitializerSyntax != null)
				{
					// When the token is the ":" of ": base(...)", the constructor declaration is
					// chosen, so the colon anchors to the constructor. Any other token inside the
					// initializer anchors to the initializer itself.
					return FSharpOption<SyntaxNode>.Some((constructorInitializerSyntax.ColonToken == token) ? constructorInitializerSyntax.Parent : constructorInitializerSyntax);
				}
				// Any expression qualifies, so the innermost enclosing expression wins over outer
				// declarations. Returning null means None, and the search continues upward.
				if (parent is ExpressionSyntax || parent is MemberDeclarationSyntax || parent is AccessorDeclarationSyntax || isLocalFunction.Invoke(parent))
				{
					return FSharpOption<SyntaxNode>.Some(parent);
				}
				return null;
			}
		}

		/// <summary>
		/// Forwards to the wrapped selector unchanged; this is the chooser handed to Seq.tryPick.
		/// </summary>
		internal sealed class OptionalNodeSelector : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>
		{
			public FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> predicate;

			internal OptionalNodeSelector(FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> predicate)
			{
				this.predicate = predicate;
			}

			public override FSharpOption<SyntaxNode> Invoke(SyntaxNode parent)
			{
				return predicate.Invoke(parent);
			}
		}

		/// <summary>
		/// Picks the token that names the container node. It is evaluated lazily as a unit
		/// function, and it is the fallback when no expression-specific case applies.
		/// </summary>
		internal sealed class DeclarationIdentifierSelector : FSharpFunc<Unit, FSharpOption<SyntaxToken>>
		{
			public FSharpFunc<SyntaxNode, SyntaxToken> getLocalFunctionIdent;

			/// <summary>
			/// The container found by the ancestor search; it can be null when no ancestor matched.
			/// </summary>
			public SyntaxNode parentNode;

			internal DeclarationIdentifierSelector(FSharpFunc<SyntaxNode, SyntaxToken> getLocalFunctionIdent, SyntaxNode parentNode)
			{
				this.getLocalFunctionIdent = getLocalFunctionIdent;
				this.parentNode = parentNode;
			}

			/// <summary>
			/// Cases are tried in order, and the first type match wins. Object creation gives
			/// "new", an indexer gives "this", an operator gives its symbol token, and an accessor
			/// gives its get, set, add or remove keyword.
			/// </summary>
			public override FSharpOption<SyntaxToken> Invoke(Unit unitVar)
			{
				ObjectCreationExpressionSyntax objectCreationExpressionSyntax = parentNode as ObjectCreationExpressionSyntax;
				ObjectCreationExpressionSyntax value;
				if (objectCreationExpressionSyntax != null)
				{
					value = objectCreationExpressionSyntax;
					return FSharpOption<SyntaxToken>.Some(value.NewKeyword);
				}
				DelegateDeclarationSyntax delegateDeclarationSyntax = parentNode as DelegateDeclarationSyntax;
				DelegateDeclarationSyntax value2;
				if (delegateDeclarationSyntax != null)
				{
					value2 = delegateDeclarationSyntax;
					return FSharpOption<SyntaxToken>.Some(value2.Identifier);
				}
				ConstructorDeclarationSyntax constructorDeclarationSyntax = parentNode as ConstructorDeclarationSyntax;
				ConstructorDeclarationSyntax value3;
				if (constructorDeclarationSyntax != null)
				{
					value3 = constructorDeclarationSyntax;
					return FSharpOption<SyntaxToken>.Some(value3.Identifier);
				}
				DestructorDeclarationSyntax destructorDeclarationSyntax = parentNode as DestructorDeclarationSyntax;
				DestructorDeclarationSyntax value4;
				if (destructorDeclarationSyntax != null)
				{
					value4 = destructorDeclarationSyntax;
					return FSharpOption<SyntaxToken>.Some(value4.Identifier);
				}
				MethodDeclarationSyntax methodDeclarationSyntax = parentNode as MethodDeclarationSyntax;
				MethodDeclarationSyntax value5;
				if (methodDeclarationSyntax != null)
				{
					value5 = methodDeclarationSyntax;
					return FSharpOption<SyntaxToken>.Some(value5.Identifier);
				}
				OperatorDeclarationSyntax operatorDeclarationSyntax = parentNode as OperatorDeclarationSyntax;
				OperatorDeclarationSyntax value6;
				if (operatorDeclarationSyntax != null)
				{
					value6 = operatorDeclarationSyntax;
					return FSharpOption<SyntaxToken>.Some(value6.OperatorToken);
				}
				ConversionOperatorDeclarationSyntax conversionOperatorDeclarationSyntax = parentNode as ConversionOperatorDeclarationSyntax;
				ConversionOperatorDeclarationSyntax value7;
				if (conversionOperatorDeclarationSyntax != null)
				{
					value7 = conversionOperatorDeclarationSyntax;
					// For "public static implicit operator int(X x)" the result is "int".
					return FSharpOption<SyntaxToken>.Some(value7.Type.GetFirstToken(false, false, false, false));
				}
				PropertyDeclarationSyntax propertyDeclarationSyntax = parentNode as PropertyDeclarationSyntax;
				PropertyDeclarationSyntax value8;
				if (propertyDeclarationSyntax != null)
				{
					value8 = propertyDeclarationSyntax;
					return FSharpOption<SyntaxToken>.Some(value8.Identifier);
				}
				IndexerDeclarationSyntax indexerDeclarationSyntax = parentNode as IndexerDeclarationSyntax;
				IndexerDeclarationSyntax value9;
				if (indexerDeclarationSyntax != null)
				{
					value9 = indexerDeclarationSyntax;
					return FSharpOption<SyntaxToken>.Some(value9.ThisKeyword);
				}
				TypeDeclarationSyntax typeDeclarationSyntax = parentNode as TypeDeclarationSyntax;
				TypeDeclarationSyntax value10;
				if (typeDeclarationSyntax != null)
				{
					value10 = typeDeclarationSyntax;
					return FSharpOption<SyntaxToken>.Some(value10.Identifier);
				}
				NamespaceDeclarationSyntax namespaceDeclarationSyntax = parentNode as NamespaceDeclarationSyntax;
				NamespaceDeclarationSyntax value11;
				if (namespaceDeclarationSyntax != null)
				{
					value11 = namespaceDeclarationSyntax;
					// For "namespace A.B" the result is "A", the first token of the name.
					return FSharpOption<SyntaxToken>.Some(value11.Name.GetFirstToken(false, false, false, false));
				}
				AccessorDeclarationSyntax accessorDeclarationSyntax = parentNode as AccessorDeclarationSyntax;
				AccessorDeclarationSyntax value12;
				if (accessorDeclarationSyntax != null)
				{
					value12 = accessorDeclarationSyntax;
					return FSharpOption<SyntaxToken>.Some(value12.Keyword);
				}
				// Fallback to the caller's extractor. A token of kind None (the default token)
				// means there is no identifier and is reported as None.
				SyntaxNode acc = parentNode;
				SyntaxToken val = getLocalFunctionIdent.Invoke(acc);
				if (val.IsKind(SyntaxKind.None))
				{
					return null;
				}
				return FSharpOption<SyntaxToken>.Some(val);
			}
		}

		/// <summary>
		/// Finds the anchor token for a token by locating its container and mapping it to a head
		/// token. It returns the anchor, false and the stored kind as a tuple.
		/// </summary>
		internal sealed class ArgumentTokenLocator : FSharpFunc<Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>>
		{
			public SyntaxToken token;

			/// <summary>
			/// Copied unchanged into the third item of the result.
			/// </summary>
			public int kind;

			/// <summary>
			/// Item1 is the local-function test and Item2 the local-function identifier extractor.
			/// </summary>
			public Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service;

			internal ArgumentTokenLocator(SyntaxToken token, int kind, Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service)
			{
				this.token = token;
				this.kind = kind;
				this.service = service;
			}

			public override Tuple<FSharpOption<SyntaxToken>, bool, int> Invoke(Unit unitVar)
			{
				FSharpFunc<SyntaxNode, bool> listType = service.Item1;
				FSharpFunc<SyntaxNode, SyntaxToken> getLocalFunctionIdent = service.Item2;
				// Item1, though named listType here, is passed to the selector as its
				// local-function test.
				FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> predicate = new TokenContainerSelector(token, listType);
				SyntaxNode parent3 = token.Parent;
				SyntaxNode syntaxNode;
				if (parent3 != null)
				{
					// AncestorsAndSelf(true) also climbs out of structured trivia. tryPick stops
					// at the first Some, and DefaultArg turns None into null.
					syntaxNode = Operators.DefaultArg<SyntaxNode>(SeqModule.TryPick<SyntaxNode, SyntaxNode>(new OptionalNodeSelector(predicate), parent3.AncestorsAndSelf(true)), null);
				}
				else
				{
					syntaxNode = null;
				}
				SyntaxNode parent2 = syntaxNode;
				FSharpOption<SyntaxToken> item;
				// Only reached when the token is not the colon. The initializer's first token is
				// its ":", so the anchor is that colon.
				if (parent2 is ConstructorInitializerSyntax)
				{
					ConstructorInitializerSyntax constructorInitializerSyntax = (ConstructorInitializerSyntax)parent2;
					item = FSharpOption<SyntaxToken>.Some(constructorInitializerSyntax.GetFirstToken(false, false, false, false));
				}
				else if (parent2 is InvocationExpressionSyntax)
				{
					InvocationExpressionSyntax invocationExpressionSyntax = (InvocationExpressionSyntax)parent2;
					// For "a.B(x)" the anchor is "a", the first token of the invoked expression,
					// not "B".
					item = FSharpOption<SyntaxToken>.Some(invocationExpressionSyntax.Expression.GetFirstToken(false, false, false, false));
				}
				else if (parent2 is MemberAccessExpressionSyntax)
				{
					MemberAccessExpressionSyntax memberAccessExpressionSyntax = (MemberAccessExpressionSyntax)parent2;
					// Likewise, for a member access the anchor is the first token of its left-hand
					// expression.
					item = FSharpOption<SyntaxToken>.Some(memberAccessExpressionSyntax.Expression.GetFirstToken(false, false, false, false));
				}
				else if (parent2 is ParenthesizedLambdaExpressionSyntax)
				{
					ParenthesizedLambdaExpressionSyntax parenthesizedLambdaExpressionSyntax = (ParenthesizedLambdaExpressionSyntax)parent2;
					// The first token of the whole lambda: its "(" or a leading modifier such as
					// "async".
					item = FSharpOption<SyntaxToken>.Some(parenthesizedLambdaExpressionSyntax.GetFirstToken(false, false, false, false));
				}
				else if (parent2 is AnonymousMethodExpressionSyntax)
				{
					AnonymousMethodExpressionSyntax anonymousMethodExpressionSyntax = (AnonymousMethodExpressionSyntax)parent2;
					// An anonymous method anchors on "delegate", even when modifiers come before
					// it.
					item = FSharpOption<SyntaxToken>.Some(anonymousMethodExpressionSyntax.DelegateKeyword);
				}
				else
				{
					InitializerExpressionSyntax initializerExpressionSyntax = parent2 as InitializerExpressionSyntax;
					// An initializer anchors on its parent's first token. For "new List<int> { 1
					// }" that is "new"; for "int[] a = { 1 }" the parent is the equals clause, so
					// it is "=".
					if (initializerExpressionSyntax != null && initializerExpressionSyntax.Parent != null)
					{
						item = FSharpOption<SyntaxToken>.Some(initializerExpressionSyntax.Parent.GetFirstToken(false, false, false, false));
					}
					else
					{
						// The declaration-name lookup also handles a null container, which reaches
						// the extractor.
						FSharpFunc<Unit, FSharpOption<SyntaxToken>> fSharpFunc = new DeclarationIdentifierSelector(getLocalFunctionIdent, parent2);
						item = fSharpFunc.Invoke(null);
					}
				}
				// The second item is always false here; the third is the kind given to the
				// constructor.
				return new Tuple<FSharpOption<SyntaxToken>, bool, int>(item, false, kind);
			}
		}
	}
}
