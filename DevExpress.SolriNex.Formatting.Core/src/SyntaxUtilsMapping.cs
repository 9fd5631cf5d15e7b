/*
 * Picks the token that names the construct held in parentNode. For most kinds this is the
 * identifier, while object creation gives `new`, operators give their operator symbol, indexers
 * give `this`, and accessors give their keyword. Conversion operators and namespaces give the
 * first token of their type or name. Kinds not listed here are passed to getLocalFunctionIdent,
 * and a None-kind token from it becomes null, which F# reads as None.
 */
using System;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Core;

public static partial class SyntaxUtils {
  internal sealed partial class LocalFunctionIdentifierProvider : FSharpFunc<Unit, FSharpOption<SyntaxToken>> {
    /// <summary>
    /// Only the parentNode and getLocalFunctionIdent fields are read; the Unit argument carries
    /// nothing.
    /// </summary>
    public override FSharpOption<SyntaxToken> Invoke(Unit unitVar) {
      if (parentNode is ObjectCreationExpressionSyntax) {
        ObjectCreationExpressionSyntax objectCreationExpressionSyntax;
        objectCreationExpressionSyntax = (ObjectCreationExpressionSyntax)parentNode;
        return FSharpOption<SyntaxToken>.Some(objectCreationExpressionSyntax.NewKeyword);
      }
      if (parentNode is DelegateDeclarationSyntax) {
        DelegateDeclarationSyntax delegateDeclarationSyntax;
        delegateDeclarationSyntax = (DelegateDeclarationSyntax)parentNode;
        return FSharpOption<SyntaxToken>.Some(delegateDeclarationSyntax.Identifier);
      }
      if (parentNode is ConstructorDeclarationSyntax) {
        ConstructorDeclarationSyntax constructorDeclarationSyntax;
        constructorDeclarationSyntax = (ConstructorDeclarationSyntax)parentNode;
        return FSharpOption<SyntaxToken>.Some(constructorDeclarationSyntax.Identifier);
      }
      if (parentNode is DestructorDeclarationSyntax) {
        DestructorDeclarationSyntax destructorDeclarationSyntax;
        destructorDeclarationSyntax = (DestructorDeclarationSyntax)parentNode;
        return FSharpOption<SyntaxToken>.Some(destructorDeclarationSyntax.Identifier);
      }
      if (parentNode is MethodDeclarationSyntax) {
        MethodDeclarationSyntax methodDeclarationSyntax;
        methodDeclarationSyntax = (MethodDeclarationSyntax)parentNode;
        return FSharpOption<SyntaxToken>.Some(methodDeclarationSyntax.Identifier);
      }
      if (parentNode is OperatorDeclarationSyntax) {
        OperatorDeclarationSyntax operatorDeclarationSyntax;
        operatorDeclarationSyntax = (OperatorDeclarationSyntax)parentNode;
        return FSharpOption<SyntaxToken>.Some(operatorDeclarationSyntax.OperatorToken);
      }
      if (parentNode is ConversionOperatorDeclarationSyntax) {
        ConversionOperatorDeclarationSyntax conversionOperatorDeclarationSyntax;
        conversionOperatorDeclarationSyntax = (ConversionOperatorDeclarationSyntax)parentNode;
        // Example: for `public static implicit operator int(C c)` this returns the `int` token.
        return FSharpOption<SyntaxToken>.Some(conversionOperatorDeclarationSyntax.Type.GetFirstToken(false, false, false, false));
      }
      if (parentNode is PropertyDeclarationSyntax) {
        PropertyDeclarationSyntax propertyDeclarationSyntax;
        propertyDeclarationSyntax = (PropertyDeclarationSyntax)parentNode;
        return FSharpOption<SyntaxToken>.Some(propertyDeclarationSyntax.Identifier);
      }
      if (parentNode is IndexerDeclarationSyntax) {
        IndexerDeclarationSyntax indexerDeclarationSyntax;
        indexerDeclarationSyntax = (IndexerDeclarationSyntax)parentNode;
        // An indexer has no identifier, so its `this` keyword is returned instead.
        return FSharpOption<SyntaxToken>.Some(indexerDeclarationSyntax.ThisKeyword);
      }
      if (parentNode is TypeDeclarationSyntax) {
        TypeDeclarationSyntax typeDeclarationSyntax;
        typeDeclarationSyntax = (TypeDeclarationSyntax)parentNode;
        // TypeDeclarationSyntax covers classes, structs and interfaces; an enum declaration is not
        // one and reaches the fallback below.
        return FSharpOption<SyntaxToken>.Some(typeDeclarationSyntax.Identifier);
      }
      if (parentNode is NamespaceDeclarationSyntax) {
        NamespaceDeclarationSyntax namespaceDeclarationSyntax;
        namespaceDeclarationSyntax = (NamespaceDeclarationSyntax)parentNode;
        // Example: `namespace A.B` yields `A`, the first token of the qualified name.
        return FSharpOption<SyntaxToken>.Some(namespaceDeclarationSyntax.Name.GetFirstToken(false, false, false, false));
      }
      if (parentNode is AccessorDeclarationSyntax) {
        AccessorDeclarationSyntax accessorDeclarationSyntax;
        accessorDeclarationSyntax = (AccessorDeclarationSyntax)parentNode;
        return FSharpOption<SyntaxToken>.Some(accessorDeclarationSyntax.Keyword);
      }
      else {
        SyntaxNode parentNode_ = parentNode;
        // A default SyntaxToken has kind None, so that kind is treated as no result and mapped to
        // None.
        SyntaxToken selectedToken = getLocalFunctionIdent.Invoke(parentNode_);
        if (!(selectedToken.IsKind(SyntaxKind.None))) {
          return FSharpOption<SyntaxToken>.Some(selectedToken);
        }
        return null;
      }
    }
  }
}
