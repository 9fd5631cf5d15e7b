// Stand-in for the IDE host's language syntax services (DevExpress.CodeAnalysis.LanguageSyntax and
// DevExpress.CodeAnalysis.CSharp.LanguageSyntax). No package serves the host; this answers the
// part's questions about local functions from Roslyn's syntax.
using System;
using System.Collections.Generic;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using DevExpress.CodeAnalysis.CSharp.LanguageSyntax;

namespace DevExpress.CodeAnalysis.LanguageSyntax
{
    /// <summary>Gives the syntax service that fits a language version (its parse options).</summary>
    public class LanguageSyntaxService
    {
        public virtual T GetSyntaxVersionService<T>(ParseOptions parseOptions) where T : class
        {
            if (parseOptions is CSharpParseOptions options && options.LanguageVersion >= LanguageVersion.CSharp7)
                return new CSharpSyntaxService() as T;
            return null;
        }
    }
}

namespace DevExpress.CodeAnalysis.CSharp.LanguageSyntax
{
    public interface ICSharpSyntaxService
    {
        bool IsLocalFunctionStatement(SyntaxNode node);
        SyntaxToken GetLocalFunctionIdentifier(CSharpSyntaxNode node);
    }

    public class CSharpSyntaxService : ICSharpSyntaxService
    {
        public bool IsLocalFunctionStatement(SyntaxNode node) => node is LocalFunctionStatementSyntax;

        public SyntaxToken GetLocalFunctionIdentifier(CSharpSyntaxNode node) =>
            node is LocalFunctionStatementSyntax local ? local.Identifier : default(SyntaxToken);
    }
}
