/*
 * Builds the file dialog's toolbar from its template parts and wires them to the
 * FileDialogController's shell model. The breadcrumb and the navigation controller mirror each
 * other: a folder change in the model updates the breadcrumb, and picking an item in the
 * breadcrumb sets the model's current folder. Setup works in either order, because OnApplyTemplate
 * and a DialogController change both initialize the breadcrumb and refresh the buttons, and each
 * helper returns early while its part or the controller is missing. Shell folders that the
 * breadcrumb lets go of are disposed here as its history, path box source and collapsed menus
 * change.
 */
namespace DevExpress.Garsator.Dialogs {
    using DevExpress.Dialogs.Core;
    using DevExpress.Dialogs.Core.Base.Helpers;
    using DevExpress.Dialogs.Core.Collections;
    using DevExpress.Dialogs.Core.Items;
    using DevExpress.Mvvm.Native;
    using DevExpress.Mvvm.UI.Native;
    using DevExpress.Garsator.Bars;
    using DevExpress.Garsator.Dialogs.Controls;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    [TemplatePart(Name = PART_BreadCrumb, Type = typeof(BreadCrumbControl))]
    [TemplatePart(Name = PART_Search, Type = typeof(DialogSearchControl))]
    [TemplatePart(Name = PART_HelpButton, Type = typeof(BarButtonItem))]
    [TemplatePart(Name = PART_MakeNewFolderButton, Type = typeof(BarButtonItem))]
    [TemplatePart(Name = PART_ViewModeChooser, Type = typeof(ViewModeChooser))]
    class DialogToolbarControl: Control {
        const string PART_BreadCrumb = "PART_BreadCrumb";
        const string PART_Search = "PART_Search";
        const string PART_HelpButton = "PART_HelpButton";
        const string PART_MakeNewFolderButton = "PART_MakeNewFolderButton";
        const string PART_ViewModeChooser = "PART_ViewModeChooser";

        public static readonly DependencyProperty DialogControllerProperty;

        /// <summary>
        /// Children source of the last collapsed breadcrumb node. Only one is held at a time, and
        /// it is released on the next collapse or in Dispose.
        /// </summary>
        ISupportDisposeItemsCollection<IShellObjectFolder> ChildrenDataSourceInMenu;

        static DialogToolbarControl() {
            DependencyPropertyRegistrator<DialogToolbarControl>.New()
                .Register(x => x.DialogController, out DialogControllerProperty, null, (o, e) => o.OnDialogControllerChanged((FileDialogController)e.OldValue))
                .OverrideDefaultStyleKey()
            ;
        }


        public FileDialogController DialogController {
            get { return (FileDialogController)GetValue(DialogControllerProperty); }
            set { SetValue(DialogControllerProperty, value); }
        }
        BreadCrumbControl BreadCrumbControl { get; set; }
        DialogSearchControl SearchControl { get; set; }
        BarButtonItem MakeNewFolderButton { get; set; }
        BarButtonItem HelpButton { get; set; }
        ViewModeChooser ViewModeChooser { get; set; }

