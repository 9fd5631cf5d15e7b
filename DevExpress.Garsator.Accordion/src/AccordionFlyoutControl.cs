/*
 * Flyout that starts with StaysOpen off and exposes its base Popup to this assembly and to derived
 * types.
 */
using System.Windows;
using DevExpress.Garsator.Editors.Flyout;
using System.Windows.Controls.Primitives;
namespace DevExpress.Garsator.Accordion {
    public class AccordionFlyoutControl : FlyoutControl {
        public AccordionFlyoutControl() {
            StaysOpen = false;
        }
        /// <summary>
        /// Re-exposes the inherited Popup as protected internal so code elsewhere in this assembly
        /// can reach it.
        /// </summary>
        protected internal Popup Popup { get { return base.Popup; } }
    }
}
