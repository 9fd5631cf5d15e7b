/*
 * Tags items with a fixed TriviaKind, records each tagged SyntaxTrivia in a caller-supplied
 * dictionary, and supplies small predicates over trivia and syntax nodes. The generic folder
 * classes are two-argument F# functions shaped as list-fold steps: each puts the pair (item, its
 * constant kind) at the head of the accumulated list, so a left fold yields the items
 * newest-first. The recorder classes take those pairs one at a time, store them in a shared
 * Dictionary and hand the bare trivia back, so one mapping pass both drops the tags and fills the
 * lookup. The remaining classes test a trivia's kind, membership in a captured list, or the type
 * and parent of a syntax node.
 */
namespace TriviaFormatting {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using DevExpress.CodeAnalysis.Wrappers;
    using DevExpress.SolriNex.Formatting.Core;
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp;
    using Microsoft.CodeAnalysis.CSharp.Syntax;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;

    internal static partial class TriviaFormatter {
        /// <summary>
        /// Fold step that tags every item TriviaStart: from an empty state, folding a and then b
        /// gives [(b, TriviaStart); (a, TriviaStart)], because Cons puts each new pair at the head.
        /// </summary>
        [Serializable]
        internal sealed class AppendMiddleFold<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            /// <summary>
            /// DebuggerNonUserCode makes the debugger step over this empty constructor when Just My
            /// Code is enabled.
            /// </summary>
            [DebuggerNonUserCode]
            internal AppendMiddleFold() {
            }

