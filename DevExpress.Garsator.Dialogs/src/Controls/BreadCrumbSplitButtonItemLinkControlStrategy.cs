/*
 * A control strategy for crumb split buttons. While the popup is open, it sets the arrow angle to
 * 0 and turns on menu-on-hover; when the popup closes, it restores -90 and turns hover off.
 */
using System;
using System.Windows;
using System.Windows.Input;
using DevExpress.Garsator.Bars;

namespace DevExpress.Garsator.Dialogs.Controls {
	public class BreadCrumbSplitButtonItemLinkControlStrategy : BarSplitButtonItemLinkControlStrategy {
		public BreadCrumbSplitButtonItemLinkControlStrategy(IBarItemLinkControl instance) : base(instance) {
		}
		protected BreadCrumbSplitButtonItemLinkControl BreadCrumbSplitItemInstance {
			get { return Instance as BreadCrumbSplitButtonItemLinkControl; }
		}
		protected override void OnPopupControlOpened(object sender, EventArgs e) {
			BreadCrumbSplitItemInstance.SetArrowRotationAngle(0);
			// SetCurrentValue keeps the binding to the container, so the flag also reaches the
			// other crumbs.
			FrameworkInstance.SetCurrentValue(BreadCrumbSplitButtonItemLinkControl.ShowPopupMenuOnMouseEnterProperty, true);
			base.OnPopupControlOpened(sender, e);
		}
		protected override void OnPopupControlClosed(object sender, EventArgs e) {
			BreadCrumbSplitItemInstance.SetArrowRotationAngle(-90);
			FrameworkInstance.SetCurrentValue(BreadCrumbSplitButtonItemLinkControl.ShowPopupMenuOnMouseEnterProperty, false);
			base.OnPopupControlClosed(sender, e);
		}
		/// <summary>
		/// The popup is shown in finally, after base handling, so it opens even if base throws.
		/// While any crumb's menu is open, hovering another crumb opens its menu.
		/// </summary>
		public override bool OnMouseEnter(MouseEventArgs args) {
			try {
				return base.OnMouseEnter(args);
			} finally {
				if(BreadCrumbSplitItemInstance.ShowPopupMenuOnMouseEnter)
					ShowPopup();
			}
		}
	}
}
