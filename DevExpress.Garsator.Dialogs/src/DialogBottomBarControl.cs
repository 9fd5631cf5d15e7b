/*
 * Bottom bar of a file dialog that shows the file-name box, its header text and a file-type filter
 * combo, and keeps them in step with a FileDialogController. Setting DialogController moves the
 * SelectionChanged subscription from the old shell model's view controller to the new one, then
 * loads the filter list and file name. Applying the template re-reads the named parts, hooks their
 * events and repeats that loading along with the header text. Picking a filter writes its index
 * back to the view controller, and selection changes may overwrite FileName. Focusing the name box
 * switches the behavior context to the operations panel.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Dialogs.Core;
using DevExpress.Dialogs.Core.View.Behaviors;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Garsator.Editors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace DevExpress.Garsator.Dialogs {
    [TemplatePart(Name = PART_NameBox, Type = typeof(TextEdit))]
    [TemplatePart(Name = PART_TypesBox, Type = typeof(ComboBox))]
    [TemplatePart(Name = PART_NameBoxHeader, Type = typeof(TextBlock))]
    internal class DialogBottomBarControl : Control {
        /// <summary>
        /// The DialogController change callback receives the old value so that its shell model can
        /// be released, while FileName is registered as a plain property. OverrideDefaultStyleKey
        /// lets the theme style supply the template that holds the named parts.
        /// </summary>
        static DialogBottomBarControl() {
            DependencyPropertyRegistrator<DialogBottomBarControl>.New()
                .Register(x => x.DialogController, out DialogControllerProperty, null, (o, e) => o.OnDialogControllerChanged(((FileDialogController)e.OldValue)))
                .Register(x => x.FileName, out FileNameProperty)
                .OverrideDefaultStyleKey();
        }
        public FileDialogController DialogController {
            get { return (FileDialogController)GetValue(DialogControllerProperty); }
            set { SetValue(DialogControllerProperty, value); }
        }
        public string FileName {
            get { return (string)GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }
        public static readonly DependencyProperty DialogControllerProperty;
        public static readonly DependencyProperty FileNameProperty;
        const string PART_NameBox = "PART_NameBox";
        const string PART_TypesBox = "PART_TypesBox";
        const string PART_NameBoxHeader = "PART_NameBoxHeader";
        TextEdit NameBox { get; set; }
        ComboBoxEdit TypesBox { get; set; }
        TextBlock NameBoxHeader { get; set; }
        /// <summary>
        /// Null whenever DialogController is null, so callers either go through Do or check it
        /// first.
        /// </summary>
        TreeViewModel ShellModel {
            get { return DialogController.With(x => x.ShellModel); }
        }
        public override void OnApplyTemplate() {
            // Handlers are removed from the parts still held from any previous template before the
            // properties are replaced. Otherwise a reapplied template would leave the old parts
            // calling into this control.
            UnsubscribeEvents();
            base.OnApplyTemplate();
            NameBox = GetTemplateChild(PART_NameBox) as TextEdit;
            TypesBox = GetTemplateChild(PART_TypesBox) as ComboBoxEdit;
            NameBoxHeader = GetTemplateChild(PART_NameBoxHeader) as TextBlock;
            SubscribeEvents();
            InitializeFilter();
            UpdateFileName();
            UpdateNameBoxHeader();
            NameBox.Focus();
        }
        void SubscribeEvents() {
            TypesBox.Do(x => x.SelectedIndexChanged += OnFilterChanged);
            NameBox.Do(x => x.GotFocus += OnEditorFocused);
        }
        void UnsubscribeEvents() {
            TypesBox.Do(x => x.SelectedIndexChanged -= OnFilterChanged);
            NameBox.Do(x => x.GotFocus -= OnEditorFocused);
        }
        /// <summary>
        /// The old controller's shell model is unsubscribed first. The filter, file name and new
        /// subscription are set up only when the new controller has a shell model, so a null new
        /// value only unsubscribes.
        /// </summary>
        void OnDialogControllerChanged(FileDialogController oldValue) {
            oldValue.Do(x => UnsubscribeShellModelEvents(x.ShellModel));
            ShellModel.Do(model => {
                InitializeFilter();
                UpdateFileName();
                SubscribeShellModelEvents(model);
            });
        }
        void SubscribeShellModelEvents(TreeViewModel model) {
            model.Do(x => x.ViewController.SelectionChanged += OnSelectionChanged);
        }
        void UnsubscribeShellModelEvents(TreeViewModel model) {
            model.Do(x => x.ViewController.SelectionChanged -= OnSelectionChanged);
        }
        void OnEditorFocused(object sender, RoutedEventArgs e) {
            ShellModel.Do(x => x.ViewController.SetContext(BehaviorContext.OperationsPanelContext));
        }
        void UpdateNameBoxHeader() {
            if(DialogController == null || NameBoxHeader == null)
                return;
            NameBoxHeader.Text = DialogController.GetNameBoxHeader();
        }
        void UpdateFileName() {
            if(DialogController == null)
                return;
            FileName = DialogController.FileName;
        }
        void InitializeFilter() {
            if(ShellModel == null || TypesBox == null)
                return;
            // A null or empty filter list hides the combo, but ItemsSource and SelectedIndex are
            // still assigned below.
            if(ShellModel.ViewController.Filters == null || !ShellModel.ViewController.Filters.Any())
                TypesBox.Visibility = Visibility.Collapsed;
            TypesBox.ItemsSource = ShellModel.ViewController.Filters;
            TypesBox.SelectedIndex = ShellModel.ViewController.FilterIndex;
        }
        void OnFilterChanged(object sender, RoutedEventArgs e) {
            ShellModel.Do(x => x.ViewController.FilterIndex = TypesBox.SelectedIndex);
        }
        /// <summary>
        /// FileName is overwritten only when the controller says the name box should follow the
        /// selection; otherwise the typed name stays.
        /// </summary>
        void OnSelectionChanged(object sender, EventArgs e) {
            if(DialogController == null || !DialogController.ShouldChangeFileNameBoxValue())
                return;
            FileName = DialogController.GetFileNameBoxValue();
        }
        /// <summary>
        /// Clearing DialogController fires the change callback, which unsubscribes from the old
        /// shell model's SelectionChanged.
        /// </summary>
        public void Dispose() {
            DialogController = null;
        }
    }
}
