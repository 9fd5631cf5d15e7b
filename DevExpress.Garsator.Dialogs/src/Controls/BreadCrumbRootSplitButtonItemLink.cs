/*
 * The link type for the root split-button item, mapped to the root link control.
 */
namespace DevExpress.Garsator.Dialogs.Controls { 
	public class BreadCrumbRootSplitButtonItemLink : BreadCrumbSplitButtonItemLink {
	}
}
