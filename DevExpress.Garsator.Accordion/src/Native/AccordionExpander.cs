/*
 * An expander whose measured width is its child's desired width, while height still comes from the
 * base measure.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Garsator.Core;
using DevExpress.Garsator.Core.Native;

namespace DevExpress.Garsator.Accordion.Native {
    public class AccordionExpander : DXExpander {
        protected override Size MeasureOverride(Size constraint) {
            var result = base.MeasureOverride(constraint);
            // With no child, the base size is returned unchanged.
            if(Child != null) {
                result.Width = Child.DesiredSize.Width;
            }
            return result;
        }
    }
}
