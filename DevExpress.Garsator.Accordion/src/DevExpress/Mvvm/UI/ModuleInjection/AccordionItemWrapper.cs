#if !SL
using System;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Garsator.Accordion;
using DevExpress.Garsator.Core;
using System.Windows.Data;
using DevExpress.Mvvm.Native;
using DevExpress.Garsator.Accordion.Utils;

namespace DevExpress.Mvvm.UI.ModuleInjection {
    public class AccordionItemWrapper : ISelectorWrapper<AccordionItem> {
        private class AccordionItemSelectionController : DependencyObject {
            public static readonly DependencyProperty AccordionProperty;

            static AccordionItemSelectionController() {
                var registator = DependencyPropertyRegistrator<AccordionItemSelectionController>.New();
                registator.Register(_ => _.Accordion, out AccordionProperty, null, (x, oldValue, newValue) => x.OnAccordionChanged(oldValue, newValue));
            }

            public AccordionItemSelectionController(AccordionItem item) {
                Binding binding = new Binding() {
                    Path = new PropertyPath("(0)." + AccordionView.AccordionProperty.Name, AccordionView.CurrentViewProperty),
                    Source = item,
                    Mode = BindingMode.OneWay
                };
                BindingOperations.SetBinding(this, AccordionProperty, binding);
            }

            public void Dispose() {
                Accordion = null;
            }

            private void OnAccordionChanged(AccordionControl oldValue, AccordionControl newValue) {
                if (oldValue != null) {
                    oldValue.SelectedItemChanged -= new EventHandler<AccordionSelectedItemChangedEventArgs>(OnSelectedItemChanged);
                }
                if (newValue != null) {
                    newValue.SelectedItemChanged += new EventHandler<AccordionSelectedItemChangedEventArgs>(OnSelectedItemChanged);
                }
            }

            public event ValueChangedEventHandler<object> SelectedItemChanged;

            private void OnSelectedItemChanged(object sender, AccordionSelectedItemChangedEventArgs e) {
                if (SelectedItemChanged != null) {
                    SelectedItemChanged(this, new ValueChangedEventArgs<object>(e.OldItem, e.NewItem));
                }
            }

            public AccordionControl Accordion {
                get { return (AccordionControl)GetValue(AccordionProperty); }
                set { SetValue(AccordionProperty, value); }
            }
        }

        AccordionItem target;       
        object selectedItem;
        AccordionItemSelectionController selectionController;
        public AccordionItem Target {
            get { return target; }
            set {
                if(target == value)
                    return;
                var oldTarget = target;
                target = value;
                OnTargetChanged(oldTarget, target);
            }
        }

        public object ItemsSource {
            get { return Target.ItemsSource; }
            set { Target.ItemsSource = (IEnumerable)value; }
        }

        public System.Windows.DataTemplate ItemTemplate {
            get { return Target.ItemTemplate; }
            set { Target.ItemTemplate = value; }
        }

        public System.Windows.Controls.DataTemplateSelector ItemTemplateSelector {
            get { return Target.ItemTemplateSelector; }
            set { Target.ItemTemplateSelector = value; }
        }

        public object SelectedItem {
            get { return selectedItem; }
            set {
                if(selectedItem == value)
                    return;
                var oldValue = selectedItem;
                selectedItem = value;
                OnSelectedItemChanged(oldValue, selectedItem);
            }
        }

        public event EventHandler SelectionChanged;

        protected virtual void OnTargetChanged(AccordionItem oldTarget, AccordionItem newTarget) {
            if(selectionController != null) {
                selectionController.SelectedItemChanged -= OnAccordionControlSelectedItemChanged;
                selectionController.Dispose();
            }
            if(newTarget != null) {
                selectionController = new AccordionItemSelectionController(newTarget);
                selectionController.SelectedItemChanged += OnAccordionControlSelectedItemChanged;
            }
        }

        protected virtual void OnSelectedItemChanged(object oldValue, object newValue) {
            AccordionView currentView = AccordionView.GetCurrentView(Target);
            if(currentView != null && currentView.Accordion != null) {
                currentView.Accordion.SelectedItem = newValue;
            }
            if(SelectionChanged != null) {
                SelectionChanged(this, EventArgs.Empty);
            }
        }

        void OnAccordionControlSelectedItemChanged(object sender, ValueChangedEventArgs<object> e) {
            Select(e.NewValue);
        }

        private void Select(object item) {
            if(!(ItemsSource is IEnumerable))
                return;
            if(item != null && ((IEnumerable)ItemsSource).OfType<object>().Contains(item)) {
                SelectedItem = item;
            } else {
                SelectedItem = null;
            }
        }
    }
}
#endif
