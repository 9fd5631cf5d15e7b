/*
 * A root crumb link control whose arrow angle is 90 while any crumbs are collapsed and -90
 * otherwise.
 */
using System.Windows;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Garsator.Dialogs.Controls {
	public class BreadCrumbRootSplitButtonItemLinkControl : BreadCrumbSplitButtonItemLinkControl {
		static BreadCrumbRootSplitButtonItemLinkControl() {
			var rh = DependencyPropertyRegistrator<BreadCrumbRootSplitButtonItemLinkControl>.New();
			rh.Register(x => x.CollapsedCrumbsCount, out CollapsedCrumbsCountProperty, 0,
				(d, _, __) => d.OnCollapsedCrumbsCountChanged());
		}
		public int CollapsedCrumbsCount {
			get { return (int)GetValue(CollapsedCrumbsCountProperty); }
			set { SetValue(CollapsedCrumbsCountProperty, value); }
		}
		public static readonly DependencyProperty CollapsedCrumbsCountProperty;
		void OnCollapsedCrumbsCountChanged() {
			// A positive count sets 90; zero or a negative count sets -90.
			SetArrowRotationAngle(CollapsedCrumbsCount > 0 ? 90 : -90);
		}
		protected override double CoerceArrowRotationAngle(double angle) {
			// While crumbs are collapsed, every requested angle becomes 90, including the 0 set
			// when the popup opens.
			if(CollapsedCrumbsCount <= 0)
				return angle;
			return 90;
		}
		protected override void CorrectFontSettings() {
			base.CorrectFontSettings();
			IsHighlighted = true;
			IsHighlighted = false;
		}
	}
}
