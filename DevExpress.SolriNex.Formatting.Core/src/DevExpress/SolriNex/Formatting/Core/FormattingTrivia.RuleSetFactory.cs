/*
 * Holds the parts of a trivia rule set as an F# type function. A RuleSetFactory captures the keep
 * options, the line-break, separator and count functions and its holder. Each Specialize call
 * fixes the third type argument by building a DirectiveFolder that points back at the factory. The
 * folder keeps no copy of the rules; it reads them through that reference, so every folder the
 * factory makes shares them.
 */
using System;
using System.Diagnostics;
using Microsoft.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        /// <summary>
        /// The rule set once its first two type arguments are fixed; it keeps the holder that
        /// made it, and the last type argument makes the directive folder.
        /// </summary>
        [Serializable]
        internal sealed class RuleSetFactory<TFirst, TSecond> : FSharpTypeFunc
        {
            /// <summary>
            /// Set once in the constructor and never reassigned in this class, though the fields
            /// are public.
            /// </summary>
            public FormattingTrivia.KeepTriviaOptions keepOpts;
            public FSharpFunc<int, FSharpList<SyntaxTrivia>> getEOLs;
            /// <summary>
            /// FSharpTypeFunc fields such as this one, defaultValue and getNewRemovedEols are
            /// generic values whose type argument is supplied by a later Specialize call.
            /// </summary>
            public FSharpTypeFunc isTrivia;
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator;
            public FSharpTypeFunc defaultValue;
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount;
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount;
            /// <summary>
            /// Curried: applied to one optional trivia, it returns a function of the second. Each
            /// count is an option, so None is a possible result.
            /// </summary>
            public FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> getBetweenCount;
            public FSharpTypeFunc getNewRemovedEols;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.DirectiveRuleSet gen;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.RuleSetHolder<TFirst> ruleSetHolder;

            /// <summary>
            /// Stores each argument as given, with no null checks.
            /// </summary>
            [DebuggerNonUserCode]
            internal RuleSetFactory(FormattingTrivia.KeepTriviaOptions keepOpts, FSharpFunc<int, FSharpList<SyntaxTrivia>> getEOLs, FSharpTypeFunc isTrivia, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> getSeparator, FSharpTypeFunc defaultValue, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getBeforeCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>> getAfterCount, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpFunc<FSharpOption<SyntaxTrivia>, FSharpOption<int>>> getBetweenCount, FSharpTypeFunc getNewRemovedEols, FormattingTrivia.DirectiveRuleSet gen, FormattingTrivia.RuleSetHolder<TFirst> ruleSetHolder)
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
                this.gen = gen;
                this.ruleSetHolder = ruleSetHolder;
            }

            [DebuggerNonUserCode]
            public override object Specialize<TThird>()
            {
                // Builds a new folder on every call, with nothing cached; TFirst and TSecond carry
                // over from the factory.
                return new FormattingTrivia.DirectiveFolder<TFirst, TSecond, TThird>(this);
            }
        }

        /// <summary>
        /// The directive walk of one trivia list; its rules are the rule set's, reached through
        /// the factory that made it.
        /// </summary>
        [Serializable]
        internal sealed partial class DirectiveFolder<a, b, c>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FormattingTrivia.RuleSetFactory<a, b> ruleSetFactory;

            [DebuggerNonUserCode]
            internal DirectiveFolder(FormattingTrivia.RuleSetFactory<a, b> ruleSetFactory)
            {
                this.ruleSetFactory = ruleSetFactory;
            }
        }
    }
}