            /// <summary>
            /// Cons builds a new list node on top of state without altering it, so the head of the
            /// result is always the latest item and earlier accumulators stay valid.
            /// </summary>
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) => 
                FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStart), state);
        }

        /// <summary>
        /// Same shape as the TriviaStart step but marks each item TriviaStartEnd; the step a caller
        /// passes to the fold decides the one kind every item of that fold receives.
        /// </summary>
        [Serializable]
        internal sealed class AppendEndFold<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal AppendEndFold() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) => 
                FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStartEnd), state);
        }

        /// <summary>
        /// Fold step that tags each item TriviaMiddle and prepends it, so the most recently folded
        /// item comes first.
        /// </summary>
        [Serializable]
        internal sealed class AppendMiddleFoldAlt<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal AppendMiddleFoldAlt() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) => 
                FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaMiddle), state);
        }

        /// <summary>
        /// Fold step that tags each item TriviaEnd; like the other steps it neither inspects the
        /// item nor looks at entries already in the state.
        /// </summary>
        [Serializable]
        internal sealed class AppendEndFoldAlt<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal AppendEndFoldAlt() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) => 
                FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaEnd), state);
        }

        /// <summary>
        /// Side-effecting map function: stores each (trivia, kind) pair in the dictionary given at
        /// construction and returns the trivia, so mapping it over a tagged list yields plain
        /// trivia while filling the lookup.
        /// </summary>
        [Serializable]
        internal sealed class TriviaKindLookupRecorder : FSharpFunc<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia> {
            /// <summary>
            /// Held by reference, so every entry added here is visible to whoever passed the
            /// dictionary in.
            /// </summary>
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map;

            [DebuggerNonUserCode]
            internal TriviaKindLookupRecorder(Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map) {
                this.map = map;
            }
            public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind> tupledArg) {
                SyntaxTrivia item = tupledArg.Item1;
                SyntaxUtils.TriviaKind kind = tupledArg.Item2;
                // Dictionary.Add throws ArgumentException when an equal SyntaxTrivia is already a
                // key, so each trivia can be tagged only once per dictionary; a repeat ends the
                // pass instead of overwriting the earlier kind.
                this.map.Add(item, kind);
                return item;
            }
        }

        /// <summary>
        /// Conses (t, TriviaStart) ahead of the accumulated list; the same behaviour as the first
        /// TriviaStart step.
        /// </summary>
        [Serializable]
        internal sealed class MiddleFolder<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal MiddleFolder() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) => 
                FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStart), state);
        }

        /// <summary>
        /// Conses (t, TriviaStartEnd): given state [(x, TriviaMiddle)] and item y it returns [(y,
        /// TriviaStartEnd); (x, TriviaMiddle)].
        /// </summary>
        [Serializable]
        internal sealed class EndFolder<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal EndFolder() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) => 
                FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStartEnd), state);
        }

        /// <summary>
        /// Conses (t, TriviaMiddle) onto the accumulated list; the kind comes only from this
        /// constant.
        /// </summary>
        [Serializable]
        internal sealed class MiddleFromEndFolder<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal MiddleFromEndFolder() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) => 
                FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaMiddle), state);
        }

        /// <summary>
        /// Conses (t, TriviaEnd) onto the accumulated list.
        /// </summary>
        [Serializable]
        internal sealed class EndFromEndFolder<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal EndFromEndFolder() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) => 
                FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaEnd), state);
        }

        /// <summary>
        /// Records each tagged trivia in the shared dictionary and passes the trivia through, with
        /// the same one-entry-per-trivia rule as the recorder above.
        /// </summary>
        [Serializable]
        internal sealed class TriviaKindMapRecorder : FSharpFunc<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia> {
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map;

            [DebuggerNonUserCode]
            internal TriviaKindMapRecorder(Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map) {
                this.map = map;
            }
            /// <summary>
            /// Unpacks the tuple argument into the trivia and its kind before storing them.
            /// </summary>
            public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind> tupledArg) {
                SyntaxTrivia item = tupledArg.Item1;
                SyntaxUtils.TriviaKind kind = tupledArg.Item2;
                this.map.Add(item, kind);
                return item;
            }
        }

        /// <summary>
        /// Conses (t, TriviaStart); with an empty state and a single item the result is the
        /// one-element list [(t, TriviaStart)].
        /// </summary>
        [Serializable]
        internal sealed class PrependStartEntry<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal PrependStartEntry() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) => 
                FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStart), state);
        }

        /// <summary>
        /// Conses (t, TriviaStartEnd) at the head of the list.
        /// </summary>
        [Serializable]
        internal sealed class PrependStartEndEntry<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal PrependStartEndEntry() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) => 
                FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStartEnd), state);
        }

        /// <summary>
        /// Conses (t, TriviaMiddle) at the head of the list.
        /// </summary>
        [Serializable]
        internal sealed class MiddleToMiddleFolder<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal MiddleToMiddleFolder() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) => 
                FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaMiddle), state);
        }

        /// <summary>
        /// Conses (t, TriviaEnd) at the head of the list.
        /// </summary>
        [Serializable]
        internal sealed class MiddleToEndFolder<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal MiddleToEndFolder() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) => 
                FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaEnd), state);
        }

        /// <summary>
        /// Writes each (trivia, kind) pair into the dictionary it was built with and returns the
        /// trivia for the next stage of the pipeline.
        /// </summary>
        [Serializable]
        internal sealed class TriviaKindTableRecorder : FSharpFunc<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia> {
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map;

            [DebuggerNonUserCode]
            internal TriviaKindTableRecorder(Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map) {
                this.map = map;
            }
            public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind> tupledArg) {
                SyntaxTrivia item = tupledArg.Item1;
                SyntaxUtils.TriviaKind kind = tupledArg.Item2;
                // Throws on a trivia that is already a key, so the caller must pass each trivia
                // through at most once per dictionary.
                this.map.Add(item, kind);
                return item;
            }
        }

        /// <summary>
        /// Conses (t, TriviaStart) onto the accumulated list.
        /// </summary>
        [Serializable]
        internal sealed class MiddleTriviaFolder<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal MiddleTriviaFolder() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) => 
                FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStart), state);
        }

        /// <summary>
        /// Conses (t, TriviaStartEnd) onto the accumulated list.
        /// </summary>
        [Serializable]
        internal sealed class EndTriviaFolder<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal EndTriviaFolder() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) => 
                FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaStartEnd), state);
        }

        /// <summary>
        /// Conses (t, TriviaMiddle) onto the accumulated list.
        /// </summary>
        [Serializable]
        internal sealed class MiddleTriviaFolderAlt<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal MiddleTriviaFolderAlt() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) => 
                FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaMiddle), state);
        }

        /// <summary>
        /// Conses (t, TriviaEnd) onto the accumulated list.
        /// </summary>
        [Serializable]
        internal sealed class EndTriviaFolderAlt<T> : OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>, T, FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>> {
            [DebuggerNonUserCode]
            internal EndTriviaFolderAlt() {
            }
            public override FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> Invoke(FSharpList<Tuple<T, SyntaxUtils.TriviaKind>> state, T t) => 
                FSharpList<Tuple<T, SyntaxUtils.TriviaKind>>.Cons(new Tuple<T, SyntaxUtils.TriviaKind>(t, SyntaxUtils.TriviaKind.TriviaEnd), state);
        }

        /// <summary>
        /// Records tagged trivia in the caller's dictionary and returns each trivia unchanged.
        /// </summary>
        [Serializable]
        internal sealed class TriviaKindIndexRecorder : FSharpFunc<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia> {
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map;

            [DebuggerNonUserCode]
            internal TriviaKindIndexRecorder(Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map) {
                this.map = map;
            }
            public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind> tupledArg) {
                SyntaxTrivia item = tupledArg.Item1;
                SyntaxUtils.TriviaKind kind = tupledArg.Item2;
                // A repeated trivia makes Add throw rather than replace the stored kind.
                this.map.Add(item, kind);
                return item;
            }
        }

        /// <summary>
        /// Filter predicate over trivia, built around a list captured at construction.
        /// </summary>
        [Serializable]
        internal sealed class ExcludeChangedTrivia : FSharpFunc<SyntaxTrivia, bool> {
            public FSharpList<SyntaxTrivia> changedTrivia;

            [DebuggerNonUserCode]
            internal ExcludeChangedTrivia(FSharpList<SyntaxTrivia> changedTrivia) {
                this.changedTrivia = changedTrivia;
            }
            public override bool Invoke(SyntaxTrivia trivia) {
                // Returns whatever FormattingTrivia.notContains reports for the captured list and
                // this trivia.
                return FormattingTrivia.notContains<SyntaxTrivia>(this.changedTrivia, trivia);
            }
        }

        /// <summary>
        /// Selects region markers among trivia.
        /// </summary>
        [Serializable]
        internal sealed class IsLayoutTrivia : FSharpFunc<SyntaxTrivia, bool> {
            [DebuggerNonUserCode]
            internal IsLayoutTrivia() {
            }
            public override bool Invoke(SyntaxTrivia trivia) {
                switch (trivia.Kind()) {
                    case SyntaxKind.RegionDirectiveTrivia:
                    case SyntaxKind.EndRegionDirectiveTrivia:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Plain closure class, not an FSharpFunc, so callers invoke it directly.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Closure), Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        internal sealed class AncestorPredicate {
            public AncestorPredicate() {
            }

            /// <summary>
            /// A node matches when it is any ExpressionSyntax, whatever the concrete expression
            /// type.
            /// </summary>
            internal bool Invoke(SyntaxNode n) => 
                (n is ExpressionSyntax);
        }

        /// <summary>
        /// Rejects only an assignment that forms a whole expression statement.
        /// </summary>
        [Serializable]
        internal sealed class AssignmentConditionPredicate : FSharpFunc<SyntaxNode, bool> {
            [DebuggerNonUserCode]
            internal AssignmentConditionPredicate() {
            }

            /// <summary>
            /// For `x = 1;` the AssignmentExpressionSyntax has an ExpressionStatementSyntax parent,
            /// so the result is false. In `y = (x = 1);` the inner assignment's parent is a
            /// ParenthesizedExpressionSyntax, so it returns true. Compound forms such as `x += 1;`
            /// are also AssignmentExpressionSyntax and are rejected the same way. Non-assignment
            /// nodes always return true.
            /// </summary>
            public override bool Invoke(SyntaxNode expr) => 
                !((expr is AssignmentExpressionSyntax) && (expr.Parent is ExpressionStatementSyntax));
        }

        /// <summary>
        /// Plain closure class used by direct Invoke calls.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Closure), Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        internal sealed class EnclosingNodePredicate {
            public EnclosingNodePredicate() {
            }

            /// <summary>
            /// Matches any StatementSyntax, including blocks, since BlockSyntax derives from
            /// StatementSyntax.
            /// </summary>
            internal bool Invoke(SyntaxNode n) => 
                (n is StatementSyntax);
        }

        [Serializable]
        internal sealed partial class AttributeTokenFinder : FSharpFunc<SyntaxNode, SyntaxToken> {
            /// <summary>
            /// The constructor stores nothing; the type is an F# function from a SyntaxNode to a
            /// SyntaxToken.
            /// </summary>
            [DebuggerNonUserCode]
            internal AttributeTokenFinder() {
            }
        }
    }
}
