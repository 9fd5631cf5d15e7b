/*
 * Runs theme previews as an add-in on a private STA dispatcher thread and reports their windows,
 * state and errors back to the host. Initialize builds a loader that rewrites the version in
 * assembly names, starts the dispatcher thread, loads the control, data and preview assemblies
 * through AssemblyHelper, registers the theme and creates the preview manager. Later calls are
 * marshalled onto that thread, and most of them check AddinStatus first. SelectPreview builds a
 * new HwndSource and view model for each preview and passes the window handle to the host.
 * Failures go to the host and to the NLog log.
 */
using System;
using System.AddIn;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Threading;
using DevExpress.Garsator.ThemeDesigner.AddInViews;
using DevExpress.Garsator.ThemeDesigner.Core;
using DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers;
using DevExpress.Garsator.ThemeDesigner.ThemeEditor.NET.Common;
using DevExpress.Garsator.ThemeDesigner.ThemeEditor.NET.Workers;
using NLog;
using IHost = DevExpress.Garsator.ThemeDesigner.AddInViews.IHost;

namespace DevExpress.Garsator.ThemeDesigner.PreviewAddIn {
    [AddIn("PreviewProvider AddIn")]
    public class PreviewProvider : IPreviewProvider, IPreviewProviderTests {
        /// <summary>
        /// Shared by every instance: once SetPalette throws, the palette push is skipped for the
        /// rest of the process.
        /// </summary>
        static bool hasPreviewUpdaterInUI = true;

        /// <summary>
        /// Set only by CreatePreviewManager near the end of a successful Initialize, so it stays
        /// null until then.
        /// </summary>
        internal IPreviewManagerRuntimeWrapper Manager { get; private set; }

        /// <summary>
        /// This is the window of the most recent SelectPreview, which replaces Hwnd each time.
        /// </summary>
        public IntPtr Handle {
            get { return Hwnd.Handle; }
        }

        public IHost Host { get; private set; }

        string AddinLogLocation { get; set; }
        HwndSource Hwnd { get; set; }

        Dispatcher CurrentDispatcher { get; set; }
        PreviewViewModel PreviewViewModel { get; set; }

        Thread DispatcherThread { get; set; }
        public PreviewContainer PreviewContainer { get; set; }
        AssemblyHelper AssemblyHelper { get; set; }

        AddinStatus AddinStatus { get; set; }
        public bool EnableNewPreviews { get { return Host.EnableNewPreviews; } }

        readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly Dictionary<string, HwndSource> windowCache = new Dictionary<string, HwndSource>();

        /// <summary>
        /// Invoke blocks the caller until the zoom has run on the dispatcher thread; the null check
        /// on PreviewContainer makes it a no-op before the first preview exists.
        /// </summary>
        public void Zoom(int level) {
            CurrentDispatcher.Invoke(new Action(() => PreviewContainer?.Zoom(level)));
        }

        public void ShowComplexPreview() {
            // Runs asynchronously, so the status checks below see the state at dispatch time, and
            // their failures go to the host instead of being thrown.
            CurrentDispatcher?.BeginInvoke(DispatcherPriority.Normal, new Action(() => {
                if(AddinStatus == AddinStatus.NotInitialized) {
                    Host.AddinException("Addin is not initialized.", new InvalidOperationException());
                    return;
                }
                if(AddinStatus == AddinStatus.Crashed) {
                    Host.AddinException("Addin crashed.", new InvalidOperationException());
                    return;
                }

                try {
                    var themeName = Host.ThemeName;
                    if(string.IsNullOrEmpty(themeName)) {
                        return;
                    }
                    // The application theme name gets the touch suffix here, for example "Blue"
                    // becomes "Blue;touch" when Host.IsTouch is set.
                    themeName = GetTouchThemeName(themeName);
                    var appTheme = AssemblyHelper.DXData.GetType("DevExpress.Garsator.Core.ApplicationThemeHelper");
                    appTheme?.GetProperty("ApplicationThemeName", BindingFlags.Static | BindingFlags.Public).SetValue(null, themeName);

                    LogMessage("Apply theme: " + themeName + " Assembly: " + Host.ThemeAssembly);
                    // The window type is always taken from the Previews assembly, whatever
                    // EnableNewPreviews says.
                    var type = AssemblyHelper.Previews.GetType("DevExpress.Garsator.Previews.ComplexPreviewWindow");

                    var window = Activator.CreateInstance(type);
                    type.GetMethod("Show", BindingFlags.Public | BindingFlags.Instance).Invoke(window, null);
                } catch(Exception ex) {
                    LogException("Error in complex preview", ex);
                    return;
                }
            }));
        }
        
