/*
 * Finds the token that starts the statement, declaration or initializer holding a given C# syntax
 * token, using Roslyn syntax trees and F# function objects (FSharpFunc subclasses) that callers
 * compose and invoke. TokenLocator is the entry point: from a token's parent it takes the nearest
 * statement, widens an if statement to its root if, and returns that node's first token with a
 * true flag and the caller's kind. The other classes are parts of that search: ancestor finders,
 * first-token getters, skipping past attribute lists, a predicate for statement-like boundaries,
 * and a mapping from a node to the node that owns it. A null FSharpOption means None, and an
 * ancestor search that finds nothing returns Some(null), which DefaultArg turns back into null.
 */
using System;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core {
	public static partial class FormattingTrivia {
		internal sealed partial class TopIfStatementHolder : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> {
			/// <summary>
			/// The inner function is applied to the node first and then to the if statement, so the
			/// two-argument call passes the same if statement twice.
			/// </summary>
			internal TopIfStatementHolder(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner) {
				this.getTopIfStatementInner = getTopIfStatementInner;
			}
			public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax ifStatement) {
				var inner = getTopIfStatementInner.Invoke(ifStatement);
				// IfStatementFunc2 receives the partly applied inner function and supplies the
				// second argument when InvokeFast invokes it.
				return new IfStatementFunc2(inner);
			}
		}

		internal sealed class FirstTokenOfNode3 : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> {
			public override FSharpOption<SyntaxToken> Invoke(SyntaxNode node) {
				return FSharpOption<SyntaxToken>.Some(node.GetFirstToken());
			}
		}

		internal sealed class StatementMatcher {
			internal bool Invoke(SyntaxNode n) {
				return n is StatementSyntax;
			}
		}

		internal sealed class StatementAncestorFinder2 : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
			public override FSharpOption<SyntaxNode> Invoke(SyntaxNode node) {
				// Some always wraps the search result, so when no ancestor is a statement this is
				// Some(null), not None; callers unwrap it with DefaultArg and test for null.
				return FSharpOption<SyntaxNode>.Some(node.AncestorsAndSelf().FirstOrDefault(new Func<SyntaxNode, bool>(new StatementMatcher().Invoke)));
			}
		}

		internal sealed class FirstTokenFallback : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> {
			public override FSharpOption<SyntaxToken> Invoke(SyntaxNode node) {
				return FSharpOption<SyntaxToken>.Some(node.GetFirstToken());
			}
		}

		/// <summary>
		/// The result tuple always has true as its second item; the first is None when no anchor
		/// token is found, and the third echoes Kind.
		/// </summary>
		internal sealed class TokenLocator : FSharpFunc<Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>> {
			public SyntaxToken token;
			public int Kind;
			internal TokenLocator(SyntaxToken token, int kind) {
				this.token = token;
				this.Kind = kind;
			}
			public override Tuple<FSharpOption<SyntaxToken>, bool, int> Invoke(Unit unitVar) {
				var parent = token.Parent;
				FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> findStatement = new NearestStatementFinder();
				// A token without a parent skips the search; DefaultArg turns both that None and a
				// Some(null) result into a null self.
				var self = Operators.DefaultArg(parent != null ? findStatement.Invoke(parent) : null, (SyntaxNode)null);
				FSharpOption<SyntaxToken> result;
				if (self == null) {
					FSharpFunc<SyntaxNode, bool> neverMatches = new AlwaysFalsePredicate();
					// Reached only when no statement ancestor was found; the search falls back to
					// the whole ancestor chain of the token's parent, if it has one.
					result = parent == null ? null : OptionModule.Map<SyntaxNode, SyntaxToken>(new GetTokenAfterAttributes2(), SeqModule.TryFind<SyntaxNode>(new IsStatementBoundary2(neverMatches), parent.AncestorsAndSelf()));
				} else {
					var braceBlock = self as BlockSyntax;
					if (braceBlock != null) {
						// For a brace block, BlockFirstToken picks the anchor token, not the
						// generic first-token rule used below.
						var blockSyntax = braceBlock;
						FSharpFunc<Unit, FSharpOption<SyntaxToken>> blockFirstToken = new BlockFirstToken(blockSyntax);
						result = blockFirstToken.Invoke(null);
					} else {
						var ifBlock = self as IfStatementSyntax;
						if (ifBlock != null) {
							var ifStatementSyntax = ifBlock;
							FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner = new FindRootIfStatement();
							// An if statement is widened to its root if, so that for example the
							// else-if part of an if/else-if chain is anchored at the first token
							// of the outermost if.
							SyntaxNode topIfStatement = FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast<IfStatementSyntax>(new TopIfStatementHolder(getTopIfStatementInner), ifStatementSyntax, ifStatementSyntax);
							FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> firstToken = new FirstTokenOfNode3();
							result = topIfStatement != null ? firstToken.Invoke(topIfStatement) : null;
						} else {
							// Any other statement is searched again from the token's parent with a
							// plain StatementSyntax match, and the first token of that statement
							// is the anchor.
							var tokenParent = token.Parent;
							FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> findAncestor = new StatementAncestorFinder2();
							var statement = Operators.DefaultArg(tokenParent != null ? findAncestor.Invoke(tokenParent) : null, (SyntaxNode)null);
							FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> fallback = new FirstTokenFallback();
							result = statement != null ? fallback.Invoke(statement) : null;
						}
					}
				}
				return new Tuple<FSharpOption<SyntaxToken>, bool, int>(result, true, Kind);
			}
		}

		internal sealed class ExpressionMatcher {
			internal bool Invoke(SyntaxNode n) {
				return n is ExpressionSyntax;
			}
		}

		internal sealed class ExpressionAncestorFinder2 : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
			public override FSharpOption<SyntaxNode> Invoke(SyntaxNode node) {
				// As with the statement finder, a missing expression ancestor gives Some(null).
				return FSharpOption<SyntaxNode>.Some(node.AncestorsAndSelf().FirstOrDefault(new Func<SyntaxNode, bool>(new ExpressionMatcher().Invoke)));
			}
		}

		internal sealed class InitializerMatcher {
			internal bool Invoke(SyntaxNode n) {
				return n is InitializerExpressionSyntax;
			}
		}

		internal sealed class FirstTokenOfClosure : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> {
			public SyntaxNode node;
			/// <summary>
			/// The captured node, not the argument passed to Invoke, decides which first token is
			/// returned.
			/// </summary>
			internal FirstTokenOfClosure(SyntaxNode node) {
				this.node = node;
			}
			public override FSharpOption<SyntaxToken> Invoke(SyntaxNode parentNode) {
				return FSharpOption<SyntaxToken>.Some(node.GetFirstToken());
			}
		}

		internal sealed class InitializerFirstToken2 : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> {
			public override FSharpOption<SyntaxToken> Invoke(SyntaxNode node) {
				// The initializer ancestor only decides whether there is a result: if one exists,
				// the first token of the node passed in is returned (through the closure),
				// otherwise None.
				var initializer = node.AncestorsAndSelf().FirstOrDefault(new Func<SyntaxNode, bool>(new InitializerMatcher().Invoke));
				FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> firstToken = new FirstTokenOfClosure(node);
				if (initializer != null)
					return firstToken.Invoke(initializer);
				return null;
			}
		}

		/// <summary>
		/// Skips leading attributes on type, delegate, enum member, field, method and property
		/// declarations. For [Serializable] public class C, the last attribute list ends with ],
		/// and its next token, public, is the result.
		/// </summary>
		internal sealed class TokenAfterAttributes : FSharpFunc<SyntaxNode, SyntaxToken> {
			public override SyntaxToken Invoke(SyntaxNode parentNode) {
				var asBaseType = parentNode as BaseTypeDeclarationSyntax;
				FSharpOption<SyntaxList<AttributeListSyntax>> targetAttributeLists;
				if (asBaseType != null) {
					var blockSyntax = asBaseType;
					targetAttributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(blockSyntax.AttributeLists);
				} else {
					var delegateDeclarationSyntax = parentNode as DelegateDeclarationSyntax;
					if (delegateDeclarationSyntax != null) {
						var syntax = delegateDeclarationSyntax;
						targetAttributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(syntax.AttributeLists);
					} else {
						var memberDeclarationSyntax = parentNode as EnumMemberDeclarationSyntax;
						if (memberDeclarationSyntax != null) {
							var declarationSyntax = memberDeclarationSyntax;
							targetAttributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(declarationSyntax.AttributeLists);
						} else {
							var baseField = parentNode as BaseFieldDeclarationSyntax;
							if (baseField != null) {
								var fieldDeclarationSyntax = baseField;
								targetAttributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(fieldDeclarationSyntax.AttributeLists);
							} else {
								var node = parentNode as BaseMethodDeclarationSyntax;
								if (node != null) {
									var methodDeclarationSyntax = node;
									targetAttributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(methodDeclarationSyntax.AttributeLists);
								} else {
									var basePropertyDeclarationSyntax = parentNode as BasePropertyDeclarationSyntax;
									targetAttributeLists = basePropertyDeclarationSyntax != null 
										? FSharpOption<SyntaxList<AttributeListSyntax>>.Some(basePropertyDeclarationSyntax.AttributeLists) 
										: null;
								}
							}
						}
					}
				}
				// An empty attribute list gives null from LastOrDefault, so the declaration's own
				// first token is used, just as for node kinds not listed above.
				var attributes = targetAttributeLists != null ? targetAttributeLists.Value.LastOrDefault() : null;
				return attributes != null ? attributes.GetLastToken().GetNextToken() : parentNode.GetFirstToken();
			}
		}

		/// <summary>
		/// Decides whether a node counts as a statement-like boundary: any statement except a
		/// block, any member or accessor declaration, a node that the local-function predicate
		/// accepts, or an assignment directly inside an object or collection initializer, such as X
		/// = 1 in new C { X = 1 }.
		/// </summary>
		internal sealed class StatementDescendantTest : FSharpFunc<SyntaxNode, bool> {
			public FSharpFunc<SyntaxNode, bool> isLocalFunction;
			internal StatementDescendantTest(FSharpFunc<SyntaxNode, bool> isLocalFunction) {
				this.isLocalFunction = isLocalFunction;
			}
			public override bool Invoke(SyntaxNode node) {
				var nodeType = node.GetType();
				// The runtime type is compared exactly or through IsSubclassOf, so only
				// BlockSyntax itself is excluded from the statement case.
				if ((nodeType == typeof(StatementSyntax) || nodeType.IsSubclassOf(typeof(StatementSyntax))) && nodeType != typeof(BlockSyntax) || (nodeType == typeof(MemberDeclarationSyntax) || 
					nodeType.IsSubclassOf(typeof(MemberDeclarationSyntax)) || (nodeType == typeof(AccessorDeclarationSyntax) || nodeType.IsSubclassOf(typeof(AccessorDeclarationSyntax))))) return true;
				if (isLocalFunction.Invoke(node)) return true;
				var parentNode = node.Parent;
				if (node != null && parentNode != null) {
					var assignmentExpressionSyntax = node as AssignmentExpressionSyntax;
					if (assignmentExpressionSyntax != null) {
						var companderNode = parentNode as InitializerExpressionSyntax;
						if (companderNode != null) return true;
					}
					return false;
				}
				return false;
			}
		}

		/// <summary>
		/// Maps a node to the node that owns it, returning None when the node is none of the
		/// handled kinds.
		/// </summary>
		internal sealed class ConstructorInitializerParent : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
			public SyntaxToken token;
			public FSharpFunc<SyntaxNode, bool> isLocalFunction;
			internal ConstructorInitializerParent(SyntaxToken token, FSharpFunc<SyntaxNode, bool> isLocalFunction) {
				this.token = token;
				this.isLocalFunction = isLocalFunction;
			}
			public override FSharpOption<SyntaxNode> Invoke(SyntaxNode parentNode) {
				var expression = parentNode as ConstructorInitializerSyntax;
				if (expression != null) {
					var constructorInitializerSyntax = expression;
					// When the token is the colon of : base(...) or : this(...), the owner is the
					// constructor declaration. Any other token in the initializer maps to the
					// initializer itself.
					var flag = constructorInitializerSyntax.ColonToken == token;
					var parent = constructorInitializerSyntax.Parent;
					SyntaxNode caseInner = constructorInitializerSyntax;
					var option = FSharpOption<SyntaxNode>.Some(flag ? parent : caseInner);
					return option;
				}
				var expressionSyntax = parentNode as ExpressionSyntax;
				if (expressionSyntax != null) {
					var caseInner = expressionSyntax;
					return FSharpOption<SyntaxNode>.Some(caseInner);
				}
				var memberDeclarationSyntax1 = parentNode as MemberDeclarationSyntax;
				if (memberDeclarationSyntax1 != null) {
					var caseInner = memberDeclarationSyntax1;
					return FSharpOption<SyntaxNode>.Some(caseInner);
				}
				var accessorDeclarationSyntax = parentNode as AccessorDeclarationSyntax;
				if (accessorDeclarationSyntax != null) {
					var caseInner = accessorDeclarationSyntax;
					return FSharpOption<SyntaxNode>.Some(caseInner);
				}
				// Local functions are matched through the injected predicate, not by a type test,
				// and only after expressions, members and accessors have been tried.
				if (isLocalFunction.Invoke(parentNode)) {
					var caseInner = parentNode;
					return FSharpOption<SyntaxNode>.Some(caseInner);
				}
				return null;
			}
		}

		/// <summary>
		/// Forwards each call unchanged to the wrapped function, so its None and Some results pass
		/// through as they are.
		/// </summary>
		internal sealed class OptionalNodeFilter : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
			public FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> predicate;
			internal OptionalNodeFilter(FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> predicate) {
				this.predicate = predicate;
			}
			public override FSharpOption<SyntaxNode> Invoke(SyntaxNode parentNode) {
				return predicate.Invoke(parentNode);
			}
		}
	}
}
