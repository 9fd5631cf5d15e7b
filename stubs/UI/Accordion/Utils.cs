// Stand-in for the outside utility libraries (the Utils, Utils.Design.DataAccess, Garsator.Utils,
// Garsator.Utils.Themes, Garsator.Utils.About and Garsator.Data namespaces below) as part 004,
// the accordion, calls them: argument guards, metadata attributes, theme keys, the object type
// converter and the licence provider, which grants no licence. Called members only.
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;

namespace DevExpress.Utils {
	public static class Guard {
		public static void ArgumentNotNull(object value, string name) {
			if(value == null)
				throw new ArgumentNullException(name);
		}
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
namespace DevExpress.Garsator.Data {
	/// <summary>
	/// Converts values of any type from strings as they are.
	/// </summary>
	public class ObjectConverter : TypeConverter {
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
			return value as string ?? base.ConvertFrom(context, culture, value);
		}
	}
}
