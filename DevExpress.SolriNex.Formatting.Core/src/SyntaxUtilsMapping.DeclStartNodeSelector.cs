/*
 * Finds the nearest expression that encloses a syntax node, counting the node itself.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.FSharp.Core;

public static partial class SyntaxUtils {
  [Serializable]
  internal sealed class DeclStartNodeSelector : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>> {
    [DebuggerNonUserCode]
    internal DeclStartNodeSelector() {
    }
    public override FSharpOption<SyntaxNode> Invoke(SyntaxNode _arg1) {
      // AncestorsAndSelf(true) also climbs out of structured trivia; when no expression is found,
      // the Some wraps null.
      return FSharpOption<SyntaxNode>.Some(_arg1.AncestorsAndSelf(true).FirstOrDefault<SyntaxNode>(new SyntaxUtils.IsExpressionNodeTest().Invoke));
    }
  }
}
