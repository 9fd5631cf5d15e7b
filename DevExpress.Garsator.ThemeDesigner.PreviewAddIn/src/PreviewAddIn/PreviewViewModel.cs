/*
 * Loads the preview chosen in SelectedPreview and turns mouse input over it into color picks and
 * XAML navigation requests for the host. Setting SelectedPreview unhooks the old content, builds
 * the new control either from the preview manager's groups or from a demo assembly found on disk,
 * publishes it as CurrentContent, rehooks mouse events and creates a fresh picker and navigation
 * helper. Mouse moves over the content or its popups update the cursor and, at most once per 25
 * ms, run a pick whose results go to the host; Ctrl+Shift clicks resolve a XAML position stored in
 * SelectedPosition and passed to the provider.
 */
using DevExpress.Garsator.ThemeDesigner.AddInViews;
using DevExpress.Garsator.ThemeDesigner.PreviewAddIn;
using DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers;
using System;
using System.AddIn;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Path = System.IO.Path;

namespace DevExpress.Garsator.ThemeDesigner.PreviewAddIn {
    public class PreviewViewModel : ViewModelBase, IDisposable {
        private PreviewPicker picker;
        private XamlNavigation navigation;
        /// <summary>
        /// Gate for throttling picks on mouse move; a 25 ms timer sets it back to true.
        /// </summary>
        private bool allowPickColors = true;

        public PreviewViewModel(PreviewProvider provider) {
            this.Provider = provider;
        }
        internal IPreviewManagerRuntimeWrapper Manager => this.Provider.Manager;
        public SolidColorBrush Foreground { get; set; }

        public bool IsNewPreviews { get { return this.Provider.EnableNewPreviews; } }

        #region bindings

        private Cursor pickerCursor;
        private bool isPickerEnabled;
        private bool isXamlNavigationEnabled;
        private XamlPositionInfo selectedPosition;

        /// <summary>
        /// Each set, even to the same value or null, raises the change and forwards the position to
        /// the provider.
        /// </summary>
        public XamlPositionInfo SelectedPosition {
            get { return selectedPosition; }
            set {
                selectedPosition = value;
                RaisePropertyChanged(nameof(this.SelectedPosition));
                this.Provider.OnSelectedPositionChanged(this.SelectedPosition);
            }
        }

        private FrameworkElement currentContent;

        /// <summary>
        /// Only UpdateContent sets this; PreviewContainer binds to it and rebuilds its UI on each
        /// change.
        /// </summary>
        public FrameworkElement CurrentContent {
            get { return this.currentContent; }
            private set {
                this.currentContent = value;
                RaisePropertyChanged(nameof(this.CurrentContent));
            }
        }

        private PreviewProvider Provider { get; set; }

        /// <summary>
        /// Loaded once from an embedded resource on first use and reused afterwards.
        /// </summary>
        private Cursor PickerCursor {
            get {
                if (pickerCursor == null) {
                    var name = "DevExpress.Garsator.ThemeDesigner.PreviewAddIn.cross_rm.cur";
                    var picker = typeof(PreviewContainer)
                        .Assembly
                        .GetManifestResourceStream(name);
                    pickerCursor = new Cursor(picker, true);
                }

                return pickerCursor;
            }
        }

        /// <summary>
        /// With ignoreCursor false, picks only while the mouse is inside the content and Shift is
        /// held with the picker enabled; ignoreCursor skips both checks. A null picker, before any
        /// preview is loaded, makes this do nothing.
        /// </summary>
        public void Pick(Point point, UIElement content, bool ignoreCursor) {
            if (!ignoreCursor && (!this.IsMouseOverPreview() || !this.CanPickColors()))
                return;
            var result = picker?.Pick(point, content);
            if (result != null) {
                // Hit-test infos come first, then render-template infos, in one list sent to the
                // host along with whether the picker has an element highlighted.
                var infos = result.HitTestElementTestInfos.Concat(result.RenderTemplateTestInfos).ToList();
                Provider.Host.PreviewPickerHost.ColorPicked(infos, picker?.HasHightlightedElement == true);
            }
        }

        /// <summary>
        /// Reads CurrentContent, so a preview must be loaded first; turning hit testing off stops
        /// the content reacting to hovers.
        /// </summary>
        public void SetPreviewPickerHoversDisabled(bool disabled) {
            this.CurrentContent.IsHitTestVisible = !disabled;
        }

        /// <summary>
        /// Disabling also drops any cursor override and the picker's highlight; enabling only sets
        /// the flag, and the cursor changes on the next mouse move.
        /// </summary>
        public void SetPreviewPickerEnabled(bool enabled) {
            if (!enabled) {
                Mouse.OverrideCursor = null;
                picker?.ClearHighlighting();
            }

            this.isPickerEnabled = enabled;
        }

        /// <summary>
        /// Same pattern for XAML navigation, which also needs Ctrl and Shift held at click time.
        /// </summary>
        public void SetXamlNavigation(bool enabled) {
            if (!enabled) {
                Mouse.OverrideCursor = null;
                navigation?.ClearHighlighting();
            }

            this.isXamlNavigationEnabled = enabled;
        }

