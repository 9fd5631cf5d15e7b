/*
 * The link control for a crumb split button. It owns the arrow's rotate transform and shares
 * ShowPopupMenuOnMouseEnter with the nearest BreadCrumbCrumbsContainer ancestor. The arrow starts
 * at -90 degrees, and SetArrowRotationAngle passes every angle through an overridable coercion
 * before applying it. Layout and font updates give the transform to the layout panel and apply
 * bread crumb margins, height and font corrections.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Garsator.Bars;

namespace DevExpress.Garsator.Dialogs.Controls {
	public class BreadCrumbSplitButtonItemLinkControl : BarSplitButtonItemLinkControl {
		static BreadCrumbSplitButtonItemLinkControl() {
			var rh = DependencyPropertyRegistrator<BreadCrumbSplitButtonItemLinkControl>.New();
			rh.AddOwner(x => x.ShowPopupMenuOnMouseEnter, out ShowPopupMenuOnMouseEnterProperty, BreadCrumbCrumbsContainer.ShowPopupMenuOnMouseEnterProperty)
				.OverrideDefaultStyleKey();
		}
		public bool ShowPopupMenuOnMouseEnter {
			get { return (bool)GetValue(ShowPopupMenuOnMouseEnterProperty); }
			set { SetValue(ShowPopupMenuOnMouseEnterProperty, value); }
		}
		public static readonly DependencyProperty ShowPopupMenuOnMouseEnterProperty;
		RotateTransform ArrowTransform { get; set; }
		public BreadCrumbSplitButtonItemLinkControl() {
			ArrowTransform = new RotateTransform(-90);
			// Because the binding is two-way, setting this value on one crumb also sets it on the
			// container, and through the container on every sibling crumb bound to it.
			SetBinding(BreadCrumbSplitButtonItemLinkControl.ShowPopupMenuOnMouseEnterProperty, new Binding() { Path = new PropertyPath(BreadCrumbCrumbsContainer.ShowPopupMenuOnMouseEnterProperty.Name), RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(BreadCrumbCrumbsContainer), 1), Mode = BindingMode.TwoWay });
		}
		protected override void UpdateLayoutPanel() {
			base.UpdateLayoutPanel();
			// The same transform object is reused, so later angle changes show up without
			// reassigning it.
			LayoutPanel.ArrowTransform = ArrowTransform;
			BarItemsHelper.UpdateLayoutPanelMargin(LayoutPanel);
			BarItemsHelper.UpdateLayoutPanelHeightInBreadCrumb(LayoutPanel);
			BarItemsHelper.UpdateLayoutPanelContentMarginInBreadCrumb(LayoutPanel);
		}
		protected sealed override void UpdateLayoutPanelFontSettingsByContainerType() {
			base.UpdateLayoutPanelFontSettingsByContainerType();
			// Font correction runs only when the helper reports that the layout panel content
			// needs it.
			if(BarItemsHelper.ShouldCorrectLayoutPanelContentFontSettings(LayoutPanel))
				CorrectFontSettings();
		}
		protected virtual void CorrectFontSettings() {
			BarItemsHelper.CorrectLayoutPanelContentFontSetting(LayoutPanel);
		}
		protected internal void SetArrowRotationAngle(double angle) {
			ArrowTransform.Angle = CoerceArrowRotationAngle(angle);
		}
		protected virtual double CoerceArrowRotationAngle(double angle) {
			return angle;
		}
	}
}
