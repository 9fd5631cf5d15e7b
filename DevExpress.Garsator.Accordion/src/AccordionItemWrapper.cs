/*
 * Wraps an AccordionItem in a lightweight dependency object that mirrors the item's header,
 * command, data context and peek-form properties through one-way-sourced bindings, and exposes
 * them as an INavigationItem and ICommandSource. The constructor stores the item and binds each
 * wrapper property by name to the matching item property. A change to Content derives the string
 * Header. ClearItemBindings detaches the wrapper from its item and must be the last call that
 * relies on the item, since it nulls the reference afterwards.
 */
namespace DevExpress.Garsator.Accordion {
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using DevExpress.Mvvm.Native;
    using DevExpress.Mvvm.UI.Native;
    using DevExpress.Garsator.Core;
    using DevExpress.Garsator.Utils;

    public class AccordionItemWrapper : DependencyObject, INavigationItem, INotifyPropertyChanged, ICommandSource {
        /// <summary>
        /// Serves as the Source of every binding and backs the INavigationItem peek-form lookup;
        /// null after ClearItemBindings.
        /// </summary>
        internal AccordionItem wrappedItem;

        public static readonly DependencyProperty HeaderProperty;
        public static readonly DependencyProperty ContentProperty;
        public static readonly DependencyProperty ContentTemplateProperty;
        public static readonly DependencyProperty ContentTemplateSelectorProperty;
        public static readonly DependencyProperty CommandProperty;
        public static readonly DependencyProperty CommandParameterProperty;
        public static readonly DependencyProperty CommandTargetProperty;
        public static readonly DependencyProperty DataContextProperty;
        public static readonly DependencyProperty PeekFormTemplateProperty;
        public static readonly DependencyProperty PeekFormTemplateSelectorProperty;

        /// <summary>
        /// Every property defaults to null; only Content has a change callback, which keeps Header
        /// in sync with it.
        /// </summary>
        static AccordionItemWrapper() {
            DependencyPropertyRegistrator<AccordionItemWrapper>
                .New()
                .Register((AccordionItemWrapper x) => x.Header, out HeaderProperty, null)
                .Register((AccordionItemWrapper x) => x.Content, out ContentProperty, null, d => d.OnContentChanged())
                .Register((AccordionItemWrapper x) => x.ContentTemplate, out ContentTemplateProperty, null)
                .Register((AccordionItemWrapper x) => x.ContentTemplateSelector, out ContentTemplateSelectorProperty, null)
                .Register((AccordionItemWrapper x) => x.Command, out CommandProperty, null)
                .Register((AccordionItemWrapper x) => x.CommandParameter, out CommandParameterProperty, null)
                .Register((AccordionItemWrapper x) => x.CommandTarget, out CommandTargetProperty, null)
                .Register((AccordionItemWrapper x) => x.DataContext, out DataContextProperty, null)
                .Register((AccordionItemWrapper x) => x.PeekFormTemplate, out PeekFormTemplateProperty, null)
                .Register((AccordionItemWrapper x) => x.PeekFormTemplateSelector, out PeekFormTemplateSelectorProperty, null);
        }
        /// <summary>
        /// The item must be assigned before SetupItemBindings runs, because each binding takes
        /// wrappedItem as its Source at creation time.
        /// </summary>
        public AccordionItemWrapper(AccordionItem item) {
            wrappedItem = item;
            SetupItemBindings();
        }
        /// <summary>
        /// Pairs are wrapper property to item property: Content mirrors the item's Header,
        /// ContentTemplate its HeaderTemplate and ContentTemplateSelector its
        /// HeaderTemplateSelector; the rest map to same-named properties. If the item's Header is
        /// null at construction, Content stays at its null default, no change callback fires, and
        /// Header remains null rather than an empty string.
        /// </summary>
        void SetupItemBindings() {
            SetItemBinding(ContentProperty, HeaderedItemsControl.HeaderProperty);
            SetItemBinding(ContentTemplateProperty, HeaderedItemsControl.HeaderTemplateProperty);
            SetItemBinding(ContentTemplateSelectorProperty, HeaderedItemsControl.HeaderTemplateSelectorProperty);

            SetItemBinding(CommandProperty, AccordionItem.CommandProperty);
            SetItemBinding(CommandParameterProperty, AccordionItem.CommandParameterProperty);
            SetItemBinding(CommandTargetProperty, AccordionItem.CommandTargetProperty);

            SetItemBinding(DataContextProperty, FrameworkElement.DataContextProperty);

            SetItemBinding(PeekFormTemplateProperty, AccordionItem.PeekFormTemplateProperty);
            SetItemBinding(PeekFormTemplateSelectorProperty, AccordionItem.PeekFormTemplateSelectorProperty);
        }
        /// <summary>
        /// Removing a binding drops the property back to its null default, so clearing Content also
        /// fires OnContentChanged and resets Header to an empty string when Content was non-null.
        /// </summary>
        internal void ClearItemBindings() {
            ClearItemBinding(ContentProperty);
            ClearItemBinding(ContentTemplateProperty);
            ClearItemBinding(ContentTemplateSelectorProperty);

            ClearItemBinding(CommandProperty);
            ClearItemBinding(CommandParameterProperty);
            ClearItemBinding(CommandTargetProperty);

            ClearItemBinding(DataContextProperty);

            ClearItemBinding(PeekFormTemplateProperty);
            ClearItemBinding(PeekFormTemplateSelectorProperty);

            // Nulled only after every binding is cleared; from here the INavigationItem peek-form
            // template returns null.
            wrappedItem = null;
        }
        void OnContentChanged() {
            // Header is the text form of Content, or an empty string when Content is null; for
            // example an integer header of 5 yields "5".
            Header = Content.Return(x => x.ToString(), () => string.Empty);
        }
        void SetItemBinding(DependencyProperty property, DependencyProperty itemProperty) {
            // The path is the item property's registered name, such as "HeaderTemplate", resolved
            // against the item at run time rather than as a direct property reference.
            BindingOperations.SetBinding(this, property, new Binding(itemProperty.Name) { Source = wrappedItem });
        }
        void ClearItemBinding(DependencyProperty property) {
            // Removes only the binding set by SetItemBinding for this property, leaving other
            // wrapper properties untouched.
            BindingOperations.ClearBinding(this, property);
        }

