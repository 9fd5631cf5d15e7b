/*
 * Concrete file dialog window: the base constructor loads its XAML, passes the controller to the
 * DialogView, and disposes that view when the window closes.
 */
using DevExpress.Garsator.Dialogs.Converters;
using System;
using System.Windows;

namespace DevExpress.Garsator.Dialogs {
    public partial class FileDialogWindow {
        #region Initialization
        internal FileDialogWindow(FileDialogController fileDialogController, IntPtr hwndOwner)
            : base(fileDialogController, hwndOwner) {
        }

        protected sealed override void InitializeComponents() {
            this.InitializeComponent();
        }

        protected override void UpdateComponentsProperties() {
            // The cast holds because the constructor only accepts a FileDialogController.
            DialogView.DialogController = (FileDialogController)DialogController;
        }

        protected override void DisposeComponents() {
            DialogView.Dispose();
        }
        #endregion
    }
}
