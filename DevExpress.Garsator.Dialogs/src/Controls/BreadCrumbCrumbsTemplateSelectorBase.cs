/*
 * A template selector that gives every item of type T the SpecialTypeCrumbTemplate and passes all
 * other items to an overridable hook, which returns DefaultCrumbTemplate unless overridden.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Garsator.Dialogs.Controls {
	public class BreadCrumbCrumbsTemplateSelectorBase<T> : DataTemplateSelector {
		public DataTemplate SpecialTypeCrumbTemplate { get; set; }
		public DataTemplate DefaultCrumbTemplate { get; set; }
		/// <summary>
		/// Sealed, so the T check always runs first and subclasses only ever see items that are not
		/// T.
		/// </summary>
		public sealed override DataTemplate SelectTemplate(object item, DependencyObject container) {
			if(item is T) return SpecialTypeCrumbTemplate;
			return SelectTemplateOverride(item);
		}
		protected virtual DataTemplate SelectTemplateOverride(object item) {
			return DefaultCrumbTemplate;
		}
	}
}
