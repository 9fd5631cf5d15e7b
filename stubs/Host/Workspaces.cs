// Stand-in for the IDE host's workspace services (DevExpress.CodeAnalysis.Workspaces), which the
// formatting part imports through MEF. No package serves the host; this gives the members the part
// calls, working over a Roslyn workspace.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Microsoft.CodeAnalysis;

namespace DevExpress.CodeAnalysis.Workspaces
{
    public interface IActiveContextServices
    {
        Document GetActiveDocument();
        Project GetActiveProject();
    }

    /// <summary>The active document of a Roslyn workspace, chosen by id; the host exports the workspace.</summary>
    [Export(typeof(IActiveContextServices))]
    public class ActiveContextServices : IActiveContextServices
    {
        readonly Workspace workspace;

        [ImportingConstructor]
        public ActiveContextServices(Workspace workspace) { this.workspace = workspace; }

        public DocumentId ActiveDocumentId { get; set; }

        public Document GetActiveDocument() =>
            ActiveDocumentId == null ? null : workspace.CurrentSolution.GetDocument(ActiveDocumentId);

        public Project GetActiveProject() =>
            ActiveDocumentId == null ? null : workspace.CurrentSolution.GetProject(ActiveDocumentId.ProjectId);
    }
}

namespace DevExpress.CodeAnalysis.Workspaces.Formatting
{
    /// <summary>Marks a code formatting service exported to the host; the part calls nothing on it.</summary>
    public interface ICodeFormattingService
    {
    }

    public interface ILanguageTabSettings
    {
        int IndentationSize { get; }
        /// <summary>Whitespace that reaches the given column, with tabs where the settings use them.</summary>
        string GetIndentationString(int column);
    }

    public interface IFormattingOptionsService
    {
        ILanguageTabSettings GetLanguageTabSettings(string language);
    }

    public class LanguageTabSettings : ILanguageTabSettings
    {
        public LanguageTabSettings(int indentationSize, int tabSize, bool useTabs)
        {
            IndentationSize = indentationSize;
            TabSize = tabSize;
            UseTabs = useTabs;
        }

        public int IndentationSize { get; }
        public int TabSize { get; }
        public bool UseTabs { get; }

        public string GetIndentationString(int column)
        {
            if (column <= 0)
                return string.Empty;
            if (!UseTabs || TabSize <= 0)
                return new string(' ', column);
            return new string('\t', column / TabSize) + new string(' ', column % TabSize);
        }
    }

    /// <summary>Tab settings kept per language name.</summary>
    [Export(typeof(IFormattingOptionsService))]
    public class FormattingOptionsService : IFormattingOptionsService
    {
        readonly Dictionary<string, ILanguageTabSettings> settings = new Dictionary<string, ILanguageTabSettings>();

        public void SetLanguageTabSettings(string language, ILanguageTabSettings tabSettings) => settings[language] = tabSettings;

        public ILanguageTabSettings GetLanguageTabSettings(string language) =>
            language != null && settings.TryGetValue(language, out var value) ? value : null;
    }
}

namespace DevExpress.CodeAnalysis.Workspaces.Utility
{
    /// <summary>Language services registered by language name.</summary>
    public static class LanguageFeatures
    {
        static readonly Dictionary<(Type, string), object> features = new Dictionary<(Type, string), object>();

        public static void Register<T>(string language, T feature) where T : class
        {
            lock (features)
                features[(typeof(T), language)] = feature;
        }

        public static T GetFeature<T>(string language) where T : class
        {
            lock (features)
                return language != null && features.TryGetValue((typeof(T), language), out var value) ? (T)value : null;
        }
    }
}
