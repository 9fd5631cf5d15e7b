/*
 * Builds the whitespace trivia that indents a token by finding an anchor token in the syntax tree,
 * reading that anchor's current column, and adding a number of indentation steps.
 * CreateIndentTrivia picks the anchor search from the tag of the Indent's basedOn value. Each
 * search returns the same triple: an optional anchor token, a flag that adds the indent-map value
 * of the token's parent, and the step count. The column comes from context.syntaxTokenStream and
 * any extra indent from context.indentMap. The remaining helpers walk ancestors and else-if
 * chains.
 */
using System;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using DevExpress.SolriNex.Formatting.Core;
using DevExpress.CodeAnalysis.Workspaces.Formatting;
using Microsoft.CodeAnalysis.CSharp.Formatting;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace TriviaFormatting {
	internal static partial class TriviaFormatter {
		/// <summary>
		/// Takes the first node in the ancestors-or-self of the token's parent that
		/// AnchorCandidateSelector (built from the token and service.Item1) selects, then chooses
		/// an anchor by node kind. The flag is always false, so the parent's mapped indent is never
		/// added for this anchor.
		/// </summary>
		internal static Tuple<FSharpOption<SyntaxToken>, bool, int> GetAlignmentAnchorToken(SyntaxToken token, int kind_1, Tuple<FSharpFunc<SyntaxNode, bool>, FSharpFunc<SyntaxNode, SyntaxToken>> service, Unit unitVar) {
			var f = service.Item1;
			FSharpFunc<SyntaxNode, SyntaxToken> get_token = service.Item2;
			var parent = token.Parent;
			// With no parent, node stays null, every type test below fails, and
			// GetDeclarationIdentifier receives a null node.
			var node = (parent != null) ? Operators.DefaultArg<SyntaxNode>(SeqModule.TryPick<SyntaxNode, SyntaxNode>(new AnchorCandidateSelector(token, f), parent.AncestorsAndSelf(true)), null) : null;
			FSharpOption<SyntaxToken> id;
			var constructorInitializerSyntax = node as ConstructorInitializerSyntax;
			if (constructorInitializerSyntax != null) {
				var constructor = constructorInitializerSyntax;
				id = FSharpOption<SyntaxToken>.Some(((CSharpSyntaxNode)(constructor)).GetFirstToken(false, false, false, false));
			} else {
				var invocationExpressionSyntax = node as InvocationExpressionSyntax;
				if (invocationExpressionSyntax != null) {
					var invocation = invocationExpressionSyntax;
					// Anchors on the first token of the invoked expression, so for `a.b(x)` the
					// anchor is `a`.
					id = FSharpOption<SyntaxToken>.Some(((CSharpSyntaxNode)(invocation.Expression)).GetFirstToken(false, false, false, false));
				} else {
					var memberAccessExpressionSyntax = node as MemberAccessExpressionSyntax;
					if (memberAccessExpressionSyntax != null) {
						var memberAccess = memberAccessExpressionSyntax;
						id = FSharpOption<SyntaxToken>.Some(((CSharpSyntaxNode)(memberAccess.Expression)).GetFirstToken(false, false, false, false));
					} else {
						var parenthesizedLambdaExpressionSyntax = node as ParenthesizedLambdaExpressionSyntax;
						if (parenthesizedLambdaExpressionSyntax != null) {
							var lambda = parenthesizedLambdaExpressionSyntax;
							id = FSharpOption<SyntaxToken>.Some(((CSharpSyntaxNode)(lambda)).GetFirstToken(false, false, false, false));
						} else {
							var anonymousMethodExpressionSyntax = node as AnonymousMethodExpressionSyntax;
							if (anonymousMethodExpressionSyntax != null) {
								var amethod = anonymousMethodExpressionSyntax;
								// Uses the delegate keyword rather than the first token, which
								// would be `async` for an async anonymous method.
								id = FSharpOption<SyntaxToken>.Some(amethod.DelegateKeyword);
							} else {
								var initializerExpressionSyntax = node as InitializerExpressionSyntax;
								if (initializerExpressionSyntax != null) {
									var initializer = initializerExpressionSyntax;
									// Reuses parent for the initializer's own parent, so the test
									// below looks at the node that owns the initializer.
									parent = ((SyntaxNode)(initializer)).Parent;
									if (!LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<SyntaxNode>(parent, null)) {
										var parenode = initializer;
										// For `new List<int> { 1 }`, the anchor is the first token
										// of the owning creation expression, `new`.
										id = FSharpOption<SyntaxToken>.Some(((SyntaxNode)(parenode)).Parent.GetFirstToken(false, false, false, false));
									} else {
										id = GetDeclarationIdentifier(get_token, node, null);
									}
								} else {
									id = GetDeclarationIdentifier(get_token, node, null);
								}
							}
						}
					}
				}
			}
			return new Tuple<FSharpOption<SyntaxToken>, bool, int>(id, false, kind_1);
		}
		/// <summary>
		/// Finds the nearest ancestor-or-self of the token's parent accepted by IsListNodePredicate
		/// and anchors on the first token of that list's first item. The token must have a parent,
		/// because token.Parent is dereferenced here.
		/// </summary>
		internal static Tuple<FSharpOption<SyntaxToken>, bool, int> GetFirstListItemAnchor(SyntaxToken token, int kind_1, Unit unitVar) {
			var node = Operators.DefaultArg<SyntaxNode>(SeqModule.TryFind<SyntaxNode>(new IsListNodePredicate(), token.Parent.AncestorsAndSelf(true)), null);
			SyntaxNode n1;
			var parameterListSyntax = node as ParameterListSyntax;
			if (parameterListSyntax != null) {
				var p = parameterListSyntax;
				n1 = ((BaseParameterListSyntax)(p)).Parameters.FirstOrDefault<ParameterSyntax>();
			} else {
				var bracketedParameterListSyntax = node as BracketedParameterListSyntax;
				if (bracketedParameterListSyntax != null) {
					var p1 = bracketedParameterListSyntax;
					n1 = ((BaseParameterListSyntax)(p1)).Parameters.FirstOrDefault<ParameterSyntax>();
				} else {
					var argumentListSyntax = node as ArgumentListSyntax;
					if (argumentListSyntax != null) {
						var a = argumentListSyntax;
						n1 = ((BaseArgumentListSyntax)(a)).Arguments.FirstOrDefault<ArgumentSyntax>();
					} else {
						var bracketedArgumentListSyntax = node as BracketedArgumentListSyntax;
						if (bracketedArgumentListSyntax != null) {
							var a_1 = bracketedArgumentListSyntax;
							n1 = ((BaseArgumentListSyntax)(a_1)).Arguments.FirstOrDefault<ArgumentSyntax>();
						} else {
							var initializerExpressionSyntax = node as InitializerExpressionSyntax;
							if (initializerExpressionSyntax != null) {
								var i = initializerExpressionSyntax;
								n1 = i.Expressions.FirstOrDefault<ExpressionSyntax>();
							} else {
								var baseListSyntax = node as BaseListSyntax;
								if (baseListSyntax != null) {
									var b = baseListSyntax;
									n1 = b.Types.FirstOrDefault<BaseTypeSyntax>();
								} else {
									// Any other kind, including no match, leaves no item and
									// therefore no anchor.
									n1 = null;
								}
							}
						}
					}
				}
			}
			var n = n1;
			FSharpOption<SyntaxToken> id;
			// An empty list makes FirstOrDefault return null, so id is None and the caller later
			// uses column 0.
			if (n != null) {
				id = FSharpOption<SyntaxToken>.Some(n.GetFirstToken(false, false, false, false));
			} else {
				id = null;
			}
			return new Tuple<FSharpOption<SyntaxToken>, bool, int>(id, false, kind_1);
		}
		/// <summary>
		/// Returns the member-access mapping function produced by MemberAccessChainFlattener for
		/// expr.
		/// </summary>
		internal static FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> CreateMemberAccessMapper(SyntaxNode expr) {
			return new MemberAccessChainFlattener(expr);
		}
		internal static FSharpOption<SyntaxToken> GetOperatorToken(MemberAccessExpressionSyntax _arg1) {
			// Applies the two-argument function from MemberAccessChainWrapperFactory with _arg1 as
			// both arguments, then returns the resulting node's operator token (the dot) when the
			// result is not null.
			var memberAccess = FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>.InvokeFast<MemberAccessExpressionSyntax>(new MemberAccessChainWrapperFactory(), _arg1, _arg1);
			if (memberAccess != null) {
				return FSharpOption<SyntaxToken>.Some(memberAccess.OperatorToken);
			}
			return null;
		}
		/// <summary>
		/// Cast of user to UserTrivia.Indent throws for any other UserTrivia case, so callers must
		/// pass only indent trivia.
		/// </summary>
		internal static SyntaxTrivia CreateIndentTrivia(FormattingContext context, UserTrivia user, SyntaxToken token, Unit unitVar) {
			var indent = (UserTrivia.Indent)(user);
			var basedOn = indent.item.Item1;
			var kind_1 = indent.item.Item2;
			var tabSettings = context.tabSettings;
			var service = context.service;
			var f = service.Item1;
			Tuple<FSharpOption<SyntaxToken>, bool, int> cmt;
			// Tags 1 to 5 select the anchor searches below; tag 0 and any other tag fall to the
			// default top-expression search.
			switch (basedOn.Tag) {
				case 1:
					cmt = ResolveTokenContext(token, kind_1, null);
					break;
				case 2:
					{
						// Case 2 is the only branch that returns true for the flag, so only here
						// can the indent map add to the steps.
						var parent = token.Parent;
						var node_1 = Operators.DefaultArg<SyntaxNode>((parent != null) ? FindEnclosingBlockOrSelf(parent) : null, null);
						FSharpOption<SyntaxToken> u;
						var initializerExpressionSyntax = node_1 as InitializerExpressionSyntax;
						FSharpOption<SyntaxToken> all;
						if (initializerExpressionSyntax != null) {
							var initializer = initializerExpressionSyntax;
							// Only an initializer with a parent is checked for the local-function
							// anchor; every other enclosing node yields None.
							all = (((SyntaxNode)(initializer)).Parent != null) ? GetFirstTokenIfInLocalFunction(((SyntaxNode)(initializer)).Parent) : null;
						} else {
							all = null;
						}
						u = all;
						FSharpOption<SyntaxToken> and;
						if (u != null) {
							var t = u.Value;
							and = FSharpOption<SyntaxToken>.Some(t);
						} else {
							// Without that anchor, takes the first ancestor matching
							// AncestorTokenPredicate(f) and maps it through AttributeListEndToken;
							// token.Parent must be non-null here.
							and = OptionModule.Map<SyntaxNode, SyntaxToken>(new AttributeListEndToken(), SeqModule.TryFind<SyntaxNode>(new AncestorTokenPredicate(f), token.Parent.AncestorsAndSelf(true)));
						}
						cmt = new Tuple<FSharpOption<SyntaxToken>, bool, int>(and, true, kind_1);
						break;
					}
				case 3:
					cmt = GetAlignmentAnchorToken(token, kind_1, service, null);
					break;
				case 4:
					cmt = GetFirstListItemAnchor(token, kind_1, null);
					break;
				case 5: {
					var node_2 = token.Parent;
					MemberAccessExpressionSyntax n1;
					// Only a parent of kind SimpleMemberAccessExpression, such as `a.b`, gives an
					// anchor, namely its operator token.
					if (!LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<SyntaxNode>(node_2, null)) {
						var s = Microsoft.CodeAnalysis.CSharp.CSharpExtensions.Kind(node_2);
						if (s == SyntaxKind.SimpleMemberAccessExpression) {
							var obj = node_2;
							n1 = (!LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<MemberAccessExpressionSyntax>(obj)) ? null : ((MemberAccessExpressionSyntax)(obj));
						} else {
							n1 = null;
						}
					} else {
						n1 = null;
					}
					var memberAccessExpressionSyntax = n1;
					cmt = new Tuple<FSharpOption<SyntaxToken>, bool, int>((memberAccessExpressionSyntax != null) ? GetOperatorToken(memberAccessExpressionSyntax) : null, false, kind_1);
					break;
				}
				case 0:
				default:
					{
						var parent = token.Parent;
						// Finds the first matching ancestor-or-self and anchors on the first token
						// of its top expression.
						var node = Operators.DefaultArg<SyntaxNode>((parent != null) ? FindFirstAncestorOrSelf(parent) : null, null);
						cmt = new Tuple<FSharpOption<SyntaxToken>, bool, int>((node != null) ? GetFirstTokenOfTopExpression(node) : null, false, kind_1);
						break;
					}
			}
			var i = cmt;
			var u1 = i.Item1;
			var b = i.Item2;
			var x = i.Item3;
			int num;
			FSharpOption<SyntaxToken> t1;
			// With no anchor, column is 0, so the indent is measured from the start of the line.
			if (u1 == null) {
				num = 0;
			} else {
				t1 = u1;
				num = context.syntaxTokenStream.GetCurrentColumn(t1.Value);
			}
			var column = num;
			int num1;
			// A step count of 0 suppresses the mapped indent even when the flag is true.
			switch (x) {
				case 0:
					num1 = 0;
					break;
				default:
					if (b) {
						num1 = context.indentMap.GetIndent.Invoke(token.Parent);
					} else {
						num1 = 0;
					}
					break;
			}
			// Example: an anchor at column 8, x = 1, flag false and IndentationSize 4 give 8 + 4 *
			// 1 = 12 columns, rendered by tabSettings.
			var num2 = (x + num1);
			return SyntaxFactory.SyntaxTrivia(SyntaxKind.WhitespaceTrivia, tabSettings.GetIndentationString(column + tabSettings.IndentationSize * num2));
		}
		/// <summary>
		/// Always returns Some, even when FirstOrDefault finds nothing, so callers must test the
		/// wrapped node for null.
		/// </summary>
		internal static FSharpOption<SyntaxNode> FindNearestAncestorOrSelf2(SyntaxNode _arg1) {
			return FSharpOption<SyntaxNode>.Some(Enumerable.FirstOrDefault<SyntaxNode>(_arg1.AncestorsAndSelf(true), new Func<SyntaxNode, bool>(new AncestorPredicate2().Invoke)));
		}
		internal static FSharpOption<SyntaxToken> GetTopExpressionFirstToken(SyntaxNode _arg1) {
			SyntaxNode expr;
			// A binary expression climbs through getTopExpressionOfType and an assignment through
			// getTopExpressionOfTypeCond with AssignmentPredicate; any other node is its own top
			// expression.
			if (_arg1 as BinaryExpressionSyntax != null) {
				expr = SyntaxUtils.getTopExpressionOfType<BinaryExpressionSyntax>(_arg1, _arg1);
			} else if (_arg1 as AssignmentExpressionSyntax != null) {
				expr = SyntaxUtils.getTopExpressionOfTypeCond<AssignmentExpressionSyntax>(_arg1, _arg1, new AssignmentPredicate());
			} else {
				expr = _arg1;
			}
			var s = expr;
			if (s != null) {
				return FSharpOption<SyntaxToken>.Some(s.GetFirstToken(false, false, false, false));
			}
			return null;
		}
		/// <summary>
		/// Like FindNearestAncestorOrSelf2, but uses IsStatementNodePredicate, and again wraps a
		/// possibly null node in Some.
		/// </summary>
		internal static FSharpOption<SyntaxNode> FindNearestSelectingAncestor(SyntaxNode _arg1) {
			return FSharpOption<SyntaxNode>.Some(Enumerable.FirstOrDefault<SyntaxNode>(_arg1.AncestorsAndSelf(true), new Func<SyntaxNode, bool>(new IsStatementNodePredicate().Invoke)));
		}
		/// <summary>
		/// Climbs an else-if chain: while stmt is an if whose parent is an else clause, it moves to
		/// the if that owns that else. Example: starting at `if (b)` in `if (a) {} else if (b) {}`,
		/// the walk reaches `if (a)`, whose parent is not an else clause, and returns it. A non-if
		/// stmt returns result unchanged.
		/// </summary>
		internal static IfStatementSyntax FindOutermostIfOfElseChain(SyntaxNode stmt, IfStatementSyntax result) {
			while (true) {
				IfStatementSyntax ifStatementSyntax;
				if ((ifStatementSyntax = (stmt as IfStatementSyntax)) != null) {
					var ifStmt = ifStatementSyntax;
					SyntaxNode parent = ((SyntaxNode)(ifStmt)).Parent;
					ElseClauseSyntax elseClauseSyntax;
					if ((elseClauseSyntax = (parent as ElseClauseSyntax)) != null) {
						var e = elseClauseSyntax;
						SyntaxNode parent_1 = ((SyntaxNode)(e)).Parent;
						result = ifStmt;
						stmt = parent_1;
						continue;
					}
					result = ifStmt;
				}
				return result;
			}
		}
		/// <summary>
		/// Follows the same upward else-if walk as FindOutermostIfOfElseChain and returns the same
		/// if statement for the same input.
		/// </summary>
		internal static IfStatementSyntax FindTopmostIfOfElseChain(SyntaxNode stmt, IfStatementSyntax result) {
			while (true) {
				IfStatementSyntax ifStatementSyntax;
				if ((ifStatementSyntax = (stmt as IfStatementSyntax)) != null) {
					var ifStmt = ifStatementSyntax;
					SyntaxNode parent = ((SyntaxNode)(ifStmt)).Parent;
					ElseClauseSyntax elseClauseSyntax;
					if ((elseClauseSyntax = (parent as ElseClauseSyntax)) != null) {
						var e = elseClauseSyntax;
						SyntaxNode parent_1 = ((SyntaxNode)(e)).Parent;
						result = ifStmt;
						stmt = parent_1;
						continue;
					}
					result = ifStmt;
				}
				return result;
			}
		}
    }
}
