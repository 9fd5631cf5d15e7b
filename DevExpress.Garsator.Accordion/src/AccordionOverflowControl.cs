/*
 * Runs the overflow area under an accordion: a panel of items, a splitter that resizes it, and a
 * toggle button that opens a popup menu of collapsed items. Bindings mirror the current view's
 * accordion (expanded state, compact navigation, height), and these, MaxVisibleItems,
 * OverflowItemMinLength, template application and Loaded all recompute ActualMaxVisibleItems
 * through AccordionHelper. A drag goes DragStarted, then repeated DragDelta, then DragCompleted;
 * the last turns the dragged panel height into interactiveVisibleItems and drops the explicit
 * height. Clicking the button runs the accordion's popup menu actions, inserts navigator client
 * items and opens the popup; closing it removes every non-default item again.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Garsator.Bars;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Garsator.Accordion.Utils;
using DevExpress.Garsator.Core;
using DevExpress.Garsator.Core.Native;
using System;
using System.Windows.Data;

namespace DevExpress.Garsator.Accordion {
    /// <summary>
    /// The template must supply the popup menu, button and splitter, because UpdateTemplateParts
    /// casts them and subscribes to their events without null checks; the panel may be absent, as
    /// every later use of it is guarded.
    /// </summary>
    [TemplatePart(Name = PART_OverflowPanel, Type = typeof(DockPanel))]
    [TemplatePart(Name = PART_Splitter, Type = typeof(AccordionSplitter))]
    [TemplatePart(Name = PART_PopupMenuButton, Type = typeof(ToggleButton))]
    [TemplatePart(Name = PART_PopupMenu, Type = typeof(PopupMenu))]
    public class AccordionOverflowControl : Control {
        private const string PART_PopupMenuButton = "PART_PopupMenuButton";
        private const string PART_PopupMenu = "PART_PopupMenu";
        private const string PART_OverflowPanel = "PART_OverflowPanel";
        private const string PART_Splitter = "PART_Splitter";

        /// <summary>
        /// Template parts, refreshed by UpdateTemplateParts on each template application.
        /// </summary>
        private PopupMenu popupMenu;
        private ToggleButton popupMenuButton;
        private DockPanel overflowPanel;
        private AccordionSplitter splitter;
        /// <summary>
        /// Panel height that the current discrete drag step is measured from; set at drag start,
        /// moved by each applied step and reset to 0 by ResetLayout.
        /// </summary>
        private double draggingReferenceHeight;
        /// <summary>
        /// Upper bound for discrete resizing, computed once per drag in OnDragStarted.
        /// </summary>
        private double maxPanelHeight;
        /// <summary>
        /// Item count chosen by the user's last drag, or null when no limit below the default was
        /// chosen; it reaches AccordionHelper only when useInteractiveItem is true.
        /// </summary>
        private int? interactiveVisibleItems;

        /// <summary>
        /// Attached name for bar items; it is copied into Name when Name is not already set, and
        /// RemoveCustomPopupItems reads it to decide which menu items are defaults.
        /// </summary>
        public static readonly DependencyProperty BarItemNameProperty;

        public static readonly DependencyProperty MenuItemsSourceProperty;
        private static readonly DependencyPropertyKey MenuItemsSourcePropertyKey;

        public static readonly DependencyProperty IsSplitterDraggingProperty;
        private static readonly DependencyPropertyKey IsSplitterDraggingPropertyKey;

        public static readonly DependencyProperty ActualMaxVisibleItemsProperty;
        private static readonly DependencyPropertyKey ActualMaxVisibleItemsPropertyKey;

        public static readonly DependencyProperty ItemsSourceProperty;
        public static readonly DependencyProperty SelectedItemProperty;
        public static readonly DependencyProperty MaxVisibleItemsProperty;
        public static readonly DependencyProperty CollapsedItemsSourceProperty;
        public static readonly DependencyProperty OverflowItemActualLengthProperty;
        public static readonly DependencyProperty OverflowItemMarginProperty;
        public static readonly DependencyProperty OverflowBackgroundPaddingProperty;
        public static readonly DependencyProperty OverflowItemMinLengthProperty;
        /// <summary>
        /// Private mirrors of the accordion's state, filled by the bindings in the constructor;
        /// their change callbacks drive recalculation.
        /// </summary>
        private static readonly DependencyProperty IsAccordionExpandedProperty;
        private static readonly DependencyProperty AccordionCompactNavigationProperty;
        private static readonly DependencyProperty AccordionActualHeightProperty;

        static AccordionOverflowControl() {
            // ActualMaxVisibleItems and MaxVisibleItems both start at int.MaxValue, so no limit
            // applies until a real calculation runs.
            DependencyPropertyRegistrator<AccordionOverflowControl>.New()
                .RegisterAttached((DependencyObject x) => GetBarItemName(x), out BarItemNameProperty, string.Empty,
                    (DependencyObject d, DependencyPropertyChangedEventArgs e) => OnBarItemNameChanged(d, e))

                .RegisterReadOnly(x => x.MenuItemsSource, out MenuItemsSourcePropertyKey, out MenuItemsSourceProperty, null)
                .RegisterReadOnly(x => x.IsSplitterDragging, out IsSplitterDraggingPropertyKey, out IsSplitterDraggingProperty, false)
                .RegisterReadOnly(x => x.ActualMaxVisibleItems, out ActualMaxVisibleItemsPropertyKey, out ActualMaxVisibleItemsProperty, int.MaxValue)

                .Register(x => x.ItemsSource, out ItemsSourceProperty, null, (d, e) => d.OnItemsSourceChanged())
                .Register(x => x.SelectedItem, out SelectedItemProperty, null, (d, e) => d.OnSelectedItemChanged())
                .Register(x => x.MaxVisibleItems, out MaxVisibleItemsProperty, int.MaxValue, (d, e) => d.UpdateActualMaxVisibleItems())
                .Register(x => x.CollapsedItemsSource, out CollapsedItemsSourceProperty, null, (d, e) => d.OnCollapsedItemsSourceChanged())

                .Register(x => x.OverflowItemActualLength, out OverflowItemActualLengthProperty, 0d)
                .Register(x => x.OverflowItemMargin, out OverflowItemMarginProperty, new Thickness(0d), (d, e) => d.UpdatePaddings())
                .Register(x => x.OverflowBackgroundPadding, out OverflowBackgroundPaddingProperty, new Thickness(0d), (d, e) => d.UpdatePaddings())
                .Register(x => x.OverflowItemMinLength, out OverflowItemMinLengthProperty, 0d, (d, e) => d.UpdateActualMaxVisibleItems())

                .OverrideDefaultStyleKey();

            // Defaults come from AccordionControl's own property metadata, so each mirror starts
            // with the accordion's default before its binding resolves.
            IsAccordionExpandedProperty = DependencyProperty.Register("IsAccordionExpanded", typeof(bool), typeof(AccordionOverflowControl),
                new FrameworkPropertyMetadata(AccordionControl.IsExpandedProperty.DefaultMetadata.DefaultValue, (d, e) => ((AccordionOverflowControl)d).IsAccordionExpandedChanged()));

            AccordionCompactNavigationProperty = DependencyProperty.Register("AccordionCompactNavigation", typeof(bool), typeof(AccordionOverflowControl),
                new FrameworkPropertyMetadata(AccordionControl.CompactNavigationProperty.DefaultMetadata.DefaultValue, (d, e) => ((AccordionOverflowControl)d).UpdateActualMaxVisibleItems()));
            AccordionActualHeightProperty = DependencyProperty.Register("AccordionActualHeight", typeof(double), typeof(AccordionOverflowControl),
                new FrameworkPropertyMetadata(FrameworkElement.ActualHeightProperty.DefaultMetadata.DefaultValue, (d, e) => ((AccordionOverflowControl)d).UpdateActualMaxVisibleItems()));
        }

        public ICommand SelectItemCommand { get; set; }

        public AccordionOverflowControl() {
            // The command can always execute and only assigns SelectedItem.
            SelectItemCommand = new DelegateCommand<AccordionItem>(SelectItem, x => true);

            // "(0)" resolves to the CurrentView attached property read on this control itself;
            // FallbackValue applies when that view or its accordion is missing, so the control
            // then acts as expanded.
            SetBinding(IsAccordionExpandedProperty, new Binding() {
                Path = new PropertyPath("(0).Accordion.IsExpandedView", AccordionView.CurrentViewProperty),
                RelativeSource = RelativeSource.Self,
                FallbackValue = true,
                Mode = BindingMode.OneWay,
            });

            // Falls back to false when no view or accordion can be reached; changes trigger a
            // max-items recalculation.
            SetBinding(AccordionCompactNavigationProperty, new Binding() {
                Path = new PropertyPath("(0).Accordion.CompactNavigation", AccordionView.CurrentViewProperty),
                RelativeSource = RelativeSource.Self,
                FallbackValue = false,
                Mode = BindingMode.OneWay,
            });

            // Tracks the accordion's height so that resizing the accordion changes how many items
            // fit.
            SetBinding(AccordionActualHeightProperty, new Binding() {
                Path = new PropertyPath("(0).Accordion.ActualHeight", AccordionView.CurrentViewProperty),
                RelativeSource = RelativeSource.Self,
                FallbackValue = 0d,
                Mode = BindingMode.OneWay,
            });

            // Recomputes once laid out, since splitter and button heights read by
            // CalculateMaxVisibleItems are 0 before layout.
            Loaded += OnOverflowControlLoaded;
        }

        public override void OnApplyTemplate() {
            base.OnApplyTemplate();

            // Parts must be fetched first: UpdatePaddings and CalculateMaxVisibleItems read the
            // panel, button and splitter.
            UpdateTemplateParts();
            UpdatePaddings();
            UpdateActualMaxVisibleItems();
        }

        /// <summary>
        /// Passing false ignores the count chosen by dragging; DiscretPanelResizing does this so
        /// the drag is bounded by the default limit.
        /// </summary>
        internal void UpdateActualMaxVisibleItems(bool useInteractiveItem = true) {
            ActualMaxVisibleItems = CalculateMaxVisibleItems(useInteractiveItem);
        }

        private void OnOverflowControlLoaded(object sender, RoutedEventArgs e) {
            UpdateActualMaxVisibleItems();
        }

        private void UpdateTemplateParts() {
            // Detaches from the previous template's parts so reapplying the template leaves no
            // handlers on old elements or double subscriptions.
            if(popupMenu != null)
                ((Popup)popupMenu).Closed -= OnPopupMenuClosed;
            if(popupMenuButton != null)
                popupMenuButton.Click -= OnPopupMenuButtonClick;
            if(splitter != null) {
                splitter.DragDelta -= OnDragDeltaChanged;
                splitter.DragStarted -= OnDragStarted;
                splitter.DragCompleted -= OnDragCompleted;
            }

            popupMenu = (PopupMenu)GetTemplateChild(PART_PopupMenu);
            popupMenuButton = (ToggleButton)GetTemplateChild(PART_PopupMenuButton);
            splitter = (AccordionSplitter)GetTemplateChild(PART_Splitter);

            ((Popup)popupMenu).Closed += OnPopupMenuClosed;
            popupMenuButton.Click += OnPopupMenuButtonClick;
            splitter.DragDelta += OnDragDeltaChanged;
            splitter.DragStarted += OnDragStarted;
            splitter.DragCompleted += OnDragCompleted;

            overflowPanel = (DockPanel)GetTemplateChild(PART_OverflowPanel);
        }

        private void OnDragStarted(object sender, DragStartedEventArgs e) {
            // Discrete steps are applied relative to this height, and maxPanelHeight caps growth
            // for the whole drag.
            draggingReferenceHeight = overflowPanel.ActualHeight;
            maxPanelHeight = CalculateMaxPanelHeight();
            IsSplitterDragging = true;
        }

        private void OnDragCompleted(object sender, DragCompletedEventArgs e) {
            // Runs before IsSplitterDragging is cleared, so the item count is settled while the
            // drag flag is still true.
            UpdateInteractiveVisibleItems();
            IsSplitterDragging = false;
        }

        private void OnItemsSourceChanged() {
            // Only a null source clears the menu list; a new non-null source leaves it until the
            // next popup opening.
            if(ItemsSource == null)
                MenuItemsSource = null;
        }

        private void OnSelectedItemChanged() {

        }

        private void UpdateInteractiveVisibleItems() {
            // Cleared first so that a drag ending at or above the default limit leaves no stored
            // limit, restoring the default count.
            interactiveVisibleItems = default(int?);
            // Converts the panel height to a whole item count: 130 / 40 = 3.25 rounds to 3; 100 /
            // 40 = 2.5 rounds to 2 under Math.Round's default to-even rule. With no item length,
            // no count is derived.
            var currentVisibleItems = (OverflowItemActualLength > 0) ? ((int?)Math.Round(overflowPanel.ActualHeight / OverflowItemActualLength)) : new int?();
            var defaultMaxVisibleItems = CalculateMaxVisibleItems(false);
            // With a default limit of 5, a dragged count of 3 is stored and applied; a count of 5
            // or more is discarded.
            if(currentVisibleItems.HasValue && currentVisibleItems < defaultMaxVisibleItems) {
                interactiveVisibleItems = currentVisibleItems;
                UpdateActualMaxVisibleItems();
            }

            // Drops the explicit height set while dragging so the panel sizes to its content
            // again.
            ResetLayout();
        }

        private void ResetLayout() {
            draggingReferenceHeight = 0;

            // NaN restores automatic height.
            overflowPanel.Do(x => x.Height = double.NaN);
        }

        private int CalculateMaxVisibleItems(bool useInteractiveItems = true) {
            var accordion = GetAccordion();

            // The flyout bottom is taken as the accordion's full actual height.
            Func<AccordionControl, double> getFlyoutBoundsBottom = x => x.ActualHeight;
            var splitterHeight = splitter.Return(x => x.ActualHeight, () => 0.0);
            var buttonHeight = popupMenuButton.Return(x => x.ActualHeight, () => 0.0);

            // The larger length wins, so an unmeasured item (actual 0) with a minimum of 32 counts
            // as 32 pixels.
            var itemMinLength = Math.Max(OverflowItemActualLength, OverflowItemMinLength);
            var maxVisibleItems = MaxVisibleItems;

            // The drag-chosen count is forwarded only when requested; otherwise the helper sees
            // null.
            return AccordionHelper.CalculateMaxVisibleItems(accordion, getFlyoutBoundsBottom, splitterHeight, buttonHeight, itemMinLength, maxVisibleItems, (useInteractiveItems) ? interactiveVisibleItems : null);
        }

        private void OnCollapsedItemsSourceChanged() {
            // A changed collapsed list can change whether the menu button has anything to show.
            UpdatePopupMenuButtonEnabled();
        }

        private void SelectItem(AccordionItem item) {
            SelectedItem = item;
        }

        private static void OnBarItemNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            // Names the element after its BarItemName unless a Name was already set on it.
            if(!d.IsPropertySet(FrameworkElement.NameProperty))
                d.SetValue(FrameworkElement.NameProperty, e.NewValue);
        }

        private void OnDragDeltaChanged(object sender, DragDeltaEventArgs e) {
            // The check uses the default limit without the drag-chosen count, so a previous drag
            // does not restrict the next one.
            if(!CanDragSplitter(e.VerticalChange, ItemsSource, CollapsedItemsSource, CalculateMaxVisibleItems(false), OverflowItemActualLength))
                return;
            // A known item length snaps the panel to whole items; otherwise it follows the pointer
            // pixel by pixel.
            if(OverflowItemActualLength > 0d)
                DiscretPanelResizing(e.VerticalChange);
            else
                ContinuousPanelResizing(e.VerticalChange);
        }

        private void ContinuousPanelResizing(double verticalChange) {
            // Dragging down (positive change) shrinks the panel: height 120 with a change of 30
            // becomes 90, and it never goes below 0.
            overflowPanel.Height = System.Math.Max(0d, overflowPanel.ActualHeight - verticalChange);
        }

        private void DiscretPanelResizing(double verticalChange) {
            // Number of whole items crossed, rounding at half an item: with length 40, a change of
            // -50 gives (50 - 20) / 40 = 0.75, so 1 step; -70 gives 1.25, so 2. CanDragSplitter
            // already requires more than half an item, so this is at least 1.
            var VisibleItemsDelta = System.Math.Ceiling((System.Math.Abs(verticalChange) - OverflowItemActualLength / 2d) / OverflowItemActualLength);
            // Upward drags (negative change) grow the panel, capped at maxPanelHeight: reference
            // 80, one step of 40 upward gives 120, kept if the cap is 160.
            var newPanelHeight = Math.Min(maxPanelHeight, draggingReferenceHeight - Math.Sign(verticalChange) * VisibleItemsDelta * OverflowItemActualLength);
            // A negative height is not applied and the reference stays unchanged.
            if(newPanelHeight >= 0d) {
                overflowPanel.Height = newPanelHeight;
                draggingReferenceHeight = newPanelHeight;
            }

            // Recomputes with the default limit while dragging, ignoring the previously chosen
            // count.
            UpdateActualMaxVisibleItems(false);
        }

        /// <summary>
        /// Dragging needs both lists and at least one item. Dragging down (positive delta) passes
        /// the count check; dragging up needs more collapsed items than the default limit hides:
        /// with 8 items and a limit of 5, more than 3 must be collapsed. The move must then exceed
        /// half an item length unless that length is 0 or less.
        /// </summary>
        internal static bool CanDragSplitter(double delta, IList<AccordionItem> itemsSource, IList<AccordionItem> collapsedItemsSource, int maxVisibleItems, double overflowItemActualLength) {
            if(itemsSource != null && collapsedItemsSource != null && itemsSource.Count > 0) {
                if(delta > 0 || collapsedItemsSource.Count > Math.Max(0, itemsSource.Count - maxVisibleItems))
                    return (overflowItemActualLength <= 0) || (Math.Abs(delta) > overflowItemActualLength / 2);
            }
            return false;
        }

        private double CalculateMaxPanelHeight() {
            // Without items the panel may not grow at all during a discrete drag.
            if(ItemsSource == null)
                return 0d;
            // Height of the items that can be shown: length 40, 6 items and a limit of 4 give 160.
            return OverflowItemActualLength * (Math.Min(ItemsSource.Count, CalculateMaxVisibleItems(false)));
        }

        private void OnPopupMenuButtonClick(object sender, RoutedEventArgs e) {
            // Only checking the button opens the menu; unchecking happens in OnPopupMenuClosed.
            if(popupMenuButton.IsChecked == true) {
                UpdateCustomizations();
                MenuItemsSource = CollapsedItemsSource;
                // Opening is queued on the dispatcher, so it runs after this handler and the menu
                // setup above have returned.
                Dispatcher.BeginInvoke(new Action(() => { ((Popup)popupMenu).IsOpen = true; }));
            }
        }

        private void UpdateCustomizations() {
            // Non-bar navigator actions are added to the accordion's action list only for this one
            // execution and removed right after, so they never stay in that list.
            ManageNavigatorClientActions(x => View.Accordion.PopupMenuActions.Add(x));
            View.Accordion.ExecutePopupMenuActions(popupMenu);
            ManageNavigatorClientActions(x => View.Accordion.PopupMenuActions.Remove(x));
            // Bar items from the navigator are inserted directly into the menu after the actions
            // have run.
            AddNavigatorClientItems();
        }

        private void OnPopupMenuClosed(object sender, EventArgs e) {
            // Unchecking lets the next click open the menu again; items added for this opening are
            // removed so they are not duplicated next time.
            popupMenuButton.IsChecked = false;
            RemoveCustomPopupItems();
        }

        private void IsAccordionExpandedChanged() {
            // A height left from dragging would not fit the other expanded state, so it is cleared
            // before margins and the item count are recalculated.
            overflowPanel.Do(x => x.ClearValue(FrameworkElement.HeightProperty));
            UpdatePaddings();
            UpdateActualMaxVisibleItems();
        }

        private void UpdatePaddings() {
            var accordion = GetAccordion();

            // Does nothing until the template parts and an accordion are available;
            // OnApplyTemplate and IsAccordionExpandedChanged call it again later.
            if(overflowPanel == null || popupMenuButton == null || accordion == null)
                return;

            overflowPanel.SetValue(MarginProperty, CalculatePanelMargin(OverflowBackgroundPadding, OverflowItemMargin, accordion.IsExpandedView));
            popupMenuButton.SetValue(MarginProperty, CalculateMenuButtonMargin(OverflowBackgroundPadding, OverflowItemMargin, accordion.IsExpandedView));
        }

        /// <summary>
        /// The flag receives IsExpandedView. Padding (4,4,4,4) and item margin (0,0,2,2) give
        /// (6,6,0,4) when expanded and (2,2,0,0) when collapsed, since the background padding is
        /// then dropped.
        /// </summary>
        private static Thickness CalculatePanelMargin(Thickness basePadding, Thickness itemMargin, bool isHorizontalOrientation = true) {
            var verticalOriented = isHorizontalOrientation ? basePadding : new Thickness();
            return new Thickness(verticalOriented.Left + itemMargin.Right, verticalOriented.Top + itemMargin.Bottom, 0, verticalOriented.Bottom);
        }

        /// <summary>
        /// Same inputs give (0,6,6,6) expanded and (6,6,6,6) collapsed; only the left side depends
        /// on the state.
        /// </summary>
        private static Thickness CalculateMenuButtonMargin(Thickness basePadding, Thickness itemMargin, bool isHorizontalOrientation = true) {
            return new Thickness(isHorizontalOrientation ? 0 : basePadding.Left + itemMargin.Right, basePadding.Top + itemMargin.Bottom, basePadding.Right + itemMargin.Right, basePadding.Bottom + itemMargin.Bottom);
        }

        internal void UpdatePopupMenuButtonEnabled() {
            GetAccordion().Do(x => {
                // The button is enabled if there are collapsed items, any popup menu actions, or
                // the accordion is attached as a navigator client.
                var isEnabled = (CollapsedItemsSource != null && CollapsedItemsSource.Any()) || x.PopupMenuActions.Any() || ((INavigatorClient)x).IsAttached;
                popupMenuButton.Do(y => y.IsEnabled = isEnabled);
            });
        }

        private void RemoveCustomPopupItems() {
            // Keeps only BarItems whose BarItemName is a default name; everything else is removed.
            // The list is copied first because removing from Items while enumerating it would
            // alter the sequence being read.
            var items = popupMenu.Items.Where(x => !(x is BarItem) || !DefaultMenuItemNames.IsDefaultName(GetBarItemName((BarItem)x))).ToList();
            items.ForEach(x => popupMenu.Items.Remove(x));
        }

        private void ManageNavigatorClientActions(Action<IBarManagerControllerAction> action) {
            // Applies the action to every navigator client action that is not itself a bar item.
            View.Accordion.navigatorClientActions.Where(x => !(x is IBarItem)).ForEach(action);
        }

        private void AddNavigatorClientItems() {
            int index = 0;
            // The running index keeps the bar items in source order at the top of the menu.
            View.Accordion.navigatorClientActions.Where(x => x is IBarItem).ForEach(x => popupMenu.Items.Insert(index++, (IBarItem)x));
        }

        protected AccordionView View {
            // Read from the CurrentView attached property on this control.
            get { return AccordionView.GetCurrentView(this); }
        }

        private AccordionControl GetAccordion() {
            return View.Return(x => x.Accordion, () => null);
        }

        public static string GetBarItemName(DependencyObject d) {
            return (string)d.GetValue(BarItemNameProperty);
        }

        public static void SetBarItemName(DependencyObject d, string value) {
            d.SetValue(BarItemNameProperty, value);
        }

        /// <summary>
        /// Filled from CollapsedItemsSource each time the popup opens and cleared when ItemsSource
        /// becomes null.
        /// </summary>
        public IList<AccordionItem> MenuItemsSource {
            get { return (IList<AccordionItem>)GetValue(MenuItemsSourceProperty); }
            private set { SetValue(MenuItemsSourcePropertyKey, value); }
        }

        public bool IsSplitterDragging {
            get { return (bool)GetValue(IsSplitterDraggingProperty); }
            private set { SetValue(IsSplitterDraggingPropertyKey, value); }
        }

        /// <summary>
        /// Result of CalculateMaxVisibleItems, written only through UpdateActualMaxVisibleItems.
        /// </summary>
        public int ActualMaxVisibleItems {
            get { return (int)GetValue(ActualMaxVisibleItemsProperty); }
            private set { SetValue(ActualMaxVisibleItemsPropertyKey, value); }
        }

        public IList<AccordionItem> ItemsSource {
            get { return (IList<AccordionItem>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }
        public AccordionItem SelectedItem {
            get { return (AccordionItem)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }
        public int MaxVisibleItems {
            get { return (int)GetValue(MaxVisibleItemsProperty); }
            set { SetValue(MaxVisibleItemsProperty, value); }
        }
        public IList<AccordionItem> CollapsedItemsSource {
            get { return (IList<AccordionItem>)GetValue(CollapsedItemsSourceProperty); }
            set { SetValue(CollapsedItemsSourceProperty, value); }
        }
        /// <summary>
        /// A value of 0 or less makes drags resize continuously and stops drag results being
        /// converted to item counts.
        /// </summary>
        public double OverflowItemActualLength {
            get { return (double)GetValue(OverflowItemActualLengthProperty); }
            set { SetValue(OverflowItemActualLengthProperty, value); }
        }
        public Thickness OverflowItemMargin {
            get { return (Thickness)GetValue(OverflowItemMarginProperty); }
            set { SetValue(OverflowItemMarginProperty, value); }
        }
        public Thickness OverflowBackgroundPadding {
            get { return (Thickness)GetValue(OverflowBackgroundPaddingProperty); }
            set { SetValue(OverflowBackgroundPaddingProperty, value); }
        }
        public double OverflowItemMinLength {
            get { return (double)GetValue(OverflowItemMinLengthProperty); }
            set { SetValue(OverflowItemMinLengthProperty, value); }
        }
    }
}
