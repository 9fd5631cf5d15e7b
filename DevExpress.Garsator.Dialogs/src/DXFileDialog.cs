/*
 * Adapts a file dialog controller to a WinForms-style file dialog API. Most options pass straight
 * through to DialogController. The filter string and its two parsing flags are kept locally and
 * are re-parsed into the controller's filter list whenever one of them changes. The constructor
 * gets the controller from the abstract factory, hooks help requests and calls Reset. Because of
 * that, a derived CreateDialogController runs during base construction, before the derived
 * constructor body. RunDXDialog shows a FileDialogWindow over the controller, surrounded by a
 * current-directory controller.
 */
using DevExpress.Dialogs.Core.Base.Helpers;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Garsator.Dialogs.Converters;
using System;
using System.ComponentModel;
using System.Windows;

namespace DevExpress.Garsator.Dialogs
{
    public abstract class DXFileDialog : DXCommonDialog, IFileDialog
    {
        bool appendExtensionsToFilterDescriptions;
        string filter;
        /// <summary>
        /// The setter stores filterIndex, but the getter overwrites it from the controller, so
        /// after the window closes the controller's selection wins.
        /// </summary>
        int filterIndex;
        bool supportMultiDottedExtensions;

        /// <summary>
        /// This public event goes straight to the controller, while the IFileDialog HelpRequest is
        /// routed through HelpRequest_Legacy.
        /// </summary>
        public event HelpRequestEventHandler HelpRequest
        {
            add { DialogController.HelpRequest += value; }
            remove { DialogController.HelpRequest -= value; }
        }
        public bool AppendExtensionsToFilterDescriptions
        {
            get
            {
                return appendExtensionsToFilterDescriptions;
            }
            set
            {
                // An equal value returns early; a change rebuilds the filter list from the current
                // filter and flags but leaves the controller's selected index as it is.
                if(AppendExtensionsToFilterDescriptions == value) return;
                appendExtensionsToFilterDescriptions = value;
                DialogController.Filters = ItemsHelper.ParseFilterString(filter, SupportMultiDottedExtensions, AppendExtensionsToFilterDescriptions);
            }
        }
        public string Filter
        {
            get
            {
                return filter;
            }
            set
            {
                // A new filter is parsed, and the remembered FilterIndex is then re-mapped against
                // the new list's length.
                if(Filter == value) return;
                filter = value;
                DialogController.Filters = ItemsHelper.ParseFilterString(filter, SupportMultiDottedExtensions, AppendExtensionsToFilterDescriptions);
                DialogController.FilterIndex = ItemsHelper.ConvertToSelectedFilterIndex(DialogController.Filters.Length, FilterIndex);
            }
        }
        public int FilterIndex
        {
            get
            {
                // Reading from the controller picks up a filter the user chose in the window.
                filterIndex = ItemsHelper.ConvertFromSelectedFilterIndex(DialogController.FilterIndex);
                return filterIndex;
            }
            set
            {
                // After construction Reset has set Filter to an empty string, so this guard only
                // skips the assignment when Filter was explicitly set to null.
                if(Filter == null) return;
                filterIndex = value;
                DialogController.FilterIndex = ItemsHelper.ConvertToSelectedFilterIndex(DialogController.Filters.Length, value);
            }
        }
        [DefaultValue(false)]
        public bool SupportMultiDottedExtensions
        {
            get
            {
                return supportMultiDottedExtensions;
            }
            set
            {
                if(SupportMultiDottedExtensions == value) return;
                supportMultiDottedExtensions = value;
                DialogController.Filters = ItemsHelper.ParseFilterString(filter, SupportMultiDottedExtensions, AppendExtensionsToFilterDescriptions);
            }
        }
        public bool CheckFileExists
        {
            get { return DialogController.CheckFileExists; }
            set { DialogController.CheckFileExists = value; }
        }
        public bool CheckPathExists
        {
            get { return DialogController.CheckPathExists; }
            set { DialogController.CheckPathExists = value; }
        }
        public bool AddExtension
        {
            get { return DialogController.AddExtension; }
            set { DialogController.AddExtension = value; }
        }
        public bool DereferenceLinks
        {
            get { return DialogController.DereferenceLinks; }
            set { DialogController.DereferenceLinks = value; }
        }
        public string InitialDirectory
        {
            get { return DialogController.InitialDirectory; }
            set { DialogController.InitialDirectory = value;}
        }
        public bool RestoreDirectory
        {
            get { return DialogController.RestoreDirectory; }
            set { DialogController.RestoreDirectory = value; }
        }
        public bool ValidateNames
        {
            get { return DialogController.ValidateNames; }
            set { DialogController.ValidateNames = value; }
        }
        public string FileName
        {
            get { return DialogController.FileName; }
            set { DialogController.FileName = value; }
        }
        public string[] FileNames
        {
            get { return DialogController.FileNames; }
            set { DialogController.FileNames = value; }
        }
        public string DefaultExt
        {
            get { return DialogController.DefaultExt; }
            set { DialogController.DefaultExt = value; }
        }
        [DefaultValue(false)]
        public bool ShowHelp
        {
            get
            {
                return DialogController.ShowHelp;
            }
            set
            {
                DialogController.ShowHelp = value;
            }
        }
        internal FileDialogController DialogController { get; private set; }

