/*
 * Stores an item's state and type as dependency properties on a content control. The class has no
 * logic of its own, so any visual effect of these two values comes from the style applied to it.
 */
namespace DevExpress.Garsator.Accordion {
    using System.Linq.Expressions;
    using System.Windows;
    using System.Windows.Controls;
    using DevExpress.Mvvm.UI.Native;

    public class AccordionItemBackgroundControl : ContentControl {
        public static readonly DependencyProperty ItemStateProperty;
        public static readonly DependencyProperty ItemTypeProperty;

        /// <summary>
        /// Registers ItemState with default Default and ItemType with default RootItem, then
        /// overrides the default style key so the style keyed by this type is used instead of the
        /// ContentControl one.
        /// </summary>
        static AccordionItemBackgroundControl() {
            DependencyPropertyRegistrator<AccordionItemBackgroundControl>
                .New()
                .Register(
                    (AccordionItemBackgroundControl x) => x.ItemState, out ItemStateProperty, AccordionItemState.Default)
                .Register(
                    (AccordionItemBackgroundControl x) => x.ItemType, out ItemTypeProperty, AccordionItemType.RootItem)
                .OverrideDefaultStyleKey();
        }

        public AccordionItemState ItemState {
            get { return (AccordionItemState) GetValue(ItemStateProperty); }
            set { SetValue(ItemStateProperty, value); }
        }
        public AccordionItemType ItemType {
            get { return (AccordionItemType) GetValue(ItemTypeProperty); }
            set { SetValue(ItemTypeProperty, value); }
        }
    }
}
