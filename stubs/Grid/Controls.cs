// Stand-in for the outside grid's data controls and views that part 002 builds on (namespaces Garsator.Grid,
// Garsator.Grid.TreeList, Garsator.Grid.Native and Garsator.Grid.LookUp): the grid and tree list controls, their
// columns, the table, card and tree list views, tree list nodes, hit information and the views' event types.
// Plain bodies: rows are not laid out or drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Data.TreeList;
using DevExpress.Garsator.Editors;
using DevExpress.Garsator.Grid.Native;
using DevExpress.Garsator.Grid.TreeList;
using DevExpress.Utils;

namespace DevExpress.Garsator.Grid {
	public enum MultiSelectMode { None, Row, MultipleRow, Cell }
	public enum TreeListLineStyle { None, Solid }
	public interface IChildNodesSelector {
		IEnumerable SelectChildren(object item);
	}
	public abstract class TreeListNodeImageSelector {
		public abstract ImageSource Select(TreeListRowData rowData);
	}
	public class CurrentItemChangedEventArgs : EventArgs {
		public CurrentItemChangedEventArgs(object oldItem, object newItem) { OldItem = oldItem; NewItem = newItem; }
		public object OldItem { get; private set; }
		public object NewItem { get; private set; }
	}
	public delegate void CurrentItemChangedEventHandler(object sender, CurrentItemChangedEventArgs e);
	public class GridSelectionChangedEventArgs : RoutedEventArgs { }
	public delegate void GridSelectionChangedEventHandler(object sender, GridSelectionChangedEventArgs e);
	public class EditorEventArgs : RoutedEventArgs {
		public EditorEventArgs(BaseEdit editor) { Editor = editor; }
		public BaseEdit Editor { get; private set; }
	}
	public delegate void EditorEventHandler(object sender, EditorEventArgs e);
	public class CellValueChangedEventArgs : RoutedEventArgs {
		public CellValueChangedEventArgs(int rowHandle, ColumnBase column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
		public int RowHandle { get; private set; }
		public ColumnBase Column { get; private set; }
		public object Value { get; private set; }
	}
	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
	public struct GridColumnWidth {
		public GridColumnWidth(double value) : this() { Value = value; }
		public double Value { get; private set; }
	}
	public class GridColumn : ColumnBase {
		public object Header { get; set; }
		public GridColumnWidth Width { get; set; }
	}
	public class TreeListColumn : ColumnBase {
		public int VisibleIndex { get; set; }
	}
	public class GridControl : DataControlBase {
		public bool ShowBorder { get; set; } = true;
		public bool ShowLoadingPanel { get; set; }
		public event GridSelectionChangedEventHandler SelectionChanged;
		protected override DataViewBase CreateDefaultView() { return new TableView(); }
		protected override void OnSelectionChanged() { RaiseSelectionChanged(new GridSelectionChangedEventArgs()); }
		protected virtual void RaiseSelectionChanged(GridSelectionChangedEventArgs e) {
			if(SelectionChanged != null) SelectionChanged(this, e);
		}
	}
	/// <summary>A view over the grid's rows with in-place editing events.</summary>
	public abstract class GridViewBase : DataViewBase {
		public event EditorEventHandler ShownEditor;
		public event EditorEventHandler HiddenEditor;
		public event CellValueChangedEventHandler CellValueChanging;
		public event CellValueChangedEventHandler CellValueChanged;
		protected override void OnEditorShown() { if(ShownEditor != null) ShownEditor(this, new EditorEventArgs(ActiveEditor)); }
		protected override void OnEditorHidden() { if(HiddenEditor != null) HiddenEditor(this, new EditorEventArgs(null)); }
		protected override void OnCellValueChanged(int rowHandle, ColumnBase column, object value) {
			var e = new CellValueChangedEventArgs(rowHandle, column, value);
			if(CellValueChanging != null) CellValueChanging(this, e);
			if(CellValueChanged != null) CellValueChanged(this, e);
		}
	}
	public class TableView : GridViewBase { }
	public class CardViewHitInfo {
		public CardViewHitInfo(int rowHandle) { RowHandle = rowHandle; }
		public int RowHandle { get; private set; }
		public bool IsDataArea { get { return RowHandle < 0; } }
	}
	public class CardView : GridViewBase {
		public CardViewHitInfo CalcHitInfo(Point point) { return new CardViewHitInfo(CalcRowHandle(point)); }
	}
	public class TreeListControl : DataControlBase {
		public new TreeListView View { get { return (TreeListView)base.View; } set { base.View = value; } }
		protected override DataViewBase CreateDefaultView() { return new TreeListView(); }
		public override object GetRow(int rowHandle) {
			TreeListNode node = View.GetNodeByRowHandle(rowHandle);
			return node != null ? node.Content : base.GetRow(rowHandle);
		}
		/// <summary>The node that holds the current item becomes the focused node.</summary>
		protected override void OnCurrentItemChanged(object newValue) {
			if(View.FocusedNode == null || !Equals(View.FocusedNode.Content, newValue))
				View.FocusNodeOf(newValue);
		}
	}
	/// <summary>A view over a tree of nodes; the rows are the expanded nodes in order.</summary>
	public class TreeListView : DataViewBase {
		TreeListNode focusedNode;
		public TreeListView() { Nodes = new TreeListNodeCollection(this, null); RowIndent = 17; }
		public TreeListNodeCollection Nodes { get; private set; }
		public double RowIndent { get; set; }
		public bool AllowScrollingOnDrag { get; set; }
		public bool AllowTreeIndentScrolling { get; set; }
		public bool FetchSublevelChildrenOnExpand { get; set; }
		public bool ShowIndicator { get; set; }
		public bool ShowHorizontalLines { get; set; }
		public bool ShowVerticalLines { get; set; }
		public bool ShowNodeImages { get; set; }
		public string TreeColumnFieldName { get; set; }
		public TreeListLineStyle TreeLineStyle { get; set; }
		public ScrollBarVisibility VerticalScrollbarVisibility { get; set; }
		public IChildNodesSelector ChildNodesSelector { get; set; }
		public TreeListNodeImageSelector NodeImageSelector { get; set; }
		public TreeListNode FocusedNode {
			get { return focusedNode; }
			set {
				focusedNode = value;
				if(DataControl != null) DataControl.CurrentItem = value != null ? value.Content : null;
			}
		}
		protected override int GetFocusedRowHandle() {
			return focusedNode != null ? GetVisibleNodes().IndexOf(focusedNode) : base.GetFocusedRowHandle();
		}
		internal void FocusNodeOf(object content) {
			focusedNode = FindNode(Nodes, content);
		}
		static TreeListNode FindNode(IEnumerable<TreeListNode> nodes, object content) {
			foreach(TreeListNode node in nodes) {
				if(Equals(node.Content, content)) return node;
				TreeListNode child = FindNode(node.Nodes, content);
				if(child != null) return child;
			}
			return null;
		}
		public event TreeListNodeEventHandler NodeExpanded;
		public event TreeListEditorEventHandler ShownEditor;
		public event TreeListEditorEventHandler HiddenEditor;
		public event TreeListCellValueChangedEventHandler CellValueChanging;
		public event TreeListCellValueChangedEventHandler CellValueChanged;
		IList<TreeListNode> GetVisibleNodes() {
			var result = new List<TreeListNode>();
			AddVisibleNodes(Nodes, result);
			return result;
		}
		static void AddVisibleNodes(IEnumerable<TreeListNode> nodes, List<TreeListNode> result) {
			foreach(TreeListNode node in nodes) {
				result.Add(node);
				if(node.IsExpanded) AddVisibleNodes(node.Nodes, result);
			}
		}
		public TreeListNode GetNodeByRowHandle(int rowHandle) {
			var nodes = GetVisibleNodes();
			return rowHandle >= 0 && rowHandle < nodes.Count ? nodes[rowHandle] : null;
		}
		protected internal override int GetRowHandleByRow(object row) {
			var nodes = GetVisibleNodes();
			int index = nodes.IndexOf(row as TreeListNode);
			if(index < 0) index = nodes.Select(n => n.Content).ToList().IndexOf(row);
			return index < 0 ? base.GetRowHandleByRow(row) : index;
		}
		public TreeListViewHitInfo CalcHitInfo(Point point) { return new TreeListViewHitInfo(CalcRowHandle(point)); }
		/// <summary>
		/// The body is empty in this stub, so column widths stay as they are, unlike the real
		/// grid's method, which sizes columns to fit their content.
		/// </summary>
		public void BestFitColumns() { }
		internal void RaiseNodeExpanded(TreeListNode node) { if(NodeExpanded != null) NodeExpanded(this, new TreeListNodeEventArgs(node)); }
		protected override void OnEditorShown() { if(ShownEditor != null) ShownEditor(this, new TreeListEditorEventArgs(FocusedNode)); }
		protected override void OnEditorHidden() { if(HiddenEditor != null) HiddenEditor(this, new TreeListEditorEventArgs(FocusedNode)); }
		protected override void OnCellValueChanged(int rowHandle, ColumnBase column, object value) {
			var e = new TreeListCellValueChangedEventArgs(FocusedNode, column, value);
			if(CellValueChanging != null) CellValueChanging(this, e);
			if(CellValueChanged != null) CellValueChanged(this, e);
		}
	}
	public class TreeListNode {
		bool isExpanded;
		public TreeListNode() { Nodes = new TreeListNodeCollection(null, this); }
		public TreeListNodeCollection Nodes { get; private set; }
		public TreeListNode ParentNode { get; internal set; }
		internal TreeListView View { get; set; }
		public object Content { get; set; }
		public ImageSource Image { get; set; }
		public DefaultBoolean IsExpandButtonVisible { get; set; }
		public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }
		public bool IsExpanded {
			get { return isExpanded; }
			set {
				if(isExpanded == value) return;
				isExpanded = value;
				if(isExpanded && View != null) View.RaiseNodeExpanded(this);
			}
		}
		public void NotifyDataController(NodeChangeType changeType) {
			if(View != null && View.DataControl != null) View.DataControl.RefreshData();
		}
	}
	/// <summary>Nodes of a view or of a parent node; each node added learns its view and parent.</summary>
	public class TreeListNodeCollection : Collection<TreeListNode> {
		readonly TreeListView view;
		readonly TreeListNode owner;
		internal TreeListNodeCollection(TreeListView view, TreeListNode owner) { this.view = view; this.owner = owner; }
		TreeListView View { get { return view ?? (owner != null ? owner.View : null); } }
		protected override void InsertItem(int index, TreeListNode item) {
			item.ParentNode = owner;
			SetView(item, View);
			base.InsertItem(index, item);
		}
		static void SetView(TreeListNode node, TreeListView view) {
			node.View = view;
			foreach(TreeListNode child in node.Nodes) SetView(child, view);
		}
	}
}
namespace DevExpress.Garsator.Grid.TreeList {
	public class TreeListRowData {
		public TreeListRowData(TreeListNode node) { Node = node; }
		public TreeListNode Node { get; private set; }
		public object Row { get { return Node != null ? Node.Content : null; } }
	}
	public class TreeListViewHitInfo {
		public TreeListViewHitInfo(int rowHandle) { RowHandle = rowHandle; }
		public int RowHandle { get; private set; }
		/// <summary>
		/// Always false in this stub, while the real hit info reports whether the point lies over
		/// the column header panel.
		/// </summary>
		public bool InColumnPanel { get { return false; } }
		public bool IsDataArea { get { return RowHandle < 0; } }
	}
	public class TreeListNodeEventArgs : RoutedEventArgs {
		public TreeListNodeEventArgs(TreeListNode node) { Node = node; }
		public TreeListNode Node { get; private set; }
	}
	public delegate void TreeListNodeEventHandler(object sender, TreeListNodeEventArgs e);
	public class TreeListEditorEventArgs : TreeListNodeEventArgs {
		public TreeListEditorEventArgs(TreeListNode node) : base(node) { }
	}
	public delegate void TreeListEditorEventHandler(object sender, TreeListEditorEventArgs e);
	public class TreeListCellValueChangedEventArgs : TreeListNodeEventArgs {
		public TreeListCellValueChangedEventArgs(TreeListNode node, ColumnBase column, object value) : base(node) { Column = column; Value = value; }
		public ColumnBase Column { get; private set; }
		public object Value { get; private set; }
	}
	public delegate void TreeListCellValueChangedEventHandler(object sender, TreeListCellValueChangedEventArgs e);
}
namespace DevExpress.Garsator.Grid.Native {
	public class TreeListViewBehavior : DataViewBehavior {
		public TreeListViewBehavior(TreeListView view) : base(view) { }
	}
	public static class GridControlHelper {
		public static void SetHorizontalOffsetForce(DataViewBase view, double offset) { view.HorizontalOffset = offset; }
	}
}
namespace DevExpress.Garsator.Grid.LookUp {
	using System.Windows.Input;
	using DevExpress.Garsator.Editors.Popups;
	public class LookUpEditVisualClient {
		public object SelectedItem { get; set; }
		public object GetSelectedItem() { return SelectedItem; }
	}
	/// <summary>A text box with a button that drops down a list of items; the item chosen in the list becomes the text,
	/// and a click on it closes the list.</summary>
	public class LookUpEdit : TextEdit {
		EditorPopupBase popup;
		readonly DockPanel host;
		public LookUpEdit() {
			EditBox = new TextEditBox();
			EditBox.TextChanged += OnEditBoxTextChanged;
			VisualClient = new LookUpEditVisualClient();
			var button = new Button { Content = "\u25BE" };
			button.Click += (s, e) => OnDefaultButtonClick(s, e);
			DockPanel.SetDock(button, Dock.Right);
			host = new DockPanel { Children = { button, EditBox } };
			Template = null;
			AddLogicalChild(host);
			AddVisualChild(host);
		}
		protected override int VisualChildrenCount { get { return 1; } }
		protected override Visual GetVisualChild(int index) { return host; }
		protected override Size MeasureOverride(Size constraint) { host.Measure(constraint); return host.DesiredSize; }
		protected override Size ArrangeOverride(Size arrangeBounds) { host.Arrange(new Rect(arrangeBounds)); return arrangeBounds; }
		protected override void OnEditValueChanged(object oldValue, object newValue) {
			if(EditBox.Text != Convert.ToString(newValue)) EditBox.Text = Convert.ToString(newValue);
		}
		public TextEditBox EditBox { get; private set; }
		public LookUpEditVisualClient VisualClient { get; private set; }
		public object ItemsSource { get; set; }
		public bool IsPopupOpen { get { return popup != null && popup.IsOpen; } }
		protected virtual void OnEditBoxTextChanged(object sender, TextChangedEventArgs e) { EditValue = EditBox.Text; }
		protected virtual void OnDefaultButtonClick(object sender, RoutedEventArgs e) {
			if(IsPopupOpen) { ClosePopup(); return; }
			var list = new ListBox { ItemsSource = ItemsSource as IEnumerable };
			list.SelectionChanged += (s, args) => {
				VisualClient.SelectedItem = list.SelectedItem;
				if(list.SelectedItem != null) EditBox.Text = list.SelectedItem.ToString();
			};
			list.MouseLeftButtonUp += (s, args) => ClosePopup();
			popup = new EditorPopupBase { PlacementTarget = this, StaysOpen = false, Child = list, IsOpen = true };
			popup.Closed += (s, args) => ClosePopup();
		}
		void ClosePopup() {
			if(popup == null) return;
			var closing = popup;
			popup = null;
			closing.IsOpen = false;
			DestroyPopupContent(closing);
		}
		protected virtual void DestroyPopupContent(EditorPopupBase popup) { popup.Child = null; }
	}
}
