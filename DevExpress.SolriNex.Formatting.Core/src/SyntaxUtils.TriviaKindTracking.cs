/*
 * Closures over Roslyn trivia and nodes, built on F# function types. TriviaKindTracker walks a
 * trivia list and splits it into runs, each ending at a comment or preprocessor directive. It
 * hands each run, tagged TriviaMiddle, or TriviaEnd for the final one, to changeTriviaKindState,
 * which threads a TriviaKind state and a growing list of (trivia, kind) pairs from one call to the
 * next. TriviaKindRecorder turns such pairs into dictionary entries. The ancestor finders return
 * the nearest enclosing statement of a node, the node itself included.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using System;
using System.Collections.Generic;
using System.Linq;

public static partial class SyntaxUtils
{
    internal sealed partial class TriviaKindTracker : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, TriviaKind, FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>>
    {
        /// <summary>
        /// exists holds the trivia still to scan, currentState the state carried between runs,
        /// stateList the run gathered since the last comment or directive (newest first), and
        /// result the pairs produced so far. Example: for [space, comment, space, newline], the
        /// first space is gathered and then sent with the comment as [comment; space] under
        /// TriviaMiddle. Next, [newline; space] is sent under TriviaEnd, and that call's list is
        /// returned.
        /// </summary>
        public override FSharpList<Tuple<SyntaxTrivia, TriviaKind>> Invoke(FSharpList<SyntaxTrivia> exists, TriviaKind currentState, FSharpList<SyntaxTrivia> stateList, FSharpList<Tuple<SyntaxTrivia, TriviaKind>> result)
        {
            while (true)
            {
                // Only the empty F# list has a null tail, so this check guards HeadOrDefault.
                if (exists.TailOrNull != null)
                {
                    SyntaxTrivia helpArguments = exists.HeadOrDefault;
                    SyntaxKind kind = helpArguments.Kind();
                    // Comments, documentation comments and these directive kinds close the current
                    // run. Any other trivia, such as whitespace or end-of-line, falls through to
                    // be gathered.
                    if (kind == SyntaxKind.SingleLineCommentTrivia ||
                        kind == SyntaxKind.MultiLineCommentTrivia ||
                        kind == SyntaxKind.SingleLineDocumentationCommentTrivia ||
                        kind == SyntaxKind.MultiLineDocumentationCommentTrivia ||
                        kind == SyntaxKind.IfDirectiveTrivia ||
                        kind == SyntaxKind.ElifDirectiveTrivia ||
                        kind == SyntaxKind.ElseDirectiveTrivia ||
                        kind == SyntaxKind.EndIfDirectiveTrivia ||
                        kind == SyntaxKind.RegionDirectiveTrivia ||
                        kind == SyntaxKind.EndRegionDirectiveTrivia ||
                        kind == SyntaxKind.ErrorDirectiveTrivia ||
                        kind == SyntaxKind.WarningDirectiveTrivia ||
                        kind == SyntaxKind.LineDirectiveTrivia ||
                        kind == SyntaxKind.PragmaWarningDirectiveTrivia ||
                        kind == SyntaxKind.PragmaChecksumDirectiveTrivia)
                    {
                        FSharpList<SyntaxTrivia> arguments = exists.TailOrNull;
                        var changeState = (FSharpFunc<TriviaKind, FSharpFunc<TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, TriviaKind>>, Tuple<TriviaKind, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>>>>>>)changeTriviaKindState.Specialize<SyntaxTrivia>();
                        // The closing trivia is consed onto the run, so it is the head of the list
                        // passed on. Item1 of the returned tuple is the next state and Item2 the
                        // updated result.
                        Tuple<TriviaKind, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>> scrutinee = FSharpFunc<TriviaKind, TriviaKind>.InvokeFast(changeState, currentState, TriviaKind.TriviaMiddle, FSharpList<SyntaxTrivia>.Cons(helpArguments, stateList), result);
                        result = scrutinee.Item2;
                        // The run starts empty again after each comment or directive; otherwise
                        // its trivia would be sent again with the next run.
                        stateList = FSharpList<SyntaxTrivia>.Empty;
                        currentState = scrutinee.Item1;
                        exists = arguments;
                        continue;
                    }
                }
                // Reached only when the list is exhausted. The remaining run, possibly empty, goes
                // out once under TriviaEnd, and that call's list is the return value.
                if (exists.TailOrNull == null)
                {
                    var changeState = (FSharpFunc<TriviaKind, FSharpFunc<TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, TriviaKind>>, Tuple<TriviaKind, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>>>>>>)changeTriviaKindState.Specialize<SyntaxTrivia>();
                    Tuple<TriviaKind, FSharpList<Tuple<SyntaxTrivia, TriviaKind>>> scrutinee = FSharpFunc<TriviaKind, TriviaKind>.InvokeFast(changeState, currentState, TriviaKind.TriviaEnd, stateList, result);
                    return scrutinee.Item2;
                }
                // Ordinary trivia is prepended, so each run is stored in reverse source order.
                stateList = FSharpList<SyntaxTrivia>.Cons(exists.HeadOrDefault, stateList);
                exists = exists.TailOrNull;
            }
        }
    }

    /// <summary>
    /// Adds each (trivia, kind) pair to map and returns the trivia unchanged, so it can act as a
    /// mapping step with a side effect. Dictionary.Add throws ArgumentException when an equal
    /// SyntaxTrivia is already a key.
    /// </summary>
    [Serializable]
    internal sealed class TriviaKindRecorder : FSharpFunc<Tuple<SyntaxTrivia, TriviaKind>, SyntaxTrivia>
    {
        /// <summary>
        /// Stored by reference, so entries added here are visible to whoever supplied the
        /// dictionary.
        /// </summary>
        public Dictionary<SyntaxTrivia, TriviaKind> map;

        internal TriviaKindRecorder(Dictionary<SyntaxTrivia, TriviaKind> map)
        {
            this.map = map;
        }

        public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, TriviaKind> tupledArg)
        {
            SyntaxTrivia trivia = tupledArg.Item1;
            TriviaKind scrutinee = tupledArg.Item2;
            map.Add(trivia, scrutinee);
            return trivia;
        }
    }

    /// <summary>
    /// Predicate for AncestorStatementFinder: true for any node deriving from StatementSyntax.
    /// </summary>
    [Serializable]
    internal sealed class StatementFilter
    {
        internal bool Invoke(SyntaxNode n)
        {
            return n is StatementSyntax;
        }
    }

    [Serializable]
    internal sealed class AncestorStatementFinder : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>
    {
        internal AncestorStatementFinder()
        {
        }

        /// <summary>
        /// Scans the node and then its ancestors outward and returns the first StatementSyntax; for
        /// an identifier inside a return statement, that is the ReturnStatementSyntax. If nothing
        /// matches, FirstOrDefault gives null and Some still wraps it, so the option is never None.
        /// </summary>
        public override FSharpOption<SyntaxNode> Invoke(SyntaxNode _arg1)
        {
            return FSharpOption<SyntaxNode>.Some(Enumerable.FirstOrDefault(_arg1.AncestorsAndSelf(), new Func<SyntaxNode, bool>(new StatementFilter().Invoke)));
        }
    }

    /// <summary>
    /// StatementFilterCopy and AncestorStatementFinderCopy repeat the same test and lookup as
    /// separate types.
    /// </summary>
    [Serializable]
    internal sealed class StatementFilterCopy
    {
        internal bool Invoke(SyntaxNode n)
        {
            return n is StatementSyntax;
        }
    }

    [Serializable]
    internal sealed class AncestorStatementFinderCopy : FSharpFunc<SyntaxNode, FSharpOption<SyntaxNode>>
    {
        internal AncestorStatementFinderCopy()
        {
        }

        public override FSharpOption<SyntaxNode> Invoke(SyntaxNode _arg1)
        {
            return FSharpOption<SyntaxNode>.Some(Enumerable.FirstOrDefault(_arg1.AncestorsAndSelf(), new Func<SyntaxNode, bool>(new StatementFilterCopy().Invoke)));
        }
    }
}
