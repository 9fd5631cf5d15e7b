/*
 * Virtualizing stack panel that registers itself with its owner when it becomes an items host, and
 * exposes BringIndexIntoView publicly for that owner.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Garsator.Core;

namespace DevExpress.Garsator.Accordion.Native {
	public class AccordionVirtualizingPanel : VirtualizingStackPanel {
		public void BringIndexIntoView(int index) {
			base.BringIndexIntoView(index);
		}
		protected override void OnIsItemsHostChanged(bool oldIsItemsHost, bool newIsItemsHost) {
			base.OnIsItemsHostChanged(oldIsItemsHost, newIsItemsHost);
			// Owners that do not implement IVirtualizingPanelOwner are left untouched.
			var owner = ItemsControl.GetItemsOwner(this) as IVirtualizingPanelOwner;
			if(owner != null) owner.VirtualizingPanel = this;
		}
	}
}