        /// <summary>
        /// The returned loader handles each name in this order: names without the prefix tested
        /// below load normally; others get their version rewritten and are loaded from
        /// assembliesDirectory if the file exists; the resource-processing assembly loads by its
        /// fixed full name; anything else gets the core assembly's version, culture and token
        /// appended before Assembly.Load.
        /// </summary>
        internal static Func<string, Assembly> MakeLoadAssemblyFunc(string dxVersion, string assembliesDirectory) {
            var rexp = new Regex(@"v\d\d\.\d");
            var newVersion = "v" + dxVersion;
            return name => {
                // The check sits inside the lambda, so an empty version fails on the first load
                // and not when the loader is built.
                if(string.IsNullOrEmpty(dxVersion)) {
                    throw new ArgumentNullException("Assemblies version must be specified.");
                }
                if(!name.ToLower().StartsWith("devexpress")) {
                    return Assembly.Load(name);
                }

                // With dxVersion "21.2", "Previews.v00.0" becomes "Previews.v21.2"; only the first
                // five-character match pattern like v00.0 is replaced, wherever it occurs.
                name = rexp.Replace(name, newVersion);
                var path = string.Format(@"{0}\{1}.dll", assembliesDirectory, name);
                if(File.Exists(path)) {
                    return Assembly.LoadFrom(path);
                }

                var dataAssemblyName = "DevExpress.Build.XamlResourceProcessing." + newVersion;
                if(name == dataAssemblyName) {
                    return Assembly.Load(dataAssemblyName +
                                         ", Version=1.0.0.0, Culture=neutral, PublicKeyToken=79868b8147b5eae4, processorArchitecture=MSIL");
                }

                var coreAssemblyPath = string.Format(@"{0}\DevExpress.Garsator.Core.{1}.dll", assembliesDirectory, newVersion);
                if(File.Exists(coreAssemblyPath)) {
                    var coreAssembly = Assembly.ReflectionOnlyLoadFrom(coreAssemblyPath);
                    // Everything after the first comma of the core full name (its Version, Culture
                    // and PublicKeyToken parts) is copied onto the requested name, so it binds
                    // like the core assembly. Reflection-only load reads the name without running
                    // the assembly.
                    var publicKeyToken = string.Join(", ", coreAssembly.FullName.Split(',').Skip(1).Select(x => x.Trim()));
                    name = string.Format("{0}, {1}", name, publicKeyToken);
                }

                var assembly = Assembly.Load(name);
                if(assembly == null) {
                    throw new ArgumentException("The assembly " + path + " does not exists. AssembliesDirecory: " +
                                                assembliesDirectory);
                }
                return assembly;
            };
        }

        public void Shutdown() {
            // Ends Dispatcher.Run on the dispatcher thread, which lets that thread finish; null
            // before Initialize.
            CurrentDispatcher?.InvokeShutdown();
        }

