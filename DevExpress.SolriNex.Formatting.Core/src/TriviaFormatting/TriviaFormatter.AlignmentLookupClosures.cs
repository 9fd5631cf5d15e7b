/*
 * Holds small function objects, each a subclass of FSharpFunc, that TriviaFormatter hands to F#
 * list and option helpers when it looks for alignment targets and rebuilds trivia. Some are
 * predicates that classify syntax nodes (statements, members, list-like nodes). One finds the
 * first token after a declaration's attributes. Others chain member-access lookups through
 * MatchMemberAccess, turn UserTrivia values into Roslyn SyntaxTrivia, or tag trivia with a
 * TriviaKind. Values captured by constructors (a local-function predicate, a token, a formatting
 * context, a dictionary) sit in public fields and are read on every Invoke.
 */
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;

namespace TriviaFormatting
{
	internal static partial class TriviaFormatter
	{
		internal sealed partial class InitializerFilter
		{
			/// <summary>
			/// Roslyn uses this one node type for object, collection, array and complex-element
			/// initializers, so all of them pass.
			/// </summary>
			internal bool Invoke(SyntaxNode n)
			{
				return n is InitializerExpressionSyntax;
			}
		}

		/// <summary>
		/// Returns the first token of a declaration after its attribute lists. For example,
		/// `[Obsolete] public int X;` yields `public`. A parent with no attributes, or of a kind
		/// not listed below, yields its own first token.
		/// </summary>
		internal sealed class AttributeListEndToken2 : FSharpFunc<SyntaxNode, SyntaxToken>
		{
			internal AttributeListEndToken2()
			{
			}

			public override SyntaxToken Invoke(SyntaxNode parent)
			{
				// Stays None when the parent is not one of the attributed declaration kinds tested
				// below, such as a statement or a parameter.
				FSharpOption<SyntaxList<AttributeListSyntax>> oal;
				if (parent is BaseTypeDeclarationSyntax)
				{
					BaseTypeDeclarationSyntax base0 = (BaseTypeDeclarationSyntax)parent;
					oal = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(base0.AttributeLists);
				}
				else
				{
					if (parent is DelegateDeclarationSyntax)
					{
						DelegateDeclarationSyntax del = (DelegateDeclarationSyntax)parent;
						oal = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(del.AttributeLists);
					}
					else
					{
						if (parent is EnumMemberDeclarationSyntax)
						{
							EnumMemberDeclarationSyntax enm = (EnumMemberDeclarationSyntax)parent;
							oal = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(enm.AttributeLists);
						}
						else
						{
							if (parent is BaseFieldDeclarationSyntax)
							{
								BaseFieldDeclarationSyntax fld = (BaseFieldDeclarationSyntax)parent;
								oal = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(fld.AttributeLists);
							}
							else
							{
								if (parent is BaseMethodDeclarationSyntax)
								{
									BaseMethodDeclarationSyntax method = (BaseMethodDeclarationSyntax)parent;
									oal = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(method.AttributeLists);
								}
								else
								{
									if (parent is BasePropertyDeclarationSyntax)
									{
										BasePropertyDeclarationSyntax pr = (BasePropertyDeclarationSyntax)parent;
										oal = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(pr.AttributeLists);
									}
									else
									{
										// In F#, None is represented as null, which the check
										// below relies on.
										oal = null;
									}
								}
							}
						}
					}
				}
				FSharpOption<SyntaxList<AttributeListSyntax>> a = oal;
				AttributeListSyntax attrlst;
				if (a != null)
				{
					SyntaxList<AttributeListSyntax> al = a.Value;
					// LastOrDefault gives null for an empty list, so a declaration with zero
					// attribute lists falls through to GetFirstToken.
					attrlst = al.LastOrDefault();
				}
				else
				{
					attrlst = null;
				}
				AttributeListSyntax lst0 = attrlst;
				if (lst0 != null)
				{
					// All four flags false, so zero-width (missing) tokens, skipped tokens,
					// directives and documentation comments are passed over.
					SyntaxToken s = lst0.GetLastToken(false, false, false, false);
					// The token after the closing bracket of the last list, so `[A][B] class C`
					// gives `class`.
					return s.GetNextToken(false, false, false, false);
				}
				else
				{
					return parent.GetFirstToken(false, false, false, false);
				}
			}
		}

