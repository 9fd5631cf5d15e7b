/*
 * Shows the items of a file dialog's current folder in a grid, and keeps that grid in step with
 * the dialog's shell model. Setting the DialogController property wires the grid to the controller
 * and to its shell model's view controller. Data and icon refreshes then flow from the model into
 * the grid, while grid selection, focus and mouse clicks flow back to the model. Several viewers
 * can share one model: each shows itself only when the model's view mode matches its own
 * VisibleViewMode. In-place rename turns editing on for a single cell, and the earlier navigation
 * and selection state is put back once editing ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Dialogs.Core;
using DevExpress.Dialogs.Core.Collections;
using DevExpress.Dialogs.Core.ContextMenu;
using DevExpress.Dialogs.Core.Helpers;
using DevExpress.Dialogs.Core.Items;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Garsator.Dialogs.ContextMenu;
using DevExpress.Garsator.Dialogs.Helpers;
using DevExpress.Garsator.Editors.Settings;
using DevExpress.Garsator.Grid;
using ContextMenuManagerContexts = DevExpress.Dialogs.Core.ContextMenu.ContextMenuManagerContexts;
using ViewBehaviorContext = DevExpress.Dialogs.Core.View.Behaviors.BehaviorContext;
using ViewMode = DevExpress.Dialogs.Core.View.ViewMode;

namespace DevExpress.Garsator.Dialogs {
    /// <summary>
    /// Grid that lists shell objects for one view mode and also supplies commands to the context
    /// menu through ICommandsProvider.
    /// </summary>
    internal class DialogItemsViewer : GridControl, ICommandsProvider {
        public static readonly DependencyProperty VisibleViewModeProperty;
        public static readonly DependencyProperty NativeIconSizeProperty;
        public static readonly DependencyProperty DialogControllerProperty;

        /// <summary>
        /// Name column created in InitializeColumns; it is the column rename edits, and
        /// OnCellValueChangedCore checks against its Name.
        /// </summary>
        GridColumn editingColumn;
        /// <summary>
        /// Rebuilt by UpdateComponentsViaHandle whenever the controller or its Handle changes,
        /// because it is built with that Handle.
        /// </summary>
        ItemsViewerDragDropHelper dragDropHelper;
        ContextMenuProvider contextMenuProvider;

        /// <summary>
        /// Defaults: the details view mode, a 16-pixel icon size and no controller; only
        /// VisibleViewMode and DialogController have change callbacks.
        /// </summary>
        static DialogItemsViewer() {
            DependencyPropertyRegistrator<DialogItemsViewer>.New()
                .Register(x => x.VisibleViewMode, out VisibleViewModeProperty, ViewMode.FilesAndDirectoriesDetails, OnVisibleViewModeChanged)
                .Register(x => x.NativeIconSize, out NativeIconSizeProperty, 16)
                .Register(x => x.DialogController, out DialogControllerProperty, null, OnDialogControllerChanged);
        }

        public ViewMode VisibleViewMode {
            get { return (ViewMode)GetValue(VisibleViewModeProperty); }
            set { SetValue(VisibleViewModeProperty, value); }
        }
        public int NativeIconSize {
            get { return (int)GetValue(NativeIconSizeProperty); }
            set { SetValue(NativeIconSizeProperty, value); }
        }
        public FileDialogController DialogController {
            get { return (FileDialogController)GetValue(DialogControllerProperty); }
            set { SetValue(DialogControllerProperty, value); }
        }
        /// <summary>
        /// Null while no controller is set, so the code that reads it either wraps it in Do, With
        /// or Return or runs only after a controller exists.
        /// </summary>
        TreeViewModel ShellModel {
            get { return DialogController.With(x => x.ShellModel); }
        }
        /// <summary>
        /// Falls back to false without a controller, which gives single selection
        /// (MultiSelectMode.None) in InitializeProperties.
        /// </summary>
        bool Multiselect {
            get { return DialogController.Return(x => x.Multiselect, () => false); }
        }

        /// <summary>
        /// Snapshot of the selection mode and selected rows taken before rename switches to
        /// single-cell editing, so they can be put back afterwards.
        /// </summary>
        struct SelectionInfo {
            public MultiSelectMode SelectionMode { get; private set; }
            public List<object> SelectedItems { get; private set; }

            public SelectionInfo(MultiSelectMode selectionMode, List<object> selectedItems) : this() {
                SelectionMode = selectionMode;
                SelectedItems = selectedItems;
            }
        }
        /// <summary>
        /// Holds a pending rename for a folder that was just created; it runs from
        /// OnViewControllerDataSourceUpdated, once the new folder can be in the items source.
        /// </summary>
        DialogPostponedAction<NewFolderInfo> RenameNewFolderAction { get; set; }
        /// <summary>
        /// Queued by ProcessRename; editor hiding, view-mode change, dialog closing and data
        /// reloads all run it to leave rename mode.
        /// </summary>
        DialogPostponedAction<SelectionInfo> DisableRenamePropertiesStateAction { get; set; }
        /// <summary>
        /// While locked, UpdateShellViewSelection pushes nothing to the model, so refreshes and
        /// resets do not overwrite the model's selection with an empty one.
        /// </summary>
        DialogLocker SelectionLocker { get; set; }

        /// <summary>
        /// The controller is not set here; subscriptions and the items source arrive later, through
        /// the DialogController property callback.
        /// </summary>
        public DialogItemsViewer() {
            CurrentItemChanged += OnCurrentItemChanged;
            RenameNewFolderAction = new DialogPostponedAction<NewFolderInfo>(RenameNewFolder);
            DisableRenamePropertiesStateAction = new DialogPostponedAction<SelectionInfo>(DisableRenamePropertiesState);
            SelectionLocker = new DialogLocker();
        }

        void InitializeProperties() {
            DesignTimeShowSampleData = false;
            ShowBorder = false;
            // Row multiselect only when the dialog allows several files; otherwise the selection
            // is just the current item, as GetViewSelection shows.
            SelectionMode = Multiselect ? MultiSelectMode.Row : MultiSelectMode.None;
        }
        /// <summary>
        /// Four columns, with widths 200, 90, 90 and 60, bound to DisplayText, DateModified,
        /// TypeName and Size; headers come from the localizer.
        /// </summary>
        void InitializeColumns() {
            editingColumn = CreateColumn(DevExpress.Dialogs.Core.Localization.DialogsLocalizer.GetString(DevExpress.Dialogs.Core.Localization.DialogsStringId.Name), "DisplayText", 200);
            Columns.Add(editingColumn);
            Columns.Add(CreateColumn(DevExpress.Dialogs.Core.Localization.DialogsLocalizer.GetString(DevExpress.Dialogs.Core.Localization.DialogsStringId.DateModified), "DateModified", 90));
            Columns.Add(CreateColumn(DevExpress.Dialogs.Core.Localization.DialogsLocalizer.GetString(DevExpress.Dialogs.Core.Localization.DialogsStringId.Type), "TypeName", 90));
            Columns.Add(CreateColumn(DevExpress.Dialogs.Core.Localization.DialogsLocalizer.GetString(DevExpress.Dialogs.Core.Localization.DialogsStringId.Size), "Size", 60));
        }
        GridColumn CreateColumn(string header, string fieldName, double width) {
            return new GridColumn() {
                Header = header,
                Name = fieldName,
                FieldName = fieldName,
                Width = new GridColumnWidth(width)
            };
        }

        /// <summary>
        /// Detaches from the old controller and its shell model before attaching to the new one.
        /// With a null new value only the detach runs, which is what Dispose relies on.
        /// </summary>
        void OnDialogControllerChanged(FileDialogController oldValue) {
            oldValue.Do(x => {
                UnsubscribeDialogControllerEvents(x);
                UnsubscribeShellModelEvents(x.ShellModel);
            });
            // Components that need the controller's Handle are rebuilt first; the shell model then
            // supplies selection mode, icon size, visibility and items.
            DialogController.Do(x => {
                SubscribeDialogControllerEvents(x);
                UpdateComponentsViaHandle();
            });
            ShellModel.Do(model => {
                SubscribeShellModelEvents(model);
                UpdatePropertiesViaShellModel();
            });
        }
        void SubscribeDialogControllerEvents(FileDialogController dialogController) {
            dialogController.Do(x => {
                x.HandleChanged += OnHandleChanged;
                x.MakeNewFolderRequested += OnMakeNewFolderRequested;
                x.DialogClosing += OnDialogClosing;
            });
        }
        void UnsubscribeDialogControllerEvents(FileDialogController dialogController) {
            dialogController.Do(x => {
                x.HandleChanged -= OnHandleChanged;
                x.MakeNewFolderRequested -= OnMakeNewFolderRequested;
                x.DialogClosing -= OnDialogClosing;
            });
        }
        void SubscribeShellModelEvents(TreeViewModel model) {
            model.Do(x => {
                x.RefreshImages += OnImagesRefreshed;
                x.ViewController.ViewModeChanged += OnViewModeChanged;
                x.ViewController.IconSizeChanged += OnIconSizeChanged;
                x.ViewController.ItemsAsyncCalculationBegin += OnViewControllerItemsAsyncCalculationBegin;
                x.ViewController.ItemsAsyncCalculationEnd += OnViewControllerItemsAsyncCalculationEnd;
                x.ViewController.DataSourceUpdated += OnViewControllerDataSourceUpdated;
                x.ViewController.DataSourceItemChanged += OnViewControllerDataSourceItemChanged;
                x.ViewController.ItemImageChanged += OnDataItemImageChanged;
            });
        }
        void UnsubscribeShellModelEvents(TreeViewModel model) {
            model.Do(x => {
                x.RefreshImages -= OnImagesRefreshed;
                x.ViewController.ViewModeChanged -= OnViewModeChanged;
                x.ViewController.IconSizeChanged -= OnIconSizeChanged;
                x.ViewController.ItemsAsyncCalculationBegin -= OnViewControllerItemsAsyncCalculationBegin;
                x.ViewController.ItemsAsyncCalculationEnd -= OnViewControllerItemsAsyncCalculationEnd;
                x.ViewController.DataSourceUpdated -= OnViewControllerDataSourceUpdated;
                x.ViewController.DataSourceItemChanged -= OnViewControllerDataSourceItemChanged;
                x.ViewController.ItemImageChanged -= OnDataItemImageChanged;
            });
        }
        void OnHandleChanged(object sender, EventArgs e) {
            UpdateComponentsViaHandle();
        }

        /// <summary>
        /// Dispose first, then create again, so each Handle change leaves exactly one drag-drop
        /// helper and one context-menu provider tied to the current Handle.
        /// </summary>
        void UpdateComponentsViaHandle() {
            DisposeDragDrop();
            DisposeContextMenu();
            InitializeDragDrop();
            InitializeContextMenu();
        }
        /// <summary>
        /// Runs each time a controller with a shell model is attached; the selection mode is worked
        /// out again from that controller's Multiselect flag.
        /// </summary>
        void UpdatePropertiesViaShellModel() {
            InitializeProperties();
            UpdateNativeIconSize();
            UpdateVisibilityViaViewMode();
            UpdateItemsSource(ShellModel.ViewController.Items);
        }

        static void OnDialogControllerChanged(DialogItemsViewer o, DependencyPropertyChangedEventArgs e) {
            o.OnDialogControllerChanged((FileDialogController)e.OldValue);
        }
        static void OnVisibleViewModeChanged(DialogItemsViewer o, DependencyPropertyChangedEventArgs e) {
            o.OnVisibleViewModeChanged((ViewMode)e.OldValue);
        }
        void OnVisibleViewModeChanged(ViewMode oldValue) {
            UpdateVisibilityViaViewMode();
        }
        void OnIconSizeChanged(object sender, EventArgs e) {
            UpdateNativeIconSize();
        }
        void OnViewModeChanged(object sender, EventArgs e) {
            CancelRename();
            UpdateVisibilityViaViewMode();
            UpdateNativeIconSize();
        }
        /// <summary>
        /// In icon modes the name is centred and wraps under the icon; in other modes it is left at
        /// default alignment on a single line. This is read from VisibleViewMode when the view
        /// changes.
        /// </summary>
        void UpdateEditingColumnSetting() {
            editingColumn.EditSettings = new TextEditSettings {
                HorizontalContentAlignment = IsIconViewMode(VisibleViewMode) ? EditSettingsHorizontalAlignment.Center : EditSettingsHorizontalAlignment.Default,
                TextWrapping = IsIconViewMode(VisibleViewMode) ? TextWrapping.Wrap : TextWrapping.NoWrap
            };
        }
        /// <summary>
        /// Collapsed rather than Hidden, so viewers for other modes take up no layout space.
        /// </summary>
        void UpdateVisibilityViaViewMode() {
            Visibility = IsViewModeVisible() ? Visibility.Visible : Visibility.Collapsed;
        }
        /// <summary>
        /// The model's current mode is compared with this viewer's mode; with no shell model, the
        /// details mode is used.
        /// </summary>
        bool IsViewModeVisible() {
            ViewMode mode = ShellModel.Return(x => x.ViewController.Mode, () => ViewMode.FilesAndDirectoriesDetails);
            if(mode == VisibleViewMode) {
                return true;
            }
            // All icon sizes share one viewer. For example, VisibleViewMode IconsLarge with the
            // model in IconsHuge gives true, whereas IconsLarge against a details mode gives
            // false.
            if(IsIconViewMode(VisibleViewMode) && IsIconViewMode(mode)) {
                return true;
            }
            return false;
        }
        bool IsIconViewMode(ViewMode mode) {
            switch(mode) {
                case ViewMode.IconsMedium:
                case ViewMode.IconsLarge:
                case ViewMode.IconsHuge:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Event handlers are moved to the current view, and columns and name-editor settings are
        /// built again for it.
        /// </summary>
        protected override void OnViewChanged(DataViewBase oldValue, DataViewBase newValue) {
            UnsubscribeViewEvents();
            base.OnViewChanged(oldValue, newValue);
            SubscribeViewEvents();
            // After the columns, the name editor settings are applied, and an old
            // DialogTreeListView has its data provider source cleared.
            InitializeColumns();
            UpdateEditingColumnSetting();
            (oldValue as DialogTreeListView).Do(x => x.ClearDataProviderSource());
        }
        /// <summary>
        /// GridViewBase and TreeListView raise the same editor events with different argument
        /// types, so each type gets its own overloads that lead into one shared core method.
        /// </summary>
        void SubscribeViewEvents() {
            View.GotFocus += OnViewFocused;
            (View as GridViewBase).Do(view => {
                view.HiddenEditor += OnEditorHidden;
                view.ShownEditor += OnEditorShown;
                view.CellValueChanging += OnCellValueChanging;
                view.CellValueChanged += OnCellValueChanged;
            });
            (View as TreeListView).Do(view => {
                view.HiddenEditor += OnEditorHidden;
                view.ShownEditor += OnEditorShown;
                view.CellValueChanging += OnCellValueChanging;
                view.CellValueChanged += OnCellValueChanged;
            });
        }
        void UnsubscribeViewEvents() {
            View.GotFocus -= OnViewFocused;
            (View as GridViewBase).Do(view => {
                view.HiddenEditor -= OnEditorHidden;
                view.ShownEditor -= OnEditorShown;
                view.CellValueChanging -= OnCellValueChanging;
                view.CellValueChanged -= OnCellValueChanged;
            });
            (View as TreeListView).Do(view => {
                view.HiddenEditor -= OnEditorHidden;
                view.ShownEditor -= OnEditorShown;
                view.CellValueChanging -= OnCellValueChanging;
                view.CellValueChanged -= OnCellValueChanged;
            });
        }
        /// <summary>
        /// Only the visible viewer takes the model's icon size; without a shell model the current
        /// value is kept.
        /// </summary>
        void UpdateNativeIconSize() {
            if(IsViewModeVisible()) {
                NativeIconSize = ShellModel.Return(x => x.ViewController.IconSize, () => NativeIconSize);
            }
        }
        void OnImagesRefreshed(object sender, EventArgs e) {
            RefreshSource();
        }
        /// <summary>
        /// Runs under the selection lock, so the ClearSelection that follows the data refresh is
        /// not reported to the model.
        /// </summary>
        void RefreshSource() {
            SelectionLocker.DoLockedAction(() => {
                base.RefreshData();
                ClearSelection();
            });
        }
        /// <summary>
        /// The loading panel stays up until UpdateDataSourceAsync hides it, after the new items are
        /// bound.
        /// </summary>
        void OnViewControllerItemsAsyncCalculationBegin(object sender, EventArgs e) {
            ShowLoadingPanel = true;
        }
        void OnViewControllerItemsAsyncCalculationEnd(object sender, EventArgs e) {
            UpdateDataSourceAsync();
        }
        /// <summary>
        /// Refresh first, so a pending new-folder rename can find the folder in the refreshed
        /// source.
        /// </summary>
        void OnViewControllerDataSourceUpdated(object sender, EventArgs e) {
            RefreshSource();
            RenameNewFolderAction.DoIfPostponed();
        }
        void OnViewControllerDataSourceItemChanged(object sender, EventArgs e) {
            RefreshSource();
        }
        /// <summary>
        /// A new items collection replaces the old one. Any rename is cancelled first, because the
        /// edited row may no longer exist.
        /// </summary>
        void UpdateDataSourceAsync() {
            // Dispatcher.Invoke runs the delegate synchronously on the UI thread at Send priority,
            // the highest, so the grid is only touched on its own thread.
            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send, new Action(() => {
                CancelRename();
                // The locked section keeps the empty selection left by ClearSelection from
                // reaching the model while items are swapped.
                SelectionLocker.DoLockedAction(() => {
                    UpdateItemsSource(ShellModel.With(x => x.ViewController.Items));
                    ClearSelection();
                    UpdateLayout();
                });
                ShowLoadingPanel = false;
            }));
        }
        /// <summary>
        /// Marshals the refresh onto the UI thread before the grid is touched.
        /// </summary>
        void OnDataItemImageChanged(object sender, EventArgs e) {
            Dispatcher.Invoke(new Action(() => {
                RefreshSource();
            }));
        }
        /// <summary>
        /// BeginDataUpdate and EndDataUpdate bracket the assignment so the grid handles the source
        /// swap as one update.
        /// </summary>
        void UpdateItemsSource(ISupportDisposeItemsCollection<IShellObject> itemsSource) {
            BeginDataUpdate();
            ItemsSource = itemsSource;
            EndDataUpdate();
        }
        /// <summary>
        /// A double click on empty data area clears the model's focused item; otherwise the clicked
        /// object is focused before the model handles the click.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseButtonEventArgs e) {
            base.OnMouseDoubleClick(e);
            ShellModel.Do(x => {
                DialogItemsViewerHitInfo hitInfo = HitTest(PointToScreen(e.GetPosition(this)));
                x.ViewController.FocusedItem = hitInfo.IsDataArea ? null : hitInfo.ShellObject;
                x.ViewController.MouseDoubleClick(KeyboardAndMouseHelper.ConvertToCoreButton(e.ChangedButton), contextMenuProvider);
            });
        }
        /// <summary>
        /// Only creation from the file browser leads to a rename here, and it waits for the data
        /// source to update.
        /// </summary>
        void OnMakeNewFolderRequested(object sender, MakeNewFolderRequestEventArgs e) {
            if(e.RenameContext == NewFolderRenameContext.FileBrowser) {
                RenameNewFolderAction.Postpone(e.FolderIndo);
            }
        }
        /// <summary>
        /// The folder is matched by FullText against the requested name; if it is not in the source
        /// yet, nothing happens.
        /// </summary>
        void RenameNewFolder(NewFolderInfo folderInfo) {
            IShellObjectFolder folderInSource = GetNewFolderInSource(folderInfo);
            if(folderInSource == null)
                return;
            Focus();
            CurrentItem = folderInSource;
            SelectedItem = folderInSource;
            // The layout pass makes sure the focused row is laid out before ProcessRename opens
            // its editor.
            UpdateLayout();
            ProcessRename();
        }
        /// <summary>
        /// Returns null when the items source is not the expected collection type or holds no
        /// folder with that text.
        /// </summary>
        IShellObjectFolder GetNewFolderInSource(NewFolderInfo folderInfo) {
            return (ItemsSource as ISupportDisposeItemsCollection<IShellObject>).With(
                source => source.OfType<IShellObjectFolder>().FirstOrDefault(folder => Equals(folder.FullText, folderInfo.Name)));
        }

        /// <summary>
        /// The three delegates give the helper a hit-test result for a point and a way to turn the
        /// selection rectangle off during a drag and back on afterwards.
        /// </summary>
        void InitializeDragDrop() {
            AllowDrop = true;
            dragDropHelper = new ItemsViewerDragDropHelper(this, CreateTargetInfo, InitializeDragDropState, ResetDragDropState);
        }
        void InitializeDragDropState() {
            View.ShowSelectionRectangle = false;
        }
        void ResetDragDropState() {
            View.ShowSelectionRectangle = true;
        }
        void DisposeDragDrop() {
            dragDropHelper.Do(x => x.Dispose());
        }
        /// <summary>
        /// Carries the hit result, whether several items may be dropped, and the controller's
        /// Handle.
        /// </summary>
        ItemsViewerDragDropTargetInfo CreateTargetInfo(Point p) {
            return new ItemsViewerDragDropTargetInfo(HitTest(p), Multiselect, DialogController.Handle);
        }

        /// <summary>
        /// Takes a screen point. Unless a CardView or TreeListView reports otherwise, the point
        /// counts as data area inside the column panel with row handle -1. A CardView never clears
        /// the column-panel flag.
        /// </summary>
        DialogItemsViewerHitInfo HitTest(Point screenPoint) {
            Point pointInView = PointFromScreen(screenPoint);
            int rowHandle = -1;
            bool isInColumnPanel = true;
            bool isDataArea = true;
            if(View is CardView) {
                CardView cardView = View as CardView;
                CardViewHitInfo hitInfo = cardView.CalcHitInfo(pointInView);
                rowHandle = hitInfo.RowHandle;
                isDataArea = hitInfo.IsDataArea;
            }
            if(View is TreeListView) {
                TreeListView treeListView = View as TreeListView;
                DevExpress.Garsator.Grid.TreeList.TreeListViewHitInfo hitInfo = treeListView.CalcHitInfo(pointInView);
                rowHandle = hitInfo.RowHandle;
                isInColumnPanel = hitInfo.InColumnPanel;
                isDataArea = hitInfo.IsDataArea;
            }
            // A click on empty data area stands for the current folder; otherwise it stands for
            // the row under the point, which can be null.
            IShellObject shellObject = isDataArea ? ShellModel.With(x => x.NavigationController.CurrentFolder) : (IShellObject)GetRow(rowHandle);
            return new DialogItemsViewerHitInfo(isInColumnPanel, isDataArea, shellObject, GetViewSelection().ToArray());
        }

        void InitializeContextMenu() {
            contextMenuProvider = new ContextMenuProvider(DialogController.Handle, this);
        }
        /// <summary>
        /// Tells the model that keyboard and command context now belongs to the items viewer.
        /// </summary>
        void OnViewFocused(object sender, RoutedEventArgs e) {
            ShellModel.Do(x => x.ViewController.SetContext(ViewBehaviorContext.ItemsViewerContext));
        }
        /// <summary>
        /// A click in the column panel that hits no object is ignored; any other mouse-up focuses
        /// the hit object and passes the button to the model with the context-menu provider.
        /// </summary>
        protected override void OnMouseUp(MouseButtonEventArgs e) {
            base.OnMouseUp(e);
            Point p = PointToScreen(e.GetPosition(this));
            DialogItemsViewerHitInfo hitInfo = HitTest(p);
            if(hitInfo.ShellObject == null && hitInfo.InColumnPanel) {
                return;
            }
            ShellModel.Do(x => {
                x.ViewController.FocusedItem = hitInfo.ShellObject;
                x.ViewController.MouseUp(KeyboardAndMouseHelper.ConvertToCoreButton(e.ChangedButton), contextMenuProvider);
            });
        }
        /// <summary>
        /// The current behavior's context-menu handler gets the first chance. Only if it does not
        /// handle the command is Rename checked; any other command is reported as unhandled.
        /// </summary>
        bool ICommandsProvider.ProcessCommand(ContextMenuCommandEventArgs args) {
            bool contextMenuCallbackResult = ShellModel.ViewController.CurrentViewBehavior.ContextMenuBehavior
                .DoWith(x => x.ProcessCommand(args, false));
            if(contextMenuCallbackResult) {
                return true;
            }
            if(ContextMenuCommandNames.IsCommandsEquals(args.CommandName, ContextMenuCommandNames.RenameCommand)) {
                ProcessRename();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Adds one localized Select entry at position 0, and only to the items menu; other
        /// contexts get null.
        /// </summary>
        IEnumerable<QueryMenuItemInfo> ICommandsProvider.QueryCustomItems(object context) {
            if(!Equals(context, ContextMenuManagerContexts.ItemsMenuContext)) {
                return null;
            }
            return new[] {
                new QueryMenuItemInfo(DevExpress.Dialogs.Core.Localization.DialogsLocalizer.GetString(DevExpress.Dialogs.Core.Localization.DialogsStringId.Select), 0, true, true, ContextMenuCommandNames.SelectCommand)
            };
        }
        /// <summary>
        /// In the view context, entries with an empty or null command name are returned; other
        /// contexts get null.
        /// </summary>
        IEnumerable<RemovedMenuItemInfo> ICommandsProvider.QueryRemovedIndexes(IEnumerable<RemovedMenuItemInfo> menuItems, object context) {
            if(!Equals(context, ContextMenuManagerContexts.ViewContext)) {
                return null;
            }
            return menuItems.Where(x => string.IsNullOrEmpty(x.CommandName));
        }
        void DisposeContextMenu() {
            contextMenuProvider.Do(x => x.Dispose());
        }
        /// <summary>
        /// A press on empty data area drops the grid's selection and current item.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e) {
            base.OnMouseDown(e);
            Point p = PointToScreen(e.GetPosition(this));
            DialogItemsViewerHitInfo hitInfo = HitTest(p);
            if(hitInfo.IsDataArea) {
                ClearSelection();
            }
        }

        void OnCurrentItemChanged(object sender, CurrentItemChangedEventArgs e) {
            UpdateShellViewSelection();
        }
        /// <summary>
        /// Both selection changes and current-item changes lead to the same model update.
        /// </summary>
        protected override void RaiseSelectionChanged(GridSelectionChangedEventArgs e) {
            base.RaiseSelectionChanged(e);
            UpdateShellViewSelection();
        }
        /// <summary>
        /// Skipped while SelectionLocker is locked, for example during RefreshSource and
        /// UpdateDataSourceAsync.
        /// </summary>
        void UpdateShellViewSelection() {
            SelectionLocker.DoIfNotLocked(() => {
                ShellModel.Do(x => {
                    x.ViewController.SelectedItems = GetViewSelection();
                });
            });
        }
        /// <summary>
        /// Clears the rows, the selected item and the current item. Each can raise selection
        /// events, which callers inside the lock keep away from the model.
        /// </summary>
        void ClearSelection() {
            SelectedItems.Do(x => x.Clear());
            SelectedItem = null;
            CurrentItem = null;
        }
        /// <summary>
        /// In single-selection mode the current item alone is the selection, and an empty sequence
        /// if there is none; otherwise the selected rows that are shell objects are used.
        /// </summary>
        IEnumerable<IShellObject> GetViewSelection() {
            if(SelectionMode == MultiSelectMode.None) {
                return ((IShellObject)CurrentItem).YieldIfNotNull();
            }
            return SelectedItems.Return(x => x.OfType<IShellObject>(), System.Linq.Enumerable.Empty<IShellObject>);
        }

        /// <summary>
        /// Any open name editor is closed and the earlier view state restored before the dialog
        /// goes away.
        /// </summary>
        void OnDialogClosing(object sender, DialogClosingEventArgs e) {
            CancelRename();
        }
        /// <summary>
        /// F2 starts a rename of the selected item after the base class has handled the key.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e) {
            base.OnKeyDown(e);
            if(e.Key == Key.F2) {
                ProcessRename();
            }
        }
        /// <summary>
        /// Only a selected shell object that reports CanRename is edited. The restore step is
        /// queued with the current selection before editing is enabled, so every way out can undo
        /// it.
        /// </summary>
        void ProcessRename() {
            IShellObject s = SelectedItem as IShellObject;
            if(s == null || !s.CanRename) {
                return;
            }
            // The selected rows are copied into a new list, because switching to single selection
            // can clear the live collection.
            DisableRenamePropertiesStateAction.Postpone(new SelectionInfo(SelectionMode, SelectedItems.With(x => x.Cast<object>().ToList())));
            EnableRenamePropertiesState();
            Rename();
        }
        /// <summary>
        /// Cell navigation with MultiSelectMode.None lets the editor open on one cell of one row.
        /// </summary>
        void EnableRenamePropertiesState() {
            View.AllowEditing = true;
            View.ShowFocusedRectangle = true;
            UpdateNavigationStyle(GridViewNavigationStyle.Cell, MultiSelectMode.None);
        }
        void Rename() {
            View.ShowEditor(true);
        }
        /// <summary>
        /// Reverses EnableRenamePropertiesState with the saved selection mode, then puts back the
        /// saved list of selected rows.
        /// </summary>
        void DisableRenamePropertiesState(SelectionInfo selectionInfo) {
            View.AllowEditing = false;
            View.ShowFocusedRectangle = false;
            UpdateNavigationStyle(GridViewNavigationStyle.Row, selectionInfo.SelectionMode);
            SelectedItems = selectionInfo.SelectedItems;
        }
        /// <summary>
        /// Closing the editor ends any edit in progress; running the queued restore puts navigation
        /// and selection back.
        /// </summary>
        void CancelRename() {
            View.CloseEditor();
            DisableRenamePropertiesStateAction.DoIfPostponed();
        }
        /// <summary>
        /// The selected and current items are read before the navigation style and selection mode
        /// change, then written back, so the same row stays focused and selected.
        /// </summary>
        void UpdateNavigationStyle(GridViewNavigationStyle style, MultiSelectMode mode) {
            object selectedItem = SelectedItem;
            object currentItem = CurrentItem;
            View.NavigationStyle = style;
            SelectionMode = mode;
            CurrentItem = currentItem;
            SelectedItem = selectedItem;
        }
        void OnEditorShown(object sender, Grid.TreeList.TreeListEditorEventArgs e) {
            OnEditorShownCore();
        }
        void OnEditorShown(object sender, EditorEventArgs e) {
            OnEditorShownCore();
        }
        /// <summary>
        /// Opens the shown editor for input.
        /// </summary>
        void OnEditorShownCore() {
            View.ActiveEditor.IsReadOnly = false;
        }
        void OnEditorHidden(object sender, Grid.TreeList.TreeListEditorEventArgs e) {
            OnEditorHiddenCore();
        }
        void OnEditorHidden(object sender, EditorEventArgs e) {
            OnEditorHiddenCore();
        }
        /// <summary>
        /// Hiding the editor, whether the edit was committed or cancelled, ends rename mode.
        /// </summary>
        void OnEditorHiddenCore() {
            DisableRenamePropertiesStateAction.DoIfPostponed();
        }
        void OnCellValueChanging(object sender, Grid.TreeList.TreeListCellValueChangedEventArgs e) {
            OnCellValueChangingCore();
        }
        void OnCellValueChanging(object sender, CellValueChangedEventArgs e) {
            OnCellValueChangingCore();
        }
        /// <summary>
        /// Opens the active editor for input again while the value changes.
        /// </summary>
        void OnCellValueChangingCore() {
            View.ActiveEditor.IsReadOnly = false;
        }
        void OnCellValueChanged(object sender, Grid.TreeList.TreeListCellValueChangedEventArgs e) {
            OnCellValueChangedCore(e.Column.Name);
        }
        void OnCellValueChanged(object sender, CellValueChangedEventArgs e) {
            OnCellValueChangedCore(e.Column.Name);
        }
        /// <summary>
        /// A rename reaches the file system only from the name column, for a selected shell object,
        /// and only when the edited text differs from its current DisplayText.
        /// </summary>
        void OnCellValueChangedCore(string columnName) {
            IShellObject selectedItem = SelectedItem as IShellObject;
            string newValue = View.ActiveEditor.EditValue as string;
            if(selectedItem == null || columnName != editingColumn.Name || Equals(selectedItem.DisplayText, newValue)) {
                return;
            }
            DevExpress.Dialogs.Core.Base.Helpers.FileOperationHelper.Instance.RenameItem(selectedItem, newValue);
        }

        /// <summary>
        /// Setting DialogController to null runs the property callback, which unsubscribes from the
        /// controller and its shell model.
        /// </summary>
        public void Dispose() {
            DisposeDragDrop();
            DisposeContextMenu();
            DialogController = null;
        }
    }
}