        TreeViewModel ShellModel {
            get { return DialogController.With(x => x.ShellModel); }
        }
        public override void OnApplyTemplate() {
            // Handlers are removed from the parts of the previous template before the fields are
            // overwritten, otherwise the old parts would keep calling into this control.
            UnsubscribeEvents();
            base.OnApplyTemplate();
            BreadCrumbControl = GetTemplateChild(PART_BreadCrumb) as BreadCrumbControl;
            SearchControl = GetTemplateChild(PART_Search) as DialogSearchControl;
            MakeNewFolderButton = GetTemplateChild(PART_MakeNewFolderButton) as BarButtonItem;
            HelpButton = GetTemplateChild(PART_HelpButton) as BarButtonItem;
            ViewModeChooser = GetTemplateChild(PART_ViewModeChooser) as ViewModeChooser;
            SubscribeEvents();
            // The parts are read again, so the breadcrumb and buttons are set up again even if the
            // controller was already assigned.
            InitializeBreadCrumb();
            UpdateHelpButton();
            UpdateCanMakeNewFolder();
        }
        void SubscribeEvents() {
            MakeNewFolderButton.Do(x => x.ItemClick += MakeNewFolder);
            HelpButton.Do(x => x.ItemClick += RequestHelp);
            BreadCrumbControl.Do(x => {
                x.WrongPathTyped += OnWrongPathTyped;
                x.CurrentItemChanged += OnBreadCrumbCurrentItemChanged;
                x.PathBoxSourceItemChanged += OnBreadCrumbPathBoxSourceItemChanged;
                x.HistoryChanged += OnBreadCrumbHistoryChanged;
                x.NodeCollapsed += OnBreadCrumbNodeCollapsed;
            });
        }
        void UnsubscribeEvents() {
            MakeNewFolderButton.Do(x => x.ItemClick -= MakeNewFolder);
            HelpButton.Do(x => x.ItemClick -= RequestHelp);
            BreadCrumbControl.Do(x => {
                x.WrongPathTyped -= OnWrongPathTyped;
                x.CurrentItemChanged -= OnBreadCrumbCurrentItemChanged;
                x.PathBoxSourceItemChanged -= OnBreadCrumbPathBoxSourceItemChanged;
                x.HistoryChanged -= OnBreadCrumbHistoryChanged;
                x.NodeCollapsed -= OnBreadCrumbNodeCollapsed;
            });
        }
        /// <summary>
        /// A null value only detaches the old model's folder event, and the parts are not reset.
        /// </summary>
        void OnDialogControllerChanged(FileDialogController oldValue) {
            oldValue.Do(x => UnsubscribeShellModelEvents(x.ShellModel));
            DialogController.Do(x => {
                SubscribeShellModelEvents(x.ShellModel);
                InitializeBreadCrumb();
                UpdateCanMakeNewFolder();
                UpdateHelpButton();
            });
        }
        void UpdateHelpButton() {
            // Help visibility follows the controller's ShowHelp flag and is read only when the
            // template is applied or the controller changes.
            if (HelpButton == null || DialogController == null) return;
            HelpButton.IsVisible = DialogController.ShowHelp;
        }
        void SubscribeShellModelEvents(TreeViewModel model) {
            model.Do(x => x.NavigationController.CurrentFolderChanged += OnCurrentFolderChanged);
        }
        void UnsubscribeShellModelEvents(TreeViewModel model) {
            model.Do(x => x.NavigationController.CurrentFolderChanged -= OnCurrentFolderChanged);
        }
        /// <summary>
        /// Each folder change from the model moves the breadcrumb and re-evaluates whether a new
        /// folder can be made there.
        /// </summary>
        void OnCurrentFolderChanged(object sender, System.EventArgs e) {
            UpdateBreadCrumb();
            UpdateCanMakeNewFolder();
        }
        void InitializeBreadCrumb() {
            if (BreadCrumbControl == null || DialogController == null) return;
            // First throws if RootFolders is empty, so the model must expose at least one root.
            // The adapter resolves typed paths against that root's messages provider.
            BreadCrumbControl.DataAdapter = new ShellBreadCrumbDataAdapter(ShellModel.RootFolders.First());
            BreadCrumbControl.CurrentItem = ShellModel.NavigationController.CurrentFolder;
            // The list is cleared before copying so that initializing again does not duplicate the
            // navigation controller's typed paths.
            BreadCrumbControl.TypedPaths.Clear();
            ShellModel.NavigationController.TypedPaths.ForEach(x => BreadCrumbControl.TypedPaths.Add(x));
        }
        /// <summary>
        /// Does nothing while BreadCrumbControl is missing; it is reached from the folder-change
        /// event of a subscribed model.
        /// </summary>
        void UpdateBreadCrumb() {
            if (BreadCrumbControl == null) return;
            BreadCrumbControl.CurrentItem = ShellModel.NavigationController.CurrentFolder;
        }
        void OnBreadCrumbCurrentItemChanged(object sender, BreadCrumbCurrentItemChangedEventArgs e) {
            // This guards against a breadcrumb change that happens with no controller attached.
            if (ShellModel == null) return;
            ShellModel.NavigationController.CurrentFolder = (IShellObjectFolder)BreadCrumbControl.CurrentItem;
        }
        void OnBreadCrumbHistoryChanged(object sender, BreadCrumbHistoryChangedEventArgs e) {
            if (e.OldHistory == null) return;
            // Disposes each folder that dropped out of the history. For example, old [A, B, C] and
            // new [A, B, D] dispose only C.
            e.OldHistory.Where(x => !e.NewHistory.Contains(x)).ForEach(x => ((IShellObjectFolder)x.Node.Data).Dispose());
        }
        void OnBreadCrumbPathBoxSourceItemChanged(object sender, BreadCrumbPathBoxSourceItemChangedEventArgs e) {
            // The replaced path box item is disposed, and the new one is left to the breadcrumb.
            e.OldSourceItem.Do(x => ((IShellObjectFolder)x).Dispose());
        }
        void OnWrongPathTyped(object sender, BreadCrumbWrongPathEventArgs e) {
            // Reports the bad path using the messages provider of the folder currently shown.
            MessageBoxHelper.ShowWrongPathMessageBox(((IShellObjectFolder)BreadCrumbControl.CurrentItem).MessagesProvider, e.WrongPath);
        }
        void OnBreadCrumbNodeCollapsed(object sender, BreadCrumbNodeCollapsedEventArgs e) {
            DisposeChildrenDataSource();
            // The cast yields null when the source is not a disposable collection, and then
            // nothing is held.
            ChildrenDataSourceInMenu = e.Node.ChildrenDataSource as ISupportDisposeItemsCollection<IShellObjectFolder>;
        }
        void DisposeChildrenDataSource() {
            ChildrenDataSourceInMenu.Do(x => x.Dispose());
        }
        void UpdateCanMakeNewFolder() {
            if(MakeNewFolderButton == null) return;
            // Without a shell model the button is disabled.
            MakeNewFolderButton.IsEnabled = ShellModel.Return(x => x.NavigationController.CurrentFolder.CanCreateNewFolder, () => false);
        }
        void MakeNewFolder(object sender, RoutedEventArgs e) {
            // Creates the folder inside the current folder first, then hands it to the controller
            // with the FileBrowser rename context.
            ShellModel.Do(x => DialogController.RequestMakeNewFolder(NewFolderRenameContext.FileBrowser, x.NavigationController.CurrentFolder.CreateNewFolder()));
        }
        void RequestHelp(object sender, RoutedEventArgs e) {
            DialogController.Do(x => x.RequestHelp());
        }
        /// <summary>
        /// Order matters: the menu children are released first, then the current item is cleared
        /// before the controller is detached. The breadcrumb part may be missing.
        /// </summary>
        public void Dispose() {
            DisposeChildrenDataSource();
            BreadCrumbControl.Do(x => x.CurrentItem = null);
            SearchControl.Do(x => x.Dispose());
            ViewModeChooser.Do(x => x.Dispose());
            // Clearing the controller runs OnDialogControllerChanged, which removes the
            // folder-change handler from the model.
            DialogController = null;
        }
    }
}