        public void PreviewZoomChanged(int scaleLevel) {
            Provider.PreviewZoomChanged(scaleLevel);
        }

        #endregion bindings

        #region loading Preview

        internal static Tuple<bool, string> GetDemoPath(string binPath, string assemblyVersion) {
            var root = Path.GetFullPath(Path.Combine(binPath, @"..\.."));
            var docs = Environment
                           .GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            var second = string.Join(".", assemblyVersion.Split('.').Take(2));
            var path = Path.Combine(docs, "DevExpress Demos " + second, @"Components\WPF\Bin");
            if (System.IO.Directory.Exists(path))
                return Tuple.Create(true, path);
            var path2 = Path.Combine(root, "Demos.GARSATOR");
            if (System.IO.Directory.Exists(path2))
                return Tuple.Create(false, path2);
            throw new Exception("Neither path exists " + path + ", " + path2);
        }

        /// <summary>
        /// Puts the assembly into a new AppDomainManager's private entry-assembly field, then
        /// installs that manager on the current domain through the domain's own private field.
        /// </summary>
        private void ChangeEntryAssembly(Assembly assembly) {
            var dm = new AppDomainManager();
            var fi1 = dm.GetType().GetField("m_entryAssembly", BindingFlags.NonPublic | BindingFlags.Instance);
            fi1.SetValue(dm, assembly);
            var currentDomain = AppDomain.CurrentDomain;
            var fi2 = currentDomain.GetType().GetField("_domainManager", BindingFlags.NonPublic | BindingFlags.Instance);
            fi2.SetValue(currentDomain, dm);
        }

        /// <summary>
        /// Demos go through GetDemoControl; other previews are looked up in the manager by group
        /// header equal to GroupId and preview header equal to NameId, and First throws when
        /// nothing matches.
        /// </summary>
        private UserControl GetPreviewControl(FrameworkElement prev) {
            if (this.SelectedPreview.IsDemo)
                return this.GetDemoControl();
            var loader = this.Manager;
            return loader.Groups
                .Where(g => g.Header == this.SelectedPreview.GroupId)
                    .SelectMany(g => g.Previews, (g, p) => new { g, p })
                        .Where(a => a.p.Header == this.SelectedPreview.NameId)
                            .Select(a => a.p.Control)
                            .First();
        }

        /// <summary>
        /// A demo is a module of a product, as the catalogue lists them. Its control comes from the
        /// demo's own assembly, made the entry assembly first, since a demo finds its resources
        /// through it.
        /// </summary>
        private UserControl GetDemoControl() {
            var demoPath = GetDemoPath(this.Provider.Host.BinFolder, this.Provider.Host.AssemblyVersion).Item2;
            var module = PreviewModelProvider.GetDemoProducts(demoPath)
                .Where(p => p.Name == this.SelectedPreview.GroupId)
                .SelectMany(p => p.Modules)
                .First(m => m.WpfModule != null && m.WpfModule.Name == this.SelectedPreview.NameId);
            // Tries the .exe first, then the .dll; First throws if neither file exists in the demo
            // folder.
            var assemblyPath = new[] { ".exe", ".dll" }.Select(extension => Path.Combine(demoPath, module.DemoAssemblyName + extension)).First(System.IO.File.Exists);
            var assembly = Assembly.LoadFrom(assemblyPath);
            this.ChangeEntryAssembly(assembly);
            // GetType with true throws if the module's type is not in the assembly, and the cast
            // throws if the instance is not a UserControl.
            return (UserControl)Activator.CreateInstance(assembly.GetType(module.WpfModule.Type, true));
        }

        #endregion loading Preview

        /// <summary>
        /// Each set, even to the same preview, builds a new control through UpdateContent.
        /// </summary>
        public IPreviewModel SelectedPreview {
            get { return selectedPreview; }
            set {
                this.selectedPreview = value;
                this.RaisePropertyChanged(nameof(this.SelectedPreview));
                this.UpdateContent();
            }
        }

