using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;

namespace DevExpress.Garsator.ThemeDesigner.Contracts {
    /// <summary>
    /// The preview server's contract: the host activates it and drives the preview through it.
    /// </summary>
    [AddInContract]
    public interface IPreviewProviderContract : IContract {
        IntPtr Handle { get; }
        bool Initialize(IHostContract host);
        void ApplyColors(IListContract<uint> colors);
        void SelectPreview(IPreviewModelContract preview, bool breakpoint);
        void Shutdown();
        void SetPreviewPickerHoversDisabled(bool disabled);
        void SetPreviewPickerEnabled(bool enabled);
        void SetPreviewXamlNavigation(bool enabled);
        void Zoom(int level);
        void ShowComplexPreview();
    }

    /// <summary>
    /// The preview server with the hooks the host's tests use.
    /// </summary>
    [AddInContract]
    public interface IPreviewProviderTestsContract : IPreviewProviderContract {
        void BeginSimulateAddinInitializeException();
        void EndSimulateAddinInitializeException();
        void BeginSimulatePreviewInitializeException();
        void EndSimulatePreviewInitializeException();
        void PickElement(string name);
    }

    /// <summary>
    /// What the add-in asks of the host and reports to it.
    /// </summary>
    public interface IHostContract : IContract {
        bool EnableNewPreviews { get; }
        IPreviewPickerHost PreviewPickerHost { get; }
        string AssemblyVersion { get; }
        bool IsTouch { get; }
        string ThemeAssembly { get; }
        string ThemeName { get; }
        string BinFolder { get; }
        string WpfGfxPath { get; }
        string WpfGfxOrigPath { get; }
        string AddinLogPath { get; }
        void SelectCodeLine(string path, int lineNum, int linePos);
        void LogMessage(string text, bool isException);
        void AddinInitialized();
        void AddinInitializingFailed(PreviewAddinErrorType error);
        void AddinException(string message, Exception ex);
        void PreviewLoaded(IPreviewModelContract preview, IntPtr handle);
        void PreviewInitializing(IPreviewModelContract preview);
        void PreviewInitialized(IPreviewModelContract preview, IntPtr handle);
        void PreviewException(IPreviewModelContract preview, Exception e);
        void PreviewZoomChanged(int level);
    }

    public interface IPreviewModelContract : IContract {
        string GroupName { get; }
        string Name { get; }
        string GroupId { get; }
        string NameId { get; }
        bool IsDemo { get; }
        bool CanZoom { get; }
    }

    /// <summary>
    /// Receives the theme infos of the element under the colour picker.
    /// </summary>
    public interface IPreviewPickerHost : IContract {
        void ColorPicked(IListContract<string> themeInfos, bool hasElement);
    }

    /// <summary>
    /// The preview catalogue: the previews and demos a host can offer, their icons, the themes and
    /// the XAML namespaces of the loaded version.
    /// </summary>
    [AddInContract]
    public interface IPreviewModelProvider : IContract {
        string GetPreviews();
        string GetDemos();
        IListContract<IThemeNameInfo> GetThemeNameInfos();
        byte[] GetIcon(string name, bool isDemo);
        void Initialize(string dxVersion, string assembliesDirectory, bool enableNewPreviews);
        IListContract<IXmlDefinition> GetXmlNamespacesAndPrefixes();
    }

    public interface IThemeNameInfo : IContract {
        string Name { get; }
        string FullName { get; }
    }

    public interface IXmlDefinition : IContract {
        string Name { get; }
        string Value { get; }
    }

    /// <summary>
    /// The adapters convert this enum by number, so the view copies keep these values.
    /// </summary>
    public enum PreviewAddinErrorType {
        AssembliesNotFound = 0,
        ThemeAssemblyNotFound = 1
    }
}
