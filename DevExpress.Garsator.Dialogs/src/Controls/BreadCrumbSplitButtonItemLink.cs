/*
 * The link type for crumb split buttons, mapped to BreadCrumbSplitButtonItemLinkControl.
 */
using DevExpress.Garsator.Bars;

namespace DevExpress.Garsator.Dialogs.Controls { 
	public class BreadCrumbSplitButtonItemLink : BarSplitButtonItemLink {
	}
}
