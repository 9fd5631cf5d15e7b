/*
 * Holds the clipboard, filter, header, validation and appearance options of the grid view as
 * dependency-property wrappers, and sends every clipboard copy request through one lazily created
 * RowsClipboardController. The ClipboardCopyOptions flags and the ClipboardMode value are turned
 * into a cached ClipboardOptions object the first time it is read. Several methods build filter
 * criteria for the auto-filter row and the search panel. They choose between a plain
 * BinaryOperator, a FunctionOperator and a date-rounded criterion, depending on the column's edit
 * settings, its filter mode and its date rounding. Navigation, the selection strategy and the
 * clipboard controller are created on first access and then cached. The selection anchor
 * properties read and write fields on RootView, so all nested views share one anchor.
 */
using DevExpress.Data.Helpers;
using DevExpress.Data.Summary;
using DevExpress.Garsator.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Markup;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Data.Details;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using DevExpress.Data.Utils;
using DevExpress.Export;
using DevExpress.Mvvm.Native;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.Utils.Serializing;
using DevExpress.Garsator.Bars;
using DevExpress.Garsator.Core;
using DevExpress.Garsator.Core.HitTest;
using DevExpress.Garsator.Core.Mvvm;
using DevExpress.Garsator.Core.Native;
using DevExpress.Garsator.Core.Serialization;
using DevExpress.Garsator.Editors;
using DevExpress.Garsator.Editors.Settings;
using DevExpress.Garsator.Editors.Validation;
using DevExpress.Garsator.Editors.Helpers;
using DevExpress.Garsator.Editors.Filtering;
using DevExpress.Garsator.Editors.Internal;
using DevExpress.Garsator.Editors.Flyout;
using DevExpress.Garsator.Data.Async.Helpers;
using DevExpress.Garsator.Grid.Native;
using DevExpress.Garsator.Localization;
using DevExpress.Garsator.Printing;
using DevExpress.Garsator.Utils;
using DevExpress.Mvvm.DataAnnotations;
using Button = DevExpress.Garsator.Bars.BarButtonItem;
using System.Windows.Controls.Primitives;
using DevExpress.Garsator.Editors.Native;
using System.ComponentModel.Design.Serialization;


