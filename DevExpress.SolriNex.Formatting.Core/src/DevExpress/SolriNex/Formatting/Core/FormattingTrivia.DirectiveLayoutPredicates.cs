/*
 * Classifies Roslyn trivia with predicates wrapped as F# functions and builds trivia lists for
 * laying out preprocessor directives. Each Converter lambda turns into an FSharpFunc, so these
 * predicates can sit in F# lists and be passed to F# list and option helpers.
 * SeparatorTriviaFilter combines three predicates through AnyTriviaMatches and keeps a matching
 * trivia as a one-item list. ComposedTriviaPipeline runs an optional trivia through that filter
 * and turns a missing value into an empty list. Most members are expression-bodied properties, so
 * each read builds a new function object; DefaultTriviaList2 is a field assigned once.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Core;
using System;
using System.Linq;
using static SyntaxUtils;
using Microsoft.FSharp.Collections;
using static Microsoft.FSharp.Collections.ListModule;
using static Microsoft.FSharp.Core.Operators;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class FormattingTrivia
    {
        #region Trivia Predicates        
        /// <summary>
        /// True only for #region and #endregion directive trivia; every other kind, including the
        /// other directives, gives false.
        /// </summary>
        internal static FSharpFunc<SyntaxTrivia, bool> IsRegionOrEndRegionTrivia =>
            new Converter<SyntaxTrivia, bool>(trivia =>
                {                    
                    switch (trivia.Kind())
                    {
                        case SyntaxKind.RegionDirectiveTrivia:
                        case SyntaxKind.EndRegionDirectiveTrivia:
                            return true;
                        default:
                            return false;
                    }
                });        
        /// <summary>
        /// Yields count + 1 annotated end-of-line trivia, clamped at zero: 2 gives 3 lines, 0 gives
        /// 1, and -1 or anything lower gives an empty list.
        /// </summary>
        internal static Func<int, FSharpList<SyntaxTrivia>> CreateRegionLines =>
            count =>         
                 OfSeq(Enumerable.Range(0, Math.Max(0, count + 1)).Select(_ => endOfLine.WithAdditionalAnnotations(regionLineAnnotation)));

        #endregion

        #region Directives Layout

        /// <summary>
        /// Folds the predicates left to right with ||, so once one returns true the rest are not
        /// invoked, though the fold still walks the whole list; an empty list gives false.
        /// </summary>
        static bool AnyTriviaMatches<a>(a trivia, FSharpList<FSharpFunc<a, bool>> funcs) =>
            funcs.Aggregate(false, (state, func) => state || func.Invoke(trivia));

        /// <summary>
        /// Despite the name, only the four comment kinds (single-line, multi-line and both
        /// documentation forms) match; plain whitespace and end-of-line trivia return false.
        /// </summary>
        internal static FSharpFunc<SyntaxTrivia, bool> IsWhitespaceOrCommentTrivia =>
            new Converter<SyntaxTrivia, bool>(trivia =>
                {
                    switch (trivia.Kind())
                    {
                        case SyntaxKind.SingleLineCommentTrivia:
                        case SyntaxKind.MultiLineCommentTrivia:
                        case SyntaxKind.SingleLineDocumentationCommentTrivia:
                        case SyntaxKind.MultiLineDocumentationCommentTrivia:
                            return true;
                        default:
                            return false;
                    }
                });

        internal static FSharpFunc<SyntaxTrivia, bool> IsDirectiveSeparatorTrivia =>
            new Converter<SyntaxTrivia, bool>(trivia =>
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
                            return true;
                        default:
                            return false;
                    }
                });

        /// <summary>
        /// Matches only disabled text, the inactive source inside a conditional branch, not any
        /// newline trivia.
        /// </summary>
        internal static FSharpFunc<SyntaxTrivia, bool> IsNewLineDirectiveTrivia =>
            new Converter<SyntaxTrivia, bool>(t => t.Kind() == SyntaxKind.DisabledTextTrivia);

        /// <summary>
        /// Returns a one-item list when the trivia is a comment, a listed directive or disabled
        /// text, otherwise an empty list, so results can be concatenated or collected without null
        /// checks.
        /// </summary>
        internal static FSharpFunc<SyntaxTrivia, FSharpList<SyntaxTrivia>> SeparatorTriviaFilter =>
            new Converter<SyntaxTrivia, FSharpList<SyntaxTrivia>>(trivia =>
                AnyTriviaMatches(trivia, OfArray(new[] { IsWhitespaceOrCommentTrivia, IsDirectiveSeparatorTrivia, IsNewLineDirectiveTrivia }))
                    ? Singleton(trivia)
                    : Empty<SyntaxTrivia>());

        /// <summary>
        /// Applies the separator filter inside the option: None stays None, and Some t becomes Some
        /// of a zero- or one-item list.
        /// </summary>
        internal static Func<FSharpOption<SyntaxTrivia>, FSharpOption<FSharpList<SyntaxTrivia>>> MapSeparatorTriviaOption =>
            option =>
                OptionModule.Map(SeparatorTriviaFilter, option);

        /// <summary>
        /// Unwraps an optional list, substituting an empty list when the option is None.
        /// </summary>
        internal static Func<FSharpOption<FSharpList<SyntaxTrivia>>, FSharpList<SyntaxTrivia>> DefaultTriviaList2 =
            arg =>
                DefaultArg(arg, Empty<SyntaxTrivia>());
        
        /// <summary>
        /// None gives an empty list; Some of a #region trivia gives a one-item list; Some of
        /// whitespace gives an empty list.
        /// </summary>
        internal static Func<FSharpOption<SyntaxTrivia>, FSharpList<SyntaxTrivia>> ComposedTriviaPipeline =>
            x => DefaultTriviaList2(MapSeparatorTriviaOption(x));
        
        /// <summary>
        /// Builds a walker state in the Start phase, passes collected and removedEols through
        /// unchanged, and starts the inner triple as an empty list, None (default of an F# option
        /// is null, which F# reads as None) and another empty list.
        /// </summary>
        static Tuple<DirectiveWalkerState, a, b, Tuple<FSharpList<c>, FSharpOption<d>, FSharpList<e>>> DirectiveWalkerInitializer2<a, b, c, d, e>(a collected, b removedEols) =>
            Tuple.Create(DirectiveWalkerState.Start, collected, removedEols, Tuple.Create(Empty<c>(), default(FSharpOption<d>), Empty<e>()));
        
        /// <summary>
        /// A null option is F# None and yields None; #region yields Some(regionCount), #endregion
        /// yields Some(endRegionCount), and any other directive yields None, e.g. Some(#endregion)
        /// with 3 and 5 gives Some(5).
        /// </summary>
        internal static FSharpOption<a> RegionDirectiveSelector<a>(a regionCount, a endRegionCount, FSharpOption<SyntaxTrivia> dir) =>
            dir != null ?
                (dir.Value.Kind()) == SyntaxKind.RegionDirectiveTrivia ?
                    FSharpOption<a>.Some(regionCount) : (dir.Value.Kind()) == SyntaxKind.EndRegionDirectiveTrivia ?
                        FSharpOption<a>.Some(endRegionCount) : FSharpOption<a>.None : FSharpOption<a>.None;

        /// <summary>
        /// Accepts the same four comment kinds as IsWhitespaceOrCommentTrivia and likewise rejects
        /// whitespace.
        /// </summary>
        internal static FSharpFunc<SyntaxTrivia, bool> IsWhitespaceOrCommentTriviaAlt =>
            new Converter<SyntaxTrivia, bool>(trivia =>
                {
                    switch (trivia.Kind())
                    {
                        case SyntaxKind.SingleLineCommentTrivia:
                        case SyntaxKind.MultiLineCommentTrivia:
                        case SyntaxKind.SingleLineDocumentationCommentTrivia:
                        case SyntaxKind.MultiLineDocumentationCommentTrivia:
                            return true;
                        default:
                            return false;
                    }
                });

        /// <summary>
        /// Accepts exactly the same directive kinds as IsDirectiveSeparatorTrivia.
        /// </summary>
        internal static FSharpFunc<SyntaxTrivia, bool> IsDirectiveTrivia2 =>
            new Converter<SyntaxTrivia, bool>(trivia =>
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
                            return true;
                        default:
                            return false;
                    }
                });

        internal sealed partial class IsSeparatorTrivia2 : FSharpFunc<SyntaxTrivia, bool>
        {
            /// <summary>
            /// Parameterless constructor lets code in this assembly create the function object and
            /// use it wherever an FSharpFunc of trivia to bool is expected, such as a predicate
            /// list for AnyTriviaMatches.
            /// </summary>
            internal IsSeparatorTrivia2()
            {
            }
        }
        
        #endregion
    }
}
