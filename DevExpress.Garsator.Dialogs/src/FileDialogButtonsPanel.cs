/*
 * File dialog button panel that adds a FileName property and, on top of the base folder handling,
 * listens to the view controller's Accepted event. Both an Accepted event and an accept-button
 * click ask the FileDialogController to close through RequestCloseDialog, and each goes through
 * the same DialogLocker instance.
 */
using DevExpress.Dialogs.Core;
using DevExpress.Dialogs.Core.View.Behaviors;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Garsator.Dialogs.Helpers;

namespace DevExpress.Garsator.Dialogs {
    internal class FileDialogButtonsPanel : DialogButtonsPanelBase {
        public static readonly System.Windows.DependencyProperty FileNameProperty;

        DialogLocker dialogCloseLocker;

        static FileDialogButtonsPanel() {
            DependencyPropertyRegistrator<FileDialogButtonsPanel>.New()
                .Register(x => x.FileName, out FileNameProperty);
        }

        /// <summary>
        /// This hides the base property but reads and writes the same DependencyProperty, so base
        /// and derived code see one value. The getter casts the stored controller to
        /// FileDialogController.
        /// </summary>
        public new FileDialogController DialogController {
            get { return (FileDialogController)GetValue(DialogButtonsPanelBase.DialogControllerProperty); }
            set { SetValue(DialogButtonsPanelBase.DialogControllerProperty, value); }
        }

        public string FileName {
            get { return (string)GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }

        public FileDialogButtonsPanel()
            : base() {
            dialogCloseLocker = new DialogLocker();
        }

        protected override void SubscribeShellModelEvents(TreeViewModel model) {
            base.SubscribeShellModelEvents(model);
            model.Do(x => x.ViewController.Accepted += OnDialogCloseRequested);
        }

        protected override void UnsubscribeShellModelEvents(TreeViewModel model) {
            base.UnsubscribeShellModelEvents(model);
            model.Do(x => x.ViewController.Accepted -= OnDialogCloseRequested);
        }

        /// <summary>
        /// This path passes e.AcceptInfo.Result to the controller rather than the bound FileName.
        /// </summary>
        void OnDialogCloseRequested(object sender, AcceptEventArgs e) {
            dialogCloseLocker.DoIfNotLocked(() => DialogController.RequestCloseDialog(e.AcceptInfo.Result));
        }

        protected override void OnAcceptButtonClicked() {
            // The click sends the bound FileName and does nothing when no controller is set.
            dialogCloseLocker.DoLockedActionIfNotLocked(()=> DialogController.Do(x => x.RequestCloseDialog(FileName)));
        }
    }
}
