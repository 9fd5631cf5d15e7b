/*
 * Picks what an expand button shows from the item's type, showing RootItemContent for a root item,
 * ItemContent for a sub-item and nothing for any other type. All three inputs are dependency
 * properties whose change callbacks call UpdateContent, so Content is recomputed whenever any of
 * them changes. With only default values no callback has fired, so Content keeps its own default
 * until one input is set.
 */
namespace DevExpress.Garsator.Accordion {
    using System.Windows;
    using System.Windows.Controls;
    using DevExpress.Mvvm.UI.Native;

    public class ExpandButtonContentPresenter : ContentPresenter {
        public static readonly DependencyProperty ItemTypeProperty;
        public static readonly DependencyProperty ItemContentProperty;
        public static readonly DependencyProperty RootItemContentProperty;

        /// <summary>
        /// Each of the three properties, all defaulting to RootItem or null, shares the same change
        /// callback, and the default style key is overridden so the style keyed by this type
        /// applies.
        /// </summary>
        static ExpandButtonContentPresenter() {
            DependencyPropertyRegistrator<ExpandButtonContentPresenter>
                .New()
                .Register((ExpandButtonContentPresenter x) => x.ItemType, out ItemTypeProperty, AccordionItemType.RootItem, (d, e) => d.UpdateContent())
                .Register((ExpandButtonContentPresenter x) => x.ItemContent, out ItemContentProperty, default(object), (d, e) => d.UpdateContent())
                .Register((ExpandButtonContentPresenter x) => x.RootItemContent, out RootItemContentProperty, default(object), (d, e) => d.UpdateContent())
                .OverrideDefaultStyleKey();
        }
        /// <summary>
        /// Overwrites Content outright, so a value assigned to Content directly is lost at the next
        /// change of any of the three inputs.
        /// </summary>
        void UpdateContent() {
            switch (ItemType) {
                case AccordionItemType.RootItem:
                    Content = RootItemContent;
                    break;
                case AccordionItemType.SubItem:
                    Content = ItemContent;
                    break;
                // Any enum value other than RootItem or SubItem clears the content rather than
                // keeping the previous one.
                default:
                    Content = null;
                    break;
            }
        }

        public AccordionItemType ItemType {
            get { return (AccordionItemType) GetValue(ItemTypeProperty); }
            set { SetValue(ItemTypeProperty, value); }
        }
        public object ItemContent {
            get { return GetValue(ItemContentProperty); }
            set { SetValue(ItemContentProperty, value); }
        }
        public object RootItemContent {
            get { return GetValue(RootItemContentProperty); }
            set { SetValue(RootItemContentProperty, value); }
        }
    }
}
