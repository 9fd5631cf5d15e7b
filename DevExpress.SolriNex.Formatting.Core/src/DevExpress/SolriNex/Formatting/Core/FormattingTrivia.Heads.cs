/*
 * Declares the state held by four closure types. Three of them, BlankLineFilter, TriviaFolder and
 * EolTriviaFilter, each carry the keep options and a map from each trivia to its kind. The fourth,
 * TopIfStatementCreator, carries a curried function from a node and an if statement to an if
 * statement.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
    /// <summary>
    /// The fields and constructors of closures whose Invoke halves stand in other files: the keep
    /// options and the kind of each trivia that their rules read.
    /// </summary>
    public static partial class FormattingTrivia
    {
        [Serializable]
        internal sealed partial class BlankLineFilter
        {
            public KeepTriviaOptions opts;
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds;

            /// <summary>
            /// Both references are stored as given, so the closure sees any later changes made to
            /// the same options object or dictionary.
            /// </summary>
            [DebuggerNonUserCode]
            internal BlankLineFilter(KeepTriviaOptions opts, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds)
            {
                this.opts = opts;
                this.kinds = kinds;
            }
        }

        [Serializable]
        internal sealed partial class TriviaFolder
        {
            public KeepTriviaOptions keepOpts;
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds;

            [DebuggerNonUserCode]
            internal TriviaFolder(KeepTriviaOptions keepOpts, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds)
            {
                this.keepOpts = keepOpts;
                this.kinds = kinds;
            }
        }

        [Serializable]
        internal sealed partial class EolTriviaFilter
        {
            public KeepTriviaOptions keepOpts;
            public Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds;

            [DebuggerNonUserCode]
            internal EolTriviaFilter(KeepTriviaOptions keepOpts, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> kinds)
            {
                this.keepOpts = keepOpts;
                this.kinds = kinds;
            }
        }

        [Serializable]
        internal sealed partial class TopIfStatementCreator
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner;

            [DebuggerNonUserCode]
            internal TopIfStatementCreator(FSharpFunc<SyntaxNode, FSharpFunc<IfStatementSyntax, IfStatementSyntax>> getTopIfStatementInner)
            {
                this.getTopIfStatementInner = getTopIfStatementInner;
            }
        }
    }
}
