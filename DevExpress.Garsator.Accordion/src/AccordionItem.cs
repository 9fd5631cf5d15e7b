/*
 * Provides the container control for each accordion entry. It extends TreeViewItem so that the
 * same class serves as both a root item and the generated container for nested children. The
 * constructor binds a set of private mirror properties to the owning AccordionControl and
 * AccordionView, and their change callbacks keep the public read-only "Actual" values up to date:
 * item type, expand button position, glyph position, hover and press highlighting, and animation.
 * After OnApplyTemplate fetches the expander and header grid, mouse input on the header drives
 * IsPressed, IsMouseOverHeader, expansion toggling and command execution. Selection and expansion
 * are coerced against the current view, and visibility and display changes are reported back to
 * the accordion through ItemChangedProcessing.
 */
using System;
using DevExpress.Mvvm.UI;
using DevExpress.Utils;
using DevExpress.Utils.Design.DataAccess;
using DevExpress.Garsator.Core;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using System.Windows.Media.Animation;
using System.Windows.Input;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Media;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Mvvm.Native;
using System.Collections.Generic;
using DevExpress.Garsator.Data;
using DevExpress.Garsator.Accordion.Native;
using DevExpress.Garsator.Accordion.Utils;
using DevExpress.Garsator.Grid;
using DevExpress.Mvvm.UI.ModuleInjection;
using DevExpress.Mvvm;

