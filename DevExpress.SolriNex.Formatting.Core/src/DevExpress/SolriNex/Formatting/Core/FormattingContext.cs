/*
 * Holds the tab settings, token stream, a pair of node functions, formatting options and indent
 * map that formatting code shares, and memoizes per-token options. A token's options are computed
 * once through FormattingOptions.GetKindOptions with the service pair and stored by token. Later
 * requests for that token return the stored value without recomputing, even when it is None.
 * GetTokenOptions hands that lookup out as an F# function value.
 */
using System;
using Microsoft.CodeAnalysis;
using Microsoft.FSharp.Core;
using DevExpress.CodeAnalysis.Workspaces.Formatting;
using System.Collections.Generic;

namespace DevExpress.SolriNex.Formatting.Core {

    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class FormattingContext {
        internal ILanguageTabSettings tabSettings;
        internal ISyntaxTokenStream syntaxTokenStream;
        internal Tuple<FSharpFunc<SyntaxNode, Boolean>, FSharpFunc<SyntaxNode, SyntaxToken>> service;
        internal FormattingOptions options;
        internal IndentLevelMap indentMap;
        /// <summary>
        /// Memo of options per token; a stored null (None) still counts as a hit in
        /// getTokenOptions.
        /// </summary>
        internal Dictionary<SyntaxToken, FSharpOption<TokenOptions>> tokenOptionsMap;
        internal FSharpOption<FullBlankLinesOptions> regionOptions;

        /// <summary>
        /// The token options cache starts empty; the region blank-line options are those of the
        /// blank-lines settings, if any.
        /// </summary>
        public FormattingContext(ILanguageTabSettings tabSettings, ISyntaxTokenStream syntaxTokenStream, Tuple<FSharpFunc<SyntaxNode, Boolean>, FSharpFunc<SyntaxNode, SyntaxToken>> service, FormattingOptions options, IndentLevelMap indentMap, FSharpOption<FullBlankLinesOptions> regionOptions) {
            this.tabSettings = tabSettings;
            this.syntaxTokenStream = syntaxTokenStream;
            this.service = service;
            this.options = options;
            this.indentMap = indentMap;
            this.tokenOptionsMap = new Dictionary<SyntaxToken, FSharpOption<TokenOptions>>();
            this.regionOptions = regionOptions;
        }

        public ISyntaxTokenStream SyntaxTokenStream => syntaxTokenStream;
        public ILanguageTabSettings TabSettings => tabSettings;
        public FormattingOptions Options => options;
        public IndentLevelMap IndentMap => indentMap;
        public Tuple<FSharpFunc<SyntaxNode, Boolean>, FSharpFunc<SyntaxNode, SyntaxToken>> Service => service;

        public int GetTokenColumn(SyntaxToken token) {
            return syntaxTokenStream.GetCurrentColumn(token);
        }

        /// <summary>
        /// Builds a new closure over this context on every access rather than returning a shared
        /// instance.
        /// </summary>
        public FSharpFunc<SyntaxToken, FSharpOption<TokenOptions>> GetTokenOptions => new TriviaFormatting.OptionClosures.GetTokenOptionsClosure(this);
        public FSharpOption<FullBlankLinesOptions> RegionOptions => regionOptions;

        internal FSharpOption<TokenOptions> getTokenOptions(SyntaxToken token) {
            FSharpOption<TokenOptions> dummyOut = null;
            // TryGetValue reports presence separately from the value, so a cached None is returned
            // here instead of being recomputed.
            bool success = tokenOptionsMap.TryGetValue(token, out dummyOut);
            var options = dummyOut;
            if(success)
                return options;

            var fsOptions = this.options.GetKindOptions(token, service);
            // Store before returning so the next request for an equal token key skips
            // GetKindOptions.
            tokenOptionsMap[token] = fsOptions;
            return fsOptions;
        }
    }
}
