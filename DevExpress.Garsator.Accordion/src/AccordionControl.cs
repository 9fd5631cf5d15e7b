/*
 * Hosts a hierarchical accordion navigation control whose items come either from an ItemsSource or
 * from the Items collection declared in markup (unbound mode). An AccordionDataController holds
 * the item tree, expand state and filter, and is rebuilt whenever the source, templates or
 * children rules change. The AccordionView renders containers and reports selection back, and
 * dependency-property callbacks keep SelectedItem, SelectedRootItem and the expand state
 * consistent. When the control is collapsed, a list of collapsed items and a popup show the
 * content. In NavigationPane mode an overflow control and an INavigatorClient surface pick one
 * root item at a time. Lockers stop these paths from feeding back into each other while one of
 * them updates the others.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.POCO;
using DevExpress.Garsator.Accordion.Native;
using DevExpress.Garsator.Accordion.Pages;
using DevExpress.Garsator.Accordion.Utils;
using DevExpress.Garsator.Bars;
using DevExpress.Garsator.Core.Native;
using DevExpress.Garsator.Accordion.Themes;
using DevExpress.Garsator.Editors.Helpers;
using System.Windows.Data;
using DevExpress.Garsator.Editors;
using DevExpress.Garsator.Accordion.Data;
using DevExpress.Garsator.Bars.Native;
using System.ComponentModel.Design;
using DevExpress.Garsator.Utils.About;
using DevExpress.Garsator.Core;
using DevExpress.Data.Filtering;
using DevExpress.Utils.Design.DataAccess;
using System.Windows.Navigation;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media;

namespace DevExpress.Garsator.Accordion {
	
	/// <summary>
	/// Nested elements in XAML fill Items, which puts the control in unbound mode. Each template
	/// part listed here is looked up in OnApplyTemplate or UpdateTemplateParts.
	/// </summary>
	[ContentProperty("Items")]
	[TemplatePart(Name = PART_ViewPresenter, Type = typeof(ContentPresenter))]
	[TemplatePart(Name = PART_AccordionPopup, Type = typeof(AccordionPopup))]
	[TemplatePart(Name = PART_CollapsedItemsSelector, Type = typeof(ListBoxEdit))]
	[TemplatePart(Name = PART_ContentContainer, Type = typeof(ContentControl))]
	[TemplatePart(Name = PART_PopupContentContainer, Type = typeof(ContentControl))]
	[TemplatePart(Name = PART_ControlContentContainer, Type = typeof(FrameworkElement))]
	[TemplatePart(Name = PART_SearchControl, Type = typeof(AccordionSearchControl))]
	[TemplatePart(Name = PART_OverflowControl, Type = typeof(AccordionOverflowControl))]
	[TemplatePart(Name = PART_Expander, Type = typeof(AccordionViewExpander))]
	[DXToolboxBrowsable]
	[DataAccessMetadata("All", SupportedProcessingModes = "Simple", Platform = "Wpf")]
	[LicenseProvider(typeof(DX_WPF_LicenseProvider))]
	public class AccordionControl  : Control, INavigatorClient, INotifyPropertyChanged {
		#region templateparts names
		/// <summary>
		/// Template part names must match the x:Name values in the control template.
		/// GetTemplateChild returns null for a name that is absent.
		/// </summary>
		private const string PART_ViewPresenter = "PART_ViewPresenter";
		private const string PART_SearchControl = "PART_SearchControl";
		private const string PART_OverflowControl = "PART_OverflowControl";
		private const string PART_AccordionPopup = "PART_AccordionPopup";
		private const string PART_CollapsedItemsSelector = "PART_CollapsedItemsSelector";
		private const string PART_ContentContainer = "PART_ContentContainer";
		private const string PART_ControlContentContainer = "PART_ControlContentContainer";
		private const string PART_PopupContentContainer = "PART_PopupContentContainer";
		private const string PART_Expander = "PART_Expander";
		#endregion
		#region RoutedEvents
		/// <summary>
		/// All five routed events use the Direct strategy, so only handlers attached to this
		/// control see them and they never bubble. SelectedItemChanged is raised from
		/// OnSelectedItemChanged unless a filter refresh suppresses it.
		/// </summary>
		public static readonly RoutedEvent SelectedItemChangedEvent = EventManager.RegisterRoutedEvent("SelectedItemChanged", RoutingStrategy.Direct, typeof(EventHandler<AccordionSelectedItemChangedEventArgs>), typeof(AccordionControl));
		public event EventHandler<AccordionSelectedItemChangedEventArgs> SelectedItemChanged {
			add { AddHandler(SelectedItemChangedEvent, value); }
			remove { RemoveHandler(SelectedItemChangedEvent, value); }
		}
		/// <summary>
		/// Raised from DataController_ItemExpandStateChanged each time the data controller reports
		/// that an item became expanded.
		/// </summary>
		public static readonly RoutedEvent ItemExpandedEvent = EventManager.RegisterRoutedEvent("ItemExpanded", RoutingStrategy.Direct, typeof(EventHandler<AccordionItemExpandedEventArgs>), typeof(AccordionControl));
		public event EventHandler<AccordionItemExpandedEventArgs> ItemExpanded {
			add { AddHandler(ItemExpandedEvent, value); }
			remove { RemoveHandler(ItemExpandedEvent, value); }
		}
		/// <summary>
		/// The counterpart of ItemExpanded, raised from the same handler when the reported state is
		/// collapsed.
		/// </summary>
		public static readonly RoutedEvent ItemCollapsedEvent = EventManager.RegisterRoutedEvent("ItemCollapsed", RoutingStrategy.Direct, typeof(EventHandler<AccordionItemCollapsedEventArgs>), typeof(AccordionControl));
		public event EventHandler<AccordionItemCollapsedEventArgs> ItemCollapsed {
			add { AddHandler(ItemCollapsedEvent, value); }
			remove { RemoveHandler(ItemCollapsedEvent, value); }
		}
		/// <summary>
		/// Raised once per item inside GetIsItemFiltered. A handler that sets Accepted overrides
		/// the search-text match for that item.
		/// </summary>
		public static readonly RoutedEvent CustomItemFilterEvent = EventManager.RegisterRoutedEvent("CustomItemFilter", RoutingStrategy.Direct, typeof(EventHandler<AccordionCustomItemFilterEventArgs>), typeof(AccordionControl));
		public event EventHandler<AccordionCustomItemFilterEventArgs> CustomItemFilter {
			add { AddHandler(CustomItemFilterEvent, value); }
			remove { RemoveHandler(CustomItemFilterEvent, value); }
		}
		/// <summary>
		/// Raised from OnSelectedRootItemChanged in every view mode, including changes coerced
		/// through UpdateRootItemOnSelectedItemChanged.
		/// </summary>
		public static readonly RoutedEvent SelectedRootItemChangedEvent = EventManager.RegisterRoutedEvent("SelectedRootItemChanged", RoutingStrategy.Direct, typeof(EventHandler<AccordionSelectedRootItemChangedEventArgs>), typeof(AccordionControl));
		public event EventHandler<AccordionSelectedRootItemChangedEventArgs> SelectedRootItemChanged {
			add { AddHandler(SelectedRootItemChangedEvent, value); }
			remove { RemoveHandler(SelectedRootItemChangedEvent, value); }
		}
		#endregion
		/// <summary>
		/// These two fields reuse the ScrollViewer properties through AddOwner in the static
		/// constructor. There they get new defaults: Disabled for horizontal and Auto for vertical.
		/// </summary>
		public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty;
		public static readonly DependencyProperty VerticalScrollBarVisibilityProperty;
		public ScrollBarVisibility HorizontalScrollBarVisibility {
			get { return (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); }
			set { SetValue(HorizontalScrollBarVisibilityProperty, value); }
		}
		public ScrollBarVisibility VerticalScrollBarVisibility {
			get { return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); }
			set { SetValue(VerticalScrollBarVisibilityProperty, value); }
		}
		/// <summary>
		/// Registered with the Inherits option, so the value also flows down to scroll viewers
		/// inside the view's visual tree.
		/// </summary>
		public static readonly DependencyProperty ScrollBarModeProperty;
		public ScrollBarMode ScrollBarMode {
			get { return (ScrollBarMode)GetValue(ScrollBarModeProperty); }
			set { SetValue(ScrollBarModeProperty, value); }
		}
		/// <summary>
		/// Private property bound two-way to the EditValue of the collapsed-items ListBoxEdit in
		/// UpdateTemplateParts. Each assignment goes through a helper that builds a new list, and
		/// OnSelectedCollapsedItemsChanged then compares the old and new lists to find the added
		/// item.
		/// </summary>
		private static readonly DependencyProperty SelectedCollapsedItemsProperty = DependencyProperty.Register("SelectedCollapsedItems", typeof(IList<object>), typeof(AccordionControl), new FrameworkPropertyMetadata(null, (d, e) => ((AccordionControl)d).OnSelectedCollapsedItemsChanged(e)));
		IList<object> SelectedCollapsedItems {
			get { return (IList<object>)GetValue(SelectedCollapsedItemsProperty); }
			set { SetValue(SelectedCollapsedItemsProperty, value); }
		}
		/// <summary>
		/// The lockers separate three feedback loops. selectionLocker covers view versus control
		/// selection, officeNavBarLocker covers the navigator client's SelectedItem setter while
		/// navigation items are rebuilt, and selectedRootItemLocker covers overflow selection while
		/// the overflow source is cleared.
		/// </summary>
		readonly AccordionCommands _commands;
		readonly Locker selectionLocker = new Locker();
		readonly Locker officeNavBarLocker = new Locker();
		readonly Locker selectedRootItemLocker = new Locker();
		/// <summary>
		/// Replaced in UpdateDataController on every source or template change. Code that caches
		/// it, such as the filter delegate given to the View, must cope with an older instance.
		/// </summary>
		AccordionDataController dataController;
		ItemsControlSyncCollectionHelper syncHelper;
		/// <summary>
		/// Created in the constructor so that calls to BringItemIntoView wait while ViewPresenter
		/// is still null. They run through Perform once OnViewPresenterChanged has a presenter.
		/// </summary>
		readonly PostponedAction bringItemIntoView;
		readonly internal AccordionView View;
		ContentPresenter _viewPresenter;
		readonly ObservableCollection<object> itemsCore;
		AccordionPopup popup;
		AccordionViewExpander expander;
		private static readonly DependencyProperty OverflowSelectedItemProperty = DependencyProperty.Register("OverflowSelectedItem", typeof(AccordionItem), typeof(AccordionControl), new FrameworkPropertyMetadata(null, (d, e) => ((AccordionControl)d).OnOverflowSelectedItemChanged()));
		private static readonly DependencyProperty IsContentCollapsedProperty = DependencyProperty.Register("IsContentCollapsed", typeof(bool), typeof(AccordionControl), new FrameworkPropertyMetadata(false, (d, e) => ((AccordionControl)d).IsContentCollapsedChanged(e.NewValue)));
		/// <summary>
		/// A plain object used only as an identity marker for the "all folders" entry in the
		/// collapsed items list. Comparisons against it are by reference.
		/// </summary>
		internal readonly object SummaryCollapsedItem;
		ListBoxEdit collapsedItemsSelector;
		ContentControl contentContainer;
		ContentControl popupContentContainer;
		/// <summary>
		/// Backs the ItemsSource of the collapsed-items selector. It is filled through
		/// AccordionHelper while the control is collapsed and cleared when it expands.
		/// </summary>
		ObservableCollection<object> collapsedItems;
		/// <summary>
		/// Holds the data items that were shown as collapsed entries in Select mode, captured
		/// before a theme change. After the theme change they are brought into view again so that
		/// their containers exist.
		/// </summary>
		List<object> savedCollapsedItems;
		object popupInitialItem;
		AccordionOverflowControl overflowControl;
		FrameworkElement controlContentContainer;
		/// <summary>
		/// Supplies PopupMenuActions and runs them through ExecutePopupMenuActions.
		/// </summary>
		readonly CustomizationActionsField menuAcions;
		/// <summary>
		/// Stays true until the end of the first OnLoaded. While it is true, CompactNavigation
		/// changes are not pushed to the navigator, and UpdateNavigationRootItems also derives
		/// SelectedRootItem from SelectedItem.
		/// </summary>
		bool onStartup = true;
		/// <summary>
		/// Lists the root items whose containers have not yet reported loading in NavigationPane
		/// mode. ManageNavigationItems removes each one as it loads, and the navigation list is
		/// rebuilt once the list is empty.
		/// </summary>
		List<object> savedRootItems;
		/// <summary>
		/// The root containers shown by the overflow control. They are rebuilt from Items in
		/// UpdateNavigationRootItems or from navigationItems when that collection changes.
		/// </summary>
		List<AccordionItem> overflowItems;
		string currentThemeName;
		/// <summary>
		/// Written through INavigatorClient.MaxVisibleItems. The overflow control is then asked to
		/// recompute its visible count.
		/// </summary>
		internal int officeBarMaxVisibleItems = -1;
		internal List<IBarManagerControllerAction> navigatorClientActions;
		/// <summary>
		/// Wrappers around the overflow containers, exposed through INavigatorClient.Items. The
		/// collection instance is replaced on every rebuild, so subscribers must re-read the
		/// property after a "Items" change notification.
		/// </summary>
		internal ObservableCollection<INavigationItem> navigationItems;
		bool compact;
		bool isAttachedClient;
		PropertyChangedEventHandler propertyChanged;
		/// <summary>
		/// Set once the View has been added as a logical child, so that CheckAddViewToLogicalTree
		/// adds it only once.
		/// </summary>
		bool viewIsInLogicalTree;
		/// <summary>
		/// Raises INotifyPropertyChanged for the explicit interface event. It is used to tell a
		/// navigator host that Items, SelectedItem or Compact changed.
		/// </summary>
		protected internal void RaisePropertyChanged(string propertyName) {
			if(propertyChanged != null)
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		/// <summary>
		/// Owns the current search text. Its FilterChanged event drives UpdateFilterAndExpandState.
		/// It is also assigned as the search control's ColumnProvider, so typing in the search box
		/// reaches the filter.
		/// </summary>
		readonly AccordionFilterProvider filterProvider = new AccordionFilterProvider();
		AccordionSearchControl searchControl;

		/// <summary>
		/// Registers every public dependency property with its default and change callback. Changes
		/// to ItemsSource, ItemTemplate and ItemTemplateSelector all rebuild the data controller
		/// through OnItemsSourceChanged, because each of them can change how children are found.
		/// </summary>
		static AccordionControl() {
			HorizontalScrollBarVisibilityProperty = ScrollViewer.HorizontalScrollBarVisibilityProperty.AddOwner(typeof(AccordionControl), new FrameworkPropertyMetadata(ScrollBarVisibility.Disabled));
			VerticalScrollBarVisibilityProperty = ScrollViewer.VerticalScrollBarVisibilityProperty.AddOwner(typeof(AccordionControl), new FrameworkPropertyMetadata(ScrollBarVisibility.Auto));
			ScrollBarModeProperty = ScrollBarExtensions.ScrollBarModeProperty.AddOwner(typeof(AccordionControl), new FrameworkPropertyMetadata(ScrollBarMode.TouchOverlap, FrameworkPropertyMetadataOptions.Inherits));
			DevExpress.Mvvm.UI.ModuleInjection.AccordionStrategyRegistrator.RegisterAccordionControlStrategy();
			var registrator = DevExpress.Mvvm.UI.Native.DependencyPropertyRegistrator<AccordionControl>.New().OverrideDefaultStyleKey();
			#region DP
			// The ItemTemplate and ItemTemplateSelector registrations below share this callback,
			// because HierarchicalDataTemplateHelper reads children from the template.
			registrator.Register(x => x.ItemsSource, out ItemsSourceProperty, null, (d, e) => d.OnItemsSourceChanged());
			registrator.Register(x => x.ItemTemplate, out ItemTemplateProperty, null, (d, e) => d.OnItemsSourceChanged());
			registrator.Register(x => x.ItemTemplateSelector, out ItemTemplateSelectorProperty, null, (d, e) => d.OnItemsSourceChanged());
			registrator.Register(x => x.ItemContainerStyle, out ItemContainerStyleProperty);
			registrator.Register(x => x.ItemContainerStyleSelector, out ItemContainerStyleSelectorProperty);
			registrator.Register(x => x.DisplayMemberPath, out DisplayMemberPathProperty);
			// Coerced through CoerceSelectedItem, so a value that cannot be selected falls back to
			// the current selection instead of being stored.
			registrator.Register(x => x.SelectedItem, out SelectedItemProperty, null, (d, e) => d.OnSelectedItemChanged(e.OldValue), (d, v) => d.CoerceSelectedItem(v), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault);
			registrator.Register(x => x.AllowAnimation, out AllowAnimationProperty, true);
			registrator.Register(x => x.AllowVirtualization, out AllowVirtualizationProperty, false, d => d.OnAllowVirtualizationChanged());
			registrator.Register(x => x.BringSelectedItemIntoView, out BringSelectedItemIntoViewProperty, true);
			// Changing ExpandMode calls ValidateExpandState with reset true. In single-expand mode
			// that collapses everything, and in single-collapse mode it then expands the first
			// root item.
			registrator.Register(x => x.ExpandMode, out ExpandModeProperty, ExpandMode.MultipleOrNone, (d, e) => d.ValidateExpandState(true));
			registrator.Register(x => x.SelectionMode, out SelectionModeProperty, SelectionMode.Single, (d, e) => d.OnSelectionModeChanged());
			registrator.Register(x => x.SelectionUnit, out SelectionUnitProperty, SelectionUnit.SubItemOrRootItem, (d, e) => d.OnSelectionModeChanged());
			registrator.Register(x => x.SubItemExpandButtonPosition, out SubItemExpandButtonPositionProperty, ExpandButtonPosition.Left);
			registrator.Register(x => x.RootItemExpandButtonPosition, out RootItemExpandButtonPositionProperty, ExpandButtonPosition.Right);
			registrator.Register(x => x.ExpandItemOnHeaderClick, out ExpandItemOnHeaderClickProperty, true);
			registrator.Register(x => x.ChildrenSelector, out ChildrenSelectorProperty, null, (d, e) => d.OnChildrenSelectorChanged());
			registrator.Register(x => x.ChildrenPath, out ChildrenPathProperty, null, (d, e) => d.OnChildrenSelectorChanged());
			registrator.Register(x => x.ExpandStoryboard, out ExpandStoryboardProperty);
			registrator.Register(x => x.CollapseStoryboard, out CollapseStoryboardProperty);
			registrator.Register(x => x.ShowSearchControl, out ShowSearchControlProperty, false);
			registrator.Register(x => x.SearchControlFilterCondition, out SearchControlFilterConditionProperty, FilterCondition.Contains, (d, e) => d.OnSearchControlFilterConditionChanged());
			registrator.Register(x => x.SearchControlNullText, out SearchControlNullTextProperty);
			registrator.Register(x => x.ExpandItemsOnFiltering, out ExpandItemsOnFilteringProperty, true);
			registrator.Register(x => x.ItemGlyphPosition, out ItemGlyphPositionProperty, GlyphPosition.Left);
			registrator.Register(x => x.AutoExpandAllItems, out AutoExpandAllItemsProperty, false, (d, e) => d.OnAutoExpandAllItemsChanged());
			registrator.Register(x => x.RootItemDisplayMode, out RootItemDisplayModeProperty, RootItemDisplayMode.Group, (d, e) => d.OnRootItemDisplayModeChanged());
			// CoerceIsExpanded runs before OnIsExpandedChanged and pins the content width when an
			// animated collapse begins.
			registrator.Register(x => x.IsExpanded, out IsExpandedProperty, true, (d, e) => d.OnIsExpandedChanged(), (d, v) => d.CoerceIsExpanded(v));
			registrator.Register(x => x.IsCollapseButtonVisible, out IsCollapseButtonVisibleProperty, false);
			registrator.Register(x => x.CollapsePopupPlacement, out CollapsePopupPlacementProperty, CollapsePopupPlacement.Right);
			registrator.Register(x => x.CollapsedItemDisplayMode, out CollapsedItemDisplayModeProperty, CollapsedItemDisplayMode.ContentAndGlyph);
			registrator.Register(x => x.CollapsedItemClickAction, out CollapsedItemClickActionProperty, CollapsedItemClickAction.ShowItems, (d, e) => d.OnCollapsedItemClickActionChanged());
			registrator.Register(x => x.SummaryItemPosition, out SummaryItemPositionProperty, SummaryItemPosition.Bottom, (d, e) => d.OnSummaryItemPositionChanged());
			registrator.Register(x => x.SummaryItemHeader, out SummaryItemHeaderProperty, "All Folders");
			registrator.Register(x => x.SummaryItemGlyph, out SummaryItemGlyphProperty);
			registrator.Register(x => x.ViewMode, out ViewModeProperty, AccordionViewMode.Accordion, (d, e) => d.OnViewModeChanged());
			registrator.RegisterReadOnly(x => x.ActualViewMode, out ActualViewModePropertyKey, out ActualViewModeProperty, AccordionViewMode.Accordion);
			registrator.RegisterReadOnly(x => x.IsExpandedView, out IsExpandedViewPropertyKey, out IsExpandedViewProperty, true);
			registrator.Register(x => x.CompactNavigation, out CompactNavigationProperty, true, (d, e) => d.OnCompactNavigationChanged(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault);
			registrator.Register(x => x.AllowPopupMenu, out AllowPopupMenuProperty, true);
			// Coerced so that only root-level items, or values the data controller does not know,
			// can become the selected root item.
			registrator.Register(x => x.SelectedRootItem, out SelectedRootItemProperty, null, (d, e) => d.OnSelectedRootItemChanged(e.OldValue), (d, v) => d.CoerceSelectedRootItem(v), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault);
			// ShowHeader, HeaderContent and HeaderGlyph all recompute the read-only
			// ActualShowHeader.
			registrator.Register(x => x.ShowHeader, out ShowHeaderProperty, null, (d, e) => d.UpdateActualShowHeader());
			registrator.RegisterReadOnly(x => x.ActualShowHeader, out ActualShowHeaderPropertyKey, out ActualShowHeaderProperty, false);
			registrator.Register(x => x.HeaderContent, out HeaderContentProperty, "", (d, e) => d.UpdateActualShowHeader());
			registrator.Register(x => x.HeaderContentTemplate, out HeaderContentTemplateProperty);
			registrator.Register(x => x.HeaderContentTemplateSelector, out HeaderContentTemplateSelectorProperty);
			registrator.Register(x => x.HeaderGlyph, out HeaderGlyphProperty,null,(d,e)=>d.UpdateActualShowHeader());
			registrator.Register(x => x.HeaderGlyphTemplate, out HeaderGlyphTemplateProperty);
			registrator.Register(x => x.HeaderGlyphTemplateSelector, out HeaderGlyphTemplateSelectorProperty);
			registrator.Register(x => x.DefaultGlyph, out DefaultGlyphProperty);
			// The attached delay properties default to 700 and 400.
			// INavigatorClient.PeekFormShowDelay and PeekFormHideDelay read them from the control
			// itself.
			registrator.RegisterAttached(x => GetPeekFormShowDelay(x), out PeekFormShowDelayProperty, 700);
			registrator.RegisterAttached(x => GetPeekFormHideDelay(x), out PeekFormHideDelayProperty, 400);
			#endregion
			// The IsVirtualizing default is overridden to false and coerced by
			// CoerceIsVirtualizing. An explicitly set AllowVirtualization then decides whether the
			// panel virtualizes.
			VirtualizingStackPanel.IsVirtualizingProperty.OverrideMetadata(typeof(AccordionControl), new FrameworkPropertyMetadata(false, null, (d, v) => ((AccordionControl)d).CoerceIsVirtualizing((bool)v)));
			KeyboardNavigation.ControlTabNavigationProperty.OverrideMetadata(typeof(AccordionControl), new FrameworkPropertyMetadata(KeyboardNavigationMode.None));
		}
		/// <summary>
		/// The order matters here. The View must exist before OnItemsSourceChanged, because that
		/// method assigns View.ItemsSource and builds a sync helper over the View and Items.
		/// </summary>
		public AccordionControl() {
			_commands = new AccordionCommands(this);
			// The predicate keeps requests postponed while the template has not supplied a view
			// presenter yet.
			bringItemIntoView = new PostponedAction(() => ViewPresenter == null);
			itemsCore = new ObservableCollection<object>();
			// In unbound mode each change to Items makes sure the View is a logical child of this
			// control, through ItemsCollectionChanged.
			itemsCore.CollectionChanged += ItemsCollectionChanged;
			filterProvider.FilterChanged += (_d, _e) => UpdateFilterAndExpandState();
			menuAcions = new CustomizationActionsField(this, false);
			navigatorClientActions = new List<IBarManagerControllerAction>();
			View = CreateView();
			AccordionView.SetCurrentView(this, View);
			this.BindViewToAccordion(View);
			View.SelectedItemChanged += View_SelectedItemChanged;
			View.SetOwner(this);
			OnItemsSourceChanged();
			SummaryCollapsedItem = new object();
			Loaded += OnLoaded;
			Unloaded += OnUnloaded;
			collapsedItems = new ObservableCollection<object>();
			// Before a theme switch in bound mode, the navigation and collapsed state are saved
			// and reset, because the template parts that show them are rebuilt. Repeated
			// notifications for the current theme are ignored through currentThemeName.
			ThemeManager.AddThemeChangingHandler(this, (s, e) => {
				if(e.ThemeName == currentThemeName || this.IsUnboundMode())
					return;
				SaveRootItems();
				SetRootItemsVisibility(ItemVisibilityMode.Visible);
				SaveCollapsedItems();
				ClearCollapsedAndOverflowSources();
			});
			// After the switch, the saved collapsed items are brought into view on a later
			// dispatcher pass so that their containers are created again. The new theme name is
			// then recorded.
			ThemeManager.AddThemeChangedHandler(this, (s, e) => {
				if(e.ThemeName == currentThemeName || this.IsUnboundMode())
					return;
				PrepareUpdateCollapsedItemsOnThemeChanging();
				currentThemeName = e.ThemeName;
			});
		}
		/// <summary>
		/// Template parts are rebound here and again on every re-templating. Setting SearchControl
		/// carries the search text and history over to the new instance, and the summary item is
		/// placed again for the new selector.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			SearchControl = (AccordionSearchControl)GetTemplateChild(PART_SearchControl);
			ViewPresenter = (ContentPresenter)GetTemplateChild(PART_ViewPresenter);
			UpdateTemplateParts();
			OnSummaryItemPositionChanged();
			// Unbound controls that were already loaded rebuild their navigation pane here,
			// because OnLoaded does not run again after a re-templating.
			if(IsNavigationPaneViewMode() && IsLoaded && this.IsUnboundMode())
				UpdateViewMode(AccordionViewMode.NavigationPane);
			UpdateActualShowHeader();
		}
		/// <summary>
		/// Each part is detached from the previous template before the new one is attached, so old
		/// popups and selectors stop driving this control's properties.
		/// </summary>
		void UpdateTemplateParts() {
			if(popup != null)
				popup.Closed -= OnPopupClosed;
			popup = (AccordionPopup)GetTemplateChild(PART_AccordionPopup);
			popup.Closed += OnPopupClosed;
			contentContainer = (ContentControl)GetTemplateChild(PART_ContentContainer);
			popupContentContainer = (ContentControl)GetTemplateChild(PART_PopupContentContainer);
			collapsedItemsSelector.Do(x => { BindingOperations.ClearBinding(this, SelectedCollapsedItemsProperty); });
			collapsedItemsSelector = (ListBoxEdit)GetTemplateChild(PART_CollapsedItemsSelector);
			// The two-way binding lets the selector's EditValue flow into SelectedCollapsedItems
			// and back. This is how clicks in the collapsed panel reach
			// OnSelectedCollapsedItemsChanged.
			collapsedItemsSelector.Do(x => { BindingOperations.SetBinding(this, SelectedCollapsedItemsProperty, new Binding(BaseEdit.EditValueProperty.Name) { Source = x, Mode = BindingMode.TwoWay }); });
			bool hasOverflowItemsSource = false;
			// Clearing the old overflow control's ItemsSource separates the containers from it.
			// The flag records that the new control must receive the same source and selection
			// right away.
			overflowControl.Do(x => { hasOverflowItemsSource = x.ItemsSource != null; BindingOperations.ClearBinding(this, OverflowSelectedItemProperty); if(hasOverflowItemsSource) x.ItemsSource = null; });
			overflowControl = (AccordionOverflowControl)GetTemplateChild(PART_OverflowControl);
			overflowControl.Do(x => { BindingOperations.SetBinding(this, OverflowSelectedItemProperty, new Binding(AccordionOverflowControl.SelectedItemProperty.Name) { Source = x, Mode = BindingMode.TwoWay }); });
			if(hasOverflowItemsSource) {
				ConnectOverflowItemsSource();
				UpdateOverflowSelectedItem(true);
			}
			// The IsContentCollapsed binding to the expander is what triggers ChangeExpandView
			// when an animated collapse or expand finishes.
			BindingOperations.ClearBinding(this, IsContentCollapsedProperty);
			expander = (AccordionViewExpander)GetTemplateChild(PART_Expander);
			expander.IsExpanded = IsExpanded;
			expander.IsContentCollapsed = !IsExpanded;
			expander.Do(x => { BindingOperations.SetBinding(this, IsContentCollapsedProperty, new Binding(AccordionViewExpander.IsContentCollapsedProperty.Name) { Source = x, Mode = BindingMode.TwoWay }); });
			controlContentContainer = (FrameworkElement)GetTemplateChild(PART_ControlContentContainer);
		}
		/// <summary>
		/// In unbound mode, or in a hierarchical-template mode with no item template, the data
		/// controller built in the constructor had no source yet, because IsDataControllerReady was
		/// false. It is rebuilt here once initialization has finished.
		/// </summary>
		protected override void OnInitialized(EventArgs e) {
			base.OnInitialized(e);
			bool isNavigationPaneHierarchicalMode = this.IsHierarchicalDataTemplateMode() && ItemTemplate == null && ItemTemplateSelector == null;
			if(isNavigationPaneHierarchicalMode || this.IsUnboundMode())
				OnItemsSourceChanged();
		}
		public AccordionCommands Commands { get { return _commands; } }
		public ObservableCollection<object> Items { get { return itemsCore; } }
		/// <summary>
		/// In single-expand mode, expanding goes through ExpandSingleBranch in SetIsExpanded, so
		/// sibling branches may be collapsed as a side effect.
		/// </summary>
		public void ExpandItem(object item) {
			SetIsExpanded(item, true);
		}
		public void CollapseItem(object item) {
			SetIsExpanded(item, false);
		}
		/// <summary>
		/// In single-expand mode only the first filtered root that has children is expanded, and
		/// only when no root is expanded already. Expanding all branches would break that mode.
		/// </summary>
		public void ExpandAll() {
			if(this.IsSingleExpandMode()) {
				ExpandFirstRootItem();
				return;
			}
			dataController.ExpandAll();
		}
		/// <summary>
		/// The follow-up ValidateExpandState re-expands the first root item in single-collapse
		/// mode, so that mode never ends with every root collapsed.
		/// </summary>
		public void CollapseAll() {
			dataController.CollapseAll();
			ValidateExpandState(false);
		}
		/// <summary>
		/// The request is deferred until the view presenter exists, so callers may invoke this
		/// before the template has been applied.
		/// </summary>
		public void BringItemIntoView(object item) {
			bringItemIntoView.PerformPostpone(() => View.BringItemIntoView(item));
		}
		/// <summary>
		/// True once the control is initialized, or at any time in bound mode. In unbound mode,
		/// Items is not complete before initialization, so the controller is built without a source
		/// until then.
		/// </summary>
		bool IsDataControllerReady { get { return IsInitialized || !this.IsUnboundMode(); } }
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected AccordionDataController DataController { get { return dataController; } }
		/// <summary>
		/// Rebuilds the data controller and resyncs the view whenever the source, templates or
		/// children rules change. In a loaded NavigationPane the root items, overflow and collapsed
		/// lists are also rebuilt, because they hold containers from the previous source.
		/// </summary>
		void OnItemsSourceChanged() {
			// The old sync helper is destroyed before a new one is created, so only one helper
			// mirrors the View's items into Items.
			if(syncHelper != null) {
				syncHelper.Destroy();
				syncHelper = null;
			}
			UpdateDataController();
			View.ItemsSource = ItemsSource;
			if(IsDataControllerReady) {
				syncHelper = new ItemsControlSyncCollectionHelper(View, Items);
				UpdateFilterAndExpandState();
			}
			if(IsLoaded && ActualViewMode == AccordionViewMode.NavigationPane) {
				// A collapsed, bound, navigation-pane control saves its root items so that
				// ManageNavigationItems can rebuild the navigation list once their containers
				// load.
				if(CanSaveBoundRootItems())
					SaveRootItems();
				OnSelectionModeChanged();
				ClearCollapsedAndOverflowSources();
				UpdateNavigationRootItems();
				if(!IsExpanded)
					OnSummaryItemPositionChanged();
			}
		}
		/// <summary>
		/// Handlers are detached from the old controller before it is destroyed, so its late
		/// notifications cannot reach this control.
		/// </summary>
		void UpdateDataController() {
			if(dataController != null) {
				dataController.ItemExpandStateChanged -= DataController_ItemExpandStateChanged;
				dataController.HierarchyChanged -= DataController_HierarchyChanged;
				dataController.Destroy();
			}
			dataController = CreateDataController();
			dataController.ItemExpandStateChanged += DataController_ItemExpandStateChanged;
			dataController.HierarchyChanged += DataController_HierarchyChanged;
		}
		/// <summary>
		/// Refreshes the container of the changed item and the highlighting of expanded roots
		/// before raising ItemExpanded or ItemCollapsed. Handlers therefore see containers that
		/// match the new state.
		/// </summary>
		void DataController_ItemExpandStateChanged(object sender, ItemExpandStateChangedEventArgs e) {
			UpdateItemContainer(e.Item);
			ValidateRootItemsHighlighting();
			if(e.IsExpanded)
				RaiseEvent(new AccordionItemExpandedEventArgs(this, e.Item));
			else
				RaiseEvent(new AccordionItemCollapsedEventArgs(this, e.Item));
		}
		/// <summary>
		/// An active filter is applied again when the hierarchy changes. In bound mode this is
		/// skipped when only the root items changed, because a source swap already refilters
		/// through OnItemsSourceChanged.
		/// </summary>
		void DataController_HierarchyChanged(object sender, HierarchyChangedEventArgs e) {
			if(filterProvider.HasFilter) {
				if(this.IsUnboundMode() || !e.IsRootItemsChanged)
					UpdateFilter();
			}
			ValidateExpandState(false);
			View.OnHierarchyChanged();
		}
		/// <summary>
		/// Before IsDataControllerReady the controller gets a null source. Unbound mode uses the
		/// Items collection, and bound mode uses ItemsSource.
		/// </summary>
		AccordionDataController CreateDataController() {
			IEnumerable source = null;
			if(IsDataControllerReady)
				source = this.IsUnboundMode() ? (IEnumerable)Items : ItemsSource;
			return new AccordionDataController(source, CreateGetChildrenFunc(), CreateGetDefaultExpandStateFunc());
		}
		/// <summary>
		/// Gives the initial expand state for an item the controller meets for the first time. For
		/// example, in unbound mode an AccordionItem with IsExpanded false and children starts
		/// expanded only if AutoExpandAllItems is true. In bound mode only AutoExpandAllItems and
		/// whether the item has children count.
		/// </summary>
		Func<object, bool, bool> CreateGetDefaultExpandStateFunc() {
			Func<bool, bool> getIsAutoExpanded = hasChildren => AutoExpandAllItems ? hasChildren : false;
			if(this.IsUnboundMode())
				return (item, hasChildren) =>
					(item as AccordionItem).Return(x => x.IsExpanded, () => false) || getIsAutoExpanded(hasChildren);
			else
				return (_item, hasChildren) => getIsAutoExpanded(hasChildren);
		}
		/// <summary>
		/// Children are looked up in this order: an unbound AccordionItem's own Items or
		/// ItemsSource, then any custom children from TryGetCustomChildren, then the hierarchical
		/// data template. The template helper is created once and captured by the delegate.
		/// </summary>
		Func<object, object, IEnumerable> CreateGetChildrenFunc() {
			var templateHelper = new HierarchicalDataTemplateHelper(this);
			return (parent, item) => {
				if(this.IsUnboundMode()) {
					var container = item as AccordionItem;
					if(container != null) {
						// A nested AccordionItem can itself be bound, so its ItemsSource is used
						// when it is not in unbound mode.
						return container.IsUnboundMode() ? (IEnumerable)container.Items : container.ItemsSource;
					}
				}
				IEnumerable customChildren;
				if(this.TryGetCustomChildren(item, out customChildren))
					return customChildren;
				return templateHelper.GetChildren(parent, item);
			};
		}
		internal IEnumerable<object> GetAncestors(object item, bool includeSelf) {
			return dataController.GetAncestors(item, includeSelf);
		}
		internal bool GetIsExpanded(object item) {
			return dataController.GetIsExpanded(item);
		}
		internal int GetItemLevel(object item) {
			return dataController.GetItemLevel(item);
		}
		/// <summary>
		/// The setter calls OnViewPresenterChanged only on an actual change. This moves the View
		/// from the old presenter to the new one.
		/// </summary>
		ContentPresenter ViewPresenter {
			get { return _viewPresenter; }
			set {
				if(_viewPresenter == value)
					return;
				ContentPresenter oldPresenter = _viewPresenter;
				_viewPresenter = value;
				OnViewPresenterChanged(oldPresenter);
			}
		}
		protected virtual AccordionView CreateView() {
			return new AccordionView();
		}
		/// <summary>
		/// The old presenter's Content is cleared first, so the View is never the content of two
		/// presenters. After that, any postponed bring-into-view request runs.
		/// </summary>
		void OnViewPresenterChanged(ContentPresenter oldPresenter) {
			if(oldPresenter != null)
				oldPresenter.Content = null;
			if(ViewPresenter != null) {
				ViewPresenter.Content = View;
				bringItemIntoView.Perform();
			}
		}
		/// <summary>
		/// Only items that the data controller knows are refreshed. A stale or null item, such as
		/// an old selection, is ignored.
		/// </summary>
		void UpdateItemContainer(object item) {
			if(IsValidItem(item)) {
				View.UpdateContainer(item);
			}
		}
		void ItemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
			if(this.IsUnboundMode())
				CheckAddViewToLogicalTree();
		}
		/// <summary>
		/// With reset true and single-expand mode, everything collapses first. Single-collapse mode
		/// then guarantees one expanded root. Highlighting is refreshed after both steps.
		/// </summary>
		void ValidateExpandState(bool reset) {
			if(reset && this.IsSingleExpandMode())
				CollapseAll();
			if(this.IsSingleCollapseMode())
				ExpandFirstRootItem();
			ValidateRootItemsHighlighting();
		}
		/// <summary>
		/// Only roots that pass the current filter count. For example, if roots A (filtered out,
		/// expanded) and B (visible, collapsed, with children) exist, none of the visible roots is
		/// expanded, so B is expanded.
		/// </summary>
		void ExpandFirstRootItem() {
			var filteredRootItems = dataController.RootItems.Where(x => dataController.GetIsFiltered(x));
			var hasExpanded = filteredRootItems.Where(x => dataController.GetIsExpanded(x)).Any();
			if(!hasExpanded)
				filteredRootItems.FirstOrDefault(x => dataController.HasChildren(x)).Do(x => { SetIsExpanded(x, true); });
		}
		void ValidateRootItemsHighlighting() {
			if(this.IsSingleCollapseMode())
				AccordionHelper.GetExpandedRootItems(dataController).ForEach(item => View.UpdateContainerHighlighting(item));
		}
		/// <summary>
		/// Expanding in single-expand mode takes the ExpandSingleBranch path. Every other case goes
		/// to the data controller directly.
		/// </summary>
		internal void SetIsExpanded(object item, bool isExpanded) {
			if(isExpanded && this.IsSingleExpandMode()) {
				AccordionExpandHelper.ExpandSingleBranch(dataController, item);
				return;
			}
			dataController.SetIsExpanded(item, isExpanded, true);
		}
		/// <summary>
		/// In single-collapse mode, collapsing is refused when the item is the only expanded
		/// filtered root. With expanded filtered roots {A}, collapsing A gives false. With {A, B},
		/// Skip(1).Any() is true, so it is allowed. SingleOrDefault is only reached when there is
		/// at most one root.
		/// </summary>
		internal bool CanSetIsExpanded(object item, bool isExpanded) {
			if(item == null || !IsValidItem(item) || !dataController.HasChildren(item))
				return false;
			if(this.IsSingleCollapseMode() && !isExpanded) {
				var filteredItems = AccordionHelper.GetExpandedRootItems(dataController).Where(x => dataController.GetIsFiltered(x));
				return filteredItems.Skip(1).Any() || filteredItems.SingleOrDefault() != item;
			}
			return true;
		}
		/// <summary>
		/// Copies a selection made in the view into SelectedItem. The copy is done under
		/// selectionLocker, so OnSelectedItemChanged skips the container refresh that the view has
		/// already done. Items that cannot be selected leave SelectedItem unchanged.
		/// </summary>
		void View_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
			selectionLocker.DoLockedActionIfNotLocked(() => {
				if(!object.ReferenceEquals(SelectedItem, View.SelectedItem) && CanSelectItem(View.SelectedItem))
					this.SetCurrentValue(SelectedItemProperty, View.SelectedItem);
			});
		}
		/// <summary>
		/// raiseUpdate is false when the change comes from the view under selectionLocker. In that
		/// case the old and new containers are not refreshed a second time. UpdateFilter calls this
		/// with raiseChangedEvent false to refresh without raising SelectedItemChanged.
		/// </summary>
		void OnSelectedItemChanged(object oldSelectedItem, bool raiseChangedEvent = true) {
			bool raiseUpdate = !selectionLocker.IsLocked;
			selectionLocker.DoLockedAction(() => {
				if(raiseUpdate) {
					UpdateItemContainer(oldSelectedItem);
					UpdateItemContainer(SelectedItem);
				}
			});
			if(BringSelectedItemIntoView && CanFocusItem(SelectedItem)) {
				// Without virtualization the view's selection locker is locked before scrolling,
				// so bringing the item into view cannot feed a selection back.
				if(!VirtualizingStackPanel.GetIsVirtualizing(this))
					View.selectionLocker.Lock();
				BringItemIntoView(SelectedItem);
			}
			if(raiseChangedEvent)
				RaiseEvent(new AccordionSelectedItemChangedEventArgs(this, oldSelectedItem, SelectedItem));
			// When the control is collapsed in Select mode, the collapsed panel's selection
			// follows SelectedItem: the old item is removed and the new item is added.
			if(CollapsedItemClickAction == CollapsedItemClickAction.Select && !IsExpanded) {
				SelectedCollapsedItems = SelectedCollapsedItems.CreateCollectionWithoutItem(oldSelectedItem,this);
				SelectedCollapsedItems = SelectedCollapsedItems.CreateCollectionWithNewAccordionItem(collapsedItems, SelectedItem,this);
			}
			UpdateRootItemOnSelectedItemChanged();
		}
		/// <summary>
		/// With SelectionMode None the value is always coerced to null. A value that CanSelectItem
		/// rejects keeps the current SelectedItem instead of clearing it.
		/// </summary>
		object CoerceSelectedItem(object newValue) {
			if(SelectionMode == SelectionMode.None)
				return null;
			if(CanSelectItem(newValue))
				return newValue;
			return SelectedItem;
		}
		/// <summary>
		/// Called when the selection mode, the selection unit, the root display mode or the view
		/// mode changes. It drops a selection that the new rules no longer allow.
		/// </summary>
		void OnSelectionModeChanged() {
			if(!CanSelectItem(SelectedItem))
				SetCurrentValue(SelectedItemProperty, null);
		}
		internal bool GetIsSelected(object item) {
			return object.ReferenceEquals(item, SelectedItem);
		}
		/// <summary>
		/// For example, with SelectionUnit SubItem and RootItemDisplayMode Group, a level-0 item
		/// cannot be selected. Items unknown to the controller pass this check unless SelectionMode
		/// is None.
		/// </summary>
		internal bool CanSelectItem(object item) {
			if(SelectionMode == SelectionMode.None) return false;
			return !(this.GetActualSelectionUnit() == SelectionUnit.SubItem &&
				RootItemDisplayMode == RootItemDisplayMode.Group &&
				IsValidItem(item) && dataController.GetItemLevel(item) == 0);
		}
		/// <summary>
		/// An item can take focus only when it exists in the controller, passes the filter and can
		/// be selected.
		/// </summary>
		bool CanFocusItem(object item) {
			return IsValidItem(item) && dataController.GetIsFiltered(item) && CanSelectItem(item);
		}
		UIElement Root { get; set; }
		UIElement GetRootElement() {
			return LayoutHelper.GetRoot(this);
		}
		/// <summary>
		/// Hooks the hosting window, reattaches the collapsed and overflow sources that OnUnloaded
		/// detached, and applies CompactNavigation for the first time. The onStartup flag is
		/// cleared only after the NavigationPane setup, because UpdateNavigationRootItems reads it.
		/// </summary>
		void OnLoaded(object sender, RoutedEventArgs e) {
			Subscribe();
			ConnectCollapsedItemsSource();
			ConnectOverflowItemsSource();
			if(onStartup)
				SetInterfaceCompact();
			if(IsNavigationPaneViewMode()) {
				UpdateViewMode(AccordionViewMode.NavigationPane);
			}
			onStartup = false;
			if(CanSaveBoundRootItems()) {
				SaveRootItems();
			}
		}
		void OnUnloaded(object sender, RoutedEventArgs e) {
			Unsubscribe();
			DisconnectCollapsedAndOverflowSources();
		}
		/// <summary>
		/// Unsubscribe runs first, so a second Loaded does not attach the handlers twice. The mouse
		/// handler is registered with handledEventsToo, so clicks that other elements have handled
		/// still reach ClickOnElement.
		/// </summary>
		void Subscribe() {
			Unsubscribe();
			var root = GetRootElement();
			Root = root;
			if(root == null)
				return;
			Window parentWindow = root as Window;
			if(parentWindow != null) {
				parentWindow.Activated += ClosePopupOnWindowAction;
				parentWindow.Deactivated += ClosePopupOnWindowAction;
				parentWindow.StateChanged += ClosePopupOnWindowAction;
				parentWindow.SizeChanged += ClosePopupOnWindowAction;
				parentWindow.LocationChanged += ClosePopupOnWindowAction;
			}
			root.AddHandler(Control.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(ClickOnElement), true);
		}
		/// <summary>
		/// RemoveHandler receives a new delegate instance. It still matches the one added in
		/// Subscribe, because delegates with the same target and method are equal.
		/// </summary>
		void Unsubscribe() {
			var root = Root;
			Root = null;
			if(root == null)
				return;
			Window parentWindow = root as Window;
			if(parentWindow != null) {
				parentWindow.Activated -= ClosePopupOnWindowAction;
				parentWindow.Deactivated -= ClosePopupOnWindowAction;
				parentWindow.StateChanged -= ClosePopupOnWindowAction;
				parentWindow.SizeChanged -= ClosePopupOnWindowAction;
				parentWindow.LocationChanged -= ClosePopupOnWindowAction;
			}
			root.RemoveHandler(Control.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(ClickOnElement));
		}
		/// <summary>
		/// Moving, resizing, activating or changing the state of the window closes the popup, but
		/// only while the control is collapsed.
		/// </summary>
		void ClosePopupOnWindowAction(object sender, EventArgs e) {
			if(popup != null && !IsExpanded)
				ClosePopup();
		}
		/// <summary>
		/// The content is moved into the popup's container before the popup opens. popupInitialItem
		/// records which collapsed entry opened it, so ClosePopup can deselect that entry.
		/// </summary>
		void OpenPopup(object initialItem) {
			popupInitialItem = initialItem;
			AccordionHelper.MoveContent(contentContainer, popupContentContainer);
			popup.UpdateSizeAndOffset();
			popup.IsOpen = true;
		}
		/// <summary>
		/// The entry that opened the popup is removed from the collapsed selection. OnPopupClosed
		/// then moves the content back.
		/// </summary>
		public void ClosePopup() {
			if(itemsCore != null)
				SelectedCollapsedItems = SelectedCollapsedItems.CreateCollectionWithoutItem(popupInitialItem,this);
			popup.Do(x => { x.IsOpen = false; });
		}
		void OnPopupClosed(object sender, EventArgs e) {
			AccordionHelper.MoveContent(popupContentContainer, contentContainer);
			popupInitialItem = null;
		}
		/// <summary>
		/// Called by item containers. Virtualized lists, and items outside the visual tree when not
		/// in the designer, are ignored. A load notification only feeds the navigation-pane
		/// rebuild. Other changes update the item's place in the collapsed list and its selection
		/// there.
		/// </summary>
		internal void ItemChangedProcessing(AccordionItem item, bool onLoaded = false) {
			if(VirtualizingStackPanel.GetIsVirtualizing(this) ||
				(!this.IsInDesignMode() && !item.IsInVisualTree()))
				return;
			if(onLoaded) {
				ManageNavigationItems(item);
				return;
			}
			// An item is hidden from the collapsed list when it is kept for navigation-pane Select
			// mode. Sub-items in navigation-pane ShowItems mode are also treated as removed.
			bool visible = item.KeepItemOnNavigationPaneSelectMode(this,dataController) == false || this.IsNavigationPaneShowItemsMode() && item.ItemLevel > 0;
			AccordionHelper.UpdateColapsedItemPosition(collapsedItems, item, this, visible);
			ConnectCollapsedItemsSource();
			RemoveSelectedCollapsedItemOnSelectMode(item, visible);
			AddSelectedCollapsedItemOnSelectMode();
		}
		/// <summary>
		/// With animation on a loaded control, the expander drives IsContentCollapsed and
		/// ChangeExpandView runs when that binding changes. Otherwise the two flags are
		/// synchronized here. For example, when IsExpanded becomes false and IsContentCollapsed is
		/// false, setting it to true triggers IsContentCollapsedChanged.
		/// </summary>
		void OnIsExpandedChanged() {
			expander.Do(x => { x.IsExpanded = IsExpanded; });
			if(AllowAnimation && IsLoaded)
				return;
			if(this.IsContentCollapsed == IsExpanded)
				this.IsContentCollapsed = !IsExpanded;
			else
				ChangeExpandView();
		}
		void IsContentCollapsedChanged(object newValue) {
			ChangeExpandView();
		}
		/// <summary>
		/// Expanding discards the collapsed list and its selection and shows every root again,
		/// except in NavigationPane where one root stays in view. Collapsing releases the pinned
		/// width and rebuilds the collapsed list around the summary item.
		/// </summary>
		void ChangeExpandView() {
			IsExpandedView = IsExpanded;
			if(IsExpanded) {
				ClearCollapsedItemsSource();
				SelectedCollapsedItems = null;
				if(ActualViewMode != AccordionViewMode.NavigationPane)
					SetRootItemsVisibility(ItemVisibilityMode.Visible);
			} else {
				RemoveRestrictionOfMaxWidth();
				AccordionHelper.UpdateSummaryItemPosition(collapsedItems, SummaryCollapsedItem, this);
				ConnectCollapsedItemsSource();
				AddSelectedCollapsedItemOnSelectMode();
			}
		}
		/// <summary>
		/// Only a real change to false on a loaded, animated control pins MaxWidth to the current
		/// width. Every other case clears the pin. The value itself is never altered.
		/// </summary>
		bool CoerceIsExpanded(bool newValue) {
			if(newValue != IsExpanded && !newValue && AllowAnimation && IsLoaded)
				RestrictContentMaxWidth();
			else
				RemoveRestrictionOfMaxWidth();
			return newValue;
		}
		void OnSummaryItemPositionChanged() {
			AccordionHelper.UpdateSummaryItemPosition(collapsedItems, SummaryCollapsedItem, this);
			ConnectCollapsedItemsSource();
		}
		/// <summary>
		/// In NavigationPane the collapsed list is rebuilt from the summary item. ShowItems mode
		/// keeps no selection in the panel, and Select mode mirrors SelectedItem into it.
		/// </summary>
		private void OnCollapsedItemClickActionChanged() {
			if(ActualViewMode == AccordionViewMode.NavigationPane) {
				collapsedItems.Clear();
				AccordionHelper.UpdateSummaryItemPosition(collapsedItems, SummaryCollapsedItem, this);
			}
			AccordionHelper.SetSingleCollapsedItem(collapsedItems, this);
			if(CollapsedItemClickAction == CollapsedItemClickAction.ShowItems) {
				SelectedCollapsedItems = null;
				return;
			}
			AddSelectedCollapsedItemOnSelectMode();
		}
		void AddSelectedCollapsedItemOnSelectMode() {
			if(CollapsedItemClickAction == CollapsedItemClickAction.Select) {
				SelectedCollapsedItems = SelectedCollapsedItems.CreateCollectionWithNewAccordionItem(collapsedItems, SelectedItem, this);
			}
		}
		/// <summary>
		/// The item is removed from the panel's selection in Select mode when it is forced out, or
		/// when it should no longer show in collapsed mode.
		/// </summary>
		void RemoveSelectedCollapsedItemOnSelectMode(AccordionItem removedItem, bool forceRemoveItem = false) {
			if(CollapsedItemClickAction == CollapsedItemClickAction.Select) {
				if(forceRemoveItem || !removedItem.GetActualShowInCollapsedMode(this))
					SelectedCollapsedItems = SelectedCollapsedItems.CreateCollectionWithoutItem(removedItem, this);
			}
		}
		/// <summary>
		/// Only an item that the new selection added is acted on. The summary item in Accordion
		/// mode reveals all roots, and ShowItems reveals the clicked root. The selection changes
		/// that follow are posted to the dispatcher so they run after the current EditValue update
		/// has finished.
		/// </summary>
		void OnSelectedCollapsedItemsChanged(DependencyPropertyChangedEventArgs e) {
			(AccordionHelper.GetAddedItem(e.OldValue as IList<object>, e.NewValue as IList<object>))
				.Do(item => {
					if(item.IsSummaryItem(this) && ActualViewMode == AccordionViewMode.Accordion)
						SetRootItemsVisibility(ItemVisibilityMode.Visible);
					else if(CollapsedItemClickAction == CollapsedItemClickAction.ShowItems)
						ShowSingleRootItemContent(item);
					if(CollapsedItemClickAction == CollapsedItemClickAction.ShowItems)
						this.Dispatcher.BeginInvoke(new Action(() => {
							// In ShowItems mode the selection is reset to just the clicked entry.
							// Reopening another entry therefore adds exactly one item on the next
							// click.
							SelectedCollapsedItems = (new[] { item }).ToList();
						}));
					if(CollapsedItemClickAction == CollapsedItemClickAction.Select && !item.IsSummaryItem(this))
						this.Dispatcher.BeginInvoke(new Action(() => {
							((AccordionItem)item).IsSelected = true;
						}));
					if(CollapsedItemClickAction == CollapsedItemClickAction.ShowItems || item.IsSummaryItem(this))
						OpenPopup(item);
				});
		}
		/// <summary>
		/// Window-wide preview handler for the collapsed panel. Clicks inside the popup content are
		/// ignored, and a click that hits no collapsed entry closes the popup. Clicking an entry
		/// that is already selected clears popupInitialItem, so closing does not deselect it,
		/// except when the Select-mode summary item is also selected.
		/// </summary>
		void ClickOnElement(object sender, MouseButtonEventArgs e) {
			var clickedElement = e.OriginalSource as UIElement;
			if(IsCollapsedPanelElement(clickedElement))
				return;
			ListBoxEditItem parentItem = null;
			object clickedItem = collapsedItemsSelector.GetClickedItem(clickedElement, out parentItem);
			if(clickedItem == null) {
				ClosePopup();
				return;
			}
			var accordionItem = clickedItem as AccordionItem;
			if(SelectedCollapsedItems.SelectedItemsContainsItem(clickedItem)) {
				if(CollapsedItemClickAction != CollapsedItemClickAction.Select
					|| !SelectedCollapsedItems.SelectedItemsContainsItem(SummaryCollapsedItem)
					|| clickedItem == SummaryCollapsedItem) popupInitialItem = null;
			}
			if(CollapsedItemClickAction == CollapsedItemClickAction.Select ||
				SelectedCollapsedItems.SelectedItemsContainsItem(clickedItem) ||
				accordionItem.CanClosePopupOnUnselectedItemClick(CollapsedItemClickAction, 0))
				ClosePopup();
			// In Select mode the click is marked handled for an already selected or unselectable
			// entry, so the list box does not toggle it. The entry's command runs either way.
			if(CollapsedItemClickAction == CollapsedItemClickAction.Select) {
				HandleClickOnSelectMode(clickedItem, () => {
					e.Handled = true;
					parentItem.Focus();
				});
				accordionItem.Do(x => { x.ExecuteCommand(); });
			} else {
				HandleClickOnShowItemsMode(accordionItem, () => {
					e.Handled = true;
				});
			}
		}
		void HandleClickOnSelectMode(object clickedItem, Action handledAction) {
			if(!clickedItem.IsSummaryItem(this)) {
				if(SelectedCollapsedItems.SelectedItemsContainsItem(clickedItem) || !CanSelectItem(((AccordionItem)clickedItem).GetItemFromContainer()))
					handledAction();
			}
		}
		/// <summary>
		/// Returns true and marks the click handled for a leaf or nested item. Root items with
		/// children are left to the list box so that they can open the popup.
		/// </summary>
		bool HandleClickOnShowItemsMode(AccordionItem clickedItem, Action handledAction) {
			if(clickedItem != null) {
				if(!clickedItem.HasItems || clickedItem.ItemLevel != 0) {
					handledAction();
					return true;
				}
			}
			return false;
		}
		bool IsCollapsedPanelElement(UIElement clickedElement) {
			return LayoutHelper.IsChildElement(popupContentContainer, clickedElement);
		}
		void ConnectCollapsedItemsSource() {
			collapsedItemsSelector.Do(x => { x.ItemsSource = collapsedItems; });
		}
		void ConnectOverflowItemsSource() {
			overflowControl.Do(x => { x.ItemsSource = overflowItems; });
		}
		void DisconnectCollapsedAndOverflowSources() {
			collapsedItemsSelector.Do(x => { x.ItemsSource = null; });
			overflowControl.Do(x => { x.ItemsSource = null; });
		}
		void ClearCollapsedAndOverflowSources() {
			ClearCollapsedItemsSource();
			ClearOverflowItemsSource();
		}
		/// <summary>
		/// The selected list is cleared in place, and the selector's source is detached until
		/// ConnectCollapsedItemsSource runs again.
		/// </summary>
		void ClearCollapsedItemsSource() {
			collapsedItems.Clear();
			SelectedCollapsedItems.Do(x => { x.Clear(); });
			collapsedItemsSelector.Do(x => { x.ItemsSource = null; });
		}
		/// <summary>
		/// Applies one visibility mode to every realized root container. It also tells the view
		/// whether only one root's content is on show.
		/// </summary>
		void SetRootItemsVisibility(ItemVisibilityMode mode, bool isSingleRootItemViewMode = false) {
			AccordionHelper.DoOnRootContainers(dataController, View, container => {
				container.SetItemVisibilityMode(mode);
			});
			View.SetIsSingleRootItemViewMode(isSingleRootItemViewMode);
		}
		/// <summary>
		/// Each container is compared by reference with the item, so this only matches when the
		/// item is the container itself. Unbound items and the overflow selection fit this case.
		/// The match shows its sub-items and every other root collapses.
		/// </summary>
		void ShowSingleRootItemContent(object item) {
			AccordionHelper.DoOnRootContainers(dataController, View, container => {
				if(item == container) {
					container.SetItemVisibilityMode(ItemVisibilityMode.ShowSubItems);
					View.SetIsSingleRootItemViewMode(true);
					return;
				}
				container.SetItemVisibilityMode(ItemVisibilityMode.Collapsed);
			});
		}
		/// <summary>
		/// ShowItems mode keeps nothing. Select mode stores the underlying data items, without the
		/// summary marker and without entries whose data item resolves to UnsetValue.
		/// </summary>
		void SaveCollapsedItems() {
			if(CollapsedItemClickAction == CollapsedItemClickAction.ShowItems)
				savedCollapsedItems = null;
			else
				savedCollapsedItems = collapsedItems.Where(x => !AccordionHelper.IsSummaryItem(x, this))
							.Select(x => ((AccordionItem)x).GetItemFromContainer()).Where(x => x != DependencyProperty.UnsetValue).ToList();
		}
		void PrepareUpdateCollapsedItemsOnThemeChanging() {
			this.Dispatcher.BeginInvoke(new Action(() => {
				savedCollapsedItems.Do(items => {
					items.ForEach(x => { BringItemIntoView(x); });
				});
			}));
		}
		/// <summary>
		/// True only for a hidden, bound, navigation-pane control. In that case root containers may
		/// not load with the control, so the roots are saved and finished later by
		/// ManageNavigationItems.
		/// </summary>
		bool CanSaveBoundRootItems() {
			return Visibility == System.Windows.Visibility.Collapsed && !this.IsUnboundMode() && ActualViewMode == AccordionViewMode.NavigationPane;
		}
		void RestrictContentMaxWidth() {
			controlContentContainer.Do(x => { x.SetValue(FrameworkElement.MaxWidthProperty, x.ActualWidth); });
		}
		void RemoveRestrictionOfMaxWidth() {
			controlContentContainer.Do(x => { x.ClearValue(FrameworkElement.MaxWidthProperty); });
		}
		public ObservableCollection<IControllerAction> PopupMenuActions { get { return menuAcions.Value; } }
		protected internal void ExecutePopupMenuActions(DependencyObject context) {
			menuAcions.Execute(context);
		}
		/// <summary>
		/// An attached navigator decides the mode through IsNavigationPaneViewMode, so ViewMode
		/// changes are ignored while attached. Switching to a different mode clears the search and
		/// its filter first.
		/// </summary>
		void OnViewModeChanged() {
			if(isAttachedClient)
				return;
			if(ViewMode != ActualViewMode)
				ClearSearchTextAndResetFilter(true);
			UpdateViewMode(ViewMode);
		}
		/// <summary>
		/// In modes other than NavigationPane every root is shown and the summary item is placed.
		/// In NavigationPane the overflow and navigation lists are rebuilt, and the summary is
		/// placed only while the control is collapsed.
		/// </summary>
		void UpdateViewMode(AccordionViewMode viewMode) {
			ActualViewMode = viewMode;
			OnSelectionModeChanged();
			ClearOverflowItemsSource();
			if(ActualViewMode != AccordionViewMode.NavigationPane) {
				SetRootItemsVisibility(ItemVisibilityMode.Visible);
				OnSummaryItemPositionChanged();
			} else {
				UpdateNavigationRootItems();
				if(!IsExpanded)
					OnSummaryItemPositionChanged();
			}
		}
		/// <summary>
		/// Runs as each root container loads while roots are saved. For example, with saved roots
		/// {A, B}, loading A expands it outside the designer and leaves {B}. Loading B empties the
		/// list and rebuilds the navigation items once.
		/// </summary>
		void ManageNavigationItems(AccordionItem newItem) {
			if(!IsLoaded || ActualViewMode != AccordionViewMode.NavigationPane || savedRootItems == null)
				return;
			var item = newItem.GetItemFromContainer();
			if(!this.IsInDesignMode())
				ExpandItem(item);
			savedRootItems.Remove(item);
			if(!savedRootItems.Any()) {
				UpdateNavigationRootItems();
				savedRootItems = null;
			}
		}
		void SaveRootItems() {
			if(ActualViewMode != AccordionViewMode.NavigationPane || !IsLoaded)
				return;
			savedRootItems = dataController.RootItems.ToList();
		}
		/// <summary>
		/// Runs under selectedRootItemLocker, so detaching the overflow source does not clear
		/// SelectedRootItem through OnOverflowSelectedItemChanged. Wrapper bindings are cleared
		/// before the collection is emptied.
		/// </summary>
		void ClearOverflowItemsSource() {
			selectedRootItemLocker.DoLockedAction(() => {
				overflowControl.Do(x => { x.ItemsSource = null; });
				navigationItems.ForEach(x => ((AccordionItemWrapper)x).ClearItemBindings());
				navigationItems.Do(x => { x.Clear(); });
			});
		}
		/// <summary>
		/// Builds the overflow list from the actual containers of Items, wraps them for the
		/// navigator and replaces navigationItems. Without an overflow control nothing is rebuilt.
		/// The notifications run under officeNavBarLocker, so a navigator host writing SelectedItem
		/// back during them is ignored.
		/// </summary>
		void UpdateNavigationRootItems() {
			overflowItems = null;
			IEnumerable<INavigationItem> items = null;
			overflowControl.Do(y => {
				overflowItems = Items.Select(item => View.GetActualContainer(item)).ToList();
				items = overflowItems.Select(x => new AccordionItemWrapper(x)).Cast<INavigationItem>();
				y.ItemsSource = overflowItems;
			});
			if(items != null) {
				navigationItems.Do(x => {
					x.CollectionChanged -= OnNavigationItemsCollectionChanged;
				});
				navigationItems = new ObservableCollection<INavigationItem>(items);
				navigationItems.CollectionChanged += OnNavigationItemsCollectionChanged;
				officeNavBarLocker.DoLockedAction(() => {
					RaisePropertyChanged("Items");
					if(onStartup)
						UpdateRootItemOnSelectedItemChanged();
					UpdateOverflowSelectedItem();
					// If SelectedRootItem is not a known item after the rebuild, every root is
					// collapsed, so no content shows without a chosen root.
					if(!IsValidItem(SelectedRootItem))
						SetRootItemsVisibility(ItemVisibilityMode.Collapsed);
					RaisePropertyChanged("SelectedItem");
				});
			}
			overflowControl.Do(x => { x.UpdatePopupMenuButtonEnabled(); });
		}
		/// <summary>
		/// A Reset that leaves navigationItems empty comes from ClearOverflowItemsSource and is
		/// ignored. Other changes, such as reordering by the navigator, are copied back into
		/// overflowItems.
		/// </summary>
		void OnNavigationItemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
			if(e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset && !navigationItems.Any())
				return;
			overflowItems = navigationItems.Select(x => ((AccordionItemWrapper)x).wrappedItem).ToList();
			ConnectOverflowItemsSource();
		}
		/// <summary>
		/// Only in NavigationPane mode: the root of the new selection becomes SelectedRootItem. The
		/// first element of GetAncestors with includeSelf true is the root, as
		/// RootItemTreeContainsItem also assumes.
		/// </summary>
		void UpdateRootItemOnSelectedItemChanged() {
			if(ActualViewMode != AccordionViewMode.NavigationPane || !IsValidItem(SelectedItem))
				return;
			SelectedRootItem = dataController.GetAncestors(SelectedItem, true).First();
		}
		/// <summary>
		/// A known item below level 0 is refused and the current root is kept. Any other value
		/// passes, and in NavigationPane a real change first clears the search text.
		/// </summary>
		object CoerceSelectedRootItem(object newValue) {
			if(IsValidItem(newValue) && dataController.GetItemLevel(newValue) != 0)
				return SelectedRootItem;
			if(ActualViewMode == AccordionViewMode.NavigationPane && newValue != SelectedRootItem)
				ClearSearchTextAndResetFilter(false);
			return newValue;
		}
		/// <summary>
		/// In NavigationPane the overflow control follows the new root, and collapsed entries from
		/// the old root's tree are dropped in unbound Select mode. SelectedRootItemChanged is
		/// raised in every mode.
		/// </summary>
		void OnSelectedRootItemChanged( object oldValue) {
			if(ActualViewMode == AccordionViewMode.NavigationPane) {
				UpdateOverflowSelectedItem();
				RemoveUnboundCollapsedItems(oldValue);
			}
			RaiseEvent(new AccordionSelectedRootItemChangedEventArgs(this, oldValue, SelectedRootItem));
		}
		/// <summary>
		/// Before the first load the value is applied later by OnLoaded through
		/// SetInterfaceCompact.
		/// </summary>
		void OnCompactNavigationChanged() {
			if(!onStartup)
				SetInterfaceCompact();
		}
		void SetInterfaceCompact() {
			compact = CompactNavigation;
			RaisePropertyChanged("Compact");
		}
		/// <summary>
		/// The container of SelectedRootItem is found through the view and selected in the overflow
		/// control through its command. The container is expanded only when requested after a
		/// re-templating.
		/// </summary>
		void UpdateOverflowSelectedItem(bool expandItem = false) {
			var container = View.Return(x => x.GetActualContainer(SelectedRootItem), () => null);
			overflowControl.Do(x => { x.SelectItemCommand.Execute(container); });
			if(container != null) {
				if(expandItem)
					ExpandItem(container);
			}			
		}
		bool IsNavigationPaneViewMode() {
			return isAttachedClient || ViewMode == AccordionViewMode.NavigationPane;
		}
		/// <summary>
		/// Only unbound controls in Select mode with a known previous root are affected. The
		/// matches are copied with ToList before removal, so collapsedItems is not changed while it
		/// is enumerated.
		/// </summary>
		void RemoveUnboundCollapsedItems(object oldValue) {
			if(!this.IsUnboundMode() || !IsValidItem(oldValue) || CollapsedItemClickAction != CollapsedItemClickAction.Select)
				return;
			List<object> removedItems = collapsedItems.Where(x => !AccordionHelper.IsSummaryItem(x, this) && RootItemTreeContainsItem(oldValue, x)).ToList();
			removedItems.ForEach(x => {
				collapsedItems.Remove(x);
				if(SelectedCollapsedItems.SelectedItemsContainsItem(x)) {
					SelectedCollapsedItems = SelectedCollapsedItems.CreateCollectionWithoutItem(x, this);
				}
			});
		}
		/// <summary>
		/// Unless selectedRootItemLocker is held, the overflow selection sets SelectedRootItem: the
		/// container itself in unbound mode, its data item otherwise. A null overflow selection
		/// collapses every root, and a value shows only that root's sub-items.
		/// </summary>
		void OnOverflowSelectedItemChanged() {
			selectedRootItemLocker.DoIfNotLocked(() => {
				overflowControl.Do(x => {
					SelectedRootItem = x.SelectedItem.Return(y => this.IsUnboundMode() ? y : y.GetItemFromContainer(), () => null);
				});
			});
			overflowControl.Do(x => {
				if(x.SelectedItem == null) {
					SetRootItemsVisibility(ItemVisibilityMode.Collapsed);
					return;
				}
				ShowSingleRootItemContent(x.SelectedItem);
			});
			RaisePropertyChanged("SelectedItem");
		}
		IEnumerable<INavigationItem> INavigatorClient.Items { get { return navigationItems; } }
		IList<IBarManagerControllerAction> INavigatorClient.MenuActions { get { return navigatorClientActions; } }
		/// <summary>
		/// The getter finds the wrapper whose container is the overflow control's selection. The
		/// setter is ignored while UpdateNavigationRootItems holds officeNavBarLocker.
		/// </summary>
		INavigationItem INavigatorClient.SelectedItem {
			get {
				return navigationItems.Return(y => y.FirstOrDefault(x => ((AccordionItemWrapper)x).wrappedItem == overflowControl.SelectedItem), () => null);
			}
			set {
				officeNavBarLocker.DoIfNotLocked(() => {
					overflowControl.Do(x => { x.SelectedItem = value == null ? null : ((AccordionItemWrapper)value).wrappedItem; });
				});
			}
		}
		bool INavigatorClient.AcceptsCompactNavigation { get { return true; } }
		int INavigatorClient.PeekFormShowDelay { get { return GetPeekFormShowDelay(this); } }
		int INavigatorClient.PeekFormHideDelay { get { return GetPeekFormHideDelay(this); } }
		/// <summary>
		/// Writes from the navigator apply only once loaded. They also update CompactNavigation,
		/// which raises Compact again through SetInterfaceCompact after startup.
		/// </summary>
		bool INavigatorClient.Compact {
			get { return compact; }
			set {
				if(IsLoaded) {
					compact = value;
					CompactNavigation = compact;
				}
			}
		}
		/// <summary>
		/// Attaching or detaching switches ActualViewMode at once, to NavigationPane when attached
		/// or when ViewMode asks for it.
		/// </summary>
		bool INavigatorClient.IsAttached {
			get { return isAttachedClient; }
			set {
				isAttachedClient = value;
				UpdateViewMode(IsNavigationPaneViewMode() ? AccordionViewMode.NavigationPane : AccordionViewMode.Accordion);
			}
		}
		event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged {
			add { propertyChanged += value; }
			remove { propertyChanged -= value; }
		}
		int INavigatorClient.MaxVisibleItems {
			set {
				officeBarMaxVisibleItems = value;
				overflowControl.Do(x => { x.UpdateActualMaxVisibleItems(true); });
			}
		}
		private void CheckAddViewToLogicalTree() {
			if(viewIsInLogicalTree)
				return;
			viewIsInLogicalTree = true;
			AddLogicalChild(View);
		}
		/// <summary>
		/// The View is always reported as a logical child, merged after the base children, even
		/// before CheckAddViewToLogicalTree has added it.
		/// </summary>
		protected override IEnumerator LogicalChildren {
			get {
				return new MergedEnumerator(new IEnumerator[] {
					base.LogicalChildren,
					new SingleObjectEnumerator(View)
				});
			}
		}
		/// <summary>
		/// A null item or one the current data controller does not hold is invalid. Many callers
		/// use this to ignore stale selections after a source change.
		/// </summary>
		internal bool IsValidItem(object item) { return !object.ReferenceEquals(item, null) && dataController.HasItem(item); }
		/// <summary>
		/// After the rebuild, each item's container is refreshed when children come from a
		/// generator. Otherwise the containers' generated children are cleared.
		/// </summary>
		private void OnChildrenSelectorChanged() {
			OnItemsSourceChanged();
			foreach(var item in View.Items) {
				if(AccordionHelper.IsChildrenGeneratorMode(this))
					UpdateItemContainer(item);
				else
					View.ClearContainerChildren(item);
			}
		}
		object GetFirstFocusableItem() {
			return dataController.FindItems(CanFocusItem).FirstOrDefault();
		}
		/// <summary>
		/// The SelectedItem change callback only scrolls when BringSelectedItemIntoView is on and
		/// the value actually changes. In every other case the item is brought into view explicitly
		/// here, before it is selected and focused.
		/// </summary>
		void NavigateToItem(object item) {
			if(!BringSelectedItemIntoView || object.ReferenceEquals(SelectedItem, item))
				BringItemIntoView(item);
			SetCurrentValue(SelectedItemProperty, item);
			View.FocusItem(item);
		}
		void OnAutoExpandAllItemsChanged() {
			if(AutoExpandAllItems)
				ExpandAll();
		}
		#region VirtualizingStackPanel.IsVirtualizing
		/// <summary>
		/// For example, with AllowVirtualization set explicitly to false, a style that sets
		/// IsVirtualizing true is coerced to false. When AllowVirtualization keeps its default, the
		/// incoming IsVirtualizing value stands.
		/// </summary>
		bool CoerceIsVirtualizing(bool newValue) {
			if(DependencyPropertyHelper.GetValueSource(this, AllowVirtualizationProperty).BaseValueSource != BaseValueSource.Default)
				return AllowVirtualization;
			return newValue;
		}
		void OnAllowVirtualizationChanged() {
			this.CoerceValue(VirtualizingStackPanel.IsVirtualizingProperty);
		}
		#endregion
		internal void OnRootItemDisplayModeChanged() {
			OnSelectionModeChanged();
		}
		/// <summary>
		/// ?? binds more loosely than ||, so an explicit ShowHeader wins. When it is null, the
		/// header shows if HeaderContent differs from its registered default or a glyph is set.
		/// </summary>
		void UpdateActualShowHeader() {
			ActualShowHeader = ShowHeader ?? HeaderContent != HeaderContentProperty.DefaultMetadata.DefaultValue || HeaderGlyph != null;
		}
		#region SearchControl
		#region PartProperty
		AccordionSearchControl SearchControl {
			get { return searchControl; }
			set {
				if(searchControl == value)
					return;
				var oldSearchControl = searchControl;
				searchControl = value;
				OnSearchControlChanged(oldSearchControl);
			}
		}
		/// <summary>
		/// Re-templating creates a new search control. The old one is detached from the filter
		/// provider, and the search text, filter condition and history are copied to the new one.
		/// </summary>
		void OnSearchControlChanged(AccordionSearchControl oldSearchControl) {
			string searchText = filterProvider.SearchText;
			var mru = new List<string>();
			if(oldSearchControl != null) {
				oldSearchControl.ColumnProvider = null;
				mru.AddRange(oldSearchControl.MRU);
			}
			if(SearchControl != null) {
				SearchControl.SearchText = searchText;
				searchControl.FilterCondition = SearchControlFilterCondition;
				SearchControl.ColumnProvider = filterProvider;
				SearchControl.MRU = new ObservableCollection<string>(mru);
			}
		}
		#endregion
		#region SearchControlFilterCondition
		void OnSearchControlFilterConditionChanged() {
			if(SearchControl != null)
				searchControl.FilterCondition = SearchControlFilterCondition;
		}
		#endregion
		/// <summary>
		/// In NavigationPane nothing is filtered until a root is chosen. In single-expand mode with
		/// an active filter and ExpandItemsOnFiltering, the parent of the first matching item is
		/// expanded. Within the selected root's tree when one is active, that reveals the match
		/// without breaking the single-branch rule.
		/// </summary>
		void UpdateFilterAndExpandState() {
			if(ActualViewMode == AccordionViewMode.NavigationPane && !IsValidItem(SelectedRootItem))
				return;
			UpdateFilter();
			ValidateExpandState(filterProvider.HasFilter);
			bool needExpandItems = filterProvider.HasFilter && ExpandItemsOnFiltering && this.IsSingleExpandMode();
			if(needExpandItems) {
				dataController.FindItems(x => {
					return (IsSelectedRootItemActive() ? SelectedRootItemTreeContainsItem(x) : true) && GetIsItemFiltered(x);
				}).FirstOrDefault().With(x => dataController.GetParent(x)).Do(x => { ExpandItem(x); });
			}
		}
		/// <summary>
		/// Unbound mode clears the filter first, because unbound containers filter themselves
		/// through IsUnboundItemFiltered. The data controller then filters under selectionLocker,
		/// so selection changes from the view are not copied back while items disappear.
		/// </summary>
		void UpdateFilter() {
			if(this.IsUnboundMode())
				ClearFilter();
			selectionLocker.DoLockedAction(() => {
				if(filterProvider.HasFilter) {
					dataController.SetFilter(GetIsItemFiltered, ExpandItemsOnFiltering && !this.IsSingleExpandMode(), ActualViewMode == AccordionViewMode.Accordion ? null : SelectedRootItem);
					// The view's delegate reaches the controller through a WeakReference and does
					// not keep a replaced controller alive. Once that controller is collected,
					// every item is treated as passing.
					WeakReference dataControllerReference = new WeakReference(dataController);
					View.SetFilter(item => { return dataControllerReference.IsAlive ? ((AccordionDataController)dataControllerReference.Target).GetIsFiltered(item) : true; });
				} else {
					ClearFilter();
				}
			});
			// After filtering, the selection is checked. A selection outside the active root's
			// tree is left alone, a selection that still passes is refreshed quietly, and
			// otherwise the view's selection is adopted if it can take focus, or SelectedItem is
			// cleared.
			if(IsSelectedRootItemActive() && !SelectedRootItemTreeContainsItem(SelectedItem))
				return;
			bool isSelectedItem = IsValidItem(SelectedItem) && dataController.GetIsFiltered(SelectedItem);
			if(isSelectedItem) {
				OnSelectedItemChanged(View.SelectedItem, false);
			} else {
				if(CanFocusItem(View.SelectedItem))
					SetCurrentValue(SelectedItemProperty, View.SelectedItem);
				else if(SelectedItem != null)
					SetCurrentValue(SelectedItemProperty, null);
			}
		}
		/// <summary>
		/// CustomItemFilter handlers run first for each item. Accepted left null falls back to
		/// matching the item's search text against the provider.
		/// </summary>
		bool GetIsItemFiltered(object item) {
			var args = new AccordionCustomItemFilterEventArgs(this, item, filterProvider.SearchText);
			RaiseEvent(args);
			if(args.Accepted != null)
				return args.Accepted.Value;
			string searchText = GetSearchText(item);
			return PassesFilter(searchText);
		}
		/// <summary>
		/// Bound items always pass here. Unbound items must also lie under the selected root when
		/// one is active in NavigationPane.
		/// </summary>
		internal bool IsUnboundItemFiltered(AccordionItem item) {
			if(!this.IsUnboundMode())
				return true;
			return (IsSelectedRootItemActive() ? SelectedRootItemTreeContainsItem(item) : true) && GetIsItemFiltered(item);
		}
		internal bool PassesFilter(string text) {
			return filterProvider.PassesFilter(text);
		}
		/// <summary>
		/// The text comes from the first source that exists: the container's SearchTag, then the
		/// attached SearchTag of a visual header, then the DisplayMemberPath value, then ToString.
		/// A null item yields null.
		/// </summary>
		string GetSearchText(object item) {
			var container = item as AccordionItem;
			if(container != null) {
				if(!string.IsNullOrEmpty(container.SearchTag))
					return container.SearchTag;
				item = container.Header;
			}
			Visual visualItem = item as Visual;
			if(visualItem != null)
				return AccordionItem.GetSearchTag(visualItem);
			if (!string.IsNullOrEmpty(DisplayMemberPath))
				item = AccordionHelper.GetPropertyValue(item, DisplayMemberPath);
			return item.With(x => x.ToString());
		}
		/// <summary>
		/// Falls back to the first item that can take focus when nothing is selected. Nothing
		/// happens when selection is off or no item qualifies.
		/// </summary>
		internal void SetFocusOnSelectedItem() {
			if(SelectionMode == SelectionMode.None)
				return;
			object item = SelectedItem;
			if(item == null)
				item = GetFirstFocusableItem();
			if(item != null)
				NavigateToItem(item);
		}
		internal bool SelectedRootItemTreeContainsItem(object item) {
			return RootItemTreeContainsItem(SelectedRootItem, item);
		}
		/// <summary>
		/// An item belongs to a root's tree when the first element of its ancestor chain, itself
		/// included, is that root. Unknown items never belong.
		/// </summary>
		bool RootItemTreeContainsItem(object rootItem, object item) {
			if(!IsValidItem(item))
				return false;
			return rootItem == dataController.GetAncestors(item, true).First();
		}
		bool IsSelectedRootItemActive() {
			return ActualViewMode == AccordionViewMode.NavigationPane && IsValidItem(SelectedRootItem);
		}
		/// <summary>
		/// Only clears when the search box has text. The filter is reset as well when a root is
		/// selected or the caller forces it, because clearing the text alone may not refilter that
		/// scope.
		/// </summary>
		void ClearSearchTextAndResetFilter(bool forceClearFilter = false) {
			if(SearchControl == null || string.IsNullOrEmpty(SearchControl.SearchText))
				return;
			SearchControl.SearchText = null;
			if(SelectedRootItem != null || forceClearFilter)
				ClearFilter();
		}
		/// <summary>
		/// In NavigationPane the controller clears only the selected root's scope. Accordion mode
		/// clears everything.
		/// </summary>
		void ClearFilter() {
			dataController.ClearFilter(ActualViewMode == AccordionViewMode.Accordion ? null : SelectedRootItem);
			View.ClearFilter();
		}
		#endregion
		/// <summary>
		/// When the search box is shown and focus is elsewhere in the control, Ctrl+F moves focus
		/// to it. So does Up while the first focusable item is selected. Space in the collapsed
		/// panel may close the popup on a later dispatcher pass.
		/// </summary>
		protected override void OnPreviewKeyDown(KeyEventArgs e) {
			base.OnPreviewKeyDown(e);
			bool searchControlFocused = ShowSearchControl && SearchControl != null && !SearchControl.IsKeyboardFocusWithin;
			if(searchControlFocused) {
				bool isControlKeyDown = ModifierKeysHelper.IsCtrlPressed(ModifierKeysHelper.GetKeyboardModifiers());
				if(isControlKeyDown && e.Key == Key.F)
					SearchControl.Focus();
				else if(!isControlKeyDown && e.Key == Key.Up) {
					object firstFocusable = GetFirstFocusableItem();
					if(!object.ReferenceEquals(SelectedItem, null) && object.ReferenceEquals(SelectedItem, firstFocusable))
						SearchControl.Focus();
				}
			}
			if(collapsedItemsSelector != null && collapsedItemsSelector.IsKeyboardFocusWithin) {
				if(e.Key == Key.Space) {
					ListBoxEditItem source = e.OriginalSource as ListBoxEditItem;
					source.Do(x => {
						// An unselected entry is only handled when HandleKeyOnSelect marks it as a
						// leaf or nested item in ShowItems mode.
						if(!x.IsSelected && !HandleKeyOnSelect(source))
							return;
						if(x.DataContext.IsSummaryItem(this) || CollapsedItemClickAction == CollapsedItemClickAction.ShowItems) {
							this.Dispatcher.BeginInvoke(new Action(() => { ClosePopup(); }));
						}
						e.Handled = true;
					});
				}
			}
		}
		/// <summary>
		/// Select mode and entries that are not AccordionItem return false. This leaves the key to
		/// the list box.
		/// </summary>
		bool HandleKeyOnSelect(ListBoxEditItem source) {
			var accordionItem = source.DataContext as AccordionItem;
			if(accordionItem == null || CollapsedItemClickAction == CollapsedItemClickAction.Select)
				return false;
			return HandleClickOnShowItemsMode(accordionItem, () => { return; });
		}
		/// <summary>
		/// Returns true when the key is consumed for the focused container, so the container should
		/// not process it further. Collapse keys depend on flow direction: Left in left-to-right
		/// layouts and Right in right-to-left ones. Up and Down in single-item selection without
		/// Ctrl move through NavigateUpDown.
		/// </summary>
		internal bool HandleKey(AccordionItem container, Key key) {
			if(!container.IsFocused || !dataController.HasItem(SelectedItem))
				return false;
			var isContainerExpanded = container.IsExpanded && container.HasItems && !View.CanChangeContainerExpanded(container);
			if(key == Key.Subtract || (key == Key.Left && container.FlowDirection == FlowDirection.LeftToRight) ||
				(key == Key.Right && container.FlowDirection == FlowDirection.RightToLeft)) {
				bool isSingleItemSelectionModeWithCollapsedRootItem =
					this.IsSingleItemSelection() && this.dataController.GetItemLevel(SelectedItem) == 1 && !container.IsExpanded;
				if (isContainerExpanded || isSingleItemSelectionModeWithCollapsedRootItem)
					return true;
			}
			bool isControlKeyDown = ModifierKeysHelper.IsCtrlPressed(ModifierKeysHelper.GetKeyboardModifiers());
			if(this.IsSingleItemSelection() && !isControlKeyDown) {
				if(key == Key.Prior || key == Key.Next || key == Key.Home || key == Key.End) {
					return true;
				}
				if(key == Key.Up || key == Key.Down) {
					NavigateUpDown(SelectedItem, key == Key.Up);
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Steps through items with FindNextItem and skips disabled or hidden containers. For
		/// example, from B with C disabled and D visible, Down moves to D. When a container is not
		/// realized yet, a NavigateUpDownAction from the original item is queued on the view and
		/// the loop stops.
		/// </summary>
		internal void NavigateUpDown(object currentItem, bool up) {
			object item = currentItem;
			AccordionItem container = null;
			do {
				item = AccordionSingleItemSelectionHelper.FindNextItem(dataController, item, up);
				if(item == null)
					return;
				container = View.GetActualContainer(item);
				if(container == null) {
					View.EnqueueAction(new NavigateUpDownAction(this, currentItem, up));
					break;
				}
			} while(!container.IsEnabled || container.Visibility != Visibility.Visible);
			// In NavigationPane, navigation happens only when the new item lies in the current
			// selection's root, as IsRootContainsNewItem checks.
			if(ActualViewMode == AccordionViewMode.Accordion || AccordionSingleItemSelectionHelper.IsRootContainsNewItem(dataController, SelectedItem, item))
				NavigateToItem(item);
		}
		/// <summary>
		/// Focus that arrives from outside the control is passed to the selected container. A Tab
		/// arriving in Cycle navigation mode moves on, backward if it came from inside the control
		/// and forward otherwise.
		/// </summary>
		protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e) {
			base.OnGotKeyboardFocus(e);
			if(IsKeyboardFocusWithin && IsKeyboardFocused) {
				AccordionItem selectedContainer = View.GetSelectedContainer();
				bool keyFromAccordion = (e.OldFocus as DependencyObject).Return(x => LayoutHelper.IsChildElement(this, x), () => false);
				if(!keyFromAccordion && selectedContainer != null && !selectedContainer.IsKeyboardFocusWithin) {
					selectedContainer.Focus();
					return;
				}
				if(e.KeyboardDevice.IsKeyDown(Key.Tab) && AccordionHelper.GetNavigationMode(this) == KeyboardNavigationMode.Cycle) {
					if(keyFromAccordion)
						MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
					else
						MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
				}
			}
		}
#pragma warning disable 1591
		public IEnumerable ItemsSource { get { return (IEnumerable)GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
		public DataTemplate ItemTemplate { get { return (DataTemplate)GetValue(ItemTemplateProperty); } set { SetValue(ItemTemplateProperty, value); } }
		public DataTemplateSelector ItemTemplateSelector { get { return (DataTemplateSelector)GetValue(ItemTemplateSelectorProperty); } set { SetValue(ItemTemplateSelectorProperty, value); } }
		public Style ItemContainerStyle { get { return (Style)GetValue(ItemContainerStyleProperty); } set { SetValue(ItemContainerStyleProperty, value); } }
		public StyleSelector ItemContainerStyleSelector { get { return (StyleSelector)GetValue(ItemContainerStyleSelectorProperty); } set { SetValue(ItemContainerStyleSelectorProperty, value); } }
		public static readonly DependencyProperty ItemsSourceProperty, ItemTemplateProperty, ItemTemplateSelectorProperty, ItemContainerStyleProperty, ItemContainerStyleSelectorProperty;
		public string DisplayMemberPath { get { return (string)GetValue(DisplayMemberPathProperty); } set { SetValue(DisplayMemberPathProperty, value); } }
		public static readonly DependencyProperty DisplayMemberPathProperty;
		public object SelectedItem { get { return GetValue(SelectedItemProperty); } set { SetValue(SelectedItemProperty, value); } }
		public static readonly DependencyProperty SelectedItemProperty;
		public bool AllowAnimation { get { return (bool)GetValue(AllowAnimationProperty); } set { SetValue(AllowAnimationProperty, value); } }
		public static readonly DependencyProperty AllowAnimationProperty;
		public bool AllowVirtualization { get { return (bool)GetValue(AllowVirtualizationProperty); } set { SetValue(AllowVirtualizationProperty, value); } }
		public static readonly DependencyProperty AllowVirtualizationProperty;
		public bool BringSelectedItemIntoView { get { return (bool)GetValue(BringSelectedItemIntoViewProperty); } set { SetValue(BringSelectedItemIntoViewProperty, value); } }
		public static readonly DependencyProperty BringSelectedItemIntoViewProperty;
		public ExpandMode ExpandMode { get { return (ExpandMode)GetValue(ExpandModeProperty); } set { SetValue(ExpandModeProperty, value); } }
		public static readonly DependencyProperty ExpandModeProperty;
		public SelectionMode SelectionMode { get { return (SelectionMode)GetValue(SelectionModeProperty); } set { SetValue(SelectionModeProperty, value); } }
		public static readonly DependencyProperty SelectionModeProperty;
		public SelectionUnit SelectionUnit { get { return (SelectionUnit)GetValue(SelectionUnitProperty); } set { SetValue(SelectionUnitProperty, value); } }
		public static readonly DependencyProperty SelectionUnitProperty;
		public ExpandButtonPosition SubItemExpandButtonPosition { get { return (ExpandButtonPosition)GetValue(SubItemExpandButtonPositionProperty); } set { SetValue(SubItemExpandButtonPositionProperty, value); } }
		public static readonly DependencyProperty SubItemExpandButtonPositionProperty;
		public ExpandButtonPosition RootItemExpandButtonPosition { get { return (ExpandButtonPosition)GetValue(RootItemExpandButtonPositionProperty); } set { SetValue(RootItemExpandButtonPositionProperty, value); } }
		public static readonly DependencyProperty RootItemExpandButtonPositionProperty;
		public bool ExpandItemOnHeaderClick { get { return (bool)GetValue(ExpandItemOnHeaderClickProperty); } set { SetValue(ExpandItemOnHeaderClickProperty, value); } }
		public static readonly DependencyProperty ExpandItemOnHeaderClickProperty;
		public IChildrenSelector ChildrenSelector { get { return (IChildrenSelector)GetValue(ChildrenSelectorProperty); } set { SetValue(ChildrenSelectorProperty, value); } }
		public static readonly DependencyProperty ChildrenSelectorProperty;
		public string ChildrenPath { get { return (string)GetValue(ChildrenPathProperty); } set { SetValue(ChildrenPathProperty, value); } }
		public static readonly DependencyProperty ChildrenPathProperty;
		public Storyboard ExpandStoryboard { get { return (Storyboard)GetValue(ExpandStoryboardProperty); } set { SetValue(ExpandStoryboardProperty, value); } }
		public static readonly DependencyProperty ExpandStoryboardProperty;
		public Storyboard CollapseStoryboard { get { return (Storyboard)GetValue(CollapseStoryboardProperty); } set { SetValue(CollapseStoryboardProperty, value); } }
		public static readonly DependencyProperty CollapseStoryboardProperty;
		public bool ShowSearchControl { get { return (bool)GetValue(ShowSearchControlProperty); } set { SetValue(ShowSearchControlProperty, value); } }
		public static readonly DependencyProperty ShowSearchControlProperty;
		public FilterCondition SearchControlFilterCondition { get { return (FilterCondition)GetValue(SearchControlFilterConditionProperty); } set { SetValue(SearchControlFilterConditionProperty, value); } }
		public static readonly DependencyProperty SearchControlFilterConditionProperty;
		public string SearchControlNullText { get { return (string)GetValue(SearchControlNullTextProperty); } set { SetValue(SearchControlNullTextProperty, value); } }
		public static readonly DependencyProperty SearchControlNullTextProperty;
		public bool ExpandItemsOnFiltering { get { return (bool)GetValue(ExpandItemsOnFilteringProperty); } set { SetValue(ExpandItemsOnFilteringProperty, value); } }
		public static readonly DependencyProperty ExpandItemsOnFilteringProperty;
		public GlyphPosition ItemGlyphPosition { get { return (GlyphPosition)GetValue(ItemGlyphPositionProperty); } set { SetValue(ItemGlyphPositionProperty, value); } }
		public static readonly DependencyProperty ItemGlyphPositionProperty;
		public bool AutoExpandAllItems { get { return (bool)GetValue(AutoExpandAllItemsProperty); } set { SetValue(AutoExpandAllItemsProperty, value); } }
		public static readonly DependencyProperty AutoExpandAllItemsProperty;
		public RootItemDisplayMode RootItemDisplayMode { get { return (RootItemDisplayMode)GetValue(RootItemDisplayModeProperty); } set { SetValue(RootItemDisplayModeProperty, value); } }
		public static readonly DependencyProperty RootItemDisplayModeProperty;
		public bool IsExpanded { get { return (bool)GetValue(IsExpandedProperty); } set { SetValue(IsExpandedProperty, value); } }
		public static readonly DependencyProperty IsExpandedProperty;
		public bool IsCollapseButtonVisible { get { return (bool)GetValue(IsCollapseButtonVisibleProperty); } set { SetValue(IsCollapseButtonVisibleProperty, value); } }
		public static readonly DependencyProperty IsCollapseButtonVisibleProperty;
		public CollapsePopupPlacement CollapsePopupPlacement { get { return (CollapsePopupPlacement)GetValue(CollapsePopupPlacementProperty); } set { SetValue(CollapsePopupPlacementProperty, value); } }
		public static readonly DependencyProperty CollapsePopupPlacementProperty;
		public CollapsedItemDisplayMode CollapsedItemDisplayMode { get { return (CollapsedItemDisplayMode)GetValue(CollapsedItemDisplayModeProperty); } set { SetValue(CollapsedItemDisplayModeProperty, value); } }
		public static readonly DependencyProperty CollapsedItemDisplayModeProperty;
		public CollapsedItemClickAction CollapsedItemClickAction { get { return (CollapsedItemClickAction)GetValue(CollapsedItemClickActionProperty); } set { SetValue(CollapsedItemClickActionProperty, value); } }
		public static readonly DependencyProperty CollapsedItemClickActionProperty;
		public SummaryItemPosition SummaryItemPosition { get { return (SummaryItemPosition)GetValue(SummaryItemPositionProperty); } set { SetValue(SummaryItemPositionProperty, value); } }
		public static readonly DependencyProperty SummaryItemPositionProperty;
		public object SummaryItemHeader { get { return GetValue(SummaryItemHeaderProperty); } set { SetValue(SummaryItemHeaderProperty, value); } }
		public static readonly DependencyProperty SummaryItemHeaderProperty;
		public ImageSource SummaryItemGlyph { get { return (ImageSource)GetValue(SummaryItemGlyphProperty); } set { SetValue(SummaryItemGlyphProperty, value); } }
		public static readonly DependencyProperty SummaryItemGlyphProperty;
		public AccordionViewMode ViewMode { get { return (AccordionViewMode)GetValue(ViewModeProperty); } set { SetValue(ViewModeProperty, value); } }
		public static readonly DependencyProperty ViewModeProperty;
		/// <summary>
		/// Written only through UpdateViewMode. It can differ from ViewMode while a navigator is
		/// attached.
		/// </summary>
		public AccordionViewMode ActualViewMode { get { return (AccordionViewMode)GetValue(ActualViewModeProperty); } private set { SetValue(ActualViewModePropertyKey, value); } }
		public static readonly DependencyProperty ActualViewModeProperty;
		static readonly DependencyPropertyKey ActualViewModePropertyKey;
		/// <summary>
		/// Mirrors IsExpanded only when ChangeExpandView runs. With animation that is after the
		/// expander reports the content state.
		/// </summary>
		public bool IsExpandedView { get { return (bool)GetValue(IsExpandedViewProperty); } private set { SetValue(IsExpandedViewPropertyKey, value); } }
		public static readonly DependencyProperty IsExpandedViewProperty;
		static readonly DependencyPropertyKey IsExpandedViewPropertyKey;
		public bool CompactNavigation { get { return (bool)GetValue(CompactNavigationProperty); } set { SetValue(CompactNavigationProperty, value); } }
		public static readonly DependencyProperty CompactNavigationProperty;
		public bool AllowPopupMenu { get { return (bool)GetValue(AllowPopupMenuProperty); } set { SetValue(AllowPopupMenuProperty, value); } }
		public static readonly DependencyProperty AllowPopupMenuProperty;
		public object SelectedRootItem { get { return GetValue(SelectedRootItemProperty); } set { SetValue(SelectedRootItemProperty, value); } }
		public static readonly DependencyProperty SelectedRootItemProperty;
		public bool? ShowHeader { get { return (bool?)GetValue(ShowHeaderProperty); } set { SetValue(ShowHeaderProperty, value); } }
		public readonly static DependencyProperty ShowHeaderProperty;
		public bool ActualShowHeader { get { return (bool)GetValue(ActualShowHeaderProperty); } private set { SetValue(ActualShowHeaderPropertyKey, value); } }
		public static readonly DependencyProperty ActualShowHeaderProperty;
		static readonly DependencyPropertyKey ActualShowHeaderPropertyKey;
		public object HeaderContent { get { return GetValue(HeaderContentProperty); } set { SetValue(HeaderContentProperty, value); } }
		public static readonly DependencyProperty HeaderContentProperty;
		public DataTemplate HeaderContentTemplate { get { return (DataTemplate)GetValue(HeaderContentTemplateProperty); } set { SetValue(HeaderContentTemplateProperty, value); } }
		public static readonly DependencyProperty HeaderContentTemplateProperty;
		public DataTemplateSelector HeaderContentTemplateSelector { get { return (DataTemplateSelector)GetValue(HeaderContentTemplateSelectorProperty); } set { SetValue(HeaderContentTemplateSelectorProperty, value); } }
		public static readonly DependencyProperty HeaderContentTemplateSelectorProperty;
		public ImageSource HeaderGlyph { get { return (ImageSource)GetValue(HeaderGlyphProperty); } set { SetValue(HeaderGlyphProperty, value); } }
		public static readonly DependencyProperty HeaderGlyphProperty;
		public DataTemplate HeaderGlyphTemplate { get { return (DataTemplate)GetValue(HeaderGlyphTemplateProperty); } set { SetValue(HeaderGlyphTemplateProperty, value); } }
		public static readonly DependencyProperty HeaderGlyphTemplateProperty;
		public DataTemplateSelector HeaderGlyphTemplateSelector { get { return (DataTemplateSelector)GetValue(HeaderGlyphTemplateSelectorProperty); } set { SetValue(HeaderGlyphTemplateSelectorProperty, value); } }
		public static readonly DependencyProperty HeaderGlyphTemplateSelectorProperty;
		public ImageSource DefaultGlyph { get { return (ImageSource)GetValue(DefaultGlyphProperty); } set { SetValue(DefaultGlyphProperty, value); } }
		public static readonly DependencyProperty DefaultGlyphProperty;
		/// <summary>
		/// The attached accessors take AccordionControl, so the delays can only be set on the
		/// control itself.
		/// </summary>
		public static int GetPeekFormShowDelay(AccordionControl d) { return (int)d.GetValue(PeekFormShowDelayProperty); }
		public static void SetPeekFormShowDelay(AccordionControl d, int value) { d.SetValue(PeekFormShowDelayProperty, value); }
		public static int GetPeekFormHideDelay(AccordionControl d) { return (int)d.GetValue(PeekFormHideDelayProperty); }
		public static void SetPeekFormHideDelay(AccordionControl d, int value) { d.SetValue(PeekFormHideDelayProperty, value); }
		public static readonly DependencyProperty PeekFormShowDelayProperty;
		public static readonly DependencyProperty PeekFormHideDelayProperty;
		/// <summary>
		/// Bound two-way to the expander in UpdateTemplateParts. A change from either side runs
		/// ChangeExpandView.
		/// </summary>
		bool IsContentCollapsed { get { return (bool)GetValue(IsContentCollapsedProperty); } set { SetValue(IsContentCollapsedProperty, value); } }
#pragma warning restore 1591
	}
}
