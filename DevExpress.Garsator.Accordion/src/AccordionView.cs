/*
 * Shows an AccordionControl's items as a tree of AccordionItem containers. The owning control
 * holds the expanded, selected and level state, and the view copies that state onto containers as
 * they are prepared. Expanded and Collapsed events from containers go back to the control, and
 * expandLocker stops the view's own IsExpanded writes from echoing back. Work that needs realised
 * containers, such as focusing or bringing an item into view, is queued in ImmediateActionsManager
 * and run on each LayoutUpdated. Containers whose items the control does not yet accept wait in
 * dirtyItems until OnHierarchyChanged retries them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Animation;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Garsator.Accordion.Native;
using DevExpress.Garsator.Accordion.Utils;
using DevExpress.Garsator.Core;
using DevExpress.Garsator.Editors;
using DevExpress.Garsator.Editors.Helpers;

namespace DevExpress.Garsator.Accordion {
	[TemplatePart(Name = PART_ScrollViewer, Type = typeof(ScrollViewer))]
	public class AccordionView : TreeView, IVirtualizingPanelOwner {
		const string PART_ScrollViewer = "PART_ScrollViewer";
		/// <summary>
		/// Attached, inheritable and read-only. The constructor sets it on the view itself, so
		/// every descendant element resolves it to the enclosing view.
		/// </summary>
		static readonly DependencyPropertyKey CurrentViewPropertyKey;
		public static readonly DependencyProperty CurrentViewProperty;
		public static readonly DependencyProperty AccordionProperty;
		static readonly DependencyPropertyKey AccordionPropertyKey;
		public static readonly DependencyProperty IsSingleRootItemViewModeProperty;
		static readonly DependencyPropertyKey IsSingleRootItemViewModePropertyKey;
		/// <summary>
		/// Bound in the constructor to ThemeManager.IsTouchEnabled of the nearest AccordionControl
		/// ancestor, and pushed onto this view when it changes.
		/// </summary>
		static readonly DependencyProperty IsTouchProperty;
		/// <summary>
		/// Holds the cycling filter, optionally combined with a caller predicate; each change
		/// re-applies filtering through AccordionHelper.UpdateFilter.
		/// </summary>
		internal static readonly DependencyProperty FilterPredicateProperty;
		static readonly DependencyPropertyKey FilterPredicatePropertyKey;

		public static AccordionView GetCurrentView(DependencyObject obj) {
			return (AccordionView)obj.GetValue(CurrentViewProperty);
		}
		internal static void SetCurrentView(DependencyObject obj, AccordionView view) {
			obj.SetValue(CurrentViewPropertyKey, view);
		}


		ScrollViewer scrollViewer;

		/// <summary>
		/// While locked, selection changes are swallowed. Every path of BringItemIntoView that
		/// finishes or gives up calls Reset.
		/// </summary>
		internal readonly Locker selectionLocker = new Locker();
		/// <summary>
		/// Held while UpdateContainer writes IsExpanded, so the Expanded or Collapsed event that
		/// write raises does not call SetIsExpanded back on the control.
		/// </summary>
		readonly Locker expandLocker = new Locker();
		/// <summary>
		/// Container and item pairs whose item was not valid at update time. Add does no duplicate
		/// check.
		/// </summary>
		List<Tuple<AccordionItem, object>> dirtyItems = new List<Tuple<AccordionItem, object>>();

		readonly ImmediateActionsManager ImmediateActionsManager;

		static AccordionView() {
			// The ItemsSource override passes every assigned source through
			// AccordionHelper.CreateCollectionViewWrapper.
			var registrator = DependencyPropertyRegistrator<AccordionView>.New()
				.RegisterReadOnly(d => d.Accordion, out AccordionPropertyKey, out AccordionProperty)
				.RegisterReadOnly(d => d.IsSingleRootItemViewMode, out IsSingleRootItemViewModePropertyKey, out IsSingleRootItemViewModeProperty, false)
				.OverrideMetadata(ItemsSourceProperty,
					(AccordionView _d) => { },
					(AccordionView d, IEnumerable v) => AccordionHelper.CreateCollectionViewWrapper(v)
				)
				.OverrideDefaultStyleKey();

			// Inherits flows the value down the element tree; OnCurrentViewChanged lets an
			// AccordionItem react when its view changes.
			CurrentViewPropertyKey = DependencyProperty.RegisterAttachedReadOnly(
				"CurrentView",
				typeof(AccordionView),
				typeof(AccordionView),
				new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, OnCurrentViewChanged));

			CurrentViewProperty = CurrentViewPropertyKey.DependencyProperty;

			FilterPredicatePropertyKey = DependencyProperty.RegisterReadOnly(
					"FilterPredicate",
					typeof(Func<ItemsControl, object, bool>),
					typeof(AccordionView),
					new FrameworkPropertyMetadata(null, (d, e) => AccordionHelper.UpdateFilter((AccordionView)d, ((AccordionView)d).FilterPredicate)));

			FilterPredicateProperty = FilterPredicatePropertyKey.DependencyProperty;

			IsTouchProperty = DependencyProperty.Register(
					"IsTouch", typeof(bool), typeof(AccordionView), 
					new FrameworkPropertyMetadata(false, (d, e) => ((AccordionView)d).UpdateIsTouchEnabled()));

			// The view itself never takes Tab focus; focus goes into its items and then continues
			// past the view.
			KeyboardNavigation.TabNavigationProperty.OverrideMetadata(typeof(AccordionView),
				new FrameworkPropertyMetadata(KeyboardNavigationMode.Continue));
			KeyboardNavigation.IsTabStopProperty.OverrideMetadata(typeof(AccordionView), new FrameworkPropertyMetadata(false));
		}
		private static void OnCurrentViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			if (d is AccordionItem)
				((AccordionItem)d).OnCurrentViewChanged();
		}

		internal Func<ItemsControl, object, bool> FilterPredicate {
			get { return (Func<ItemsControl, object, bool>)GetValue(FilterPredicateProperty); }
			private set {
				SetValue(FilterPredicatePropertyKey, value);
			}
		}
		bool IsTouch {
			get { return (bool)GetValue(IsTouchProperty); }
			set { SetValue(IsTouchProperty, value); }
		}
		public AccordionView() {
			SetCurrentView(this, this);
			ImmediateActionsManager = new ImmediateActionsManager(this);
			LayoutUpdated += AccordionView_LayoutUpdated;
			// Expanded and Collapsed bubble, so these handlers catch them from nested containers
			// at any depth.
			AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(Item_Expanded));
			AddHandler(TreeViewItem.CollapsedEvent, new RoutedEventHandler(Item_Collapsed));
			// Starts with the plain cycling filter, so FilterPredicate is never null.
			ClearFilter();
			// FallbackValue keeps IsTouch false when there is no AccordionControl ancestor.
			BindingOperations.SetBinding(this, IsTouchProperty, new Binding {
				Path = new PropertyPath(ThemeManager.IsTouchEnabledProperty),
				FallbackValue = false,
				RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(AccordionControl), 1)
			});
		}

		#region ApplyTemplate
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			// Unhooks the previous scroll viewer so a re-applied template does not leave a stale
			// handler or subscribe twice.
			if(scrollViewer != null) {
				scrollViewer.ScrollChanged -= ScrollViewer_ScrollChanged;
			}
			scrollViewer = (ScrollViewer)GetTemplateChild(PART_ScrollViewer);
			if(scrollViewer != null) {
				scrollViewer.ScrollChanged += ScrollViewer_ScrollChanged;
			}
		}
		/// <summary>
		/// When content shrinks while scrolled at or past the bottom, the offset is clamped to the
		/// new maximum. Example: the extent drops to 500 with a viewport of 200, so max is 300; an
		/// offset of 300 or more is set to 300.
		/// </summary>
		void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e) {
			// Ignores ScrollChanged that bubbles up from nested scroll viewers.
			if(e.OriginalSource != scrollViewer) return;
			var max = e.ExtentHeight - e.ViewportHeight;
			if(e.ExtentHeightChange < 0 && e.VerticalOffset >= max) {
				scrollViewer.ScrollToVerticalOffset(max);
			}
		}
		#endregion

		#region Layout
		/// <summary>
		/// Each layout pass drains the queued actions, which may need containers realised in that
		/// pass.
		/// </summary>
		void AccordionView_LayoutUpdated(object sender, EventArgs e) {
			ImmediateActionsManager.ExecuteActions();
		}
		#endregion

		public AccordionControl Accordion {
			get { return (AccordionControl)GetValue(AccordionProperty); }
			private set { SetValue(AccordionPropertyKey, value); }
		}

		public bool IsSingleRootItemViewMode {
			get { return (bool)GetValue(IsSingleRootItemViewModeProperty); }
			private set { SetValue(IsSingleRootItemViewModePropertyKey, value); }
		}

		/// <summary>
		/// In CategorySelect mode the newly selected container is deselected at once, and base is
		/// skipped so no SelectedItemChanged is raised.
		/// </summary>
		protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e) {
			if(selectionLocker.IsLocked) {
				e.Handled = true;
				return;
			}
			if(Accordion.SelectionMode == SelectionMode.CategorySelect) {
				var container = GetContainerFromItem(SelectedItem);
				if(container != null)
					container.IsSelected = false;
				return;
			}
			base.OnSelectedItemChanged(e);
		}
		protected override bool IsItemItsOwnContainerOverride(object item) {
			return item is AccordionItem;
		}

		protected override DependencyObject GetContainerForItemOverride() {
			return new AccordionItem();
		}

		/// <summary>
		/// Applies the control's state to the container before the base preparation.
		/// </summary>
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
			AccordionItem itemContainer = (AccordionItem)element;
			UpdateContainer(itemContainer, item);
			base.PrepareContainerForItemOverride(element, item);
		}

		protected override void ClearContainerForItemOverride(DependencyObject element, object item) {
			base.ClearContainerForItemOverride(element, item);
			AccordionItem container = (AccordionItem)element;
			container.ClearContainer(item);
		}

		/// <summary>
		/// Asks the control whether the opposite of the container's current state is allowed. A
		/// null container gives false outside design mode.
		/// </summary>
		internal bool CanChangeContainerExpanded(AccordionItem container) {
			if(POCOViewModelExtensions.IsInDesignMode(container)) return true;
			if(container == null) return false;
			var item = AccordionHelper.GetItemFromContainer(container);
			return Accordion.CanSetIsExpanded(item, !container.IsExpanded);
		}
		void Item_Expanded(object sender, RoutedEventArgs e) {
			OnItemIsExpandedChanged((AccordionItem)e.OriginalSource, true);
		}
		void Item_Collapsed(object sender, RoutedEventArgs e) {
			OnItemIsExpandedChanged((AccordionItem)e.OriginalSource, false);
		}
		/// <summary>
		/// Items the control does not accept are ignored. DoIfNotLocked skips the write-back when
		/// UpdateContainer caused the change.
		/// </summary>
		void OnItemIsExpandedChanged(AccordionItem container, bool isExpanded) {
			var item = AccordionHelper.GetItemFromContainer(container);
			if(!Accordion.IsValidItem(item)) return;
			expandLocker.DoIfNotLocked(() => {
				var itemsControl = ItemsControl.ItemsControlFromItemContainer(container);
				// A collapse raised while a virtualizing parent is generating containers is not
				// treated as a user action; the container is reset to the control's stored state.
				var isCollapsedContainerVirtualized = itemsControl != null && VirtualizingStackPanel.GetIsVirtualizing(itemsControl) && itemsControl.ItemContainerGenerator.Status == GeneratorStatus.GeneratingContainers;
				if(isCollapsedContainerVirtualized && !container.IsExpanded) {
					container.SetCurrentValue(TreeViewItem.IsExpandedProperty, Accordion.GetIsExpanded(item));
				} else {
					Accordion.SetIsExpanded(item, isExpanded);
				}
			});
			// After an expand, the control's selected item may have just been realised. If every
			// ancestor of that item is expanded, its container gets its state reapplied so it
			// shows as selected again.
			var restoreSelection = isExpanded && AccordionHelper.IsSingleItemSelection(Accordion) && !ReferenceEquals(SelectedItem, Accordion.SelectedItem) && Accordion.IsValidItem(Accordion.SelectedItem);
			if(restoreSelection && Accordion.GetAncestors(Accordion.SelectedItem, false).All(x => Accordion.GetIsExpanded(x)))
				UpdateContainer(Accordion.SelectedItem);
		}

		/// <summary>
		/// For Shift+Tab with navigation mode None, focus moves to the element before the Accordion
		/// control. base never sees Shift+Tab while focus is within.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e) {
			bool shiftTab = e.Key == Key.Tab && IsKeyboardFocusWithin && ModifierKeysHelper.IsShiftPressed(ModifierKeysHelper.GetKeyboardModifiers());
			if(shiftTab && AccordionHelper.GetNavigationMode(Accordion) == KeyboardNavigationMode.None) {
				if(IsKeyboardFocusWithin)
					e.Handled |= Accordion.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
			}
			if(!shiftTab) {
				base.OnKeyDown(e);
			}
		}

		/// <summary>
		/// Iterates a snapshot because UpdateContainer may add the same pair back. Each entry is
		/// removed first, so an item that is still invalid ends up listed once again.
		/// </summary>
		internal void OnHierarchyChanged() {
			foreach(var i in dirtyItems.ToArray()) {
				dirtyItems.Remove(i);
				UpdateContainer(i.Item1, i.Item2);
			} 
		}

		internal void SetOwner(AccordionControl accordion) {
			Accordion = accordion;
		}
		internal void SetIsSingleRootItemViewMode(bool isSingleRootItemViewMode) {
			IsSingleRootItemViewMode = isSingleRootItemViewMode;
		}
		internal void SetFilter(Predicate<object> filterPredicate) {
			// The && short-circuits, so the caller's predicate runs only for items that pass the
			// cycling filter.
			FilterPredicate = (owner, item) => AccordionHelper.CyclingFilter(owner, item) && filterPredicate(item);
		}
		internal void ClearFilter() {
			FilterPredicate = AccordionHelper.CyclingFilter;
		}
		internal bool AllowFiltering() {
			// Filtering is allowed before an owner is set, or when the actual view mode is
			// Accordion.
			return Accordion == null || Accordion.ActualViewMode == AccordionViewMode.Accordion;
		}

		/// <summary>
		/// Recurses through items that are their own containers. For data items it clears the
		/// container's local ItemsSource, such as one assigned by UpdateContainerChildren.
		/// </summary>
		internal void ClearContainerChildren(object item) {
			var container = item as AccordionItem;
			if(container != null) {
				foreach(var i in container.Items) {
					ClearContainerChildren(i);
				}
			}
			else {
				var itemContainer = GetContainerFromItem(item);
				if(itemContainer != null)
					itemContainer.ClearValue(ItemsSourceProperty);
			}
		}

		internal void UpdateContainer(object item) {
			var container = GetContainerFromItem(item);
			if(container != null)
				UpdateContainer(container, item);
		}
		internal void UpdateContainerHighlighting(object item) {
			var container = GetContainerFromItem(item);
			if(container != null)
				container.UpdateHighlighting();
		}
		/// <summary>
		/// Children come first. IsExpanded is then written under expandLocker; SetCurrentValue
		/// leaves any binding in place. Selection and level follow.
		/// </summary>
		internal void UpdateContainer(AccordionItem container, object item) {
			if(!Accordion.IsValidItem(item)) {
				dirtyItems.Add(new Tuple<AccordionItem, object>(container, item));
				return;
			}
			UpdateContainerChildren(container, item);
			expandLocker.DoLockedAction(() => {
				container.SetCurrentValue(TreeViewItem.IsExpandedProperty, Accordion.GetIsExpanded(item));
			});
			container.IsSelected = Accordion.GetIsSelected(item);
			container.SetItemLevel(Accordion.GetItemLevel(item));
		}
		internal void FocusItem(object item) {
			// Cancels a pending focus request so only the latest one runs. An item that is not
			// realised or not visible is queued and retried after layout.
			ImmediateActionsManager.FindActionOfType(typeof(FocusItemAction)).Do(x => ((FocusItemAction)x).Cancel());
			var container = GetContainerFromItem(item);
			if(container != null && container.IsVisible) {
				container.Focus();
			}
			else
				ImmediateActionsManager.EnqueueAction(new FocusItemAction(Accordion, item));
		}
		internal AccordionItem GetSelectedContainer() {
			// Gives null when the control has no selected item.
			return Accordion.SelectedItem.With(x => GetContainerFromItem(x));
		}
		internal bool CanSelectContainer(AccordionItem container) {
			if(container == null) return false;
			var item = AccordionHelper.GetItemFromContainer(container);
			// A container with no resolvable item (UnsetValue) may be selected.
			return item == DependencyProperty.UnsetValue || Accordion.CanSelectItem(item);
		}

		/// <summary>
		/// Only in children-generator mode. ItemsSource is left alone when it already exposes a
		/// view over the same collection, so the view is not rebuilt on each update.
		/// </summary>
		void UpdateContainerChildren(AccordionItem container, object item) {
			if(container != null && AccordionHelper.IsChildrenGeneratorMode(Accordion)) {
				IEnumerable customChildren = null;
				if(AccordionHelper.TryGetCustomChildren(Accordion, item, out customChildren)) {
					var view = container.ItemsSource as ICollectionView;
					if(view == null || !ReferenceEquals(view.SourceCollection, customChildren)) {
						container.ItemsSource = customChildren;
					}
				}
			}
		}

		/// <summary>
		/// Expects the ancestors ordered from the root down, without the item itself. Each level's
		/// generator gives the container whose generator serves the next level. Gives null if any
		/// ancestor is not realised, for example when it is collapsed or virtualised.
		/// </summary>
		AccordionItem GetContainerFromItem(object item) {
			if(!Accordion.IsValidItem(item)) return null;
			var parents = Accordion.GetAncestors(item, false);
			var generator = ItemContainerGenerator;
			foreach(var parent in parents) {
				var container = (AccordionItem)generator.ContainerFromItem(parent);
				if(container == null) return null;
				generator = container.ItemContainerGenerator;
			}
			return (AccordionItem)generator.ContainerFromItem(item);
		}
		internal AccordionItem GetActualContainer(object item) {
			return (item as AccordionItem) ?? GetContainerFromItem(item);
		}
		/// <summary>
		/// Calls ThemeManager's non-public static SetIsTouchEnabled through reflection, so the
		/// value taken from the ancestor control becomes this view's own setting.
		/// </summary>
		void UpdateIsTouchEnabled() {
			typeof(ThemeManager).GetMethod("SetIsTouchEnabled", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
				.Invoke(null, new object[] { this, IsTouch });
		}

		/// <summary>
		/// Assigned by AccordionVirtualizingPanel when it becomes the items host; null when not
		/// virtualizing.
		/// </summary>
		AccordionVirtualizingPanel IVirtualizingPanelOwner.VirtualizingPanel {
			get;
			set;
		}
		internal AccordionVirtualizingPanel VirtualizingPanel {
			get { return ((IVirtualizingPanelOwner)this).VirtualizingPanel; }
		}
		internal void EnqueueAction(IAction action) {
			ImmediateActionsManager.EnqueueAction(action);
		}
		/// <summary>
		/// Cancels any pending request. Each ancestor is expanded through the control before
		/// anything else. After that, a virtualizing host is walked level by level, a realised
		/// container is scrolled to now, and otherwise the request is queued for after layout.
		/// </summary>
		internal void BringItemIntoView(object item) {
			ImmediateActionsManager.FindActionOfType(typeof(BringItemIntoViewAction)).Do(x => ((BringItemIntoViewAction)x).Cancel());
			if(!Accordion.IsValidItem(item)) {
				selectionLocker.Reset();
				return;
			}
			foreach(var i in Accordion.GetAncestors(item, false))
				Accordion.SetIsExpanded(i, true);
			if(VirtualizingPanel != null) {
				var branch = Accordion.GetAncestors(item, true);
				BringVirtualItemIntoView(branch.ToArray());
				return;
			}
			var container = GetContainerFromItem(item);
			if(container != null) {
				container.BringIntoView();
				selectionLocker.Reset();
				return;
			}
			ImmediateActionsManager.EnqueueAction(new BringItemIntoViewAction(Accordion, item));
		}
		/// <summary>
		/// Walks the branch from the root. Example: for [A, B, C] with target C, the walk descends
		/// into A's container when it exists and has generated its children. Otherwise it asks that
		/// level's panel to realise A's index and takes the new container. An index below zero
		/// means the item is not in the parent's Items, and the walk gives up.
		/// </summary>
		void BringVirtualItemIntoView(object[] branch) {
			var itemToShow = branch.Last();
			var parent = (ItemsControl)this;
			var ancestorsQueue = new Queue<object>(branch);
			while(ancestorsQueue.Any()) {
				var ancestor = ancestorsQueue.Peek();
				var index = parent.Items.IndexOf(ancestor);
				if(index < 0) {
					selectionLocker.Reset();
					return;
				}
				var container = (ItemsControl)parent.ItemContainerGenerator.ContainerFromIndex(index);
				bool isNotGenerated = container == null || container.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated;
				if(isNotGenerated || ReferenceEquals(ancestor, itemToShow)) {
					var virtualizingPanel = ((IVirtualizingPanelOwner)parent).VirtualizingPanel;
					if(virtualizingPanel == null) {
						// The queue still holds the current ancestor, so the retry restarts at
						// this level.
						ImmediateActionsManager.EnqueueAction(() => BringVirtualItemIntoView(ancestorsQueue.ToArray()));
						return;
					}
					virtualizingPanel.BringIndexIntoView(index);
					parent = (ItemsControl)parent.ItemContainerGenerator.ContainerFromIndex(index);
				}
				else
					parent = container;
				ancestorsQueue.Dequeue();
			}
			selectionLocker.Reset();
		}
	}
}