		/// <summary>
		/// True for nodes that begin their own construct: any statement except a block, any member
		/// declaration, any accessor, anything the captured isLocalFunction accepts, and an
		/// assignment directly inside an initializer.
		/// </summary>
		internal sealed class StatementNodePredicate : FSharpFunc<SyntaxNode, bool>
		{
			public FSharpFunc<SyntaxNode, bool> isLocalFunction;

			internal StatementNodePredicate(FSharpFunc<SyntaxNode, bool> isLocalFunction)
			{
				this.isLocalFunction = isLocalFunction;
			}

			public override bool Invoke(SyntaxNode node)
			{
				Type type = node.GetType();
				Type baseType = typeof(StatementSyntax);
				// An exact type match or IsSubclassOf is equivalent to an `is` test for these
				// Roslyn classes.
				bool isStatement = LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, baseType) || type.IsSubclassOf(baseType);
				// BlockSyntax is excluded so the braces of a block do not count, while the
				// statements inside it do.
				bool isNonBlockStatement = isStatement
					&& !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, (baseType = typeof(BlockSyntax)));

				// baseType is reassigned inside the expression. Left-to-right evaluation pairs
				// each IsSubclassOf with the typeof assigned just before it, and the `||`
				// short-circuits once a test succeeds.
				bool isMemberOrAccessor = isNonBlockStatement
					|| (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, (baseType = typeof(MemberDeclarationSyntax))) || type.IsSubclassOf(baseType))
					|| (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, (baseType = typeof(AccessorDeclarationSyntax))) || type.IsSubclassOf(baseType));

				// The captured predicate is consulted only when every type test has failed.
				if (isMemberOrAccessor || isLocalFunction.Invoke(node))
				{
					return true;
				}

				// Example: `X = 1` in `new P { X = 1 }` is an AssignmentExpression whose parent is
				// the InitializerExpression, so it counts as a statement-like node.
				var parent = node.Parent;

				// A node without a parent, such as a root, returns false here.
				if (node != null && parent != null)
				{
					if (node is AssignmentExpressionSyntax && parent is InitializerExpressionSyntax)
					{
						return true;
					}
					else
					{
						return false;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Binds the token and the local-function predicate to GetParentTarget, so that call can be
		/// passed around as a one-argument function of the parent node.
		/// </summary>
		internal sealed class TokenNodeFinder : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>
		{
			public SyntaxToken Token;

			public FSharpFunc<SyntaxNode, bool> isLocalFunction;

			internal TokenNodeFinder(SyntaxToken t, FSharpFunc<SyntaxNode, bool> isLocalFunction)
			{
				this.Token = t;
				this.isLocalFunction = isLocalFunction;
			}

			public override FSharpOption<SyntaxNode> Invoke(SyntaxNode parent)
			{
				return TriviaFormatter.GetParentTarget(Token, isLocalFunction, parent);
			}
		}

		/// <summary>
		/// True for parameter lists and argument lists, both parenthesized and bracketed, for
		/// initializers, and for base lists such as `: Base, IFace`.
		/// </summary>
		internal sealed class ListNodePredicate : FSharpFunc<SyntaxNode, bool>
		{
			internal ListNodePredicate()
			{
			}

			public override bool Invoke(SyntaxNode node)
			{
				Type type = node.GetType();
				Type baseType = typeof(BaseParameterListSyntax);
				return (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, baseType) || type.IsSubclassOf(baseType))
					|| (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, (baseType = typeof(BaseArgumentListSyntax))) || type.IsSubclassOf(baseType))
					|| (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, (baseType = typeof(InitializerExpressionSyntax))) || type.IsSubclassOf(baseType))
					|| (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(type, (baseType = typeof(BaseListSyntax))) || type.IsSubclassOf(baseType));
			}
		}

		/// <summary>
		/// Only forwards to the function obtained from MatchMemberAccess and adds no behaviour of
		/// its own.
		/// </summary>
		internal sealed class MemberAccessChainWrapper2 : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
		{
			public FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Inner;

			internal MemberAccessChainWrapper2(FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> inner)
			{
				this.Inner = inner;
			}

			public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax memberAccess)
			{
				return Inner.Invoke(memberAccess);
			}
		}

		/// <summary>
		/// Curried in two steps: given an expression, it asks MatchMemberAccess for a step, and the
		/// returned wrapper then applies that step to a member access.
		/// </summary>
		internal sealed class MemberAccessChainBuilder : FSharpFunc<ExpressionSyntax, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>>
		{
			internal MemberAccessChainBuilder()
			{
			}

			public override FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Invoke(ExpressionSyntax expr)
			{
				FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> nextOp = TriviaFormatter.MatchMemberAccess(expr);
				return new MemberAccessChainWrapper2(nextOp);
			}
		}

		/// <summary>
		/// Chooses between the captured expr and the argument. A member access whose receiver is an
		/// invocation is resolved through MatchMemberAccess. Any other member access is returned as
		/// it is. A non-member-access expr returns the argument unchanged.
		/// </summary>
		internal sealed class MemberAccessFlattener : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
		{
			public SyntaxNode expr;

			internal MemberAccessFlattener(SyntaxNode expr)
			{
				this.expr = expr;
			}

			public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax result)
			{
				MemberAccessExpressionSyntax memberAccess = expr as MemberAccessExpressionSyntax;
				if (memberAccess != null)
				{
					InvocationExpressionSyntax invocation = memberAccess.Expression as InvocationExpressionSyntax;
					if (invocation != null)
					{
						// Example: for `a.B().C`, memberAccess is the `.C` access and invocation
						// is `a.B()`. MatchMemberAccess runs on `a.B`, and its step is applied to
						// `a.B().C`.
						return new MemberAccessChainBuilder().Invoke(invocation.Expression).Invoke(memberAccess);
					}
					return memberAccess;
				}
				return result;
			}
		}

		/// <summary>
		/// Same forwarding role as MemberAccessChainWrapper2, but used by the factory below, which
		/// starts from a member access.
		/// </summary>
		internal sealed class MemberAccessChainForwarder : FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
		{
			public FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Inner;

			internal MemberAccessChainForwarder(FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> inner)
			{
				this.Inner = inner;
			}

			public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax memberAccess)
			{
				return Inner.Invoke(memberAccess);
			}
		}

		/// <summary>
		/// Unlike MemberAccessChainBuilder, this takes a member access directly and passes it to
		/// MatchMemberAccess.
		/// </summary>
		internal sealed class MemberAccessChainFactory : FSharpFunc<MemberAccessExpressionSyntax, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>>
		{
			internal MemberAccessChainFactory()
			{
			}

			public override FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Invoke(MemberAccessExpressionSyntax expr)
			{
				FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> nextOp = TriviaFormatter.MatchMemberAccess(expr);
				return new MemberAccessChainForwarder(nextOp);
			}
		}

		/// <summary>
		/// Turns a (UserTrivia, token) pair into Roslyn trivia wrapped in Some. Every branch shown
		/// produces a value, so None is never returned. The captured context is used only for
		/// indentation.
		/// </summary>
		internal sealed class UserTriviaConverter2 : FSharpFunc<Tuple<UserTrivia, SyntaxToken>, FSharpOption<SyntaxTrivia>>
		{
			public FormattingContext context;

			internal UserTriviaConverter2(FormattingContext context)
			{
				this.context = context;
			}

			public override FSharpOption<SyntaxTrivia> Invoke(Tuple<UserTrivia, SyntaxToken> tupledArg)
			{
				UserTrivia userTrivia = tupledArg.Item1;
				SyntaxToken token = tupledArg.Item2;
				SyntaxTrivia trivia;
				switch (userTrivia.Tag)
				{
					case UserTrivia.Tags.EndOfLine:
						// Uses the shared end-of-line trivia from SyntaxUtils rather than building
						// a new one.
						trivia = SyntaxUtils.endOfLine;
						break;
					case UserTrivia.Tags.SingleComment:
						trivia = SyntaxFactory.SyntaxTrivia(SyntaxKind.SingleLineCommentTrivia, ((UserTrivia.SingleComment)userTrivia).Item);
						break;
					case UserTrivia.Tags.MultiComment:
						trivia = SyntaxFactory.SyntaxTrivia(SyntaxKind.MultiLineCommentTrivia, ((UserTrivia.MultiComment)userTrivia).Item);
						break;
					case UserTrivia.Tags.Indent:
						// This is the only case whose result depends on the token, so indentation
						// can be computed relative to it.
						trivia = TriviaFormatter.CreateIndentTrivia2(context, userTrivia, token, null);
						break;
					case UserTrivia.Tags.ExistTrivia:
						trivia = ((UserTrivia.ExistTrivia)userTrivia).Item;
						break;
					// Any remaining tag is handled as Whitespace, whose Item is a space count:
					// width 4 gives four spaces. A negative width makes the string constructor
					// throw ArgumentOutOfRangeException.
					default:
						int width = ((UserTrivia.Whitespace)userTrivia).Item;
						trivia = SyntaxFactory.SyntaxTrivia(SyntaxKind.WhitespaceTrivia, new string(' ', width));
						break;
				}
				return FSharpOption<SyntaxTrivia>.Some(trivia);
			}
		}

		/// <summary>
		/// Returns true only for Indent entries, and the token half of the pair is ignored.
		/// </summary>
		internal sealed class ExistTriviaPredicate : FSharpFunc<Tuple<UserTrivia, SyntaxToken>, bool>
		{
			internal ExistTriviaPredicate()
			{
			}

			public override bool Invoke(Tuple<UserTrivia, SyntaxToken> tupledArg)
			{
				return tupledArg.Item1.Tag == UserTrivia.Tags.Indent;
			}
		}

		/// <summary>
		/// Fold step that prepends (t, TriviaStart). Because items are prepended, folding [x; y]
		/// gives [(y, Start); (x, Start)], which is the reverse of the input order.
		/// </summary>
		internal sealed class TriviaStartAccumulator<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
		{
			internal TriviaStartAccumulator()
			{
			}

			public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
			{
				return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStart), state);
			}
		}

		/// <summary>
		/// Same as the previous accumulator, but tags each item TriviaStartEnd.
		/// </summary>
		internal sealed class TriviaStartEndAccumulator<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
		{
			internal TriviaStartEndAccumulator()
			{
			}

			public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
			{
				return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStartEnd), state);
			}
		}

		/// <summary>
		/// Same prepending fold step, tagging each item TriviaMiddle.
		/// </summary>
		internal sealed class TriviaMiddleAccumulator<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
		{
			internal TriviaMiddleAccumulator()
			{
			}

			public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
			{
				return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaMiddle), state);
			}
		}

		/// <summary>
		/// Same prepending fold step, tagging each item TriviaEnd.
		/// </summary>
		internal sealed class TriviaEndAccumulator<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>>
		{
			internal TriviaEndAccumulator()
			{
			}

			public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t)
			{
				return FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaEnd), state);
			}
		}

		/// <summary>
		/// Records each trivia's kind in the shared dictionary as a side effect and returns the
		/// trivia. Mapping a tagged list with it therefore strips the tags and fills the dictionary
		/// in one pass.
		/// </summary>
		internal sealed class TriviaKindMapper : FSharpFunc<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>
		{
			public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map;

			internal TriviaKindMapper(Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map)
			{
				this.map = map;
			}

			public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind> tupledArg)
			{
				SyntaxTrivia trivia = tupledArg.Item1;
				SyntaxUtils.TriviaKind kind = tupledArg.Item2;
				// Dictionary.Add throws ArgumentException if the same trivia arrives twice, so
				// each trivia must appear at most once in the mapped list.
				map.Add(trivia, kind);
				return trivia;
			}
		}
	}
}
