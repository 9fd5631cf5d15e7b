/*
 * Tests whether a syntax node is an initializer expression, such as the braces in `new[] { 1, 2 }`
 * or `new C { X = 1 }`; InitializerOwnerSelector uses it to filter a node's ancestors.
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
  internal sealed class IsInitializerNodeTest {
    internal System.Boolean Invoke(SyntaxNode n) => n is Microsoft.CodeAnalysis.CSharp.Syntax.InitializerExpressionSyntax;
    public IsInitializerNodeTest() {
    }
  }
}
