/*
 * A split-button bar item for crumbs. It turns off lightweight templates and registers its link,
 * link control and control strategy types, so the bars create bread crumb specific controls and
 * behavior for it.
 */
using System.Windows;
using DevExpress.Garsator.Bars;

namespace DevExpress.Garsator.Dialogs.Controls { 
	public class BreadCrumbSplitButtonItem : BarSplitButtonItem {
		static BreadCrumbSplitButtonItem() {
			BarItem.UseLightweightTemplatesProperty.OverrideMetadata(typeof(BreadCrumbSplitButtonItem), new FrameworkPropertyMetadata(false));
			BarItemLinkCreator.Default.RegisterObject(typeof(BreadCrumbSplitButtonItem), typeof(BreadCrumbSplitButtonItemLink), x => new BreadCrumbSplitButtonItemLink());
			BarItemLinkControlCreator.Default.RegisterObject(typeof(BreadCrumbSplitButtonItemLink), typeof(BreadCrumbSplitButtonItemLinkControl), x => new BreadCrumbSplitButtonItemLinkControl());
			BarItemLinkControlStrategyCreator.Default.RegisterObject<
				BreadCrumbSplitButtonItemLink,
				BreadCrumbSplitButtonItemLinkControl,
				BreadCrumbSplitButtonItemLinkControlStrategy>(x => new BreadCrumbSplitButtonItemLinkControlStrategy(x));
		}
		public BreadCrumbSplitButtonItem() {
			// Clears the lightweight-templates field on each instance, alongside the overridden
			// metadata default of false.
			useLightweightTemplatesEntry = false;
		}
	}
}
