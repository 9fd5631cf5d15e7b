using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using DevExpress.Garsator.Accordion.Native;
using DevExpress.Garsator.Core.Native;
using DevExpress.Garsator.Editors;

namespace DevExpress.Garsator.Accordion.Utils {
	/// <summary>
	/// Mode checks, container-to-item mapping, children, filtering, the collapsed strip's item
	/// list, control-to-view bindings and the overflow arithmetic shared by the accordion's parts.
	/// </summary>
	static class AccordionHelper {
		#region modes
		/// <summary>
		/// Without an ItemsSource the accordion, or an item list, shows its own Items.
		/// </summary>
		public static bool IsUnboundMode(this AccordionControl accordion) {
			return accordion != null && accordion.ItemsSource == null;
		}
		public static bool IsUnboundMode(this ItemsControl itemsControl) {
			return itemsControl.ItemsSource == null;
		}
		/// <summary>
		/// Bound data whose children come from hierarchical data templates.
		/// </summary>
		public static bool IsHierarchicalDataTemplateMode(this AccordionControl accordion) {
			return !accordion.IsUnboundMode() && !IsChildrenGeneratorMode(accordion);
		}
		/// <summary>
		/// Bound data whose children come from ChildrenSelector or ChildrenPath.
		/// </summary>
		public static bool IsChildrenGeneratorMode(this AccordionControl accordion) {
			return !accordion.IsUnboundMode() && (accordion.ChildrenSelector != null || !string.IsNullOrEmpty(accordion.ChildrenPath));
		}
		/// <summary>
		/// At most one branch is open at a time.
		/// </summary>
		public static bool IsSingleExpandMode(this AccordionControl accordion) {
			return accordion.ExpandMode == ExpandMode.Single || accordion.ExpandMode == ExpandMode.SingleOrNone;
		}
		/// <summary>
		/// At least one root stays open.
		/// </summary>
		public static bool IsSingleCollapseMode(this AccordionControl accordion) {
			return accordion.ExpandMode == ExpandMode.Single || accordion.ExpandMode == ExpandMode.Multiple;
		}
		public static bool IsSingleItemSelection(this AccordionControl accordion) {
			return accordion.SelectionMode == SelectionMode.Single;
		}
		/// <summary>
		/// In navigation-pane mode roots are chosen in the overflow bar, so only sub-items are
		/// selected.
		/// </summary>
		public static SelectionUnit GetActualSelectionUnit(this AccordionControl accordion) {
			return accordion.ActualViewMode == AccordionViewMode.NavigationPane ? SelectionUnit.SubItem : accordion.SelectionUnit;
		}
		public static bool IsNavigationPaneShowItemsMode(this AccordionControl accordion) {
			return accordion.ActualViewMode == AccordionViewMode.NavigationPane && accordion.CollapsedItemClickAction == CollapsedItemClickAction.ShowItems;
		}
		public static bool IsNavigationPaneSelectMode(this AccordionControl accordion) {
			return accordion.ActualViewMode == AccordionViewMode.NavigationPane && accordion.CollapsedItemClickAction == CollapsedItemClickAction.Select;
		}
		public static KeyboardNavigationMode GetNavigationMode(AccordionControl accordion) {
			return KeyboardNavigation.GetTabNavigation(accordion);
		}
		#endregion
		#region items and containers
		/// <summary>
		/// The data item of a container, the container itself for an item that is its own
		/// container, or UnsetValue when the container belongs to no items control.
		/// </summary>
		public static object GetItemFromContainer(this AccordionItem container) {
			var owner = ItemsControl.ItemsControlFromItemContainer(container);
			return owner == null ? DependencyProperty.UnsetValue : owner.ItemContainerGenerator.ItemFromContainer(container);
		}
		/// <summary>
		/// Children from ChildrenSelector, else from the ChildrenPath property of the item; false
		/// when neither is set.
		/// </summary>
		public static bool TryGetCustomChildren(this AccordionControl accordion, object item, out IEnumerable children) {
			children = null;
			if(accordion.ChildrenSelector != null)
				children = accordion.ChildrenSelector.SelectChildren(item);
			else if(!string.IsNullOrEmpty(accordion.ChildrenPath))
				children = GetPropertyValue(item, accordion.ChildrenPath) as IEnumerable;
			else
				return false;
			return true;
		}
		/// <summary>
		/// Follows a dotted property path; null when a step is missing or null.
		/// </summary>
		public static object GetPropertyValue(object item, string path) {
			foreach(var name in path.Split('.')) {
				if(item == null)
					return null;
				var property = TypeDescriptor.GetProperties(item).Find(name, false);
				item = property == null ? null : property.GetValue(item);
			}
			return item;
		}
		public static IEnumerable<object> GetExpandedRootItems(AccordionDataController dataController) {
			return dataController.RootItems.Where(x => dataController.GetIsExpanded(x)).ToList();
		}
		public static void DoOnRootContainers(AccordionDataController dataController, AccordionView view, Action<AccordionItem> action) {
			foreach(var item in dataController.RootItems.ToList()) {
				var container = view.GetActualContainer(item);
				if(container != null)
					action(container);
			}
		}
		/// <summary>
		/// A copy of a header element, since an element can have only one visual parent.
		/// </summary>
		public static UIElement CloneUIElement(UIElement element) {
			return (UIElement)XamlReader.Parse(XamlWriter.Save(element));
		}
		#endregion
		#region filtering
		/// <summary>
		/// Each list gets its own view of the source, so filtering one list never filters another
		/// list that shows the same collection.
		/// </summary>
		public static IEnumerable CreateCollectionViewWrapper(IEnumerable source) {
			if(source == null)
				return null;
			var list = source as IList;
			return list != null ? new ListCollectionView(list) : new CollectionView(source);
		}
		/// <summary>
		/// Applies the predicate to the list's items where the list allows filtering, and shows
		/// every item where it does not.
		/// </summary>
		public static void UpdateFilter(ItemsControl itemsControl, Func<ItemsControl, object, bool> predicate) {
			var view = itemsControl as AccordionView;
			var item = itemsControl as AccordionItem;
			bool allowFiltering = view != null ? view.AllowFiltering() : item == null || item.AllowFiltering();
			Predicate<object> filter = null;
			if(allowFiltering && predicate != null)
				filter = x => predicate(itemsControl, x);
			if(itemsControl.Items.CanFilter)
				itemsControl.Items.Filter = filter;
		}
		/// <summary>
		/// Hides, under a container, children that are its own item or one of its ancestors, as the
		/// data controller drops them from a cyclic hierarchy.
		/// </summary>
		public static bool CyclingFilter(ItemsControl owner, object item) {
			var container = owner as AccordionItem;
			var view = container == null ? null : AccordionView.GetCurrentView(container);
			if(view == null || view.Accordion == null)
				return true;
			object ownerItem = container.GetItemFromContainer();
			if(!view.Accordion.IsValidItem(ownerItem))
				return true;
			return !view.Accordion.GetAncestors(ownerItem, true).Contains(item);
		}
		public static void DoActionWithoutFilter(ItemCollection items, Action<ItemCollection> action) {
			var filter = items.Filter;
			items.Filter = null;
			try {
				action(items);
			} finally {
				items.Filter = filter;
			}
		}
		#endregion
		#region bindings
		/// <summary>
		/// Mirrors the control's item settings onto its view.
		/// </summary>
		public static void BindViewToAccordion(this AccordionControl accordion, AccordionView view) {
			BindToAccordion(view, ItemsControl.ItemTemplateProperty, accordion, AccordionControl.ItemTemplateProperty);
			BindToAccordion(view, ItemsControl.ItemTemplateSelectorProperty, accordion, AccordionControl.ItemTemplateSelectorProperty);
			BindToAccordion(view, ItemsControl.ItemContainerStyleProperty, accordion, AccordionControl.ItemContainerStyleProperty);
			BindToAccordion(view, ItemsControl.ItemContainerStyleSelectorProperty, accordion, AccordionControl.ItemContainerStyleSelectorProperty);
			BindToAccordion(view, ItemsControl.DisplayMemberPathProperty, accordion, AccordionControl.DisplayMemberPathProperty);
			BindToAccordion(view, ScrollViewer.HorizontalScrollBarVisibilityProperty, accordion, AccordionControl.HorizontalScrollBarVisibilityProperty);
			BindToAccordion(view, ScrollViewer.VerticalScrollBarVisibilityProperty, accordion, AccordionControl.VerticalScrollBarVisibilityProperty);
			BindToAccordion(view, VirtualizingStackPanel.IsVirtualizingProperty, accordion, VirtualizingStackPanel.IsVirtualizingProperty);
		}
		static void BindToAccordion(DependencyObject target, DependencyProperty property, AccordionControl accordion, DependencyProperty accordionProperty) {
			BindingOperations.SetBinding(target, property, new Binding { Path = new PropertyPath(accordionProperty), Source = accordion, Mode = BindingMode.OneWay });
		}
		/// <summary>
		/// Binds an item property to a property of the accordion that owns the item's view.
		/// </summary>
		public static void SetAccordionBinding(this AccordionItem item, DependencyProperty property, DependencyProperty accordionProperty) {
			BindingOperations.SetBinding(item, property, new Binding {
				Path = new PropertyPath("(0).Accordion.(1)", AccordionView.CurrentViewProperty, accordionProperty),
				RelativeSource = RelativeSource.Self,
				Mode = BindingMode.OneWay
			});
		}
		public static void SetViewBinding(this AccordionItem item, DependencyProperty property, DependencyProperty viewProperty) {
			BindingOperations.SetBinding(item, property, new Binding {
				Path = new PropertyPath("(0).(1)", AccordionView.CurrentViewProperty, viewProperty),
				RelativeSource = RelativeSource.Self,
				Mode = BindingMode.OneWay
			});
		}
		/// <summary>
		/// Moves the content of one host into another; an empty host moves nothing, so content
		/// already moved stays where it is.
		/// </summary>
		public static void MoveContent(ContentControl from, ContentControl to) {
			if(from == null || to == null || from.Content == null)
				return;
			object content = from.Content;
			from.Content = null;
			to.Content = content;
		}
		#endregion
		#region collapsed strip
		public static bool IsSummaryItem(this object item, AccordionControl accordion) {
			return item != null && ReferenceEquals(item, accordion.SummaryCollapsedItem);
		}
		/// <summary>
		/// In ShowItems mode the strip holds the roots of the accordion view, which open their
		/// items in the pop-up; in Select mode it holds the items marked ShowInCollapsedMode.
		/// </summary>
		public static bool GetActualShowInCollapsedMode(this AccordionItem item, AccordionControl accordion) {
			if(accordion == null || accordion.CollapsedItemClickAction == CollapsedItemClickAction.Select)
				return item.ShowInCollapsedMode;
			return item.ItemLevel == 0 && accordion.ActualViewMode != AccordionViewMode.NavigationPane;
		}
		/// <summary>
		/// In navigation-pane Select mode only items of the selected root's tree stay in the strip.
		/// </summary>
		public static bool KeepItemOnNavigationPaneSelectMode(this AccordionItem item, AccordionControl accordion, AccordionDataController dataController) {
			if(!accordion.IsNavigationPaneSelectMode())
				return true;
			object dataItem = accordion.IsUnboundMode() ? item : item.GetItemFromContainer();
			return dataController.HasItem(dataItem) && ReferenceEquals(dataController.GetAncestors(dataItem, true).First(), accordion.SelectedRootItem);
		}
		/// <summary>
		/// Adds the item to the strip or removes it from there. Entries keep the order of their
		/// containers in the tree, and the summary entry stays at its end of the strip.
		/// </summary>
		public static void UpdateColapsedItemPosition(ObservableCollection<object> collapsedItems, AccordionItem item, AccordionControl accordion, bool forceRemove) {
			bool show = !forceRemove && item.GetActualShowInCollapsedMode(accordion);
			if(!show) {
				collapsedItems.Remove(item);
				return;
			}
			if(collapsedItems.Contains(item))
				return;
			var path = GetContainerPath(item);
			int index = 0;
			for(; index < collapsedItems.Count; index++) {
				var entry = collapsedItems[index] as AccordionItem;
				if(collapsedItems[index].IsSummaryItem(accordion)) {
					if(accordion.SummaryItemPosition == SummaryItemPosition.Bottom)
						break;
					continue;
				}
				if(entry != null && ComparePaths(GetContainerPath(entry), path) > 0)
					break;
			}
			collapsedItems.Insert(index, item);
		}
		static List<int> GetContainerPath(AccordionItem container) {
			var path = new List<int>();
			DependencyObject current = container;
			for(var owner = ItemsControl.ItemsControlFromItemContainer(current); owner != null; owner = ItemsControl.ItemsControlFromItemContainer(current)) {
				path.Insert(0, owner.ItemContainerGenerator.IndexFromContainer(current));
				current = owner;
			}
			return path;
		}
		static int ComparePaths(List<int> path1, List<int> path2) {
			for(int i = 0; i < Math.Min(path1.Count, path2.Count); i++)
				if(path1[i] != path2[i])
					return path1[i].CompareTo(path2[i]);
			return path1.Count.CompareTo(path2.Count);
		}
		public static void UpdateSummaryItemPosition(ObservableCollection<object> collapsedItems, object summaryItem, AccordionControl accordion) {
			collapsedItems.Remove(summaryItem);
			if(accordion.SummaryItemPosition == SummaryItemPosition.Bottom)
				collapsedItems.Add(summaryItem);
			else
				collapsedItems.Insert(0, summaryItem);
		}
		/// <summary>
		/// In navigation-pane ShowItems mode the strip holds the summary entry alone.
		/// </summary>
		public static void SetSingleCollapsedItem(ObservableCollection<object> collapsedItems, AccordionControl accordion) {
			if(!accordion.IsNavigationPaneShowItemsMode())
				return;
			foreach(var item in collapsedItems.Where(x => !x.IsSummaryItem(accordion)).ToList())
				collapsedItems.Remove(item);
		}
		/// <summary>
		/// The first entry of the new selection that the old one lacks, or null.
		/// </summary>
		public static object GetAddedItem(IList<object> oldItems, IList<object> newItems) {
			if(newItems == null)
				return null;
			return newItems.FirstOrDefault(x => oldItems == null || !oldItems.Contains(x));
		}
		public static bool SelectedItemsContainsItem(this IList<object> selectedItems, object item) {
			return selectedItems != null && selectedItems.Contains(item);
		}
		/// <summary>
		/// A new selection without the entry of the item, which may be given as a data item or as
		/// its container.
		/// </summary>
		public static IList<object> CreateCollectionWithoutItem(this IList<object> selectedItems, object item, AccordionControl accordion) {
			if(selectedItems == null)
				return null;
			var container = accordion.View.GetActualContainer(item);
			return selectedItems.Where(x => !ReferenceEquals(x, item) && (container == null || !ReferenceEquals(x, container))).ToList();
		}
		/// <summary>
		/// A new selection that also holds the strip entry of the item, when the strip has one.
		/// </summary>
		public static IList<object> CreateCollectionWithNewAccordionItem(this IList<object> selectedItems, ObservableCollection<object> collapsedItems, object item, AccordionControl accordion) {
			var result = selectedItems == null ? new List<object>() : selectedItems.ToList();
			var container = accordion.View.GetActualContainer(item);
			if(container != null && collapsedItems.Contains(container) && !result.Contains(container))
				result.Add(container);
			return result;
		}
		/// <summary>
		/// Whether a click on a strip entry that is not selected closes the open pop-up: in
		/// ShowItems mode only entries that open no pop-up of their own close it. The summary
		/// entry, which has no container, opens its own.
		/// </summary>
		public static bool CanClosePopupOnUnselectedItemClick(this AccordionItem item, CollapsedItemClickAction clickAction, int popupItemLevel) {
			if(item == null)
				return false;
			return clickAction != CollapsedItemClickAction.ShowItems || !item.HasItems || item.ItemLevel != popupItemLevel;
		}
		/// <summary>
		/// The item of the strip entry under the clicked element, or null for a click outside the
		/// strip's entries.
		/// </summary>
		public static object GetClickedItem(this ListBoxEdit selector, UIElement clickedElement, out ListBoxEditItem parentItem) {
			parentItem = null;
			if(selector == null || !LayoutHelper.IsChildElement(selector, clickedElement))
				return null;
			parentItem = LayoutHelper.FindAmongParents<ListBoxEditItem>(clickedElement, selector);
			if(parentItem == null)
				return null;
			object item = selector.ItemContainerGenerator.ItemFromContainer(parentItem);
			return item == DependencyProperty.UnsetValue ? null : item;
		}
		#endregion
		#region overflow
		/// <summary>
		/// The number of roots the overflow bar shows: MaxVisibleItems, lowered to the host's
		/// maximum when it has set one, to the count chosen with the splitter when given, and to
		/// the number of items of the minimum length that fit below the splitter and above the menu
		/// button. With no item length known the height sets no limit.
		/// </summary>
		public static int CalculateMaxVisibleItems(AccordionControl accordion, Func<AccordionControl, double> getFlyoutBoundsBottom, double splitterHeight, double buttonHeight, double itemMinLength, int maxVisibleItems, int? interactiveVisibleItems) {
			int result = maxVisibleItems;
			if(accordion == null)
				return Math.Max(0, result);
			if(accordion.officeBarMaxVisibleItems >= 0)
				result = Math.Min(result, accordion.officeBarMaxVisibleItems);
			if(interactiveVisibleItems.HasValue)
				result = Math.Min(result, interactiveVisibleItems.Value);
			if(itemMinLength > 0) {
				double availableLength = getFlyoutBoundsBottom(accordion) - splitterHeight - buttonHeight;
				result = Math.Min(result, (int)Math.Floor(Math.Max(0, availableLength) / itemMinLength));
			}
			return Math.Max(0, result);
		}
		#endregion
	}
}
