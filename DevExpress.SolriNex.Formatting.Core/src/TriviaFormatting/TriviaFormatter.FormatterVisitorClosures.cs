/*
 * Small function objects used by the trivia formatter as F# callbacks, most of them carrying
 * captured formatting state such as the context, option sets, a trivia-kind dictionary or the
 * visitor itself. Several are fold steps that prepend to an immutable F# list, so their results
 * come out newest first and must be read in reverse to follow source order. UserTriviaBinder turns
 * user-requested trivia into Roslyn trivia, and TriviaKindRecorder fills a shared dictionary that
 * KeepTriviaMerger hands on to KeepTrivia. TokenStreamBuilder walks a node's children, putting a
 * trivia item between each adjacent pair and visiting nested nodes recursively through the
 * FormatterVisitor.
 */
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TriviaKind = SyntaxUtils.TriviaKind;

namespace TriviaFormatting
{
    internal static partial class TriviaFormatter
    {
        internal sealed partial class MemberAccessClosure: FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
        {
            /// <summary>
            /// Chooses between the captured expression and the argument: a captured member access
            /// whose target is an invocation, as in a.B().C, is sent to MemberAccessBinder with the
            /// invocation's callee (a.B) and the whole member access; any other captured member
            /// access is returned as is; and if the captured expression is not a member access, the
            /// argument comes back unchanged.
            /// </summary>
            public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax result)
            {
                MemberAccessExpressionSyntax memberAccessExpressionSyntax = this.expr as MemberAccessExpressionSyntax;
                if (memberAccessExpressionSyntax != null)
                {
                    MemberAccessExpressionSyntax memberAccessExpressionSyntax1 = memberAccessExpressionSyntax;
                    InvocationExpressionSyntax invocationExpressionSyntax = memberAccessExpressionSyntax1.Expression as InvocationExpressionSyntax;
                    if (invocationExpressionSyntax != null)
                    {
                        InvocationExpressionSyntax invocationExpressionSyntax1 = invocationExpressionSyntax;
                        return FSharpFunc<ExpressionSyntax, MemberAccessExpressionSyntax>.InvokeFast<MemberAccessExpressionSyntax>(new TriviaFormatter.MemberAccessBinder(), invocationExpressionSyntax1.Expression, memberAccessExpressionSyntax1);
                    }
                    return memberAccessExpressionSyntax1;
                }
                else
                {
                    return result;
                }
            }
        }
        /// <summary>
        /// Wraps another member-access function and forwards every call to it unchanged.
        /// </summary>
        [Serializable]
        internal sealed class MemberAccessFunc: FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> InnerFunc;
            [DebuggerNonUserCode]
            internal MemberAccessFunc(FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> innerFunc)
            {
                this.InnerFunc = innerFunc;
            }
            public override MemberAccessExpressionSyntax Invoke(MemberAccessExpressionSyntax arg10)
            {
                return this.InnerFunc.Invoke(arg10);
            }
        }
        /// <summary>
        /// Takes a member access, builds a selector for it with CreateMemberAccessSelector2 and
        /// returns that selector wrapped in MemberAccessFunc, so one member access yields a
        /// function over others.
        /// </summary>
        [Serializable]
        internal sealed class MemberAccessFuncFactory: FSharpFunc<MemberAccessExpressionSyntax, FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax>>
        {
            [DebuggerNonUserCode]
            internal MemberAccessFuncFactory() {}
            public override FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> Invoke(MemberAccessExpressionSyntax arg00)
            {
                FSharpFunc<MemberAccessExpressionSyntax, MemberAccessExpressionSyntax> innerFunc = TriviaFormatter.CreateMemberAccessSelector2(arg00);
                return new TriviaFormatter.MemberAccessFunc(innerFunc);
            }
        }
        /// <summary>
        /// Turns each user trivia request, paired with the token it belongs to, into one Roslyn
        /// trivia; every branch returns Some, so a caller filtering on None never drops an entry
        /// here.
        /// </summary>
        [Serializable]
        internal sealed class UserTriviaBinder: FSharpFunc<Tuple<UserTrivia, SyntaxToken>, FSharpOption<SyntaxTrivia>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingContext context;
            [DebuggerNonUserCode]
            internal UserTriviaBinder(FormattingContext context)
            {
                this.context = context;
            }
            public override FSharpOption<SyntaxTrivia> Invoke(Tuple<UserTrivia, SyntaxToken> tupledArg)
            {
                UserTrivia userTrivia = tupledArg.Item1;
                SyntaxToken syntaxToken = tupledArg.Item2;
                SyntaxTrivia item;
                UserTrivia.Whitespace whitespace;
                UserTrivia.SingleComment singleComment;
                UserTrivia.MultiComment multiComment;
                switch (userTrivia.Tag)
                {
                    case UserTrivia.Tags.Whitespace:
                        {
                            whitespace = (UserTrivia.Whitespace)userTrivia;
                            // The width is a count of spaces: Whitespace 4 yields a trivia of four
                            // spaces, and 0 yields an empty whitespace trivia.
                            int item1 = whitespace.item;
                            item = SyntaxFactory.SyntaxTrivia(SyntaxKind.WhitespaceTrivia, new String(' ', item1));
                            return FSharpOption<SyntaxTrivia>.Some(item);
                        }
                    case UserTrivia.Tags.EndOfLine:
                        {
                            // One shared end-of-line trivia from SyntaxUtils is reused for every
                            // line break.
                            item = SyntaxUtils.endOfLine;
                            return FSharpOption<SyntaxTrivia>.Some(item);
                        }
                    case UserTrivia.Tags.SingleComment:
                        {
                            singleComment = (UserTrivia.SingleComment)userTrivia;
                            // The stored text becomes the trivia text directly, so it must already
                            // carry its comment delimiters.
                            item = SyntaxFactory.SyntaxTrivia(SyntaxKind.SingleLineCommentTrivia, singleComment.item);
                            return FSharpOption<SyntaxTrivia>.Some(item);
                        }
                    case UserTrivia.Tags.MultiComment:
                        {
                            multiComment = (UserTrivia.MultiComment)userTrivia;
                            item = SyntaxFactory.SyntaxTrivia(SyntaxKind.MultiLineCommentTrivia, multiComment.item);
                            return FSharpOption<SyntaxTrivia>.Some(item);
                        }
                    case UserTrivia.Tags.Indent:
                        {
                            // Unlike the other cases, this needs the context and the token; the
                            // last argument is passed as null.
                            item = TriviaFormatter.CreateUserIndentTrivia(this.context, userTrivia, syntaxToken, null);
                            return FSharpOption<SyntaxTrivia>.Some(item);
                        }
                    case UserTrivia.Tags.ExistTrivia:
                        {
                            // Trivia already present in the source passes through untouched,
                            // keeping its original text.
                            item = ((UserTrivia.ExistTrivia)userTrivia).item;
                            return FSharpOption<SyntaxTrivia>.Some(item);
                        }
                    default:
                        {
                            // Any tag not matched above goes through the same space-count
                            // conversion as the Whitespace case.
                            whitespace = (UserTrivia.Whitespace)userTrivia;
                            int num = whitespace.item;
                            item = SyntaxFactory.SyntaxTrivia(SyntaxKind.WhitespaceTrivia, new String(' ', num));
                            return FSharpOption<SyntaxTrivia>.Some(item);
                        }
                }
            }
        }

        /// <summary>
        /// Tests a user-trivia pair by its tag alone: true only for Indent, whatever the token.
        /// </summary>
        [Serializable]
        internal sealed class ExistTriviaPredicate2: FSharpFunc<Tuple<UserTrivia, SyntaxToken>, bool>
        {
            [DebuggerNonUserCode]
            internal ExistTriviaPredicate2() {}
            public override bool Invoke(Tuple<UserTrivia, SyntaxToken> tupledArg)
            {
                return tupledArg.Item1.Tag == UserTrivia.Tags.Indent;
            }
        }

        /// <summary>
        /// Fold step that tags each item as TriviaStart and prepends it; folding [a; b] from an
        /// empty list gives [(b, Start); (a, Start)], newest first.
        /// </summary>
        [Serializable]
        internal sealed class MiddleTriviaAccumulator<T>: OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>>
        {
            [DebuggerNonUserCode]
            internal MiddleTriviaAccumulator() {}
            public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaStart), state);
            }
        }

        /// <summary>
        /// Same prepending fold step as MiddleTriviaAccumulator, but tags each item as
        /// TriviaStartEnd.
        /// </summary>
        [Serializable]
        internal sealed class EndTriviaAccumulator<T>: OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>>
        {
            [DebuggerNonUserCode]
            internal EndTriviaAccumulator() {}
            public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaStartEnd), state);
            }
        }

        /// <summary>
        /// Same prepending fold step, tagging each item as TriviaMiddle.
        /// </summary>
        [Serializable]
        internal sealed class ContinuedMiddleAccumulator<T>: OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>>
        {
            [DebuggerNonUserCode]
            internal ContinuedMiddleAccumulator() {}
            public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaMiddle), state);
            }
        }

        /// <summary>
        /// Same prepending fold step, tagging each item as TriviaEnd.
        /// </summary>
        [Serializable]
        internal sealed class ContinuedEndAccumulator<T>: OptimizedClosures.FSharpFunc<FSharpList<Tuple<T, TriviaKind>>, T, FSharpList<Tuple<T, TriviaKind>>>
        {
            [DebuggerNonUserCode]
            internal ContinuedEndAccumulator() {}
            public override FSharpList<Tuple<T, TriviaKind>> Invoke(FSharpList<Tuple<T, TriviaKind>> state, T t)
            {
                return FSharpList<Tuple<T, TriviaKind>>.Cons(new Tuple<T, TriviaKind>(t, TriviaKind.TriviaEnd), state);
            }
        }

        /// <summary>
        /// Records the kind of each trivia in a shared dictionary and returns the trivia itself, so
        /// it can sit inside a map and leave the sequence unchanged.
        /// </summary>
        [Serializable]
        internal sealed class TriviaKindRecorder: FSharpFunc<Tuple<SyntaxTrivia, TriviaKind>, SyntaxTrivia>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Dictionary<SyntaxTrivia, TriviaKind> map;
            [DebuggerNonUserCode]
            internal TriviaKindRecorder(Dictionary<SyntaxTrivia, TriviaKind> map)
            {
                this.map = map;
            }
            public override SyntaxTrivia Invoke(Tuple<SyntaxTrivia, TriviaKind> tupledArg)
            {
                SyntaxTrivia syntaxTrivia = tupledArg.Item1;
                TriviaKind triviaKind = tupledArg.Item2;
                // Dictionary.Add throws ArgumentException if the same trivia is already a key, so
                // each trivia may be recorded only once per dictionary.
                this.map.Add(syntaxTrivia, triviaKind);
                return syntaxTrivia;
            }
        }

        /// <summary>
        /// Three-argument step that fixes the context, the keep options, the original user trivia
        /// list and the kind dictionary, then passes existing trivia, user trivia and the running
        /// state to KeepTrivia.
        /// </summary>
        [Serializable]
        internal sealed class KeepTriviaMerger: OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingContext context;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.KeepTriviaOptions keepOpts;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<Tuple<UserTrivia, SyntaxToken>> users0;
            /// <summary>
            /// The dictionary filled by TriviaKindRecorder, read by KeepTrivia to learn each
            /// trivia's kind.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Dictionary<SyntaxTrivia, TriviaKind> kinds;
            [DebuggerNonUserCode]
            internal KeepTriviaMerger(FormattingContext context, FormattingTrivia.KeepTriviaOptions keepOpts, FSharpList<Tuple<UserTrivia, SyntaxToken>> users0, Dictionary<SyntaxTrivia, TriviaKind> kinds)
            {
                this.context = context;
                this.keepOpts = keepOpts;
                this.users0 = users0;
                this.kinds = kinds;
            }
            public override FSharpList<SyntaxTrivia> Invoke(FSharpList<SyntaxTrivia> exists, FSharpList<SyntaxTrivia> users, FSharpList<SyntaxTrivia> state)
            {
                return TriviaFormatter.KeepTrivia(this.context, this.keepOpts, this.users0, this.kinds, exists, users, state);
            }
        }
        /// <summary>
        /// Generic type function over the visitor: each Specialize&lt;T&gt; call builds a new
        /// UpdateChildrenCollector&lt;T&gt; for the element type T.
        /// </summary>
        [Serializable]
        internal sealed class FormatterVisitorTypeFunc: FSharpTypeFunc
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormatterVisitor @this;
            internal FormatterVisitorTypeFunc(FormatterVisitor @this)
            {
                this.@this = @this;
            }
            [DebuggerNonUserCode]
            public override object Specialize<T>()
            {
                // Passing itself along lets the collector reach the visitor through this object.
                return new TriviaFormatter.UpdateChildrenCollector<T>(this.@this, this);
            }
        }
        /// <summary>
        /// Callback that records a node in the visitor's update-children set and ignores the margin
        /// value of type T.
        /// </summary>
        [Serializable]
        internal sealed class UpdateChildrenCollector<T>: OptimizedClosures.FSharpFunc<SyntaxNode, T, bool>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormatterVisitor @this;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public TriviaFormatter.FormatterVisitorTypeFunc gap;
            internal UpdateChildrenCollector(FormatterVisitor @this, TriviaFormatter.FormatterVisitorTypeFunc gap)
            {
                this.@this = @this;
                this.gap = gap;
            }
            public override bool Invoke(SyntaxNode node, T margin)
            {
                TriviaFormatter.FormatterVisitorTypeFunc typeFunc = this.gap;
                // The visitor is read through the type function, not through the collector's own
                // field; both are set from the same visitor in Specialize.
                FormatterVisitor formatterVisitor = typeFunc.@this;
                // HashSet.Add returns false for a node already present and leaves the set as it
                // was, so repeated calls for one node are harmless.
                bool flag = formatterVisitor.updateChildrenSet.Add(node);
                // Always false, so a caller using this as a test never gets true; its effect is
                // only the recorded node.
                return false;
            }
        }
        /// <summary>
        /// Predicate for TriviaData that ignores both arguments and always answers false.
        /// </summary>
        [Serializable]
        internal sealed class NeverSkipNodePredicate: OptimizedClosures.FSharpFunc<SyntaxNode, int, bool>
        {
            [DebuggerNonUserCode]
            internal NeverSkipNodePredicate() {}
            public override bool Invoke(SyntaxNode _arg2, int _arg1)
            {
                return false;
            }
        }
        /// <summary>
        /// Same as NeverSkipNodePredicate; this one is used for token children while the other is
        /// used for node children.
        /// </summary>
        [Serializable]
        internal sealed class NeverSkipNodeIndexPredicate: OptimizedClosures.FSharpFunc<SyntaxNode, int, bool>
        {
            [DebuggerNonUserCode]
            internal NeverSkipNodeIndexPredicate() {}
            public override bool Invoke(SyntaxNode _arg2, int _arg1)
            {
                return false;
            }
        }
        /// <summary>
        /// Fold step over a node's children that builds the node's token stream as an F# list,
        /// newest item at the head.
        /// </summary>
        [Serializable]
        internal sealed class TokenStreamBuilder: OptimizedClosures.FSharpFunc<FSharpList<TokenStreamItem>, SyntaxNodeOrToken, FSharpList<TokenStreamItem>>
        {
            public FormatterVisitor @this;
            internal TokenStreamBuilder(FormatterVisitor @this)
            {
                this.@this = @this;
            }
            public override FSharpList<TokenStreamItem> Invoke(FSharpList<TokenStreamItem> state, SyntaxNodeOrToken nodeOrToken)
            {
                // A token has no node, so AsNode gives null and the cast keeps null;
                // csharpSyntaxNode is only used on the node paths.
                CSharpSyntaxNode csharpSyntaxNode = (CSharpSyntaxNode)nodeOrToken.AsNode();
                // A null tail means the list is empty, so this is the first child and there is no
                // earlier token to space against.
                if (state.TailOrNull != null)
                {
                    FSharpList<TokenStreamItem> fSharpList = state;
                    // The head is the item added last, so its last token is the token just before
                    // this child.
                    TokenStreamItem headOrDefault = fSharpList.HeadOrDefault;
                    // Item1 is the left token, the previous item's last; Item2 is the right token,
                    // the child itself or the node's first token with zero-width, skipped,
                    // directive and doc-comment tokens left out.
                    Tuple<SyntaxToken, SyntaxToken> tuple = (!nodeOrToken.IsNode ? new Tuple<SyntaxToken, SyntaxToken>(headOrDefault.GetLastToken(), nodeOrToken.AsToken()) : new Tuple<SyntaxToken, SyntaxToken>(headOrDefault.GetLastToken(), csharpSyntaxNode.GetFirstToken(false, false, false, false)));
                    Tuple<SyntaxToken, SyntaxToken> tuple1 = tuple;
                    SyntaxToken item = tuple1.Item2;
                    SyntaxToken item1 = tuple1.Item1;
                    // Options are fetched for both sides of the gap; either may be None.
                    FSharpOption<TokenOptions> tokenOptions = this.@this.context.GetTokenOptions.Invoke(item1);
                    FSharpOption<TokenOptions> tokenOptions1 = this.@this.context.GetTokenOptions.Invoke(item);
                    // Runs for every gap, token or node, before any trivia between the two tokens
                    // is built.
                    TriviaFormatter.MarkUpdateChildren(this.@this, tokenOptions, tokenOptions1);
                    if (nodeOrToken.IsNode)
                    {
                        // Spacing is resolved only when the right side is a node, and before the
                        // node is visited or the TriviaData is made.
                        TriviaFormatter.ResolveTokenSpacing(this.@this.context, item1, item, tokenOptions, tokenOptions1);
                        // Recursion: the nested node is visited with the same visitor and yields
                        // its own stream.
                        TokenStream tokenStream = csharpSyntaxNode.Accept<TokenStream>(this.@this);
                        TriviaData triviaData = new TriviaData(this.@this.context, item1, item, tokenOptions, tokenOptions1, new TriviaFormatter.NeverSkipNodePredicate(), true);
                        // Two prepends leave the stream at the head and the trivia beneath it, so
                        // in source order it reads previous, trivia, stream; for children [t1; n2]
                        // the result is [Stream n2; Trivia(t1, first of n2); Token t1].
                        return FSharpList<TokenStreamItem>.Cons(TokenStreamItem.NewStreamItem(tokenStream), FSharpList<TokenStreamItem>.Cons(TokenStreamItem.NewTriviaItem(triviaData), state));
                    }
                    TriviaData triviaData1 = new TriviaData(this.@this.context, item1, item, tokenOptions, tokenOptions1, new TriviaFormatter.NeverSkipNodeIndexPredicate(), true);
                    // Same layout for a token child: the token sits at the head with the trivia
                    // between it and the previous item below it.
                    return FSharpList<TokenStreamItem>.Cons(TokenStreamItem.NewTokenItem(item), FSharpList<TokenStreamItem>.Cons(TokenStreamItem.NewTriviaItem(triviaData1), state));
                }
                else if (!nodeOrToken.IsNode)
                {
                    // A first child starts the list alone, with no trivia item before it.
                    return FSharpList<TokenStreamItem>.Cons(TokenStreamItem.NewTokenItem(nodeOrToken.AsToken()), FSharpList<TokenStreamItem>.Empty);
                }
                else
                {
                    return FSharpList<TokenStreamItem>.Cons(TokenStreamItem.NewStreamItem(csharpSyntaxNode.Accept<TokenStream>(this.@this)), FSharpList<TokenStreamItem>.Empty);
                }
            }
        }
    }
}
