/*
 * A toolbar control holding one bool dependency property, ShowPopupMenuOnMouseEnter, which
 * defaults to false. Crumb split-button link controls placed inside it bind to this property
 * two-way through an ancestor lookup.
 */
using System.Windows;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Garsator.Bars;

namespace DevExpress.Garsator.Dialogs.Controls {
	public class BreadCrumbCrumbsContainer : ToolBarControl {
		static BreadCrumbCrumbsContainer() {
			var rh = DependencyPropertyRegistrator<BreadCrumbCrumbsContainer>.New();
			rh.Register(x => x.ShowPopupMenuOnMouseEnter, out ShowPopupMenuOnMouseEnterProperty, false);
		}
		public bool ShowPopupMenuOnMouseEnter {
			get { return (bool)GetValue(ShowPopupMenuOnMouseEnterProperty); }
			set { SetValue(ShowPopupMenuOnMouseEnterProperty, value); }
		}
		public static readonly DependencyProperty ShowPopupMenuOnMouseEnterProperty;
	}
}
