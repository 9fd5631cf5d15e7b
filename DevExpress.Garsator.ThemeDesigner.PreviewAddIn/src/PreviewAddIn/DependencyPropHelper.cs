/*
 * Reads a theme-info string attached to a preview element and turns it into a XAML source
 * position. A render-context wrapper carries the string directly, any other DependencyObject gets
 * it through BlendHelper2RuntimeWrapper, and every other object yields an empty string.
 */
using DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers;
using System.Windows;

namespace DevExpress.Garsator.ThemeDesigner.PreviewAddIn {
	public static class DependencyPropHelper {
		public static bool IsValidDependencyObject(object target) => !string.IsNullOrEmpty(GetDependencyPropertyValue(target));
		public static XamlPositionInfo GetXamlPosition(object target) => Parse(GetDependencyPropertyValue(target));
		static string GetDependencyPropertyValue(object target) {
			if (target is FrameworkRenderElementContextRuntimeWrapper)
				return ((FrameworkRenderElementContextRuntimeWrapper)target).ThemeInfo;
			if (target is DependencyObject) {
				DependencyObject obj = target as DependencyObject;
				return BlendHelper2RuntimeWrapper.GetThemeInfo(obj);
			}
			return string.Empty;
		}
		static XamlPositionInfo Parse(string value) {
			if (string.IsNullOrEmpty(value)) return null;
			string[] strArray = value.Split(';');
			if (strArray.Length != 3) return null;
			return new XamlPositionInfo(strArray[0], int.Parse(strArray[1]), int.Parse(strArray[2]));
		}
	}
	public class XamlPositionInfo {
		public XamlPositionInfo(string path, int lineNumber, int linePosition) {
			LineNumber = lineNumber;
			LinePosition = linePosition;
			Path = path;
		}
		public int LineNumber { get; }
		public int LinePosition { get; }
		public string Path { get; }
	}
}
