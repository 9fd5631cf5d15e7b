/*
 * A console host drives the theme preview add-ins through their host views. Main reloads the
 * catalogue add-in for the version given, parses the first Preview out of its XML list, then
 * activates the preview server in a separate process and initialises it with a Host. Host receives
 * the add-in's calls and writes most of them to the console. PreviewInitialized places the preview
 * window and signals PreviewShown, which Main waits on before it switches on picking and
 * navigation, zooms and sets colours. After the user's last line, the server is unloaded before
 * the catalogue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Linq;
using DevExpress.Garsator.ThemeDesigner.Host;
using DevExpress.Garsator.ThemeDesigner.HostViews;

namespace PreviewHost {
    /// <summary>
    /// PreviewHost PIPELINE BIN VERSION THEME_ASSEMBLY THEME_NAME [WPFGFX WPFGFX_ORIGINAL]
    /// Shows the first preview of the catalogue in the theme, zooms it, changes its palette, opens
    /// the complex preview on C and, once Enter is pressed, closes it.
    /// </summary>
    static class Program {
        static void Main(string[] args) {
            // Arguments go in shifted by one: args[1] is the bin folder, args[2] the version, and
            // args[3] and args[4] the theme assembly and name. ElementAtOrDefault gives null when
            // the optional WPFGFX paths are left out, while fewer than five arguments throw
            // IndexOutOfRangeException here.
            var host = new Host(args[1], args[2], args[3], args[4], args.ElementAtOrDefault(5), args.ElementAtOrDefault(6));
            var container = new AddinContainer(args[0]);
            // Blocks until the catalogue is activated and initialised. Reload cuts the version to
            // two parts, so "21.2.5" reaches the add-in as "21.2", and Version.Parse throws on a
            // single number such as "21".
            container.Reload(Version.Parse(args[2]), args[1], host.EnableNewPreviews).Wait();
            // GetPreviews returns XML text whose root holds Group elements with Preview children.
            // Each pair becomes a PreviewModel that copies its group's id and name with IsDemo
            // false, and First throws InvalidOperationException when there is no preview at all.
            var preview = XElement.Parse(container.PreviewModelProvider.GetPreviews()).Elements("Group")
                .SelectMany(g => g.Elements("Preview"), (g, p) => new PreviewModel(g, p, false)).First();

            // The add-in changes process-wide state (the renderer, the application's theme), so it runs in its own process.
            var loaded = container.Load<IPreviewProvider>(AddinTarget.SeparateProcess, p => p.Shutdown()).Result;
            var provider = loaded.Addin;
            // When Initialize returns false, no preview is selected and control drops straight to
            // the unloading below.
            if(provider.Initialize(host)) {
                provider.SelectPreview(preview, false);
                // PreviewShown is set by Host.PreviewInitialized when the add-in reports the
                // window; if that does not happen within a minute, the remaining calls are skipped
                // and the add-ins are unloaded.
                if(host.PreviewShown.WaitOne(TimeSpan.FromMinutes(1))) {
                    // Each preview gets its own picker and navigation, off at first: they are switched on once it is shown.
                    provider.SetPreviewPickerEnabled(true);
                    provider.SetPreviewXamlNavigation(true);
                    provider.Zoom(1);
                    provider.ApplyColors(new uint[] { 0xFF2B579A, 0xFFF3F3F3, 0xFF1E1E1E });
                    Console.WriteLine("Shift+mouse picks colours, Ctrl+Shift+click goes to XAML, C opens the complex preview. Enter closes.");
                    // Repeats while the line typed is C in either case; an empty line, any other
                    // text or the end of input (a null line) ends the loop.
                    while("C".Equals(Console.ReadLine(), StringComparison.OrdinalIgnoreCase))
                        provider.ShowComplexPreview();
                }
            }
            // The preview server goes first, carrying the Shutdown callback given to Load, and the
            // catalogue follows it.
            loaded.Unload();
            container.Unload().Wait();
        }
    }

    /// <summary>
    /// Copies one Preview element and its Group for the add-in. The string casts give null for a
    /// missing attribute, but the bool cast of CanZoom throws ArgumentNullException when the
    /// attribute is missing and FormatException when its text is not true or false.
    /// </summary>
    class PreviewModel : IPreviewModel {
        public PreviewModel(XElement group, XElement preview, bool isDemo) {
            GroupId = (string)group.Attribute("Id");
            GroupName = (string)group.Attribute("Name");
            NameId = (string)preview.Attribute("Id");
            Name = (string)preview.Attribute("Name");
            CanZoom = (bool)preview.Attribute("CanZoom");
            IsDemo = isDemo;
        }
        public string GroupName { get; }
        public string Name { get; }
        public string GroupId { get; }
        public string NameId { get; }
        public bool IsDemo { get; }
        public bool CanZoom { get; }
    }

    /// <summary>
    /// The host's side of the add-in's calls: this console host writes them out and shows the
    /// preview's window on its own, where a designer would put it inside its own window.
    /// </summary>
    class Host : IHost, IPreviewPickerHost {
        /// <summary>
        /// Starts unset; each PreviewInitialized sets it, and being auto-reset it releases one
        /// WaitOne and then clears again.
        /// </summary>
        public readonly AutoResetEvent PreviewShown = new AutoResetEvent(false);

        /// <summary>
        /// Only the theme assembly is made absolute, against the current directory; the other paths
        /// reach the add-in as typed.
        /// </summary>
        public Host(string binFolder, string assemblyVersion, string themeAssembly, string themeName, string wpfGfxPath, string wpfGfxOrigPath) {
            BinFolder = binFolder;
            AssemblyVersion = assemblyVersion;
            ThemeAssembly = Path.GetFullPath(themeAssembly);
            ThemeName = themeName;
            WpfGfxPath = wpfGfxPath;
            WpfGfxOrigPath = wpfGfxOrigPath;
        }

        /// <summary>
        /// Fixed to true, so Main also passes true to Reload.
        /// </summary>
        public bool EnableNewPreviews { get { return true; } }
        public IPreviewPickerHost PreviewPickerHost { get { return this; } }
        public string AssemblyVersion { get; }
        public bool IsTouch { get { return false; } }
        public string ThemeAssembly { get; }
        public string ThemeName { get; }
        public string BinFolder { get; }
        public string WpfGfxPath { get; }
        public string WpfGfxOrigPath { get; }
        /// <summary>
        /// The same file in the temp folder on every run.
        /// </summary>
        public string AddinLogPath { get { return Path.Combine(Path.GetTempPath(), "PreviewAddIn.log"); } }

        public void SelectCodeLine(string path, int lineNum, int linePos) {
            Console.WriteLine("XAML: {0}({1},{2})", path, lineNum, linePos);
        }
        public void LogMessage(string text, bool isException) {
            Console.WriteLine((isException ? "Error: " : "") + text);
        }
        public void AddinInitialized() {
            Console.WriteLine("Add-in initialized.");
        }
        public void AddinInitializingFailed(PreviewAddinErrorType error) {
            Console.WriteLine("Add-in initializing failed: " + error);
        }
        public void AddinException(string message, Exception ex) {
            Console.WriteLine(message + " " + ex);
        }
        public void PreviewInitializing(IPreviewModel preview) {
            Console.WriteLine("Loading " + preview.GroupName + " / " + preview.Name);
        }
        public void PreviewInitialized(IPreviewModel preview, IntPtr handle) {
            // Moves the preview window to 100,100 and sizes it 1024 by 768; IntPtr.Zero as
            // hWndInsertAfter is HWND_TOP, and SWP_SHOWWINDOW makes the window visible.
            SetWindowPos(handle, IntPtr.Zero, 100, 100, 1024, 768, SWP_SHOWWINDOW);
            // Set only after the window is placed, so Main goes on once the window is on screen.
            PreviewShown.Set();
        }
        public void PreviewLoaded(IPreviewModel preview, IntPtr handle) {
            Console.WriteLine("Shown " + preview.Name);
        }
        public void PreviewException(IPreviewModel preview, Exception e) {
            Console.WriteLine("Preview failed: " + e);
        }
        public void PreviewZoomChanged(int level) {
            Console.WriteLine("Zoom level " + level);
        }
        /// <summary>
        /// hasElement is not written out, and an empty themeInfos list prints just the prefix.
        /// </summary>
        public void ColorPicked(IList<string> themeInfos, bool hasElement) {
            Console.WriteLine("Picked: " + string.Join(", ", themeInfos));
        }

        const uint SWP_SHOWWINDOW = 0x0040;
        [DllImport("user32.dll")]
        static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags);
    }
}
