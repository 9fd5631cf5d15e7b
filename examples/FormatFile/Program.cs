// Plays the IDE host of part 001: a Roslyn workspace holds the file as the active document, MEF
// composes the formatting service from the part's assembly and the host's stand-ins, and the
// active document is formatted in place and printed.
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using DevExpress.CodeAnalysis.LanguageSyntax;
using DevExpress.CodeAnalysis.Workspaces;
using DevExpress.CodeAnalysis.Workspaces.Formatting;
using DevExpress.CodeAnalysis.Workspaces.Utility;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.Text;

if (args.Length != 1)
{
    Console.Error.WriteLine("usage: FormatFile <file.cs>");
    return 1;
}

string path = Path.GetFullPath(args[0]);
var workspace = new AdhocWorkspace();
Project project = workspace.AddProject("FormatFile", LanguageNames.CSharp);
Document document = workspace.AddDocument(DocumentInfo.Create(DocumentId.CreateNewId(project.Id), Path.GetFileName(path),
    loader: TextLoader.From(TextAndVersion.Create(SourceText.From(File.ReadAllText(path)), VersionStamp.Create())), filePath: path));

var catalog = new AggregateCatalog(new AssemblyCatalog(typeof(IFormattingService).Assembly), new AssemblyCatalog(typeof(IActiveContextServices).Assembly));
using var container = new CompositionContainer(catalog);
container.ComposeExportedValue<Workspace>(workspace);
((ActiveContextServices)container.GetExportedValue<IActiveContextServices>()).ActiveDocumentId = document.Id;
((FormattingOptionsService)container.GetExportedValue<IFormattingOptionsService>())
    .SetLanguageTabSettings(LanguageNames.CSharp, new LanguageTabSettings(4, 4, false));
LanguageFeatures.Register(LanguageNames.CSharp, new LanguageSyntaxService());

container.GetExportedValue<IFormattingService>().FormatActiveDocument();
Console.Write(workspace.CurrentSolution.GetDocument(document.Id).GetTextAsync().Result);
return 0;
