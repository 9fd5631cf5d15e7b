/*
 * Registers selector strategies for the accordion control and accordion item with the
 * module-injection strategy manager. The control wrapper is how the strategy reads and writes the
 * control's items, templates and selection. The wrapper keeps its own SelectedItem. Writing it
 * pushes the value to the control's selected item or selected root item, depending on view mode.
 * The control's selection events come back through Select. Target must be set before SelectedItem
 * is written, because OnSelectedItemChanged reads Target.ViewMode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Garsator.Accordion;
using System.Collections;
using DevExpress.Mvvm.Native;
namespace DevExpress.Mvvm.UI.ModuleInjection
{
    public static class AccordionStrategyRegistrator
    {
        public static void RegisterAccordionControlStrategy()
        {
            StrategyManager.Default.RegisterStrategy<AccordionControl, SelectorStrategy<AccordionControl, AccordionControlWrapper>>();
        }
        public static void RegisterAccordionItemStrategy()
        {
            StrategyManager.Default.RegisterStrategy<AccordionItem, SelectorStrategy<AccordionItem, AccordionItemWrapper>>();
        }
    }
    public class AccordionControlWrapper : ISelectorWrapper<AccordionControl>
    {
        AccordionControl target;
        public AccordionControl Target {
            get { return target; }
            // Moving the event subscriptions from the old target to the new one keeps the wrapper
            // listening to at most one control at a time.
            set {
                if(target == value) return;
                var oldTarget = target;
                target = value;
                OnTargetChanged(oldTarget, target);
            }
        }
        public object ItemsSource {
            get { return Target.ItemsSource; }
            // A value that is not IEnumerable makes this cast throw InvalidCastException.
            set { Target.ItemsSource = (IEnumerable)value; }
        }
        public DataTemplate ItemTemplate {
            get { return Target.ItemTemplate; }
            set { Target.ItemTemplate = value; }
        }
        public DataTemplateSelector ItemTemplateSelector {
            get { return Target.ItemTemplateSelector; }
            set { Target.ItemTemplateSelector = value; }
        }
        object selectedItem;
        public object SelectedItem {
            get { return selectedItem; }
            set {
                // This equality check ends the round trip. Pushing a value to the control raises
                // its selection event, Select assigns the same item back, and the setter returns
                // here.
                if(selectedItem == value) return;
                var oldValue = selectedItem;
                selectedItem = value;
                OnSelectedItemChanged(oldValue, selectedItem);
            }
        }
        public event EventHandler SelectionChanged;

        protected virtual void OnTargetChanged(AccordionControl oldTarget, AccordionControl newTarget) {
            if(oldTarget != null) {
                oldTarget.SelectedItemChanged -= OnTargetSelectedItemChanged;
                oldTarget.SelectedRootItemChanged -= OnTargetSelectedRootItemChanged;
            }
            if(newTarget != null) {
                newTarget.SelectedItemChanged += OnTargetSelectedItemChanged;
                newTarget.SelectedRootItemChanged += OnTargetSelectedRootItemChanged;
            }
        }
        /// <summary>
        /// Accordion mode selects any item; other modes select a root item.
        /// </summary>
        protected virtual void OnSelectedItemChanged(object oldValue, object newValue) {
            if(Target.ViewMode == AccordionViewMode.Accordion)
                Target.SelectedItem = newValue;
            else
                Target.SelectedRootItem = newValue;
            if(SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
        }
        void OnTargetSelectedItemChanged(object sender, AccordionSelectedItemChangedEventArgs e) {
            // In other view modes the control's SelectedItem is not driven by the wrapper, so its
            // changes are ignored.
            if(Target.ViewMode != AccordionViewMode.Accordion)
                return;
            Select(e.NewItem);
        }
        void OnTargetSelectedRootItemChanged(object sender, AccordionSelectedRootItemChangedEventArgs e) {
            if(Target.ViewMode != AccordionViewMode.NavigationPane)
                return;
            Select(e.NewItem);
        }
        /// <summary>
        /// Only items that appear directly in ItemsSource are accepted. Any other item, such as a
        /// nested child, clears the selection to null. When ItemsSource is not enumerable, the
        /// selection is left unchanged.
        /// </summary>
        void Select(object item) {
            var items = ItemsSource as IEnumerable;
            if(items == null)
                return;
            if(item != null && items.OfType<object>().Contains(item))
                SelectedItem = item;
            else
                SelectedItem = null;
        }
    }
}
