/*
 * Supplies the folder browser window's overrides for building its XAML components, passing its
 * controller to the view, and disposing that view.
 */
using System;

namespace DevExpress.Garsator.Dialogs {
    /// <summary>
    /// The folder browser's window: hosts FolderBrowserDialogView as FileDialogWindow hosts
    /// FileDialogView.
    /// </summary>
    public partial class FolderBrowserWindow {
        internal FolderBrowserWindow(FolderBrowserDialogController folderBrowserDialogController, IntPtr hwndOwner)
            : base(folderBrowserDialogController, hwndOwner) {
        }

        protected sealed override void InitializeComponents() {
            this.InitializeComponent();
        }

        protected override void UpdateComponentsProperties() {
            // The cast throws if the controller is of any other type.
            DialogView.DialogController = (FolderBrowserDialogController)DialogController;
        }

        protected override void DisposeComponents() {
            DialogView.Dispose();
        }
    }
}
