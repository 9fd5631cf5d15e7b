using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.CodeAnalysis.FindSymbols;
using Microsoft.CodeAnalysis.Formatting;
using Microsoft.CodeAnalysis.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class SyntaxUtils
{
	internal sealed partial class ParentStmtServicePredicate : FSharpFunc<SyntaxNode, bool>
	{
		/// <summary>
		/// Decides whether a node is a statement-like boundary. Non-block statements, member
		/// declarations and accessors count, as do nodes the service accepts and assignments inside
		/// an initializer.
		/// </summary>
		public override bool Invoke(SyntaxNode node)
		{
			Type left = ((object)node).GetType();
			Type right = typeof(StatementSyntax);
			bool flag;
			// Type.IsSubclassOf is false for the type itself, so each base type is first compared
			// for equality and then tested with IsSubclassOf.
			if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(left, right))
			{
				flag = true;
			}
			else
			{
				flag = left.IsSubclassOf(right);
			}
			bool flag2;
			if (flag)
			{
				right = typeof(BlockSyntax);
				// A block is a statement but is never a boundary here, so the search passes it and
				// reaches the statement or member that owns it. Exact type equality is used, so a
				// subclass of BlockSyntax would still count.
				flag2 = !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(left, right);
			}
			else
			{
				flag2 = false;
			}
			bool res;
			if (flag2)
			{
				res = true;
			}
			else
			{
				right = typeof(MemberDeclarationSyntax);
				bool flag3;
				if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(left, right))
				{
					flag3 = true;
				}
				else
				{
					flag3 = left.IsSubclassOf(right);
				}
				if (flag3)
				{
					res = true;
				}
				else
				{
					right = typeof(AccessorDeclarationSyntax);
					if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(left, right))
					{
						res = true;
					}
					else
					{
						res = left.IsSubclassOf(right);
					}
				}
			}
			bool flag4;
			if (res)
			{
				flag4 = true;
			}
			else
			{
				// The injected service is asked only when none of the built-in kinds match.
				flag4 = service.Invoke(node);
			}
			if (flag4)
			{
				return true;
			}
			SyntaxNode val = node.Parent;
			if ((object)node != null && (object)val != null)
			{
				// A member assignment directly inside an initializer also counts as a boundary.
				// For example, each "X = 1" in "new C { X = 1, Y = 2 }" is its own unit.
				AssignmentExpressionSyntax val2 = (object)node as AssignmentExpressionSyntax;
				if ((object)val2 != null)
				{
					InitializerExpressionSyntax val3 = (object)val as InitializerExpressionSyntax;
					if ((object)val3 != null)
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
	/// Plain type test on StatementSyntax. Blocks are included.
	/// </summary>
	[Serializable]
	internal sealed class StatementPredicate
	{
		internal bool Invoke(SyntaxNode n)
		{
			object val = n;
			return val is StatementSyntax;
		}
	}

	[Serializable]
	internal sealed class ParentStmtNodeSelector : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>
	{
		public override FSharpOption<SyntaxNode> Invoke(SyntaxNode _arg1)
		{
			// Finds the nearest StatementSyntax, testing the node itself first. Passing true lets
			// the walk climb out of structured trivia. Unlike the boundary predicates, this test
			// also accepts blocks.
			return FSharpOption<SyntaxNode>.Some(System.Linq.Enumerable.FirstOrDefault<SyntaxNode>((IEnumerable<SyntaxNode>)_arg1.AncestorsAndSelf(true), (Func<SyntaxNode, bool>)new StatementPredicate().Invoke));
		}
	}

	[Serializable]
	internal sealed class ParentStmtFallbackPredicate : FSharpFunc<SyntaxNode, bool>
	{
		/// <summary>
		/// Answers false for every node.
		/// </summary>
		public override bool Invoke(SyntaxNode _arg1)
		{
			return false;
		}
	}

	[Serializable]
	internal sealed class ParentStmtFallbackTokenMapper : FSharpFunc<SyntaxNode, SyntaxToken>
	{
		/// <summary>
		/// Returns the token where a declaration begins once its attributes are skipped. For "[A]
		/// [B] public void M()", the last list is "[B]", its last token is "]", and the next token
		/// is "public".
		/// </summary>
		public override SyntaxToken Invoke(SyntaxNode parent)
		{
			AttributeListSyntax val;
			BaseTypeDeclarationSyntax val2 = (object)parent as BaseTypeDeclarationSyntax;
			FSharpOption<SyntaxList<AttributeListSyntax>> val3;
			if ((object)val2 != null)
			{
				BaseTypeDeclarationSyntax val4 = val2;
				val3 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(val4.AttributeLists);
			}
			else
			{
				DelegateDeclarationSyntax val5 = (object)parent as DelegateDeclarationSyntax;
				if ((object)val5 != null)
				{
					DelegateDeclarationSyntax val6 = val5;
					val3 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(val6.AttributeLists);
				}
				else
				{
					EnumMemberDeclarationSyntax val7 = (object)parent as EnumMemberDeclarationSyntax;
					if ((object)val7 != null)
					{
						EnumMemberDeclarationSyntax val8 = val7;
						val3 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(val8.AttributeLists);
					}
					else
					{
						BaseFieldDeclarationSyntax val9 = (object)parent as BaseFieldDeclarationSyntax;
						if ((object)val9 != null)
						{
							BaseFieldDeclarationSyntax val10 = val9;
							val3 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(val10.AttributeLists);
						}
						else
						{
							BaseMethodDeclarationSyntax val11 = (object)parent as BaseMethodDeclarationSyntax;
							if ((object)val11 != null)
							{
								BaseMethodDeclarationSyntax val12 = val11;
								val3 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(val12.AttributeLists);
							}
							else
							{
								BasePropertyDeclarationSyntax val13 = (object)parent as BasePropertyDeclarationSyntax;
								if ((object)val13 != null)
								{
									BasePropertyDeclarationSyntax val14 = val13;
									val3 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(val14.AttributeLists);
								}
								else
								{
									val3 = null;
								}
							}
						}
					}
				}
			}
			FSharpOption<SyntaxList<AttributeListSyntax>> val15 = val3;
			AttributeListSyntax val16;
			if ((object)val15 != null)
			{
				FSharpOption<SyntaxList<AttributeListSyntax>> val17 = val15;
				SyntaxList<AttributeListSyntax> val18 = val17.Value;
				// An empty attribute list gives null here, so the node's first token is used
				// instead, just as for node kinds not listed above.
				val16 = val18.LastOrDefault();
			}
			else
			{
				val16 = null;
			}
			val = val16;
			if ((object)val != null)
			{
				SyntaxToken val19 = ((CSharpSyntaxNode)val).GetLastToken(false, false, false, false);
				// All four flags are false, so zero-width, skipped, directive and
				// documentation-comment tokens are passed over.
				return val19.GetNextToken(false, false, false, false);
			}
			return parent.GetFirstToken(false, false, false, false);
		}
	}

	[Serializable]
	internal sealed class ParentStmtFallbackAncestorPredicate : FSharpFunc<SyntaxNode, bool>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<SyntaxNode, bool> service;

		internal ParentStmtFallbackAncestorPredicate(FSharpFunc<SyntaxNode, bool> service)
		{
			this.service = service;
		}
		/// <summary>
		/// Same boundary rule as ParentStmtServicePredicate, except that the extra test is the
		/// service passed to the constructor.
		/// </summary>
		public override bool Invoke(SyntaxNode node)
		{
			Type left = ((object)node).GetType();
			Type right = typeof(StatementSyntax);
			bool flag;
			if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(left, right))
			{
				flag = true;
			}
			else
			{
				flag = left.IsSubclassOf(right);
			}
			bool flag2;
			if (flag)
			{
				right = typeof(BlockSyntax);
				flag2 = !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(left, right);
			}
			else
			{
				flag2 = false;
			}
			bool res;
			if (flag2)
			{
				res = true;
			}
			else
			{
				right = typeof(MemberDeclarationSyntax);
				bool flag3;
				if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(left, right))
				{
					flag3 = true;
				}
				else
				{
					flag3 = left.IsSubclassOf(right);
				}
				if (flag3)
				{
					res = true;
				}
				else
				{
					right = typeof(AccessorDeclarationSyntax);
					if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(left, right))
					{
						res = true;
					}
					else
					{
						res = left.IsSubclassOf(right);
					}
				}
			}
			bool flag4;
			if (res)
			{
				flag4 = true;
			}
			else
			{
				flag4 = service.Invoke(node);
			}
			if (flag4)
			{
				return true;
			}
			SyntaxNode val = node.Parent;
			if ((object)node != null && (object)val != null)
			{
				AssignmentExpressionSyntax val2 = (object)node as AssignmentExpressionSyntax;
				if ((object)val2 != null)
				{
					InitializerExpressionSyntax val3 = (object)val as InitializerExpressionSyntax;
					if ((object)val3 != null)
					{
						return true;
					}
				}
				return false;
			}
			return false;
		}
	}

	[Serializable]
	internal sealed class IfStatementInnerFunc : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax>
	{
		/// <summary>
		/// Climbs an else-if chain to its head. From c in "if (a) … else if (b) … else if (c) …",
		/// it steps from c's else clause up to b, then from b's else clause up to a. Because a is
		/// not inside an else clause, a is returned.
		/// </summary>
		public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result)
		{
			while (true)
			{
				IfStatementSyntax ifStatement = stmt as IfStatementSyntax;
				if (ifStatement == null)
				{
					// If stmt is not an if statement, the caller's result comes back unchanged.
					return result;
				}
				ElseClauseSyntax elseClause = ifStatement.Parent as ElseClauseSyntax;
				if (elseClause == null)
				{
					// An if whose parent is not an else clause starts the chain.
					return ifStatement;
				}
				// The current if is kept as the fallback before the walk climbs to the enclosing
				// if.
				result = ifStatement;
				stmt = elseClause.Parent;
			}
		}
	}

	[Serializable]
	internal sealed class TopIfStatementWrapper : FSharpFunc<IfStatementSyntax, IfStatementSyntax>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<IfStatementSyntax, IfStatementSyntax> innerFunction;

		internal TopIfStatementWrapper(FSharpFunc<IfStatementSyntax, IfStatementSyntax> innerFunction)
		{
			this.innerFunction = innerFunction;
		}
		/// <summary>
		/// Hands the argument on to the partially applied inner function.
		/// </summary>
		public override IfStatementSyntax Invoke(IfStatementSyntax arg10)
		{
			return innerFunction.Invoke(arg10);
		}
	}

	[Serializable]
	internal sealed class IfStatementTopSelector : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;

		internal IfStatementTopSelector(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner)
		{
			this.getTopIfStatementInner = getTopIfStatementInner;
		}
		/// <summary>
		/// Applies the first argument to the inner function and wraps the resulting partial
		/// application, so the second argument is supplied later through the wrapper's Invoke.
		/// </summary>
		public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax arg00)
		{
			FSharpFunc<IfStatementSyntax, IfStatementSyntax> clo = getTopIfStatementInner.Invoke((SyntaxNode)arg00);
			return new TopIfStatementWrapper(clo);
		}
	}

	[Serializable]
	internal sealed class ElseIfStatementInnerFunc : OptimizedClosures.FSharpFunc<SyntaxNode, IfStatementSyntax, IfStatementSyntax>
	{
		/// <summary>
		/// Same else-if walk as IfStatementInnerFunc.
		/// </summary>
		public override IfStatementSyntax Invoke(SyntaxNode stmt, IfStatementSyntax result)
		{
			while (true)
			{
				IfStatementSyntax ifStatement = stmt as IfStatementSyntax;
				if (ifStatement == null)
				{
					return result;
				}
				ElseClauseSyntax elseClause = ifStatement.Parent as ElseClauseSyntax;
				if (elseClause == null)
				{
					return ifStatement;
				}
				result = ifStatement;
				stmt = elseClause.Parent;
			}
		}
	}

	[Serializable]
	internal sealed class TopIfStatementWrapperAlt : FSharpFunc<IfStatementSyntax, IfStatementSyntax>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<IfStatementSyntax, IfStatementSyntax> innerFunction;

		internal TopIfStatementWrapperAlt(FSharpFunc<IfStatementSyntax, IfStatementSyntax> innerFunction)
		{
			this.innerFunction = innerFunction;
		}
		public override IfStatementSyntax Invoke(IfStatementSyntax arg10)
		{
			return innerFunction.Invoke(arg10);
		}
	}

	[Serializable]
	internal sealed class ElseIfStatementTopSelector : FSharpFunc<IfStatementSyntax, FSharpFunc<IfStatementSyntax, IfStatementSyntax>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;

		internal ElseIfStatementTopSelector(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner)
		{
			this.getTopIfStatementInner = getTopIfStatementInner;
		}
		/// <summary>
		/// Applies the first argument and wraps the partial application, as IfStatementTopSelector
		/// does.
		/// </summary>
		public override FSharpFunc<IfStatementSyntax, IfStatementSyntax> Invoke(IfStatementSyntax arg00)
		{
			FSharpFunc<IfStatementSyntax, IfStatementSyntax> a = getTopIfStatementInner.Invoke((SyntaxNode)arg00);
			return new TopIfStatementWrapperAlt(a);
		}
	}

	[Serializable]
	internal sealed class LocalFunctionTest : FSharpFunc<SyntaxNode, bool>
	{
		/// <summary>
		/// Answers false for every node.
		/// </summary>
		public override bool Invoke(SyntaxNode _arg1)
		{
			return false;
		}
	}

	[Serializable]
	internal sealed class LocalFunctionIdentGetter : FSharpFunc<SyntaxNode, SyntaxToken>
	{
		/// <summary>
		/// Same attribute-skipping rule as ParentStmtFallbackTokenMapper.
		/// </summary>
		public override SyntaxToken Invoke(SyntaxNode parent)
		{
			AttributeListSyntax val;
			BaseTypeDeclarationSyntax val2 = (object)parent as BaseTypeDeclarationSyntax;
			FSharpOption<SyntaxList<AttributeListSyntax>> val3;
			if ((object)val2 != null)
			{
				BaseTypeDeclarationSyntax val4 = val2;
				val3 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(val4.AttributeLists);
			}
			else
			{
				DelegateDeclarationSyntax val5 = (object)parent as DelegateDeclarationSyntax;
				if ((object)val5 != null)
				{
					DelegateDeclarationSyntax val6 = val5;
					val3 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(val6.AttributeLists);
				}
				else
				{
					EnumMemberDeclarationSyntax val7 = (object)parent as EnumMemberDeclarationSyntax;
					if ((object)val7 != null)
					{
						EnumMemberDeclarationSyntax val8 = val7;
						val3 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(val8.AttributeLists);
					}
					else
					{
						BaseFieldDeclarationSyntax val9 = (object)parent as BaseFieldDeclarationSyntax;
						if ((object)val9 != null)
						{
							BaseFieldDeclarationSyntax val10 = val9;
							val3 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(val10.AttributeLists);
						}
						else
						{
							BaseMethodDeclarationSyntax val11 = (object)parent as BaseMethodDeclarationSyntax;
							if ((object)val11 != null)
							{
								BaseMethodDeclarationSyntax val12 = val11;
								val3 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(val12.AttributeLists);
							}
							else
							{
								BasePropertyDeclarationSyntax val13 = (object)parent as BasePropertyDeclarationSyntax;
								if ((object)val13 != null)
								{
									BasePropertyDeclarationSyntax val14 = val13;
									val3 = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(val14.AttributeLists);
								}
								else
								{
									val3 = null;
								}
							}
						}
					}
				}
			}
			FSharpOption<SyntaxList<AttributeListSyntax>> val15 = val3;
			AttributeListSyntax val16;
			if ((object)val15 != null)
			{
				FSharpOption<SyntaxList<AttributeListSyntax>> val17 = val15;
				SyntaxList<AttributeListSyntax> val18 = val17.Value;
				val16 = val18.LastOrDefault();
			}
			else
			{
				val16 = null;
			}
			val = val16;
			if ((object)val != null)
			{
				SyntaxToken val19 = ((CSharpSyntaxNode)val).GetLastToken(false, false, false, false);
				return val19.GetNextToken(false, false, false, false);
			}
			return parent.GetFirstToken(false, false, false, false);
		}
	}

	[Serializable]
	internal sealed partial class BoundaryNodeTest : FSharpFunc<SyntaxNode, bool>
	{
		/// <summary>
		/// Test supplied by the constructor. It is stored for this class's Invoke.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<SyntaxNode, bool> isLocalFunction;

		internal BoundaryNodeTest(FSharpFunc<SyntaxNode, bool> isLocalFunction)
		{
			this.isLocalFunction = isLocalFunction;
		}
	}
}
