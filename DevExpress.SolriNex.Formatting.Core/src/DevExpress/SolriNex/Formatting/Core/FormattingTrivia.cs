/*
 * Static helpers for the formatter's trivia step. They give KeepTriviaOptions field-by-field
 * comparison, hashing and equality, and build those options from a FormattingContext. They turn
 * UserTrivia values into Roslyn SyntaxTrivia, compute indentation whitespace from an anchor
 * token's column, and realign multi-line comments. They also decide whether an end-of-line may be
 * kept. Options built by getKeepTriviaOptions are what checkCanKeepEOL reads, and toTrivia hands
 * Indent trivia to a deferred computation. No mutable state is kept here: every method reads only
 * its arguments and the context passed in.
 */
namespace DevExpress.SolriNex.Formatting.Core
{
    #region Using Directives

    using DevExpress.CodeAnalysis.Workspaces.Formatting;
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp;
    using Microsoft.CodeAnalysis.CSharp.Syntax;
    using Microsoft.CodeAnalysis.Formatting;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using System.Text.RegularExpressions;
    using CSharpSyntaxKind = Microsoft.CodeAnalysis.CSharp.SyntaxKind;

    #endregion
    public static partial class FormattingTrivia
    {
        /// <summary>
        /// Same ordering as CompareOptionsWithComparer, using F#'s generic comparer.
        /// </summary>
        internal static int CompareOptions(KeepTriviaOptions @this, KeepTriviaOptions obj, Unit unitVar) {
            return CompareOptionsWithComparer(LanguagePrimitives.GenericComparer, @this, obj, unitVar);
        }

        /// <summary>
        /// Returns the first non-zero result in this order: RemoveBeforeAfterBraceInCode2, then
        /// IsInBeforeAfterBrace2, then BracesContextInfo, then IsInCodeContext2. If all four match,
        /// the result is the IsInCodeContext2 comparison, so 0.
        /// </summary>
        internal static int CompareOptionsWithComparer(IComparer comp, KeepTriviaOptions @this, KeepTriviaOptions objTemp, Unit unitVar) {
            // The option-typed field goes through the F# comparison intrinsic, which can compare
            // None against Some values.
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.RemoveBeforeAfterBraceInCode2, objTemp.RemoveBeforeAfterBraceInCode2);
            if (result != 0) {
                return result;
            }
            result = @this.IsInBeforeAfterBrace2.CompareTo(objTemp.IsInBeforeAfterBrace2);
            if (result != 0) {
                return result;
            }
            result = @this.BracesContextInfo.CompareTo((object)objTemp.BracesContextInfo, comp);
            if (result != 0) {
                return result;
            }
            return @this.IsInCodeContext2.CompareTo(objTemp.IsInCodeContext2);
        }

