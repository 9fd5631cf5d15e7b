/*
 * A toggle button that exposes an accordion item's state, item type and right-side placement as
 * dependency properties, so templates and triggers can style it per item. The static constructor
 * registers all three with defaults, then overrides the default style key so the button gets a
 * style apart from a plain ToggleButton.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Garsator.Accordion {
	public class AccordionExpandButton : ToggleButton {
		public static readonly DependencyProperty ItemStateProperty;
		public static readonly DependencyProperty ItemTypeProperty;
		public static readonly DependencyProperty IsRightExpandButtonProperty;

		static AccordionExpandButton() {
			// Until set, a button reports state Default, type RootItem and not right-side.
			var dProp = DependencyPropertyRegistrator<AccordionExpandButton>.New()
				.Register(x => x.ItemState, out ItemStateProperty, AccordionItemState.Default)
				.Register(x => x.ItemType, out ItemTypeProperty, AccordionItemType.RootItem)
				.Register(x => x.IsRightExpandButton, out IsRightExpandButtonProperty, false);
			dProp.OverrideDefaultStyleKey();
		}
		public AccordionItemState ItemState {
			get { return (AccordionItemState)GetValue(ItemStateProperty); }
			set { SetValue(ItemStateProperty, value); }
		}
		public AccordionItemType ItemType {
			get { return (AccordionItemType)GetValue(ItemTypeProperty); }
			set { SetValue(ItemTypeProperty, value); }
		}
		public bool IsRightExpandButton {
			get { return (bool)GetValue(IsRightExpandButtonProperty); }
			set { SetValue(IsRightExpandButtonProperty, value); }
		}
	}
}
