// Stand-in for the outside framework's utility libraries (namespaces Utils, Utils.Serializing, Utils.Localization,
// Utils.Design.DataAccess, Garsator.Utils, Garsator.Utils.Themes, Garsator.Utils.About and the other utility
// namespaces that the parts import): the three-state boolean, argument guards, layout serialization marks, the
// localizer base, metadata attributes, theme keys and the licence provider, which grants no licence.
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;

namespace DevExpress.Utils {
	public enum DefaultBoolean { True, False, Default }
	public static class Guard {
		public static void ArgumentNotNull(object value, string name) {
			if(value == null)
				throw new ArgumentNullException(name);
		}
	}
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
namespace DevExpress.Utils.Design.DataAccess {
	[AttributeUsage(AttributeTargets.Class)]
	public class DataAccessMetadataAttribute : Attribute {
		public DataAccessMetadataAttribute(string supportedDataSources) { }
		public string SupportedProcessingModes { get; set; }
		public string Platform { get; set; }
	}
}
namespace DevExpress.Garsator.Utils {
	public abstract class ImmutableObject { }
}
namespace DevExpress.Garsator.Utils.Themes {
	/// <summary>
	/// A resource key made of a theme key enum value.
	/// </summary>
	public abstract class ThemeKeyExtensionBase<T> : ResourceKey {
		public T ResourceKey { get; set; }
		public override Assembly Assembly { get { return typeof(T).Assembly; } }
		public override bool Equals(object obj) {
			var other = obj as ThemeKeyExtensionBase<T>;
			return other != null && other.GetType() == GetType() && Equals(other.ResourceKey, ResourceKey);
		}
		public override int GetHashCode() {
			return GetType().GetHashCode() ^ ResourceKey.GetHashCode();
		}
	}
}
namespace DevExpress.Garsator.Utils.About {
	/// <summary>
	/// Licence check of the UI framework. This stand-in grants no licence.
	/// </summary>
	public class DX_WPF_LicenseProvider : LicenseProvider {
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			if(allowExceptions)
				throw new LicenseException(type, instance, "No licence is available.");
			return null;
		}
	}
}