        /// <summary>
        /// Folds nine fields into one int, from IsInCodeContext2 to KeepExistLineBreaks2. Each step
        /// computes seed + (fieldHash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2)), and booleans count
        /// as 1 or 0. Because each step shifts the previous hash, the same values in a different
        /// order give a different result.
        /// </summary>
        internal static int GetOptionsHash(IEqualityComparer comp, KeepTriviaOptions @this, Unit unitVar) {
            // Fixed mixing constant added at every step; changing it changes every hash this
            // method produces.
            const int seed = -1640531527;
            int hash = 0;
            // The first step starts from hash 0. If IsInCodeContext2 is true, the result is seed +
            // 1, which is -1640531526.
            hash = seed + ((@this.IsInCodeContext2 ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = seed + (@this.BracesContextInfo.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = seed + ((@this.IsInBeforeAfterBrace2 ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            // Option fields are hashed with the supplied comparer, so None and Some values hash
            // consistently with OptionsEqualWithComparer.
            hash = seed + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.RemoveBeforeAfterBraceInCode2) + ((hash << 6) + (hash >> 2)));
            hash = seed + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.RemoveBeforeAfterBraceInDeclarations2) + ((hash << 6) + (hash >> 2)));
            hash = seed + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.KeepMaxLinesCode2) + ((hash << 6) + (hash >> 2)));
            hash = seed + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.KeepMaxLinesDeclarations2) + ((hash << 6) + (hash >> 2)));
            hash = seed + ((@this.KeepExistSpaces2 ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = seed + ((@this.KeepExistLineBreaks2 ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Checks all nine fields, cheap boolean ones first, and stops at the first mismatch.
        /// Option fields and BracesContextInfo use the given comparer, so the result agrees with
        /// GetOptionsHash when called with the same comparer.
        /// </summary>
        internal static bool OptionsEqualWithComparer(KeepTriviaOptions @this, KeepTriviaOptions that, IEqualityComparer comp, Unit unitVar) {
            return @this.KeepExistLineBreaks2 == that.KeepExistLineBreaks2
                && @this.KeepExistSpaces2 == that.KeepExistSpaces2
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.KeepMaxLinesDeclarations2, that.KeepMaxLinesDeclarations2)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.KeepMaxLinesCode2, that.KeepMaxLinesCode2)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.RemoveBeforeAfterBraceInDeclarations2, that.RemoveBeforeAfterBraceInDeclarations2)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.RemoveBeforeAfterBraceInCode2, that.RemoveBeforeAfterBraceInCode2)
                && @this.IsInBeforeAfterBrace2 == that.IsInBeforeAfterBrace2
                && @this.BracesContextInfo.Equals((object)that.BracesContextInfo, comp)
                && @this.IsInCodeContext2 == that.IsInCodeContext2;
        }

        /// <summary>
        /// Unlike OptionsEqualWithComparer, this checks obj for null first. It then compares option
        /// fields with F#'s ER equality intrinsic instead of a supplied comparer.
        /// </summary>
        internal static bool OptionsEquals(KeepTriviaOptions @this, KeepTriviaOptions obj, Unit unitVar) {
            return obj != null
                && @this.KeepExistLineBreaks2 == obj.KeepExistLineBreaks2
                && @this.KeepExistSpaces2 == obj.KeepExistSpaces2
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.KeepMaxLinesDeclarations2, obj.KeepMaxLinesDeclarations2)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.KeepMaxLinesCode2, obj.KeepMaxLinesCode2)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.RemoveBeforeAfterBraceInDeclarations2, obj.RemoveBeforeAfterBraceInDeclarations2)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.RemoveBeforeAfterBraceInCode2, obj.RemoveBeforeAfterBraceInCode2)
                && @this.IsInBeforeAfterBrace2 == obj.IsInBeforeAfterBrace2
                && @this.BracesContextInfo.Equals(obj.BracesContextInfo)
                && @this.IsInCodeContext2 == obj.IsInCodeContext2;
        }

        /// <summary>
        /// Builds the options that checkCanKeepEOL reads for one position. The line-break and space
        /// flags come from the general options. The blank-line limits and brace flags come from the
        /// first KeepBlankLinesOptions found among the enabled blank-line options.
        /// </summary>
        public static KeepTriviaOptions getKeepTriviaOptions(FormattingContext context, bool isInCodeContext, SyntaxUtils.BracesContext bracesContext) {
            var general = context.options.general;
            var findOption = new FindBlankLinesOption();
            // TryPick returns the first entry the finder maps to a value. If none matches,
            // keepOption is None.
            var keepOption = ListModule.TryPick<BlankLinesOptionWithInfo, KeepBlankLinesOptions>(findOption, context.options.enabledBlankLinesOptions);
            // When keepOption is None, this and the next three values are all None.
            // checkCanKeepEOL then falls back to KeepExistLineBreaks2 and skips its brace rules.
            var declarationMaxLines = OptionModule.Map<KeepBlankLinesOptions, int>(new DeclarationMaxLinesSelector(), keepOption);
            var codeMaxLines = OptionModule.Map<KeepBlankLinesOptions, int>(new CodeMaxLinesSelector(), keepOption);
            var codeFlag = OptionModule.Map<KeepBlankLinesOptions, bool>(new CodeFlagSelector(), keepOption);
            // The seventh argument is true whenever bracesContext is anything other than NoBraces.
            // It is what checkCanKeepEOL tests before applying its brace rules.
            return new KeepTriviaOptions(general.KeepExistLineBreaksValue
                                            , general.KeepExistSpacesValue
                                            , declarationMaxLines
                                            , codeMaxLines
                                            , OptionModule.Map<KeepBlankLinesOptions, bool>(new DeclarationFlagSelector(), keepOption)
                                            , codeFlag
                                            , !bracesContext.Equals(SyntaxUtils.BracesContext.NoBraces, LanguagePrimitives.GenericEqualityComparer)
                                            , bracesContext
                                            , isInCodeContext);
        }

        /// <summary>
        /// Works in two stages. First it picks an anchor tuple (optional start token, whether to
        /// add the parent's indent, extra indent levels) according to basedOnKind. It then returns
        /// whitespace that reaches the start token's column plus IndentationSize per level.
        /// Example: start column 8, IndentationSize 4, offset 1, no parent indent gives an
        /// indentation string for column 12.
        /// </summary>
        public static SyntaxTrivia toIndentTrivia(FormattingContext context, BasedOnKind basedOnKind, int offset, SyntaxToken token) {
            var tabSettings = context.TabSettings;
            var service = context.Service;
            var isIndentedNode = service.Item1;
            Tuple<FSharpOption<SyntaxToken>, bool, int> anchor;
            // Tags 1, 3 and 4 get the whole tuple from their helper objects. Tags 0, 2 and 5 build
            // it here, passing offset through unchanged.
            switch (basedOnKind.Tag) {
                case 1: {
                    anchor = new AnchorTokenComputation(offset, token).Invoke(null);
                    break;
                }
                // Tag 2 is the only case here that asks for the parent's indent to be added.
                case 2: {
                    var parent = token.Parent;
                    var expression = Operators.DefaultArg<SyntaxNode>(parent != null ? new FirstExpressionAncestor3().Invoke(parent) : null, null);
                    var initializer = expression as InitializerExpressionSyntax;
                    FSharpOption<SyntaxToken> initializerToken = null;
                    // If the nearest expression ancestor is an initializer with a parent, the
                    // token from GetInitializerParent takes priority.
                    if (initializer != null && initializer.Parent != null) {
                        initializerToken = new GetInitializerParent().Invoke(initializer.Parent);
                    }
                    FSharpOption<SyntaxToken> anchorToken;
                    if (initializerToken != null) {
                        anchorToken = FSharpOption<SyntaxToken>.Some(initializerToken.Value);
                    }
                    else {
                        // Otherwise the anchor is the first node from token.Parent outward that
                        // the service's isIndentedNode test accepts, mapped through
                        // AttributeEndToken2. If no node passes, the anchor is None.
                        anchorToken = OptionModule.Map<SyntaxNode, SyntaxToken>(new AttributeEndToken2()
                                           , SeqModule.TryFind<SyntaxNode>(new IsIndentedNode(isIndentedNode), token.Parent.AncestorsAndSelf(true)));
                    }
                    anchor = new Tuple<FSharpOption<SyntaxToken>, bool, int>(anchorToken, true, offset);
                    break;
                }
                case 3: {
                    anchor = new IndentByBraces(offset, token, service).Invoke(null);
                    break;
                }
                case 4: {
                    anchor = new FirstListElementTokenLocator(offset, token).Invoke(null);
                    break;
                }
                // Anchors only when the token sits directly inside a simple member access such as
                // a.b; any other parent gives no anchor.
                case 5: {
                    var parent = token.Parent;
                    MemberAccessExpressionSyntax memberAccess;
                    if (parent == null) {
                        memberAccess = null;
                    }
                    else if (parent.Kind() == CSharpSyntaxKind.SimpleMemberAccessExpression) {
                        memberAccess = parent as MemberAccessExpressionSyntax;
                    }
                    else {
                        memberAccess = null;
                    }
                    var operatorToken = memberAccess != null ? new SyntaxUtils.BottomOperatorTokenSelector().Invoke(memberAccess) : null;
                    anchor = new Tuple<FSharpOption<SyntaxToken>, bool, int>(operatorToken, false, offset);
                    break;
                }
                // Tag 0 and any unknown tag anchor on the first token of the expression ancestor
                // found from the token's parent.
                case 0:
                default: {
                    var parent = token.Parent;
                    var expression = Operators.DefaultArg<SyntaxNode>(parent != null ? new FindExpressionAncestor().Invoke(parent) : null, null);
                    var firstToken = expression != null ? new GetFirstTokenOfNode().Invoke(expression) : null;
                    anchor = new Tuple<FSharpOption<SyntaxToken>, bool, int>(firstToken, false, offset);
                    break;
                }
            }
            FSharpOption<SyntaxToken> start;
            bool checkParent;
            int additional;
            start = anchor.Item1;
            checkParent = anchor.Item2;
            additional = anchor.Item3;
            int knownColumn;
            // A None start token (null as an F# option) means column 0, so the indent depends on
            // the levels alone.
            switch (start) {
                case null:
                    knownColumn = 0;
                    break;
                default:
                    SyntaxToken startToken = start.Value;
                    knownColumn = context.GetTokenColumn(startToken);
                    break;
            }
            int parentIndent;
            // The parent's indent is looked up only when there are extra levels and the anchor
            // asked for it. With offset 0 the result is exactly the anchor column.
            switch (additional) {
                case 0:
                    parentIndent = 0;
                    break;
                default:
                    if (checkParent) {
                        parentIndent = context.IndentMap.GetIndent.Invoke(token.Parent);
                    } else {
                        parentIndent = 0;
                    }
                    break;
            }
            int indent;
            // Repeats the zero check, so count is just additional when offset is 0 or the parent
            // indent was not requested.
            if (additional == 0) {
                indent = 0;
            }
            else {
                indent = parentIndent;
            }
            var eol = CSharpSyntaxKind.WhitespaceTrivia;
            // Example: additional 1 and a parent indent of 2 give count 3. That adds 3 *
            // IndentationSize columns past knownColumn, turned into tabs or spaces by the tab
            // settings.
            var count = additional + indent;
            return SyntaxFactory.SyntaxTrivia(eol
                           , tabSettings.GetIndentationString(knownColumn + tabSettings.IndentationSize * count));
        }

        /// <summary>
        /// Converts UserTrivia type to Roslyn's SyntaxTrivia
        /// </summary>
        public static SyntaxTrivia toTrivia(FormattingContext context, SyntaxToken token, UserTrivia trivia) {
            switch (trivia.Tag) {
                case UserTrivia.Tags.Whitespace: {
                    UserTrivia.Whitespace wsTrivia = (UserTrivia.Whitespace)trivia;
                    int length = wsTrivia.item;
                    // Whitespace is always built from spaces, never tabs, with the requested
                    // length.
                    return SyntaxFactory.SyntaxTrivia(CSharpSyntaxKind.WhitespaceTrivia, new string(' ', length));
                }
                case UserTrivia.Tags.EndOfLine: {
                    // All EndOfLine values share the single trivia instance defined in
                    // SyntaxUtils.
                    return SyntaxUtils.endOfLine;
                }
                case UserTrivia.Tags.SingleComment: {
                    UserTrivia.SingleComment scomm = (UserTrivia.SingleComment)trivia;
                    string x = scomm.item;
                    return SyntaxFactory.SyntaxTrivia(CSharpSyntaxKind.SingleLineCommentTrivia, x);
                }
                case UserTrivia.Tags.MultiComment: {
                    UserTrivia.MultiComment mcomm = (UserTrivia.MultiComment)trivia;
                    string x = mcomm.item;
                    return SyntaxFactory.SyntaxTrivia(CSharpSyntaxKind.MultiLineCommentTrivia, x);
                }
                case UserTrivia.Tags.Indent: {
                    // Indent cannot be built from the trivia alone: it needs the token and context
                    // to work out its width.
                    return new ComputeDeferredTrivia(context, token, trivia).Invoke(null);
                }
                // Any tag not matched above is treated as ExistTrivia, and the original Roslyn
                // trivia is returned as it was.
                default: {
                    UserTrivia.ExistTrivia existing = (UserTrivia.ExistTrivia)trivia;
                    SyntaxTrivia x = existing.item;
                    return x;
                }
            }
        }

        /// <summary>
        /// Works on any two values through ToString, so it accepts both trivia and plain strings.
        /// </summary>
        public static SyntaxTrivia alignMComment<TComment, TIndent>(TComment cmt, TIndent ws) {
            string comment = cmt.ToString();
            string indentation = ws.ToString();
            var x = Regex.Replace(comment, "\r\n *", "\r\n" + indentation);
            return SyntaxFactory.SyntaxTrivia(CSharpSyntaxKind.MultiLineCommentTrivia, x);
        }

        /// <summary>
        /// Walks an F# list, in which an empty list has a null tail. It counts the run of leading
        /// end-of-lines. It adds one more when the run ends at a documentation comment or a
        /// preprocessor directive, and returns count on anything else or on an empty list.
        /// </summary>
        internal static int CountBlankTrivia(FSharpList<SyntaxTrivia> state, int count) {
            // Each end-of-line adds 1 after the recursive call returns, so a long run of
            // end-of-lines recurses once per element. Example: [EOL; EOL; #region] with count 0
            // gives (0 + 1) + 1 + 1 = 3.
            if (state.TailOrNull != null && state.HeadOrDefault.Kind() == CSharpSyntaxKind.EndOfLineTrivia) {
                var remaining = state.TailOrNull;
                return CountBlankTrivia(remaining, count) + 1;
            }
            // Whitespace or any other kind before these stops the count. For example, [EOL;
            // Whitespace; EOL] gives 1, not 2.
            if (state.TailOrNull != null && state.HeadOrDefault.Kind() == CSharpSyntaxKind.SingleLineDocumentationCommentTrivia) {
                return count + 1;
            }
            if (state.TailOrNull != null) {
                switch (state.HeadOrDefault.Kind()) {
                    case CSharpSyntaxKind.IfDirectiveTrivia:
                    case CSharpSyntaxKind.ElifDirectiveTrivia:
                    case CSharpSyntaxKind.ElseDirectiveTrivia:
                    case CSharpSyntaxKind.EndIfDirectiveTrivia:
                    case CSharpSyntaxKind.RegionDirectiveTrivia:
                    case CSharpSyntaxKind.EndRegionDirectiveTrivia:
                    case CSharpSyntaxKind.ErrorDirectiveTrivia:
                    case CSharpSyntaxKind.WarningDirectiveTrivia:
                    case CSharpSyntaxKind.LineDirectiveTrivia:
                    case CSharpSyntaxKind.PragmaWarningDirectiveTrivia:
                    case CSharpSyntaxKind.PragmaChecksumDirectiveTrivia:
                        return count + 1;
                }
            }
            return count;
        }

        /// <summary>
        ///  check keeping eol in case KeepBlankLinesOptions
        /// </summary>
        public static bool checkCanKeepEOL(FSharpList<SyntaxTrivia> state, KeepTriviaOptions general, Dictionary<SyntaxTrivia, SyntaxUtils.TriviaKind> map, SyntaxTrivia eol) {
            // The code or declaration limit and flag are chosen by IsInCodeContext2, so one call
            // never mixes the two settings.
            FSharpOption<int> start;
            if (general.IsInCodeContext2) {
                start = general.KeepMaxLinesCode2;
            }
            else {
                start = general.KeepMaxLinesDeclarations2;
            }
            FSharpOption<bool> xtlInline;
            if (general.IsInCodeContext2) {
                xtlInline = general.RemoveBeforeAfterBraceInCode2;
            }
            else {
                xtlInline = general.RemoveBeforeAfterBraceInDeclarations2;
            }
            // With no blank-line limit configured, the answer is just KeepExistLineBreaks2.
            // Otherwise the end-of-line is kept while countSeqEol's count for state is within the
            // limit. For example, a limit of 1 allows a count of 0 or 1.
            bool checkInLimit;
            if (start == null) {
                checkInLimit = general.KeepExistLineBreaks2;
            }
            else {
                checkInLimit = countSeqEol(state) <= start.Value;
            }
            var done = checkInLimit;
            // The brace rules apply only when all three hold: the position is near a brace, the
            // removal flag is set, and it is true. Otherwise the limit result stands.
            if (!general.IsInBeforeAfterBrace2)
                return done;
            if (xtlInline == null)
                return done;
            if (!xtlInline.Value)
                return done;
            SyntaxUtils.TriviaKind kindXtl;
            // An end-of-line missing from the map counts as TriviaUnknown, which always keeps the
            // limit result.
            if (!map.TryGetValue(eol, out kindXtl)) {
                kindXtl = SyntaxUtils.TriviaKind.TriviaUnknown;
            }
            // Inside braces, an end-of-line marked as starting or ending the trivia run survives
            // only if the count is 0. For example, with a limit of 1 and a count of 1, the limit
            // check passes, but a TriviaStart line after an open brace is still dropped.
            switch (general.BracesContextInfo.Tag) {
                case SyntaxUtils.BracesContext.Tags.InBraces:
                    switch (kindXtl.Tag) {
                        case SyntaxUtils.TriviaKind.Tags.TriviaStart:
                        case SyntaxUtils.TriviaKind.Tags.TriviaEnd:
                        case SyntaxUtils.TriviaKind.Tags.TriviaStartEnd:
                            return countSeqEol(state) <= 0;
                        default:
                            return done;
                    }
                // After an open brace only the start side is restricted; a TriviaEnd line keeps
                // the limit result.
                case SyntaxUtils.BracesContext.Tags.AfterOpenBrace:
                    switch (kindXtl.Tag) {
                        case SyntaxUtils.TriviaKind.Tags.TriviaStart:
                        case SyntaxUtils.TriviaKind.Tags.TriviaStartEnd:
                            return countSeqEol(state) <= 0;
                        default:
                            return done;
                    }
                // Before a close brace only the end side is restricted; a TriviaStart line keeps
                // the limit result.
                case SyntaxUtils.BracesContext.Tags.BeforeCloseBrace:
                    switch (kindXtl.Tag) {
                        case SyntaxUtils.TriviaKind.Tags.TriviaEnd:
                        case SyntaxUtils.TriviaKind.Tags.TriviaStartEnd:
                            return countSeqEol(state) <= 0;
                        default:
                            return done;
                    }
                default:
                    return done;
            }
        }

        /// <summary>
        /// Exposes the annotation defined by TriviaFormatting.RegionLineInfo, so callers of this
        /// class test region-line trivia against the same annotation instance.
        /// </summary>
        public static SyntaxAnnotation regionLineAnnotation {
            get {
                return global::TriviaFormatting.RegionLineInfo.RegionLineAnnotation;
            }
        }

        /// <summary>
        /// True only for trivia carrying that exact annotation. Trivia that looks like a region
        /// line but was never annotated returns false.
        /// </summary>
        public static bool fromRegionLine(SyntaxTrivia t) {
            return t.HasAnnotation(regionLineAnnotation);
        }
    }
}
