/*
 * Maps a declaration node to the token where its text begins after any attribute lists, falling
 * back to the node's first token. It uses the same steps as AttributeListEndLocator.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Core;
using AttributeListsOption = Microsoft.FSharp.Core.FSharpOption<Microsoft.CodeAnalysis.SyntaxList<Microsoft.CodeAnalysis.CSharp.Syntax.AttributeListSyntax>>;

namespace TriviaFormatting
{
  internal static partial class TriviaFormatter
  {
    // Nested Types

    internal sealed partial class AncestorTokenMapper : FSharpFunc<SyntaxNode, SyntaxToken> {
      public override SyntaxToken Invoke(SyntaxNode parent) {
        // Type, delegate, enum member, field, method and property declarations supply their
        // attribute lists. Other nodes get a null option.
        AttributeListsOption attributeLists =
          (parent is BaseTypeDeclarationSyntax) ? AttributeListsOption.Some(((BaseTypeDeclarationSyntax) parent).AttributeLists)
          : (parent is DelegateDeclarationSyntax) ? AttributeListsOption.Some(((DelegateDeclarationSyntax) parent).AttributeLists)
          : (parent is EnumMemberDeclarationSyntax) ? AttributeListsOption.Some(((EnumMemberDeclarationSyntax) parent).AttributeLists)
          : (parent is BaseFieldDeclarationSyntax) ? AttributeListsOption.Some(((BaseFieldDeclarationSyntax) parent).AttributeLists)
          : (parent is BaseMethodDeclarationSyntax) ? AttributeListsOption.Some(((BaseMethodDeclarationSyntax) parent).AttributeLists)
          : (parent is BasePropertyDeclarationSyntax) ? AttributeListsOption.Some(((BasePropertyDeclarationSyntax) parent).AttributeLists)
          : null;
        // A null option and an empty attribute list both leave this null.
        AttributeListSyntax attributeListSyntax = attributeLists != null ? attributeLists.Value.LastOrDefault() : null;

        // After `[Serializable] class C` this returns `class`. Without attributes it returns the
        // node's first token.
        return (attributeListSyntax != null
          ? attributeListSyntax.GetLastToken(false, false, false, false).GetNextToken(false, false, false, false)
          : parent.GetFirstToken(false, false, false, false));
      }
    }
  }
}
