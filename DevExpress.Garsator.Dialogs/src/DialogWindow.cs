/*
 * Hosts a dialog controller in a themed window and keeps the window's close and the controller's
 * close in step. The constructor stores the controller, has it build its shell model, lets the
 * subclass create and then configure its components, and subscribes to the controller's
 * DialogClosed event. Closing can start from the window or from the controller, and a DialogLocker
 * stops each path from calling back into the other. Once the window has closed, it disposes
 * components, unsubscribes and destroys the shell model, in that order.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using DevExpress.Garsator.Core;
using DevExpress.Garsator.Dialogs.Converters;
using DevExpress.Garsator.Dialogs.Helpers;

namespace DevExpress.Garsator.Dialogs {

    public abstract class DialogWindow : ThemedWindow {
        DialogLocker closeLocker;

        internal DialogControllerBase DialogController { get; private set; }

        internal DialogWindow(DialogControllerBase fileDialogController, IntPtr hwndOwner) {
            DialogController = fileDialogController;
            // Components are created before UpdateComponentsProperties runs, so the subclass can
            // assign the controller to controls that already exist.
            InitializeComponents();
            UpdateShellModel();
            UpdateComponentsProperties();
            Loaded += OnLoaded;
            closeLocker = new DialogLocker();
        }
        void OnLoaded(object sender, RoutedEventArgs e) {
            // The handle is read only once the window has loaded and is handed to the controller.
            DialogController.Handle = PlatformHelper.TryGetHandle(this);
        }

        void UpdateShellModel() {
            DialogController.CreateShellModel();
            DialogController.DialogClosed += OnDialogClosed;
        }

        protected override void OnRenderSizeChanged(System.Windows.SizeChangedInfo sizeInfo) {
            base.OnRenderSizeChanged(sizeInfo);
            PlatformHelper.CoerceWindowHeight(this);
        }
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
            // A locked state means the controller started the close through OnDialogClosed, so
            // normal window closing runs; otherwise the user closed the window, and under the lock
            // the controller is told to close with true only when DialogResult is true.
            closeLocker.DoActionViaLockedState(() => base.OnClosing(e),
                () => closeLocker.DoLockedAction(() => DialogController.CloseDialog(
                    DialogResult.HasValue && DialogResult.Value)));
        }
        protected override void OnClosed(EventArgs e) {
            OnDialogClosed();
            base.OnClosed(e);
        }
        void OnDialogClosed(object sender, DialogClosedEventArgs e) {
            // Ignored while the window itself is asking the controller to close; otherwise the
            // result is copied and Close runs under the lock, so OnClosing takes its locked
            // branch.
            closeLocker.DoLockedActionIfNotLocked(
                () => {
                    DialogResult = e.DialogResult;
                    Close();
                });
        }
        void OnDialogClosed() {
            DisposeComponents();
            DialogController.DialogClosed -= OnDialogClosed;
            DialogController.DestroyShellModel();
        }
        protected virtual void DisposeComponents() { }

        protected abstract void InitializeComponents();
        protected abstract void UpdateComponentsProperties();
    }
}
