/*
 * Shows the shell folder tree that comes from the dialog controller's shell model. Subfolders are
 * filled only when their node is expanded. The control also drives navigation, inline rename, the
 * shell context menu and drag-drop. Assigning DialogController swaps event subscriptions, rebuilds
 * the drag-drop and context-menu helpers around the controller's Handle, and rebuilds the nodes;
 * changing Filters rebuilds the nodes too. On a rebuild the nodes along the current path are
 * expanded synchronously, while later user expansions load children asynchronously and finish on
 * the dispatcher. Rename works by switching the view into cell editing and switching back once the
 * editor hides.
 */
using DevExpress.Dialogs.Core.Base.Helpers;
using DevExpress.Dialogs.Core.ContextMenu;
using DevExpress.Dialogs.Core.DragDrop;
using DevExpress.Dialogs.Core.Items;
using DevExpress.Dialogs.Core.Localization;
using DevExpress.Dialogs.Core.Navigation;
using DevExpress.Garsator.Core;
using DevExpress.Garsator.Dialogs;
using DevExpress.Garsator.Dialogs.Converters;
using DevExpress.Garsator.Dialogs.ContextMenu;
using DevExpress.Garsator.Dialogs.Helpers;
using DevExpress.Garsator.Grid;
using DevExpress.Garsator.Grid.TreeList;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Mvvm.Native;
namespace DevExpress.Garsator.Dialogs {
	using DevExpress.Dialogs.Core;
	using DevExpress.Mvvm.Native;
	using DevExpress.Mvvm.UI.Native;
	
	internal class DialogFoldersViewer: TreeListControl, ICommandsProvider {
		
		/// <summary>
		/// Its change callback receives the old controller, so OnDialogControllerChanged can
		/// unsubscribe from it before hooking up the new one.
		/// </summary>
		public static readonly DependencyProperty DialogControllerProperty;
		