        public bool Initialize(IHost host) {
            // Only a completed Initialize is skipped; after a crash or failed load, a new call
            // runs the whole sequence again, including a new dispatcher thread.
            if(AddinStatus == AddinStatus.Initialized)
                return true;

            AddinStatus = AddinStatus.Initializing;
            Host = host;
            AddinLogLocation = Host.AddinLogPath;
            LogConfig.InitializeNLog(AddinLogLocation);
            LogMessage("Preview addin initializing.");
            var dxversion = MajorVersionRegex.Match(host.AssemblyVersion);
            var majorVersion = dxversion.Groups["version"].Value;

            RuntimeTypesHelper.LoadAssemblyFunc = MakeLoadAssemblyFunc(majorVersion, host.BinFolder);
            AssemblyHelper = new AssemblyHelper(RuntimeTypesHelper.LoadAssemblyFunc);

            // The event makes the caller wait until the new thread has created its Dispatcher
            // (forced by the ToString call); without it Dispatcher.FromThread could return null.
            var ev = new AutoResetEvent(false);
            DispatcherThread = ThreadHelper.RunInsideSTA(() => {
                Dispatcher.CurrentDispatcher.ToString();
                ev.Set();
                Dispatcher.Run();
            });

            ev.WaitOne();

            CurrentDispatcher = Dispatcher.FromThread(DispatcherThread);
            // The handler ends the process, so an error on the dispatcher thread does not leave
            // the host waiting.
            CurrentDispatcher.UnhandledException += OnUnhandledException;

            // Invoke is synchronous, so AddinStatus is final when it is checked after this block.
            CurrentDispatcher.Invoke(DispatcherPriority.Normal, new Action(() => {
                try {
                    // OnExplicitShutdown keeps the Application alive when preview windows close;
                    // an existing Application from an earlier Initialize is reused.
                    if(Application.Current == null) {
                        new Application() { ShutdownMode = ShutdownMode.OnExplicitShutdown };
                    }

                    // Reading DXData here loads it through the loader, because DXCore has not been
                    // read yet.
                    if(AssemblyHelper.DXData != null) {
                        UseLegacyTheme();
                    }

                    var dxPath = Host.BinFolder;
                    if(!LoadDXAssemblies(dxPath)) {
                        LogCriticalMessage("Assemblies loading failed. Assemblies directory " + Host.BinFolder + " is not found.");
                        // These early returns leave AddinStatus at Initializing, so Initialize
                        // returns false and a later call tries again.
                        Host.AddinInitializingFailed(PreviewAddinErrorType.AssembliesNotFound);
                        return;
                    }

                    // WPF resolves relative pack URIs against this assembly, so it must match the
                    // preview set chosen by EnableNewPreviews.
                    Application.ResourceAssembly = EnableNewPreviews ? AssemblyHelper.Previews : AssemblyHelper.ThemeEditor;

                    if(!LoadThemeAssembly(Host.ThemeAssembly, Host.ThemeName)) {
                        LogCriticalMessage("Theme assembly loading failed. Assembly file " + Host.ThemeAssembly + ". ThemeName " +
                                           Host.ThemeName);
                        Host.AddinInitializingFailed(PreviewAddinErrorType.ThemeAssemblyNotFound);
                        return;
                    }

                    // A throw here is caught below and marks the add-in as Crashed.
                    if(!WpfGfx.Init(Host.WpfGfxPath, Host.WpfGfxOrigPath)) {
                        throw new Exception("Please send us the initialization log." + Environment.NewLine +
                                            "You can find it at: " + AddinLogLocation + Environment.NewLine);
                    }

                    if(simulateAddinInitializeException)
                        throw new InvalidOperationException("Simulated add-in initialize exception.");
                    CreatePreviewManager();
                    Host.AddinInitialized();
                    AddinStatus = AddinStatus.Initialized;
                } catch(Exception ex) {
                    LogException("Add-in initializing failed.", ex);
                    AddinStatus = AddinStatus.Crashed;
                    return;
                }
            }));

            if(AddinStatus == AddinStatus.Initialized)
                LogMessage("Preview addin initialized.");
            else
                LogMessage("Preview addin initializing failed.");

            return AddinStatus == AddinStatus.Initialized;
        }

        private void UseLegacyTheme() {
            var appTheme = AssemblyHelper.DXData.GetType("DevExpress.Garsator.Core.ApplicationThemeHelper");
            if(appTheme != null) {
                var useLegacySettings = appTheme.GetField("UseLegacyDefaultTheme", BindingFlags.Static | BindingFlags.Public);
                useLegacySettings.SetValue(null, true);
            }
        }

        /// <summary>
        /// Returns false for a missing file or empty name; otherwise it returns true even when the
        /// ThemeManager type is not found and the theme is not registered.
        /// </summary>
        private bool LoadThemeAssembly(string themeAssembly, string themeName) {
            if(!File.Exists(themeAssembly) || string.IsNullOrEmpty(themeName)) {
                return false;
            }
            var typeAssembly = Assembly.LoadFrom(themeAssembly);
            LogMessage("Preview. Apply theme: " + themeName + " Assembly: " + themeAssembly);
            var themeManagerType = AssemblyHelper.DXCore.GetType("DevExpress.Garsator.Core.ThemeManager");
            if(themeManagerType != null) {
                RegisterTheme(themeName, typeAssembly.FullName);
            }
            LogMessage("Preview. Theme applied.");
            return true;
        }

