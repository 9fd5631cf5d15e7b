/*
 * Exposes a grid view's column-header, menu, summary, printing, selection and search-panel
 * settings as CLR wrappers over WPF dependency properties, together with the view's events. Each
 * wrapper reads through GetValue and writes through SetValue, so its value comes from the
 * dependency property system and can be bound, styled or defaulted wherever the property is
 * registered. Two values, ActualShowPager and ActualShowSearchPanel, are public to read but
 * written only through a property key from inside the class hierarchy. Attributes drive tooling:
 * Category and DXDescription group and describe members for designers, XtraSerializableProperty
 * marks values for layout serialization, and Browsable, EditorBrowsable and
 * DesignerSerializationVisibility hide members from designers, IntelliSense or generated code.
 * Selection is not stored here; it is read from the data control or from the selection strategy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data.Filtering;
using DevExpress.Utils.Serializing;
using DevExpress.Garsator.Core.Serialization;
using DevExpress.Garsator.Editors;
using DevExpress.Garsator.Editors.Helpers;
using DevExpress.Printing.Core;
using DevExpress.Garsator.Grid.Native;
using DevExpress.Garsator.Printing;
using DevExpress.Garsator.Grid.Printing;
using DevExpress.Garsator.Core.Native;
using Dict = System.Collections.Generic.SortedList<object, object>;
using DevExpress.Garsator.Grid.DragDrop;

namespace DevExpress.Garsator.Grid {
	public abstract partial class DataViewBase {
		#region ColumnHeader
		/// <summary>
		/// The template and the selector below are separate dependency properties; this getter
		/// returns only what was set or bound on the template property and does not consult the
		/// selector.
		/// </summary>
		[Category("Appearance "), DXDescription("DevExpress.Garsator.Grid.DataViewBase,ColumnHeaderTemplate")]
		public DataTemplate ColumnHeaderTemplate { get { return (DataTemplate)GetValue(ColumnHeaderTemplateProperty); } set { SetValue(ColumnHeaderTemplateProperty, value); } }
		/// <summary>
		/// DesignerSerializationVisibility.Hidden keeps the designer from writing the selector into
		/// generated code, while the template above has no such attribute and can be written.
		/// </summary>
		[Category("Appearance "), DXDescription("DevExpress.Garsator.Grid.DataViewBase,ColumnHeaderTemplateSelector"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataTemplateSelector ColumnHeaderTemplateSelector { get { return (DataTemplateSelector)GetValue(ColumnHeaderTemplateSelectorProperty); } set { SetValue(ColumnHeaderTemplateSelectorProperty, value); } }
		/// <summary>
		/// The customization-area template and its selector form a second, independent pair
		/// alongside the header template pair above.
		/// </summary>
		[Category("Appearance "), DXDescription("DevExpress.Garsator.Grid.DataViewBase,ColumnHeaderCustomizationAreaTemplate")]
		public DataTemplate ColumnHeaderCustomizationAreaTemplate { get { return (DataTemplate)GetValue(ColumnHeaderCustomizationAreaTemplateProperty); } set { SetValue(ColumnHeaderCustomizationAreaTemplateProperty, value); } }
		[Category("Appearance "), DXDescription("DevExpress.Garsator.Grid.DataViewBase,ColumnHeaderCustomizationAreaTemplateSelector"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataTemplateSelector ColumnHeaderCustomizationAreaTemplateSelector { get { return (DataTemplateSelector)GetValue(ColumnHeaderCustomizationAreaTemplateSelectorProperty); } set { SetValue(ColumnHeaderCustomizationAreaTemplateSelectorProperty, value); } }
		/// <summary>
		/// The three menu flags carry XtraSerializableProperty, so each one is saved and restored
		/// with the layout rather than only living for the session.
		/// </summary>
		[XtraSerializableProperty, Category("Options Behavior"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,IsColumnMenuEnabled")]
		public bool IsColumnMenuEnabled { get { return (bool)GetValue(IsColumnMenuEnabledProperty); } set { SetValue(IsColumnMenuEnabledProperty, value); } }
		[XtraSerializableProperty, Category("Options Behavior"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,IsTotalSummaryMenuEnabled")]
		public bool IsTotalSummaryMenuEnabled { get { return (bool)GetValue(IsTotalSummaryMenuEnabledProperty); } set { SetValue(IsTotalSummaryMenuEnabledProperty, value); } }
		[XtraSerializableProperty, Category("Options Behavior"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,IsRowCellMenuEnabled")]
		public bool IsRowCellMenuEnabled { get { return (bool)GetValue(IsRowCellMenuEnabledProperty); } set { SetValue(IsRowCellMenuEnabledProperty, value); } }
		/// <summary>
		/// Both events forward to AddHandler and RemoveHandler, so handlers are stored as
		/// routed-event handlers on this element rather than in a delegate field, and they take
		/// part in WPF event routing.
		/// </summary>
		public event GridMenuEventHandler ShowGridMenu { add { this.AddHandler(ShowGridMenuEvent, value); } remove { this.RemoveHandler(ShowGridMenuEvent, value); } }
		public event ColumnHeaderClickEventHandler ColumnHeaderClick { add { this.AddHandler(ColumnHeaderClickEvent, value); } remove { this.RemoveHandler(ColumnHeaderClickEvent, value); } }
		[Category("Appearance "), DXDescription("DevExpress.Garsator.Grid.DataViewBase,ColumnHeaderToolTipTemplate")]
		public DataTemplate ColumnHeaderToolTipTemplate { get { return (DataTemplate)GetValue(ColumnHeaderToolTipTemplateProperty); } set { SetValue(ColumnHeaderToolTipTemplateProperty, value); } }
		/// <summary>
		/// Read-only dependency property: the setter writes through ActualShowPagerPropertyKey and
		/// is protected, so outside code can only read or bind to it while this class and derived
		/// views set it.
		/// </summary>
		public bool ActualShowPager { get { return (bool)GetValue(ActualShowPagerProperty); } protected set { SetValue(ActualShowPagerPropertyKey, value); } }
		#endregion
		#region Properties on NotifyPropertyChanged
		/// <summary>
		/// Field-like event: it holds null until a handler subscribes, so any code that raises it
		/// must check for null first.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// The setter is private, so only DataViewBase code can assign the command set; consumers
		/// can read or bind to it but cannot replace it.
		/// </summary>
		[DXDescription("DevExpress.Garsator.Grid.DataViewBase,Commands")]
		public DataViewCommandsBase Commands { get; private set; }
		[Category("Options View"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,SummariesIgnoreNullValues")]
		public bool SummariesIgnoreNullValues { get { return (bool)GetValue(SummariesIgnoreNullValuesProperty); } set { SetValue(SummariesIgnoreNullValuesProperty, value); } }
		[Category("Options Behavior")]
		public bool EnterMoveNextColumn { get { return (bool)GetValue(EnterMoveNextColumnProperty); } set { SetValue(EnterMoveNextColumnProperty, value); } }
		/// <summary>
		/// These three are plain CLR events, not routed events, so they do not bubble through the
		/// element tree and each stays null until something subscribes.
		/// </summary>
		public event CanSelectRowEventHandler CanSelectRow;
		public event CanUnselectRowEventHandler CanUnselectRow;
		public event SearchStringToFilterCriteriaEventHandler SearchStringToFilterCriteria;
		/// <summary>
		/// Browsable(false) hides the comparer from property grids; because it lives in a
		/// dependency property it can still be set in code or through a binding.
		/// </summary>
		[DevExpress.Garsator.Grid.Native.CloneDetailMode(CloneDetailMode.Skip), Browsable(false)]
		public IComparer<ColumnBase> ColumnChooserColumnsSortOrderComparer { get { return (IComparer<ColumnBase>)GetValue(ColumnChooserColumnsSortOrderComparerProperty); } set { SetValue(ColumnChooserColumnsSortOrderComparerProperty, value); } }
		/// <summary>
		/// ShowFixedTotalSummary is the only summary display flag in this group that is serialized;
		/// the two summary element styles below are not saved with the layout.
		/// </summary>
		[XtraSerializableProperty, Category("Options View"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,ShowFixedTotalSummary")]
		public bool ShowFixedTotalSummary { get { return (bool)GetValue(ShowFixedTotalSummaryProperty); } set { SetValue(ShowFixedTotalSummaryProperty, value); } }
		[Category("Options Copy"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,EnableImmediatePosting")]
		public bool EnableImmediatePosting { get { return (bool)GetValue(EnableImmediatePostingProperty); } set { SetValue(EnableImmediatePostingProperty, value); } }
		[Category("Options Behavior"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,AllowLeaveInvalidEditor")]
		public bool AllowLeaveInvalidEditor { get { return (bool)GetValue(AllowLeaveInvalidEditorProperty); } set { SetValue(AllowLeaveInvalidEditorProperty, value); } }
		/// <summary>
		/// TotalSummaryElementStyle and FixedTotalSummaryElementStyle are independent, so styling
		/// the regular total summary leaves the fixed total summary unchanged, and the reverse also
		/// holds.
		/// </summary>
		[Category("Appearance "), DXDescription("DevExpress.Garsator.Grid.DataViewBase,TotalSummaryElementStyle")]
		public Style TotalSummaryElementStyle { get { return (Style)GetValue(TotalSummaryElementStyleProperty); } set { SetValue(TotalSummaryElementStyleProperty, value); } }
		[Category("Appearance "), DXDescription("DevExpress.Garsator.Grid.DataViewBase,FixedTotalSummaryElementStyle")]
		public Style FixedTotalSummaryElementStyle { get { return (Style)GetValue(FixedTotalSummaryElementStyleProperty); } set { SetValue(FixedTotalSummaryElementStyleProperty, value); } }
		/// <summary>
		/// The print styles and templates in this group have no XtraSerializableProperty; only the
		/// three print flags further down are saved with the layout.
		/// </summary>
		[Category("Appearance Print"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,PrintHeaderTemplate")]
		public DataTemplate PrintHeaderTemplate { get { return (DataTemplate)GetValue(PrintHeaderTemplateProperty); } set { SetValue(PrintHeaderTemplateProperty, value); } }
		[Category("Appearance Print"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,PrintCellStyle")]
		public Style PrintCellStyle { get { return (Style)GetValue(PrintCellStyleProperty); } set { SetValue(PrintCellStyleProperty, value); } }
		[Category("Appearance Print"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,PrintRowIndentStyle")]
		public Style PrintRowIndentStyle { get { return (Style)GetValue(PrintRowIndentStyleProperty); } set { SetValue(PrintRowIndentStyleProperty, value); } }
		/// <summary>
		/// PrintSelectedRowsOnly, PrintTotalSummary and PrintFixedTotalSummary are the serialized
		/// print options; each is a plain bool read straight from its dependency property.
		/// </summary>
		[XtraSerializableProperty, Category("Options Print"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,PrintSelectedRowsOnly")]
		public bool PrintSelectedRowsOnly { get { return (bool)GetValue(PrintSelectedRowsOnlyProperty); } set { SetValue(PrintSelectedRowsOnlyProperty, value); } }
		[XtraSerializableProperty, Category("Options Print"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,PrintTotalSummary")]
		public bool PrintTotalSummary { get { return (bool)GetValue(PrintTotalSummaryProperty); } set { SetValue(PrintTotalSummaryProperty, value); } }
		[XtraSerializableProperty, Category("Options Print"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,PrintFixedTotalSummary")]
		public bool PrintFixedTotalSummary { get { return (bool)GetValue(PrintFixedTotalSummaryProperty); } set { SetValue(PrintFixedTotalSummaryProperty, value); } }
		/// <summary>
		/// Print summary styles mirror the on-screen pair above: one style for the regular total
		/// summary and one for the fixed total summary.
		/// </summary>
		[Category("Appearance Print"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,PrintTotalSummaryStyle")]
		public Style PrintTotalSummaryStyle { get { return (Style)GetValue(PrintTotalSummaryStyleProperty); } set { SetValue(PrintTotalSummaryStyleProperty, value); } }
		[Category("Appearance Print"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,PrintFixedTotalSummaryStyle")]
		public Style PrintFixedTotalSummaryStyle { get { return (Style)GetValue(PrintFixedTotalSummaryStyleProperty); } set { SetValue(PrintFixedTotalSummaryStyleProperty, value); } }
		[Category("Appearance Print"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,PrintFooterTemplate")]
		public DataTemplate PrintFooterTemplate { get { return (DataTemplate)GetValue(PrintFooterTemplateProperty); } set { SetValue(PrintFooterTemplateProperty, value); } }
		[Category("Appearance Print"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,PrintFixedFooterTemplate")]
		public DataTemplate PrintFixedFooterTemplate { get { return (DataTemplate)GetValue(PrintFixedFooterTemplateProperty); } set { SetValue(PrintFixedFooterTemplateProperty, value); } }
		/// <summary>
		/// Returns the backing field itself with no copy and has no setter, so callers cannot swap
		/// the list but can change the view's left fixed summaries by editing the returned list.
		/// </summary>
		[Category("Layout")]
		public IList<GridTotalSummaryData> FixedSummariesLeft { get { return fixedSummariesLeft; } }
		/// <summary>
		/// Same arrangement as FixedSummariesLeft, applied to the right-hand fixed summaries.
		/// </summary>
		[Category("Layout")]
		public IList<GridTotalSummaryData> FixedSummariesRight { get { return fixedSummariesRight; } }
		/// <summary>
		/// Internal accessor for the helper field, so grid code in this assembly reaches the
		/// fixed-summary helper without exposing it publicly.
		/// </summary>
		internal FixedSummariesHelper FixedSummariesHelper { get { return fixedSummariesHelper; } }
		/// <summary>
		/// The base view always answers false; a derived view can override this to return true.
		/// </summary>
		protected internal virtual bool ForceShowTotalSummaryColumnName { get { return false; } }
		/// <summary>
		/// Returns null when no DataControl is attached, otherwise the control's SelectedItems;
		/// Obsolete makes the compiler warn any caller that still uses it.
		/// </summary>
		[Obsolete("Use the DataControlBase.SelectedItems property instead"), Browsable(false)]
		public IList SelectedRows { get { return DataControl != null ? DataControl.SelectedItems : null; } }
		/// <summary>
		/// Still a working dependency property despite Obsolete, so bindings to it keep resolving
		/// while code that references it gets a compiler warning.
		/// </summary>
		[Obsolete("Use the DataControlBase.SelectedItems property instead"), Category("Options Selection"), DevExpress.Garsator.Grid.Native.CloneDetailMode(CloneDetailMode.Skip)]
		public IList SelectedRowsSource {
			get { return (IList)GetValue(SelectedRowsSourceProperty); }
			set { SetValue(SelectedRowsSourceProperty, value); }
		}
		/// <summary>
		/// Public virtual entry point hidden from IntelliSense; it delegates to
		/// GetSelectedRowHandlesCore, so an override here changes only callers of this method and
		/// not internal code that calls the Core method directly.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Obsolete("Use the DataControlBase.GetSelectedRowHandles method instead")]
		public virtual int[] GetSelectedRowHandles() { return GetSelectedRowHandlesCore(); }
		/// <summary>
		/// Asks the current SelectionStrategy for the selected row handles and adds no filtering or
		/// sorting of its own.
		/// </summary>
		internal int[] GetSelectedRowHandlesCore() { return SelectionStrategy.GetSelectedRows(); }
		/// <summary>
		/// Every search-panel setting from here to the end of the region carries
		/// XtraSerializableProperty, and every one except ActualShowSearchPanel also carries
		/// CloneDetailMode.Skip.
		/// </summary>
		[DevExpress.Garsator.Grid.Native.CloneDetailMode(CloneDetailMode.Skip), Category("Search Panel"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,ShowSearchPanelCloseButton"), XtraSerializableProperty]
		public bool ShowSearchPanelCloseButton { get { return (bool)GetValue(ShowSearchPanelCloseButtonProperty); } set { SetValue(ShowSearchPanelCloseButtonProperty, value); } }
		[DevExpress.Garsator.Grid.Native.CloneDetailMode(CloneDetailMode.Skip), Category("Search Panel"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,SearchPanelFindFilter"), XtraSerializableProperty]
		public FilterCondition SearchPanelFindFilter { get { return (FilterCondition)GetValue(SearchPanelFindFilterProperty); } set { SetValue(SearchPanelFindFilterProperty, value); } }
		/// <summary>
		/// SearchString is also tagged GridUIProperty, which no other property in this group
		/// carries.
		/// </summary>
		[DXDescription("DevExpress.Garsator.Grid.DataViewBase,SearchString"), DevExpress.Garsator.Grid.Native.CloneDetailMode(CloneDetailMode.Skip), Category("Search Panel"), GridUIProperty, XtraSerializableProperty]
		public string SearchString { get { return (string)GetValue(SearchStringProperty); } set { SetValue(SearchStringProperty, value); } }
		[DevExpress.Garsator.Grid.Native.CloneDetailMode(CloneDetailMode.Skip), Category("Search Panel"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,SearchPanelHighlightResults"), XtraSerializableProperty]
		public bool SearchPanelHighlightResults { get { return (bool)GetValue(SearchPanelHighlightResultsProperty); } set { SetValue(SearchPanelHighlightResultsProperty, value); } }
		[DevExpress.Garsator.Grid.Native.CloneDetailMode(CloneDetailMode.Skip), Category("Search Panel"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,ShowSearchPanelFindButton"), XtraSerializableProperty]
		public bool ShowSearchPanelFindButton { get { return (bool)GetValue(ShowSearchPanelFindButtonProperty); } set { SetValue(ShowSearchPanelFindButtonProperty, value); } }
		[DevExpress.Garsator.Grid.Native.CloneDetailMode(CloneDetailMode.Skip), Category("Search Panel"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,SearchPanelFindMode"), XtraSerializableProperty]
		public FindMode SearchPanelFindMode { get { return (FindMode)GetValue(SearchPanelFindModeProperty); } set { SetValue(SearchPanelFindModeProperty, value); } }
		[DevExpress.Garsator.Grid.Native.CloneDetailMode(CloneDetailMode.Skip), Category("Search Panel"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,ShowSearchPanelMRUButton"), XtraSerializableProperty]
		public bool ShowSearchPanelMRUButton { get { return (bool)GetValue(ShowSearchPanelMRUButtonProperty); } set { SetValue(ShowSearchPanelMRUButtonProperty, value); } }
		[DevExpress.Garsator.Grid.Native.CloneDetailMode(CloneDetailMode.Skip), Category("Search Panel"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,SearchPanelAllowFilter"), XtraSerializableProperty]
		public bool SearchPanelAllowFilter { get { return (bool)GetValue(SearchPanelAllowFilterProperty); } set { SetValue(SearchPanelAllowFilterProperty, value); } }
		[DevExpress.Garsator.Grid.Native.CloneDetailMode(CloneDetailMode.Skip), Category("Search Panel"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,SearchPanelCriteriaOperatorType"), XtraSerializableProperty]
		public CriteriaOperatorType SearchPanelCriteriaOperatorType { get { return (CriteriaOperatorType)GetValue(SearchPanelCriteriaOperatorTypeProperty); } set { SetValue(SearchPanelCriteriaOperatorTypeProperty, value); } }
		/// <summary>
		/// SearchColumns is kept as a single string rather than a list of columns; its format is
		/// not interpreted in this wrapper.
		/// </summary>
		[DevExpress.Garsator.Grid.Native.CloneDetailMode(CloneDetailMode.Skip), Category("Search Panel"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,SearchColumns"), XtraSerializableProperty]
		public string SearchColumns { get { return (string)GetValue(SearchColumnsProperty); } set { SetValue(SearchColumnsProperty, value); } }
		[DevExpress.Garsator.Grid.Native.CloneDetailMode(CloneDetailMode.Skip), Category("Search Panel"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,SearchPanelClearOnClose"), XtraSerializableProperty]
		public bool SearchPanelClearOnClose { get { return (bool)GetValue(SearchPanelClearOnCloseProperty); } set { SetValue(SearchPanelClearOnCloseProperty, value); } }
		/// <summary>
		/// ShowSearchPanelMode is the caller-facing setting; ActualShowSearchPanel below is the
		/// separate value that only this class writes.
		/// </summary>
		[DevExpress.Garsator.Grid.Native.CloneDetailMode(CloneDetailMode.Skip), Category("Search Panel"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,ShowSearchPanelMode"), XtraSerializableProperty]
		public ShowSearchPanelMode ShowSearchPanelMode { get { return (ShowSearchPanelMode)GetValue(ShowSearchPanelModeProperty); } set { SetValue(ShowSearchPanelModeProperty, value); } }
		/// <summary>
		/// The private setter writes through ActualShowSearchPanelPropertyKey, so through this
		/// property outside code, including subclasses, can only read or bind to the value; it is
		/// still marked serializable, and XtraResetProperty selects the
		/// BindingAndAnimationExpression reset mode.
		/// </summary>
		[XtraResetProperty(ResetPropertyMode.BindingAndAnimationExpression), DXDescription("DevExpress.Garsator.Grid.DataViewBase,ActualShowSearchPanel"), XtraSerializableProperty]
		public bool ActualShowSearchPanel {
			get { return (bool)GetValue(ActualShowSearchPanelProperty); }
			private set { SetValue(ActualShowSearchPanelPropertyKey, value); }
		}
		/// <summary>
		/// Plain int with no range check in this wrapper; any limits would have to come from the
		/// property's registration.
		/// </summary>
		[DevExpress.Garsator.Grid.Native.CloneDetailMode(CloneDetailMode.Skip), Category("Search Panel"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,SearchDelay"), XtraSerializableProperty]
		public int SearchDelay { get { return (int)GetValue(SearchDelayProperty); } set { SetValue(SearchDelayProperty, value); } }
		/// <summary>
		/// Nullable bool, so the property has three states: true, false and null. The getter casts
		/// to bool?, which lets a null value come back as null instead of failing the cast.
		/// </summary>
		[DevExpress.Garsator.Grid.Native.CloneDetailMode(CloneDetailMode.Skip), Category("Search Panel"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,SearchPanelImmediateMRUPopup"), XtraSerializableProperty]
		public bool? SearchPanelImmediateMRUPopup { get { return (bool?)GetValue(SearchPanelImmediateMRUPopupProperty); } set { SetValue(SearchPanelImmediateMRUPopupProperty, value); } }
		/// <summary>
		/// Uses the WPF HorizontalAlignment enum, so it accepts Left, Center, Right or Stretch.
		/// </summary>
		[DevExpress.Garsator.Grid.Native.CloneDetailMode(CloneDetailMode.Skip), Category("Search Panel"), DXDescription("DevExpress.Garsator.Grid.DataViewBase,SearchPanelHorizontalAlignment"), XtraSerializableProperty]
		public HorizontalAlignment SearchPanelHorizontalAlignment { get { return (HorizontalAlignment)GetValue(SearchPanelHorizontalAlignmentProperty); } set { SetValue(SearchPanelHorizontalAlignmentProperty, value); } }
		#endregion
	}
}
