/*
 * Routed-event argument types raised by AccordionControl. Each constructor binds the args to one
 * of the control's routed event identifiers, with the control as source, and stores the items
 * involved as read-only values. The filter args also let handlers set Accepted and reuse the
 * control's own text matching.
 */
using System.Windows;

namespace DevExpress.Garsator.Accordion {
    public class AccordionSelectedItemChangedEventArgs : RoutedEventArgs {
        readonly object newItem;
        readonly object oldItem;
        public object NewItem {
            get { return newItem; }
        }
        public object OldItem {
            get { return oldItem; }
        }
        /// <summary>
        /// OldItem and NewItem are captured here and cannot change afterwards, so every handler
        /// along the route sees the same pair.
        /// </summary>
        public AccordionSelectedItemChangedEventArgs(AccordionControl accordion, object oldItem, object newItem) : base(AccordionControl.SelectedItemChangedEvent, accordion) {
            this.oldItem = oldItem;
            this.newItem = newItem;
        }
    }
    public class AccordionItemExpandedEventArgs : RoutedEventArgs {
        readonly object item;
        public object Item {
            get { return item; }
        }
        public AccordionItemExpandedEventArgs(AccordionControl accordion, object item)
            : base(AccordionControl.ItemExpandedEvent, accordion) {
            this.item = item;
        }
    }
    public class AccordionItemCollapsedEventArgs : RoutedEventArgs {
        readonly object item;
        public object Item {
            get { return item; }
        }
        public AccordionItemCollapsedEventArgs(AccordionControl accordion, object item)
            : base(AccordionControl.ItemCollapsedEvent, accordion) {
            this.item = item;
        }
    }
    public class AccordionCustomItemFilterEventArgs : RoutedEventArgs {
        readonly object item;
        readonly string searchText;
        public object Item {
            get { return item; }
        }
        public string SearchText {
            get { return searchText; }
        }
        public AccordionControl Accordion {
            // The RoutedEventArgs constructor stores the passed accordion as both Source and
            // OriginalSource, so this cast holds for args built by the constructor below.
            get { return (AccordionControl)OriginalSource; }
        }
        /// <summary>
        /// Starts as null. A handler may set it to true or false.
        /// </summary>
        public bool? Accepted { get; set; }
        public AccordionCustomItemFilterEventArgs(AccordionControl accordion, object item, string searchText)
            : base(AccordionControl.CustomItemFilterEvent, accordion) {
            this.searchText = searchText;
            this.item = item;
        }
        /// <summary>
        /// Lets a handler test any text with the same matching the control itself applies, for
        /// example text taken from a field of Item.
        /// </summary>
        public bool PassesFilter(string text) {
            return Accordion.PassesFilter(text);
        }
    }
    public class AccordionSelectedRootItemChangedEventArgs : RoutedEventArgs {
        readonly object newItem;
        readonly object oldItem;
        public object NewItem {
            get { return newItem; }
        }
        public object OldItem {
            get { return oldItem; }
        }
        /// <summary>
        /// The constructor is internal, so only this assembly can create these args.
        /// </summary>
        internal AccordionSelectedRootItemChangedEventArgs(AccordionControl accordion, object oldItem, object newItem) : base(AccordionControl.SelectedRootItemChangedEvent, accordion) {
            this.oldItem = oldItem;
            this.newItem = newItem;
        }
    }   
}