        public void SelectPreview(IPreviewModel preview, bool breakpoint) {
            // Debugger.Launch runs on the caller thread before any status check, so it happens
            // even when the add-in is not ready.
            if(breakpoint)
                Debugger.Launch();

            // Checked before queuing and again on the dispatcher, because the status can change
            // between the two.
            if(AddinStatus != AddinStatus.Initialized)
                return;

            CurrentDispatcher?.BeginInvoke(DispatcherPriority.Normal, new Action(() => {
                if(AddinStatus != AddinStatus.Initialized) {
                    Host.PreviewException(preview, new InvalidOperationException("Addin is not initialized."));
                    return;
                }

                try {
                    Host.PreviewInitializing(preview);
                    if(simulatePreviewInitializeException)
                        throw new InvalidOperationException("Simulated preview initialize exception.");
                    CloseUnregisteredWindows();

                    // Detaching the old container from the old window's decorator releases it
                    // before the new one is built.
                    if(Hwnd != null) {
                        ((AdornerDecorator)Hwnd.RootVisual).Child = null;
                    }

                    // The Guid makes each window name unique for each selection.
                    Hwnd = HwndHelper.CreateHwnd("PreviewAddIn" + Guid.NewGuid());

                    if(PreviewViewModel != null) {
                        PreviewViewModel.Dispose();
                        PreviewViewModel = null;
                    }

                    // The view model must exist before the container, and the container before
                    // ApplyTheme, which sets the theme on it.
                    PreviewViewModel = new PreviewViewModel(this);
                    PreviewContainer = new PreviewContainer(PreviewViewModel);

                    Hwnd.RootVisual = new AdornerDecorator() { Child = PreviewContainer };

                    PreviewViewModel.SelectedPreview = preview;
                    ApplyTheme(Host.ThemeAssembly, Host.ThemeName);
                    Host.PreviewInitialized(preview, Hwnd.Handle);
                } catch(Exception ex) {
                    // Reflection calls wrap the real error in an inner exception, so the inner one
                    // is reported when present.
                    Host.PreviewException(preview, ex.InnerException ?? ex);
                }
            }));
        }

        /// <summary>
        /// The windows the last preview opened (its dialogs, the complex preview) close with it;
        /// the preview's own window is an HwndSource, not one of them. The Application lists its
        /// windows on its own thread, which stays the first dispatcher thread when an Initialize fails.
        /// </summary>
        private void CloseUnregisteredWindows() {
            var application = Application.Current;
            application.Dispatcher.Invoke(new Action(() => {
                foreach(var window in application.Windows.Cast<Window>().ToList())
                    window.Close();
            }));
        }

        /// <summary>
        /// Resolution order: an already loaded assembly that matches, then no answer for satellite
        /// resources, then a file next to this assembly, then one three folders up; any exception
        /// gives null.
        /// </summary>
        static Assembly CurrentDomainAssemblyResolve(object sender, ResolveEventArgs args) {
            // A non-null RequestingAssembly is returned only when it is the requested assembly.
            if(args.RequestingAssembly != null && args.RequestingAssembly.FullName == args.Name)
                return args.RequestingAssembly;
            try {
                var assemblyName = new AssemblyName(args.Name);

                var loadedAssembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(x => AssemblyName.ReferenceMatchesDefinition(assemblyName, x.GetName()));

                if(loadedAssembly != null)
                    return loadedAssembly;

                // Returning null for resource lookups lets the culture fallback use the neutral
                // resources without a file search.
                if(assemblyName.Name.EndsWith(".resources"))
                    return null;

                var currentAssembly = typeof(PreviewProvider).Assembly.Location;
                var entryDirectory = Path.GetDirectoryName(currentAssembly);

                var assemblyFileName = assemblyName.Name + ".dll";

                var potentialAssemblyPath = Path.Combine(entryDirectory, assemblyFileName);
                if(File.Exists(potentialAssemblyPath)) {
                    return Assembly.LoadFrom(potentialAssemblyPath);
                }
                potentialAssemblyPath = Path.GetFullPath(entryDirectory + @"\..\..\..\" + assemblyFileName);
                if(File.Exists(potentialAssemblyPath)) {
                    return Assembly.LoadFrom(potentialAssemblyPath);
                }

                return null;
            } catch {
                return null;
            }
        }

        static PreviewProvider() {
            // Runs once per AppDomain before any instance exists, so the resolve handler is in
            // place for Initialize.
            Win32.SetErrorMode(Win32.ErrorModes.SEM_NOGPFAULTERRORBOX);
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomainAssemblyResolve;
        }

        bool LoadDXAssemblies(string path) {
            if(!Directory.Exists(path)) {
                return false;
            }
            // DXData is read first, so it comes from the loader; then DXCore; then the preview
            // assembly that EnableNewPreviews selects.
            if(AssemblyHelper.DXData != null && AssemblyHelper.DXCore != null) {
                if(!EnableNewPreviews) {
                    return AssemblyHelper.ThemeEditor != null;
                }
                return AssemblyHelper.Previews != null;
            }
            return false;
        }

        void OnUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e) {
            // SelectedPreview may be null when no preview was opened; the process then exits with
            // code 1.
            Host.PreviewException(PreviewViewModel?.SelectedPreview, e.Exception);
            Environment.Exit(1);
        }