		public static readonly DependencyProperty FiltersProperty;
		/// <summary>
		/// Holds the continuation from the latest InitializeSubNodesAsync call; each call
		/// overwrites it.
		/// </summary>
		System.Threading.Tasks.Task fillNodesTask;
		DevExpress.Garsator.Dialogs.Helpers.DragDropHelperBase dragDropHelper;
		DevExpress.Garsator.Dialogs.ContextMenu.ContextMenuProvider contextMenuProvider;
		/// <summary>
		/// Both properties are registered with change callbacks that cast and pass e.OldValue.
		/// </summary>
		static DialogFoldersViewer() {
			DependencyPropertyRegistrator<DialogFoldersViewer> registrator = DependencyPropertyRegistrator<DialogFoldersViewer>.New();
			registrator.Register(x => x.DialogController, out DialogControllerProperty, default(DialogControllerBase), (o, e) => o.OnDialogControllerChanged((DialogControllerBase)e.OldValue));
			registrator.Register(x => x.Filters, out FiltersProperty, default(IEnumerable<IFilterInfo>), (o, e) => o.OnFiltersChanged((IEnumerable<IFilterInfo>)e.OldValue));
		}
		public DialogControllerBase DialogController {
			get { return (DialogControllerBase)GetValue(DialogControllerProperty); }
			set { SetValue(DialogControllerProperty, value); }
		}
		public IEnumerable<IFilterInfo> Filters {
			get { return (IEnumerable<IFilterInfo>)GetValue(FiltersProperty); }
			set { SetValue(FiltersProperty, value); }
		}
		/// <summary>
		/// Null whenever no controller is assigned, because With short-circuits on null.
		/// </summary>
		TreeViewModel ShellModel { get { return DialogController.With(x => x.ShellModel); } }
		DialogTreeListView DialogFoldersViewerView { get { return View as DialogTreeListView; } }
		/// <summary>
		/// Stores a folder-browser new-folder request through Postpone;
		/// NotifyNodesCollectionChanged later calls DoIfPostponed, which hands the stored info to
		/// OnNewFolderCreated.
		/// </summary>
		DevExpress.Garsator.Dialogs.Helpers.DialogPostponedAction<NewFolderInfo> NewFolderCreatedAction { get; set; }
		public DialogFoldersViewer() {
			InitializeProperties();
			InitializeColumns();
			NewFolderCreatedAction = new DevExpress.Garsator.Dialogs.Helpers.DialogPostponedAction<NewFolderInfo>(OnNewFolderCreated);
		}
		protected override DevExpress.Garsator.Grid.DataViewBase CreateDefaultView() {
			return new DialogTreeListView();
		}
		/// <summary>
		/// The view settings and the rename event hooks belong to the view object, so they are
		/// applied again whenever a new view is applied.
		/// </summary>
		protected override void ApplyNewView() {
			base.ApplyNewView();
			InitializeViewProperties();
			InitializeRename();
		}
		void InitializeProperties() {
			DesignTimeShowSampleData = false;
			ScrollBarExtensions.SetAllowMouseScrolling(this, true);
			ScrollBarExtensions.SetAllowShiftKeyMode(this, true);
			SelectionMode = DevExpress.Garsator.Grid.MultiSelectMode.None;
		}
		void InitializeColumns() {
			// The only column, and the same field the view later uses as its tree column.
			Columns.Add(new TreeListColumn { FieldName = "DisplayText", VisibleIndex = 0 });
		}
		void InitializeViewProperties() {
			View.AllowEditing = false;
			View.AllowScrollingOnDrag = true;
			View.AllowTreeIndentScrolling = true;
			// Children are filled by this class in OnTreeNodeExpanded and OriginExpandCore
			// instead.
			View.FetchSublevelChildrenOnExpand = false;
			View.NavigationStyle = DevExpress.Garsator.Grid.GridViewNavigationStyle.Row;
			View.ShowColumnHeaders = false;
			View.ShowIndicator = false;
			View.ShowHorizontalLines = false;
			View.ShowNodeImages = true;
			View.ShowVerticalLines = false;
			View.TreeColumnFieldName = "DisplayText";
			View.TreeLineStyle = DevExpress.Garsator.Grid.TreeListLineStyle.None;
			View.VerticalScrollbarVisibility = ScrollBarVisibility.Auto;
		}
		void OnFiltersChanged(IEnumerable<IFilterInfo> oldValue) {
			InitializeNodes();
		}
		/// <summary>
		/// The old controller is unsubscribed first, so its events no longer reach this control.
		/// The helpers are then rebuilt against the new controller's Handle. Nodes are rebuilt only
		/// when the new controller has a shell model.
		/// </summary>
		void OnDialogControllerChanged(DialogControllerBase oldValue) {
			oldValue.Do(x => UnsubscribeDialogControllerEvents(x));
			DialogController.Do(x => {
				SubscribeDialogControllerEvents(x);
				UndateComponentsViaHandle();
			});
			ShellModel.Do(model => UpdateNodes());
		}
		void SubscribeDialogControllerEvents(DialogControllerBase dialogController) {
			dialogController.Do(x => {
				x.HandleChanged += OnHandleChanged;
				x.MakeNewFolderRequested += OnMakeNewFolderRequested;
				x.DialogClosing += OnDialogClosing;
			});
		}
		void UnsubscribeDialogControllerEvents(DialogControllerBase dialogController) {
			dialogController.Do(x => {
				x.HandleChanged -= OnHandleChanged;
				x.MakeNewFolderRequested -= OnMakeNewFolderRequested;
				x.DialogClosing -= OnDialogClosing;
			});
		}
		void OnHandleChanged(object sender, EventArgs e) {
			UndateComponentsViaHandle();
		}
		/// <summary>
		/// The existing drag-drop and context-menu helpers are disposed before new ones are
		/// created, because each helper is built around the controller's current Handle.
		/// </summary>
		void UndateComponentsViaHandle() {
			DisposeDragDrop();
			DisposeContextMenu();
			InitializeDragDrop();
			InitializeContextMenu();
		}
		void UpdateNodes() {
			// Folders held by the existing nodes are disposed before InitializeNodes clears the
			// collection.
			DisposeShellFolders();
			InitializeNodes();
		}
		void InitializeNodes() {
			// NodeExpanded is detached while nodes are rebuilt, so the programmatic expansion in
			// OriginExpand starts no asynchronous loads; OriginExpandCore fills those children
			// itself. The handler is reattached at the end.
			View.NodeExpanded -= OnTreeNodeExpanded;
			View.Nodes.Clear();
			ShellModel.With(x => x.RootFolders).ForEach(x => View.Nodes.Add((TreeListNode)Converters.PlatformHelper.CreateFolderViewerNode(this, x)));
			OriginExpand();
			View.NodeExpanded += OnTreeNodeExpanded;
		}
		void OriginExpand() {
			if(ShellModel == null)
				return;
			List<IntPtr> pidls = GetPidls();
			// Expansion runs only when path resolution produced a non-empty list whose first entry
			// is non-zero; the current folder then becomes the control's current item.
			if(pidls != null && pidls.Any() && pidls[0] != IntPtr.Zero) {
				OriginExpandCore(pidls);
				CurrentItem = ShellModel.NavigationController.CurrentFolder;
			}
			// The pidl list is released whether or not any expansion happened.
			NavigationHelper.FreePidls(pidls, 0);
		}
		/// <summary>
		/// Resolves the current path relative to the root folders in turn and stops once the first
		/// entry is non-zero or no root folder is left. The list is reversed in place, and index 0
		/// must then match a top-level node, because OriginExpandCore consumes the entries level by
		/// level starting from View.Nodes.
		/// </summary>
		List<IntPtr> GetPidls() {
			List<IntPtr> pidls = new List<IntPtr>();
			int index = 0;
			IShellObjectFolder rootFolder = ShellModel.RootFolders.ElementAtOrDefault(index);
			while((pidls.Count < 1 || pidls[0] == IntPtr.Zero) && rootFolder != null) {
				pidls = NavigationHelper.GetFullAbsolutePidlPaths(ShellModel.NavigationController.QueryCurrentPath(), rootFolder.AbsolutePidl);
				rootFolder = ShellModel.RootFolders.ElementAtOrDefault(index);
				index++;
			}
			pidls.Do(x => x.Reverse());
			return pidls;
		}
		/// <summary>
		/// Each pidl picks the matching child at the current level via ILIsEqual, expands it,
		/// blocks until its child calculation finishes, fills its children and descends. For
		/// example, three pidls expand three nested levels. The walk stops silently at the first
		/// level without a match.
		/// </summary>
		void OriginExpandCore(List<IntPtr> pidls) {
			TreeListNodeCollection nodes = View.Nodes;
			DialogFoldersViewerNode node;
			for(int i = 0; i < pidls.Count; i++) {
				node = nodes.Cast<DialogFoldersViewerNode>().FirstOrDefault(x => DevExpress.Dialogs.Core.Base.NativeMethods.Shell.ILIsEqual(x.Folder.AbsolutePidl, pidls[i]));
				if(node == null)
					return;
				node.IsExpanded = true;
				node.CurrentItemsInfo.GetCollectionLinkCalculationInfo().CalculationTask.Wait();
				InitializeNode(node);
				nodes = node.Nodes;
			}
		}
		void OnTreeNodeExpanded(object sender, DevExpress.Garsator.Grid.TreeList.TreeListNodeEventArgs e) {
			UpdateNode((DialogFoldersViewerNode)e.Node);
		}
		void UpdateNode(DialogFoldersViewerNode node) {
			// Children load only once, and only for folders that report subfolders. The expand
			// button is refreshed in every case.
			if(!node.SubFoldersInitialized && node.Folder.HasSubFolders) InitializeSubNodesAsync(node, () => InitializeSubNodesCallback(node));
			node.UpdateExpandButtonVisibility();
		}
		/// <summary>
		/// The continuation runs after the child calculation task and invokes the callback on the
		/// dispatcher at Send priority. If the node has no CurrentItemsInfo, nothing is scheduled.
		/// </summary>
		void InitializeSubNodesAsync(DialogFoldersViewerNode parent, System.Action subNodesInitializedCallback) {
			fillNodesTask = parent.CurrentItemsInfo
				.With(x => x.GetCollectionLinkCalculationInfo().CalculationTask.ContinueWith(_ => ExecuteActionSynchronously(subNodesInitializedCallback)));
		}
		void InitializeSubNodesCallback(DialogFoldersViewerNode node) {
			InitializeNode(node);
			// Re-fits the column width after new child rows are added.
			View.BestFitColumns();
		}
		void InitializeNode(DialogFoldersViewerNode node) {
			// Begin/EndDataUpdate batch the child additions into one update of the tree.
			BeginDataUpdate();
			node.InitializeNodes(Filters);
			EndDataUpdate();
		}
		void ExecuteActionSynchronously(System.Action action) {
			// Dispatcher.Invoke blocks the calling thread until the action has run on the UI
			// thread.
			Dispatcher.Invoke(action, System.Windows.Threading.DispatcherPriority.Send);
		}
		void OnMakeNewFolderRequested(object sender, MakeNewFolderRequestEventArgs e) {
			if(e.RenameContext == NewFolderRenameContext.FolderBrowser)
				NewFolderCreatedAction.Postpone(e.FolderIndo);
		}
		/// <summary>
		/// Called when a node's child collection changes. Only a change under the focused node
		/// releases the postponed new-folder action, since OnNewFolderCreated looks for the new
		/// folder under View.FocusedNode.
		/// </summary>
		internal void NotifyNodesCollectionChanged(DialogFoldersViewerNode node, NotifyCollectionChangedAction action) {
			if(object.Equals(node, View.FocusedNode))
				NewFolderCreatedAction.DoIfPostponed();
		}
		/// <summary>
		/// If the focused node's children were never loaded, they are loaded first and the rename
		/// follows in the callback; otherwise the rename starts immediately.
		/// </summary>
		void OnNewFolderCreated(NewFolderInfo folderInfo) {
			DialogFoldersViewerNode folderNode = (DialogFoldersViewerNode)View.FocusedNode;
			if(!folderNode.SubFoldersInitialized) InitializeSubNodesAsync(folderNode, () => {
				InitializeNode(folderNode);
				RenameNewFolder(folderInfo);
			});
			else
				RenameNewFolder(folderInfo);
			folderNode.UpdateExpandButtonVisibility();
		}
		void RenameNewFolder(NewFolderInfo folderInfo) {
			DialogFoldersViewerNode newFolderNode = GetNewFolderFromSource(folderInfo);
			if(newFolderNode == null)
				return;
			// Focus and UpdateLayout happen before ProcessRename, so the newly focused row has
			// been laid out before the editor is shown.
			Focus();
			View.FocusedNode = newFolderNode;
			UpdateLayout();
			ProcessRename();
		}
		DialogFoldersViewerNode GetNewFolderFromSource(NewFolderInfo folderInfo) {
			// Matches a child whose FullText equals the new folder's name and takes the first
			// match; returns null when none matches.
			return View.FocusedNode.Nodes.Cast<DialogFoldersViewerNode>().FirstOrDefault(node => object.Equals(node.Folder.FullText, folderInfo.Name));
		}
		public void DisposeShellFolders() {
			View.Nodes.ForEach(DisposeNodeFolders);
		}
		/// <summary>
		/// Depth-first: descendants are disposed before their parent, and nodes of other types are
		/// skipped.
		/// </summary>
		void DisposeNodeFolders(TreeListNode node) {
			node.Nodes.ForEach(DisposeNodeFolders);
			(node as DialogFoldersViewerNode)
				.Do(x => x.Dispose());
		}
		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonUp(e);
			// Clicks that hit no folder node return null and are ignored; a hit makes that folder
			// the navigation controller's current folder.
			IShellObjectFolder folder = GetShellObjectFromScreenPoint(this.PointToScreen(e.GetPosition(this)));
			if(folder == null)
				return;
			ShellModel.Do(x => x.NavigationController.CurrentFolder = folder);
		}
		void InitializeDragDrop() {
			AllowDrop = true;
			dragDropHelper = new DevExpress.Garsator.Dialogs.Helpers.ShellDragDropHelper(this, CreateTargetInfo);
		}
		void DisposeDragDrop() {
			dragDropHelper.Do(x => x.Dispose());
		}
		ShellDragDropTargetInfo CreateTargetInfo(Point p) {
			// Called by the drag-drop helper with a screen point to describe the folder under the
			// cursor.
			return new ShellDragDropTargetInfo(DialogController.Handle, GetShellObjectFromScreenPoint(p), DevExpress.Garsator.Dialogs.Helpers.KeyboardAndMouseHelper.GetNativeMousePosition());
		}
		DialogFoldersViewerNode GetNodeFromScreenPoint(Point point) {
			TreeListViewHitInfo hitInfo = View.CalcHitInfo(PointFromScreen(point));
			// Yields null when the hit row is not a folder node.
			DialogFoldersViewerNode node = View.GetNodeByRowHandle(hitInfo.RowHandle) as DialogFoldersViewerNode;
			return node;
		}
		IShellObjectFolder GetShellObjectFromScreenPoint(Point point) {
			return GetNodeFromScreenPoint(point).With(x => x.Folder);
		}
		void InitializeContextMenu() {
			contextMenuProvider = new DevExpress.Garsator.Dialogs.ContextMenu.ContextMenuProvider(DialogController.Handle, this);
		}
		protected override void OnMouseRightButtonUp(MouseButtonEventArgs e) {
			base.OnMouseRightButtonUp(e);
			IShellObjectFolder folder = GetShellObjectFromScreenPoint(this.PointToScreen(e.GetPosition(this)));
			if(folder == null)
				return;
			// Shows the shell menu for the single folder under the pointer, with this control's
			// provider supplying the extra commands.
			ContextMenuManager.Default.ShowContextMenu(new IShellObject[] { folder }, null, folder.FullPath, contextMenuProvider);
		}
		/// <summary>
		/// Returns true only for the rename and expand/collapse commands it performs itself.
		/// </summary>
		bool ICommandsProvider.ProcessCommand(ContextMenuCommandEventArgs args) {
			if(ContextMenuCommandNames.IsCommandsEquals(args.CommandName, ContextMenuCommandNames.RenameCommand)) {
				ProcessRename();
				return true;
			}
			if(ContextMenuCommandNames.IsCommandsEquals(args.CommandName, ContextMenuCommandNames.ExpandCollapseCommandName)) {
				View.FocusedNode.Do(x => x.IsExpanded = !x.IsExpanded);
				return true;
			}
			return false;
		}
		IEnumerable<QueryMenuItemInfo> ICommandsProvider.QueryCustomItems(object context) {
			// Adds one expand/collapse item when the focused node is a folder node; otherwise it
			// returns null.
			IShellObjectFolder folder = (View.FocusedNode as DialogFoldersViewerNode).With(x => x.Folder);
			if(folder != null)
				return new QueryMenuItemInfo[] { new QueryMenuItemInfo(GetContextMenuCustomText(), 0, true, folder.HasSubFolders, ContextMenuCommandNames.ExpandCollapseCommandName) };
			return null;
		}
		string GetContextMenuCustomText() {
			// The label reflects the focused node's current state: Collapse when expanded, Expand
			// otherwise.
			DialogsStringId stringId = View.FocusedNode.IsExpanded ? DialogsStringId.ContextMenuCollapse : DialogsStringId.ContextMenuExpand;
			return DialogsLocalizer.GetString(stringId);
		}
		IEnumerable<RemovedMenuItemInfo> ICommandsProvider.QueryRemovedIndexes(IEnumerable<RemovedMenuItemInfo> menuItems, object context) {
			return null;
		}
		void DisposeContextMenu() {
			contextMenuProvider.Do(x => x.Dispose());
		}
		protected override void OnMouseDoubleClick(MouseButtonEventArgs e) {
			base.OnMouseDoubleClick(e);
			GetNodeFromScreenPoint(this.PointToScreen(e.GetPosition(this))).Do(x => x.IsExpanded = !x.IsExpanded);
		}
		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			// F2 starts a rename; Enter toggles expansion and is marked handled.
			if(e.Key == Key.F2)
				ProcessRename();
			if(e.Key == Key.Enter) {
				View.FocusedNode.Do(x => x.IsExpanded = !x.IsExpanded);
				e.Handled = true;
			}
		}
		protected override void OnLoaded(object sender, RoutedEventArgs e) {
			base.OnLoaded(sender, e);
			View.BestFitColumns();
			// Widens the column and scrolls the focused node into view once loaded.
			DialogFoldersViewerView.MakeFocusedNodeVisible();
		}
		void OnDialogClosing(object sender, DialogClosingEventArgs e) {
			// Closes any open rename editor when the dialog is closing.
			CancelRename();
		}
		void InitializeRename() {
			View.HiddenEditor += OnEditorHidden;
			View.CellValueChanged += OnCellValueChanged;
		}
		void ProcessRename() {
			DialogFoldersViewerNode node = View.FocusedNode as DialogFoldersViewerNode;
			// No-op unless the focused node is a folder node whose folder allows renaming.
			if(node == null || !node.Folder.CanRename)
				return;
			EnableRename();
			Rename();
		}
		/// <summary>
		/// Editing stays enabled only for the length of a rename. Navigation switches to Cell,
		/// which showing the editor relies on.
		/// </summary>
		void EnableRename() {
			View.AllowEditing = true;
			View.ShowFocusedRectangle = true;
			UpdateNavigationStyle(DevExpress.Garsator.Grid.GridViewNavigationStyle.Cell);
			DialogFoldersViewerView.MakeFocusedNodeVisible();
		}
		void Rename() {
			View.ShowEditor(true);
		}
		void CancelRename() {
			View.CloseEditor();
		}
		void DisableRename() {
			View.AllowEditing = false;
			View.ShowFocusedRectangle = false;
			UpdateNavigationStyle(DevExpress.Garsator.Grid.GridViewNavigationStyle.Row);
		}
		/// <summary>
		/// Focus is captured before NavigationStyle changes and restored afterwards, so switching
		/// styles leaves the same node focused.
		/// </summary>
		void UpdateNavigationStyle(DevExpress.Garsator.Grid.GridViewNavigationStyle style) {
			TreeListNode focusedNode = View.FocusedNode;
			View.NavigationStyle = style;
			View.FocusedNode = focusedNode;
		}
		void OnEditorHidden(object sender, TreeListEditorEventArgs e) {
			// Runs whether the edit was committed or cancelled, returning the view to read-only
			// row navigation.
			DisableRename();
		}
		void OnCellValueChanged(object sender, TreeListCellValueChangedEventArgs e) {
			DialogFoldersViewerNode node = e.Node as DialogFoldersViewerNode;
			string newName = View.ActiveEditor.EditValue as string;
			// The rename is skipped when the editor value equals the folder's current display
			// text.
			if(node == null || object.Equals(node.Folder.DisplayText, newName))
				return;
			FileOperationHelper.Instance.RenameItem(node.Folder, newName);
		}
		/// <summary>
		/// Clearing DialogController triggers the change callback, which unsubscribes from the
		/// controller's events; shell folders held by the nodes are released separately through
		/// DisposeShellFolders.
		/// </summary>
		public void Dispose() {
			DisposeDragDrop();
			DisposeContextMenu();
			DialogController = null;
		}
	}
}
