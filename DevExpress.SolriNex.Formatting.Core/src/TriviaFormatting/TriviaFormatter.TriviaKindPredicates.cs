/*
 * Supplies the trivia formatter with two helpers and a set of small F#-style function objects over
 * Roslyn syntax nodes and trivia. ResolveTokenSpacing formats the gap between two tokens unless
 * either token's options asks for wrap-if-long. MarkUpdateChildren records the node named by each
 * present token option in the visitor's updateChildrenSet. The function objects fall into three
 * groups: kind predicates (comments, preprocessor directives, disabled text, region markers),
 * combinators that test one value against a list of predicates by folding, and list and option
 * adapters that capture a value in a field and use it when invoked. Several classes repeat the
 * same kind test under different names, so changing one kind set does not change its copies.
 */
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;

namespace TriviaFormatting
{
    internal static partial class TriviaFormatter
    {
        /// <summary>
        /// Calls FormatBetweenTokens only when neither token's options has hasWrapIfLong set;
        /// otherwise the method returns without formatting. A null option is F#'s None and counts
        /// as false. Example: token1Options None and token2Options with hasWrapIfLong = true gives
        /// flag false and flag2 true, so FormatBetweenTokens is skipped.
        /// </summary>
        internal static void ResolveTokenSpacing(DevExpress.SolriNex.Formatting.Core.FormattingContext context, Microsoft.CodeAnalysis.SyntaxToken token1, Microsoft.CodeAnalysis.SyntaxToken token2, Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TokenOptions> token1Options, Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TokenOptions> token2Options)
        {
            bool flag;
            Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TokenOptions> FSharpOption;
	        // In compiled F# an absent option is represented as null, so this null check is the
	        // None case.
	        if (token1Options != null)
	        {
                FSharpOption = token1Options;
                flag = FSharpOption.Value.hasWrapIfLong;
	        }
	        else
	        {
		        flag = false;
	        }
            bool flag2;
	        // flag2 ends up true if either token requests wrap-if-long. token2Options is only read
	        // when token1's flag was false.
	        if (flag)
	        {
		        flag2 = true;
	        }
	        else
	        {
		        if (token2Options != null)
		        {
                    FSharpOption = token2Options;
                    flag2 = FSharpOption.Value.hasWrapIfLong;
		        }
		        else
		        {
			        flag2 = false;
		        }
	        }
	        if (!flag2)
	        {
		        // Both option values are passed through unchanged, so FormatBetweenTokens sees
		        // None wherever an option was absent.
		        FormatBetweenTokens(context, token1, token2, token1Options, token2Options, null);
                return;
	        }
        }
        
        internal static void MarkUpdateChildren(DevExpress.SolriNex.Formatting.Core.FormatterVisitor @this, Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TokenOptions> token1Options, Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TokenOptions> token2Options)
        {
            Microsoft.FSharp.Core.FSharpTypeFunc forAll2Type = new FormatterVisitorTypeFunc(@this);
            Microsoft.FSharp.Core.FSharpFunc<Microsoft.CodeAnalysis.SyntaxNode,Microsoft.FSharp.Core.FSharpFunc<int,bool>> function = (Microsoft.FSharp.Core.FSharpFunc<Microsoft.CodeAnalysis.SyntaxNode, Microsoft.FSharp.Core.FSharpFunc<int, bool>>)forAll2Type.Specialize<int>();
            if (token1Options != null)
            {
                Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TokenOptions> FSharpOption = token1Options;
                Microsoft.CodeAnalysis.SyntaxNode upNode = FSharpOption.Value.satisfiedNode;
                @this.updateChildrenSet.Add(upNode);
            }
            function = (Microsoft.FSharp.Core.FSharpFunc<Microsoft.CodeAnalysis.SyntaxNode, Microsoft.FSharp.Core.FSharpFunc<int, bool>>)forAll2Type.Specialize<int>();
            if (token2Options != null)
            {
                Microsoft.FSharp.Core.FSharpOption<DevExpress.SolriNex.Formatting.Core.TokenOptions> FSharpOption = token2Options;
                Microsoft.CodeAnalysis.SyntaxNode upNode = FSharpOption.Value.satisfiedNode;
                @this.updateChildrenSet.Add(upNode);
            }
        }

