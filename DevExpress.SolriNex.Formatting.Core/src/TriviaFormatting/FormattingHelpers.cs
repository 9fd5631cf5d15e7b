/*
 * Bridges Roslyn documents and services to F# function values used by the formatter. The generic
 * helpers build a pair made of a node predicate and a function that produces a token. The default
 * pair never matches and yields SyntaxUtils.defaultToken. The C# pair recognises local function
 * statements and extracts their identifier. ResolveLanguagePair finds the language feature
 * service, and GetLocalFunctionPair then finds the C# syntax service for the project's parse
 * options. A null at either step comes back as null, which is None for an F# option. The remaining
 * helpers format a document, apply the result, or swap in formatted text.
 */
using System;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Core;
using DevExpress.CodeAnalysis;
using DevExpress.CodeAnalysis.LanguageSyntax;
using DevExpress.CodeAnalysis.CSharp.LanguageSyntax;
using DevExpress.CodeAnalysis.Workspaces.Formatting;
using DevExpress.CodeAnalysis.Workspaces.Utility;
using DevExpress.SolriNex.Formatting.Core;

namespace TriviaFormatting
{
    internal static partial class FormattingHelpers
    {
        /// <summary>
        /// Gives None when formatDocument returns no document. Otherwise it gives Some of whatever
        /// applyChanges reports for the original and formatted documents.
        /// </summary>
        internal static FSharpOption<bool> FormatAndApply(FormattingService formattingService, Document doc)
        {
            Document newDoc = formattingService.formatDocument(doc);
            if (object.ReferenceEquals(null, newDoc))
                return null;
            return FSharpOption<bool>.Some(formattingService.applyChanges(doc, newDoc));
        }

        /// <summary>
        /// This pair is unconditional and needs no service. Every node fails the predicate, and
        /// every token input maps to the shared default token.
        /// </summary>
        internal static Tuple<FSharpFunc<TNode, bool>, FSharpFunc<TToken, SyntaxToken>> CreateDefaultPair<TNode, TToken>()
        {
            FSharpFunc<TNode, bool> func = new FalsePredicate<TNode>();
            FSharpFunc<TToken, SyntaxToken> func2 = new DefaultTokenFunc<TToken>();
            return new Tuple<FSharpFunc<TNode, bool>, FSharpFunc<TToken, SyntaxToken>>(func, func2);
        }

        /// <summary>
        /// Both function values hold the same syntax service, and the pair is always wrapped in
        /// Some.
        /// </summary>
        internal static FSharpOption<Tuple<FSharpFunc<TNode, bool>, FSharpFunc<TToken, SyntaxToken>>> CreateLocalFunctionPair<TNode, TToken>(ICSharpSyntaxService syntaxService) where TNode : SyntaxNode
        {
            FSharpFunc<TNode, bool> func = new LocalFunctionPredicate<TNode>(syntaxService);
            FSharpFunc<TToken, SyntaxToken> func2 = new LocalFunctionIdentifierFunc<TToken>(syntaxService);
            return FSharpOption<Tuple<FSharpFunc<TNode, bool>, FSharpFunc<TToken, SyntaxToken>>>.Some(
                new Tuple<FSharpFunc<TNode, bool>, FSharpFunc<TToken, SyntaxToken>>(func, func2));
        }

        /// <summary>
        /// The service is chosen by the project's ParseOptions, so the language version in effect
        /// decides which C# syntax service is used.
        /// </summary>
        internal static FSharpOption<Tuple<FSharpFunc<TNode, bool>, FSharpFunc<TToken, SyntaxToken>>> GetLocalFunctionPair<TNode, TToken>(Project project, LanguageSyntaxService languageSyntaxService) where TNode : SyntaxNode
        {
            ICSharpSyntaxService service = languageSyntaxService.GetSyntaxVersionService<ICSharpSyntaxService>(project.ParseOptions);
            if (!object.ReferenceEquals(null, service))
                return CreateLocalFunctionPair<TNode, TToken>(service);
            return null;
        }

