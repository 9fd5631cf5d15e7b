/*
 * Wraps the first token of the given node in Some, skipping zero-width, skipped, directive and
 * documentation-comment tokens, so the result is never None.
 */
using System;
using System.Diagnostics;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Core;

public static partial class SyntaxUtils {
  [Serializable]
  internal sealed class FirstTokenOfNode : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> {
    [DebuggerNonUserCode]
    internal FirstTokenOfNode() {
    }
    public override FSharpOption<SyntaxToken> Invoke(SyntaxNode _arg1) {
      return FSharpOption<SyntaxToken>.Some(_arg1.GetFirstToken(false, false, false, false));
    }
  }
}
