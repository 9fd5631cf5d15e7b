/*
 * Provides a folder picker over a FolderBrowserDialogController. On Vista or later it shows a
 * FolderBrowserWindow bound to the controller. Otherwise it copies its settings into a WinForms
 * FolderBrowserDialog and copies the chosen path back only when the user confirms. SelectedPath is
 * stored as the controller's InitialDirectory, so the starting folder and the result are one
 * value.
 */
using DevExpress.Dialogs.Core.Localization;
using DevExpress.Garsator.Dialogs.Converters;
using System;
using System.Windows.Forms;
using DevExpress.Mvvm.UI;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Garsator.Dialogs
{
    public sealed class DXFolderBrowserDialog : DXCommonDialog, IFolderBrowserDialog
    {
        public bool ShowNewFolderButton
        {
            get
            {
                return DialogController.ShowNewFolderButton;
            }
            set
            {
                DialogController.ShowNewFolderButton = value;
            }
        }
        /// <summary>
        /// Reads and writes InitialDirectory, so a folder picked in the window becomes the next
        /// starting folder.
        /// </summary>
        public string SelectedPath
        {
            get
            {
                return DialogController.InitialDirectory;
            }
            set
            {
                DialogController.InitialDirectory = value;
            }
        }
        public Environment.SpecialFolder RootFolder
        {
            get
            {
                return DialogController.RootFolder;
            }
            set
            {
                DialogController.RootFolder = value;
            }
        }
        public string Description
        {
            get
            {
                return DialogController.Description;
            }
            set
            {
                DialogController.Description = value;
            }
        }
        internal FolderBrowserDialogController DialogController { get; private set; }
        /// <summary>
        /// Unlike DXFileDialog, the constructor does not call Reset, so the controller starts with
        /// its own defaults.
        /// </summary>
        public DXFolderBrowserDialog()
        {
            CreateDialogController();
        }
        void CreateDialogController()
        {
            DialogController = new FolderBrowserDialogController();
        }
        /// <summary>
        /// No local state exists here, so resetting the controller resets the whole dialog.
        /// </summary>
        public override void Reset()
        {
            DialogController.ResetProperties();
        }
        protected override bool RunDXDialog(IntPtr hwndOwner)
        {
            var window = CreateDialogWindow(hwndOwner);
            PlatformHelper.UpdateByOwner(window, hwndOwner);
            bool? dialogResult = window.ShowDialog();
            // A null or false result from the window both return false.
            return dialogResult != null && dialogResult == true;
        }
        internal FolderBrowserWindow CreateDialogWindow(IntPtr hwndOwner)
        {
            // The title always comes from the localizer; no user-set title exists on this dialog.
            return new FolderBrowserWindow(DialogController, hwndOwner)
            {
                Title = DialogsLocalizer.GetString(DialogsStringId.WindowTitle_FolderBrowserDialog),
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                WindowStyle = System.Windows.WindowStyle.ToolWindow,
                ShowIcon = true,
                ShowInTaskbar = false,
            };
        }
        protected override bool ShowCommonDialog(IntPtr hwndOwner)
        {
            var dialog = new FolderBrowserDialog
            {
                ShowNewFolderButton = ShowNewFolderButton,
                Description = Description,
                RootFolder = RootFolder,
                SelectedPath = SelectedPath
            };
            // The WinForms dialog needs an IWin32Window owner, so the raw handle is wrapped before
            // showing.
            bool result = PlatformHelper.ConvertFromDialogResult(dialog.ShowDialog(new Mvvm.UI.Native.Win32WindowWrapper(hwndOwner)));
            // On cancel SelectedPath keeps its previous value.
            if (result)
                SelectedPath = dialog.SelectedPath;
            return result;
        }
        #region Implementation of IFolderBrowserDialog
        /// <summary>
        /// The accessors are empty, so handlers subscribed through the interface are dropped and
        /// never raised.
        /// </summary>
        event EventHandler IFolderBrowserDialog.HelpRequest
        {
            add { }
            remove { }
        }
        System.Windows.Forms.DialogResult IFolderBrowserDialog.ShowDialog()
        {
            return PlatformHelper.ConvertToDialogResult(ShowDialog());
        }
        void IFolderBrowserDialog.Reset()
        {
            Reset();
        }
        #endregion
    }
}