        /// <summary>
        /// Node predicate that is true only when the node is a StatementSyntax. Because `is` also
        /// matches derived classes, every kind of statement qualifies, and a null node gives false.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class NodeSelectorFirst
        {
            public NodeSelectorFirst() { }

            internal bool Invoke(Microsoft.CodeAnalysis.SyntaxNode n)
            {
                object nodeObj = n;
                return nodeObj is Microsoft.CodeAnalysis.CSharp.Syntax.StatementSyntax;
            }
        }
        /// <summary>
        /// Same test as NodeSelectorFirst: true for any StatementSyntax-derived node, and false for
        /// other nodes or null.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class NodeSelectorSecond
        {
            public NodeSelectorSecond() { }

            internal bool Invoke(Microsoft.CodeAnalysis.SyntaxNode n)
            {
                object nodeObj = n;
                return nodeObj is Microsoft.CodeAnalysis.CSharp.Syntax.StatementSyntax;
            }
        }
        /// <summary>
        /// F# function that pairs each UserTrivia it receives with the single token captured at
        /// construction, so mapping it over a trivia list tags every item with the same token.
        /// </summary>
        [Serializable]
        internal sealed class PairTriviaWithToken : FSharpFunc<DevExpress.SolriNex.Formatting.Core.UserTrivia, Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia,Microsoft.CodeAnalysis.SyntaxToken>>
        {
            /// <summary>
            /// The token placed in every pair this instance produces; it is set once, in the
            /// constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SyntaxToken token;

            [DebuggerNonUserCode()]
            internal PairTriviaWithToken (Microsoft.CodeAnalysis.SyntaxToken token) :
              base()
            {
                this.token = token;
            }
            /// <summary>
            /// Builds a new (i, token) tuple on each call; the captured token is the same for every
            /// call.
            /// </summary>
            public override Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia,Microsoft.CodeAnalysis.SyntaxToken> Invoke(DevExpress.SolriNex.Formatting.Core.UserTrivia i)
            {
                return new Tuple<DevExpress.SolriNex.Formatting.Core.UserTrivia,Microsoft.CodeAnalysis.SyntaxToken>(i, this.token);
            }
        }
        /// <summary>
        /// True only for #region and #endregion directive trivia; every other kind, comments
        /// included, gives false.
        /// </summary>
        [Serializable]
        internal sealed class IsDocumentationTrivia : FSharpFunc<SyntaxTrivia, bool>
        {
            [DebuggerNonUserCode()]
            internal IsDocumentationTrivia() :
              base()
            {
            }
            public override bool Invoke(Microsoft.CodeAnalysis.SyntaxTrivia trivia)
            {
                switch (trivia.Kind())
                {
                    case SyntaxKind.RegionDirectiveTrivia:
                    case SyntaxKind.EndRegionDirectiveTrivia:
                        {
                            return true;
                        }
                    default:
                        {
                            return false;
                        }
                }
            }
        }
        /// <summary>
        /// Function from int to trivia that produces SyntaxUtils.endOfLine tagged with
        /// FormattingTrivia.regionLineAnnotation. It can be mapped over a range to get that many
        /// annotated line breaks; for example, mapping over 0..2 yields three of them.
        /// </summary>
        [Serializable]
        internal sealed class RegionLineEndOfLine : FSharpFunc<int, SyntaxTrivia>
        {
            [DebuggerNonUserCode()]
            internal RegionLineEndOfLine() :
              base()
            {
            }
            /// <summary>
            /// _arg1 is never read; every input yields the same annotated end-of-line trivia.
            /// </summary>
            public override SyntaxTrivia Invoke(int _arg1)
            {
                SyntaxTrivia endOfLine = SyntaxUtils.endOfLine;
                // Roslyn trivia is immutable, so WithAdditionalAnnotations returns an annotated
                // copy and leaves the shared endOfLine value without the annotation.
                return endOfLine.WithAdditionalAnnotations(new SyntaxAnnotation[]{DevExpress.SolriNex.Formatting.Core.FormattingTrivia.regionLineAnnotation});
            }
        }
        /// <summary>
        /// Fold step for testing whether any predicate holds. state is the result so far and func
        /// is the next predicate. Once state is true it stays true and later predicates are not
        /// invoked, which gives short-circuiting inside a fold that still visits every list
        /// element.
        /// </summary>
        [Serializable]
        internal sealed class AnyMatch<T> : OptimizedClosures.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<T, bool>, bool>
        {
            /// <summary>
            /// The value every predicate in the fold is applied to; it is fixed at construction.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public T trivia;