namespace DevExpress.Garsator.Grid {
	public abstract partial class DataViewBase : Control, ILogicalOwner, IInputElement, IColumnOwnerBase, IConvertClonePropertyValue, IPrintableControl, IRightToLeftSupport, INotifyPropertyChanged {
		/// <summary>
		/// WPF's XAML serializer calls the ShouldSerialize method that matches a property's name;
		/// returning false here means SearchPanelImmediateMRUPopup is never written out.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool ShouldSerializeSearchPanelImmediateMRUPopup(System.Windows.Markup.XamlDesignerSerializationManager manager) {
			return false;
		}
		[System.ComponentModel.Category("Options Behavior")
, DXDescription("DevExpress.Garsator.Grid.DataViewBase,DataNavigatorButtons")
]
		public NavigatorButtonType DataNavigatorButtons {
			get { return (NavigatorButtonType)GetValue(DataNavigatorButtonsProperty); }
			set { SetValue(DataNavigatorButtonsProperty, value); }
		}
		[System.ComponentModel.Category("Options Filter")
, DXDescription("DevExpress.Garsator.Grid.DataViewBase,FilterRowDelay")
]
		public int FilterRowDelay {
			get { return (int)GetValue(FilterRowDelayProperty); }
			set { SetValue(FilterRowDelayProperty, value); }
		}
		[System.ComponentModel.Category("Options Copy")
, DXDescription("DevExpress.Garsator.Grid.DataViewBase,ClipboardCopyOptions")
]
		public ClipboardCopyOptions ClipboardCopyOptions {
			// SetActualClipboardOptions reads this value as a set of flags, and each flag turns on
			// one clipboard export format.
			get { return (ClipboardCopyOptions)GetValue(ClipboardCopyOptionsProperty); }
			set { SetValue(ClipboardCopyOptionsProperty, value); }
		}
		[System.ComponentModel.Category("Conditional Formatting")
, DXDescription("DevExpress.Garsator.Grid.DataViewBase,ClipboardMode")
]
		public ClipboardMode ClipboardMode {
			// Only Formatted gives formatted clipboard output; SetActualClipboardOptions maps
			// every other value to plain text.
			get { return (ClipboardMode)GetValue(ClipboardModeProperty); }
			set { SetValue(ClipboardModeProperty, value); }
		}
		[
DXDescription("DevExpress.Garsator.Grid.DataViewBase,HasErrors")
]
		public bool HasErrors {
			get { return (bool)GetValue(HasErrorsProperty); }
			// The setter goes through HasErrorsPropertyKey, so to outside code this is a read-only
			// dependency property and only this class can change it.
			private set { this.SetValue(HasErrorsPropertyKey, value); }
		}
		[
DXDescription("DevExpress.Garsator.Grid.DataViewBase,ErrorsWatchMode")
]
		public ErrorsWatchMode ErrorsWatchMode {
			get { return (ErrorsWatchMode)GetValue(ErrorsWatchModeProperty); }
			set { SetValue(ErrorsWatchModeProperty, value); }
		}
[
DXDescription("DevExpress.Garsator.Grid.DataViewBase,CellToolTipTemplate"),
System.ComponentModel.Category("Appearance ")]
		public DataTemplate CellToolTipTemplate {
			get { return (DataTemplate)GetValue(CellToolTipTemplateProperty); }
			set { SetValue(CellToolTipTemplateProperty, value); }
		}
		[
 System.ComponentModel.Category("Appearance "),
 DXDescription("DevExpress.Garsator.Grid.DataViewBase,Header"),
 XtraSerializableProperty]
		public object Header {
			get { return (object)(GetValue(HeaderProperty)); }
			set { SetValue(HeaderProperty, value); }
		}
		[
 XtraSerializableProperty,
 DXDescription("DevExpress.Garsator.Grid.DataViewBase,HeaderPosition"),
 System.ComponentModel.Category("Appearance ")]
		public HeaderPosition HeaderPosition {
			get { return (HeaderPosition)GetValue(HeaderPositionProperty); }
			set { SetValue(HeaderPositionProperty, value); }
		}
		[
 XtraSerializableProperty,
 System.ComponentModel.Category("Appearance "),
 DXDescription("DevExpress.Garsator.Grid.DataViewBase, HeaderHorizontalAlignment")]
		public HorizontalAlignment HeaderHorizontalAlignment {
			get { return (HorizontalAlignment)GetValue(HeaderHorizontalAlignmentProperty); }
			set { SetValue(HeaderHorizontalAlignmentProperty, value); }
		}
		[XtraSerializableProperty,
DXDescription("DevExpress.Garsator.Grid.DataViewBase, ValidatesOnNotifyDataErrors"),
 System.ComponentModel.Category("Options Behavior")]
		public bool ValidatesOnNotifyDataErrors {
			get { return (bool)GetValue(ValidatesOnNotifyDataErrorsProperty); }
			set { SetValue(ValidatesOnNotifyDataErrorsProperty, value); }
		}
		[XtraSerializableProperty,
DXDescription("DevExpress.Garsator.Grid.DataViewBase, ColumnSortClearMode"),
		System.ComponentModel.Category("Options Behavior")]
		public ColumnSortClearMode ColumnSortClearMode {
			get { return (ColumnSortClearMode)GetValue(ColumnSortClearModeProperty); }
			set { SetValue(ColumnSortClearModeProperty, value); }
		}
		/// <summary>
		/// The controller is created on the first read and kept in clipboardController, so every
		/// copy method below works with the same instance.
		/// </summary>
		protected internal RowsClipboardController ClipboardController {
			get {
				if (clipboardController == null)
					clipboardController = CreateClipboardController();
				return clipboardController;
			}
		}
		[Obsolete("Use the DataControlBase.CopySelectedItemsToClipboard method instead"), EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public void CopySelectedRowsToClipboard() {
			CopySelectedRowsToClipboardCore();
		}
		internal void CopySelectedRowsToClipboardCore() {
			// The rows copied are exactly the handles that GetSelectedRowHandlesCore reports for
			// the current selection.
			ClipboardController.CopyRowsToClipboard(GetSelectedRowHandlesCore());
		}
		[Obsolete("Use the DataControlBase.CopyCurrentItemToClipboard method instead"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void CopyFocusedRowToClipboard() {
			CopyFocusedRowToClipboardCore();
		}
		internal void CopyFocusedRowToClipboardCore() {
			// When the focused handle is the int.MinValue sentinel, the list stays empty and the
			// controller is still called with no rows.
			List<int> rows = new List<int>();
			if(!IsInvalidFocusedRowHandle)
				rows.Add(FocusedRowHandle);
			ClipboardController.CopyRowsToClipboard(rows);
		}
		[Obsolete("Use the DataControlBase.CopyRowsToClipboard method instead"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void CopyRowsToClipboard(IEnumerable<int> rows) {
			CopyRowsToClipboardCore(rows);
		}
		internal void CopyRowsToClipboardCore(IEnumerable<int> rows) {
			ClipboardController.CopyRowsToClipboard(rows);
		}
		[Obsolete("Use the DataControlBase.CopyRangeToClipboard method instead"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void CopyRangeToClipboard(int startRowHandle, int endRowHandle) {
			CopyRangeToClipboardCore(startRowHandle, endRowHandle);
		}
		internal void CopyRangeToClipboardCore(int startRowHandle, int endRowHandle) {
			ClipboardController.CopyRangeToClipboard(startRowHandle, endRowHandle);
		}
		/// <summary>
		/// Headers are built by the row-text builder called with int.MinValue in place of a real
		/// row handle, so GetDataRowText and its overrides have to recognize that value.
		/// </summary>
		protected internal virtual void GetHeadersText(StringBuilder sb) {
			GetDataRowText(sb, int.MinValue);
		}
		/// <summary>
		/// Each pair gives the DataControlBase that a row handle belongs to, so rows from more than
		/// one data control can go into one copy.
		/// </summary>
		internal void CopyAllRowsToClipboardCore(IEnumerable<KeyValuePair<DataControlBase, int>> rows) {
			ClipboardController.CopyRowsToClipboard(rows);
		}
		/// <summary>
		/// Each format flag becomes an explicit True or False and never DefaultBoolean.Default. For
		/// example, Csv|Txt sets AllowCsvFormat and AllowTxtFormat to True and sets Excel, Html and
		/// Rtf to False.
		/// </summary>
		protected void SetActualClipboardOptions(ClipboardOptions options) {
			options.AllowCsvFormat = ClipboardCopyOptions.HasFlag(ClipboardCopyOptions.Csv) ? DefaultBoolean.True : DefaultBoolean.False;
			options.AllowExcelFormat = ClipboardCopyOptions.HasFlag(ClipboardCopyOptions.Excel) ? DefaultBoolean.True : DefaultBoolean.False;
			options.AllowHtmlFormat = ClipboardCopyOptions.HasFlag(ClipboardCopyOptions.Html) ? DefaultBoolean.True : DefaultBoolean.False;
			options.AllowRtfFormat = ClipboardCopyOptions.HasFlag(ClipboardCopyOptions.Rtf) ? DefaultBoolean.True : DefaultBoolean.False;
			options.AllowTxtFormat = ClipboardCopyOptions.HasFlag(ClipboardCopyOptions.Txt) ? DefaultBoolean.True : DefaultBoolean.False;
			options.ClipboardMode = ClipboardMode == ClipboardMode.Formatted ? DevExpress.Export.ClipboardMode.Formatted : DevExpress.Export.ClipboardMode.PlainText;
			options.CopyColumnHeaders = ActualClipboardCopyWithHeaders ? DefaultBoolean.True : DefaultBoolean.False;
		}
		/// <summary>
		/// The cached object keeps the property values read on first access;
		/// SetActualClipboardOptions has to run on it again for later changes to reach it.
		/// </summary>
		protected internal ClipboardOptions OptionsClipboard {
			get {
				if (_optionsClipboard == null) {
					_optionsClipboard = CreateOptionsClipboard();
				}
				return _optionsClipboard;
			}
		}
		ClipboardOptions CreateOptionsClipboard() {
			var result = new ClipboardOptions(true);
			SetActualClipboardOptions(result);
			return result;
		}
		/// <summary>
		/// The base view supplies no data-aware clipboard data and reports false, so the caller
		/// uses its own copy path unless a derived view overrides this.
		/// </summary>
		protected internal virtual bool SetDataAwareClipboardData(Native.IClipboardFormatted clipboardDataProvider, bool callCopyFromCommand) {
			return false;
		}
		/// <summary>
		/// A summary is printed only when it is both shown and marked for printing; either flag
		/// being false stops it.
		/// </summary>
		internal bool ShouldPrintTotalSummary {
			get { return ShowTotalSummary && PrintTotalSummary; }
		}
		internal bool ShouldPrintFixedTotalSummary {
			get { return ShowFixedTotalSummary && PrintFixedTotalSummary; }
		}
		internal virtual bool ShouldPrintGroupSummaryInTotal {
			get { return false; }
		}
		/// <summary>
		/// The raw cell value is exported unless the column is in lookup mode, the value is an
		/// Enum, or a DisplayTextConverter is set. In those cases the cell's display text is
		/// exported instead, so an enum member arrives as its shown text and not as the enum
		/// object.
		/// </summary>
		protected internal virtual object GetExportValue(int rowHandle, ColumnBase column) {
			var value = DataControl.GetCellValueCore(rowHandle, column);
			if(IsInLookUpMode(column) || (value is Enum) || column.ActualEditSettings.DisplayTextConverter != null) {
				return DataControl.GetCellDisplayText(rowHandle, column.FieldName);
			}
			return value;
		}
		/// <summary>
		/// An Enum item is turned into display text at once. A lookup or converter column goes
		/// through the branch below. Any other item is returned unchanged.
		/// </summary>
		protected internal virtual object GetExportValueFromItem(object item, ColumnBase column) {
			if(item is Enum) {
				return GetColumnDisplayText(item, column);
			}
			if(IsInLookUpMode(column) || column.ActualEditSettings.DisplayTextConverter != null) {
				// Lookup settings give the item's value; a column with other settings and a
				// DisplayTextConverter shows the item itself.
				var lookUpSettings = column.ActualEditSettings as LookUpEditSettingsBase;
				var value = lookUpSettings != null ? lookUpSettings.GetValueFromItem(item) : item;
				return GetColumnDisplayText(value, column);
			}
			return item;
		}
		/// <summary>
		/// This checks column.EditSettings, not ActualEditSettings, and needs both a
		/// LookUpEditSettingsBase instance and a true answer from LookUpEditHelper.
		/// </summary>
		internal static bool IsInLookUpMode(ColumnBase column) {
			return column.EditSettings is LookUpEditSettingsBase && LookUpEditHelper.IsInLookUpMode((LookUpEditSettingsBase)column.EditSettings);
		}
		internal bool EnableSelectedRowAppearanceCore { get; private set; }
		[
DXDescription("DevExpress.Garsator.Grid.DataViewBase,EnableSelectedRowAppearance"),
 XtraSerializableProperty,
 System.ComponentModel.Category("Appearance ")]
		public bool EnableSelectedRowAppearance {
			get { return (bool)GetValue(EnableSelectedRowAppearanceProperty); }
			set { SetValue(EnableSelectedRowAppearanceProperty, value); }
		}
		/// <summary>
		/// The routed event is raised from the originating view. Whatever the handlers put into
		/// AnimationTimeline, PropertyPath and AddedEffect is copied into the helper after they
		/// return.
		/// </summary>
		protected internal void RaiseRowAnimationBegin(LoadingAnimationHelper loadingAnimationHelper, bool isGroupRow) {
			var ea = new RowAnimationBeginEventArgs(this) { RoutedEvent = RowAnimationBeginEvent, IsGroupRow = isGroupRow };
			RaiseEventInOriginationView(ea);
			loadingAnimationHelper.CustomAnimation = ea.AnimationTimeline;
			loadingAnimationHelper.CustomPropertyPath = ea.PropertyPath;
			loadingAnimationHelper.AddedEffect = ea.AddedEffect;
		}
		/// <summary>
		/// The column is looked up with no null check, so fieldName must name an existing column.
		/// For a check-box column filtered by display text, the value is first replaced by its
		/// display object.
		/// </summary>
		internal CriteriaOperator CreateAutoFilterCriteriaEquals(string fieldName, object value, bool equals = true) {
			ColumnBase column = DataControl.ColumnsCore[fieldName];
			if(column.ActualEditSettings is CheckEditSettings && column.ColumnFilterMode == ColumnFilterMode.DisplayText) {
				value = GetDisplayObject(value, column);
			}
			// The plain Equal or NotEqual operator is used when date rounding is off or the data
			// provider does not know the field. Otherwise the provider builds the rounded
			// criterion, and the equals flag does not apply; CreateAutoFilterCriteriaCustom
			// negates that result itself for NotEqual.
			if(!column.RoundDateTimeForColumnFilter || DataProviderBase.Columns == null || DataProviderBase.Columns[fieldName] == null)
				return new BinaryOperator(fieldName, value, equals ? BinaryOperatorType.Equal : BinaryOperatorType.NotEqual);
			return DataProviderBase.CalcColumnFilterCriteriaByValue(column, value);
		}
		internal CriteriaOperator CreateAutoFilterCriteriaContains(string fieldName, object value) {
			string strValue = value.ToString();
			// An empty text gives null, which means no criterion at all and not a match on empty
			// strings.
			if(string.IsNullOrEmpty(strValue))
				return null;
			return new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty(fieldName), strValue);
		}
		/// <summary>
		/// A leading '_' or '%' is dropped and the remaining text is matched anywhere; otherwise
		/// the text is matched at the start. For example, "%abc" gives Contains "abc", "abc" gives
		/// StartsWith "abc", and "%%x" gives Contains "%x", because only one character is removed.
		/// </summary>
		internal CriteriaOperator CreateAutoFilterCriteriaLike(string fieldName, object value) {
			string strValue = value.ToString();
			if(string.IsNullOrEmpty(strValue))
				return null;
			if(strValue[0] == '_' || strValue[0] == '%')
				return new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty(fieldName), strValue.Substring(1));
			return new FunctionOperator(FunctionOperatorType.StartsWith, new OperandProperty(fieldName), strValue);
		}
		/// <summary>
		/// Returns null when the field has no column or the value's text is empty. Check-box
		/// columns filtered by display text compare against the display object's text.
		/// </summary>
		internal CriteriaOperator CreateAutoFilterCriteriaCustom(string fieldName, object value, FunctionOperatorType type) {
			var column = ColumnsCore[fieldName];
			if(column == null) {
				return null;
			}
			object valueToUse = value;
			if(column.ActualEditSettings is CheckEditSettings && column.ColumnFilterMode == ColumnFilterMode.DisplayText) {
				valueToUse = GetDisplayObject(value, column);
			}

			string strValue = valueToUse.ToString();
			if(string.IsNullOrEmpty(strValue))
				return null;
			return new FunctionOperator(type, new OperandProperty(fieldName), strValue);
		}
		protected virtual SearchStringToFilterCriteriaEventArgs CreateSearchStringToFilterCriteriaEventArgs(string searchString, CriteriaOperator filterCriteria, List<FieldAndHighlightingString> highlighting) {
			return new SearchStringToFilterCriteriaEventArgs(DataControl, searchString, filterCriteria, highlighting);
		}
		/// <summary>
		/// With no SearchStringToFilterCriteria handler, a virtual source cannot search and throws.
		/// Any other source gets back its own criteria and highlighting, with ApplyToColumnsFilter
		/// set to false.
		/// </summary>
		internal SearchStringToFilterCriteriaWrapper ConvertSearchStringToFilterCriteria(string searchString, CriteriaOperator filterCriteria, List<FieldAndHighlightingString> highlighting) {
			if(SearchStringToFilterCriteria == null) {
				if(IsVirtualSource)
					throw new NotSupportedException("The GridControl bound to the Virtual data source does not support the search panel feature out of the box." + System.Environment.NewLine + "Handle the DataViewBase.SearchStringToFilterCriteria event to apply searching manually.");
				else
					return new SearchStringToFilterCriteriaWrapper(filterCriteria, highlighting, false);
			}
			// A virtual source passes null criteria and null highlighting to the handler, so the
			// handler has to build both itself. The result then holds exactly what the handler
			// left in the event args.
			var serializableFilterCriteria = IsVirtualSource ? null : filterCriteria;
			var serializableHighlighting = IsVirtualSource ? null : highlighting;
			var ea = CreateSearchStringToFilterCriteriaEventArgs(searchString, serializableFilterCriteria, serializableHighlighting);
			SearchStringToFilterCriteria.Invoke(this, ea);
			return new SearchStringToFilterCriteriaWrapper(ea.Filter, ea.Highlighting, ea.ApplyToColumnsFilter);
		}
		/// <summary>
		/// A null value gives null. In display-text mode the value is used as it is; otherwise
		/// CorrectFilterValueType converts it to the column's field type, and if that conversion
		/// gives null the original value is kept.
		/// </summary>
		internal CriteriaOperator CreateAutoFilterCriteriaCustom(string fieldName, object value, BinaryOperatorType type) {
			ColumnBase column = DataControl.ColumnsCore[fieldName];
			if(value == null)
				return null;
			object valueToUse = null;
			if(column != null && column.ColumnFilterMode == ColumnFilterMode.DisplayText)
				valueToUse = value;
			else
				valueToUse = DataProviderBase.CorrectFilterValueType(column.FieldType, value);
			object result = valueToUse != null ? valueToUse : value;
			if(type == BinaryOperatorType.Equal || type == BinaryOperatorType.NotEqual) {
				// For Equal and NotEqual, check-box display-text columns reuse
				// CreateAutoFilterCriteriaEquals, and the ! operator wraps the result in a logical
				// NOT for NotEqual.
				if(column.ActualEditSettings is CheckEditSettings && column.ColumnFilterMode == ColumnFilterMode.DisplayText) {
					if(type == BinaryOperatorType.Equal)
						return CreateAutoFilterCriteriaEquals(fieldName, value);
					else
						return !CreateAutoFilterCriteriaEquals(fieldName, value);
				}
				var fc = Native.FilterClauseHelper.CreateFilterColumn(column);
				// Date-time columns with rounding turned on get the provider's rounded criterion,
				// which is negated in the same way for NotEqual. Every other case falls through to
				// a plain BinaryOperator of the requested type.
				if(column.RoundDateTimeForColumnFilter && fc != null && SummaryItemTypeHelper.IsDateTime(fc.ColumnType)) {
					if(type == BinaryOperatorType.Equal)
						return DataProviderBase.CalcColumnFilterCriteriaByValue(column, result);
					return !DataProviderBase.CalcColumnFilterCriteriaByValue(column, result);
				}
			}
			return new BinaryOperator(fieldName, result, type);
		}
		/// <summary>
		/// Equals goes straight to the equality path, even when the text is empty. For every other
		/// condition, empty text gives null. Contains uses a Contains match, and all remaining
		/// conditions go through the leading-wildcard rules of CreateAutoFilterCriteriaLike.
		/// </summary>
		protected internal virtual CriteriaOperator CreateAutoFilterCriteria(string fieldName, AutoFilterCondition condition, object value) {
			if(condition == AutoFilterCondition.Equals)
				return CreateAutoFilterCriteriaEquals(fieldName, value, true);
			string strValue = value.ToString();
			if(string.IsNullOrEmpty(strValue))
				return null;
			if(condition == AutoFilterCondition.Contains)
				return CreateAutoFilterCriteriaContains(fieldName, value);
			else
				return CreateAutoFilterCriteriaLike(fieldName, value);
		}
		/// <summary>
		/// The condition argument is ignored here; only clauseType decides the criterion.
		/// </summary>
		protected internal virtual CriteriaOperator CreateAutoFilterCriteria(string fieldName, AutoFilterCondition condition, object value, ClauseType clauseType) {
			return CreateAutoFilterCriteria(fieldName, value, clauseType);
		}
		internal CriteriaOperator CreateAutoFilterCriteria(string fieldName, object value, ClauseType clauseType) {
			// Returns null when the view has no columns or the field is unknown, so
			// FilterClauseHelper is only called for an existing column.
			if(ColumnsCore.Count == 0 || ColumnsCore[fieldName] == null)
				return null;
			return FilterClauseHelper.CreateAutoFilterCriteria(fieldName, value, clauseType, this);
		}
		protected internal virtual object GetAutoFilterValue(ColumnBase column, CriteriaOperator op) {
			return column.GetAutoFilterValue(op);
		}
		/// <summary>
		/// The base view lets every column header start a drag; derived views can refuse.
		/// </summary>
		protected internal virtual bool CanStartDrag(GridColumnHeaderBase header) {
			return true;
		}
		/// <summary>
		/// A hidden column is never the last visible one. A fixed column counts as last when at
		/// most one column is visible. An unfixed column is compared with FixedNoneColumnsCount;
		/// with three visible unfixed columns that count is 3, so the result is false.
		/// </summary>
		protected internal bool IsLastVisibleColumn(BaseColumn column) {
			if(!column.Visible) return false;
			FixedStyle fixedStyle = ViewBehavior.GetActualColumnFixed(column);
			if(fixedStyle != FixedStyle.None) {
				return VisibleColumnsCore.Count <= 1;
			} else {
				return FixedNoneColumnsCount <= 1;
			}
		}
		/// <summary>
		/// When bands exist, unfixed visible bands are counted instead of columns. The result is
		/// false only for a visible, unfixed column when exactly one unfixed column or band
		/// remains, so the last unfixed one cannot be fixed. With two unfixed columns, or with
		/// zero, it returns true.
		/// </summary>
		internal bool CanBecameFixed(BaseColumn column) {
			int fixedNoneColumnsCount = FixedNoneColumnsCount;
			if(DataControl.BandsCore.Count != 0) {
				fixedNoneColumnsCount = DataControl.BandsLayoutCore.FixedNoneVisibleBands.Count;
			}
			return !column.Visible || column.Fixed != FixedStyle.None || fixedNoneColumnsCount != 1;
		}
		/// <summary>
		/// The base view counts every visible column, fixed or not; derived views can narrow this
		/// to unfixed columns.
		/// </summary>
		protected virtual int FixedNoneColumnsCount {
			get { return VisibleColumnsCore.Count; }
		}
		internal GridViewNavigationBase AdditionalRowNavigation {
			get { return additionalRowNavigation; }
		}
		protected internal bool AllowMouseMoveSelection { get; set;}
		/// <summary>
		/// Created on first read. Setting it to null makes the next read call CreateNavigation
		/// again.
		/// </summary>
		protected internal GridViewNavigationBase Navigation {
			get {
				if(navigation == null)
					navigation = CreateNavigation();
				return navigation;
			}
			protected set { navigation = value; }
		}
		/// <summary>
		/// Created on first read like Navigation; assigning null forces CreateSelectionStrategy on
		/// the next access.
		/// </summary>
		internal SelectionStrategyBase SelectionStrategy {
			get {
				if(selectionStrategy == null)
					selectionStrategy = CreateSelectionStrategy();
				return selectionStrategy;
			}
			set { selectionStrategy = value; }
		}
		internal bool IsFirstRow {
			get { return DataProviderBase != null && DataProviderBase.CurrentIndex == 0; }
		}
		/// <summary>
		/// The last row is the one at index VisibleRowCount - 1; with 10 visible rows that is index
		/// 9. It does not count while the top new-item row has focus. Both this property and
		/// IsFirstRow are false when there is no data provider.
		/// </summary>
		internal bool IsLastRow {
			get { return DataProviderBase != null && DataProviderBase.CurrentIndex == DataControl.VisibleRowCount - 1 && !IsTopNewItemRowFocused; }
		}
		internal DataViewBehavior ViewBehavior { get; private set; }
		/// <summary>
		/// A view with no DataControl counts as loading, so code that checks this treats it as not
		/// yet ready.
		/// </summary>
		protected virtual bool IsLoading { get { return DataControl == null || DataControl.IsLoading; } }
		[System.ComponentModel.Browsable(false)]
		public FrameworkElement ScrollContentPresenter { get; protected internal set; }
		internal bool UseMouseUpFocusedEditorShowModeStrategy { get { return ViewBehavior.UseMouseUpFocusedEditorShowModeStrategy || IsDataViewDragDropManagerAttached(); } }
		/// <summary>
		/// When AllowDragDropOnRootView is true, the manager is reported as attached without
		/// checking. Otherwise the DataControl is asked, and the answer falls back to false when
		/// DataControl is null.
		/// </summary>
		bool IsDataViewDragDropManagerAttached() {
			if(!AllowDragDropOnRootView)
				return DataControl.Return(d => DataViewDragDropManagerHelper.GetIsAttached(d), () => false);
			return true;
		}
		internal bool HasCellEditorError {
			get {
				// All three conditions must hold: a validation error exists, it is a
				// RowValidationError, and it is marked as a cell error.
				return HasValidationError && ValidationError is RowValidationError && ((RowValidationError)ValidationError).IsCellError;
			}
		}
		internal IList<ColumnBase> VisibleColumnsCore {
			get { return visibleColumnsCore; }
			// After the new list is pushed to SetVisibleColumns, a current column that is no
			// longer in it is cleared. This happens before InitializeCurrentColumn, so
			// initialization never sees a current column that the new list lacks.
			set {
				visibleColumnsCore = value;
				SetVisibleColumns(visibleColumnsCore);
				if(DataControl != null) {
					if(DataControl.CurrentColumn != null && !visibleColumnsCore.Contains(DataControl.CurrentColumn)) {
						DataControl.CurrentColumn = null;
					}
					DataControl.InitializeCurrentColumn();
				}
			}
		}
		internal IEnumerable<ColumnBase> PrintableColumns {
			get {
				// The query is deferred: each enumeration reads the VisibleColumnsCore list of
				// that moment and skips columns that do not allow printing.
				return VisibleColumnsCore.Where(column => column.AllowPrinting);
			}
		}
		protected internal bool IsDesignTime { get { return DesignerProperties.GetIsInDesignMode(this); } }
		/// <summary>
		/// int.MinValue is the sentinel for "no focused row"; copying and header text use the same
		/// value.
		/// </summary>
		internal bool IsInvalidFocusedRowHandle { get { return FocusedRowHandle == int.MinValue; } }
		/// <summary>
		/// Returns null when there is no DataControl, which is why IsFirstRow and IsLastRow test it
		/// before use.
		/// </summary>
		protected internal virtual DataProviderBase DataProviderBase {
			get {
				if(DataControl == null) return null;
				return DataControl.DataProviderBase;
			}
		}
		protected internal ColumnBase CheckBoxSelectorColumn { get; protected set; }
		protected internal virtual bool IsCheckBoxSelectorColumnVisible { get { return false; } }
		protected internal virtual bool ShowGroupedColumnsCore { get { return false; } }
		protected internal virtual Orientation OrientationCore { get { return Orientation.Vertical; } }
		internal IScrollInfoOwner ScrollInfoOwner { get; set; }
		internal DataPresenterBase DataPresenter { get { return ScrollInfoOwner as DataPresenterBase; } }
		internal DataPresenterBase RootDataPresenter { get { return RootView.DataPresenter; } }
		internal virtual bool AllowFixedGroupsCore { get { return false; } }
		internal virtual bool AllowPartialGroupingCore { get { return false; } }
		internal bool LockEditorClose { get; set; }
		[
DXDescription("DevExpress.Garsator.Grid.DataViewBase,HeadersData")]
		public HeadersData HeadersData {
			// This and the container properties below forward to visualDataTreeBuilder, which owns
			// the header data, the node containers and the row nodes keyed by row handle.
			get { return visualDataTreeBuilder.HeadersData; }
		}
		internal VisualDataTreeBuilder VisualDataTreeBuilder { get { return visualDataTreeBuilder; } }
		protected internal DetailNodeContainer RootNodeContainer { get { return visualDataTreeBuilder.RootNodeContainer; } }
		internal MasterNodeContainer MasterRootNodeContainer { get { return visualDataTreeBuilder.MasterRootNodeContainer; } }
		[
DXDescription("DevExpress.Garsator.Grid.DataViewBase,RootRowsContainer")]
		public DetailRowsContainer RootRowsContainer { get { return visualDataTreeBuilder.RootRowsContainer; } }
		public MasterRowsContainer MasterRootRowsContainer { get { return visualDataTreeBuilder.MasterRootRowsContainer; } }
		protected internal Dictionary<int, DataRowNode> Nodes { get { return visualDataTreeBuilder.Nodes; } }
		/// <summary>
		/// Only one view in the hierarchy is the FocusedView of the master root container, so at
		/// most one view returns true here.
		/// </summary>
		public bool IsFocusedView { get { return MasterRootRowsContainer.FocusedView == this; } }
		/// <summary>
		/// With no DataControl an empty collection is returned instead of null, so callers such as
		/// CreateAutoFilterCriteria can test Count directly.
		/// </summary>
		internal IColumnCollection ColumnsCore {
			get {
				if(DataControl == null)
					return emptyColumns;
				return DataControl.ColumnsCore;
			}
		}
		internal InplaceEditorOwnerBase InplaceEditorOwner { get; set; }
		protected internal bool EditorSetInactiveAfterClick { get; set; }
		/// <summary>
		/// The selection anchors are stored on RootView, so a detail view reads and writes the same
		/// anchor as the root and as every other view.
		/// </summary>
		internal SelectionAnchorCell SelectionAnchor { get { return RootView.selectionAnchorCore; } set { RootView.selectionAnchorCore = value; } }
		internal SelectionAnchorCell SelectionOldCell { get { return RootView.selectionOldCellCore; } set { RootView.selectionOldCellCore = value; } }
		internal StartPointSelectionRectangleInfo SelectionRectangleAnchor { get { return RootView.selectionRectangleAnchorCore; } set { RootView.selectionRectangleAnchorCore= value; } }
		internal FrameworkElement RootBandsContainer { get; set; }
		internal FrameworkElement HeadersPanel { get; set; }
		/// <summary>
		/// Every view in the hierarchy uses the root view's single ImmediateActionsManager.
		/// </summary>
		internal ImmediateActionsManager ImmediateActionsManager { get { return RootView.immediateActionsManager; } }
		protected internal bool IsColumnFilterOpened {
			get {
				return isColumnFilterOpened;
			}
			set {
				// Assigning the current value again does nothing, so OnIsColumnFilterOpenedChanged
				// runs only when the value really changes.
				if(isColumnFilterOpened == value) return;
				isColumnFilterOpened = value;
				OnIsColumnFilterOpenedChanged();
			}
		}
	}
}
