/*
 * Reports whether a node is a list container that can hold comma-separated children: parameter
 * lists, argument lists, initializer expressions or base lists. It runs the same test as
 * IsBracketedListPredicate, where exact type equality or IsSubclassOf lets subclasses such as
 * bracketed parameter lists count.
 */
using System;
using System.Diagnostics;
using Microsoft.CodeAnalysis;
using Microsoft.FSharp.Core;

public static partial class SyntaxUtils {
  [Serializable]
  internal sealed class ParentListPredicate : FSharpFunc<SyntaxNode, Boolean> {
    [DebuggerNonUserCode]
    internal ParentListPredicate() {
    }
    public override Boolean Invoke(SyntaxNode node) {
      Type synType = node.GetType();
      // Example: an indexer's `[int i]` is a BracketedParameterListSyntax, a subclass of
      // BaseParameterListSyntax, and so returns true here.
      if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(synType, typeof(Microsoft.CodeAnalysis.CSharp.Syntax.BaseParameterListSyntax)) ? true : synType.IsSubclassOf(typeof(Microsoft.CodeAnalysis.CSharp.Syntax.BaseParameterListSyntax)) ? true : LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(synType, typeof(Microsoft.CodeAnalysis.CSharp.Syntax.BaseArgumentListSyntax)) ? true : synType.IsSubclassOf(typeof(Microsoft.CodeAnalysis.CSharp.Syntax.BaseArgumentListSyntax)) ? true : LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(synType, typeof(Microsoft.CodeAnalysis.CSharp.Syntax.InitializerExpressionSyntax)) ? true : synType.IsSubclassOf(typeof(Microsoft.CodeAnalysis.CSharp.Syntax.InitializerExpressionSyntax))) {
        return true;
      }
      bool isElementOfList;
      // The base list after a type name, such as `: IA, IB`, is the last case accepted; any other
      // node kind gives false.
      if (!LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(synType, typeof(Microsoft.CodeAnalysis.CSharp.Syntax.BaseListSyntax))) {
        isElementOfList = synType.IsSubclassOf(typeof(Microsoft.CodeAnalysis.CSharp.Syntax.BaseListSyntax));
      }
      else {
        isElementOfList = true;
      }
      return isElementOfList;
    }
  }
}