        /// <summary>
        /// The controller must exist before Reset, because every property Reset sets dereferences
        /// DialogController.
        /// </summary>
        public DXFileDialog()
        {
            DialogController = CreateDialogController();
            DialogController.HelpRequest += OnHelpRequested;
            Reset();
        }
        /// <summary>
        /// The controller is reset first, then the local-backed values. The two flags are set
        /// before Filter, so the final parse of Filter uses their final values. An empty Title
        /// makes the window fall back to GetDefaultWindowTitle.
        /// </summary>
        public override void Reset()
        {
            DialogController.ResetProperties();
            Title = string.Empty;
            SupportMultiDottedExtensions = false;
            ShowHelp = false;
            AppendExtensionsToFilterDescriptions = true;
            Filter = string.Empty;
            AutoUpgradeEnabled = true;
        }
        /// <summary>
        /// Sealed, so derived dialogs customize through CreateDialogWindow and GetDialogResult. The
        /// directory controller receives RestoreDirectory and the shell model, starts before the
        /// window shows, and is stopped with true when the dialog did not return true.
        /// </summary>
        protected sealed override bool RunDXDialog(IntPtr hwndOwner)
        {
            var window = CreateDialogWindow(hwndOwner);
            PlatformHelper.UpdateByOwner(window, hwndOwner);
            var controller = new DevExpress.Dialogs.Core.EnvironmentCurrentDirectoryController(RestoreDirectory, DialogController.ShellModel);
            controller.Start();
            bool result = GetDialogResult(window);
            controller.Stop(!result);
            return result;
        }
        internal virtual bool GetDialogResult(FileDialogWindow window)
        {
            // ShowDialog returns bool?, so both null and false count as not confirmed.
            bool? dialogResult = window.ShowDialog();
            return dialogResult != null && dialogResult == true;
        }
        internal virtual FileDialogWindow CreateDialogWindow(IntPtr hwndOwner)
        {
            // CenterOwner relies on the owner handle, which PlatformHelper.UpdateByOwner applies
            // to the window right after this returns.
            return new FileDialogWindow(DialogController, hwndOwner) { Title = GetWindowTitle(), WindowStartupLocation = WindowStartupLocation.CenterOwner, WindowStyle = WindowStyle.ToolWindow, ShowIcon = true, ShowInTaskbar = false };
        }
        string GetWindowTitle()
        {
            // A null or empty Title defers to the subclass's GetDefaultWindowTitle.
            if(!string.IsNullOrEmpty(Title))
                return Title;
            return GetDefaultWindowTitle();
        }
        [DefaultValue(false), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool AutoUpgradeEnabled { get; set; }
        [DefaultValue("")]
        public string Title { get; set; }
        #region Implementation of IFileDialog
        /// <summary>
        /// The interface's DefaultFileName is the same value as FileName.
        /// </summary>
        string IFileDialog.DefaultFileName
        {
            get { return FileName; }
            set { FileName = value; }
        }
        #region FileOk
        event System.ComponentModel.CancelEventHandler IFileDialog.FileOk
        {
            add { DialogController.FileOk += value; }
            remove { DialogController.FileOk -= value; }
        }
        #endregion
        #region HelpRequest
        /// <summary>
        /// The interface uses a plain EventHandler, so handlers go to HelpRequest_Legacy.
        /// OnHelpRequested re-raises the controller's event to them with this dialog as sender and
        /// the same CancelEventArgs object.
        /// </summary>
        event EventHandler IFileDialog.HelpRequest
        {
            add { HelpRequest_Legacy += value; }
            remove { HelpRequest_Legacy -= value; }
        }
        event EventHandler HelpRequest_Legacy;
        void OnHelpRequested(object sender, CancelEventArgs e)
        {
            HelpRequest_Legacy.Do(x => x(this, e));
        }
        #endregion
        System.Windows.Forms.DialogResult IFileDialog.ShowDialog()
        {
            // CommonDialog.ShowDialog returns bool?, which PlatformHelper converts to a WinForms
            // DialogResult.
            return PlatformHelper.ConvertToDialogResult(ShowDialog());
        }
        System.Windows.Forms.DialogResult IFileDialog.ShowDialog(Window ownerWindow)
        {
            return PlatformHelper.ConvertToDialogResult(ShowDialog(ownerWindow));
        }
        void IFileDialog.Reset()
        {
            Reset();
        }
        #endregion
        /// <summary>
        /// Called from the base constructor, so overrides must not use fields that the derived
        /// constructor initializes.
        /// </summary>
        internal abstract FileDialogController CreateDialogController();

        protected abstract string GetDefaultWindowTitle();
    }
}