        public void OnSelectedPositionChanged(XamlPositionInfo selection) {
            Host.SelectCodeLine(selection.Path, selection.LineNumber, selection.LinePosition);
        }

        public void ApplyColors(IList<uint> colors) {
            if(AddinStatus != AddinStatus.Initialized)
                return;
            // The colors go to the preview palette on the caller's thread, not through the
            // dispatcher.
            var colorsArray = colors.ToArray();
            UpdatePaletteInUI(colorsArray);
            WpfGfx.ApplyColors(colorsArray);
        }

        static void UpdatePaletteInUI(uint[] colorsArray) {
            if(!hasPreviewUpdaterInUI)
                return;

            try {
                BlendHelper2RuntimeWrapper.SetPalette(colorsArray);
            } catch {
                hasPreviewUpdaterInUI = false;
            }
        }

        void CreatePreviewManager() {
            // The wrapper type follows the same EnableNewPreviews choice as the resource assembly.
            Manager = IPreviewManagerRuntimeWrapper.Wrap(EnableNewPreviews ? new PreviewManagerRuntimeWrapper().Object : new WPFPreviewManagerRuntimeWrapper().Object);
        }

        public ContentControl GetBackgroundPanel() {
            Type bgType = AssemblyHelper.DXCore.GetType("DevExpress.Garsator.Core.BackgroundPanel");
            // Created on the caller's thread; it returns null if the type is not a ContentControl.
            return Activator.CreateInstance(bgType) as ContentControl;
        }

        void ApplyTheme(string themeAssembly, string themeName) {
            if(string.IsNullOrEmpty(themeName)) {
                return;
            }

            var appTheme = AssemblyHelper.DXData.GetType("DevExpress.Garsator.Core.ApplicationThemeHelper");
            // The application theme keeps the plain name, while the container below gets the touch
            // form, for example "Blue" and "Blue;touch".
            appTheme?.GetProperty("ApplicationThemeName", BindingFlags.Static | BindingFlags.Public).SetValue(null, themeName);

            themeName = GetTouchThemeName(themeName);
            Host.LogMessage("Preview. Apply theme: " + themeName + " Assembly: " + themeAssembly, false);
            var themeManagerType = AssemblyHelper.DXCore.GetType("DevExpress.Garsator.Core.ThemeManager");
            themeManagerType?.GetMethod("SetThemeName", BindingFlags.Public | BindingFlags.Static).Invoke(null, new object[] { PreviewContainer, themeName });
            Host.LogMessage("Preview. Theme applied.", false);
        }

        void RegisterTheme(string themeName, string fullName) {
            var currentTheme = ThemeRuntimeWrapper.FindTheme(themeName);
            // Any theme already registered under this name is removed first, so a reload points at
            // the newly loaded assembly's full name.
            if(currentTheme != null) {
                ThemeRuntimeWrapper.RemoveTheme(themeName);
            }
            var theme = new ThemeRuntimeWrapper(themeName);
            theme.AssemblyName = fullName;
            ThemeRuntimeWrapper.RegisterTheme(theme);
        }

        string GetTouchThemeName(string themeName) {
            if(!Host.IsTouch)
                return themeName;
            return themeName + ";touch";
        }

        public void NotifyLoaded(IPreviewModel preview) {
            // Reports the handle of the current preview window, which a later SelectPreview may
            // have replaced.
            Host.PreviewLoaded(preview, Handle);
        }

