/*
 * Maps syntax nodes to indent levels in a dictionary; a node never set reads as level 0, and
 * setting a node again overwrites its earlier level. GetIndent and SetIndent expose the lookup and
 * the update as F# function values, with SetIndent taking the level first, then the node.
 */
using System;
using DevExpress.CodeAnalysis.Workspaces.Formatting;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Core;
using System.Collections.Generic;
using GetIndentLevelClosure = TriviaFormatting.OptionClosures.GetIndentLevelClosure;
using SetIndentLevelClosure = TriviaFormatting.OptionClosures.SetIndentLevelClosure;

namespace DevExpress.SolriNex.Formatting.Core;

[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public class IndentLevelMap {
    internal Dictionary<SyntaxNode, Int32> map;
    public IndentLevelMap() {
        map = new Dictionary<SyntaxNode, Int32>();
    }
    public FSharpFunc<SyntaxNode, Int32> GetIndent => new GetIndentLevelClosure(this);
    public FSharpFunc<Int32, FSharpFunc<SyntaxNode, Unit>> SetIndent => new SetIndentLevelClosure(this);
    internal Int32 getIndentLevel(SyntaxNode node) {
        var dummyOut = 0;
        bool success = map.TryGetValue(node, out dummyOut);
        var indent = dummyOut;
        // A missing node yields 0, so callers cannot tell an explicit level of 0 from no entry.
        return (success) ? indent : 0;
    }
    [CompilationArgumentCounts(new[] { 1, 1 })]
    internal void setIndentLevel(Int32 level, SyntaxNode node) {
        map[node] = level;
    }
}
