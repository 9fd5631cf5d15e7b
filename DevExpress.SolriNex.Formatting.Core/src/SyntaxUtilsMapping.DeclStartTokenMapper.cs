/*
 * Maps a declaration node to the token where its code starts once its attributes are skipped.
 * Type, delegate, enum member, field, method and property declarations expose their attribute
 * lists. The last of those lists is chosen and the token right after it is returned. Any other
 * node kind, and any declaration without attributes, yields its own first token.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Core;

public static partial class SyntaxUtils {
  [Serializable]
  internal sealed class DeclStartTokenMapper : FSharpFunc<SyntaxNode, SyntaxToken> {
    [DebuggerNonUserCode]
    internal DeclStartTokenMapper() {
    }
    public override SyntaxToken Invoke(SyntaxNode parent) {
      AttributeListSyntax selectedAttributeList;
      FSharpOption<SyntaxList<AttributeListSyntax>> selectedAttributeLists;
      // The option only records which branch matched and carries its attribute lists; a null
      // option means this node kind is not given attribute handling here.
      if (parent is BaseTypeDeclarationSyntax) {
        BaseTypeDeclarationSyntax baseTypeDeclarationSyntax;
        baseTypeDeclarationSyntax = (BaseTypeDeclarationSyntax)parent;
        selectedAttributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(baseTypeDeclarationSyntax.AttributeLists);
      }
      else if (parent is DelegateDeclarationSyntax) {
        DelegateDeclarationSyntax delegateDeclarationSyntax;
        delegateDeclarationSyntax = (DelegateDeclarationSyntax)parent;
        selectedAttributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(delegateDeclarationSyntax.AttributeLists);
      }
      else if (parent is EnumMemberDeclarationSyntax) {
        EnumMemberDeclarationSyntax enumMemberDeclarationSyntax;
        enumMemberDeclarationSyntax = (EnumMemberDeclarationSyntax)parent;
        selectedAttributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(enumMemberDeclarationSyntax.AttributeLists);
      }
      else if (parent is BaseFieldDeclarationSyntax) {
        BaseFieldDeclarationSyntax baseFieldDeclarationSyntax;
        baseFieldDeclarationSyntax = (BaseFieldDeclarationSyntax)parent;
        selectedAttributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(baseFieldDeclarationSyntax.AttributeLists);
      }
      else if (parent is BaseMethodDeclarationSyntax) {
        BaseMethodDeclarationSyntax baseMethodDeclarationSyntax;
        baseMethodDeclarationSyntax = (BaseMethodDeclarationSyntax)parent;
        selectedAttributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(baseMethodDeclarationSyntax.AttributeLists);
      }
      else if (parent is BasePropertyDeclarationSyntax) {
        BasePropertyDeclarationSyntax basePropertyDeclarationSyntax;
        basePropertyDeclarationSyntax = (BasePropertyDeclarationSyntax)parent;
        selectedAttributeLists = FSharpOption<SyntaxList<AttributeListSyntax>>.Some(basePropertyDeclarationSyntax.AttributeLists);
      }
      else {
        selectedAttributeLists = null;
      }
      {
          FSharpOption<SyntaxList<AttributeListSyntax>> attributeListsOption = selectedAttributeLists;
          if (attributeListsOption != null) {
            SyntaxList<AttributeListSyntax> selectedAttributeLists_ = attributeListsOption.Value;
            // LastOrDefault returns null for an empty list, which sends control to the first-token
            // fallback below.
            selectedAttributeList = selectedAttributeLists_.LastOrDefault<AttributeListSyntax>();
          }
          else {
            selectedAttributeList = null;
          }
      }
      if (selectedAttributeList != null) {
        SyntaxToken token = selectedAttributeList.GetLastToken(false, false, false, false);
        // Example: for `[Obsolete] [Serializable] public class C`, the last list ends at its `]`,
        // so the following token `public` is returned.
        return token.GetNextToken(false, false, false, false);
      }
      // Without attributes the first token is already the start, for example `public` in `public
      // int F;`.
      return parent.GetFirstToken(false, false, false, false);
    }
  }
}
