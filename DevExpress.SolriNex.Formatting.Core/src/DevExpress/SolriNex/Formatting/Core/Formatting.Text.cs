using System;
using DevExpress.CodeAnalysis.Workspaces.Formatting;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TriviaFormatting;

namespace DevExpress.SolriNex.Formatting.Core
{
    public static partial class Formatting
    {
        /// <summary>
        /// Formats a document's text: the indent levels are set first, then the formatter visits
        /// the tree and lays every gap out in the token stream, which gives the new text.
        /// service_0 tells local functions, service_1 gives their identifier.
        /// </summary>
        public static SourceText getFormattedText(Document doc, ILanguageTabSettings tabSettings, FormattingOptions options, FSharpFunc<SyntaxNode, bool> service_0, FSharpFunc<SyntaxNode, SyntaxToken> service_1)
        {
            SyntaxNode root = doc.GetSyntaxRootAsync().Result;
            SourceText text = doc.GetTextAsync().Result;
            ISyntaxTokenStream stream = new SyntaxTokenStream(SyntaxTreeInfo.Create(root), tabSettings.IndentationSize);
            FSharpOption<FullBlankLinesOptions> regionOptions = ListModule.TryPick(new OptionClosures.RegionOptionFinder(), options.enabledBlankLinesOptions);
            FormattingContext context = new FormattingContext(tabSettings, stream, Tuple.Create(service_0, service_1), options, new IndentLevelMap(), regionOptions);
            new IndentLevelVisitor(context).Visit(root);
            ((CSharpSyntaxNode)root).Accept(new FormatterVisitor(context));
            return SourceText.From(stream.ToFullStringWithLeadingAndTrailing(), text.Encoding);
        }
    }
}
