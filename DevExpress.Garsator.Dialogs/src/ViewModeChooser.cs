/*
 * A bar split button that keeps its ViewMode property in step with the view controller of the
 * dialog controller's shell model and toggles that mode on each click. When DialogController
 * changes, the property callback moves the ViewModeChanged subscription from the old shell model
 * to the new one and copies the current mode into ViewMode. ViewMode is written from the view
 * controller and never pushed back to it; clicks change the view controller directly, and the
 * raised event then refreshes ViewMode. Dispose clears DialogController, and the same callback
 * removes the subscription.
 */
using DevExpress.Dialogs.Core;
using DevExpress.Dialogs.Core.View;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Garsator.Bars;
using System;
using System.Windows;

namespace DevExpress.Garsator.Dialogs {
    [TemplatePart(Name = PART_SplitButton, Type = typeof(DevExpress.Garsator.Core.SplitButton))]
    class ViewModeChooser : BarSplitButtonItem {

        static ViewModeChooser() {
            var registrator = DependencyPropertyRegistrator<ViewModeChooser>.New();
            // The callback receives the old value so its shell model's event can be unsubscribed
            // before the new one is subscribed.
            registrator.Register<FileDialogController>(x => x.DialogController, out DialogControllerProperty, default(FileDialogController),
                (o, e) => o.OnDialogControllerChanged((FileDialogController)e.OldValue));
            registrator.Register(x => x.ViewMode, out ViewModeProperty, default(ViewMode));
        }

        const string PART_SplitButton = "PART_SplitButton";

        public static readonly DependencyProperty DialogControllerProperty;
        public static readonly DependencyProperty ViewModeProperty;

        public FileDialogController DialogController {
            get { return (FileDialogController)GetValue(DialogControllerProperty); }
            set { SetValue(DialogControllerProperty, value); }
        }
        public ViewMode ViewMode {
            get { return (ViewMode)GetValue(ViewModeProperty); }
            set { SetValue(ViewModeProperty, value); }
        }
        BarSplitButtonItem SplitButton { get; set; }
        /// <summary>
        /// Null when there is no controller, so callers guard it with Do.
        /// </summary>
        TreeViewModel ShellModel { get { return DialogController.With(x => x.ShellModel); } }

        public ViewModeChooser() {

        }
        protected override void OnItemClick(BarItemLink link, IBarItemLinkControl linkControl) {
            base.OnItemClick(link, linkControl);
            ToggleViewMode();
        }

        void OnDialogControllerChanged(FileDialogController oldValue) {
            // Do skips the call when the old value is null, as on the first assignment.
            oldValue.Do(x => UnsubscribeShellModelEvents(x.ShellModel));
            DialogController.Do(x => {
                SubscribeShellModelEvents(x.ShellModel);
                // Reads the mode right away so ViewMode is correct before any ViewModeChanged
                // event arrives.
                UpdateCurrentViewMode();
            });
        }

        void SubscribeShellModelEvents(TreeViewModel model) {
            model.Do(x => {
                x.ViewController.ViewModeChanged += OnViewModeChanged;
            });
        }
        void UnsubscribeShellModelEvents(TreeViewModel model) {
            model.Do(x => {
                x.ViewController.ViewModeChanged -= OnViewModeChanged;
            });
        }

        void OnViewModeChanged(object sender, System.EventArgs e) {
            UpdateCurrentViewMode();
        }

        void UpdateCurrentViewMode() {
            ViewMode = ShellModel.ViewController.Mode;
        }
        void ToggleViewMode() {
            ShellModel.Do(x => {
                // The next mode is computed by ViewModeChooserHelper from the current one, and
                // assigning it raises ViewModeChanged, which refreshes ViewMode.
                x.ViewController.Mode = ViewModeChooserHelper.ToggleViewMode(x.ViewController.Mode);
            });
        }

        public void Dispose() {
            // Setting null runs OnDialogControllerChanged, which unsubscribes from the previous
            // shell model.
            DialogController = null;
        }
    }
}
