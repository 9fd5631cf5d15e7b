/*
 * Declares the public face of a grid view control: typed property wrappers over dependency
 * properties, plus accessors for routed events. Most property getters call GetValue and cast to
 * the declared type, and setters call SetValue. Read-only properties write through a
 * DependencyPropertyKey behind a restricted setter, so outside callers can only read them. Events
 * keep their handlers with AddHandler and RemoveHandler on the matching routed event rather than
 * in delegate fields. Two computed clipboard properties let DataControl.ClipboardCopyMode override
 * the obsolete view-level clipboard flags, and SetActiveEditor keeps ActiveEditor, IsEditing and
 * incremental search in step as an in-place editor opens or closes.
 */
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Printing;
using DevExpress.Utils.KeyboardHandler;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Serializing.Helpers;
using DevExpress.Garsator.Bars;
using DevExpress.Garsator.Core;
using DevExpress.Garsator.Core.Keyboard;
using DevExpress.Garsator.Core.Native;
using DevExpress.Garsator.Core.Serialization;
using DevExpress.Garsator.Core.Serialization.Registrators;
using DevExpress.Garsator.Editors;
using DevExpress.Garsator.Editors.Helpers;
using DevExpress.Garsator.Editors.Objects;
using DevExpress.Garsator.Grid;
using DevExpress.Garsator.Grid.Native;
using DevExpress.Garsator.LayoutControl;
using DevExpress.Garsator.Printing;
using DevExpress.Garsator.Utils;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace DevExpress.Garsator.Grid {
	public abstract partial class DataViewBase : Control, ILogicalOwner, IColumnOwnerBase, DevExpress.Garsator.Grid.Native.IConvertClonePropertyValue, IPrintableControl, IRightToLeftSupport, INotifyPropertyChanged {
		/// <summary>
		/// Template held in ExtendedColumnChooserTemplateProperty; a null value passes the
		/// reference cast unchanged. Like several view properties here, it carries
		/// CloneDetailMode.Skip.
		/// </summary>
		[
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,ExtendedColumnChooserTemplate"),
		Category("Appearance "),
		Native.CloneDetailMode(Native.CloneDetailMode.Skip)
		]
		public ControlTemplate ExtendedColumnChooserTemplate {
			get { return (ControlTemplate)GetValue(ExtendedColumnChooserTemplateProperty); }
			set { SetValue(ExtendedColumnChooserTemplateProperty, value); }
		}
		/// <summary>
		/// Counterpart of ExtendedColumnChooserTemplate, stored in ColumnChooserTemplateProperty
		/// and also marked CloneDetailMode.Skip.
		/// </summary>
		[
		Category("Appearance "),
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,ColumnChooserTemplate"),
		Native.CloneDetailMode(Native.CloneDetailMode.Skip)
		]
		public ControlTemplate ColumnChooserTemplate {
			get { return (ControlTemplate)GetValue(ColumnChooserTemplateProperty); }
			set { SetValue(ColumnChooserTemplateProperty, value); }
		}
		/// <summary>
		/// Public read, but the protected setter writes through
		/// ActualColumnChooserTemplatePropertyKey, so only this class and derived views can change
		/// the value. A SetValue call on ActualColumnChooserTemplateProperty from outside would be
		/// rejected by WPF.
		/// </summary>
		[
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,ActualColumnChooserTemplate")
		]
		public ControlTemplate ActualColumnChooserTemplate {
			get { return (ControlTemplate)GetValue(ActualColumnChooserTemplateProperty); }
			protected set { SetValue(ActualColumnChooserTemplatePropertyKey, value); }
		}
		/// <summary>
		/// Writable flag hidden from the designer property grid by Browsable(false). The getter
		/// unboxes to bool.
		/// </summary>
		[Browsable(false)]
		public bool IsColumnChooserVisible {
			get { return (bool)GetValue(IsColumnChooserVisibleProperty); }
			set { SetValue(IsColumnChooserVisibleProperty, value); }
		}
		[
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,ColumnHeaderDragIndicatorTemplate"),
		Category("Appearance ")
		]
		public DataTemplate ColumnHeaderDragIndicatorTemplate {
			get { return (DataTemplate)GetValue(ColumnHeaderDragIndicatorTemplateProperty); }
			set { SetValue(ColumnHeaderDragIndicatorTemplateProperty, value); }
		}
		/// <summary>
		/// Read-only collection whose setter is protected internal and goes through
		/// ColumnChooserColumnsPropertyKey. Both the property and its setter accept the collection
		/// reference as given. ShouldSerializeColumnChooserColumns below keeps it out of saved
		/// XAML.
		/// </summary>
		[
		Browsable(false),
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,ColumnChooserColumns")
		]
		public ReadOnlyCollection<ColumnBase> ColumnChooserColumns {
			get { return (ReadOnlyCollection<ColumnBase>)GetValue(ColumnChooserColumnsProperty); }
			protected internal set { SetValue(ColumnChooserColumnsPropertyKey, value); }
		}
		/// <summary>
		/// Minimum width value with a protected setter through its property key, so it is read-only
		/// to consumers; the getter unboxes to double.
		/// </summary>
		[Browsable(false)]
		public double ScrollableAreaMinWidth {
			get { return (double)GetValue(ScrollableAreaMinWidthProperty); }
			protected set { SetValue(ScrollableAreaMinWidthPropertyKey, value); }
		}
		/// <summary>
		/// Index unboxed as int; hidden from both the property grid and designer serialization, and
		/// skipped by CloneDetailMode.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Native.CloneDetailMode(Native.CloneDetailMode.Skip)
		]
		public int TopRowIndex {
			get { return (int)GetValue(TopRowIndexProperty); }
			set { SetValue(TopRowIndexProperty, value); }
		}
		/// <summary>
		/// Behaviour flag hidden from designer serialization and marked CloneDetailMode.Skip; the
		/// getter unboxes to bool.
		/// </summary>
		[
		Category("Options Behavior"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Native.CloneDetailMode(Native.CloneDetailMode.Skip)
		]
		public bool AllowLeaveFocusOnTab {
			get { return (bool)GetValue(AllowLeaveFocusOnTabProperty); }
			set { SetValue(AllowLeaveFocusOnTabProperty, value); }
		}
		/// <summary>
		/// One of the behaviour options marked XtraSerializableProperty; stored as a double, so
		/// fractional line counts are accepted by the wrapper itself.
		/// </summary>
		[
		XtraSerializableProperty,
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,WheelScrollLines"),
		Category("Options Behavior")
		]
		public double WheelScrollLines {
			get { return (double)GetValue(WheelScrollLinesProperty); }
			set { SetValue(WheelScrollLinesProperty, value); }
		}
		/// <summary>
		/// Also XtraSerializableProperty; the wrapper passes any double through to SetValue without
		/// range checks of its own.
		/// </summary>
		[
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,TouchScrollThreshold"),
		Category("Options Behavior"),
		XtraSerializableProperty
		]
		public double TouchScrollThreshold {
			get { return (double)GetValue(TouchScrollThresholdProperty); }
			set { SetValue(TouchScrollThresholdProperty, value); }
		}
		[
		Category("Options Behavior"),
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,ColumnFilterPopupMode"),
		XtraSerializableProperty
		]
		public ColumnFilterPopupMode ColumnFilterPopupMode {
			get { return (ColumnFilterPopupMode)GetValue(ColumnFilterPopupModeProperty); }
			set { SetValue(ColumnFilterPopupModeProperty, value); }
		}
		[
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,ImmediateUpdateRowPosition"),
		Category("Appearance ")
		]
		public bool ImmediateUpdateRowPosition {
			get { return (bool)GetValue(ImmediateUpdateRowPositionProperty); }
			set { SetValue(ImmediateUpdateRowPositionProperty, value); }
		}
		/// <summary>
		/// Stored and returned as a plain object with no cast, so any content type is accepted; it
		/// carries both GridUIProperty and XtraSerializableProperty.
		/// </summary>
		[
		Category("Master-Detail"),
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,DetailHeaderContent"),
		GridUIProperty,
		XtraSerializableProperty
		]
		public object DetailHeaderContent {
			get { return GetValue(DetailHeaderContentProperty); }
			set { SetValue(DetailHeaderContentProperty, value); }
		}
		/// <summary>
		/// Enum value unboxed from ItemsSourceErrorInfoShowModeProperty; marked
		/// XtraSerializableProperty.
		/// </summary>
		[
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,ItemsSourceErrorInfoShowMode"),
		Category("Options Behavior"),
		XtraSerializableProperty
		]
		public ItemsSourceErrorInfoShowMode ItemsSourceErrorInfoShowMode {
			get { return (ItemsSourceErrorInfoShowMode)GetValue(ItemsSourceErrorInfoShowModeProperty); }
			set { SetValue(ItemsSourceErrorInfoShowModeProperty, value); }
		}
		/// <summary>
		/// WPF's XAML writer looks for a ShouldSerialize method named after the property that takes
		/// a XamlDesignerSerializationManager. Returning false unconditionally means
		/// ColumnChooserColumns is never written to XAML, whatever it holds.
		/// </summary>
		[Browsable(false)]
		public bool ShouldSerializeColumnChooserColumns(XamlDesignerSerializationManager manager) {
			return false;
		}
		/// <summary>
		/// Same pattern for the ColumnChooserColumnsSortOrderComparer name: it always returns
		/// false, so that property is left out of XAML output.
		/// </summary>
		[Browsable(false)]
		public bool ShouldSerializeColumnChooserColumnsSortOrderComparer(XamlDesignerSerializationManager manager) {
			return false;
		}
		/// <summary>
		/// Routed-event accessor: handlers go into the element's routed handler store for
		/// RowAnimationBeginEvent, so they fire when that routed event is raised on or routed
		/// through this view.
		/// </summary>
		public event RowAnimationEventHandler RowAnimationBegin {
			add { AddHandler(RowAnimationBeginEvent, value); }
			remove { RemoveHandler(RowAnimationBeginEvent, value); }
		}
		/// <summary>
		/// Setter of the ColumnHeaderDragIndicatorSize attached property, usable on any
		/// DependencyObject. A null element throws ArgumentNullException naming "element" instead
		/// of failing inside SetValue.
		/// </summary>
		public static void SetColumnHeaderDragIndicatorSize(DependencyObject element, double value) {
			if(element == null) throw new ArgumentNullException("element");
			element.SetValue(ColumnHeaderDragIndicatorSizeProperty, value);
		}
		/// <summary>
		/// Matching attached getter with the same null check; the stored value is unboxed to
		/// double.
		/// </summary>
		public static double GetColumnHeaderDragIndicatorSize(DependencyObject element) {
			if(element == null) throw new ArgumentNullException("element");
			return (double)element.GetValue(ColumnHeaderDragIndicatorSizeProperty);
		}
		/// <summary>
		/// The setter is private and writes through ActiveEditorPropertyKey. Within this class it
		/// is assigned in SetActiveEditor, which keeps it paired with IsEditing.
		/// </summary>
		[
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,ActiveEditor")
		]
		public BaseEdit ActiveEditor {
			get { return (BaseEdit)GetValue(ActiveEditorProperty); }
			private set { SetValue(ActiveEditorPropertyKey, value); }
		}
		/// <summary>
		/// Enum option marked XtraSerializableProperty; the getter unboxes to EditorShowMode.
		/// </summary>
		[
		XtraSerializableProperty,
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,EditorShowMode"),
		Category("Options Behavior")
		]
		public EditorShowMode EditorShowMode {
			get { return (EditorShowMode)GetValue(EditorShowModeProperty); }
			set { SetValue(EditorShowModeProperty, value); }
		}
		/// <summary>
		/// Takes the editor currently held by InplaceEditorOwner, unwraps it through
		/// BaseEditHelper.GetBaseEdit and casts it to BaseEdit. A null result ends editing; a
		/// non-null object that is not a BaseEdit makes the cast throw InvalidCastException.
		/// </summary>
		internal void SetActiveEditor() { SetActiveEditor((BaseEdit)BaseEditHelper.GetBaseEdit(InplaceEditorOwner.ActiveEditor)); }
		/// <summary>
		/// IsEditing is derived from the argument, so the two properties always agree after the
		/// call. Passing null gives IsEditing false and ActiveEditor null; any editor gives true
		/// and that editor. Incremental search is reset on every call, both when editing starts and
		/// when it ends.
		/// </summary>
		internal void SetActiveEditor(BaseEdit baseEdit) {
			IsEditing = baseEdit != null;
			ActiveEditor = baseEdit;
			ResetIncrementalSearch();
		}
		[
		XtraSerializableProperty,
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,NavigationStyle"),
		Category("Options Behavior"),
		Native.CloneDetailMode(Native.CloneDetailMode.Skip)
		]
		public GridViewNavigationStyle NavigationStyle {
			get { return (GridViewNavigationStyle)GetValue(NavigationStyleProperty); }
			set { SetValue(NavigationStyleProperty, value); }
		}
		[
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,ShowFocusedRectangle"),
		Category("Appearance ")
		]
		public bool ShowFocusedRectangle {
			get { return (bool)GetValue(ShowFocusedRectangleProperty); }
			set { SetValue(ShowFocusedRectangleProperty, value); }
		}
		[
		Category("Appearance "),
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,FocusedCellBorderTemplate")
		]
		public ControlTemplate FocusedCellBorderTemplate {
			get { return (ControlTemplate)GetValue(FocusedCellBorderTemplateProperty); }
			set { SetValue(FocusedCellBorderTemplateProperty, value); }
		}
		[Category("Appearance ")]
		public ControlTemplate FocusedGroupRowBorderTemplate {
			get { return (ControlTemplate)GetValue(FocusedGroupRowBorderTemplateProperty); }
			set { SetValue(FocusedGroupRowBorderTemplateProperty, value); }
		}
		[
		Category("Options Copy"),
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false),
		Obsolete("Use the DataControlBase.ClipboardCopyMode property instead")
		]
		public bool ClipboardCopyWithHeaders {
			get { return (bool)GetValue(ClipboardCopyWithHeadersProperty); }
			set { SetValue(ClipboardCopyWithHeadersProperty, value); }
		}
		/// <summary>
		/// Resolves the effective copy-with-headers setting. When a DataControl exists and its
		/// ClipboardCopyMode is not Default, that mode decides: IncludeHeader gives true and any
		/// other non-Default mode gives false. For example, mode None yields false even if
		/// ClipboardCopyWithHeaders is true. Without a DataControl, or with Default, the view-level
		/// value is used.
		/// </summary>
		protected internal virtual bool ActualClipboardCopyWithHeaders {
			get {
#pragma warning disable CS0618
				if(DataControl != null && DataControl.ClipboardCopyMode != ClipboardCopyMode.Default)
					return DataControl.ClipboardCopyMode == ClipboardCopyMode.IncludeHeader;
#pragma warning restore
				// Fallback reads ClipboardCopyWithHeadersProperty directly rather than the
				// obsolete ClipboardCopyWithHeaders wrapper.
				return (bool)GetValue(ClipboardCopyWithHeadersProperty);
			}
		}
		[
		Category("Options Copy"),
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false),
		Obsolete("Use the DataControlBase.ClipboardCopyMode property instead")
		]
		public bool ClipboardCopyAllowed {
			get { return (bool)GetValue(ClipboardCopyAllowedProperty); }
			set { SetValue(ClipboardCopyAllowedProperty, value); }
		}
		/// <summary>
		/// Same precedence as ActualClipboardCopyWithHeaders, with a different test: a non-Default
		/// DataControl.ClipboardCopyMode allows copying unless it is None. So IncludeHeader gives
		/// true and None gives false; otherwise the view-level ClipboardCopyAllowed value applies.
		/// </summary>
		protected internal virtual bool ActualClipboardCopyAllowed {
			get {
#pragma warning disable CS0618
				if(DataControl != null && DataControl.ClipboardCopyMode != ClipboardCopyMode.Default)
					return DataControl.ClipboardCopyMode != ClipboardCopyMode.None;
#pragma warning restore
				return (bool)GetValue(ClipboardCopyAllowedProperty);
			}
		}
		/// <summary>
		/// The private setter through IsKeyboardFocusWithinViewPropertyKey means the focus state is
		/// maintained by this class and only read by others; it is hidden from designer
		/// serialization.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsKeyboardFocusWithinView {
			get { return (bool)GetValue(IsKeyboardFocusWithinViewProperty); }
			private set { SetValue(IsKeyboardFocusWithinViewPropertyKey, value); }
		}
		/// <summary>
		/// Obsolete row value, stored and returned untyped with no cast, and skipped by
		/// CloneDetailMode.
		/// </summary>
		[
		Category("Data"), Native.CloneDetailMode(Native.CloneDetailMode.Skip),
		Obsolete("Use the DataControlBase.SelectedItem/DataControlBase.CurrentItem property instead")
		]
		public object FocusedRow {
			get { return GetValue(FocusedRowProperty); }
			set { SetValue(FocusedRowProperty, value); }
		}
		[Category("Appearance ")]
		public bool IsSynchronizedWithCurrentItem {
			get { return (bool)GetValue(IsSynchronizedWithCurrentItemProperty); }
			set { SetValue(IsSynchronizedWithCurrentItemProperty, value); }
		}
		/// <summary>
		/// Row data object with an internal setter via FocusedRowDataPropertyKey: assembly code may
		/// update it, while outside callers can only read it.
		/// </summary>
		[DXDescription("DevExpress.Garsator.Grid.DataViewBase,FocusedRowData")]
		public RowData FocusedRowData {
			get { return (RowData)GetValue(FocusedRowDataProperty); }
			internal set { SetValue(FocusedRowDataPropertyKey, value); }
		}
		/// <summary>
		/// Factory reference cast from ColumnChooserFactoryProperty; null passes through the cast.
		/// It is hidden and skipped by CloneDetailMode.
		/// </summary>
		[Browsable(false), Native.CloneDetailMode(Native.CloneDetailMode.Skip)]
		public IColumnChooserFactory ColumnChooserFactory {
			get { return (IColumnChooserFactory)GetValue(ColumnChooserFactoryProperty); }
			set { SetValue(ColumnChooserFactoryProperty, value); }
		}
		/// <summary>
		/// Internal setter through its property key, so scroll bar visibility is reported to
		/// consumers rather than set by them.
		/// </summary>
		[Browsable(false), Native.CloneDetailMode(Native.CloneDetailMode.Skip)]
		public bool IsHorizontalScrollBarVisible {
			get { return (bool)GetValue(IsHorizontalScrollBarVisibleProperty); }
			internal set { SetValue(IsHorizontalScrollBarVisiblePropertyKey, value); }
		}
		/// <summary>
		/// Same read-only-to-consumers pattern via IsTouchScrollBarsModePropertyKey.
		/// </summary>
		[Browsable(false), Native.CloneDetailMode(Native.CloneDetailMode.Skip)]
		public bool IsTouchScrollBarsMode {
			get { return (bool)GetValue(IsTouchScrollBarsModeProperty); }
			internal set { SetValue(IsTouchScrollBarsModePropertyKey, value); }
		}
		/// <summary>
		/// Hidden from designer serialization but marked XtraSerializableProperty with
		/// XtraSerializationVisibility.Content and GridUIProperty, so layout serialization treats
		/// the state object through its content.
		/// </summary>
		[
		Browsable(false), Native.CloneDetailMode(Native.CloneDetailMode.Skip),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		XtraSerializableProperty(XtraSerializationVisibility.Content),
		GridUIProperty
		]
		public IColumnChooserState ColumnChooserState {
			get { return (IColumnChooserState)GetValue(ColumnChooserStateProperty); }
			set { SetValue(ColumnChooserStateProperty, value); }
		}
		[
		Category("Appearance "),
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,CellTemplate")
		]
		public DataTemplate CellTemplate {
			get { return (DataTemplate)GetValue(CellTemplateProperty); }
			set { SetValue(CellTemplateProperty, value); }
		}
		[
		Category("Appearance "),
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,CellTemplateSelector"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public DataTemplateSelector CellTemplateSelector {
			get { return (DataTemplateSelector)GetValue(CellTemplateSelectorProperty); }
			set { SetValue(CellTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// Routed-event accessor for ShowFilterPopupEvent; handlers are kept per element, not in a
		/// field.
		/// </summary>
		[Category("Options Filter")]
		public event FilterPopupEventHandler ShowFilterPopup {
			add { AddHandler(ShowFilterPopupEvent, value); }
			remove { RemoveHandler(ShowFilterPopupEvent, value); }
		}
		/// <summary>
		/// Obsolete, hidden routed event; handlers still attach to PastingFromClipboardEvent.
		/// </summary>
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		Obsolete("Use the DataControlBase.PastingFromClipboard event")
		]
		public event PastingFromClipboardEventHandler PastingFromClipboard {
			add { AddHandler(PastingFromClipboardEvent, value); }
			remove { RemoveHandler(PastingFromClipboardEvent, value); }
		}
		[Category("Options Behavior")]
		public event UnboundExpressionEditorEventHandler UnboundExpressionEditorCreated {
			add { AddHandler(UnboundExpressionEditorCreatedEvent, value); }
			remove { RemoveHandler(UnboundExpressionEditorCreatedEvent, value); }
		}
		/// <summary>
		/// Duration struct unboxed from RowOpacityAnimationDurationProperty.
		/// </summary>
		[
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,RowOpacityAnimationDuration"),
		Category("Appearance ")
		]
		public Duration RowOpacityAnimationDuration {
			get { return (Duration)GetValue(RowOpacityAnimationDurationProperty); }
			set { SetValue(RowOpacityAnimationDurationProperty, value); }
		}
		[
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,AutoScrollOnSorting"),
		Category("Options View")
		]
		public bool AutoScrollOnSorting {
			get { return (bool)GetValue(AutoScrollOnSortingProperty); }
			set { SetValue(AutoScrollOnSortingProperty, value); }
		}
		/// <summary>
		/// Plain field, not a dependency property, so changes raise no property-change
		/// notification. SetActiveEditor does not touch it, so it is not kept in step with
		/// IsEditing by that method.
		/// </summary>
		bool isEditingCore = false;
		internal bool IsEditingCore { get { return isEditingCore; } private set { isEditingCore = value; } }
		/// <summary>
		/// Read-only to consumers; set internally through IsEditingPropertyKey, and SetActiveEditor
		/// sets it from whether an editor is present.
		/// </summary>
		[DXDescription("DevExpress.Garsator.Grid.DataViewBase,IsEditing")]
		public bool IsEditing {
			get { return (bool)GetValue(IsEditingProperty); }
			internal set { SetValue(IsEditingPropertyKey, value); }
		}
		/// <summary>
		/// Internal setter via key; consumers can observe whether the focused row is modified but
		/// cannot set it.
		/// </summary>
		[DXDescription("DevExpress.Garsator.Grid.DataViewBase,IsFocusedRowModified")]
		public bool IsFocusedRowModified {
			get { return (bool)GetValue(IsFocusedRowModifiedProperty); }
			internal set { SetValue(IsFocusedRowModifiedPropertyKey, value); }
		}
		[
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,FilterEditorShowOperandTypeIcon"),
		Category("Options Filter")
		]
		public bool FilterEditorShowOperandTypeIcon {
			get { return (bool)GetValue(FilterEditorShowOperandTypeIconProperty); }
			set { SetValue(FilterEditorShowOperandTypeIconProperty, value); }
		}
		[
		Category("Options Behavior"),
		XtraSerializableProperty,
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,ShowValidationAttributeErrors")
		]
		public bool ShowValidationAttributeErrors {
			get { return (bool)GetValue(ShowValidationAttributeErrorsProperty); }
			set { SetValue(ShowValidationAttributeErrorsProperty, value); }
		}
		/// <summary>
		/// Private setter: the effective filter panel visibility is computed inside this class,
		/// with ShowFilterPanelMode among the settings it can read.
		/// </summary>
		[DXDescription("DevExpress.Garsator.Grid.DataViewBase,ActualShowFilterPanel")]
		public bool ActualShowFilterPanel {
			get { return (bool)GetValue(ActualShowFilterPanelProperty); }
			private set { SetValue(ActualShowFilterPanelPropertyKey, value); }
		}
		/// <summary>
		/// Display text with a private setter via FilterPanelTextPropertyKey; the reference cast
		/// returns null when no text is stored.
		/// </summary>
		[DXDescription("DevExpress.Garsator.Grid.DataViewBase,FilterPanelText")]
		public string FilterPanelText {
			get { return (string)GetValue(FilterPanelTextProperty); }
			private set { SetValue(FilterPanelTextPropertyKey, value); }
		}
		/// <summary>
		/// Enum option marked XtraSerializableProperty.
		/// </summary>
		[
		XtraSerializableProperty,
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,ShowFilterPanelMode"),
		Category("Options View")
		]
		public ShowFilterPanelMode ShowFilterPanelMode {
			get { return (ShowFilterPanelMode)GetValue(ShowFilterPanelModeProperty); }
			set { SetValue(ShowFilterPanelModeProperty, value); }
		}
		/// <summary>
		/// Flag marked XtraSerializableProperty; the getter unboxes to bool.
		/// </summary>
		[
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,ShowTotalSummary"),
		XtraSerializableProperty,
		Category("Options View")
		]
		public bool ShowTotalSummary {
			get { return (bool)GetValue(ShowTotalSummaryProperty); }
			set { SetValue(ShowTotalSummaryProperty, value); }
		}
		/// <summary>
		/// Flag marked XtraSerializableProperty; the getter unboxes to bool.
		/// </summary>
		[
		XtraSerializableProperty,
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,ShowColumnHeaders"),
		Category("Options View")
		]
		public bool ShowColumnHeaders {
			get { return (bool)GetValue(ShowColumnHeadersProperty); }
			set { SetValue(ShowColumnHeadersProperty, value); }
		}
		[
		Category("Appearance "),
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,TotalSummaryContentStyle")
		]
		public Style TotalSummaryContentStyle {
			get { return (Style)GetValue(TotalSummaryContentStyleProperty); }
			set { SetValue(TotalSummaryContentStyleProperty, value); }
		}
		[
		Category("Appearance "),
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,ColumnHeaderContentStyle")
		]
		public Style ColumnHeaderContentStyle {
			get { return (Style)GetValue(ColumnHeaderContentStyleProperty); }
			set { SetValue(ColumnHeaderContentStyleProperty, value); }
		}
		[Category("Appearance ")]
		public Style ColumnHeaderImageStyle {
			get { return (Style)GetValue(ColumnHeaderImageStyleProperty); }
			set { SetValue(ColumnHeaderImageStyleProperty, value); }
		}
		[
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,CellStyle"),
		Category("Appearance ")
		]
		public Style CellStyle {
			get { return (Style)GetValue(CellStyleProperty); }
			set { SetValue(CellStyleProperty, value); }
		}
		[
		Category("Appearance "),
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,TotalSummaryItemTemplate")
		]
		public DataTemplate TotalSummaryItemTemplate {
			get { return (DataTemplate)GetValue(TotalSummaryItemTemplateProperty); }
			set { SetValue(TotalSummaryItemTemplateProperty, value); }
		}
		/// <summary>
		/// Selector hidden from designer serialization; ActualTotalSummaryItemTemplateSelector
		/// exposes the effective selector.
		/// </summary>
		[
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,TotalSummaryItemTemplateSelector"),
		Category("Appearance "),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public DataTemplateSelector TotalSummaryItemTemplateSelector {
			get { return (DataTemplateSelector)GetValue(TotalSummaryItemTemplateSelectorProperty); }
			set { SetValue(TotalSummaryItemTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// Getter only, with no CLR setter at all, so its value is changed only through
		/// dependency-property machinery on ActualTotalSummaryItemTemplateSelectorProperty.
		/// </summary>
		[DXDescription("DevExpress.Garsator.Grid.DataViewBase,ActualTotalSummaryItemTemplateSelector")]
		public DataTemplateSelector ActualTotalSummaryItemTemplateSelector {
			get { return (DataTemplateSelector)GetValue(ActualTotalSummaryItemTemplateSelectorProperty); }
		}
		[
		Category("Appearance "),
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,HeaderTemplate")
		]
		public DataTemplate HeaderTemplate {
			get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
			set { SetValue(HeaderTemplateProperty, value); }
		}
		[
		DXDescription("DevExpress.Garsator.Grid.DataViewBase,FooterTemplate"),
		Category("Appearance ")
		]
		public DataTemplate FooterTemplate {
			get { return (DataTemplate)GetValue(FooterTemplateProperty); }
			set { SetValue(FooterTemplateProperty, value); }
		}
		/// <summary>
		/// Routed-event accessor for ShownColumnChooserEvent with plain RoutedEventHandler
		/// signature.
		/// </summary>
		[Category("OptionsCustomization")]
		public event RoutedEventHandler ShownColumnChooser {
			add { AddHandler(ShownColumnChooserEvent, value); }
			remove { RemoveHandler(ShownColumnChooserEvent, value); }
		}
		/// <summary>
		/// Routed-event accessor for HiddenColumnChooserEvent.
		/// </summary>
		[Category("OptionsCustomization")]
		public event RoutedEventHandler HiddenColumnChooser {
			add { AddHandler(HiddenColumnChooserEvent, value); }
			remove { RemoveHandler(HiddenColumnChooserEvent, value); }
		}
		/// <summary>
		/// Uses CancelRoutedEventHandler, so handlers receive cancellable arguments for
		/// BeforeLayoutRefreshEvent.
		/// </summary>
		public event CancelRoutedEventHandler BeforeLayoutRefresh {
			add { AddHandler(BeforeLayoutRefreshEvent, value); }
			remove { RemoveHandler(BeforeLayoutRefreshEvent, value); }
		}
		/// <summary>
		/// Routed-event accessor for CustomFilterDisplayTextEvent.
		/// </summary>
		[Category("Options Behavior")]
		public event CustomFilterDisplayTextEventHandler CustomFilterDisplayText {
			add { AddHandler(CustomFilterDisplayTextEvent, value); }
			remove { RemoveHandler(CustomFilterDisplayTextEvent, value); }
		}
		/// <summary>
		/// Routed-event accessor for FilterEditorCreatedEvent; handlers are stored per element like
		/// the other events here.
		/// </summary>
		[Category("Options Behavior")]
		public event FilterEditorEventHandler FilterEditorCreated {
			add { AddHandler(FilterEditorCreatedEvent, value); }
			remove { RemoveHandler(FilterEditorCreatedEvent, value); }
		}
	}
}
