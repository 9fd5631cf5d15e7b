/*
 * A popup menu that always reports having visible items and ignores changes to that state.
 */
using DevExpress.Garsator.Bars;

namespace DevExpress.Garsator.Dialogs.Controls {
	public class BreadCrumbPopupMenu : PopupMenu {
		protected override void OnHasVisibleItemsChanged(bool newValue) {
		}
		protected override bool HasVisibleItems() {
			return true;
		}
	}
}
