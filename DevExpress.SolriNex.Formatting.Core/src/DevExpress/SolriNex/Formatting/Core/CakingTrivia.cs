/*
 * Decides how the trivia between two tokens is rewritten, and holds a shared annotation for region
 * lines. RemainingTriviaFormatter is an F# closure: its fields are captured when it is
 * constructed, and calling Invoke with unit yields a triple. The first item is always true. The
 * second says whether either token's satisfied node is long or multiline. The third is the trivia
 * to keep. RegionLineInfo creates one "RegionLine" SyntaxAnnotation the first time the type is
 * used.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        /// <summary>
        /// F# function object taking unit; every input it needs is captured in the public fields
        /// below.
        /// </summary>
        [Serializable]
        internal sealed class RemainingTriviaFormatter : FSharpFunc<Unit, Tuple<bool, bool, FSharpList<SyntaxTrivia>>>
        {
            public FormattingContext context;

            public SyntaxToken token2;

            public FSharpOption<TokenOptions> token1Options;

            public FSharpOption<TokenOptions> token2Options;

            /// <summary>
            /// Curried predicate: given a node and then the margin, it reports whether that node is
            /// long or multiline.
            /// </summary>
            public FSharpFunc<SyntaxNode, FSharpFunc<int, bool>> isLongOrMultiline;

            public KeepTriviaOptions keepOpts;

            public int margin;

            /// <summary>
            /// Line-end trivia to drop from the converted user trivia; when this list is empty, no
            /// filtering happens.
            /// </summary>
            public FSharpList<SyntaxTrivia> removedEols;

            /// <summary>
            /// The trivia currently between the tokens; it is returned unchanged on the early-exit
            /// path.
            /// </summary>
            public FSharpList<SyntaxTrivia> existTrivia;

            /// <summary>
            /// User trivia paired with tokens; each pair is turned into SyntaxTrivia by
            /// UserTriviaConverter.
            /// </summary>
            public FSharpList<Tuple<UserTrivia, SyntaxToken>> users;

            [DebuggerNonUserCode]
            internal RemainingTriviaFormatter(FormattingContext context, SyntaxToken token2, FSharpOption<TokenOptions> token1Options, FSharpOption<TokenOptions> token2Options, FSharpFunc<SyntaxNode, FSharpFunc<int, bool>> isLongOrMultiline, KeepTriviaOptions keepOpts, int margin, FSharpList<SyntaxTrivia> removedEols, FSharpList<SyntaxTrivia> existTrivia, FSharpList<Tuple<UserTrivia, SyntaxToken>> users)
            {
                this.context = context;
                this.token2 = token2;
                this.token1Options = token1Options;
                this.token2Options = token2Options;
                this.isLongOrMultiline = isLongOrMultiline;
                this.keepOpts = keepOpts;
                this.margin = margin;
                this.removedEols = removedEols;
                this.existTrivia = existTrivia;
                this.users = users;
            }

            /// <summary>
            /// The second tuple item is computed before any early exit, so both return paths report
            /// it.
            /// </summary>
            public override Tuple<bool, bool, FSharpList<SyntaxTrivia>> Invoke(Unit unitVar)
            {
                bool flag;
                FSharpOption<TokenOptions> value;
                bool flag1;
                // An F# None option is null, so a missing token option counts as "not long" for
                // that token.
                if (this.token1Options != null)
                {
                    value = this.token1Options;
                    flag1 = FSharpFunc<SyntaxNode, int>.InvokeFast<bool>(this.isLongOrMultiline, value.Value.satisfiedNode, this.margin);
                }
                else
                {
                    flag1 = false;
                }
                bool flag2 = flag1;
                // Short-circuit OR: token2's node is tested only when token1 did not already give
                // true.
                if (flag2)
                {
                    flag = true;
                }
                else if (this.token2Options == null)
                {
                    flag = false;
                }
                else
                {
                    value = this.token2Options;
                    flag = FSharpFunc<SyntaxNode, int>.InvokeFast<bool>(this.isLongOrMultiline, value.Value.satisfiedNode, this.margin);
                }
                bool flag3 = flag;
                // Counts whitespace entries in the existing trivia, for example space, end of
                // line, space gives 3 if all three match IsWhitespaceTrivia.
                int generic = SeqModule.Length<SyntaxTrivia>(ListModule.Filter<SyntaxTrivia>(new FormattingTrivia.IsWhitespaceTrivia(), this.existTrivia));
                bool flag4 = this.token2.IsKind(SyntaxKind.EndOfFileToken);
                // At end of file, or with more than one whitespace trivia, the existing layout is
                // kept as it is. For example, a count of 2 returns existTrivia directly, while a
                // count of 1 continues to the rebuild below.
                bool flag5 = (flag4 ? true : generic > 1);
                if (flag5)
                {
                    return new Tuple<bool, bool, FSharpList<SyntaxTrivia>>(true, flag3, this.existTrivia);
                }
                FSharpList<SyntaxTrivia> syntaxTrivias = ListModule.Map<Tuple<UserTrivia, SyntaxToken>, SyntaxTrivia>(new FormattingTrivia.UserTriviaConverter(this.context), this.users);
                // TailOrNull is null only for the empty list, so an empty removedEols skips the
                // filterNotContains pass.
                FSharpList<SyntaxTrivia> removedEols = (this.removedEols.TailOrNull == null ? syntaxTrivias : FormattingTrivia.filterNotContains<SyntaxTrivia>(syntaxTrivias, this.removedEols));
                FSharpFunc<Unit, FSharpOption<SyntaxTrivia>> aj = new FormattingTrivia.FirstTriviaFinder(this.context, this.users);
                FSharpTypeFunc ajf = new FormattingTrivia.TriviaKindTypeFunc2();
                FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<SyntaxUtils.TriviaKind, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>>>> kindFolder = new FormattingTrivia.TriviaKindStateFolder(ajf);
                // The existing trivia is folded from the TriviaStartEnd state with empty
                // accumulators, and the result is reversed. This produces a list pairing each
                // trivia with a TriviaKind.
                FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>> triviaKindReport = ListModule.Reverse<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>(FSharpFunc<FSharpList<SyntaxTrivia>, SyntaxUtils.TriviaKind>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>>(kindFolder, this.existTrivia, SyntaxUtils.TriviaKind.TriviaStartEnd, FSharpList<SyntaxTrivia>.Empty, FSharpList<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>>.Empty));
                // This dictionary is handed to TriviaExtractor during the map below, and the same
                // instance is then passed to the keep filter and the folder.
                Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> strs = new Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind>();
                FSharpList<SyntaxTrivia> syntaxTrivias1 = ListModule.Map<Tuple<SyntaxTrivia, SyntaxUtils.TriviaKind>, SyntaxTrivia>(new FormattingTrivia.TriviaExtractor(strs), triviaKindReport);
                Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> strs1 = strs;
                FSharpFunc<FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>>> kepOptsCopy = new FormattingTrivia.TriviaKeepFilter(this.keepOpts, strs1);
                // The folder combines the keep options, the first-trivia finder, the kind
                // dictionary and the keep filter.
                FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>>> skipSyntax = new FormattingTrivia.TriviaFolder2(this.keepOpts, aj, strs1, kepOptsCopy);
                // The existing trivia, the filtered user trivia and an empty accumulator are
                // folded, and the fold's output is reversed before it is returned.
                syntaxTrivias = ListModule.Reverse<SyntaxTrivia>(FSharpFunc<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>.InvokeFast<FSharpList<SyntaxTrivia>, FSharpList<SyntaxTrivia>>(skipSyntax, this.existTrivia, removedEols, FSharpList<SyntaxTrivia>.Empty));
                return new Tuple<bool, bool, FSharpList<SyntaxTrivia>>(true, flag3, syntaxTrivias);
            }
        }
    }

}
namespace TriviaFormatting
{
    /// <summary>
    /// Shared state for region lines, kept in static fields.
    /// </summary>
    internal static class RegionLineInfo
    {
        #pragma warning disable 0649
        /// <summary>
        /// Created once in the static constructor, so every use shares the same annotation
        /// instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SyntaxAnnotation RegionLineAnnotation;

        /// <summary>
        /// No code here assigns this field, so it holds its default of 0; warning 0649 (field never
        /// assigned) is suppressed for these declarations.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int RegionLineCount;
        #pragma warning restore 0649

        /// <summary>
        /// Runs before the first access to the type, so RegionLineAnnotation is never observed
        /// unset.
        /// </summary>
        static RegionLineInfo()
        {
            RegionLineInfo.RegionLineAnnotation = new SyntaxAnnotation("RegionLine");
        }
    }
}
