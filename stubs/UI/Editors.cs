// Stand-in for the outside UI framework's editors library (namespaces Garsator.Editors and Garsator.Editors.*):
// the editor base and the text, combo box and search editors, the in-place editor owner, edit settings
// (text, check, lookup), the editor popup and the lookup helpers. The editors' look is not part of the stand-in.
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DevExpress.Garsator.Editors {
	public enum NavigatorButtonType { None = 0, MoveFirst = 1, MovePrev = 2, MoveNext = 4, MoveLast = 8, AddNew = 16, Delete = 32, All = 63 }
	public enum FindMode { Always, FindClick }
	public class BaseEdit : Control {
		public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(BaseEdit),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((BaseEdit)d).OnEditValueChanged(e.OldValue, e.NewValue)));
		public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(BaseEdit));
		public object EditValue { get { return GetValue(EditValueProperty); } set { SetValue(EditValueProperty, value); } }
		public bool IsReadOnly { get { return (bool)GetValue(IsReadOnlyProperty); } set { SetValue(IsReadOnlyProperty, value); } }
		protected virtual void OnEditValueChanged(object oldValue, object newValue) { }
	}
	/// <summary>The text of the editor is its edit value.</summary>
	public class TextEdit : BaseEdit {
		public string Text { get { return Convert.ToString(EditValue); } set { EditValue = value; } }
	}
	/// <summary>A text box whose edit value is its text.</summary>
	public class TextEditBox : TextBox {
		public object EditValue { get { return Text; } set { Text = Convert.ToString(value); } }
	}
	public class ComboBoxEdit : BaseEdit {
		public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register("SelectedIndex", typeof(int), typeof(ComboBoxEdit),
			new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((ComboBoxEdit)d).RaiseEvent(new RoutedEventArgs(SelectedIndexChangedEvent))));
		public static readonly RoutedEvent SelectedIndexChangedEvent = EventManager.RegisterRoutedEvent("SelectedIndexChanged", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(ComboBoxEdit));
		public IEnumerable ItemsSource { get; set; }
		public int SelectedIndex { get { return (int)GetValue(SelectedIndexProperty); } set { SetValue(SelectedIndexProperty, value); } }
		public event RoutedEventHandler SelectedIndexChanged { add { AddHandler(SelectedIndexChangedEvent, value); } remove { RemoveHandler(SelectedIndexChangedEvent, value); } }
	}
	public class SearchControl : Control {
		public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register("SearchText", typeof(string), typeof(SearchControl),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((SearchControl)d).SearchTextChanged((string)e.OldValue, (string)e.NewValue)));
		public string SearchText { get { return (string)GetValue(SearchTextProperty); } set { SetValue(SearchTextProperty, value); } }
		protected virtual void SearchTextChanged(string oldValue, string newValue) { }
	}
	public abstract class InplaceEditorOwnerBase {
		public FrameworkElement ActiveEditor { get; protected set; }
	}
}
namespace DevExpress.Garsator.Editors.Popups {
	public class EditorPopupBase : System.Windows.Controls.Primitives.Popup { }
}
namespace DevExpress.Garsator.Editors.Settings {
	public enum EditSettingsHorizontalAlignment { Default, Left, Center, Right, Stretch }
	public class BaseEditSettings : DependencyObject {
		public IValueConverter DisplayTextConverter { get; set; }
		public EditSettingsHorizontalAlignment HorizontalContentAlignment { get; set; }
	}
	public class TextEditSettings : BaseEditSettings {
		public TextWrapping TextWrapping { get; set; }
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
namespace DevExpress.Garsator.Editors.Themes {
	class NamespacePlaceholder { }
}
