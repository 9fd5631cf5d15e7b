// Stand-in for the outside grid engine that DataViewBase works with (namespaces Garsator.Grid, Garsator.Grid.Native,
// Garsator.Grid.DragDrop, Garsator.Grid.Printing and Garsator.Data): the data control, its columns and data provider,
// the clipboard controller, navigation and selection, the visual data tree, and the view's event handler types.
// Plain bodies: the engine that lays out, scrolls and edits rows is not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Garsator.Data;
using DevExpress.Garsator.Editors.Settings;

namespace DevExpress.Garsator.Grid {
	/// <summary>
	/// Imitates the grid engine with small working bodies. The data control keeps its columns,
	/// current item and selection, makes a default view on first read when none was set, and hands
	/// the visible columns to its view when the columns change and in the base OnViewChanged. The
	/// data provider reads any sequence into a list and filters it again on every read by matching
	/// the criteria against property values fetched by reflection. A row handle is therefore an
	/// index into that filtered list, and int.MinValue marks a row that is not shown. Filter
	/// clauses, selected rows and clipboard copies all call back into the view for criteria, row
	/// handles and row text.
	/// </summary>
	public enum ClipboardCopyMode { Default, None, IncludeHeader, ExcludeHeader }
	[Flags]
	public enum ClipboardCopyOptions { None = 0, Csv = 1, Excel = 2, Html = 4, Rtf = 8, Txt = 16, All = Csv | Excel | Html | Rtf | Txt }
	public enum ClipboardMode { PlainText, Formatted }
	public enum ColumnFilterPopupMode { Default, List, CheckedList, Custom }
	public enum ColumnFilterMode { Value, DisplayText }
	public enum ColumnSortClearMode { ClickWithCtrlPressed, Click }
	public enum AutoFilterCondition { Default, Like, Equals, Contains }
	public enum ItemsSourceErrorInfoShowMode { None, Row, Cell, RowAndCell }
	public enum EditorShowMode { Default, MouseDown, MouseUp, MouseUpFocused }
	public enum GridViewNavigationStyle { Row, Cell, None }
	public enum ShowFilterPanelMode { Default, ShowAlways, Never }
	public enum ShowSearchPanelMode { Default, Always, Never }
	public enum ErrorsWatchMode { Default, None, Rows, Cells, All }
	public enum HeaderPosition { Top, Bottom, Left, Right }
	public enum FixedStyle { None, Left, Right }
	public delegate void RowAnimationEventHandler(object sender, RowAnimationBeginEventArgs e);
	public delegate void FilterPopupEventHandler(object sender, RoutedEventArgs e);
	public delegate void PastingFromClipboardEventHandler(object sender, RoutedEventArgs e);
	public delegate void UnboundExpressionEditorEventHandler(object sender, RoutedEventArgs e);
	public delegate void CustomFilterDisplayTextEventHandler(object sender, RoutedEventArgs e);
	public delegate void FilterEditorEventHandler(object sender, RoutedEventArgs e);
	public delegate void GridMenuEventHandler(object sender, RoutedEventArgs e);
	public delegate void ColumnHeaderClickEventHandler(object sender, RoutedEventArgs e);
	public delegate void CanSelectRowEventHandler(object sender, EventArgs e);
	public delegate void CanUnselectRowEventHandler(object sender, EventArgs e);
	public delegate void SearchStringToFilterCriteriaEventHandler(object sender, SearchStringToFilterCriteriaEventArgs e);
	[AttributeUsage(AttributeTargets.Property)]
	public class GridUIPropertyAttribute : Attribute { }
	public interface IColumnOwnerBase { }
	public interface IColumnChooserFactory { }
	public interface IColumnChooserState { }
	public interface IScrollInfoOwner { }
	public interface IColumnCollection : IEnumerable<ColumnBase> {
		int Count { get; }
		ColumnBase this[string fieldName] { get; }
	}
	public class ColumnCollectionBase : ObservableCollection<ColumnBase>, IColumnCollection {
		public ColumnBase this[string fieldName] { get { return this.FirstOrDefault(c => c.FieldName == fieldName); } }
	}
	/// <summary>The data control: its columns, rows, current and selected items, and the view that shows them.</summary>
	public abstract class DataControlBase : Control {
		readonly ColumnCollectionBase columns = new ColumnCollectionBase();
		DataViewBase view;
		DataViewBase pendingView;
		object currentItem;
		object selectedItem;
		IList selectedItems;
		int dataUpdateCount;
		protected DataControlBase() {
			DataProviderBase = new DataProviderBase();
			BandsCore = new List<object>();
			BandsLayoutCore = new BandsLayoutBase();
			var items = new ObservableCollection<object>();
			selectedItems = items;
			items.CollectionChanged += OnSelectedItemsCollectionChanged;
			columns.CollectionChanged += (s, e) => UpdateVisibleColumns();
			Loaded += OnLoaded;
		}
		public ClipboardCopyMode ClipboardCopyMode { get; set; }
		public IColumnCollection ColumnsCore { get { return columns; } }
		public ColumnCollectionBase Columns { get { return columns; } }
		public IList BandsCore { get; private set; }
		public BandsLayoutBase BandsLayoutCore { get; private set; }
		public ColumnBase CurrentColumn { get; set; }
		public DataProviderBase DataProviderBase { get; private set; }
		public bool IsLoading { get; set; }
		public bool DesignTimeShowSampleData { get; set; }
		public MultiSelectMode SelectionMode { get; set; }
		public int VisibleRowCount { get { return DataProviderBase.Count; } }
		/// <summary>The view is made on first use when none was set. While a new view is being applied,
		/// the old one is returned (the new one where there was none) until the base OnViewChanged switches to it.</summary>
		public DataViewBase View {
			get {
				if(view == null && pendingView == null)
					SetView(CreateDefaultView());
				return view ?? pendingView;
			}
			set { SetView(value); }
		}
		void SetView(DataViewBase value) {
			if(view == value) return;
			pendingView = value;
			OnViewChanged(view, value);
			pendingView = null;
			ApplyNewView();
		}
		public object ItemsSource {
			get { return DataProviderBase.ItemsSource; }
			set { DataProviderBase.DataSource = value; if(dataUpdateCount == 0) RefreshData(); }
		}
		public object CurrentItem {
			get { return currentItem; }
			set {
				if(Equals(currentItem, value)) return;
				object oldValue = currentItem;
				currentItem = value;
				DataProviderBase.CurrentIndex = DataProviderBase.IndexOf(value);
				OnCurrentItemChanged(value);
				if(CurrentItemChanged != null) CurrentItemChanged(this, new CurrentItemChangedEventArgs(oldValue, value));
			}
		}
		public object SelectedItem {
			get { return selectedItem; }
			set { selectedItem = value; OnSelectionChanged(); }
		}
		public IList SelectedItems {
			get { return selectedItems; }
			set {
				var notifying = selectedItems as System.Collections.Specialized.INotifyCollectionChanged;
				if(notifying != null) notifying.CollectionChanged -= OnSelectedItemsCollectionChanged;
				selectedItems = value;
				notifying = selectedItems as System.Collections.Specialized.INotifyCollectionChanged;
				if(notifying != null) notifying.CollectionChanged += OnSelectedItemsCollectionChanged;
				OnSelectionChanged();
			}
		}
		public event CurrentItemChangedEventHandler CurrentItemChanged;
		void OnSelectedItemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) { OnSelectionChanged(); }
		protected virtual void OnSelectionChanged() { }
		protected virtual void OnCurrentItemChanged(object newValue) { }
		protected abstract DataViewBase CreateDefaultView();
		protected virtual void OnViewChanged(DataViewBase oldValue, DataViewBase newValue) {
			view = newValue;
			if(newValue != null) newValue.DataControl = this;
			UpdateVisibleColumns();
		}
		/// <summary>The view shows the visible columns, in the order of the collection, and searches them again.</summary>
		void UpdateVisibleColumns() {
			if(view == null) return;
			view.VisibleColumnsCore = columns.Where(column => column.Visible).ToList();
			view.OnSearchStringChanged();
		}
		/// <summary>Only the rows that fit the filter are shown; the current item keeps its row, or has none once filtered out.</summary>
		internal void ApplyFilter(CriteriaOperator filter) {
			DataProviderBase.FilterCriteria = filter;
			DataProviderBase.CurrentIndex = DataProviderBase.IndexOf(currentItem);
			RefreshData();
		}
		protected virtual void ApplyNewView() { }
		protected virtual void OnLoaded(object sender, RoutedEventArgs e) { }
		public void BeginDataUpdate() { dataUpdateCount++; }
		public void EndDataUpdate() { if(--dataUpdateCount == 0) RefreshData(); }
		public virtual void RefreshData() { InvalidateVisual(); }
		public virtual object GetRow(int rowHandle) { return DataProviderBase.GetRow(rowHandle); }
		public void InitializeCurrentColumn() { }
		public object GetCellValueCore(int rowHandle, ColumnBase column) { return DataProviderBase.GetValue(GetRow(rowHandle), column.FieldName); }
		/// <summary>The text the view shows for the value, through the column of the field when there is one.</summary>
		public string GetCellDisplayText(int rowHandle, string fieldName) {
			object value = DataProviderBase.GetValue(GetRow(rowHandle), fieldName);
			return columns[fieldName] != null ? View.GetColumnDisplayText(value, columns[fieldName]) : Convert.ToString(value);
		}
	}
	public class BandsLayoutBase {
		public BandsLayoutBase() { FixedNoneVisibleBands = new List<object>(); }
		public IList FixedNoneVisibleBands { get; private set; }
	}
	public abstract class BaseColumn : DependencyObject {
		public string Name { get; set; }
		public string FieldName { get; set; }
		public bool Visible { get; set; } = true;
		public FixedStyle Fixed { get; set; }
		public bool AllowPrinting { get; set; } = true;
	}
	public abstract class ColumnBase : BaseColumn {
		BaseEditSettings editSettings;
		public BaseEditSettings EditSettings { get { return editSettings; } set { editSettings = value; } }
		public BaseEditSettings ActualEditSettings { get { return editSettings ?? (editSettings = new BaseEditSettings()); } }
		public ColumnFilterMode ColumnFilterMode { get; set; }
		public Type FieldType { get; set; } = typeof(object);
		public bool RoundDateTimeForColumnFilter { get; set; } = true;
		/// <summary>Reads the value back from an auto filter criteria made for this column.</summary>
		public object GetAutoFilterValue(CriteriaOperator op) {
			var binary = op as BinaryOperator;
			if(binary != null) return ((OperandValue)binary.RightOperand).Value;
			var function = op as FunctionOperator;
			if(function != null && function.Operands.Count > 1) return ((OperandValue)function.Operands[1]).Value;
			return null;
		}
	}
	public class GridColumnHeaderBase : Control { }
	public class RowData : DependencyObject { }
	public class GridTotalSummaryData { }
	public class HeadersData { }
	public class DataRowNode { }
	public class DetailNodeContainer { }
	public class MasterNodeContainer : DetailNodeContainer { }
	public class DetailRowsContainer { }
	public class MasterRowsContainer : DetailRowsContainer {
		public DataViewBase FocusedView { get; set; }
	}
	public class DataPresenterBase : ContentControl, IScrollInfoOwner { }
	public class SelectionAnchorCell { }
	public class StartPointSelectionRectangleInfo { }
	public class RowValidationError {
		public bool IsCellError { get; set; }
	}
	public class DataViewCommandsBase {
		public DataViewCommandsBase(DataViewBase view) { View = view; }
		public DataViewBase View { get; private set; }
	}
	public class DataViewBehavior {
		public DataViewBehavior(DataViewBase view) { View = view; }
		public DataViewBase View { get; private set; }
		public virtual bool UseMouseUpFocusedEditorShowModeStrategy { get { return false; } }
		public virtual FixedStyle GetActualColumnFixed(BaseColumn column) { return column.Fixed; }
		public virtual void MakeColumnVisible(BaseColumn column) { }
	}
	public class GridViewNavigationBase {
		public GridViewNavigationBase(DataViewBase view) { View = view; }
		public DataViewBase View { get; private set; }
	}
	public class SelectionStrategyBase {
		public SelectionStrategyBase(DataViewBase view) { View = view; }
		public DataViewBase View { get; private set; }
		/// <summary>The rows of the data control's selected items that are shown, or the focused row when none is selected.</summary>
		public virtual int[] GetSelectedRows() {
			IList items = View.DataControl != null ? View.DataControl.SelectedItems : null;
			if(items != null && items.Count > 0)
				return items.Cast<object>().Select(View.GetRowHandleByRow).Where(rowHandle => rowHandle != int.MinValue).ToArray();
			return View.IsInvalidFocusedRowHandle ? new int[0] : new[] { View.FocusedRowHandle };
		}
	}
	public class VisualDataTreeBuilder {
		public VisualDataTreeBuilder(DataViewBase view) {
			HeadersData = new HeadersData();
			RootNodeContainer = MasterRootNodeContainer = new MasterNodeContainer();
			RootRowsContainer = MasterRootRowsContainer = new MasterRowsContainer { FocusedView = view };
			Nodes = new Dictionary<int, DataRowNode>();
		}
		public HeadersData HeadersData { get; private set; }
		public DetailNodeContainer RootNodeContainer { get; private set; }
		public MasterNodeContainer MasterRootNodeContainer { get; private set; }
		public DetailRowsContainer RootRowsContainer { get; private set; }
		public MasterRowsContainer MasterRootRowsContainer { get; private set; }
		public Dictionary<int, DataRowNode> Nodes { get; private set; }
	}
	/// <summary>Copies rows as tab-separated display texts of the view's visible columns, headers first when the view asks for them.</summary>
	public class RowsClipboardController {
		public RowsClipboardController(DataViewBase view) { View = view; }
		public DataViewBase View { get; private set; }
		public void CopyRowsToClipboard(IEnumerable<int> rows) {
			if(!View.ActualClipboardCopyAllowed) return;
			var sb = new StringBuilder();
			if(View.ActualClipboardCopyWithHeaders) {
				View.GetHeadersText(sb);
				sb.AppendLine();
			}
			foreach(int row in rows) {
				View.GetDataRowText(sb, row);
				sb.AppendLine();
			}
			Clipboard.SetText(sb.ToString());
		}
		public void CopyRowsToClipboard(IEnumerable<KeyValuePair<DataControlBase, int>> rows) {
			CopyRowsToClipboard(rows.Select(pair => pair.Value));
		}
		public void CopyRangeToClipboard(int startRowHandle, int endRowHandle) {
			CopyRowsToClipboard(Enumerable.Range(Math.Min(startRowHandle, endRowHandle), Math.Abs(endRowHandle - startRowHandle) + 1));
		}
	}
	public class LoadingAnimationHelper {
		public AnimationTimeline CustomAnimation { get; set; }
		public PropertyPath CustomPropertyPath { get; set; }
		public Effect AddedEffect { get; set; }
	}
	public class RowAnimationBeginEventArgs : RoutedEventArgs {
		public RowAnimationBeginEventArgs(DataViewBase view) { Source = view; }
		public bool IsGroupRow { get; set; }
		public AnimationTimeline AnimationTimeline { get; set; }
		public PropertyPath PropertyPath { get; set; }
		public Effect AddedEffect { get; set; }
	}
	public class SearchStringToFilterCriteriaEventArgs : EventArgs {
		public SearchStringToFilterCriteriaEventArgs(DataControlBase source, string searchString, CriteriaOperator filter, List<FieldAndHighlightingString> highlighting) {
			Source = source;
			SearchString = searchString;
			Filter = filter;
			Highlighting = highlighting;
		}
		public DataControlBase Source { get; private set; }
		public string SearchString { get; private set; }
		public CriteriaOperator Filter { get; set; }
		public List<FieldAndHighlightingString> Highlighting { get; set; }
		public bool ApplyToColumnsFilter { get; set; }
	}
	public class SearchStringToFilterCriteriaWrapper {
		public SearchStringToFilterCriteriaWrapper(CriteriaOperator filter, List<FieldAndHighlightingString> highlighting, bool applyToColumnsFilter) {
			Filter = filter;
			Highlighting = highlighting;
			ApplyToColumnsFilter = applyToColumnsFilter;
		}
		public CriteriaOperator Filter { get; private set; }
		public List<FieldAndHighlightingString> Highlighting { get; private set; }
		public bool ApplyToColumnsFilter { get; private set; }
	}
}
namespace DevExpress.Garsator.Grid.Native {
	using DevExpress.Data.Filtering.Helpers;
	public enum CloneDetailMode { Default, Skip }
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Event)]
	public class CloneDetailModeAttribute : Attribute {
		public CloneDetailModeAttribute(CloneDetailMode mode) { Mode = mode; }
		public CloneDetailMode Mode { get; private set; }
	}
	public static class DataViewDragDropManagerHelper {
		public static readonly DependencyProperty IsAttachedProperty = DependencyProperty.RegisterAttached("IsAttached", typeof(bool), typeof(DataViewDragDropManagerHelper));
		public static bool GetIsAttached(DependencyObject element) { return (bool)element.GetValue(IsAttachedProperty); }
		public static void SetIsAttached(DependencyObject element, bool value) { element.SetValue(IsAttachedProperty, value); }
	}
	public interface IConvertClonePropertyValue { }
	public interface IClipboardFormatted { }
	public class FixedSummariesHelper {
		public FixedSummariesHelper(DataViewBase view) { }
	}
	public class FilterColumn {
		public FilterColumn(string fieldName, Type columnType) { FieldName = fieldName; ColumnType = columnType; }
		public string FieldName { get; private set; }
		public Type ColumnType { get; private set; }
	}
	public static class FilterClauseHelper {
		public static FilterColumn CreateFilterColumn(ColumnBase column) {
			return column != null ? new FilterColumn(column.FieldName, column.FieldType) : null;
		}
		/// <summary>Turns a filter row clause into the criteria the view builds for it.</summary>
		public static CriteriaOperator CreateAutoFilterCriteria(string fieldName, object value, ClauseType clauseType, DataViewBase view) {
			switch(clauseType) {
				case ClauseType.Contains: return view.CreateAutoFilterCriteriaCustom(fieldName, value, FunctionOperatorType.Contains);
				case ClauseType.BeginsWith: return view.CreateAutoFilterCriteriaCustom(fieldName, value, FunctionOperatorType.StartsWith);
				case ClauseType.Like: return view.CreateAutoFilterCriteriaLike(fieldName, value);
				case ClauseType.DoesNotEqual: return view.CreateAutoFilterCriteriaCustom(fieldName, value, BinaryOperatorType.NotEqual);
				case ClauseType.Greater: return view.CreateAutoFilterCriteriaCustom(fieldName, value, BinaryOperatorType.Greater);
				case ClauseType.Less: return view.CreateAutoFilterCriteriaCustom(fieldName, value, BinaryOperatorType.Less);
				default: return view.CreateAutoFilterCriteriaCustom(fieldName, value, BinaryOperatorType.Equal);
			}
		}
	}
}
namespace DevExpress.Garsator.Grid.DragDrop {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Grid.Printing {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Data {
	using DevExpress.Garsator.Grid;
	/// <summary>The rows the grid shows: the items of a plain list that fit the filter criteria.</summary>
	public class DataProviderBase {
		public IList ItemsSource { get; private set; }
		public CriteriaOperator FilterCriteria { get; set; }
		IList Rows {
			get { return ItemsSource == null || ReferenceEquals(FilterCriteria, null) ? ItemsSource : ItemsSource.Cast<object>().Where(row => FilterCriteria.Fit(name => GetValue(row, name))).ToList(); }
		}
		/// <summary>Any sequence is read into a list of rows.</summary>
		public object DataSource {
			get { return ItemsSource; }
			set { ItemsSource = value as IList ?? (value is IEnumerable ? ((IEnumerable)value).Cast<object>().ToList() : null); }
		}
		public int CurrentIndex { get; set; } = int.MinValue;
		/// <summary>A row that is not shown has no row handle (int.MinValue).</summary>
		public int IndexOf(object row) {
			IList rows = Rows;
			int index = rows != null && row != null ? rows.IndexOf(row) : -1;
			return index >= 0 ? index : int.MinValue;
		}
		public object GetRow(int rowHandle) { IList rows = Rows; return rows != null && rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null; }
		public int Count { get { IList rows = Rows; return rows != null ? rows.Count : 0; } }
		public DataColumnInfoCollection Columns { get; } = new DataColumnInfoCollection();
		public static object GetValue(object row, string fieldName) {
			var property = row != null ? row.GetType().GetProperty(fieldName) : null;
			return property != null ? property.GetValue(row, null) : null;
		}
		/// <summary>A date value filters on the whole day that holds it.</summary>
		public CriteriaOperator CalcColumnFilterCriteriaByValue(ColumnBase column, object value) {
			if(!(value is DateTime))
				return new BinaryOperator(column.FieldName, value, BinaryOperatorType.Equal);
			DateTime date = ((DateTime)value).Date;
			return new GroupOperator(new BinaryOperator(column.FieldName, date, BinaryOperatorType.GreaterOrEqual),
				new BinaryOperator(column.FieldName, date.AddDays(1), BinaryOperatorType.Less));
		}
		public object CorrectFilterValueType(Type fieldType, object value) {
			if(value == null || fieldType == null || fieldType.IsInstanceOfType(value)) return value;
			try {
				return Convert.ChangeType(value, Nullable.GetUnderlyingType(fieldType) ?? fieldType);
			} catch(Exception e) when(e is InvalidCastException || e is FormatException || e is OverflowException) {
				return null;
			}
		}
	}
	public class DataColumnInfo {
		public DataColumnInfo(string name, Type type) { Name = name; Type = type; }
		public string Name { get; private set; }
		public Type Type { get; private set; }
	}
	public class DataColumnInfoCollection : Collection<DataColumnInfo> {
		public DataColumnInfo this[string name] { get { return this.FirstOrDefault(c => c.Name == name); } }
	}
}
namespace DevExpress.Garsator.Data.Async.Helpers {
	class NamespacePlaceholder { }
}
