/*
 * OverflowVirtualizingPanel shows at most MaxVisibleItems children and publishes the
 * AccordionItems of its collapsed children as CollapsedItems. A private property is bound to the
 * accordion's IsExpandedView through the attached AccordionView.CurrentView. That makes the panel
 * lay out horizontally when the accordion is expanded and vertically otherwise. CollapsedItems is
 * rebuilt after the base class collapses extra items, and again whenever the AllItemsVisible
 * action runs.
 */
namespace DevExpress.Garsator.Accordion.Native {
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using DevExpress.Garsator.Accordion.Internal;

	public class OverflowVirtualizingPanel : CollapsedAccordionVirtualizingPanel {
		public static readonly DependencyProperty MaxVisibleItemsProperty;
		public static readonly DependencyProperty CollapsedItemsProperty;
		static readonly DependencyProperty IsAccordionExpandedProperty;

		static OverflowVirtualizingPanel() {
			MaxVisibleItemsProperty = DependencyProperty.Register("MaxVisibleItems", typeof(int), typeof(OverflowVirtualizingPanel),
				new PropertyMetadata(3, (d, e) => { ((OverflowVirtualizingPanel)d).OnMaxVisibleItemsChanged(); }, (d, e) => { return ((OverflowVirtualizingPanel)d).CoerceMaxVisibleItems((int)e); }));
			CollapsedItemsProperty = DependencyProperty.Register("CollapsedItems", typeof(IList<AccordionItem>), typeof(OverflowVirtualizingPanel), new PropertyMetadata(null));
			IsAccordionExpandedProperty = DependencyProperty.Register("IsAccordionExpanded", typeof(bool), typeof(OverflowVirtualizingPanel),
				new PropertyMetadata(true, (d, e) => { ((OverflowVirtualizingPanel)d).IsAccordionExpandedChanged(); }));
		}
		public int MaxVisibleItems {
			get { return (int)GetValue(MaxVisibleItemsProperty); }
			set { SetValue(MaxVisibleItemsProperty, value); }
		}
		public IList<AccordionItem> CollapsedItems {
			get { return (IList<AccordionItem>)GetValue(CollapsedItemsProperty); }
			set { SetValue(CollapsedItemsProperty, value); }
		}
		bool IsAccordionExpanded {
			get { return (bool)GetValue(IsAccordionExpandedProperty); }
			set { SetValue(IsAccordionExpandedProperty, value); }
		}
		private int CoerceMaxVisibleItems(int e) {
			// Example: -2 becomes 0, so IterateChildren passes no child to its action and
			// collapses them all.
			if(e < 0) return 0;
			return e;
		}
		private void OnMaxVisibleItemsChanged() {
			InvalidateMeasure();
		}
		void IsAccordionExpandedChanged() {
			Orientation = IsAccordionExpanded ? Orientation.Horizontal : Orientation.Vertical;
		}

		public OverflowVirtualizingPanel() {
			// "(0)" resolves to the attached CurrentView on the panel itself. FallbackValue true
			// keeps the horizontal layout while that path cannot be resolved.
			BindingOperations.SetBinding(this, IsAccordionExpandedProperty,
				new Binding() { Path = new PropertyPath("(0).Accordion.IsExpandedView", AccordionView.CurrentViewProperty), RelativeSource = RelativeSource.Self, FallbackValue = true, Mode = BindingMode.OneWay });
			// Set explicitly because the change callback does not run for the default value true.
			Orientation = Orientation.Horizontal;
		}

		protected override void CollapseExtraItems(double summaryLength, double availableLength, Func<UIElement, double> getItemLength) {
			base.CollapseExtraItems(summaryLength, availableLength, getItemLength);
			UpdateCollapsedItems();
		}
		protected override void IterateChildren(Action<FrameworkElement> action) {
			foreach(UIElement child in Children) {
				// Example: with MaxVisibleItems 3 and five children, indexes 0–2 go to the action
				// and indexes 3 and 4 are collapsed.
				if(Children.IndexOf(child) < MaxVisibleItems) action((FrameworkElement)child);
				else child.Visibility = Visibility.Collapsed;
			}
		}

		protected override bool CollapseFromFirstItem() {
			return false;
		}


		/// <summary>
		/// The getter always returns a delegate that rebuilds CollapsedItems. A value assigned is
		/// passed to the base property but is not what this getter returns.
		/// </summary>
		protected override Action AllItemsVisible {
			get {
				return () => {
					UpdateCollapsedItems();
				};
			}
			set {
				base.AllItemsVisible = value;
			}
		}
		private void UpdateCollapsedItems() {
			// A new list on each call gives CollapsedItems a new reference, so its property change
			// is raised even when the contents match.
			List<AccordionItem> collapsedChildren = new List<AccordionItem>();
			foreach(UIElement child in Children)
				if(child.Visibility == Visibility.Collapsed)
					collapsedChildren.Add(GetChildContext(child));
			CollapsedItems = collapsedChildren;
		}
		private AccordionItem GetChildContext(UIElement child) {
			// A null DataContext adds null to the list; a DataContext that is not an AccordionItem
			// throws InvalidCastException.
			return (AccordionItem)((FrameworkElement)child).DataContext;
		}
	}
}