            [DebuggerNonUserCode()]
            internal AnyMatch (T trivia) :
              base()
            {
                this.trivia = trivia;
            }
            /// <summary>
            /// Example with predicates [p1; p2; p3] where only p2 holds: false goes to p1, giving
            /// false; false goes to p2, giving true; true then returns true without calling p3.
            /// </summary>
            public override bool Invoke(bool state, Microsoft.FSharp.Core.FSharpFunc<T, bool> func)
            {
                if (state)
                {
                    return true;
                }
                return func.Invoke(this.trivia);
            }
        }
        /// <summary>
        /// Tests the captured value against a list of predicates and returns true if any of them
        /// holds. Predicates run in list order and stop being called after the first match.
        /// </summary>
        [Serializable]
        internal sealed class AnyPredicateMatcher<T> : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpFunc<T, bool>>, bool>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public T trivia;

            [DebuggerNonUserCode()]
            internal AnyPredicateMatcher (T trivia) :
              base()
            {
                this.trivia = trivia;
            }
            public override bool Invoke(Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpFunc<T, bool>> funcs)
            {
                // The fold starts from false, so an empty predicate list gives false. A new
                // AnyMatch holding the same captured value is built on every call.
                return ListModule.Fold<Microsoft.FSharp.Core.FSharpFunc<T, bool>,bool>(new AnyMatch<T>(this.trivia), false, funcs);
            }
        }
        [Serializable]
        internal sealed class IsNewlineOrBlankTrivia : FSharpFunc<SyntaxTrivia, bool>
        {
            [DebuggerNonUserCode()]
            internal IsNewlineOrBlankTrivia() :
              base()
            {
            }
            public override bool Invoke(Microsoft.CodeAnalysis.SyntaxTrivia t)
            {
                bool flag;
                // The first two tests combine into flag for ordinary comments. Documentation
                // comments are then checked separately, ending with the multi-line form.
                if (SyntaxKind.SingleLineCommentTrivia == t.Kind())
                {
                    flag = true;
                }
                else
                {
                    flag = SyntaxKind.MultiLineCommentTrivia == t.Kind();
                }
                if (flag)
                {
                    return true;
                }
                if (SyntaxKind.SingleLineDocumentationCommentTrivia == t.Kind())
                {
                    return true;
                }
                return SyntaxKind.MultiLineDocumentationCommentTrivia == t.Kind();
            }
        }
        [Serializable]
        internal sealed class IsCommentLikeTrivia : FSharpFunc<SyntaxTrivia, bool>
        {
            [DebuggerNonUserCode()]
            internal IsCommentLikeTrivia() :
              base()
            {
            }
            public override bool Invoke(Microsoft.CodeAnalysis.SyntaxTrivia trivia)
            {
                switch (trivia.Kind())
                {
                    case SyntaxKind.IfDirectiveTrivia:
                    case SyntaxKind.ElifDirectiveTrivia:
                    case SyntaxKind.ElseDirectiveTrivia:
                    case SyntaxKind.EndIfDirectiveTrivia:
                    case SyntaxKind.RegionDirectiveTrivia:
                    case SyntaxKind.EndRegionDirectiveTrivia:
                    case SyntaxKind.ErrorDirectiveTrivia:
                    case SyntaxKind.WarningDirectiveTrivia:
                    case SyntaxKind.LineDirectiveTrivia:
                    case SyntaxKind.PragmaWarningDirectiveTrivia:
                    case SyntaxKind.PragmaChecksumDirectiveTrivia:
                        {
                            return true;
                        }
                    default:
                        {
                            return false;
                        }
                }
            }
        }
        /// <summary>
        /// True only for DisabledTextTrivia, the text Roslyn keeps for inactive #if branches.
        /// Ordinary whitespace trivia gives false.
        /// </summary>
        [Serializable]
        internal sealed class IsWhitespaceKind : FSharpFunc<SyntaxTrivia, bool>
        {
            [DebuggerNonUserCode()]
            internal IsWhitespaceKind() :
              base()
            {
            }
            public override bool Invoke(Microsoft.CodeAnalysis.SyntaxTrivia t)
            {
                return SyntaxKind.DisabledTextTrivia == t.Kind();
            }
        }
        /// <summary>
        /// Returns a one-element list holding the trivia when the matcher from CreateTriviaMatcher
        /// returns true for three predicates (comment kinds, the listed directives, disabled text),
        /// and an empty list otherwise. Used with a collect over a trivia list, it keeps only
        /// trivia the matcher accepts.
        /// </summary>
        [Serializable]
        internal sealed class EmptyListFunction : FSharpFunc<SyntaxTrivia, Microsoft.FSharp.Collections.FSharpList<SyntaxTrivia>>
        {
            [DebuggerNonUserCode()]
            internal EmptyListFunction() :
              base()
            {
            }
            public override Microsoft.FSharp.Collections.FSharpList<SyntaxTrivia> Invoke(Microsoft.CodeAnalysis.SyntaxTrivia trivia)
            {
                // The predicate list order is IsNewlineOrBlankTrivia, then IsCommentLikeTrivia,
                // then IsWhitespaceKind. New instances are allocated on every call.
                Microsoft.FSharp.Collections.FSharpList<FSharpFunc<SyntaxTrivia, bool>> funcs = Microsoft.FSharp.Collections.FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new TriviaFormatter.IsNewlineOrBlankTrivia(), Microsoft.FSharp.Collections.FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new TriviaFormatter.IsCommentLikeTrivia(), Microsoft.FSharp.Collections.FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new TriviaFormatter.IsWhitespaceKind(), Microsoft.FSharp.Collections.FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Empty)));
                if (TriviaFormatter.CreateTriviaMatcher<SyntaxTrivia>(trivia).Invoke(funcs))
                {
                    // Cons onto Empty builds the single-item list [trivia].
                    return Microsoft.FSharp.Collections.FSharpList<SyntaxTrivia>.Cons(trivia, Microsoft.FSharp.Collections.FSharpList<SyntaxTrivia>.Empty);
                }
                return Microsoft.FSharp.Collections.FSharpList<SyntaxTrivia>.Empty;
            }
        }
        /// <summary>
        /// Unwraps an optional trivia list, returning its contents when present and the captured
        /// defaultValue when the option is None.
        /// </summary>
        [Serializable]
        internal sealed class ConstantListFunction : FSharpFunc<FSharpOption<Microsoft.FSharp.Collections.FSharpList<SyntaxTrivia>>, Microsoft.FSharp.Collections.FSharpList<SyntaxTrivia>>
        {
            /// <summary>
            /// The list returned for every None input; it is set once, in the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Collections.FSharpList<SyntaxTrivia> defaultValue;

            [DebuggerNonUserCode()]
            internal ConstantListFunction (Microsoft.FSharp.Collections.FSharpList<SyntaxTrivia> defaultValue) :
              base()
            {
                this.defaultValue = defaultValue;
            }
            public override Microsoft.FSharp.Collections.FSharpList<SyntaxTrivia> Invoke(Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<SyntaxTrivia>> arg)
            {
                // Example: Some [a] gives [a], and None (null) gives defaultValue.
                return Operators.DefaultArg<Microsoft.FSharp.Collections.FSharpList<SyntaxTrivia>>(arg, this.defaultValue);
            }
        }
        /// <summary>
        /// Composes two steps on an optional trivia. getSeparatorTrivia is applied only when a
        /// trivia is present, because Option.map leaves None as None. Selector then turns the
        /// resulting optional list into a plain list.
        /// </summary>
        [Serializable]
        internal sealed class ComposedListFunction : FSharpFunc<FSharpOption<SyntaxTrivia>, Microsoft.FSharp.Collections.FSharpList<SyntaxTrivia>>
        {
            /// <summary>
            /// Maps one trivia to a trivia list; it is invoked only when the input option holds a
            /// value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.CodeAnalysis.SyntaxTrivia, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>> getSeparatorTrivia;
            /// <summary>
            /// Receives either None or Some list from the map step and must produce a list in both
            /// cases.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>> Selector;

            [DebuggerNonUserCode()]
            internal ComposedListFunction (Microsoft.FSharp.Core.FSharpFunc<Microsoft.CodeAnalysis.SyntaxTrivia, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>> getSeparatorTrivia, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>> selector) :
              base()
            {
                this.getSeparatorTrivia = getSeparatorTrivia;
                this.Selector = selector;
            }
            public override Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia> Invoke(Microsoft.FSharp.Core.FSharpOption<Microsoft.CodeAnalysis.SyntaxTrivia> x)
            {
                // Example: Some t gives Selector(Some(getSeparatorTrivia t)). None gives
                // Selector(None), and getSeparatorTrivia is never called.
                return this.Selector.Invoke(OptionModule.Map<SyntaxTrivia, Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>(this.getSeparatorTrivia, x));
            }
        }
        /// <summary>
        /// Maps an optional directive to one of two captured values: Some regionCount for #region,
        /// Some endRegionCount for #endregion, and None for any other kind or when no trivia is
        /// given.
        /// </summary>
        [Serializable]
        internal sealed class RegionCountSelector<T> : FSharpFunc<FSharpOption<SyntaxTrivia>, Microsoft.FSharp.Core.FSharpOption<T>>
        {
            /// <summary>
            /// Returned, wrapped in Some, for #region directive trivia.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public T regionCount;
            /// <summary>
            /// Returned, wrapped in Some, for #endregion directive trivia.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public T endRegionCount;

            [DebuggerNonUserCode()]
            internal RegionCountSelector (T regionCount, T endRegionCount) :
              base()
            {
                this.regionCount = regionCount;
                this.endRegionCount = endRegionCount;
            }
            public override Microsoft.FSharp.Core.FSharpOption<T> Invoke(Microsoft.FSharp.Core.FSharpOption<Microsoft.CodeAnalysis.SyntaxTrivia> dir)
            {
                // A null dir is F#'s None and falls through to the final else, which also returns
                // None.
                if (dir != null)
                {
                    Microsoft.FSharp.Core.FSharpOption<Microsoft.CodeAnalysis.SyntaxTrivia> FSharpOption = dir;
                    Microsoft.CodeAnalysis.SyntaxTrivia ok = FSharpOption.Value;
                    switch (ok.Kind())
                    {
                        case SyntaxKind.RegionDirectiveTrivia:
                            {
                                return Microsoft.FSharp.Core.FSharpOption<T>.Some(this.regionCount);
                            }
                        case SyntaxKind.EndRegionDirectiveTrivia:
                            {
                                return Microsoft.FSharp.Core.FSharpOption<T>.Some(this.endRegionCount);
                            }
                        default:
                            {
                                // Returning null here is F#'s None, so trivia of any other kind,
                                // comments included, yields no value.
                                return null;
                            }
                    }
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Same four comment kinds as IsNewlineOrBlankTrivia: ordinary and documentation comments,
        /// single-line and multi-line. End-of-line trivia itself gives false.
        /// </summary>
        [Serializable]
        internal sealed class EndOfLineTriviaPredicate : FSharpFunc<SyntaxTrivia, bool>
        {
            [DebuggerNonUserCode()]
            internal EndOfLineTriviaPredicate() :
              base()
            {
            }
            public override bool Invoke(Microsoft.CodeAnalysis.SyntaxTrivia t)
            {
                bool flag;
                if (SyntaxKind.SingleLineCommentTrivia == t.Kind())
                {
                    flag = true;
                }
                else
                {
                    flag = SyntaxKind.MultiLineCommentTrivia == t.Kind();
                }
                if (flag)
                {
                    return true;
                }
                if (SyntaxKind.SingleLineDocumentationCommentTrivia == t.Kind())
                {
                    return true;
                }
                return SyntaxKind.MultiLineDocumentationCommentTrivia == t.Kind();
            }
        }
        /// <summary>
        /// Same eleven directive kinds as IsCommentLikeTrivia; documentation comments give false.
        /// </summary>
        [Serializable]
        internal sealed class IsDocumentationKind : FSharpFunc<SyntaxTrivia, bool>
        {
            [DebuggerNonUserCode()]
            internal IsDocumentationKind() :
              base()
            {
            }
            public override bool Invoke(Microsoft.CodeAnalysis.SyntaxTrivia trivia)
            {
                switch (trivia.Kind())
                {
                    case SyntaxKind.IfDirectiveTrivia:
                    case SyntaxKind.ElifDirectiveTrivia:
                    case SyntaxKind.ElseDirectiveTrivia:
                    case SyntaxKind.EndIfDirectiveTrivia:
                    case SyntaxKind.RegionDirectiveTrivia:
                    case SyntaxKind.EndRegionDirectiveTrivia:
                    case SyntaxKind.ErrorDirectiveTrivia:
                    case SyntaxKind.WarningDirectiveTrivia:
                    case SyntaxKind.LineDirectiveTrivia:
                    case SyntaxKind.PragmaWarningDirectiveTrivia:
                    case SyntaxKind.PragmaChecksumDirectiveTrivia:
                        {
                            return true;
                        }
                    default:
                        {
                            return false;
                        }
                }
            }
        }
        [Serializable]
        internal sealed class IsNewlineOrBlankSecond : FSharpFunc<SyntaxTrivia, bool>
        {
            [DebuggerNonUserCode()]
            internal IsNewlineOrBlankSecond() :
              base()
            {
            }
            public override bool Invoke(Microsoft.CodeAnalysis.SyntaxTrivia t)
            {
                bool flag;
                if (SyntaxKind.SingleLineCommentTrivia == t.Kind())
                {
                    flag = true;
                }
                else
                {
                    flag = SyntaxKind.MultiLineCommentTrivia == t.Kind();
                }
                if (flag)
                {
                    return true;
                }
                if (SyntaxKind.SingleLineDocumentationCommentTrivia == t.Kind())
                {
                    return true;
                }
                return SyntaxKind.MultiLineDocumentationCommentTrivia == t.Kind();
            }
        }
        /// <summary>
        /// Another copy of the eleven-directive-kind test used by IsCommentLikeTrivia.
        /// </summary>
        [Serializable]
        internal sealed class IsPreprocessorKind : FSharpFunc<SyntaxTrivia, bool>
        {
            [DebuggerNonUserCode()]
            internal IsPreprocessorKind() :
              base()
            {
            }
            public override bool Invoke(Microsoft.CodeAnalysis.SyntaxTrivia trivia)
            {
                switch (trivia.Kind())
                {
                    case SyntaxKind.IfDirectiveTrivia:
                    case SyntaxKind.ElifDirectiveTrivia:
                    case SyntaxKind.ElseDirectiveTrivia:
                    case SyntaxKind.EndIfDirectiveTrivia:
                    case SyntaxKind.RegionDirectiveTrivia:
                    case SyntaxKind.EndRegionDirectiveTrivia:
                    case SyntaxKind.ErrorDirectiveTrivia:
                    case SyntaxKind.WarningDirectiveTrivia:
                    case SyntaxKind.LineDirectiveTrivia:
                    case SyntaxKind.PragmaWarningDirectiveTrivia:
                    case SyntaxKind.PragmaChecksumDirectiveTrivia:
                        {
                            return true;
                        }
                    default:
                        {
                            return false;
                        }
                }
            }
        }
        /// <summary>
        /// Predicate that passes the captured list merged and its argument to
        /// FormattingTrivia.notContains and returns that result, for use as a filter over values of
        /// the same type.
        /// </summary>
        [Serializable]
        internal sealed class ExcludeListPredicate<T> : FSharpFunc<T, bool>
        {
            /// <summary>
            /// The list given to notContains on every call; it is set once, in the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Collections.FSharpList<T> merged;

            [DebuggerNonUserCode()]
            internal ExcludeListPredicate (Microsoft.FSharp.Collections.FSharpList<T> merged) :
              base()
            {
                this.merged = merged;
            }
            public override bool Invoke(T trivia)
            {
                return DevExpress.SolriNex.Formatting.Core.FormattingTrivia.notContains<T>(this.merged, trivia);
            }
        }
        /// <summary>
        /// Function that puts the captured Prefix in front of its argument list. F# append keeps
        /// order, so Prefix [a; b] with argument [c] yields [a; b; c], and an empty Prefix yields
        /// the argument's elements unchanged.
        /// </summary>
        [Serializable]
        internal sealed class AppendList<T> : FSharpFunc<Microsoft.FSharp.Collections.FSharpList<T>, Microsoft.FSharp.Collections.FSharpList<T>>
        {
            /// <summary>
            /// The elements that come first in every result; it is set once, in the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Collections.FSharpList<T> Prefix;

            [DebuggerNonUserCode()]
            internal AppendList (Microsoft.FSharp.Collections.FSharpList<T> prefix) :
              base()
            {
                this.Prefix = prefix;
            }
            public override Microsoft.FSharp.Collections.FSharpList<T> Invoke(Microsoft.FSharp.Collections.FSharpList<T> list2)
            {
                return Operators.op_Append<T>(this.Prefix, list2);
            }
        }
        /// <summary>
        /// Another copy of the four-comment-kind test: ordinary and documentation comments in both
        /// single-line and multi-line form.
        /// </summary>
        [Serializable]
        internal sealed class IsNewlineOrBlankThird : FSharpFunc<SyntaxTrivia, bool>
        {
            [DebuggerNonUserCode()]
            internal IsNewlineOrBlankThird() :
              base()
            {
            }
            public override bool Invoke(Microsoft.CodeAnalysis.SyntaxTrivia t)
            {
                bool flag;
                if (SyntaxKind.SingleLineCommentTrivia == t.Kind())
                {
                    flag = true;
                }
                else
                {
                    flag = SyntaxKind.MultiLineCommentTrivia == t.Kind();
                }
                if (flag)
                {
                    return true;
                }
                if (SyntaxKind.SingleLineDocumentationCommentTrivia == t.Kind())
                {
                    return true;
                }
                return SyntaxKind.MultiLineDocumentationCommentTrivia == t.Kind();
            }
        }
        /// <summary>
        /// Another copy of the eleven-directive-kind test; #define, #undef and #nullable are not
        /// included.
        /// </summary>
        [Serializable]
        internal sealed class IsSkippedKind : FSharpFunc<SyntaxTrivia, bool>
        {
            [DebuggerNonUserCode()]
            internal IsSkippedKind() :
              base()
            {
            }
            public override bool Invoke(Microsoft.CodeAnalysis.SyntaxTrivia trivia)
            {
                switch (trivia.Kind())
                {
                    case SyntaxKind.IfDirectiveTrivia:
                    case SyntaxKind.ElifDirectiveTrivia:
                    case SyntaxKind.ElseDirectiveTrivia:
                    case SyntaxKind.EndIfDirectiveTrivia:
                    case SyntaxKind.RegionDirectiveTrivia:
                    case SyntaxKind.EndRegionDirectiveTrivia:
                    case SyntaxKind.ErrorDirectiveTrivia:
                    case SyntaxKind.WarningDirectiveTrivia:
                    case SyntaxKind.LineDirectiveTrivia:
                    case SyntaxKind.PragmaWarningDirectiveTrivia:
                    case SyntaxKind.PragmaChecksumDirectiveTrivia:
                        {
                            return true;
                        }
                    default:
                        {
                            return false;
                        }
                }
            }
        }
        /// <summary>
        /// Same test as IsWhitespaceKind: true only for disabled text from inactive conditional
        /// branches.
        /// </summary>
        [Serializable]
        internal sealed class IsWhitespaceKindCheck : FSharpFunc<SyntaxTrivia, bool>
        {
            [DebuggerNonUserCode()]
            internal IsWhitespaceKindCheck() :
              base()
            {
            }
            public override bool Invoke(Microsoft.CodeAnalysis.SyntaxTrivia t)
            {
                return SyntaxKind.DisabledTextTrivia == t.Kind();
            }
        }
        /// <summary>
        /// Tests the eleven directive kinds, like IsCommentLikeTrivia; XML documentation comments
        /// are not among them and give false.
        /// </summary>
        [Serializable]
        internal sealed class IsXmlCommentKind : FSharpFunc<SyntaxTrivia, bool>
        {
            [DebuggerNonUserCode()]
            internal IsXmlCommentKind() :
              base()
            {
            }
            public override bool Invoke(Microsoft.CodeAnalysis.SyntaxTrivia trivia)
            {
                switch (trivia.Kind())
                {
                    case SyntaxKind.IfDirectiveTrivia:
                    case SyntaxKind.ElifDirectiveTrivia:
                    case SyntaxKind.ElseDirectiveTrivia:
                    case SyntaxKind.EndIfDirectiveTrivia:
                    case SyntaxKind.RegionDirectiveTrivia:
                    case SyntaxKind.EndRegionDirectiveTrivia:
                    case SyntaxKind.ErrorDirectiveTrivia:
                    case SyntaxKind.WarningDirectiveTrivia:
                    case SyntaxKind.LineDirectiveTrivia:
                    case SyntaxKind.PragmaWarningDirectiveTrivia:
                    case SyntaxKind.PragmaChecksumDirectiveTrivia:
                        {
                            return true;
                        }
                    default:
                        {
                            return false;
                        }
                }
            }
        }
        [Serializable]
        internal sealed class IsEndOfLineKind : FSharpFunc<SyntaxTrivia, bool>
        {
            [DebuggerNonUserCode()]
            internal IsEndOfLineKind() :
              base()
            {
            }
            public override bool Invoke(Microsoft.CodeAnalysis.SyntaxTrivia t)
            {
                return SyntaxKind.SingleLineDocumentationCommentTrivia == t.Kind();
            }
        }
        /// <summary>
        /// Returns what the matcher from CreateTriviaMatcher gives for this trivia and a
        /// two-predicate list: the directive test IsXmlCommentKind first, then the /// test
        /// IsEndOfLineKind.
        /// </summary>
        [Serializable]
        internal sealed class IsTriviaOfInterest : FSharpFunc<SyntaxTrivia, bool>
        {
            [DebuggerNonUserCode()]
            internal IsTriviaOfInterest() :
              base()
            {
            }
            public override bool Invoke(Microsoft.CodeAnalysis.SyntaxTrivia t)
            {
                // New predicate instances are created on every call, with the directive test first
                // and the /// test second.
                Microsoft.FSharp.Collections.FSharpList<FSharpFunc<SyntaxTrivia, bool>> funcs = Microsoft.FSharp.Collections.FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new TriviaFormatter.IsXmlCommentKind(), Microsoft.FSharp.Collections.FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Cons(new TriviaFormatter.IsEndOfLineKind(), Microsoft.FSharp.Collections.FSharpList<FSharpFunc<SyntaxTrivia, bool>>.Empty));
                return TriviaFormatter.CreateTriviaMatcher<SyntaxTrivia>(t).Invoke(funcs);
            }
        }
    }
}