        /// <summary>
        /// Order matters: handlers leave the old content before CurrentContent changes, and the new
        /// picker and navigation are created afterwards, navigation being tied to the new content.
        /// </summary>
        private void UpdateContent() {
            if (this.CurrentContent != null)
                this.Unsubscribe();
            var content = this.GetPreviewControl(this.CurrentContent);
            content.Loaded += (s, e) => {
                // The loaded notice is queued at Background priority, so it runs after pending
                // layout and render work on this dispatcher.
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => {
                    this.Provider.NotifyLoaded(this.SelectedPreview);
                }), DispatcherPriority.Background);
            };
            // Raises CurrentContent, which makes PreviewContainer rebuild around the new control.
            this.CurrentContent = content;
            this.Subscribe();
            this.picker = new PreviewPicker();
            this.navigation = new XamlNavigation(this.CurrentContent);
        }

        /// <summary>
        /// Both Ctrl and Shift, on either side of the keyboard, with navigation enabled.
        /// </summary>
        private bool CanNavigateToXaml() {
            return isXamlNavigationEnabled && IsShift() && IsCtrl();
        }

        /// <summary>
        /// Shift with or without Ctrl, so picking also runs while Ctrl+Shift is held for
        /// navigation.
        /// </summary>
        private bool CanPickColors() {
            return this.isPickerEnabled && this.IsShift();
        }

        /// <summary>
        /// Removing a handler that was never added does nothing, so this can run more than once, as
        /// Dispose and UpdateContent both call it.
        /// </summary>
        private void Unsubscribe() {
            if (this.CurrentContent != null) {
                this.CurrentContent.MouseMove -= this.Grid_MouseMove;
                this.CurrentContent.SizeChanged -= this.Grid_SizeChanged;
                this.CurrentContent.PreviewMouseDown -= this.Grid_MouseDown;
            }
            PopupHelper.MouseMove -= this.PopupHelper_MouseMove;
            PopupHelper.MouseDown -= this.PopupHelper_MouseDown;
        }

        /// <summary>
        /// The PopupHelper events feed popup mouse input into the same handlers, passing the
        /// popup's root for picking; they keep this model referenced until Unsubscribe runs.
        /// </summary>
        private void Subscribe() {
            PopupHelper.MouseMove += this.PopupHelper_MouseMove;
            this.CurrentContent.MouseMove += this.Grid_MouseMove;
            this.CurrentContent.SizeChanged += this.Grid_SizeChanged;
            this.CurrentContent.PreviewMouseDown += this.Grid_MouseDown;
            PopupHelper.MouseDown += this.PopupHelper_MouseDown;
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e) {
            this.OnMouseDown(e);
        }

        private void Grid_MouseMove(object sender, MouseEventArgs e) {
            this.OnMouseMove(e, this.CurrentContent, this.CurrentContent);
        }

        /// <summary>
        /// Keeps highlights aligned with their elements after the content is resized.
        /// </summary>
        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e) {
            picker?.UpdateHighlighting();
            navigation?.UpdateHighlighting();
        }

        private void PopupHelper_MouseMove(DependencyObject sender, MouseEventArgs e, UIElement root) {
            // Ignores senders that are not input elements; the position is taken relative to the
            // sender, while picking runs against the popup's root.
            if (!(sender is IInputElement target))
                return;
            this.OnMouseMove(e, target, root);
        }

        private void PopupHelper_MouseDown(DependencyObject sender, MouseEventArgs e, UIElement root) {
            if (!(sender is IInputElement))
                return;
            this.OnMouseDown(e);
        }

        /// <summary>
        /// Under Ctrl+Shift with navigation on, the click is consumed even when no position is
        /// found; only a found position replaces SelectedPosition.
        /// </summary>
        private void OnMouseDown(MouseEventArgs e) {
            if (this.CanNavigateToXaml()) {
                e.Handled = true;
                var info = this.navigation?.Navigate(e);
                if (info != null) {
                    this.SelectedPosition = info;
                }
            }
        }

        /// <summary>
        /// The cursor updates on every move, but picks are throttled: the first move runs one, then
        /// later moves skip picking until a 25 ms timer reopens the gate.
        /// </summary>
        private void OnMouseMove(MouseEventArgs e, IInputElement input, UIElement content) {
            this.UpdateCursor();
            if (allowPickColors) {
                allowPickColors = false;
                Pick(e.GetPosition(input), content, false);
                var pickTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(25) };
                pickTimer.Tick += (t, a) => {
                    pickTimer.Stop();
                    allowPickColors = true;
                };
                pickTimer.Start();
            }
        }

        /// <summary>
        /// Shows the picker cursor only over the content with a pick or navigation gesture held;
        /// otherwise it clears any override, including one set by PreviewContainer.
        /// </summary>
        private void UpdateCursor() {
            var isMouseOverPreview = this.IsMouseOverPreview();
            if (isMouseOverPreview && (this.CanNavigateToXaml() || this.CanPickColors())) {
                Mouse.OverrideCursor = this.PickerCursor;
            } else
                Mouse.OverrideCursor = null;
        }

        private bool IsMouseOverPreview() {
            var point = Mouse.GetPosition(this.CurrentContent);
            // Half-open bounds: x from 0 up to but not including the rendered width, likewise y;
            // reads CurrentContent, so content must be loaded.
            return 0 <= point.X && point.X < this.CurrentContent.RenderSize.Width && 0 <= point.Y &&
                   point.Y < this.CurrentContent.RenderSize.Height;
        }

        private bool IsCtrl() {
            // Reads physical key state, so extra modifiers do not matter, unlike
            // PreviewContainer's exact-match checks.
            return Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
        }

        private bool IsShift() {
            return Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
        }

        /// <summary>
        /// Detaches all handlers and clears both highlights; the control itself stays in
        /// CurrentContent.
        /// </summary>
        public void Dispose() {
            this.Unsubscribe();
            this.picker?.ClearHighlighting();
            this.navigation?.ClearHighlighting();
        }

        /// <summary>
        /// Asked of the provider on every read, so PreviewContainer gets whatever panel the
        /// provider returns at rebuild time.
        /// </summary>
        public System.Windows.Controls.ContentControl BackgroundPanel {
            get { return Provider.GetBackgroundPanel(); }
        }

        private IPreviewModel selectedPreview;
    }
}
