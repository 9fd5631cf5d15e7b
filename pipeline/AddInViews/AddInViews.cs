/*
 * Add-in side views for the System.AddIn pipeline: the types an add-in implements or receives,
 * matching the contracts member for member, with IList in place of IListContract and view
 * interfaces in place of contract interfaces. The interfaces marked [AddInBase] (IPreviewProvider,
 * its test extension and IPreviewModelProvider) are the ones AddInStore can discover add-ins by.
 * The others describe objects handed across the boundary, such as the host that an add-in calls
 * back.
 */
using System;
using System.AddIn.Pipeline;
using System.Collections.Generic;

namespace DevExpress.Garsator.ThemeDesigner.AddInViews {
    /// <summary>
    /// The preview server: a WPF window showing one preview of a theme, its handle given to the
    /// host.
    /// </summary>
    [AddInBase]
    public interface IPreviewProvider {
        IntPtr Handle { get; }
        /// <summary>
        /// The host goes on to select a preview only when this returns true, as PreviewHost shows.
        /// </summary>
        bool Initialize(IHost host);
        void ApplyColors(IList<uint> colors);
        void SelectPreview(IPreviewModel preview, bool breakpoint);
        void Shutdown();
        void SetPreviewPickerHoversDisabled(bool disabled);
        void SetPreviewPickerEnabled(bool enabled);
        void SetPreviewXamlNavigation(bool enabled);
        void Zoom(int level);
        void ShowComplexPreview();
    }

    [AddInBase]
    public interface IPreviewProviderTests : IPreviewProvider {
        void BeginSimulateAddinInitializeException();
        void EndSimulateAddinInitializeException();
        void BeginSimulatePreviewInitializeException();
        void EndSimulatePreviewInitializeException();
        void PickElement(string name);
    }

    public interface IHost {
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
        void PreviewLoaded(IPreviewModel preview, IntPtr handle);
        void PreviewInitializing(IPreviewModel preview);
        void PreviewInitialized(IPreviewModel preview, IntPtr handle);
        void PreviewException(IPreviewModel preview, Exception e);
        void PreviewZoomChanged(int level);
    }

    public interface IPreviewModel {
        string GroupName { get; }
        string Name { get; }
        string GroupId { get; }
        string NameId { get; }
        bool IsDemo { get; }
        bool CanZoom { get; }
    }

    public interface IPreviewPickerHost {
        void ColorPicked(IList<string> themeInfos, bool hasElement);
    }

    /// <summary>
    /// Hosts parse the text from GetPreviews as XML of Group elements that hold Preview elements
    /// with Id, Name and CanZoom attributes, the same fields that IPreviewModel carries.
    /// </summary>
    [AddInBase]
    public interface IPreviewModelProvider {
        string GetPreviews();
        string GetDemos();
        IList<IThemeNameInfo> GetThemeNameInfos();
        byte[] GetIcon(string name, bool isDemo);
        /// <summary>
        /// PreviewHost's container passes dxVersion as a two-part version string, such as "21.2"
        /// for version 21.2.5.
        /// </summary>
        void Initialize(string dxVersion, string assembliesDirectory, bool enableNewPreviews);
        IList<IXmlDefinition> GetXmlNamespacesAndPrefixes();
    }

    public interface IThemeNameInfo {
        string Name { get; }
        string FullName { get; }
    }

    public interface IXmlDefinition {
        string Name { get; }
        string Value { get; }
    }

    /// <summary>
    /// Same numbers as the contract's enum: the adapters convert it by number.
    /// </summary>
    public enum PreviewAddinErrorType {
        AssembliesNotFound = 0,
        ThemeAssemblyNotFound = 1
    }
}
