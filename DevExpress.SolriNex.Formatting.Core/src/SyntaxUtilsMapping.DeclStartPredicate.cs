/*
 * Decides whether a node counts as the start of a declaration or statement. Statements other than
 * blocks, member declarations and accessors qualify first. Next the wrapped service predicate is
 * asked, and last an assignment that sits directly in an initializer qualifies. Short-circuiting
 * means the service runs only when both type tests fail.
 */
using System;
using System.Diagnostics;
using Microsoft.CodeAnalysis;
using Microsoft.FSharp.Core;

public static partial class SyntaxUtils {
  [Serializable]
  internal sealed class DeclStartServicePredicate : FSharpFunc<SyntaxNode, Boolean> {
    /// <summary>
    /// This is a predicate supplied by the creator; it can add nodes to the accepted set but cannot
    /// remove any.
    /// </summary>
    public FSharpFunc<SyntaxNode, Boolean> service;
    [DebuggerNonUserCode]
    internal DeclStartServicePredicate(FSharpFunc<SyntaxNode, Boolean> service) {
      this.service = service;
    }
    public override Boolean Invoke(SyntaxNode node) {
      Type synType = ((Object)node).GetType();
      bool isStatement = (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(synType, typeof(Microsoft.CodeAnalysis.CSharp.Syntax.StatementSyntax)) ? true : synType.IsSubclassOf(typeof(Microsoft.CodeAnalysis.CSharp.Syntax.StatementSyntax))) && !(LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(synType, typeof(Microsoft.CodeAnalysis.CSharp.Syntax.BlockSyntax)));
      bool isMember = ((LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(synType, typeof(Microsoft.CodeAnalysis.CSharp.Syntax.MemberDeclarationSyntax)) ? true : synType.IsSubclassOf(typeof(Microsoft.CodeAnalysis.CSharp.Syntax.MemberDeclarationSyntax))) ? true : LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(synType, typeof(Microsoft.CodeAnalysis.CSharp.Syntax.AccessorDeclarationSyntax))) ? true : synType.IsSubclassOf(typeof(Microsoft.CodeAnalysis.CSharp.Syntax.AccessorDeclarationSyntax));
      if (isStatement || isMember || service.Invoke(node)) {
        return true;
      }
      SyntaxNode parent = node.Parent;
      if (node != null && parent != null) {
        // Example: `X = 1` inside `new C { X = 1 }` qualifies here, while the assignment in `x =
        // 1;` has a statement parent and yields false.
        if (node is Microsoft.CodeAnalysis.CSharp.Syntax.AssignmentExpressionSyntax && parent is Microsoft.CodeAnalysis.CSharp.Syntax.InitializerExpressionSyntax) {
          return true;
        }
        return false;
      }
      return false;
    }
  }
}
