// Stand-in for the outside UI framework's editors library (namespaces Garsator.Editors and Garsator.Editors.*):
// the editor base, edit settings and the lookup helpers.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DevExpress.Garsator.Editors {
	public enum NavigatorButtonType { None = 0, MoveFirst = 1, MovePrev = 2, MoveNext = 4, MoveLast = 8, AddNew = 16, Delete = 32, All = 63 }
	public enum FindMode { Always, FindClick }
	public class BaseEdit : Control { }
	public abstract class InplaceEditorOwnerBase {
		public FrameworkElement ActiveEditor { get; protected set; }
	}
}
namespace DevExpress.Garsator.Editors.Settings {
	public class BaseEditSettings : DependencyObject {
		public IValueConverter DisplayTextConverter { get; set; }
	}
	public class CheckEditSettings : BaseEditSettings { }
	public abstract class LookUpEditSettingsBase : BaseEditSettings {
		public string ValueMember { get; set; }
		public object GetValueFromItem(object item) {
			if(item == null || string.IsNullOrEmpty(ValueMember)) return item;
			var property = item.GetType().GetProperty(ValueMember);
			return property != null ? property.GetValue(item, null) : item;
		}
	}
}
namespace DevExpress.Garsator.Editors.Helpers {
	using DevExpress.Garsator.Editors.Settings;
	public static class LookUpEditHelper {
		public static bool IsInLookUpMode(LookUpEditSettingsBase settings) { return !string.IsNullOrEmpty(settings.ValueMember); }
	}
	public static class BaseEditHelper {
		public static BaseEdit GetBaseEdit(object editor) {
			var baseEdit = editor as BaseEdit;
			if(baseEdit != null) return baseEdit;
			var element = editor as FrameworkElement;
			return element != null ? element.TemplatedParent as BaseEdit : null;
		}
	}
}
namespace DevExpress.Garsator.Editors.Filtering {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Editors.Flyout {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Editors.Internal {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Editors.Native {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Editors.Objects {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Editors.Validation {
	class NamespacePlaceholder { }
}
