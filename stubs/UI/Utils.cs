// Stand-in for the outside framework's utility library (namespaces Utils, Utils.Serializing and the other
// utility namespaces that the parts import): the three-state boolean and layout serialization marks.
using System;

namespace DevExpress.Utils {
	public enum DefaultBoolean { True, False, Default }
}
namespace DevExpress.Utils.Serializing {
	public enum XtraSerializationVisibility { Visible, Hidden, Content }
	public enum ResetPropertyMode { None, BindingAndAnimationExpression }
	[AttributeUsage(AttributeTargets.Property)]
	public class XtraSerializablePropertyAttribute : Attribute {
		public XtraSerializablePropertyAttribute() : this(XtraSerializationVisibility.Visible) { }
		public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility) { Visibility = visibility; }
		public XtraSerializationVisibility Visibility { get; private set; }
	}
	[AttributeUsage(AttributeTargets.Property)]
	public class XtraResetPropertyAttribute : Attribute {
		public XtraResetPropertyAttribute(ResetPropertyMode mode) { Mode = mode; }
		public ResetPropertyMode Mode { get; private set; }
	}
}
namespace DevExpress.Utils.Controls {
	class NamespacePlaceholder { }
}
namespace DevExpress.Utils.KeyboardHandler {
	class NamespacePlaceholder { }
}
namespace DevExpress.Utils.Serializing.Helpers {
	class NamespacePlaceholder { }
}
namespace DevExpress.Utils.Localization {
	/// <summary>Gives the string of an id, from the localizer's own table.</summary>
	public abstract class XtraLocalizer<T> where T : struct {
		public abstract string GetLocalizedString(T id);
	}
}
