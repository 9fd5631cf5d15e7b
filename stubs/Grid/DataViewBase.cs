// Stand-in for the rest of the outside grid's DataViewBase (the other half of the partial class in part 003):
// the constructor, the registration of its dependency properties, read-only keys and routed events, and the
// fields and factories that part 003's members read. The grid engine itself is not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data.Filtering;
using DevExpress.Export;
using DevExpress.Garsator.Core;
using DevExpress.Garsator.Core.Native;
using DevExpress.Garsator.Data;
using DevExpress.Garsator.Editors;
using DevExpress.Garsator.Grid.Native;

namespace DevExpress.Garsator.Grid {
	public abstract partial class DataViewBase {
		public static readonly DependencyPropertyKey ActiveEditorPropertyKey = DependencyProperty.RegisterReadOnly("ActiveEditor", typeof(BaseEdit), typeof(DataViewBase), new PropertyMetadata());
		public static readonly DependencyProperty ActiveEditorProperty = ActiveEditorPropertyKey.DependencyProperty;
		public static readonly DependencyPropertyKey ActualColumnChooserTemplatePropertyKey = DependencyProperty.RegisterReadOnly("ActualColumnChooserTemplate", typeof(ControlTemplate), typeof(DataViewBase), new PropertyMetadata());
		public static readonly DependencyProperty ActualColumnChooserTemplateProperty = ActualColumnChooserTemplatePropertyKey.DependencyProperty;
		public static readonly DependencyPropertyKey ActualShowFilterPanelPropertyKey = DependencyProperty.RegisterReadOnly("ActualShowFilterPanel", typeof(bool), typeof(DataViewBase), new PropertyMetadata());
		public static readonly DependencyProperty ActualShowFilterPanelProperty = ActualShowFilterPanelPropertyKey.DependencyProperty;
		public static readonly DependencyPropertyKey ActualShowPagerPropertyKey = DependencyProperty.RegisterReadOnly("ActualShowPager", typeof(bool), typeof(DataViewBase), new PropertyMetadata());
		public static readonly DependencyProperty ActualShowPagerProperty = ActualShowPagerPropertyKey.DependencyProperty;
		public static readonly DependencyPropertyKey ActualShowSearchPanelPropertyKey = DependencyProperty.RegisterReadOnly("ActualShowSearchPanel", typeof(bool), typeof(DataViewBase), new PropertyMetadata());
		public static readonly DependencyProperty ActualShowSearchPanelProperty = ActualShowSearchPanelPropertyKey.DependencyProperty;
		public static readonly DependencyProperty ActualTotalSummaryItemTemplateSelectorProperty = DependencyProperty.Register("ActualTotalSummaryItemTemplateSelector", typeof(DataTemplateSelector), typeof(DataViewBase));
		public static readonly DependencyProperty AllowLeaveFocusOnTabProperty = DependencyProperty.Register("AllowLeaveFocusOnTab", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty AllowLeaveInvalidEditorProperty = DependencyProperty.Register("AllowLeaveInvalidEditor", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty AutoScrollOnSortingProperty = DependencyProperty.Register("AutoScrollOnSorting", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty CellStyleProperty = DependencyProperty.Register("CellStyle", typeof(Style), typeof(DataViewBase));
		public static readonly DependencyProperty CellTemplateProperty = DependencyProperty.Register("CellTemplate", typeof(DataTemplate), typeof(DataViewBase));
		public static readonly DependencyProperty CellTemplateSelectorProperty = DependencyProperty.Register("CellTemplateSelector", typeof(DataTemplateSelector), typeof(DataViewBase));
		public static readonly DependencyProperty CellToolTipTemplateProperty = DependencyProperty.Register("CellToolTipTemplate", typeof(DataTemplate), typeof(DataViewBase));
		public static readonly DependencyProperty ClipboardCopyAllowedProperty = DependencyProperty.Register("ClipboardCopyAllowed", typeof(bool), typeof(DataViewBase), new PropertyMetadata(true));
		public static readonly DependencyProperty ClipboardCopyOptionsProperty = DependencyProperty.Register("ClipboardCopyOptions", typeof(ClipboardCopyOptions), typeof(DataViewBase));
		public static readonly DependencyProperty ClipboardCopyWithHeadersProperty = DependencyProperty.Register("ClipboardCopyWithHeaders", typeof(bool), typeof(DataViewBase), new PropertyMetadata(true));
		public static readonly DependencyProperty ClipboardModeProperty = DependencyProperty.Register("ClipboardMode", typeof(ClipboardMode), typeof(DataViewBase));
		public static readonly DependencyPropertyKey ColumnChooserColumnsPropertyKey = DependencyProperty.RegisterReadOnly("ColumnChooserColumns", typeof(ReadOnlyCollection<ColumnBase>), typeof(DataViewBase), new PropertyMetadata());
		public static readonly DependencyProperty ColumnChooserColumnsProperty = ColumnChooserColumnsPropertyKey.DependencyProperty;
		public static readonly DependencyProperty ColumnChooserColumnsSortOrderComparerProperty = DependencyProperty.Register("ColumnChooserColumnsSortOrderComparer", typeof(IComparer<ColumnBase>), typeof(DataViewBase));
		public static readonly DependencyProperty ColumnChooserFactoryProperty = DependencyProperty.Register("ColumnChooserFactory", typeof(IColumnChooserFactory), typeof(DataViewBase));
		public static readonly DependencyProperty ColumnChooserStateProperty = DependencyProperty.Register("ColumnChooserState", typeof(IColumnChooserState), typeof(DataViewBase));
		public static readonly DependencyProperty ColumnChooserTemplateProperty = DependencyProperty.Register("ColumnChooserTemplate", typeof(ControlTemplate), typeof(DataViewBase));
		public static readonly DependencyProperty ColumnFilterPopupModeProperty = DependencyProperty.Register("ColumnFilterPopupMode", typeof(ColumnFilterPopupMode), typeof(DataViewBase));
		public static readonly DependencyProperty ColumnHeaderContentStyleProperty = DependencyProperty.Register("ColumnHeaderContentStyle", typeof(Style), typeof(DataViewBase));
		public static readonly DependencyProperty ColumnHeaderCustomizationAreaTemplateProperty = DependencyProperty.Register("ColumnHeaderCustomizationAreaTemplate", typeof(DataTemplate), typeof(DataViewBase));
		public static readonly DependencyProperty ColumnHeaderCustomizationAreaTemplateSelectorProperty = DependencyProperty.Register("ColumnHeaderCustomizationAreaTemplateSelector", typeof(DataTemplateSelector), typeof(DataViewBase));
		public static readonly DependencyProperty ColumnHeaderDragIndicatorSizeProperty = DependencyProperty.RegisterAttached("ColumnHeaderDragIndicatorSize", typeof(double), typeof(DataViewBase));
		public static readonly DependencyProperty ColumnHeaderDragIndicatorTemplateProperty = DependencyProperty.Register("ColumnHeaderDragIndicatorTemplate", typeof(DataTemplate), typeof(DataViewBase));
		public static readonly DependencyProperty ColumnHeaderImageStyleProperty = DependencyProperty.Register("ColumnHeaderImageStyle", typeof(Style), typeof(DataViewBase));
		public static readonly DependencyProperty ColumnHeaderTemplateProperty = DependencyProperty.Register("ColumnHeaderTemplate", typeof(DataTemplate), typeof(DataViewBase));
		public static readonly DependencyProperty ColumnHeaderTemplateSelectorProperty = DependencyProperty.Register("ColumnHeaderTemplateSelector", typeof(DataTemplateSelector), typeof(DataViewBase));
		public static readonly DependencyProperty ColumnHeaderToolTipTemplateProperty = DependencyProperty.Register("ColumnHeaderToolTipTemplate", typeof(DataTemplate), typeof(DataViewBase));
		public static readonly DependencyProperty ColumnSortClearModeProperty = DependencyProperty.Register("ColumnSortClearMode", typeof(ColumnSortClearMode), typeof(DataViewBase));
		public static readonly DependencyProperty DataNavigatorButtonsProperty = DependencyProperty.Register("DataNavigatorButtons", typeof(NavigatorButtonType), typeof(DataViewBase));
		public static readonly DependencyProperty DetailHeaderContentProperty = DependencyProperty.Register("DetailHeaderContent", typeof(object), typeof(DataViewBase));
		public static readonly DependencyProperty EditorShowModeProperty = DependencyProperty.Register("EditorShowMode", typeof(EditorShowMode), typeof(DataViewBase));
		public static readonly DependencyProperty EnableImmediatePostingProperty = DependencyProperty.Register("EnableImmediatePosting", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty EnableSelectedRowAppearanceProperty = DependencyProperty.Register("EnableSelectedRowAppearance", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty EnterMoveNextColumnProperty = DependencyProperty.Register("EnterMoveNextColumn", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty ErrorsWatchModeProperty = DependencyProperty.Register("ErrorsWatchMode", typeof(ErrorsWatchMode), typeof(DataViewBase));
		public static readonly DependencyProperty ExtendedColumnChooserTemplateProperty = DependencyProperty.Register("ExtendedColumnChooserTemplate", typeof(ControlTemplate), typeof(DataViewBase));
		public static readonly DependencyProperty FilterEditorShowOperandTypeIconProperty = DependencyProperty.Register("FilterEditorShowOperandTypeIcon", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyPropertyKey FilterPanelTextPropertyKey = DependencyProperty.RegisterReadOnly("FilterPanelText", typeof(string), typeof(DataViewBase), new PropertyMetadata());
		public static readonly DependencyProperty FilterPanelTextProperty = FilterPanelTextPropertyKey.DependencyProperty;
		public static readonly DependencyProperty FilterRowDelayProperty = DependencyProperty.Register("FilterRowDelay", typeof(int), typeof(DataViewBase));
		public static readonly DependencyProperty FixedTotalSummaryElementStyleProperty = DependencyProperty.Register("FixedTotalSummaryElementStyle", typeof(Style), typeof(DataViewBase));
		public static readonly DependencyProperty FocusedCellBorderTemplateProperty = DependencyProperty.Register("FocusedCellBorderTemplate", typeof(ControlTemplate), typeof(DataViewBase));
		public static readonly DependencyProperty FocusedGroupRowBorderTemplateProperty = DependencyProperty.Register("FocusedGroupRowBorderTemplate", typeof(ControlTemplate), typeof(DataViewBase));
		public static readonly DependencyProperty FocusedRowProperty = DependencyProperty.Register("FocusedRow", typeof(object), typeof(DataViewBase));
		public static readonly DependencyPropertyKey FocusedRowDataPropertyKey = DependencyProperty.RegisterReadOnly("FocusedRowData", typeof(RowData), typeof(DataViewBase), new PropertyMetadata());
		public static readonly DependencyProperty FocusedRowDataProperty = FocusedRowDataPropertyKey.DependencyProperty;
		public static readonly DependencyProperty FooterTemplateProperty = DependencyProperty.Register("FooterTemplate", typeof(DataTemplate), typeof(DataViewBase));
		public static readonly DependencyPropertyKey HasErrorsPropertyKey = DependencyProperty.RegisterReadOnly("HasErrors", typeof(bool), typeof(DataViewBase), new PropertyMetadata());
		public static readonly DependencyProperty HasErrorsProperty = HasErrorsPropertyKey.DependencyProperty;
		public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(DataViewBase));
		public static readonly DependencyProperty HeaderHorizontalAlignmentProperty = DependencyProperty.Register("HeaderHorizontalAlignment", typeof(HorizontalAlignment), typeof(DataViewBase));
		public static readonly DependencyProperty HeaderPositionProperty = DependencyProperty.Register("HeaderPosition", typeof(HeaderPosition), typeof(DataViewBase));
		public static readonly DependencyProperty HeaderTemplateProperty = DependencyProperty.Register("HeaderTemplate", typeof(DataTemplate), typeof(DataViewBase));
		public static readonly DependencyProperty ImmediateUpdateRowPositionProperty = DependencyProperty.Register("ImmediateUpdateRowPosition", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty IsColumnChooserVisibleProperty = DependencyProperty.Register("IsColumnChooserVisible", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty IsColumnMenuEnabledProperty = DependencyProperty.Register("IsColumnMenuEnabled", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyPropertyKey IsEditingPropertyKey = DependencyProperty.RegisterReadOnly("IsEditing", typeof(bool), typeof(DataViewBase), new PropertyMetadata());
		public static readonly DependencyProperty IsEditingProperty = IsEditingPropertyKey.DependencyProperty;
		public static readonly DependencyPropertyKey IsFocusedRowModifiedPropertyKey = DependencyProperty.RegisterReadOnly("IsFocusedRowModified", typeof(bool), typeof(DataViewBase), new PropertyMetadata());
		public static readonly DependencyProperty IsFocusedRowModifiedProperty = IsFocusedRowModifiedPropertyKey.DependencyProperty;
		public static readonly DependencyPropertyKey IsHorizontalScrollBarVisiblePropertyKey = DependencyProperty.RegisterReadOnly("IsHorizontalScrollBarVisible", typeof(bool), typeof(DataViewBase), new PropertyMetadata());
		public static readonly DependencyProperty IsHorizontalScrollBarVisibleProperty = IsHorizontalScrollBarVisiblePropertyKey.DependencyProperty;
		public static readonly DependencyPropertyKey IsKeyboardFocusWithinViewPropertyKey = DependencyProperty.RegisterReadOnly("IsKeyboardFocusWithinView", typeof(bool), typeof(DataViewBase), new PropertyMetadata());
		public static readonly DependencyProperty IsKeyboardFocusWithinViewProperty = IsKeyboardFocusWithinViewPropertyKey.DependencyProperty;
		public static readonly DependencyProperty IsRowCellMenuEnabledProperty = DependencyProperty.Register("IsRowCellMenuEnabled", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty IsSynchronizedWithCurrentItemProperty = DependencyProperty.Register("IsSynchronizedWithCurrentItem", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty IsTotalSummaryMenuEnabledProperty = DependencyProperty.Register("IsTotalSummaryMenuEnabled", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyPropertyKey IsTouchScrollBarsModePropertyKey = DependencyProperty.RegisterReadOnly("IsTouchScrollBarsMode", typeof(bool), typeof(DataViewBase), new PropertyMetadata());
		public static readonly DependencyProperty IsTouchScrollBarsModeProperty = IsTouchScrollBarsModePropertyKey.DependencyProperty;
		public static readonly DependencyProperty ItemsSourceErrorInfoShowModeProperty = DependencyProperty.Register("ItemsSourceErrorInfoShowMode", typeof(ItemsSourceErrorInfoShowMode), typeof(DataViewBase));
		public static readonly DependencyProperty NavigationStyleProperty = DependencyProperty.Register("NavigationStyle", typeof(GridViewNavigationStyle), typeof(DataViewBase));
		public static readonly DependencyProperty PrintCellStyleProperty = DependencyProperty.Register("PrintCellStyle", typeof(Style), typeof(DataViewBase));
		public static readonly DependencyProperty PrintFixedFooterTemplateProperty = DependencyProperty.Register("PrintFixedFooterTemplate", typeof(DataTemplate), typeof(DataViewBase));
		public static readonly DependencyProperty PrintFixedTotalSummaryProperty = DependencyProperty.Register("PrintFixedTotalSummary", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty PrintFixedTotalSummaryStyleProperty = DependencyProperty.Register("PrintFixedTotalSummaryStyle", typeof(Style), typeof(DataViewBase));
		public static readonly DependencyProperty PrintFooterTemplateProperty = DependencyProperty.Register("PrintFooterTemplate", typeof(DataTemplate), typeof(DataViewBase));
		public static readonly DependencyProperty PrintHeaderTemplateProperty = DependencyProperty.Register("PrintHeaderTemplate", typeof(DataTemplate), typeof(DataViewBase));
		public static readonly DependencyProperty PrintRowIndentStyleProperty = DependencyProperty.Register("PrintRowIndentStyle", typeof(Style), typeof(DataViewBase));
		public static readonly DependencyProperty PrintSelectedRowsOnlyProperty = DependencyProperty.Register("PrintSelectedRowsOnly", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty PrintTotalSummaryProperty = DependencyProperty.Register("PrintTotalSummary", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty PrintTotalSummaryStyleProperty = DependencyProperty.Register("PrintTotalSummaryStyle", typeof(Style), typeof(DataViewBase));
		public static readonly DependencyProperty RowOpacityAnimationDurationProperty = DependencyProperty.Register("RowOpacityAnimationDuration", typeof(Duration), typeof(DataViewBase));
		public static readonly DependencyPropertyKey ScrollableAreaMinWidthPropertyKey = DependencyProperty.RegisterReadOnly("ScrollableAreaMinWidth", typeof(double), typeof(DataViewBase), new PropertyMetadata());
		public static readonly DependencyProperty ScrollableAreaMinWidthProperty = ScrollableAreaMinWidthPropertyKey.DependencyProperty;
		public static readonly DependencyProperty SearchColumnsProperty = DependencyProperty.Register("SearchColumns", typeof(string), typeof(DataViewBase));
		public static readonly DependencyProperty SearchDelayProperty = DependencyProperty.Register("SearchDelay", typeof(int), typeof(DataViewBase));
		public static readonly DependencyProperty SearchPanelAllowFilterProperty = DependencyProperty.Register("SearchPanelAllowFilter", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty SearchPanelClearOnCloseProperty = DependencyProperty.Register("SearchPanelClearOnClose", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty SearchPanelCriteriaOperatorTypeProperty = DependencyProperty.Register("SearchPanelCriteriaOperatorType", typeof(CriteriaOperatorType), typeof(DataViewBase));
		public static readonly DependencyProperty SearchPanelFindFilterProperty = DependencyProperty.Register("SearchPanelFindFilter", typeof(FilterCondition), typeof(DataViewBase));
		public static readonly DependencyProperty SearchPanelFindModeProperty = DependencyProperty.Register("SearchPanelFindMode", typeof(FindMode), typeof(DataViewBase));
		public static readonly DependencyProperty SearchPanelHighlightResultsProperty = DependencyProperty.Register("SearchPanelHighlightResults", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty SearchPanelHorizontalAlignmentProperty = DependencyProperty.Register("SearchPanelHorizontalAlignment", typeof(HorizontalAlignment), typeof(DataViewBase));
		public static readonly DependencyProperty SearchPanelImmediateMRUPopupProperty = DependencyProperty.Register("SearchPanelImmediateMRUPopup", typeof(bool?), typeof(DataViewBase));
		public static readonly DependencyProperty SearchStringProperty = DependencyProperty.Register("SearchString", typeof(string), typeof(DataViewBase), new PropertyMetadata(null, (d, e) => ((DataViewBase)d).OnSearchStringChanged()));
		public static readonly DependencyProperty SelectedRowsSourceProperty = DependencyProperty.Register("SelectedRowsSource", typeof(IList), typeof(DataViewBase));
		public static readonly DependencyProperty ShowColumnHeadersProperty = DependencyProperty.Register("ShowColumnHeaders", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty ShowFilterPanelModeProperty = DependencyProperty.Register("ShowFilterPanelMode", typeof(ShowFilterPanelMode), typeof(DataViewBase));
		public static readonly DependencyProperty ShowFixedTotalSummaryProperty = DependencyProperty.Register("ShowFixedTotalSummary", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty ShowFocusedRectangleProperty = DependencyProperty.Register("ShowFocusedRectangle", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty ShowSearchPanelCloseButtonProperty = DependencyProperty.Register("ShowSearchPanelCloseButton", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty ShowSearchPanelFindButtonProperty = DependencyProperty.Register("ShowSearchPanelFindButton", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty ShowSearchPanelMRUButtonProperty = DependencyProperty.Register("ShowSearchPanelMRUButton", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty ShowSearchPanelModeProperty = DependencyProperty.Register("ShowSearchPanelMode", typeof(ShowSearchPanelMode), typeof(DataViewBase));
		public static readonly DependencyProperty ShowTotalSummaryProperty = DependencyProperty.Register("ShowTotalSummary", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty ShowValidationAttributeErrorsProperty = DependencyProperty.Register("ShowValidationAttributeErrors", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty SummariesIgnoreNullValuesProperty = DependencyProperty.Register("SummariesIgnoreNullValues", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty TopRowIndexProperty = DependencyProperty.Register("TopRowIndex", typeof(int), typeof(DataViewBase));
		public static readonly DependencyProperty TotalSummaryContentStyleProperty = DependencyProperty.Register("TotalSummaryContentStyle", typeof(Style), typeof(DataViewBase));
		public static readonly DependencyProperty TotalSummaryElementStyleProperty = DependencyProperty.Register("TotalSummaryElementStyle", typeof(Style), typeof(DataViewBase));
		public static readonly DependencyProperty TotalSummaryItemTemplateProperty = DependencyProperty.Register("TotalSummaryItemTemplate", typeof(DataTemplate), typeof(DataViewBase));
		public static readonly DependencyProperty TotalSummaryItemTemplateSelectorProperty = DependencyProperty.Register("TotalSummaryItemTemplateSelector", typeof(DataTemplateSelector), typeof(DataViewBase));
		public static readonly DependencyProperty TouchScrollThresholdProperty = DependencyProperty.Register("TouchScrollThreshold", typeof(double), typeof(DataViewBase));
		public static readonly DependencyProperty ValidatesOnNotifyDataErrorsProperty = DependencyProperty.Register("ValidatesOnNotifyDataErrors", typeof(bool), typeof(DataViewBase));
		public static readonly DependencyProperty WheelScrollLinesProperty = DependencyProperty.Register("WheelScrollLines", typeof(double), typeof(DataViewBase));
		public static readonly RoutedEvent RowAnimationBeginEvent = EventManager.RegisterRoutedEvent("RowAnimationBegin", RoutingStrategy.Direct, typeof(RowAnimationEventHandler), typeof(DataViewBase));
		public static readonly RoutedEvent ShowFilterPopupEvent = EventManager.RegisterRoutedEvent("ShowFilterPopup", RoutingStrategy.Direct, typeof(FilterPopupEventHandler), typeof(DataViewBase));
		public static readonly RoutedEvent PastingFromClipboardEvent = EventManager.RegisterRoutedEvent("PastingFromClipboard", RoutingStrategy.Direct, typeof(PastingFromClipboardEventHandler), typeof(DataViewBase));
		public static readonly RoutedEvent UnboundExpressionEditorCreatedEvent = EventManager.RegisterRoutedEvent("UnboundExpressionEditorCreated", RoutingStrategy.Direct, typeof(UnboundExpressionEditorEventHandler), typeof(DataViewBase));
		public static readonly RoutedEvent ShownColumnChooserEvent = EventManager.RegisterRoutedEvent("ShownColumnChooser", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(DataViewBase));
		public static readonly RoutedEvent HiddenColumnChooserEvent = EventManager.RegisterRoutedEvent("HiddenColumnChooser", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(DataViewBase));
		public static readonly RoutedEvent BeforeLayoutRefreshEvent = EventManager.RegisterRoutedEvent("BeforeLayoutRefresh", RoutingStrategy.Direct, typeof(CancelRoutedEventHandler), typeof(DataViewBase));
		public static readonly RoutedEvent CustomFilterDisplayTextEvent = EventManager.RegisterRoutedEvent("CustomFilterDisplayText", RoutingStrategy.Direct, typeof(CustomFilterDisplayTextEventHandler), typeof(DataViewBase));
		public static readonly RoutedEvent FilterEditorCreatedEvent = EventManager.RegisterRoutedEvent("FilterEditorCreated", RoutingStrategy.Direct, typeof(FilterEditorEventHandler), typeof(DataViewBase));
		public static readonly RoutedEvent ShowGridMenuEvent = EventManager.RegisterRoutedEvent("ShowGridMenu", RoutingStrategy.Direct, typeof(GridMenuEventHandler), typeof(DataViewBase));
		public static readonly RoutedEvent ColumnHeaderClickEvent = EventManager.RegisterRoutedEvent("ColumnHeaderClick", RoutingStrategy.Direct, typeof(ColumnHeaderClickEventHandler), typeof(DataViewBase));

		static readonly IColumnCollection emptyColumns = new ColumnCollectionBase();
		RowsClipboardController clipboardController;
		ClipboardOptions _optionsClipboard;
		GridViewNavigationBase navigation;
		GridViewNavigationBase additionalRowNavigation;
		SelectionStrategyBase selectionStrategy;
		IList<ColumnBase> visibleColumnsCore = new List<ColumnBase>();
		readonly VisualDataTreeBuilder visualDataTreeBuilder;
		SelectionAnchorCell selectionAnchorCore;
		SelectionAnchorCell selectionOldCellCore;
		StartPointSelectionRectangleInfo selectionRectangleAnchorCore;
		readonly ImmediateActionsManager immediateActionsManager;
		bool isColumnFilterOpened;
		readonly IList<GridTotalSummaryData> fixedSummariesLeft = new List<GridTotalSummaryData>();
		readonly IList<GridTotalSummaryData> fixedSummariesRight = new List<GridTotalSummaryData>();
		readonly FixedSummariesHelper fixedSummariesHelper;
		protected DataViewBase() {
			immediateActionsManager = new ImmediateActionsManager(this);
			visualDataTreeBuilder = new VisualDataTreeBuilder(this);
			fixedSummariesHelper = new FixedSummariesHelper(this);
			ViewBehavior = CreateViewBehavior();
			Commands = new DataViewCommandsBase(this);
		}
		protected virtual DataViewBehavior CreateViewBehavior() { return new DataViewBehavior(this); }
		public DataControlBase DataControl { get; internal set; }
		public DataViewBase RootView { get { return this; } }
		public int FocusedRowHandle { get { return GetFocusedRowHandle(); } }
		protected virtual int GetFocusedRowHandle() { return DataProviderBase != null ? DataProviderBase.CurrentIndex : int.MinValue; }
		internal bool IsVirtualSource { get; set; }
		internal bool IsTopNewItemRowFocused { get { return false; } }
		internal bool AllowDragDropOnRootView { get; set; }
		public bool HasValidationError { get { return ValidationError != null; } }
		public object ValidationError { get; internal set; }
		protected internal virtual RowsClipboardController CreateClipboardController() { return new RowsClipboardController(this); }
		protected virtual GridViewNavigationBase CreateNavigation() { return new GridViewNavigationBase(this); }
		internal virtual SelectionStrategyBase CreateSelectionStrategy() { return new SelectionStrategyBase(this); }
		protected virtual void SetVisibleColumns(IList<ColumnBase> columns) { }
		protected virtual void OnIsColumnFilterOpenedChanged() { }
		internal void ResetIncrementalSearch() { }
		internal void RaiseEventInOriginationView(RoutedEventArgs e) { RaiseEvent(e); }
		/// <summary>Writes the tab-separated cell texts of a row; int.MinValue writes the column headers.</summary>
		protected internal virtual void GetDataRowText(StringBuilder sb, int rowHandle) {
			for(int i = 0; i < VisibleColumnsCore.Count; i++) {
				if(i > 0) sb.Append('\t');
				ColumnBase column = VisibleColumnsCore[i];
				sb.Append(rowHandle == int.MinValue ? column.FieldName : DataControl.GetCellDisplayText(rowHandle, column.FieldName));
			}
		}
		public bool AllowEditing { get; set; }
		public bool ShowSelectionRectangle { get; set; }
		public double HorizontalOffset { get; internal set; }
		ColumnBase editingColumn;
		object editorOriginalValue;
		/// <summary>Opens an editor on the focused row's current cell when editing is allowed.</summary>
		public void ShowEditor(bool selectAll) {
			// The selectAll argument is ignored by this stub. In the library's view, passing true
			// selects the editor's whole text once it opens.
			if(!AllowEditing || IsEditing || DataControl == null || IsInvalidFocusedRowHandle) return;
			editingColumn = DataControl.CurrentColumn ?? ColumnsCore.FirstOrDefault();
			if(editingColumn == null) return;
			editorOriginalValue = DataControl.GetCellValueCore(FocusedRowHandle, editingColumn);
			// This stub always opens a plain TextEdit holding the raw cell value, whatever the
			// column's edit settings. The library's view builds its in-place editor from the
			// column's edit settings instead, so a check box or combo box column gets its matching
			// editor there.
			SetActiveEditor(new TextEdit { EditValue = editorOriginalValue });
			OnEditorShown();
		}
		/// <summary>Closes the editor, posting a changed value first.</summary>
		public void CloseEditor() {
			if(ActiveEditor == null) return;
			if(!Equals(ActiveEditor.EditValue, editorOriginalValue))
				OnCellValueChanged(FocusedRowHandle, editingColumn, ActiveEditor.EditValue);
			SetActiveEditor(null);
			OnEditorHidden();
		}
		protected virtual void OnEditorShown() { }
		protected virtual void OnEditorHidden() { }
		protected virtual void OnCellValueChanged(int rowHandle, ColumnBase column, object value) { }
		/// <summary>The row under a point of the data control: the row item of the element hit there.</summary>
		protected internal int CalcRowHandle(Point point) {
			if(DataControl == null) return int.MinValue;
			for(var element = DataControl.InputHitTest(point) as DependencyObject; element != null; element = System.Windows.Media.VisualTreeHelper.GetParent(element)) {
				var frameworkElement = element as FrameworkElement;
				if(frameworkElement == null || frameworkElement.DataContext == null) continue;
				int rowHandle = GetRowHandleByRow(frameworkElement.DataContext);
				if(rowHandle != int.MinValue) return rowHandle;
			}
			return int.MinValue;
		}
		protected internal virtual int GetRowHandleByRow(object row) { return DataProviderBase.IndexOf(row); }
		/// <summary>The search text becomes criteria over the visible columns, which the event may replace; the data
		/// control then shows only the rows that fit them.</summary>
		internal void OnSearchStringChanged() {
			string[] fields = VisibleColumnsCore.Select(column => column.FieldName).ToArray();
			bool search = !string.IsNullOrEmpty(SearchString);
			CriteriaOperator criteria = search ? new ContainsOperator(fields, SearchString) : null;
			var highlighting = search ? fields.Select(field => new FieldAndHighlightingString(field, SearchString)).ToList() : null;
			var result = ConvertSearchStringToFilterCriteria(SearchString, criteria, highlighting);
			if(DataControl != null) DataControl.ApplyFilter(result.Filter);
		}
		internal object GetDisplayObject(object value, ColumnBase column) { return GetColumnDisplayText(value, column); }
		internal string GetColumnDisplayText(object value, ColumnBase column) {
			var converter = column.ActualEditSettings.DisplayTextConverter;
			if(converter != null)
				return Convert.ToString(converter.Convert(value, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture));
			return Convert.ToString(value);
		}
	}
}
