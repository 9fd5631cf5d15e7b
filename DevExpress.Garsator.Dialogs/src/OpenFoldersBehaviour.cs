/*
 * Behavior attached to a FileDialogButtonsPanel. Once the panel is loaded and the current view
 * behavior is a FolderBrowserBehavior, it sets that behavior's ByOkButtonAccept flag while the
 * accept button has focus and clears it when focus leaves. Detaching removes both the focus
 * handlers and the Loaded handler.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Dialogs.Core.View.Behaviors;

namespace DevExpress.Garsator.Dialogs {
    internal class OpenFoldersBehaviour : Behavior<FileDialogButtonsPanel> {
        FolderBrowserBehavior FolderBrowserBehavior {
            // Null when there is no controller or when the current view behavior is of another
            // type.
            get { return AssociatedObject.DialogController.With(x => x.ShellModel.ViewController.CurrentViewBehavior) as FolderBrowserBehavior; }
        }

        protected override void OnAttached() {
            base.OnAttached();
            SubscribeAssociatedObjectEvents();
        }

        protected override void OnDetaching() {
            UnsubscribeAcceptEvents();
            UnsubscribeAssociatedObjectEvents();
            base.OnDetaching();
        }

        void SubscribeAssociatedObjectEvents() {
            AssociatedObject.Loaded += OnLoaded;
        }

        void UnsubscribeAssociatedObjectEvents() {
            AssociatedObject.Loaded -= OnLoaded;
        }

        /// <summary>
        /// Wiring waits for Loaded, by which point the panel's template has been applied and
        /// AcceptButton has been read.
        /// </summary>
        void OnLoaded(object sender, RoutedEventArgs e) {
            SubscribeEvents();
        }

        void SubscribeEvents() {
            // If the folder browser is not the current behavior at load time, the flag is never
            // managed for this panel.
            if(FolderBrowserBehavior == null)
                return;
            AssociatedObject.AcceptButton.Do(x => {
                x.GotFocus += OnAcceptButtonFocused;
                x.LostFocus += OnAcceptButtonUnfocused;
            });
        }

        void UnsubscribeAcceptEvents() {
            AssociatedObject.AcceptButton.Do(x => {
                x.GotFocus -= OnAcceptButtonFocused;
                x.LostFocus -= OnAcceptButtonUnfocused;
            });
        }

        void OnAcceptButtonFocused(object sender, RoutedEventArgs e) {
            FolderBrowserBehavior.ByOkButtonAccept = true;
        }

        void OnAcceptButtonUnfocused(object sender, RoutedEventArgs e) {
            FolderBrowserBehavior.ByOkButtonAccept = false;
        }
    }
}
