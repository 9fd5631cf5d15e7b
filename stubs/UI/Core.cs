// Stand-in for the outside UI framework's core library (namespaces Garsator.Core and Garsator.Core.*):
// logical ownership, right-to-left support, member descriptions, cancelable routed events, the themed window,
// the theme manager (theme names, touch mode, theme change events), scroll bar options, string id and svg image
// markup, lockers, postponed and queued actions, the expander, and the screen, size, assembly, visual tree,
// enumerator, collection sync, data source and binding helpers. Plain bodies: the themes are not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using DevExpress.Garsator.Editors;
using DevExpress.Mvvm.Native;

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
	public class ThemeChangedRoutedEventArgs : RoutedEventArgs {
		public ThemeChangedRoutedEventArgs(RoutedEvent routedEvent, string themeName) : base(routedEvent) { ThemeName = themeName; }
		public string ThemeName { get; private set; }
	}
	public delegate void ThemeChangedRoutedEventHandler(object sender, ThemeChangedRoutedEventArgs e);
	/// <summary>Theme names and touch mode set on elements, and the theme change events; the themes themselves are
	/// not part of the stand-in.</summary>
	public static class ThemeManager {
		public static string ActualApplicationThemeName { get; set; }
		public static readonly DependencyProperty ThemeNameProperty = DependencyProperty.RegisterAttached("ThemeName", typeof(string), typeof(ThemeManager), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
		public static readonly DependencyProperty IsTouchEnabledProperty = DependencyProperty.RegisterAttached("IsTouchEnabled", typeof(bool), typeof(ThemeManager), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));
		public static readonly RoutedEvent ThemeChangingEvent = EventManager.RegisterRoutedEvent("ThemeChanging", RoutingStrategy.Direct, typeof(ThemeChangedRoutedEventHandler), typeof(ThemeManager));
		public static readonly RoutedEvent ThemeChangedEvent = EventManager.RegisterRoutedEvent("ThemeChanged", RoutingStrategy.Direct, typeof(ThemeChangedRoutedEventHandler), typeof(ThemeManager));
		public static string GetThemeName(DependencyObject d) { return (string)d.GetValue(ThemeNameProperty); }
		public static void SetThemeName(DependencyObject d, string value) { d.SetValue(ThemeNameProperty, value); }
		public static bool GetIsTouchEnabled(DependencyObject d) { return (bool)d.GetValue(IsTouchEnabledProperty); }
		// Not public: the accordion's view reaches it by reflection.
		static void SetIsTouchEnabled(DependencyObject d, bool value) { d.SetValue(IsTouchEnabledProperty, value); }
		public static void AddThemeChangingHandler(DependencyObject d, ThemeChangedRoutedEventHandler handler) { ((UIElement)d).AddHandler(ThemeChangingEvent, handler); }
		public static void AddThemeChangedHandler(DependencyObject d, ThemeChangedRoutedEventHandler handler) { ((UIElement)d).AddHandler(ThemeChangedEvent, handler); }
		public static bool GetIsTouchlineTheme(DependencyObject d) {
			string name = GetThemeName(d) ?? ActualApplicationThemeName;
			return name != null && name.StartsWith("Touchline");
		}
	}
	public static class ThemeHelper {
		public static string GetRealThemeName(DependencyObject d) { return ThemeManager.GetThemeName(d) ?? ThemeManager.ActualApplicationThemeName; }
	}
	public enum ScrollBarMode { Standard, TouchOverlap }
	public static class ScrollBarExtensions {
		public static readonly DependencyProperty ScrollBarModeProperty = DependencyProperty.RegisterAttached("ScrollBarMode", typeof(ScrollBarMode), typeof(ScrollBarExtensions), new FrameworkPropertyMetadata(ScrollBarMode.Standard, FrameworkPropertyMetadataOptions.Inherits));
		public static readonly DependencyProperty AllowMouseScrollingProperty = DependencyProperty.RegisterAttached("AllowMouseScrolling", typeof(bool), typeof(ScrollBarExtensions));
		public static readonly DependencyProperty AllowShiftKeyModeProperty = DependencyProperty.RegisterAttached("AllowShiftKeyMode", typeof(bool), typeof(ScrollBarExtensions));
		public static void SetAllowMouseScrolling(DependencyObject d, bool value) { d.SetValue(AllowMouseScrollingProperty, value); }
		public static void SetAllowShiftKeyMode(DependencyObject d, bool value) { d.SetValue(AllowShiftKeyModeProperty, value); }
	}
	public class Locker {
		int lockCount;
		public bool IsLocked { get { return lockCount > 0; } }
		public void Lock() { lockCount++; }
		public void Unlock() {
			if(lockCount > 0)
				lockCount--;
		}
		public void Reset() { lockCount = 0; }
		public void DoLockedAction(Action action) {
			Lock();
			try { action(); } finally { Unlock(); }
		}
		public void DoIfNotLocked(Action action) {
			if(!IsLocked)
				action();
		}
		public void DoLockedActionIfNotLocked(Action action) {
			if(!IsLocked)
				DoLockedAction(action);
		}
	}
	/// <summary>
	/// Runs an action at once unless the postpone condition holds; then the last action waits for
	/// Perform.
	/// </summary>
	public class PostponedAction {
		readonly Func<bool> postpone;
		Action postponedAction;
		public PostponedAction(Func<bool> postpone) {
			this.postpone = postpone;
		}
		public void PerformPostpone(Action action) {
			if(postpone()) {
				postponedAction = action;
				return;
			}
			postponedAction = null;
			action();
		}
		public void Perform() {
			if(postponedAction == null || postpone())
				return;
			var action = postponedAction;
			postponedAction = null;
			action();
		}
	}
	/// <summary>
	/// A queue of actions run by the owner after layout. A queued aggregate action replaces the
	/// queued actions it can aggregate.
	/// </summary>
	public class ImmediateActionsManager {
		readonly List<IAction> actions = new List<IAction>();
		readonly FrameworkElement owner;
		public ImmediateActionsManager(FrameworkElement owner) {
			this.owner = owner;
		}
		public void EnqueueAction(IAction action) {
			var aggregate = action as IAggregateAction;
			if(aggregate != null)
				actions.RemoveAll(x => aggregate.CanAggregate(x));
			actions.Add(action);
			owner.Do(x => x.InvalidateArrange());
		}
		public void EnqueueAction(Action action) {
			EnqueueAction(new DelegateAction(action));
		}
		public IAction FindActionOfType(Type type) {
			return actions.FirstOrDefault(x => type.IsInstanceOfType(x));
		}
		public void ExecuteActions() {
			var toRun = actions.ToArray();
			actions.Clear();
			foreach(var action in toRun)
				action.Execute();
		}
		class DelegateAction : IAction {
			readonly Action action;
			public DelegateAction(Action action) { this.action = action; }
			public void Execute() { action(); }
		}
	}
	/// <summary>
	/// Shows its child while expanded and collapses it otherwise; this stand-in does not animate: an expand
	/// ends at once where an animated one ends, fully visible.
	/// </summary>
	public class DXExpander : Decorator {
		public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register("IsExpanded", typeof(bool), typeof(DXExpander), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsMeasure, (d, e) => ((DXExpander)d).OnIsExpandedChanged()));
		public bool IsExpanded {
			get { return (bool)GetValue(IsExpandedProperty); }
			set { SetValue(IsExpandedProperty, value); }
		}
		void OnIsExpandedChanged() {
			if(IsExpanded)
				Opacity = 1;
			UpdateChildVisibility();
		}
		public override UIElement Child {
			get { return base.Child; }
			set {
				base.Child = value;
				UpdateChildVisibility();
			}
		}
		void UpdateChildVisibility() {
			if(Child != null)
				Child.Visibility = IsExpanded ? Visibility.Visible : Visibility.Collapsed;
		}
	}
	[AttributeUsage(AttributeTargets.Class)]
	public class DXToolboxBrowsableAttribute : Attribute { }
	public interface INavigationItem {
		DataTemplate PeekFormTemplate { get; }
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
	public static class LayoutHelper {
		static DependencyObject GetParent(DependencyObject d) {
			var parent = d is Visual || d is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(d) : null;
			return parent ?? LogicalTreeHelper.GetParent(d);
		}
		public static UIElement GetRoot(DependencyObject d) {
			UIElement root = null;
			for(var current = d; current != null; current = GetParent(current))
				root = current as UIElement ?? root;
			return root;
		}
		public static bool IsChildElement(DependencyObject root, DependencyObject element) {
			if(root == null)
				return false;
			for(var current = element; current != null; current = GetParent(current))
				if(current == root)
					return true;
			return false;
		}
		public static T FindParentObject<T>(DependencyObject d) where T : class {
			for(var current = d == null ? null : GetParent(d); current != null; current = GetParent(current))
				if(current is T)
					return (T)(object)current;
			return null;
		}
		public static T FindAmongParents<T>(DependencyObject d, DependencyObject stopSearchNode) where T : class {
			for(var current = d; current != null && current != stopSearchNode; current = GetParent(current))
				if(current is T)
					return (T)(object)current;
			return null;
		}
		static IEnumerable<DependencyObject> GetDescendants(DependencyObject root) {
			if(root == null)
				yield break;
			for(int i = 0; i < VisualTreeHelper.GetChildrenCount(root); i++) {
				var child = VisualTreeHelper.GetChild(root, i);
				yield return child;
				foreach(var descendant in GetDescendants(child))
					yield return descendant;
			}
		}
		public static FrameworkElement FindElementByName(FrameworkElement root, string name) {
			return GetDescendants(root).OfType<FrameworkElement>().FirstOrDefault(x => x.Name == name);
		}
		public static T FindElementByType<T>(FrameworkElement root) where T : FrameworkElement {
			return GetDescendants(root).OfType<T>().FirstOrDefault();
		}
	}
	public static class DependencyObjectExtensions {
		public static bool IsPropertySet(this DependencyObject d, DependencyProperty property) {
			return d.ReadLocalValue(property) != DependencyProperty.UnsetValue;
		}
		public static bool IsInVisualTree(this DependencyObject d) {
			return PresentationSource.FromDependencyObject(d) != null;
		}
	}
	public class SingleObjectEnumerator : IEnumerator {
		readonly object item;
		int position = -1;
		public SingleObjectEnumerator(object item) { this.item = item; }
		public object Current { get { return item; } }
		public bool MoveNext() { return item != null && ++position == 0; }
		public void Reset() { position = -1; }
	}
	public class MergedEnumerator : IEnumerator {
		readonly IEnumerator[] enumerators;
		int index;
		public MergedEnumerator(IEnumerator[] enumerators) { this.enumerators = enumerators; }
		public object Current { get { return enumerators[index].Current; } }
		public bool MoveNext() {
			for(; index < enumerators.Length; index++)
				if(enumerators[index] != null && enumerators[index].MoveNext())
					return true;
			return false;
		}
		public void Reset() {
			index = 0;
			foreach(var e in enumerators)
				e.Do(x => x.Reset());
		}
	}
	public static class ListHelper {
		public static bool AreEqual(IList list1, IList list2) {
			return list1.Count == list2.Count && list1.Cast<object>().Zip(list2.Cast<object>(), (a, b) => object.ReferenceEquals(a, b)).All(x => x);
		}
	}
	/// <summary>
	/// Applies one collection change of the source to the target.
	/// </summary>
	public static class SyncCollectionHelper {
		public static void SyncCollection(NotifyCollectionChangedEventArgs e, IList target, IList source, Func<object, object> convertItem) {
			if(e.Action == NotifyCollectionChangedAction.Add && e.NewStartingIndex >= 0) {
				for(int i = 0; i < e.NewItems.Count; i++)
					target.Insert(e.NewStartingIndex + i, convertItem(e.NewItems[i]));
				return;
			}
			if(e.Action == NotifyCollectionChangedAction.Remove && e.OldStartingIndex >= 0) {
				for(int i = 0; i < e.OldItems.Count; i++)
					target.RemoveAt(e.OldStartingIndex);
				return;
			}
			if(e.Action == NotifyCollectionChangedAction.Replace && e.NewStartingIndex >= 0) {
				for(int i = 0; i < e.NewItems.Count; i++)
					target[e.NewStartingIndex + i] = convertItem(e.NewItems[i]);
				return;
			}
			target.Clear();
			foreach(var item in source)
				target.Add(convertItem(item));
		}
	}
	public enum ItemPropertyNotificationMode { None, PropertyChanged }
	/// <summary>
	/// Turns a data source into a list. An observable source becomes a binding list that raises
	/// ListChanged for each change of the source.
	/// </summary>
	public static class DataBindingHelper {
		public static IList ExtractDataSource(IEnumerable dataSource, bool useBindingList, bool unused1, bool unused2) {
			if(dataSource == null)
				return null;
			var notifying = dataSource as INotifyCollectionChanged;
			if(notifying != null && !(dataSource is IBindingList))
				return new ObservableBindingList(dataSource, notifying);
			return dataSource as IList ?? dataSource.Cast<object>().ToList();
		}
		public static IList ExtractDataSourceFromCollectionView(IEnumerable view, ItemPropertyNotificationMode mode) {
			return ExtractDataSource(((ICollectionView)view).SourceCollection, true, false, false);
		}
		class ObservableBindingList : BindingList<object> {
			readonly IEnumerable source;
			public ObservableBindingList(IEnumerable source, INotifyCollectionChanged notifying) : base(source.Cast<object>().ToList()) {
				this.source = source;
				notifying.CollectionChanged += OnSourceChanged;
			}
			void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e) {
				if(e.Action == NotifyCollectionChangedAction.Add && e.NewStartingIndex >= 0) {
					for(int i = 0; i < e.NewItems.Count; i++)
						Insert(e.NewStartingIndex + i, e.NewItems[i]);
				} else if(e.Action == NotifyCollectionChangedAction.Remove && e.OldStartingIndex >= 0) {
					for(int i = 0; i < e.OldItems.Count; i++)
						RemoveAt(e.OldStartingIndex);
				} else if(e.Action == NotifyCollectionChangedAction.Replace && e.NewStartingIndex >= 0) {
					for(int i = 0; i < e.NewItems.Count; i++)
						this[e.NewStartingIndex + i] = e.NewItems[i];
				} else {
					RaiseListChangedEvents = false;
					ClearItems();
					foreach(var item in source)
						Add(item);
					RaiseListChangedEvents = true;
					ResetBindings();
				}
			}
		}
	}
	public static class BindingCloneHelper {
		public static BindingBase Clone(BindingBase binding, object source) {
			var original = (Binding)binding;
			return new Binding {
				Path = original.Path, Mode = BindingMode.OneWay, Converter = original.Converter,
				ConverterParameter = original.ConverterParameter, Source = source
			};
		}
	}
	/// <summary>
	/// Evaluates a binding on a private property and reports each new value.
	/// </summary>
	public class PropertyChangeListener : DependencyObject {
		public static readonly DependencyProperty FakeProperty = DependencyProperty.Register("Fake", typeof(object), typeof(PropertyChangeListener), new PropertyMetadata(null, (d, e) => ((PropertyChangeListener)d).onValueChanged(e.NewValue)));
		Action<object> onValueChanged = _ => { };
		public object Fake { get { return GetValue(FakeProperty); } }
		public static PropertyChangeListener Create(BindingBase binding, Action<object> onValueChanged) {
			var listener = new PropertyChangeListener();
			BindingOperations.SetBinding(listener, FakeProperty, binding);
			listener.onValueChanged = onValueChanged;
			return listener;
		}
	}
	/// <summary>
	/// Finds the implicit data template of an item's type in the container's resources.
	/// </summary>
	public class DefaultTemplateSelector : DataTemplateSelector {
		public static readonly DefaultTemplateSelector Instance = new DefaultTemplateSelector();
		public override DataTemplate SelectTemplate(object item, DependencyObject container) {
			var element = container as FrameworkElement;
			if(item == null || element == null)
				return null;
			return element.TryFindResource(new DataTemplateKey(item.GetType())) as DataTemplate;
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
