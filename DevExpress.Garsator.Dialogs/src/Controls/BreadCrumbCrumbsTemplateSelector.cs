/*
 * Chooses crumb templates. Root nodes get the base class's special template, nodes without
 * children get CrumbWithoutChildrenTemplate, and all other nodes get DefaultCrumbTemplate.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Garsator.Dialogs.Controls {
	public class BreadCrumbCrumbsTemplateSelector : BreadCrumbCrumbsTemplateSelectorBase<BreadCrumbRootNode> {
		public DataTemplate CrumbWithoutChildrenTemplate { get; set; }
		protected override DataTemplate SelectTemplateOverride(object item) {
			if(!((BreadCrumbNode)item).HasChildren)
				return CrumbWithoutChildrenTemplate;
			return DefaultCrumbTemplate;
		}
	}
}
