/*
 * Exposes an accordion's expand and collapse operations as bindable ICommand objects, each built
 * in the constructor and delegating to the AccordionControl passed in. One command toggles a
 * single item's expanded state, two expand or collapse every item, and one toggles the control's
 * own expanded state.
 */
using System.Windows;
using DevExpress.Utils;
using DevExpress.Garsator.Utils;
using System.Windows.Input;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.Native;
using System.ComponentModel;

namespace DevExpress.Garsator.Accordion {
    public class AccordionCommands : ImmutableObject {
        readonly AccordionControl Accordion;

        public ICommand ChangeItemExpanded { get; private set; }
        public ICommand ExpandAllItems { get; private set; }
        public ICommand CollapseAllItems { get; private set; }
        public ICommand ChangeAccordionExpanded { get; private set; }

        public AccordionCommands(AccordionControl accordion) {
            Accordion = accordion;
            // The can-execute check asks the control whether the opposite of the item's current
            // state is allowed, so a bound button disables when the item cannot toggle.
            ChangeItemExpanded = DelegateCommandFactory.Create<object>(ChangeItemExpandedCommand, CanChangeItemExpandedCommand);
            ExpandAllItems = DelegateCommandFactory.Create(Accordion.ExpandAll);
            CollapseAllItems = DelegateCommandFactory.Create(Accordion.CollapseAll);
            ChangeAccordionExpanded = DelegateCommandFactory.Create(ChangeAccordionExpandedCommand);
        }
        /// <summary>
        /// Leaves Accordion and all four commands null.
        /// </summary>
        protected AccordionCommands() { }

        void ChangeItemExpandedCommand(object item) {
            // Reads the item's current state and writes its negation, so repeated execution
            // alternates expand and collapse.
            Accordion.SetIsExpanded(item, !Accordion.GetIsExpanded(item));
        }
        bool CanChangeItemExpandedCommand(object item) {
            // In design mode the check returns true without consulting the control.
            if(POCOViewModelExtensions.IsInDesignMode(item)) return true;
            return Accordion.CanSetIsExpanded(item, !Accordion.GetIsExpanded(item));
        }

        void ChangeAccordionExpandedCommand() {
            Accordion.IsExpanded = !Accordion.IsExpanded;
        }
    }
}