namespace DevExpress.Garsator.Accordion {
	/// <summary>
	/// The template is expected to supply a DXExpander named PART_Expander and a Grid named
	/// PART_HeaderContainer. Either part may be missing: the expander opacity logic and the header
	/// mouse handling both check for null and do nothing.
	/// </summary>
	[TemplatePart(Name = PART_Expander, Type = typeof(DXExpander)),
	 TemplatePart(Name = PART_HeaderContainer, Type = typeof(System.Windows.Controls.Grid)),
	 DataAccessMetadata("All", SupportedProcessingModes = "Simple", Platform = "Wpf")]
	public class AccordionItem : TreeViewItem, IVirtualizingPanelOwner {
		const string PART_Expander = "PART_Expander";
		const string PART_HeaderContainer = "PART_HeaderContainer";
		/// <summary>
		/// Calls the strategy registration first, then registers every property. Each read-only
		/// property gets a private key, which the private setters further down use. Changes
		/// cascade: ItemLevel or ItemDisplayMode recomputes ItemType, and ItemType recomputes
		/// ActualExpandButtonPosition. IsSelected and IsExpanded get coercion callbacks so the view
		/// can veto them. ItemsSource is coerced into a collection-view wrapper, and the sync
		/// helper is rebuilt after each ItemsSource change.
		/// </summary>
		static AccordionItem() {
			AccordionStrategyRegistrator.RegisterAccordionItemStrategy();
			DependencyPropertyRegistrator<AccordionItem>.New()
				.RegisterReadOnly(x => x.ItemLevel, out ItemLevelPropertyKey, out ItemLevelProperty, 0, d => d.UpdateItemType(), null)
				.RegisterReadOnly(x => x.ItemType, out ItemTypePropertyKey, out ItemTypeProperty, AccordionItemType.RootItem, d => d.UpdateActualExpandButtonPosition())
				.RegisterReadOnly(x => x.IsPressed, out IsPressedPropertyKey, out IsPressedProperty, false)
				.RegisterReadOnly(x => x.IsMouseOverHeader, out IsMouseOverHeaderPropertyKey, out IsMouseOverHeaderProperty, false)
				.RegisterReadOnly(x => x.ActualExpandButtonPosition, out ActualExpandButtonPositionPropertyKey, out ActualExpandButtonPositionProperty, DevExpress.Garsator.Accordion.ExpandButtonPosition.Left)
				.RegisterReadOnly(x => x.ActualHighlightOnHover, out ActualHighlightOnHoverPropertyKey, out ActualHighlightOnHoverProperty, false)
				.RegisterReadOnly(x => x.ActualHighlightOnPress, out ActualHighlightOnPressPropertyKey, out ActualHighlightOnPressProperty, false)
				.RegisterReadOnly(x => x.ActualGlyphPosition, out ActualGlyphPositionPropertyKey, out ActualGlyphPositionProperty, DevExpress.Garsator.Accordion.GlyphPosition.Left)
				.RegisterReadOnly(x => x.AllowAnimation, out AllowAnimationPropertyKey, out AllowAnimationProperty, true)
				.RegisterReadOnly(x => x.ItemVisibilityMode, out ItemVisibilityModePropertyKey, out ItemVisibilityModeProperty, ItemVisibilityMode.Visible)
				.Register(x => x.ItemDisplayMode, out ItemDisplayModeProperty, ItemDisplayMode.Default, d => d.UpdateItemType(), null)
				.Register(x => x.GlyphPosition, out GlyphPositionProperty, null, d => d.UpdateActualGlyphPosition(), null)
				.Register(x => x.Glyph, out GlyphProperty, null)
				.Register(x => x.GlyphTemplate, out GlyphTemplateProperty, null)
				.Register(x => x.GlyphTemplateSelector, out GlyphTemplateSelectorProperty, null)
				.Register(x => x.HighlightOnHover, out HighlightOnHoverProperty, null, d => d.UpdateActualHighlightOnHover(), null)
				.Register(x => x.HighlightOnPress, out HighlightOnPressProperty, null, d => d.UpdateActualHighlightOnPress(), null)
				.Register(x => x.ExpandButtonPosition, out ExpandButtonPositionProperty, null, d => d.UpdateActualExpandButtonPosition(), null)
				.Register(x => x.ShowInCollapsedMode, out ShowInCollapsedModeProperty, false, d => d.RaiseItemChangedProcessing(true), null)
				.Register(x => x.Command, out CommandProperty, null, (d, e) => d.OnCommandChanged((ICommand)e.OldValue, (ICommand)e.NewValue))
				.Register(x => x.CommandParameter, out CommandParameterProperty, null, d => d.UpdateCanExecute(), null)
				.Register(x => x.CommandTarget, out CommandTargetProperty, null, d => d.UpdateCanExecute(), null)
				.RegisterAttached<AccordionItem, DataTemplate>(x => GetPeekFormTemplate(x), out PeekFormTemplateProperty, null)
				.RegisterAttached<AccordionItem, DataTemplateSelector>(x => GetPeekFormTemplateSelector(x), out PeekFormTemplateSelectorProperty, null)
				.RegisterAttached<AccordionItem, bool>(x => GetAllowPeekForm(x), out AllowPeekFormProperty, true)
				.OverrideMetadata<bool>(IsSelectedProperty, d => { }, (d, v) => d.CoerceIsSelected(v))
				.OverrideMetadata<bool>(IsExpandedProperty, d => { }, (d, v) => d.CoerceIsExpanded(v))
				.OverrideMetadata<IEnumerable>(ItemsSourceProperty, d => d.UpdateSyncCollectionHelper(), (d, v) => AccordionHelper.CreateCollectionViewWrapper(v))
				.OverrideDefaultStyleKey();
			// The properties registered below are private mirrors of accordion or view settings,
			// bound in the constructor. Most take the matching AccordionControl property's default
			// as their own default, so an item that is not yet bound sees the same value the
			// accordion would report. Their change callbacks are the only way this item learns
			// that an accordion-wide setting changed.
			AllowItemAnimationProperty = DependencyProperty.Register("AllowItemAnimation", typeof(bool), typeof(AccordionItem),
				new FrameworkPropertyMetadata(true, (d, e) => ((AccordionItem)d).OnAllowAnimationChanged()));
			// Attached and callback-free, so it can be set on any element, not just on
			// AccordionItem instances.
			SearchTagProperty = DependencyProperty.RegisterAttached("SearchTag", typeof(string), typeof(AccordionItem), new FrameworkPropertyMetadata(null));
			ExpandItemOnHeaderClickProperty = DependencyProperty.Register("ExpandItemOnHeaderClick", typeof(bool), typeof(AccordionItem),
				new FrameworkPropertyMetadata((d, e) => ((AccordionItem)d).UpdateHighlighting()));
			ExpandModeProperty = DependencyProperty.Register("ExpandMode", typeof(ExpandMode), typeof(AccordionItem),
				new FrameworkPropertyMetadata((d, e) => ((AccordionItem)d).UpdateHighlighting()));
			SelectionModeProperty = DependencyProperty.Register("SelectionMode", typeof(SelectionMode), typeof(AccordionItem),
				new FrameworkPropertyMetadata((d, e) => ((AccordionItem)d).UpdateHighlighting()));
			SelectionUnitProperty = DependencyProperty.Register("SelectionUnit", typeof(SelectionUnit), typeof(AccordionItem),
				new FrameworkPropertyMetadata((d, e) => ((AccordionItem)d).UpdateHighlighting()));
			FilterPredicateProperty = DependencyProperty.Register("FilterPredicate", typeof(Func<ItemsControl, object, bool>), typeof(AccordionItem),
				new FrameworkPropertyMetadata((d, e) => ((AccordionItem)d).OnFilterPredicateChanged()));
			ItemGlyphPositionProperty = DependencyProperty.Register("ItemGlyphPosition", typeof(GlyphPosition), typeof(AccordionItem),
				new FrameworkPropertyMetadata((d, e) => ((AccordionItem)d).UpdateActualGlyphPosition()));
			SubItemExpandButtonPositionProperty = DependencyProperty.Register("SubItemExpandButtonPosition", typeof(ExpandButtonPosition), typeof(AccordionItem),
				new FrameworkPropertyMetadata(AccordionControl.SubItemExpandButtonPositionProperty.DefaultMetadata.DefaultValue, (d, e) => ((AccordionItem)d).UpdateActualExpandButtonPosition()));
			RootItemExpandButtonPositionProperty = DependencyProperty.Register("RootItemExpandButtonPosition", typeof(ExpandButtonPosition), typeof(AccordionItem),
				new FrameworkPropertyMetadata(AccordionControl.RootItemExpandButtonPositionProperty.DefaultMetadata.DefaultValue, (d, e) => ((AccordionItem)d).UpdateActualExpandButtonPosition()));
			RootItemDisplayModeProperty = DependencyProperty.Register("RootItemDisplayMode", typeof(RootItemDisplayMode), typeof(AccordionItem),
				new FrameworkPropertyMetadata(AccordionControl.RootItemDisplayModeProperty.DefaultMetadata.DefaultValue, (d, e) => ((AccordionItem)d).OnRootItemDisplayModeChanged()));
			IsAccordionExpandedProperty = DependencyProperty.Register("IsAccordionExpanded", typeof(bool), typeof(AccordionItem),
				new FrameworkPropertyMetadata(AccordionControl.IsExpandedProperty.DefaultMetadata.DefaultValue, (d, e) => ((AccordionItem)d).RaiseItemChangedProcessing()));
			SelectedRootItemProperty = DependencyProperty.Register("SelectedRootItem", typeof(object), typeof(AccordionItem),
				new FrameworkPropertyMetadata(AccordionControl.SelectedRootItemProperty.DefaultMetadata.DefaultValue, (d, e) => ((AccordionItem)d).RaiseItemChangedProcessingForNavigation()));
			CollapsedItemClickActionProperty = DependencyProperty.Register("CollapsedItemClickAction", typeof(CollapsedItemClickAction), typeof(AccordionItem),
				new FrameworkPropertyMetadata(AccordionControl.CollapsedItemClickActionProperty.DefaultMetadata.DefaultValue, (d, e) => ((AccordionItem)d).RaiseItemChangedProcessingForNavigation()));
			AccordionViewModeProperty = DependencyProperty.Register("AccordionViewMode", typeof(AccordionViewMode), typeof(AccordionItem),
				new FrameworkPropertyMetadata(AccordionControl.ViewModeProperty.DefaultMetadata.DefaultValue, (d, e) => ((AccordionItem)d).OnViewModeChanged()));
			// Class-level handler, so it runs for every instance before any instance handlers see
			// the request.
			EventManager.RegisterClassHandler(typeof(AccordionItem), FrameworkElement.RequestBringIntoViewEvent,
				new RequestBringIntoViewEventHandler(OnRequestBringIntoViewEvent));
			// With Continue, Tab moves out of this item into the next element instead of cycling
			// inside the item's own children.
			System.Windows.Input.KeyboardNavigation.TabNavigationProperty.OverrideMetadata(typeof(AccordionItem), new FrameworkPropertyMetadata(KeyboardNavigationMode.Continue));
		}
		/// <summary>
		/// Marks bring-into-view requests as handled while bringIntoViewLocker is held, which
		/// OnGotFocus does for an item that is already selected. A handled request stops an
		/// enclosing ScrollViewer from scrolling to it. Using |= keeps a request handled if another
		/// handler already marked it.
		/// </summary>
		static void OnRequestBringIntoViewEvent(object sender, RequestBringIntoViewEventArgs e) {
			AccordionItem item = (AccordionItem)sender;
			e.Handled |= item.bringIntoViewLocker.IsLocked;
		}
		public static readonly DependencyProperty SearchTagProperty;
		/// <summary>
		/// Throws on a null element through the guard instead of failing inside SetValue.
		/// </summary>
		public static void SetSearchTag(DependencyObject element, string value) {
			Guard.ArgumentNotNull(element, "element");
			element.SetValue(SearchTagProperty, value);
		}
		public static string GetSearchTag(DependencyObject element) {
			Guard.ArgumentNotNull(element, "element");
			return (string)element.GetValue(SearchTagProperty);
		}
		/// <summary>
		/// Bound to AccordionControl.ExpandItemOnHeaderClickProperty in the constructor. A change
		/// re-evaluates highlighting, because header-click expansion is one of the conditions that
		/// enables it.
		/// </summary>
		static readonly DependencyProperty ExpandItemOnHeaderClickProperty;
		static readonly DependencyProperty AllowItemAnimationProperty;
		/// <summary>
		/// Mirror of AccordionControl.AllowAnimationProperty. OnAllowAnimationChanged copies its
		/// value into the public read-only AllowAnimation and updates the expander's storyboard
		/// state.
		/// </summary>
		bool AllowItemAnimation {
			get { return (bool)GetValue(AllowItemAnimationProperty); }
			set { SetValue(AllowItemAnimationProperty, value); }
		}
		[TypeConverter(typeof(ObjectConverter))]
		public string SearchTag {
			get { return (string)GetValue(SearchTagProperty); }
			set { SetValue(SearchTagProperty, value); }
		}
		bool ExpandItemOnHeaderClick {
			get { return (bool)GetValue(ExpandItemOnHeaderClickProperty); }
			set { SetValue(ExpandItemOnHeaderClickProperty, value); }
		}
		static readonly DependencyProperty ExpandModeProperty;
		static readonly DependencyProperty SelectionModeProperty;
		/// <summary>
		/// Like SelectionUnit, ExpandMode and ExpandItemOnHeaderClick, this is kept only to trigger
		/// UpdateHighlighting when the accordion setting changes; the getter itself is not read
		/// anywhere in this class.
		/// </summary>
		SelectionMode SelectionMode {
			get { return (SelectionMode)GetValue(SelectionModeProperty); }
			set { SetValue(SelectionModeProperty, value); }
		}
		static readonly DependencyProperty SelectionUnitProperty;
		SelectionUnit SelectionUnit {
			get { return (SelectionUnit)GetValue(SelectionUnitProperty); }
			set { SetValue(SelectionUnitProperty, value); }
		}
		static readonly DependencyProperty FilterPredicateProperty;
		/// <summary>
		/// Bound to AccordionView.FilterPredicateProperty rather than to the accordion. Changes are
		/// pushed into AccordionHelper.UpdateFilter, but only while a view is present.
		/// </summary>
		Func<ItemsControl, object, bool> FilterPredicate {
			get { return (Func<ItemsControl, object, bool>)GetValue(FilterPredicateProperty); }
			set { SetValue(FilterPredicateProperty, value); }
		}
		static readonly DependencyProperty ItemGlyphPositionProperty;
		GlyphPosition ItemGlyphPosition {
			get { return (GlyphPosition)GetValue(ItemGlyphPositionProperty); }
			set { SetValue(ItemGlyphPositionProperty, value); }
		}
		static readonly DependencyProperty RootItemExpandButtonPositionProperty;
		ExpandButtonPosition RootItemExpandButtonPosition {
			get { return (ExpandButtonPosition)GetValue(RootItemExpandButtonPositionProperty); }
			set { SetValue(RootItemExpandButtonPositionProperty, value); }
		}
		static readonly DependencyProperty SubItemExpandButtonPositionProperty;
		ExpandButtonPosition SubItemExpandButtonPosition {
			get { return (ExpandButtonPosition)GetValue(SubItemExpandButtonPositionProperty); }
			set { SetValue(SubItemExpandButtonPositionProperty, value); }
		}
		static readonly DependencyProperty RootItemDisplayModeProperty;
		RootItemDisplayMode RootItemDisplayMode {
			get { return (RootItemDisplayMode)GetValue(RootItemDisplayModeProperty); }
			set { SetValue(RootItemDisplayModeProperty, value); }
		}
		static readonly DependencyProperty IsAccordionExpandedProperty;
		/// <summary>
		/// Mirrors AccordionControl.IsExpandedViewProperty. When it is true,
		/// RaiseItemChangedProcessing sends no notifications, even when forced.
		/// </summary>
		bool IsAccordionExpanded {
			get { return (bool)GetValue(IsAccordionExpandedProperty); }
			set { SetValue(IsAccordionExpandedProperty, value); }
		}
		static readonly DependencyProperty SelectedRootItemProperty;
		static readonly DependencyProperty CollapsedItemClickActionProperty;
		/// <summary>
		/// Resolved again on every access, so it becomes null as soon as the item leaves a view.
		/// CanSelect and CanChangeIsExpanded treat a null view as permission to proceed.
		/// </summary>
		AccordionView View {
			get { return AccordionView.GetCurrentView(this); }
		}
		static readonly DependencyProperty AccordionViewModeProperty;
		/// <summary>
		/// Header grid from the template. Mouse handlers are attached to it and are detached again
		/// before it is replaced.
		/// </summary>
		System.Windows.Controls.Grid headerContainer;
		DXExpander expander;
		/// <summary>
		/// Records whether the current expander has raised Loaded. UpdateExpanderOpacity sets the
		/// opacity directly only before that point.
		/// </summary>
		bool isExpanderLoaded;
		ItemsControlSyncCollectionHelper syncHelper;
		/// <summary>
		/// Holds the exact delegate added to the command's CanExecuteChanged, so the same delegate
		/// can be removed when the command changes.
		/// </summary>
		EventHandler onCanExecuteChangedEventHandler;
		/// <summary>
		/// Public child collection. The sync helper connects it to the ItemsControl's own items.
		/// </summary>
		readonly ObservableCollection<object> itemsCore = new ObservableCollection<object>();
		/// <summary>
		/// Held only while OnGotFocus runs for a selected item; see OnRequestBringIntoViewEvent.
		/// </summary>
		readonly Locker bringIntoViewLocker = new Locker();
		public static readonly DependencyProperty CommandProperty;
		public static readonly DependencyProperty CommandParameterProperty;
		public static readonly DependencyProperty CommandTargetProperty;
		public static readonly DependencyProperty PeekFormTemplateProperty;
		public static readonly DependencyProperty PeekFormTemplateSelectorProperty;
		public static readonly DependencyProperty AllowPeekFormProperty;
		/// <summary>
		/// Binds each mirror property before anything reads them, so the initial expand button
		/// position and the later change callbacks see accordion values. Creating the sync helper
		/// here connects Items even when ItemsSource is never set.
		/// </summary>
		public AccordionItem() {
			Loaded += OnLoaded;
			this.SetAccordionBinding(ExpandItemOnHeaderClickProperty, AccordionControl.ExpandItemOnHeaderClickProperty);
			this.SetAccordionBinding(SelectionModeProperty, AccordionControl.SelectionModeProperty);
			this.SetAccordionBinding(SelectionUnitProperty, AccordionControl.SelectionUnitProperty);
			this.SetAccordionBinding(ItemGlyphPositionProperty, AccordionControl.ItemGlyphPositionProperty);
			this.SetAccordionBinding(ExpandModeProperty, AccordionControl.ExpandModeProperty);
			this.SetAccordionBinding(AllowItemAnimationProperty, AccordionControl.AllowAnimationProperty);
			this.SetAccordionBinding(SubItemExpandButtonPositionProperty, AccordionControl.SubItemExpandButtonPositionProperty);
			this.SetAccordionBinding(RootItemExpandButtonPositionProperty, AccordionControl.RootItemExpandButtonPositionProperty);
			this.SetAccordionBinding(RootItemDisplayModeProperty, AccordionControl.RootItemDisplayModeProperty);
			this.SetViewBinding(FilterPredicateProperty, AccordionView.FilterPredicateProperty);
			this.SetAccordionBinding(IsAccordionExpandedProperty, AccordionControl.IsExpandedViewProperty);
			this.SetAccordionBinding(SelectedRootItemProperty, AccordionControl.SelectedRootItemProperty);
			this.SetAccordionBinding(CollapsedItemClickActionProperty, AccordionControl.CollapsedItemClickActionProperty);
			this.SetAccordionBinding(AccordionViewModeProperty, AccordionControl.ViewModeProperty);
			UpdateActualExpandButtonPosition();
			UpdateSyncCollectionHelper();
		}
		/// <summary>
		/// Fetches both template parts again, detaching handlers from the old ones. It then
		/// refreshes the highlight flags and reports the item, because the accordion's item
		/// processing may need the newly applied template.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			UpdateExpander();
			UpdateHeaderContainer();
			UpdateHighlighting();
			RaiseItemChangedProcessing();
		}
		/// <summary>
		/// Only acts in NavigationPane view mode. A root item (level 0) always reports itself with
		/// the force flag. A deeper item does so only when CollapsedItemClickAction is Select.
		/// </summary>
		void OnLoaded(object sender, RoutedEventArgs e) {
			AccordionControl accordion = GetAccordion();
			if(accordion == null || accordion.ActualViewMode != AccordionViewMode.NavigationPane)
				return;
			if(ItemLevel == 0 || accordion.CollapsedItemClickAction == CollapsedItemClickAction.Select)
				accordion.ItemChangedProcessing(this, true);
		}
		/// <summary>
		/// The expander may already be loaded when the template is applied, so IsLoaded is sampled
		/// immediately. The Loaded handler covers the case where it loads later.
		/// </summary>
		void UpdateExpander() {
			if(expander != null)
				expander.Loaded -= Expander_Loaded;
			expander = (DXExpander)GetTemplateChild(PART_Expander);
			isExpanderLoaded = expander != null && expander.IsLoaded;
			if(expander != null)
				expander.Loaded += Expander_Loaded;
			UpdateExpanderOpacity();
		}
		void Expander_Loaded(object sender, RoutedEventArgs e) {
			isExpanderLoaded = true;
		}
		void UpdateHeaderContainer() {
			if(headerContainer != null) {
				headerContainer.MouseLeftButtonDown -= OnHeaderContainerMouseDown;
				headerContainer.MouseLeftButtonUp -= OnHeaderContainerMouseUp;
				headerContainer.MouseEnter -= OnHeaderContainerMouseEnter;
				headerContainer.MouseLeave -= OnHeaderContainerMouseLeave;
			}
			headerContainer = (System.Windows.Controls.Grid)GetTemplateChild(PART_HeaderContainer);
			if(headerContainer != null) {
				headerContainer.MouseLeftButtonDown += OnHeaderContainerMouseDown;
				headerContainer.MouseLeftButtonUp += OnHeaderContainerMouseUp;
				headerContainer.MouseEnter += OnHeaderContainerMouseEnter;
				headerContainer.MouseLeave += OnHeaderContainerMouseLeave;
			}
		}
		/// <summary>
		/// When header clicks expand items and the view allows it, expansion is toggled through the
		/// accordion with the data item rather than by setting IsExpanded, so the accordion's
		/// expand rules apply. The toggle reads IsExpanded before the change. The command runs
		/// whether or not expansion changed, and IsPressed is set last.
		/// </summary>
		void OnHeaderContainerMouseDown(object sender, MouseButtonEventArgs e) {
			AccordionControl accordion = GetAccordion();
			if(accordion == null)
				return;
			if(accordion.ExpandItemOnHeaderClick && View.CanChangeContainerExpanded(this))
				accordion.SetIsExpanded(AccordionHelper.GetItemFromContainer(this), !IsExpanded);
			ExecuteCommand();
			IsPressed = true;
		}
		/// <summary>
		/// Cleared on mouse up and also on mouse leave, so dragging off the header while pressed
		/// removes the pressed state.
		/// </summary>
		void OnHeaderContainerMouseUp(object sender, MouseButtonEventArgs e) {
			IsPressed = false;
		}
		void OnHeaderContainerMouseEnter(object sender, MouseEventArgs e) {
			IsMouseOverHeader = true;
		}
		void OnHeaderContainerMouseLeave(object sender, MouseEventArgs e) {
			IsPressed = false;
			IsMouseOverHeader = false;
		}
		/// <summary>
		/// Gives the accordion the first chance at the key. Base TreeViewItem navigation runs
		/// afterward and sees the handled flag.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e) {
			if(!e.Handled)
				e.Handled = GetAccordion().HandleKey(this, e.Key);
			base.OnKeyDown(e);
		}
		/// <summary>
		/// TreeViewItem's base handler skips focusing, selecting and the double-click expand toggle
		/// when the event is already handled. Marking it handled therefore blocks selection of an
		/// item the view refuses, and it suppresses the built-in double-click toggle, because
		/// expansion is driven from the header mouse-down instead.
		/// </summary>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			if(!CanSelect())
				e.Handled = true;
			if(e.ClickCount > 1)
				e.Handled = true;
			base.OnMouseLeftButtonDown(e);
		}
		/// <summary>
		/// For an already selected item, the base handler runs under the locker, so any
		/// bring-into-view request it raises is swallowed. Focusing an unselected item scrolls
		/// normally.
		/// </summary>
		protected override void OnGotFocus(RoutedEventArgs e) {
			if(IsSelected) {
				bringIntoViewLocker.DoLockedAction(() => base.OnGotFocus(e));
			}
			else base.OnGotFocus(e);
		}
		internal void UpdateHighlighting() {
			UpdateActualHighlightOnHover();
			UpdateActualHighlightOnPress();
		}
		/// <summary>
		/// Child changes can alter whether the view allows expansion or selection, so both
		/// highlight flags are recomputed.
		/// </summary>
		protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e) {
			base.OnItemsChanged(e);
			UpdateHighlighting();
		}
		/// <summary>
		/// An explicit HighlightOnHover wins. Otherwise hover highlighting is on if a header click
		/// would expand the item, the item can be selected, or its command can execute. It is
		/// always off while the item is selected. Example: override null, no header-click expand,
		/// not selectable, an executable command → true; the same item once selected → false.
		/// </summary>
		void UpdateActualHighlightOnHover() {
			bool value = HighlightOnHover ?? (CanChangeIsExpandedOnHeaderClick() || CanSelect() || HasExecutableCommand());
			ActualHighlightOnHover = value && !IsSelected;
		}
		/// <summary>
		/// Same rule as hover but without the selection check, so a selected item can still show
		/// the pressed highlight.
		/// </summary>
		void UpdateActualHighlightOnPress() {
			ActualHighlightOnPress = HighlightOnPress ?? (CanChangeIsExpandedOnHeaderClick() || CanSelect() || HasExecutableCommand());
		}
		public ObservableCollection<object> Items {
			get { return itemsCore; }
		}
		/// <summary>
		/// The real ItemsControl collection, which differs from the public Items collection above.
		/// </summary>
		ItemCollection ItemsView {
			get { return base.Items; }
		}
		internal void OnCurrentViewChanged() {
			UpdateSyncCollectionHelper();
		}
		/// <summary>
		/// For generated containers (the item is not itself an AccordionItem), the local IsExpanded
		/// value is cleared, so the container does not keep the previous item's expansion state.
		/// </summary>
		internal void ClearContainer(object item) {
			if(!(item is AccordionItem))
				this.ClearValue(IsExpandedProperty);
		}
		/// <summary>
		/// Nested children get AccordionItem containers too, so every level shares this behavior.
		/// </summary>
		protected override DependencyObject GetContainerForItemOverride() {
			return new AccordionItem();
		}
		/// <summary>
		/// The view updates the container before base preparation runs. View.Do skips this step
		/// when there is no view.
		/// </summary>
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
			var container = (AccordionItem)element;
			View.Do(x => x.UpdateContainer(container, item));
			base.PrepareContainerForItemOverride(element, item);
		}
		protected override void ClearContainerForItemOverride(DependencyObject element, object item) {
			base.ClearContainerForItemOverride(element, item);
			((AccordionItem)element).ClearContainer(item);
		}
		protected override bool IsItemItsOwnContainerOverride(object item) {
			return item is AccordionItem;
		}
		/// <summary>
		/// Destroys the previous helper first, so only one helper at a time links Items to this
		/// control.
		/// </summary>
		void UpdateSyncCollectionHelper() {
			if(syncHelper != null)
				syncHelper.Destroy();
			syncHelper = new ItemsControlSyncCollectionHelper(this, Items);
		}
		/// <summary>
		/// Expanding or collapsing can change CanChangeIsExpanded-based highlighting, and it also
		/// resets the expander opacity before load.
		/// </summary>
		protected override void OnExpanded(RoutedEventArgs e) {
			base.OnExpanded(e);
			UpdateExpanderOpacity();
			UpdateHighlighting();
		}
		protected override void OnCollapsed(RoutedEventArgs e) {
			base.OnCollapsed(e);
			UpdateExpanderOpacity();
			UpdateHighlighting();
		}
		/// <summary>
		/// With animation enabled, opacity is set only before the expander loads; after that the
		/// accordion's storyboards own it. Example: animated, not yet loaded, collapsed → 0;
		/// expanded → 1. With animation disabled, opacity is always 1.
		/// </summary>
		void UpdateExpanderOpacity() {
			if(this.expander == null)
				return;
			if(this.AllowAnimation) {
				if(!isExpanderLoaded)
					this.expander.Opacity = IsExpanded ? 1 : 0;
			}
			else this.expander.Opacity = 1;
		}
		/// <summary>
		/// Keeps the current value when the view forbids a change. When the new value equals the
		/// current one, the result is the same either way.
		/// </summary>
		bool CoerceIsExpanded(bool newValue) {
			if(newValue != IsExpanded && CanChangeIsExpanded())
				return newValue;
			return IsExpanded;
		}
		bool CanChangeIsExpandedOnHeaderClick() {
			return ExpandItemOnHeaderClick && CanChangeIsExpanded();
		}
		/// <summary>
		/// Allowed when there is no view, or when the container has no associated data item
		/// (GetItemFromContainer returns UnsetValue). Otherwise the view decides.
		/// </summary>
		bool CanChangeIsExpanded() {
			return View == null || AccordionHelper.GetItemFromContainer(this) == DependencyProperty.UnsetValue || View.CanChangeContainerExpanded(this);
		}
		protected override void OnSelected(RoutedEventArgs e) {
			base.OnSelected(e);
			UpdateHighlighting();
		}
		protected override void OnUnselected(RoutedEventArgs e) {
			base.OnUnselected(e);
			UpdateHighlighting();
		}
		/// <summary>
		/// Deselecting always succeeds. Selecting succeeds only when CanSelect holds, otherwise
		/// IsSelected stays false.
		/// </summary>
		bool CoerceIsSelected(bool newValue) {
			return newValue && CanSelect();
		}
		bool CanSelect() {
			return View == null || View.CanSelectContainer(this);
		}
		public ICommand Command {
			get { return (ICommand)GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}
		public object CommandParameter {
			get { return GetValue(CommandParameterProperty); }
			set { SetValue(CommandParameterProperty, value); }
		}
		public IInputElement CommandTarget {
			get { return (IInputElement)GetValue(CommandTargetProperty); }
			set { SetValue(CommandTargetProperty, value); }
		}
		/// <summary>
		/// Moves the stored handler from the old command to the new one, then refreshes the cached
		/// canExecute for the new command.
		/// </summary>
		void OnCommandChanged(ICommand oldCommand, ICommand newCommand) {
			if(oldCommand != null) {
				oldCommand.CanExecuteChanged -= onCanExecuteChangedEventHandler;
				onCanExecuteChangedEventHandler = null;
			}
			if(newCommand != null) {
				onCanExecuteChangedEventHandler = OnCanExecuteChanged;
				newCommand.CanExecuteChanged += onCanExecuteChangedEventHandler;
			}
			UpdateCanExecute();
		}
		/// <summary>
		/// When CanExecute changes, the highlight flags change too, because HasExecutableCommand
		/// feeds them.
		/// </summary>
		void OnCanExecuteChanged(object sender, EventArgs e) {
			UpdateCanExecute();
			UpdateHighlighting();
		}
		/// <summary>
		/// A RoutedCommand is queried against CommandTarget; any other ICommand gets only the
		/// parameter. When there is no command, canExecute keeps its last value, and every reader
		/// checks Command first.
		/// </summary>
		void UpdateCanExecute() {
			if(Command == null)
				return;
			canExecute = Command is RoutedCommand ? ((RoutedCommand)Command).CanExecute(CommandParameter, CommandTarget) : Command.CanExecute(CommandParameter);
		}
		bool canExecute;
		/// <summary>
		/// Uses the cached canExecute rather than querying again, so the result depends on the last
		/// CanExecuteChanged, parameter or target update.
		/// </summary>
		internal void ExecuteCommand() {
			if(Command != null && canExecute) {
				if(Command is RoutedCommand) {
					((RoutedCommand)Command).Execute(CommandParameter, CommandTarget);
				}
				else Command.Execute(CommandParameter);
			}
		}
		internal bool HasExecutableCommand() {
			return Command != null && canExecute;
		}
		/// <summary>
		/// Explicit interface property with a setter, so the owning panel can assign itself.
		/// Internal code reads it through the VirtualizingPanel wrapper below.
		/// </summary>
		AccordionVirtualizingPanel IVirtualizingPanelOwner.VirtualizingPanel { get; set; }
		internal AccordionVirtualizingPanel VirtualizingPanel {
			get { return ((IVirtualizingPanelOwner)this).VirtualizingPanel; }
		}
		/// <summary>
		/// Each public read-only property below pairs with a private key. Only this class's private
		/// setters can change these values.
		/// </summary>
		public static readonly DependencyProperty ItemLevelProperty;
		static readonly DependencyPropertyKey ItemLevelPropertyKey;
		public static readonly DependencyProperty ItemTypeProperty;
		static readonly DependencyPropertyKey ItemTypePropertyKey;
		public static readonly DependencyProperty IsPressedProperty;
		static readonly DependencyPropertyKey IsPressedPropertyKey;
		public static readonly DependencyProperty IsMouseOverHeaderProperty;
		static readonly DependencyPropertyKey IsMouseOverHeaderPropertyKey;
		public static readonly DependencyProperty ActualExpandButtonPositionProperty;
		static readonly DependencyPropertyKey ActualExpandButtonPositionPropertyKey;
		public static readonly DependencyProperty ActualHighlightOnHoverProperty;
		static readonly DependencyPropertyKey ActualHighlightOnHoverPropertyKey;
		public static readonly DependencyProperty ActualHighlightOnPressProperty;
		static readonly DependencyPropertyKey ActualHighlightOnPressPropertyKey;
		public static readonly DependencyProperty ActualGlyphPositionProperty;
		static readonly DependencyPropertyKey ActualGlyphPositionPropertyKey;
		public static readonly DependencyProperty AllowAnimationProperty;
		static readonly DependencyPropertyKey AllowAnimationPropertyKey;
		public static readonly DependencyProperty ItemVisibilityModeProperty;
		static readonly DependencyPropertyKey ItemVisibilityModePropertyKey;
		/// <summary>
		/// Root display mode affects both the item type and, through it, the expand button
		/// position. ItemType's own callback also recomputes the position.
		/// </summary>
		void OnRootItemDisplayModeChanged() {
			UpdateItemType();
			UpdateActualExpandButtonPosition();
		}
		/// <summary>
		/// Header display mode makes the item a Wrapper at any level. Otherwise the item is a
		/// RootItem only at level 0 with Group root display; every other case is a SubItem.
		/// Example: level 0 with a non-Group root display → SubItem.
		/// </summary>
		void UpdateItemType() {
			if(ItemDisplayMode == ItemDisplayMode.Header) {
				ItemType = AccordionItemType.Wrapper;
				return;
			}
			ItemType = ItemLevel == 0 && RootItemDisplayMode == RootItemDisplayMode.Group ? AccordionItemType.RootItem : AccordionItemType.SubItem;
		}
		/// <summary>
		/// The only writer of ItemLevel. Its change callback recomputes ItemType.
		/// </summary>
		internal void SetItemLevel(int itemLevel) {
			ItemLevel = itemLevel;
		}
		/// <summary>
		/// Ignored for nested items, when there is no accordion, or when the mode is unchanged. The
		/// accordion is notified first. For ShowSubItems the item is then shown expanded: if the
		/// expander animates, the expand storyboard is jumped to its end; otherwise IsExpanded is
		/// set to true.
		/// </summary>
		internal void SetItemVisibilityMode(ItemVisibilityMode mode) {
			AccordionControl accordion = GetAccordion();
			if(accordion == null || ItemLevel > 0 || ItemVisibilityMode == mode)
				return;
			ItemVisibilityMode = mode;
			accordion.ItemChangedProcessing(this);
			if(mode == ItemVisibilityMode.ShowSubItems) {
				if(expander != null && expander.HasAnimatedProperties)
					accordion.ExpandStoryboard.Do(d => d.SkipToFill(expander));
				else
					IsExpanded = true;
			}
		}
		/// <summary>
		/// The public AllowAnimation flag is always updated. The storyboard step runs only when
		/// there is a view and an expander with animated properties. It picks the storyboard for
		/// the current state, then jumps it to its end when animation is enabled or stops it when
		/// disabled.
		/// </summary>
		void OnAllowAnimationChanged() {
			AllowAnimation = AllowItemAnimation;
			if(View == null || expander == null || !expander.HasAnimatedProperties)
				return;
			UpdateExpanderOpacity();
			Storyboard s = IsExpanded ?
				GetAccordion().ExpandStoryboard :
				GetAccordion().CollapseStoryboard;
			Action<Storyboard> act = AllowItemAnimation ?
				(Action<Storyboard>)(d => d.SkipToFill(expander)) :
				(Action<Storyboard>)(d => d.Stop(expander));
			s.Do(act);
		}
		/// <summary>
		/// An explicit GlyphPosition wins; otherwise the accordion-wide ItemGlyphPosition applies.
		/// </summary>
		void UpdateActualGlyphPosition() {
			ActualGlyphPosition = GlyphPosition ?? ItemGlyphPosition;
		}
		/// <summary>
		/// An explicit ExpandButtonPosition wins. Otherwise RootItem uses the accordion's root
		/// setting and SubItem uses the sub-item setting. Wrapper items get None, so a header-only
		/// item shows no expand button.
		/// </summary>
		void UpdateActualExpandButtonPosition() {
			if(ExpandButtonPosition != null) {
				ActualExpandButtonPosition = ExpandButtonPosition.Value;
				return;
			}
			if(ItemType == AccordionItemType.RootItem)
				ActualExpandButtonPosition = RootItemExpandButtonPosition;
			else if(ItemType == AccordionItemType.SubItem)
				ActualExpandButtonPosition = SubItemExpandButtonPosition;
			else ActualExpandButtonPosition = DevExpress.Garsator.Accordion.ExpandButtonPosition.None;
		}
		/// <summary>
		/// Null whenever there is no current view.
		/// </summary>
		AccordionControl GetAccordion() {
			return View.With(x => x.Accordion) ?? null;
		}
		void OnFilterPredicateChanged() {
			if(View != null)
				AccordionHelper.UpdateFilter(this, FilterPredicate);
		}
		/// <summary>
		/// Items outside the selected root item's tree are excluded from filtering unless the view
		/// mode is Accordion.
		/// </summary>
		internal bool AllowFiltering() {
			AccordionControl accordion = GetAccordion();
			object item = AccordionHelper.IsUnboundMode(accordion) ? this : AccordionHelper.GetItemFromContainer(this);
			// In unbound mode the container itself is the item to look up. Accordion view mode, or
			// having no accordion, always allows filtering.
			return accordion == null || accordion.ActualViewMode == AccordionViewMode.Accordion || accordion.SelectedRootItemTreeContainsItem(item);
		}
		/// <summary>
		/// Notifies only in navigation-pane select mode. Selected-root and click-action changes
		/// matter nowhere else.
		/// </summary>
		void RaiseItemChangedProcessingForNavigation() {
			AccordionControl accordion = GetAccordion();
			if(accordion != null && AccordionHelper.IsNavigationPaneSelectMode(accordion))
				RaiseItemChangedProcessing();
		}
		/// <summary>
		/// Only unbound accordions react. The notification passes forceIfUnboundItem so the
		/// filtered-item check does not block it.
		/// </summary>
		void OnViewModeChanged() {
			if(GetAccordion().Return(x => AccordionHelper.IsUnboundMode(x), () => false)) {
				RaiseItemChangedProcessing(false, true);
			}
		}
		/// <summary>
		/// Allowed when the effective ShowInCollapsedMode is true and, given an accordion, either
		/// the item is a filtered unbound item or forceIfUnboundItem is set. With no accordion,
		/// only the ShowInCollapsedMode check applies. force bypasses both checks. In every case
		/// nothing is sent while IsAccordionExpanded is true. Example: force true and the accordion
		/// not expanded → notified.
		/// </summary>
		void RaiseItemChangedProcessing(bool force = false, bool forceIfUnboundItem = false) {
			AccordionControl accordion = GetAccordion();
			bool processingAllowed = AccordionHelper.GetActualShowInCollapsedMode(this, accordion) && accordion.Return(x => x.IsUnboundItemFiltered(this) || forceIfUnboundItem, () => true);
			if(processingAllowed || force)
				if(!IsAccordionExpanded)
					accordion.ItemChangedProcessing(this);
		}
		/// <summary>
		/// Checks both the PeekFormTemplate and PeekFormTemplateSelector attached values on this
		/// item.
		/// </summary>
		internal bool HasPeekFormTemplate {
			get { return GetPeekFormTemplate(this).ReturnSuccess() || GetPeekFormTemplateSelector(this).ReturnSuccess(); }
		}
		/// <summary>
		/// A directly set template takes precedence. The selector is consulted only without one,
		/// with DataContext as the item, and a missing selector gives null.
		/// </summary>
		internal DataTemplate GetActualPeekFormTemplate() {
			return GetPeekFormTemplate(this) ??
				GetPeekFormTemplateSelector(this).With(x => x.SelectTemplate(DataContext, this));
		}
		/// <summary>
		/// Set only through SetItemLevel. Level 0 marks a root item.
		/// </summary>
		public int ItemLevel {
			get { return (int)GetValue(ItemLevelProperty); }
			private set { SetValue(ItemLevelPropertyKey, value); }
		}
		public AccordionItemType ItemType {
			get { return (AccordionItemType)GetValue(ItemTypeProperty); }
			private set { SetValue(ItemTypePropertyKey, value); }
		}
		/// <summary>
		/// True between a header mouse-down and the next mouse-up or mouse-leave.
		/// </summary>
		public bool IsPressed {
			get { return (bool)GetValue(IsPressedProperty); }
			private set { SetValue(IsPressedPropertyKey, value); }
		}
		public bool IsMouseOverHeader {
			get { return (bool)GetValue(IsMouseOverHeaderProperty); }
			private set { SetValue(IsMouseOverHeaderPropertyKey, value); }
		}
		public ExpandButtonPosition ActualExpandButtonPosition {
			get { return (ExpandButtonPosition)GetValue(ActualExpandButtonPositionProperty); }
			private set { SetValue(ActualExpandButtonPositionPropertyKey, value); }
		}
		public bool ActualHighlightOnHover {
			get { return (bool)GetValue(ActualHighlightOnHoverProperty); }
			private set { SetValue(ActualHighlightOnHoverPropertyKey, value); }
		}
		public bool ActualHighlightOnPress {
			get { return (bool)GetValue(ActualHighlightOnPressProperty); }
			private set { SetValue(ActualHighlightOnPressPropertyKey, value); }
		}
		public GlyphPosition ActualGlyphPosition {
			get { return (GlyphPosition)GetValue(ActualGlyphPositionProperty); }
			private set { SetValue(ActualGlyphPositionPropertyKey, value); }
		}
		public bool AllowAnimation {
			get { return (bool)GetValue(AllowAnimationProperty); }
			private set { SetValue(AllowAnimationPropertyKey, value); }
		}
		public ItemVisibilityMode ItemVisibilityMode {
			get { return (ItemVisibilityMode)GetValue(ItemVisibilityModeProperty); }
			private set { SetValue(ItemVisibilityModePropertyKey, value); }
		}
		public static readonly DependencyProperty ItemDisplayModeProperty;
		public ItemDisplayMode ItemDisplayMode {
			get { return (ItemDisplayMode)GetValue(ItemDisplayModeProperty); }
			set { SetValue(ItemDisplayModeProperty, value); }
		}
		public static readonly DependencyProperty GlyphPositionProperty;
		/// <summary>
		/// Null means the item follows the accordion's ItemGlyphPosition.
		/// </summary>
		public GlyphPosition? GlyphPosition {
			get { return (GlyphPosition?)GetValue(GlyphPositionProperty); }
			set { SetValue(GlyphPositionProperty, value); }
		}
		public static readonly DependencyProperty GlyphProperty;
		public ImageSource Glyph {
			get { return (ImageSource)GetValue(GlyphProperty); }
			set { SetValue(GlyphProperty, value); }
		}
		public static readonly DependencyProperty GlyphTemplateProperty;
		public DataTemplate GlyphTemplate {
			get { return (DataTemplate)GetValue(GlyphTemplateProperty); }
			set { SetValue(GlyphTemplateProperty, value); }
		}
		public static readonly DependencyProperty GlyphTemplateSelectorProperty;
		public DataTemplateSelector GlyphTemplateSelector {
			get { return (DataTemplateSelector)GetValue(GlyphTemplateSelectorProperty); }
			set { SetValue(GlyphTemplateSelectorProperty, value); }
		}
		public static readonly DependencyProperty HighlightOnHoverProperty;
		/// <summary>
		/// Null means the value is derived from expand, select and command availability; see
		/// UpdateActualHighlightOnHover.
		/// </summary>
		public bool? HighlightOnHover {
			get { return (bool?)GetValue(HighlightOnHoverProperty); }
			set { SetValue(HighlightOnHoverProperty, value); }
		}
		public static readonly DependencyProperty HighlightOnPressProperty;
		public bool? HighlightOnPress {
			get { return (bool?)GetValue(HighlightOnPressProperty); }
			set { SetValue(HighlightOnPressProperty, value); }
		}
		public static readonly DependencyProperty ExpandButtonPositionProperty;
		/// <summary>
		/// Null means the position comes from the item type and the accordion's root or sub-item
		/// setting.
		/// </summary>
		public ExpandButtonPosition? ExpandButtonPosition {
			get { return (ExpandButtonPosition?)GetValue(ExpandButtonPositionProperty); }
			set { SetValue(ExpandButtonPositionProperty, value); }
		}
		public static readonly DependencyProperty ShowInCollapsedModeProperty;
		/// <summary>
		/// A change forces an ItemChangedProcessing notification, subject only to the accordion not
		/// being expanded.
		/// </summary>
		public bool ShowInCollapsedMode {
			get { return (bool)GetValue(ShowInCollapsedModeProperty); }
			set { SetValue(ShowInCollapsedModeProperty, value); }
		}
		/// <summary>
		/// The accessors take AccordionItem rather than DependencyObject, so these attached values
		/// can be set only on accordion items.
		/// </summary>
		public static DataTemplate GetPeekFormTemplate(AccordionItem d) {
			return (DataTemplate)d.GetValue(PeekFormTemplateProperty);
		}
		public static void SetPeekFormTemplate(AccordionItem d, DataTemplate value) {
			d.SetValue(PeekFormTemplateProperty, value);
		}
		public static DataTemplateSelector GetPeekFormTemplateSelector(AccordionItem d) {
			return (DataTemplateSelector)d.GetValue(PeekFormTemplateSelectorProperty);
		}
		public static void SetPeekFormTemplateSelector(AccordionItem d, DataTemplateSelector value) {
			d.SetValue(PeekFormTemplateSelectorProperty, value);
		}
		/// <summary>
		/// Defaults to true, so every item allows a peek form unless it is turned off.
		/// </summary>
		public static bool GetAllowPeekForm(AccordionItem d) {
			return (bool)d.GetValue(AllowPeekFormProperty);
		}
		public static void SetAllowPeekForm(AccordionItem d, bool value) {
			d.SetValue(AllowPeekFormProperty, value);
		}
	}
}
