/*
 * Finds an anchor token for formatting: starting from a token, it climbs the syntax tree to an
 * enclosing statement, block, if statement, initializer or declaration and takes a leading token
 * there. The logic is written as closure classes that derive from FSharpFunc and are combined
 * through the F# Option and Seq module functions, where a null FSharpOption means None.
 * ResolveTokenAnchor does the main dispatch. The other classes find ancestors, skip attribute
 * lists, or decide which nodes count as boundaries. State is limited to values captured through
 * constructors into public fields.
 */
using System;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core {
	static public partial class FormattingTrivia {
		/// <summary>
		/// Forwards each call to the wrapped function unchanged, giving the result of
		/// TopIfStatementBinder2 its own closure type.
		/// </summary>
		internal sealed class IfStatementFunc : FSharpFunc<IfStatementSyntax, IfStatementSyntax> {
			public FSharpFunc<IfStatementSyntax, IfStatementSyntax> InnerFunc;

			internal IfStatementFunc(FSharpFunc<IfStatementSyntax, IfStatementSyntax> innerFunc) {
				this.InnerFunc = innerFunc;
			}

			public override IfStatementSyntax Invoke(IfStatementSyntax ifStatement) {
				return InnerFunc.Invoke(ifStatement);
			}
		}

		/// <summary>
		/// Curried two-step function: the first Invoke passes the if statement to the captured
		/// finder and wraps the function it returns, so InvokeFast(binder, a, b) works out to
		/// finder(a)(b).
		/// </summary>
		internal sealed class TopIfStatementBinder2 : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> {
			public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;

			internal TopIfStatementBinder2(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner) {
				this.getTopIfStatementInner = getTopIfStatementInner;
			}

			public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax ifStatement) {
				FSharpFunc<IfStatementSyntax, IfStatementSyntax> inner = getTopIfStatementInner.Invoke(ifStatement);
				return new IfStatementFunc(inner);
			}
		}

		internal sealed class GetFirstTokenOption2 : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> {
			internal GetFirstTokenOption2() {
			}

			public override FSharpOption<SyntaxToken> Invoke(SyntaxNode node) {
				// The four false flags leave out zero-width, skipped, directive and
				// documentation-comment tokens; the result is always Some.
				return FSharpOption<SyntaxToken>.Some(node.GetFirstToken(false, false, false, false));
			}
		}

		internal sealed class StatementPredicate {
			public StatementPredicate() {
			}

			internal bool Invoke(SyntaxNode node) {
				return node is StatementSyntax;
			}
		}

		internal sealed class FirstStatementAncestor2 : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
			internal FirstStatementAncestor2() {
			}

			public override FSharpOption<SyntaxNode> Invoke(SyntaxNode node) {
				// Walks from the node itself upward, also ascending out of structured trivia (the
				// true flag); with no statement found this yields Some(null), which callers turn
				// back into null through DefaultArg.
				return FSharpOption<SyntaxNode>.Some(node.AncestorsAndSelf(true).FirstOrDefault(new Func<SyntaxNode, bool>(new StatementPredicate().Invoke)));
			}
		}

		internal sealed class NodeFirstTokenOption : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> {
			internal NodeFirstTokenOption() {
			}

			public override FSharpOption<SyntaxToken> Invoke(SyntaxNode node) {
				return FSharpOption<SyntaxToken>.Some(node.GetFirstToken(false, false, false, false));
			}
		}

		/// <summary>
		/// Deferred computation taking Unit that yields (anchor token or None, true, Kind); Kind is
		/// passed through untouched and the middle item is constant.
		/// </summary>
		internal sealed class ResolveTokenAnchor : FSharpFunc<Unit, Tuple<FSharpOption<SyntaxToken>, bool, int>> {
			public SyntaxToken Token;
			public int Kind;

			internal ResolveTokenAnchor(SyntaxToken token, int kind) {
				this.Token = token;
				this.Kind = kind;
			}

			/// <summary>
			/// Dispatches on the node that FirstStatementAncestor returns for the token's parent.
			/// No node leads to a search over the ancestors. A block delegates to BlockAnchorToken.
			/// An if statement anchors at the first token of the if returned through
			/// OuterIfStatementFinder. Any other node anchors at the first token of the nearest
			/// statement ancestor. A token without a parent gets None, because it reaches the first
			/// branch with a null parent.
			/// </summary>
			public override Tuple<FSharpOption<SyntaxToken>, bool, int> Invoke(Unit unitVar) {
				SyntaxNode parent = Token.Parent;
				FSharpOption<SyntaxNode> statementOption = (object)parent != null ? new FirstStatementAncestor().Invoke(parent) : null;
				// Both None (null) and Some(null) become null here.
				SyntaxNode topNode = Operators.DefaultArg<SyntaxNode>(statementOption, null);
				FSharpOption<SyntaxToken> outerToken;
				if ((object)topNode == null) {
					FSharpFunc<SyntaxNode, bool> neverMatches = new NeverMatches();
					parent = Token.Parent;
					// Takes the first node, from the parent upward, that IsBreakableNode built
					// around NeverMatches accepts, then maps it to a token with
					// GetTokenAfterAttributes; with no match the result stays None.
					outerToken = (object)parent != null ? OptionModule.Map<SyntaxNode, SyntaxToken>(new GetTokenAfterAttributes(), SeqModule.TryFind<SyntaxNode>(new IsBreakableNode(neverMatches), parent.AncestorsAndSelf(true))) : null;
				} else {
					BlockSyntax block = topNode as BlockSyntax;
					if (block != null) {
						FSharpFunc<Unit, FSharpOption<SyntaxToken>> blockAnchor = new BlockAnchorToken(block);
						outerToken = blockAnchor.Invoke(null);
					} else {
						IfStatementSyntax ifStatement = topNode as IfStatementSyntax;
						if (ifStatement != null) {
							FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> outerIfFinder = new OuterIfStatementFinder();
							// Both curried arguments are the same if statement, so the finder is
							// called as finder(ifStatement)(ifStatement).
							SyntaxNode topIf = FSharpFunc<IfStatementSyntax, IfStatementSyntax>.InvokeFast<IfStatementSyntax>(new TopIfStatementBinder2(outerIfFinder), ifStatement, ifStatement);
							outerToken = (object)topIf != null ? new GetFirstTokenOption2().Invoke(topIf) : null;
						} else {
							SyntaxNode tokenParent = Token.Parent;
							// Looks up the nearest StatementSyntax from the token's parent, so for
							// a token inside `return x + 1;` the anchor is the `return` keyword.
							FSharpOption<SyntaxNode> statementAncestor = (object)tokenParent != null ? new FirstStatementAncestor2().Invoke(tokenParent) : null;
							SyntaxNode statement = Operators.DefaultArg<SyntaxNode>(statementAncestor, null);
							outerToken = (object)statement != null ? new NodeFirstTokenOption().Invoke(statement) : null;
						}
					}
				}
				return new Tuple<FSharpOption<SyntaxToken>, bool, int>(outerToken, true, Kind);
			}
		}

		internal sealed class ExpressionPredicate {
			public ExpressionPredicate() {
			}

			internal bool Invoke(SyntaxNode node) {
				return node is ExpressionSyntax;
			}
		}

		internal sealed class FirstExpressionAncestor2 : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
			internal FirstExpressionAncestor2() {
			}

			public override FSharpOption<SyntaxNode> Invoke(SyntaxNode node) {
				// Same upward walk as FirstStatementAncestor2 but for the nearest
				// ExpressionSyntax; gives Some(null) when there is none.
				return FSharpOption<SyntaxNode>.Some(node.AncestorsAndSelf(true).FirstOrDefault(new Func<SyntaxNode, bool>(new ExpressionPredicate().Invoke)));
			}
		}

		internal sealed class InitializerPredicate {
			public InitializerPredicate() {
			}

			internal bool Invoke(SyntaxNode node) {
				return node is InitializerExpressionSyntax;
			}
		}

		internal sealed class CapturedNodeFirstToken2 : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> {
			public SyntaxNode Node;

			internal CapturedNodeFirstToken2(SyntaxNode node) {
				this.Node = node;
			}

			/// <summary>
			/// Ignores its argument and returns the first token of the node captured at
			/// construction.
			/// </summary>
			public override FSharpOption<SyntaxToken> Invoke(SyntaxNode initializer) {
				return FSharpOption<SyntaxToken>.Some(Node.GetFirstToken(false, false, false, false));
			}
		}

		internal sealed class InitializerFirstToken : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> {
			internal InitializerFirstToken() {
			}

			/// <summary>
			/// Returns the first token of the node itself, not of the initializer; the initializer
			/// lookup only decides between Some and None. For the `X` identifier in `new C { X = 1
			/// }` the result is `X`, while a node outside any initializer expression gives None.
			/// </summary>
			public override FSharpOption<SyntaxToken> Invoke(SyntaxNode node) {
				SyntaxNode initializer = node.AncestorsAndSelf(true).FirstOrDefault(new Func<SyntaxNode, bool>(new InitializerPredicate().Invoke));
				FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> firstToken = new CapturedNodeFirstToken2(node);
				if ((object)initializer != null)
					return firstToken.Invoke(initializer);
				return null;
			}
		}

		internal sealed class AttributeEndToken : FSharpFunc<SyntaxNode, SyntaxToken> {
			internal AttributeEndToken() {
			}

			/// <summary>
			/// For a type, delegate, enum member, field, method or property declaration, returns
			/// the token after the last attribute list, e.g. `public` in `[Obsolete] public void
			/// M() {}`; declarations without attributes, and all other nodes, give their first
			/// token.
			/// </summary>
			public override SyntaxToken Invoke(SyntaxNode parent) {
				FSharpOption<SyntaxList<AttributeListSyntax>> attributeLists;
				if (parent is BaseTypeDeclarationSyntax)
					attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(((BaseTypeDeclarationSyntax)parent).AttributeLists);
				else if (parent is DelegateDeclarationSyntax)
					attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(((DelegateDeclarationSyntax)parent).AttributeLists);
				else if (parent is EnumMemberDeclarationSyntax)
					attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(((EnumMemberDeclarationSyntax)parent).AttributeLists);
				else if (parent is BaseFieldDeclarationSyntax)
					attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(((BaseFieldDeclarationSyntax)parent).AttributeLists);
				else if (parent is BaseMethodDeclarationSyntax)
					attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(((BaseMethodDeclarationSyntax)parent).AttributeLists);
				else if (parent is BasePropertyDeclarationSyntax)
					attributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(((BasePropertyDeclarationSyntax)parent).AttributeLists);
				else
					attributeLists = null;
				// LastOrDefault on an empty list gives null, which falls through to the
				// first-token return.
				AttributeListSyntax attributeList = (object)attributeLists != null ? attributeLists.Value.LastOrDefault() : null;
				if ((object)attributeList != null)
					return attributeList.GetLastToken(false, false, false, false).GetNextToken(false, false, false, false);
				return parent.GetFirstToken(false, false, false, false);
			}
		}

		/// <summary>
		/// Predicate that marks nodes at which an upward search over ancestors can stop.
		/// </summary>
		internal sealed class IsStatementBoundary : FSharpFunc<SyntaxNode, bool> {
			public FSharpFunc<SyntaxNode, bool> isLocalFunction;

			internal IsStatementBoundary(FSharpFunc<SyntaxNode, bool> isLocalFunction) {
				this.isLocalFunction = isLocalFunction;
			}

			static bool IsOrDerivesFrom(Type type, Type baseType) {
				return type == baseType || type.IsSubclassOf(baseType);
			}

			/// <summary>
			/// Tests the runtime type through reflection: any StatementSyntax type except
			/// BlockSyntax itself, any member or accessor declaration, or whatever the captured
			/// isLocalFunction accepts. An assignment whose direct parent is an initializer, such
			/// as `X = 1` in `new C { X = 1 }`, also counts; everything else, including a node with
			/// no parent, is false.
			/// </summary>
			public override bool Invoke(SyntaxNode node) {
				Type type = node.GetType();
				// A block on its own never counts as a boundary, unlike every other statement
				// type.
				bool isStatement = IsOrDerivesFrom(type, typeof(StatementSyntax)) && type != typeof(BlockSyntax);
				if (isStatement
					|| IsOrDerivesFrom(type, typeof(MemberDeclarationSyntax))
					|| IsOrDerivesFrom(type, typeof(AccessorDeclarationSyntax))
					|| isLocalFunction.Invoke(node))
					return true;
				SyntaxNode parent = node.Parent;
				if ((object)node != null && (object)parent != null)
					return node is AssignmentExpressionSyntax && parent is InitializerExpressionSyntax;
				return false;
			}
		}

		internal sealed partial class ColonAwareParentFinder : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
			/// <summary>
			/// Token and local-function predicate captured once through the constructor.
			/// </summary>
			public SyntaxToken Token;
			public FSharpFunc<SyntaxNode, bool> isLocalFunction;

			internal ColonAwareParentFinder(SyntaxToken token, FSharpFunc<SyntaxNode, bool> isLocalFunction) {
				this.Token = token;
				this.isLocalFunction = isLocalFunction;
			}
		}
	}
}
