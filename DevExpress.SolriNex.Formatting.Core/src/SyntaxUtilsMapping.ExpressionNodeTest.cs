/*
 * Tests whether a syntax node is a C# expression; DeclStartNodeSelector uses it to filter a node's
 * ancestors.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Core;

public static partial class SyntaxUtils {
  [CompilationMapping(SourceConstructFlags.Closure)]
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [SpecialName]
  internal sealed class IsExpressionNodeTest {
    /// <summary>
    /// A null node fails the `is` test and gives false.
    /// </summary>
    internal System.Boolean Invoke(SyntaxNode n) => n is Microsoft.CodeAnalysis.CSharp.Syntax.ExpressionSyntax;
    public IsExpressionNodeTest() {
    }
  }
}