        #region INavigationItem implementation
        DataTemplate INavigationItem.PeekFormTemplate {
            // Asks the item for its resolved peek-form template instead of reading the bound
            // PeekFormTemplate value, and yields null once the wrapper is detached.
            get { return wrappedItem.Return(x => x.GetActualPeekFormTemplate(), () => null); }
        }
        #endregion
        #region INotifyPropertyChanged
        /// <summary>
        /// Private backing event exposed only through the explicit interface; dependency property
        /// changes in this class do not raise it, only RaisePropertyChanged does.
        /// </summary>
        event PropertyChangedEventHandler propertyChanged;
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged {
            add { propertyChanged += value; }
            remove { propertyChanged -= value; }
        }
        /// <summary>
        /// Raises nothing when no handler is subscribed.
        /// </summary>
        internal void RaisePropertyChanged(string propertyName) {
            if(propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        /// <summary>
        /// Looked up through AccordionView.GetCurrentView on each access; not cached.
        /// </summary>
        protected AccordionView View { get { return AccordionView.GetCurrentView(this); } }

        #region Properties
        /// <summary>
        /// Normally written by OnContentChanged rather than bound, so it holds text derived from
        /// Content.
        /// </summary>
        public string Header {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
        public object Content {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }
        public DataTemplate ContentTemplate {
            get { return (DataTemplate)GetValue(ContentTemplateProperty); }
            set { SetValue(ContentTemplateProperty, value); }
        }
        public DataTemplateSelector ContentTemplateSelector {
            get { return (DataTemplateSelector)GetValue(ContentTemplateSelectorProperty); }
            set { SetValue(ContentTemplateSelectorProperty, value); }
        }

        public ICommand Command {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
        public object CommandParameter {
            get { return (object)GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }
        public IInputElement CommandTarget {
            get { return (IInputElement)GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }
        public object DataContext {
            get { return GetValue(DataContextProperty); }
            set { SetValue(DataContextProperty, value); }
        }

        public DataTemplate PeekFormTemplate {
            get { return (DataTemplate)GetValue(PeekFormTemplateProperty); }
            set { SetValue(PeekFormTemplateProperty, value); }
        }
        public DataTemplateSelector PeekFormTemplateSelector {
            get { return (DataTemplateSelector)GetValue(PeekFormTemplateSelectorProperty); }
            set { SetValue(PeekFormTemplateSelectorProperty, value); }
        }
        #endregion
    }
}
