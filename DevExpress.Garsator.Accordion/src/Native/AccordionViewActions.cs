/*
 * Deferred operations on one accordion item, usable as IAggregateAction. Each action captures the
 * control and the item when it is created and runs its work only if it has not been cancelled.
 * CanAggregate reports which other actions it merges with, here only actions of its own type. The
 * subclasses bring the item into view, focus it, or move up or down from it through the control.
 */
using System.Windows.Controls;
using DevExpress.Garsator.Editors;

namespace DevExpress.Garsator.Accordion.Native {
    abstract class BaseItemAction : IAggregateAction {
        protected readonly AccordionControl accordion;
        protected readonly object item;
        /// <summary>
        /// Starts true. Cancel clears it for good, so any later Execute on a cancelled action does
        /// nothing.
        /// </summary>
        bool isActive = true;
        public BaseItemAction(AccordionControl accordion, object item) {
            this.accordion = accordion;
            this.item = item;
        }
        public void Execute() {
            if(isActive)
                ExecuteCore();
        }
        public void Cancel() {
            isActive = false;
        }
        /// <summary>
        /// Each subclass answers with a type test against its own class.
        /// </summary>
        public abstract bool CanAggregate(IAction action);

        protected abstract void ExecuteCore();
    }
    class BringItemIntoViewAction : BaseItemAction {
        public BringItemIntoViewAction(AccordionControl accordion, object item)
            : base(accordion, item) {
        }
        public override bool CanAggregate(IAction action) {
            return action is BringItemIntoViewAction;
        }
        protected override void ExecuteCore() {
            this.accordion.View.BringItemIntoView(this.item);
        }
    }
    class FocusItemAction : BaseItemAction {
        public FocusItemAction(AccordionControl accordion, object item)
            : base(accordion, item) {
        }
        public override bool CanAggregate(IAction action) {
            return action is FocusItemAction;
        }
        protected override void ExecuteCore() {
            this.accordion.View.FocusItem(this.item);
        }
    }
    class NavigateUpDownAction : BaseItemAction {
        /// <summary>
        /// Direction flag handed unchanged to the control's NavigateUpDown.
        /// </summary>
        readonly bool up;
        public NavigateUpDownAction(AccordionControl accordion, object item, bool up)
            : base(accordion, item) {
            this.up = up;
        }
        public override bool CanAggregate(IAction action) {
            // Matches any NavigateUpDownAction, whatever its direction or item.
            return action is NavigateUpDownAction;
        }
        protected override void ExecuteCore() {
            this.accordion.NavigateUpDown(this.item, this.up);
        }
    }
}
