/*
 * Base for dialog button panels. It finds the accept and cancel buttons in the template, labels
 * them from a DialogControllerBase, and closes the dialog through the controller with true or
 * false. It also listens to the shell model's CurrentFolderChanged and enables the accept button
 * only for folders that DialogsShellHelper accepts. Derived panels extend the shell-model
 * subscriptions and the accept action through the protected virtual members.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Dialogs.Core;
using DevExpress.Dialogs.Core.Base.Helpers;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Garsator.Dialogs {
    [TemplatePart(Name = PART_AcceptButton, Type = typeof(Button))]
    [TemplatePart(Name = PART_CancelButton, Type = typeof(Button))]
    internal class DialogButtonsPanelBase : Control {
        const string PART_AcceptButton = "PART_AcceptButton";
        const string PART_CancelButton = "PART_CancelButton";

        public static readonly DependencyProperty DialogControllerProperty;

        protected TreeViewModel ShellModel {
            get { return DialogController.With(x => x.ShellModel); }
        }

        protected internal Button AcceptButton { get; set; }
        protected internal Button CancelButton { get; set; }

        static DialogButtonsPanelBase() {
            // The change callback gets the old controller so that its shell model's events can be
            // released before the new one is wired.
            DependencyPropertyRegistrator<DialogButtonsPanelBase>.New()
                .Register(x => x.DialogController, out DialogControllerProperty, null, (o, e) => o.OnDialogControllerChanged(((DialogControllerBase)e.OldValue)))
                .OverrideDefaultStyleKey();
        }

        public DialogControllerBase DialogController {
            get { return (DialogControllerBase)GetValue(DialogControllerProperty); }
            set { SetValue(DialogControllerProperty, value); }
        }

        public DialogButtonsPanelBase() : base() { }

        /// <summary>
        /// Click handlers are removed from any buttons of a previous template before the parts are
        /// re-read, so they are not left attached to stale buttons.
        /// </summary>
        public override void OnApplyTemplate() {
            UnsubscribeEvents();
            base.OnApplyTemplate();
            AcceptButton = GetTemplateChild(PART_AcceptButton) as Button;
            CancelButton = GetTemplateChild(PART_CancelButton) as Button;
            SubscribeEvents();
            SetButtonsNames();
        }

        void SubscribeEvents() {
            AcceptButton.Do(x => x.Click += OnAcceptButtonClicked);
            CancelButton.Do(x => x.Click += OnCancelButtonClicked);
        }

        void UnsubscribeEvents() {
            AcceptButton.Do(x => x.Click -= OnAcceptButtonClicked);
            CancelButton.Do(x => x.Click -= OnCancelButtonClicked);
        }

        /// <summary>
        /// Button names are set both here and in OnApplyTemplate because either the controller or
        /// the template can arrive first. Each assignment is skipped for a missing button.
        /// </summary>
        void OnDialogControllerChanged(DialogControllerBase oldValue) {
            oldValue.Do(x => UnsubscribeShellModelEvents(x.ShellModel));
            ShellModel.Do(model => {
                SubscribeShellModelEvents(model);
                SetButtonsNames();
            });

        }

        protected virtual void SubscribeShellModelEvents(TreeViewModel model) {
            model.Do(x => x.NavigationController.CurrentFolderChanged += OnFolderChanged);
        }

        protected virtual void UnsubscribeShellModelEvents(TreeViewModel model) {
            model.Do(x => x.NavigationController.CurrentFolderChanged -= OnFolderChanged);
        }

        void SetButtonsNames() {
            // With a null controller, the button Content becomes null.
            AcceptButton.Do(button => button.Content = DialogController.With(controller => controller.GetAcceptButtonName()));
            CancelButton.Do(button => button.Content = DialogController.With(controller => controller.GetCancelButtonName()));
        }

        void OnFolderChanged(object sender, EventArgs e) {
            if(ShellModel == null)
                return;
            // The enabled state changes only on folder navigation, and
            // DialogsShellHelper.IsAcceptedFolder decides which folders are accepted.
            AcceptButton.Do(x => x.IsEnabled = DialogsShellHelper.IsAcceptedFolder(ShellModel.NavigationController.CurrentFolder));
        }

        void OnAcceptButtonClicked(object sender, RoutedEventArgs e) {
            OnAcceptButtonClicked();
        }

        /// <summary>
        /// Overridable accept action: the base closes with true, and a derived override replaces
        /// that entirely.
        /// </summary>
        protected virtual void OnAcceptButtonClicked() {
            CloseDialog(true);
        }

        void OnCancelButtonClicked(object sender, RoutedEventArgs e) {
            CloseDialog(false);
        }

        /// <summary>
        /// Does nothing when no controller is set.
        /// </summary>
        protected void CloseDialog(bool dialogResult) {
            DialogController.Do(x => x.CloseDialog(dialogResult));
        }

        public void Dispose() {
            DialogController = null;
        }
    }
}
