/*
 * Turns off hover highlighting on a collapsed accordion list entry when clicking it would do
 * nothing, and turns it back on when the mouse leaves. On mouse enter it finds the accordion
 * through the item's current view and checks the click action, the entry's children, whether it
 * can be selected and whether it has a command. The result goes to the owner's
 * AllowItemHighlighting flag, and mouse leave always restores that flag.
 */
using System.Windows;
using DevExpress.Garsator.Accordion.Utils;
using DevExpress.Garsator.Editors;
using DevExpress.Garsator.Editors.Popups;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Mvvm.Native;
namespace DevExpress.Garsator.Accordion {
    public class CollapsedItemHoverSuppressBehavior : Behavior<ListBoxEditItem> {
        /// <summary>
        /// Cached on attach so OnDetaching unsubscribes from the same element it subscribed to.
        /// </summary>
        ListBoxEditItem item;
        protected override void OnAttached() {
            base.OnAttached();
            item = AssociatedObject;
            item.MouseEnter += OnMouseEnter;
            item.MouseLeave += OnMouseLeave;
        }
        protected override void OnDetaching() {
            item.MouseEnter -= OnMouseEnter;
            item.MouseLeave -= OnMouseLeave;
            base.OnDetaching();
        }
        void OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            AccordionControl accordion = GetAccordion();
            // With no view there is no accordion to consult, and summary entries leave the owner's
            // highlighting as it is.
            if(accordion == null || item.DataContext.IsSummaryItem(accordion)) return;
            AccordionItem accordionItem = (AccordionItem)item.DataContext;
            // In ShowItems mode a click only opens children, so an entry without children has nothing
            // to do.
            if(accordion.CollapsedItemClickAction == CollapsedItemClickAction.ShowItems) {
                SuppressHighlighting(!accordionItem.HasItems);
            }
            else {
                // In the other click modes a click can select the entry or run its command, so
                // highlighting is suppressed only when neither is possible.
                SuppressHighlighting(!accordion.View.CanSelectContainer(accordionItem) && !accordionItem.HasExecutableCommand());
            }
        }
        void OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            SuppressHighlighting(false);
        }
        void SuppressHighlighting(bool value) {
            // Do skips the write when Owner is null, and the flag is inverted because true here
            // means suppress.
            item.Owner.Do(x => x.AllowItemHighlighting = !value);
        }
        AccordionControl GetAccordion() {
            var currentView = AccordionView.GetCurrentView(item);
            return currentView == null ? null : currentView.Accordion;
        }
    }
}
