/*
 * Picks how leading line-break and indentation trivia in the users list are consumed, returning a
 * triple of rest, the users still left and the grown state list. EndOfLineKeepRule reads its lists
 * from instance fields rather than its Unit argument and answers Some on every path. TriviaFolder3
 * is a three-list function object that only holds the four values given to its constructor.
 */
namespace DevExpress.SolriNex.Formatting.Core {
    using System;
    using System.Collections.Generic;
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp;
    using Microsoft.FSharp.Core;
    using TriviaList = Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>;
    using TriviaSplit = System.Tuple<
        Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>,
        Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>,
        Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>;
    using TriviaStep = Microsoft.FSharp.Core.FSharpFunc<
        Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>,
        Microsoft.FSharp.Core.FSharpFunc<
            Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>,
            Microsoft.FSharp.Core.FSharpFunc<
                Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>,
                Microsoft.FSharp.Collections.FSharpList<Microsoft.CodeAnalysis.SyntaxTrivia>>>>;

    public static partial class FormattingTrivia {
        internal sealed partial class EndOfLineKeepRule : FSharpFunc<Unit, FSharpOption<TriviaSplit>> {
            /// <summary>
            /// Each branch returns (rest, users left, state); items are consed onto the front of
            /// state, so its head is the newest item.
            /// </summary>
            public override FSharpOption<TriviaSplit> Invoke(Unit unitVar) {
                // a user line break followed by indentation
                if (users.TailOrNull != null && users.TailOrNull.TailOrNull != null) {
                    var first = users.HeadOrDefault;
                    var second = users.TailOrNull.HeadOrDefault;
                    if (first.Kind() == SyntaxKind.EndOfLineTrivia && second.Kind() == SyntaxKind.WhitespaceTrivia) {
                        return FSharpOption<TriviaSplit>.Some(new TriviaSplit(rest, users.TailOrNull.TailOrNull,
                            TriviaList.Cons(Whitespace, TriviaList.Cons(eol, state))));
                    }
                }

                // a user line break alone
                if (users.TailOrNull != null && users.HeadOrDefault.Kind() == SyntaxKind.EndOfLineTrivia) {
                    var userEol = users.HeadOrDefault;
                    return FSharpOption<TriviaSplit>.Some(new TriviaSplit(TriviaList.Cons(Whitespace, rest), users.TailOrNull,
                        TriviaList.Cons(userEol, state)));
                }

                // user indentation alone
                if (users.TailOrNull != null && users.HeadOrDefault.Kind() == SyntaxKind.WhitespaceTrivia) {
                    return FSharpOption<TriviaSplit>.Some(new TriviaSplit(rest, users.TailOrNull,
                        TriviaList.Cons(Whitespace, TriviaList.Cons(eol, state))));
                }

                // Empty users or a head of another kind: nothing is consumed, yet state still
                // gains eol and Whitespace.
                return FSharpOption<TriviaSplit>.Some(new TriviaSplit(rest, users,
                    TriviaList.Cons(Whitespace, TriviaList.Cons(eol, state))));
            }
        }

        [Serializable]
        internal sealed partial class TriviaFolder3 : OptimizedClosures.FSharpFunc<TriviaList, TriviaList, TriviaList, TriviaList> {
            public FSharpFunc<Unit, FSharpOption<SyntaxTrivia>> userInd;
            public FormattingTrivia.KeepTriviaOptions general;
            /// <summary>
            /// Map from a trivia to its SyntaxUtils.TriviaKind; the reference is kept, so the
            /// caller's dictionary is shared.
            /// </summary>
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds;
            public FSharpFunc<TriviaStep, TriviaStep> triviaFolder;

            /// <summary>
            /// Only stores its four arguments in the public fields above.
            /// </summary>
            internal TriviaFolder3(
                FSharpFunc<Unit, FSharpOption<SyntaxTrivia>> userInd,
                FormattingTrivia.KeepTriviaOptions general,
                Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds,
                FSharpFunc<TriviaStep, TriviaStep> triviaFolder) {
                this.userInd = userInd;
                this.general = general;
                this.kinds = kinds;
                this.triviaFolder = triviaFolder;
            }
        }
    }
}
