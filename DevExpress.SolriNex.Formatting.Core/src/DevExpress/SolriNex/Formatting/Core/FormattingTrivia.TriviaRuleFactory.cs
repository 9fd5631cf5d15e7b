/*
 * Holds the settings and helper functions for a trivia rule and defers fixing its third type
 * parameter until the rule is used. TriviaRuleFactory stores keep options, line-end and separator
 * builders, count lookups, a directive walker and a buffer. Specialize<TEnd> copies all of them,
 * plus a reference back to the factory, into a new TriviaRuleClosure. The closure is a
 * five-argument F# function: it takes trivia lists, a DirectiveWalkerState and an optional-trivia
 * triple, and returns a new state, two trivia lists and a typed (TStart, TMiddle, TEnd) tuple. The
 * factory and every closure it yields share the same Cursor and Buffer instances.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.CodeAnalysis;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        /// <summary>
        /// A generic function value over TEnd, with TStart and TMiddle already fixed; TStart also
        /// types the element list of Buffer.
        /// </summary>
        [Serializable]
        internal sealed class TriviaRuleFactory<TStart, TMiddle> : FSharpTypeFunc
        {
            public FormattingTrivia.KeepTriviaOptions keepOpts;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpList<SyntaxTrivia>> getEOLs;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpTypeFunc isTrivia;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpTypeFunc defaultValue;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> getBetweenCount;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpTypeFunc getNewRemovedEols;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.DirectiveTriviaWalker Cursor;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.TriviaBuffer<TStart> Buffer;

            /// <summary>
            /// getBeforeCount and getAfterCount share one type, and isTrivia, defaultValue and
            /// getNewRemovedEols share another, so swapping arguments in a call would compile and
            /// silently mix them up.
            /// </summary>
            [DebuggerNonUserCode]
            internal TriviaRuleFactory(FormattingTrivia.KeepTriviaOptions keepOpts, FSharpFunc<int, FSharpList<SyntaxTrivia>> getEOLs, FSharpTypeFunc isTrivia, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator, FSharpTypeFunc defaultValue, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> getBetweenCount, FSharpTypeFunc getNewRemovedEols, FormattingTrivia.DirectiveTriviaWalker cursor, FormattingTrivia.TriviaBuffer<TStart> buffer)
            {
                this.keepOpts = keepOpts;
                this.getEOLs = getEOLs;
                this.isTrivia = isTrivia;
                this.getSeparator = getSeparator;
                this.defaultValue = defaultValue;
                this.getBeforeCount = getBeforeCount;
                this.getAfterCount = getAfterCount;
                this.getBetweenCount = getBetweenCount;
                this.getNewRemovedEols = getNewRemovedEols;
                Cursor = cursor;
                Buffer = buffer;
            }

            /// <summary>
            /// Each call makes a fresh closure with TEnd chosen by the caller, copying field
            /// references rather than cloning. The result is returned as object, as FSharpTypeFunc
            /// requires, so callers cast it to the closure's function type.
            /// </summary>
            [DebuggerNonUserCode]
            public override object Specialize<TEnd>() =>
                ((object)new FormattingTrivia.TriviaRuleClosure<TStart, TMiddle, TEnd>(this.keepOpts, this.getEOLs, this.isTrivia, this.getSeparator, this.defaultValue, this.getBeforeCount, this.getAfterCount, this.getBetweenCount, this.getNewRemovedEols, this.Cursor, this.Buffer, this));
        }

        [Serializable]
        internal sealed partial class TriviaRuleClosure<TStart, TMiddle, TEnd> : OptimizedClosures.FSharpFunc<FSharpList<SyntaxTrivia>, FormattingTrivia.DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<SyntaxTrivia>, FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>>, Tuple<FormattingTrivia.DirectiveWalkerState, FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>, Tuple<FSharpList<TStart>, FSharpOption<TMiddle>, FSharpList<TEnd>>>>
        {
            public FormattingTrivia.KeepTriviaOptions keepOpts;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpList<SyntaxTrivia>> getEOLs;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpTypeFunc isTrivia;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpTypeFunc defaultValue;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> getBetweenCount;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpTypeFunc getNewRemovedEols;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.DirectiveTriviaWalker Cursor;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.TriviaBuffer<TStart> Buffer;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.TriviaRuleFactory<TStart, TMiddle> Factory;

            /// <summary>
            /// Parameters follow the factory's field order with the factory appended; the
            /// same-typed neighbours noted on the factory constructor apply here too.
            /// </summary>
            [DebuggerNonUserCode]
            internal TriviaRuleClosure(FormattingTrivia.KeepTriviaOptions keepOpts, FSharpFunc<int, FSharpList<SyntaxTrivia>> getEOLs, FSharpTypeFunc isTrivia, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator, FSharpTypeFunc defaultValue, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> getBetweenCount, FSharpTypeFunc getNewRemovedEols, FormattingTrivia.DirectiveTriviaWalker cursor, FormattingTrivia.TriviaBuffer<TStart> buffer, FormattingTrivia.TriviaRuleFactory<TStart, TMiddle> factory)
            {
                this.keepOpts = keepOpts;
                this.getEOLs = getEOLs;
                this.isTrivia = isTrivia;
                this.getSeparator = getSeparator;
                this.defaultValue = defaultValue;
                this.getBeforeCount = getBeforeCount;
                this.getAfterCount = getAfterCount;
                this.getBetweenCount = getBetweenCount;
                this.getNewRemovedEols = getNewRemovedEols;
                Cursor = cursor;
                // Buffer is the factory's instance, so closures specialized at different TEnd
                // types write into one shared buffer.
                Buffer = buffer;
                Factory = factory;
            }
        }
    }
}
