/*
 * CollapsedItemDecorator shows an accordion item in its collapsed form. Its Header and Glyph are
 * bound to the item, or to the accordion's summary header and glyph when the item is the summary
 * item. When the template's header container is not visible, it puts the header on the enclosing
 * ListBoxEditItem as a tooltip. A private HeaderVisibility property mirrors that container's
 * Visibility, so hiding or showing the header re-runs the tooltip logic. Tooltip updates stay
 * locked from construction until OnApplyTemplate.
 */
namespace DevExpress.Garsator.Accordion {
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using DevExpress.Garsator.Core;
	using DevExpress.Garsator.Editors;
	using DevExpress.Garsator.Accordion.Utils;
	using DevExpress.Garsator.Accordion.Internal;
	using DevExpress.Garsator.Core.Native;
	using DevExpress.Mvvm.UI.Native;

	public class CollapsedItemDecorator : ItemPresenter {
		/// <summary>
		/// Bound one-way to the header container's Visibility in UpdateTemplateParts; its change
		/// callback re-evaluates the default tooltip.
		/// </summary>
		static readonly DependencyProperty HeaderVisibilityProperty;
		/// <summary>
		/// True only while this decorator has set the tooltip on the container, so it clears a
		/// tooltip only when it set one itself.
		/// </summary>
		bool defaultToolTipApplied;
		Locker toolTipUpdateLocker;

		public static readonly DependencyProperty ItemProperty;
		public static readonly DependencyProperty AllowDefaultToolTipProperty;

		static CollapsedItemDecorator() {
			DependencyPropertyRegistrator<CollapsedItemDecorator> registrator = DependencyPropertyRegistrator<CollapsedItemDecorator>.New();
			// Changing Item clears the bindings to the old item and builds new Header and Glyph
			// bindings.
			registrator.Register(x => x.Item, out ItemProperty, null,
				(d, e) => { d.UpdateBindings(e.OldValue, e.NewValue); });
			registrator.Register(x => x.AllowDefaultToolTip, out AllowDefaultToolTipProperty, true,
				(d, e) => { d.UpdateDefaultToolTip(); })
				.OverrideDefaultStyleKey();

			HeaderVisibilityProperty = DependencyProperty.Register("HeaderVisibility", typeof(Visibility), typeof(CollapsedItemDecorator),
				new FrameworkPropertyMetadata(Visibility.Visible, (d, e) => { ((CollapsedItemDecorator)d).OnHeaderVisibilityChanged(); }));
		}

		private Visibility HeaderVisibility {
			get { return (Visibility)GetValue(HeaderVisibilityProperty); }
			set { SetValue(HeaderVisibilityProperty, value); }
		}

		public CollapsedItemDecorator() {
			toolTipUpdateLocker = new Locker();
			// Kept locked until the template is applied, so property callbacks that fire earlier
			// do not search for a container that is not there yet.
			toolTipUpdateLocker.Lock();
		}

		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			UpdateTemplateParts();
			// Unlock must come first; otherwise the update below would return at once.
			toolTipUpdateLocker.Unlock();
			UpdateDefaultToolTip();
		}

		private void UpdateTemplateParts() {
			// The old binding is removed before the container is looked up again, so the property
			// never stays tied to a stale container.
			if(headerContainer != null)
				BindingOperations.ClearBinding(this, HeaderVisibilityProperty);
			GetHeaderContainer();
			if(headerContainer != null)
				BindingOperations.SetBinding(this, HeaderVisibilityProperty, new Binding(UIElement.VisibilityProperty.Name) { Source = headerContainer, Mode = BindingMode.OneWay });
		}

		private void OnHeaderVisibilityChanged() {
			UpdateDefaultToolTip();
		}

		protected override void OnHeaderChanged() {
			UpdateDefaultToolTip();
		}
		private void UpdateDefaultToolTip() {
			// Returns when locked or when there is no accordion. It also returns when tooltips are
			// disallowed and none is applied. If one is applied while disallowed, it goes on so
			// the tooltip gets cleared.
			if(toolTipUpdateLocker.IsLocked || Accordion == null || !defaultToolTipApplied && !AllowDefaultToolTip) return;
			FrameworkElement container = GetContainer();
			// Without a container there is nothing to clear, so the flag is just reset.
			if(container == null) {
				defaultToolTipApplied = false;
				return;
			}
			// Example: header "Mail" with its container collapsed makes the ListBoxEditItem's
			// tooltip "Mail". If the header becomes visible again, that tooltip is cleared.
			if(AllowDefaultToolTip && HeaderVisibility != Visibility.Visible) {
				SetToolTip(container, Header);
			}
			else if(defaultToolTipApplied)
				ClearToolTip(container);
		}
		private void UpdateBindings(object oldItem, object newItem) {
			if(oldItem != null) {
				BindingOperations.ClearBinding(this, GlyphProperty);
				BindingOperations.ClearBinding(this, HeaderProperty);
			}
			// Without an accordion, no new bindings are set, even for a non-null item.
			if(newItem != null && Accordion != null) {
				if(AccordionHelper.IsSummaryItem(newItem, Accordion)) {
					BindingOperations.SetBinding(this, HeaderProperty,
						new Binding(AccordionControl.SummaryItemHeaderProperty.Name) { Source = Accordion, Mode = BindingMode.OneWay });
					BindingOperations.SetBinding(this, GlyphProperty,
						new Binding(AccordionControl.SummaryItemGlyphProperty.Name) { Source = Accordion, Mode = BindingMode.OneWay });
				}
				else {
					// Example: DisplayMemberPath "Name" with an AccordionItem binds to "Name" on
					// the item's Header object. Otherwise it binds to the item's own Header
					// property.
					string path = IsMemberPathValid(newItem) ? View.Accordion.DisplayMemberPath : HeaderedItemsControl.HeaderProperty.Name;
					object source = IsMemberPathValid(newItem) ? ((AccordionItem)newItem).Header : newItem;
					BindingOperations.SetBinding(this, HeaderProperty, new Binding(path) { Source = source, Mode = BindingMode.OneWay });

					BindingOperations.SetBinding(this, GlyphProperty, new Binding(AccordionItem.GlyphProperty.Name) { Source = newItem, Mode = BindingMode.OneWay });
				}
			}
		}
		private FrameworkElement GetContainer() {
			return LayoutHelper.FindAmongParents<ListBoxEditItem>(this, Accordion);
		}
		private bool IsMemberPathValid(object item) {
			return !string.IsNullOrEmpty(View.Accordion.DisplayMemberPath) && item is AccordionItem;
		}
		private void SetToolTip(FrameworkElement element, object toolTip) {
			element.SetValue(ToolTipProperty, toolTip);
			defaultToolTipApplied = true;
		}
		private void ClearToolTip(FrameworkElement element) {
			element.ClearValue(ToolTipProperty);
			defaultToolTipApplied = false;
		}

		/// <summary>
		/// A UIElement can have only one parent, so an element header is replaced by a clone; any
		/// other value passes through unchanged.
		/// </summary>
		protected override object CoerceHeader(object newValue) {
			if(newValue is UIElement) {
				return AccordionHelper.CloneUIElement((UIElement)newValue);
			}
			return newValue;
		}
		public object Item {
			get { return GetValue(ItemProperty); }
			set { SetValue(ItemProperty, value); }
		}
		public bool AllowDefaultToolTip {
			get { return (bool)GetValue(AllowDefaultToolTipProperty); }
			set { SetValue(AllowDefaultToolTipProperty, value); }
		}
	}
}
