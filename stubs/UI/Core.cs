// Stand-in for the outside UI framework's core library (namespaces Garsator.Core and Garsator.Core.*):
// logical ownership, right-to-left support, member descriptions, cancelable routed events, the themed window,
// theme names, scroll bar options, string id and svg image markup, and the screen, size and assembly helpers.
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace DevExpress.Garsator.Core {
	public interface ILogicalOwner { }
	public interface IRightToLeftSupport { }
	public class CancelRoutedEventArgs : RoutedEventArgs {
		public bool Cancel { get; set; }
	}
	public delegate void CancelRoutedEventHandler(object sender, CancelRoutedEventArgs e);
	public class ThemedWindow : Window {
		public static readonly DependencyProperty ShowIconProperty = DependencyProperty.Register("ShowIcon", typeof(bool), typeof(ThemedWindow), new FrameworkPropertyMetadata(true));
		public bool ShowIcon { get { return (bool)GetValue(ShowIconProperty); } set { SetValue(ShowIconProperty, value); } }
	}
	public class SplitButton : Control { }
	public class Theme {
		public Theme(string name) { Name = name; }
		public string Name { get; private set; }
		public static readonly Theme Office2016DarkGraySE = new Theme("Office2016DarkGraySE");
	}
	/// <summary>Theme names set on elements; the themes themselves are not part of the stand-in.</summary>
	public static class ThemeManager {
		public static string ActualApplicationThemeName { get; set; }
		public static readonly DependencyProperty ThemeNameProperty = DependencyProperty.RegisterAttached("ThemeName", typeof(string), typeof(ThemeManager), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
		public static readonly DependencyProperty IsTouchEnabledProperty = DependencyProperty.RegisterAttached("IsTouchEnabled", typeof(bool), typeof(ThemeManager), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));
		public static string GetThemeName(DependencyObject d) { return (string)d.GetValue(ThemeNameProperty); }
		public static void SetThemeName(DependencyObject d, string value) { d.SetValue(ThemeNameProperty, value); }
		public static bool GetIsTouchEnabled(DependencyObject d) { return (bool)d.GetValue(IsTouchEnabledProperty); }
		public static bool GetIsTouchlineTheme(DependencyObject d) {
			string name = GetThemeName(d) ?? ActualApplicationThemeName;
			return name != null && name.StartsWith("Touchline");
		}
	}
	public static class ThemeHelper {
		public static string GetRealThemeName(DependencyObject d) { return ThemeManager.GetThemeName(d) ?? ThemeManager.ActualApplicationThemeName; }
	}
	public static class ScrollBarExtensions {
		public static readonly DependencyProperty AllowMouseScrollingProperty = DependencyProperty.RegisterAttached("AllowMouseScrolling", typeof(bool), typeof(ScrollBarExtensions));
		public static readonly DependencyProperty AllowShiftKeyModeProperty = DependencyProperty.RegisterAttached("AllowShiftKeyMode", typeof(bool), typeof(ScrollBarExtensions));
		public static void SetAllowMouseScrolling(DependencyObject d, bool value) { d.SetValue(AllowMouseScrollingProperty, value); }
		public static void SetAllowShiftKeyMode(DependencyObject d, bool value) { d.SetValue(AllowShiftKeyModeProperty, value); }
	}
	/// <summary>Markup that gives the localized string of an id.</summary>
	public abstract class StringIdConverter<T> : MarkupExtension, IValueConverter where T : struct {
		protected abstract DevExpress.Utils.Localization.XtraLocalizer<T> Localizer { get; }
		public T StringId { get; set; }
		public override object ProvideValue(IServiceProvider serviceProvider) { return Localizer.GetLocalizedString(StringId); }
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			return value is T ? Localizer.GetLocalizedString((T)value) : null;
		}
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) { throw new NotSupportedException(); }
	}
	/// <summary>Markup that loads an svg image from a resource uri. The svg renderer is not part of the stand-in:
	/// the image is blank, of the size that the svg gives.</summary>
	public class SvgImageSourceExtension : MarkupExtension {
		public Uri Uri { get; set; }
		protected virtual Stream CreateSvgStream(IServiceProvider serviceProvider) {
			var info = Application.GetResourceStream(Uri);
			return info != null ? info.Stream : null;
		}
		public override object ProvideValue(IServiceProvider serviceProvider) {
			using(Stream stream = CreateSvgStream(serviceProvider)) {
				if(stream == null) return null;
				var root = System.Xml.Linq.XDocument.Load(stream).Root;
				double width = (double?)root.Attribute("width") ?? 16, height = (double?)root.Attribute("height") ?? 16;
				return new DrawingImage(new GeometryDrawing(Brushes.Transparent, null, new RectangleGeometry(new Rect(0, 0, width, height))));
			}
		}
	}
}
namespace DevExpress.Garsator.Core.Native {
	public class ImmediateActionsManager { }
	[AttributeUsage(AttributeTargets.All)]
	public class DXDescriptionAttribute : Attribute {
		public DXDescriptionAttribute(string description) { Description = description; }
		public string Description { get; private set; }
	}
	public static class SizeHelper {
		public static readonly Size Infinite = new Size(double.PositiveInfinity, double.PositiveInfinity);
	}
	public static class ScreenHelper {
		/// <summary>The work area of the primary screen; an empty rect when the window is not shown.</summary>
		public static Rect GetScreenWorkArea(Window window) {
			return PresentationSource.FromVisual(window) == null ? new Rect() : SystemParameters.WorkArea;
		}
	}
	public static class AssemblyHelper {
		public static Uri GetResourceUri(Assembly assembly, string path) {
			return new Uri(string.Format("pack://application:,,,/{0};component/{1}", assembly.GetName().Name, path), UriKind.Absolute);
		}
	}
}
namespace DevExpress.Garsator.Core.HitTest {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Core.Keyboard {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Core.Mvvm {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Core.Serialization {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Core.Serialization.Registrators {
	class NamespacePlaceholder { }
}