        // The test hooks: between Begin and End, Initialize and SelectPreview fail as if loading had
        // thrown, down their own error paths.
        bool simulateAddinInitializeException;
        bool simulatePreviewInitializeException;
        void IPreviewProviderTests.BeginSimulateAddinInitializeException() { simulateAddinInitializeException = true; }
        void IPreviewProviderTests.EndSimulateAddinInitializeException() { simulateAddinInitializeException = false; }
        void IPreviewProviderTests.BeginSimulatePreviewInitializeException() { simulatePreviewInitializeException = true; }
        void IPreviewProviderTests.EndSimulatePreviewInitializeException() { simulatePreviewInitializeException = false; }

        public void PreviewZoomChanged(int level) {
            Host.PreviewZoomChanged(level);
        }

        public void SetPreviewPickerHoversDisabled(bool disabled) {
            // These setters are queued without waiting and do nothing before the first
            // SelectPreview creates a view model.
            CurrentDispatcher?.BeginInvoke(new Action(() => PreviewViewModel?.SetPreviewPickerHoversDisabled(disabled)));
        }

        public void SetPreviewPickerEnabled(bool enabled) {
            CurrentDispatcher?.BeginInvoke(new Action(() => PreviewViewModel?.SetPreviewPickerEnabled(enabled)));
        }

        public void SetPreviewXamlNavigation(bool enabled) {
            CurrentDispatcher?.BeginInvoke(new Action(() => PreviewViewModel?.SetXamlNavigation(enabled)));
        }

        public void PickElement(string name) {
            CurrentDispatcher?.BeginInvoke(new Action(() => {
                // This assumes the container content is a FrameworkElement. If the name is not
                // found, nothing is picked.
                var container = (FrameworkElement)PreviewContainer.Content;
                // The element's top-left corner is translated into container coordinates and
                // picked as if clicked there.
                var element = LogicalTreeHelper.FindLogicalNode(container, name) as FrameworkElement;
                if(element == null)
                    return;
                var point = element.TranslatePoint(new Point(), container);
                PreviewViewModel.Pick(point, container, true);
            }));
        }

        /// <summary>
        /// Each log helper writes to both the host and NLog; critical messages are flagged to the
        /// host and logged as warnings.
        /// </summary>
        void LogException(string message, Exception ex) {
            Host.AddinException(message, ex);
            Logger.Error(ex, message);
        }

        void LogCriticalMessage(string message) {
            Host.LogMessage(message, true);
            Logger.Warn(message);
        }

        void LogMessage(string message) {
            Host.LogMessage(message, false);
            Logger.Info(message);
        }

        private static readonly Regex MajorVersionRegex = new Regex(@"^(?<version>\d+\.\d+)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
    }

    /// <summary>
    /// Loads each versioned assembly on first access and caches it; a null result is not cached, so
    /// the next access tries again.
    /// </summary>
    public class AssemblyHelper {
        readonly Func<string, Assembly> loadAssemblyHandler;

        Assembly dxCore;
        Assembly dxData;
        Assembly themeEditor;
        Assembly previews;

        private string DXCoreThemeAssemblyName { get { return "DevExpress.Garsator.Core.v00.0"; } }
        private string DXDataThemeAssemblyName { get { return "DevExpress.Data.v00.0"; } }
        private string ThemeEditorPreviewAssemblyName { get { return "DevExpress.Garsator.ThemeEditor.v00.0.Preview"; } }
        private string DXPreviewsAssemblyName { get { return "DevExpress.Garsator.Previews.v00.0"; } }

        public AssemblyHelper(Func<string, Assembly> loadAssemblyHandler) {
            this.loadAssemblyHandler = loadAssemblyHandler;
        }
        public Assembly DXCore { get { return dxCore ?? (dxCore = loadAssemblyHandler(DXCoreThemeAssemblyName)); } }
        /// <summary>
        /// Before DXCore is loaded, DXData goes through the loader; after that, it is looked up
        /// among assemblies already loaded whose full name contains the data-library name followed
        /// by ".v".
        /// </summary>
        public Assembly DXData { get { return dxData ?? (dxData = dxCore != null ? FindDXData() : loadAssemblyHandler(DXDataThemeAssemblyName)); } }
        public Assembly ThemeEditor { get { return themeEditor ?? (themeEditor = loadAssemblyHandler(ThemeEditorPreviewAssemblyName)); } }
        public Assembly Previews { get { return previews ?? (previews = loadAssemblyHandler(DXPreviewsAssemblyName)); } }

        private Assembly FindDXData() {
            // The first match in load order wins, so if two versions are loaded, the one loaded
            // first is returned.
            return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(x => x.FullName.Contains("DevExpress.Data" + ".v"));
        }
    }
}
