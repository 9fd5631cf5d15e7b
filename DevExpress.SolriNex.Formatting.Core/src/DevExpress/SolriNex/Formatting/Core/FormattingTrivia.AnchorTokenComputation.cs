/*
 * Computes an optional anchor token for a syntax token by walking its ancestors in the Roslyn
 * syntax tree, using small F#-style function objects (FSharpFunc subclasses) where F# None is
 * represented by null. AnchorTokenComputation is a deferred computation over Unit: it picks the
 * parent's enclosing node, branches on whether that node is a block, an if statement or another
 * statement, and returns the chosen token with a true flag and the captured Kind. The other
 * classes are reusable pieces: first-token selectors, nearest statement, expression or initializer
 * ancestors, the token after a declaration's attribute lists, a test for nodes that sit on their
 * own indentation level, and a mapping from a parent node to the node that anchors the token.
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
		[Serializable]
		internal sealed class FirstTokenSelector4 : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> {
			internal FirstTokenSelector4() {
			}
			public override FSharpOption<SyntaxToken> Invoke(SyntaxNode node) {
				// Always returns Some, wrapping whatever GetFirstToken yields for the node.
				return FSharpOption<SyntaxToken>.Some(node.GetFirstToken());
			}
		}

		/// <summary>
		/// Plain predicate class, adapted to a Func delegate for LINQ. BlockSyntax derives from
		/// StatementSyntax, so blocks match too.
		/// </summary>
		[Serializable]
		internal sealed class StatementPredicate2 {
			internal bool Invoke(SyntaxNode n) {
				return n is StatementSyntax;
			}
		}

		[Serializable]
		internal sealed class FirstAncestorOrSelf : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
			internal FirstAncestorOrSelf() {
			}
			public override FSharpOption<SyntaxNode> Invoke(SyntaxNode node) {
				// FirstOrDefault yields null when no ancestor-or-self is a statement, so the
				// result can be Some(null) rather than None; callers collapse both with
				// DefaultArg.
				return FSharpOption<SyntaxNode>.Some(node.AncestorsAndSelf(true).FirstOrDefault(new Func<SyntaxNode, bool>(new StatementPredicate2().Invoke)));
			}
		}

		[Serializable]
		internal sealed class FirstTokenOfSelf : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> {
			internal FirstTokenOfSelf() {
			}
			public override FSharpOption<SyntaxToken> Invoke(SyntaxNode node) {
				return FSharpOption<SyntaxToken>.Some(node.GetFirstToken());
			}
		}

		[Serializable]
		internal sealed class AnchorTokenComputation : FSharpFunc<Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>> {
			public int Kind;
			public SyntaxToken token;

			internal AnchorTokenComputation(int kind, SyntaxToken token) {
				this.Kind = kind;
				this.token = token;
			}

			public override Tuple<FSharpOption<SyntaxToken>, bool, int> Invoke(Unit unitVar) {
				var parentNode = token.Parent;
				FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> findAncestor = new FindStatementAncestor();
				// A token with no parent skips the search and leaves the option as None (null).
				FSharpOption<SyntaxNode> found = parentNode != null ? findAncestor.Invoke(parentNode) : null;
				// DefaultArg turns None into null and unwraps Some, so both None and Some(null)
				// reach the checks below as null.
				var _arg1 = Operators.DefaultArg(found, null);
				FSharpOption<SyntaxToken> item1;
				if (_arg1 == null) {
					FSharpFunc<SyntaxNode, bool> alwaysFalse = new AlwaysFalsePredicate();
					parentNode = token.Parent;
					// Fallback when no enclosing node was found: the first ancestor-or-self of the
					// parent, nearest first, that the wrapped predicate accepts is mapped to a
					// token; no match or no parent leaves None.
					item1 = parentNode == null ? null : OptionModule.Map<SyntaxNode, SyntaxToken>(
						new AttributeEndTokenSelector(),
						SeqModule.TryFind<SyntaxNode>(new IsBlockLevelNodePredicate(alwaysFalse), parentNode.AncestorsAndSelf(true)));
				} else {
					if (_arg1 is BlockSyntax bsBlock) {
						FSharpFunc<Unit, FSharpOption<SyntaxToken>> blockStart = new BlockAnchorToken(bsBlock);
						// F# unit is represented by null, so null is the argument for a Unit
						// thunk.
						item1 = blockStart.Invoke(null);
					} else {
						if (_arg1 is IfStatementSyntax isStatementSyntax) {
							var ifBlock = isStatementSyntax;
							FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> rootFinder = new ElseChainRootFinder();
							// The curried function is applied to the same if statement as both of
							// its arguments; its result decides which if statement supplies the
							// first token.
							SyntaxNode topIf = FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast<IfStatementSyntax>(new TopIfStatementCurriedFunction(rootFinder), ifBlock, ifBlock);
							FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> firstToken = new FirstTokenSelector4();
							item1 = topIf != null ? firstToken.Invoke(topIf) : null;
						} else {
							var parentNode_3 = token.Parent;
							FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> findStatement = new FirstAncestorOrSelf();
							// Searches again from the parent with FirstAncestorOrSelf, so the
							// statement used here is the nearest StatementSyntax ancestor-or-self,
							// found independently of the node matched above.
							FSharpOption<SyntaxNode> statement = parentNode_3 != null ? findStatement.Invoke(parentNode_3) : null;
							var _arg6 = Operators.DefaultArg(statement, null);
							FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> firstToken = new FirstTokenOfSelf();
							item1 = _arg6 != null ? firstToken.Invoke(_arg6) : null;
						}
					}
				}
				// Item2 is true on every path and Item3 passes Kind through unchanged; only Item1
				// depends on the tree.
				return new Tuple<FSharpOption<SyntaxToken>, bool, int>(item1, true, Kind);
			}
		}

		[Serializable]
		internal sealed class ExpressionPredicate2 {
			internal bool Invoke(SyntaxNode n) {
				return n is ExpressionSyntax;
			}
		}

		[Serializable]
		internal sealed class FirstExpressionAncestor3 : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
			internal FirstExpressionAncestor3() {
			}
			public override FSharpOption<SyntaxNode> Invoke(SyntaxNode node) {
				// Same Some(null) behaviour as the statement search when no ExpressionSyntax
				// encloses the node.
				return FSharpOption<SyntaxNode>.Some(node.AncestorsAndSelf(true).FirstOrDefault(new Func<SyntaxNode, bool>(new ExpressionPredicate2().Invoke)));
			}
		}

		[Serializable]
		internal sealed class InitializerPredicate2 {
			internal bool Invoke(SyntaxNode n) {
				return n is InitializerExpressionSyntax;
			}
		}

		[Serializable]
		internal sealed class CapturedNodeFirstToken3 : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> {
			public SyntaxNode capturedNode;

			internal CapturedNodeFirstToken3(SyntaxNode capturedNode) {
				this.capturedNode = capturedNode;
			}
			public override FSharpOption<SyntaxToken> Invoke(SyntaxNode node) {
				// Ignores its argument and always returns the first token of the node captured at
				// construction.
				return FSharpOption<SyntaxToken>.Some(capturedNode.GetFirstToken());
			}
		}

		[Serializable]
		internal sealed class GetInitializerParent : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> {
			internal GetInitializerParent() {
			}
			public override FSharpOption<SyntaxToken> Invoke(SyntaxNode node) {
				// The initializer search only chooses between Some and None: because
				// CapturedNodeFirstToken3 ignores its argument, the token returned is the first
				// token of node itself, not of the initializer.
				var initializer = node.AncestorsAndSelf(true).FirstOrDefault(new Func<SyntaxNode, bool>(new InitializerPredicate2().Invoke));
				FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> firstToken = new CapturedNodeFirstToken3(node);
				if (initializer != null) {
					return firstToken.Invoke(initializer);
				}
				return null;
			}
		}

		[Serializable]
		internal sealed class AttributeEndToken2 : FSharpFunc<SyntaxNode, SyntaxToken> {
			internal AttributeEndToken2() {
			}
			/// <summary>
			/// For the declaration kinds listed, returns the token following the last attribute
			/// list, so for "[Obsolete] public void M()" the result is the public keyword; any
			/// other node, or a declaration with no attribute lists, gives the node's first token.
			/// </summary>
			public override SyntaxToken Invoke(SyntaxNode parent) {
				FSharpOption<SyntaxList<AttributeListSyntax>> attributeLists;
				switch (parent) {
					case BaseTypeDeclarationSyntax parentBase:
						attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(parentBase.AttributeLists);
						break;
					case DelegateDeclarationSyntax delegateDecl:
						attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(delegateDecl.AttributeLists);
						break;
					case EnumMemberDeclarationSyntax enumDecl:
						attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(enumDecl.AttributeLists);
						break;
					case BaseFieldDeclarationSyntax fieldDecl:
						attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(fieldDecl.AttributeLists);
						break;
					case BaseMethodDeclarationSyntax methodDecl:
						attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(methodDecl.AttributeLists);
						break;
					case BasePropertyDeclarationSyntax propDecl:
						attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(propDecl.AttributeLists);
						break;
					default:
						attributeLists = null;
						break;
				}
				// An empty attribute list collection makes LastOrDefault return null, which sends
				// control to the first-token fallback.
				AttributeListSyntax lastList = attributeLists != null ? attributeLists.Value.LastOrDefault() : null;
				if (lastList != null) {
					return lastList.GetLastToken().GetNextToken();
				}
				return parent.GetFirstToken();
			}
		}

		[Serializable]
		internal sealed class IsIndentedNode : FSharpFunc<SyntaxNode, bool> {
			public FSharpFunc<SyntaxNode, bool> isLocalFunction;

			internal IsIndentedNode(FSharpFunc<SyntaxNode, bool> isLocalFunction) {
				this.isLocalFunction = isLocalFunction;
			}

			/// <summary>
			/// Type tests use reflection, so a node matches when its runtime type is the base type
			/// or derives from it; BlockSyntax is excluded explicitly even though it is a
			/// statement.
			/// </summary>
			public override bool Invoke(SyntaxNode node) {
				var nodeType = node.GetType();
				var statementSytnaxType = typeof(StatementSyntax);
				var isTypeStatementSyntax = (nodeType == (statementSytnaxType) || nodeType.IsSubclassOf(statementSytnaxType))
											&& nodeType != typeof(BlockSyntax);
				var isTypeMemberDeclarationSyntax = (nodeType == typeof(MemberDeclarationSyntax)
													 || nodeType.IsSubclassOf(typeof(MemberDeclarationSyntax)))
													|| nodeType == typeof(AccessorDeclarationSyntax)
													|| nodeType.IsSubclassOf(typeof(AccessorDeclarationSyntax));
				// Short-circuit evaluation means the injected local-function predicate runs only
				// when the node is neither a statement nor a member or accessor declaration.
				var isTypeLocallFunction = isTypeStatementSyntax || isTypeMemberDeclarationSyntax || isLocalFunction.Invoke(node);
				if (isTypeLocallFunction) {
					return true;
				}

				var parent = node.Parent;
				if (node != null && parent != null) {
					// Covers object and collection initializer entries, e.g. X = 1 inside new C {
					// X = 1 }, whose direct parent is the InitializerExpressionSyntax.
					if (node is AssignmentExpressionSyntax && parent is InitializerExpressionSyntax) {
						return true;
					}
					return false;
				}
				return false;
			}
		}

		[Serializable]
		internal sealed class ParentAnchorSelector : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
			public SyntaxToken token;
			public FSharpFunc<SyntaxNode, bool> isLocalFunction;

			internal ParentAnchorSelector(SyntaxToken token, FSharpFunc<SyntaxNode, bool> isLocalFunction) {
				this.token = token;
				this.isLocalFunction = isLocalFunction;
			}

			/// <summary>
			/// Checks run in order and the first match wins; a parent that none of them accept
			/// yields None.
			/// </summary>
			public override FSharpOption<SyntaxNode> Invoke(SyntaxNode parent) {
				if (parent is ConstructorInitializerSyntax constructorInitializer) {
					// For ": base(x)", the colon anchors to the constructor declaration that owns
					// the initializer, while any other token of the initializer anchors to the
					// initializer itself.
					var isColon = constructorInitializer.ColonToken == token;
					SyntaxNode anchor = isColon ? constructorInitializer.Parent : constructorInitializer;
					return FSharpOption<SyntaxNode>.Some(anchor);
				}
				if (parent is ExpressionSyntax expression) {
					return FSharpOption<SyntaxNode>.Some(expression);
				}
				if (parent is MemberDeclarationSyntax memberDeclaration) {
					return FSharpOption<SyntaxNode>.Some(memberDeclaration);
				}
				if (parent is AccessorDeclarationSyntax accessorDeclaration) {
					return FSharpOption<SyntaxNode>.Some(accessorDeclaration);
				}
				if (isLocalFunction.Invoke(parent)) {
					return FSharpOption<SyntaxNode>.Some(parent);
				}
				return null;
			}
		}

		[Serializable]
		internal sealed class PredicateAdapter : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
			public FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> predicate;

			internal PredicateAdapter(FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> predicate) {
				this.predicate = predicate;
			}

			public override FSharpOption<SyntaxNode> Invoke(SyntaxNode parent) {
				// Forwards to the wrapped function unchanged; despite the field name it returns an
				// optional node, not a bool.
				return predicate.Invoke(parent);
			}
		}

		[Serializable]
		internal sealed partial class DeclaredNameTokenFunc : FSharpFunc<Unit, FSharpOption<SyntaxToken>> {
			/// <summary>
			/// Captured function that maps a node to a token, stored alongside parentNode when the
			/// thunk is created.
			/// </summary>
			public FSharpFunc<SyntaxNode, SyntaxToken> getLocalFunctionIdent;
			public SyntaxNode parentNode;

			internal DeclaredNameTokenFunc(FSharpFunc<SyntaxNode, SyntaxToken> getLocalFunctionIdent, SyntaxNode parentNode) {
				this.getLocalFunctionIdent = getLocalFunctionIdent;
				this.parentNode = parentNode;
			}
		}
	}
}
