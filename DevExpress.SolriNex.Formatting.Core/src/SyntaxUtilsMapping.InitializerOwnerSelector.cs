/*
 * Checks whether a node lies inside an initializer expression by scanning the node and its
 * ancestors with IsInitializerNodeTest, and returns null (None) when nothing matches. On a match,
 * CapturedFirstTokenGetter, built around the starting node, returns that node's first token and
 * ignores the initializer passed to its Invoke.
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
  internal sealed class CapturedFirstTokenGetter : FSharpFunc<SyntaxNode,FSharpOption<SyntaxToken>> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public SyntaxNode _arg1;
    [DebuggerNonUserCode]
    internal CapturedFirstTokenGetter(SyntaxNode _arg1) {
      this._arg1 = _arg1;
    }
    public override FSharpOption<SyntaxToken> Invoke(SyntaxNode _arg2) {
      return FSharpOption<SyntaxToken>.Some(_arg1.GetFirstToken(false, false, false, false));
    }
  }

  [Serializable]
  internal sealed class InitializerOwnerSelector : FSharpFunc<SyntaxNode, FSharpOption<SyntaxToken>> {
    [DebuggerNonUserCode]
    internal InitializerOwnerSelector() {
    }
    public override FSharpOption<SyntaxToken> Invoke(SyntaxNode _arg1) {
      SyntaxNode selectedNode = (from n in _arg1.AncestorsAndSelf(true)
                                 where new SyntaxUtils.IsInitializerNodeTest().Invoke(n)
                                 select n).FirstOrDefault<SyntaxNode>();
      // Example: starting at `2` in `new[] { 1, 2 }`, the braces match, and the result is Some of
      // the `2` token.
      return selectedNode == null ? null : new SyntaxUtils.CapturedFirstTokenGetter(_arg1).Invoke(selectedNode);
    }
  }
}
