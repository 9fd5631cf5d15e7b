/*
 * A split-button bar item for the root crumb. It registers its own link and link-control types and
 * carries a CollapsedCrumbsCount property. Each change to the count is pushed to the first root
 * link control among the item's link controls, which rotates its arrow to match. When there is no
 * such control, nothing happens.
 */
using System.Linq;
using System.Windows;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Garsator.Bars;

namespace DevExpress.Garsator.Dialogs.Controls { 
	public class BreadCrumbRootSplitButtonItem : BreadCrumbSplitButtonItem {
		static BreadCrumbRootSplitButtonItem() {
			// Maps this item type to the root link type, and that link type to the root link
			// control, so bar infrastructure builds root-specific controls for it.
			BarItemLinkCreator.Default.RegisterObject(typeof(BreadCrumbRootSplitButtonItem), typeof(BreadCrumbRootSplitButtonItemLink), x => new BreadCrumbRootSplitButtonItemLink());
			BarItemLinkControlCreator.Default.RegisterObject(typeof(BreadCrumbRootSplitButtonItemLink), typeof(BreadCrumbRootSplitButtonItemLinkControl), x => new BreadCrumbRootSplitButtonItemLinkControl());
			var rh = DependencyPropertyRegistrator<BreadCrumbRootSplitButtonItem>.New();
			rh.Register(x => x.CollapsedCrumbsCount, out CollapsedCrumbsCountProperty, 0,
				(d, _, __) => d.OnCollapsedCrumbsCountChanged());
		}
		public int CollapsedCrumbsCount {
			get { return (int)GetValue(CollapsedCrumbsCountProperty); }
			set { SetValue(CollapsedCrumbsCountProperty, value); }
		}
		public static readonly DependencyProperty CollapsedCrumbsCountProperty;
		void OnCollapsedCrumbsCountChanged() {
			this.GetLinkControls().OfType<BreadCrumbRootSplitButtonItemLinkControl>()
				.FirstOrDefault()
				.Do(x => x.CollapsedCrumbsCount = CollapsedCrumbsCount);
		}
	}
}
