/*
 * A template selector giving separator nodes among root children the special template.
 */
namespace DevExpress.Garsator.Dialogs.Controls {
	public class BreadCrumbRootNodeChildrenTemplateSelector : BreadCrumbCrumbsTemplateSelectorBase<BreadCrumbRootChildrenSeparatorNode> { 
	}
}