        /// <summary>
        /// Returns None when no LanguageSyntaxService is registered for the language.
        /// </summary>
        internal static FSharpOption<Tuple<FSharpFunc<TNode, bool>, FSharpFunc<TToken, SyntaxToken>>> ResolveLanguagePair<TNode, TToken>(string language, Project project) where TNode : SyntaxNode
        {
            LanguageSyntaxService service = LanguageFeatures.GetFeature<LanguageSyntaxService>(language);
            if (!object.ReferenceEquals(null, service))
                return GetLocalFunctionPair<TNode, TToken>(project, service);
            return null;
        }

        /// <summary>
        /// Always returns Some. Note that getFormattedText takes the tab settings before the
        /// options, unlike this method's parameter order.
        /// </summary>
        internal static FSharpOption<Document> GetFormattedDocument(FormattingOptions options, ILanguageTabSettings tabSettings, FSharpFunc<SyntaxNode, bool> service_0, FSharpFunc<SyntaxNode, SyntaxToken> service_1, Document doc)
        {
            return FSharpOption<Document>.Some(doc.WithText(Formatting.getFormattedText(doc, tabSettings, options, service_0, service_1)));
        }

        /// <summary>
        /// The tab settings come from the service's formattingOptions for the given language.
        /// Without them the document is not formatted, and None is returned.
        /// </summary>
        internal static FSharpOption<Document> FormatWithTabSettings(FormattingService formattingService, Document doc, FormattingOptions options, FSharpFunc<SyntaxNode, bool> service_0, FSharpFunc<SyntaxNode, SyntaxToken> service_1, string language)
        {
            FormattingService service = formattingService;
            ILanguageTabSettings tabSettings = service.formattingOptions.GetLanguageTabSettings(language);
            if (!object.ReferenceEquals(null, tabSettings))
                return FormatDocumentText(doc, options, service_0, service_1, tabSettings);
            return null;
        }

        [Serializable]
        internal sealed class FalsePredicate<TNode> : FSharpFunc<TNode, bool>
        {
            internal FalsePredicate()
            {
            }

            /// <summary>
            /// Ignores its argument, which makes this the "no node qualifies" predicate of the
            /// default pair.
            /// </summary>
            public override bool Invoke(TNode node)
            {
                return false;
            }
        }

        [Serializable]
        internal sealed class DefaultTokenFunc<TToken> : FSharpFunc<TToken, SyntaxToken>
        {
            internal DefaultTokenFunc()
            {
            }

            public override SyntaxToken Invoke(TToken node)
            {
                return SyntaxUtils.defaultToken;
            }
        }

        [Serializable]
        internal sealed class LocalFunctionPredicate<TNode> : FSharpFunc<TNode, bool> where TNode : SyntaxNode
        {
            private readonly ICSharpSyntaxService syntaxService;

            internal LocalFunctionPredicate(ICSharpSyntaxService syntaxService)
            {
                this.syntaxService = syntaxService;
            }

            public override bool Invoke(TNode node)
            {
                // Delegates entirely to the syntax service, with the node passed unchanged.
                return syntaxService.IsLocalFunctionStatement(node);
            }
        }

        [Serializable]
        internal sealed class LocalFunctionIdentifierFunc<TToken> : FSharpFunc<TToken, SyntaxToken>
        {
            private readonly ICSharpSyntaxService syntaxService;

            internal LocalFunctionIdentifierFunc(ICSharpSyntaxService syntaxService)
            {
                this.syntaxService = syntaxService;
            }

            public override SyntaxToken Invoke(TToken node)
            {
                // The value is boxed and cast with "as", so a TToken that is not a
                // CSharpSyntaxNode reaches the service as null.
                return syntaxService.GetLocalFunctionIdentifier((object)node as CSharpSyntaxNode);
            }
        }
    }
}
