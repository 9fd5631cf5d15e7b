/*
 * Keeps the dialog's search box and the shell model's navigation search text in step in both
 * directions. Typing calls the navigation controller's Search, and a SearchTextChanged event from
 * the controller writes its text back into SearchText. One DialogLocker guards both paths, so a
 * text pushed in from the model is not sent back out as a new search. Event subscriptions follow
 * the DialogController property: changing it detaches from the old controller's shell model and
 * attaches to the new one.
 */
namespace DevExpress.Garsator.Dialogs {
    using DevExpress.Dialogs.Core;
    using DevExpress.Dialogs.Core.Navigation;
    using DevExpress.Mvvm.Native;
    using DevExpress.Mvvm.UI.Native;
    using DevExpress.Garsator.Dialogs.Helpers;
    using DevExpress.Garsator.Editors;
    using System.Linq.Expressions;
    using System.Windows;

    class DialogSearchControl : SearchControl {
        public static readonly DependencyProperty DialogControllerProperty;

        DialogLocker searchLocker;

        static DialogSearchControl() {
            DependencyPropertyRegistrator<DialogSearchControl>.New()
                .Register(x => x.DialogController, out DialogControllerProperty, null, (o, e) => o.OnDialogControllerChanged((FileDialogController)e.OldValue))
            ;
        }

        public FileDialogController DialogController {
            get { return (FileDialogController)GetValue(DialogControllerProperty); }
            set { SetValue(DialogControllerProperty, value); }
        }

        TreeViewModel ShellModel {
            get { return DialogController.With(x => x.ShellModel); }
        }

        public DialogSearchControl() {
            this.searchLocker = new DialogLocker();
        }

        /// <summary>
        /// This also runs when the value is set to null, which only detaches, and Dispose relies on
        /// that.
        /// </summary>
        void OnDialogControllerChanged(FileDialogController oldValue) {
            oldValue.Do(x => UnsubscribeShellModelEvents(x.ShellModel));
            ShellModel.Do(model => SubscribeShellModelEvents(model));
        }

        void SubscribeShellModelEvents(TreeViewModel model) {
            model.Do(x => x.NavigationController.SearchTextChanged += OnSearchTextChanged);
        }

        void UnsubscribeShellModelEvents(TreeViewModel model) {
            model.Do(x => x.NavigationController.SearchTextChanged -= OnSearchTextChanged);
        }

        protected override void SearchTextChanged(string oldValue, string newValue) {
            base.SearchTextChanged(oldValue, newValue);
            // This is skipped while OnSearchTextChanged holds the lock, so a text arriving from
            // the model is not searched again.
            searchLocker.DoIfNotLocked(() => {
                ShellModel.Do(x => x.NavigationController.Search(newValue));
            });
        }

        void OnSearchTextChanged(object sender, SearchTextChangeEventArgs e) {
            searchLocker.DoLockedActionIfNotLocked(() => SearchText = e.SearchText);
        }

        public void Dispose() {
            DialogController = null;
        }
    }
}
