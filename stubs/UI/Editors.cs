// Stand-in for the outside UI framework's editors library (namespaces Garsator.Editors, Garsator.Editors.* and
// Garsator.WindowsUI): the editor base and the text, combo box, popup, multi-select list and search editors, the
// search panel's column provider contract, queued actions, the in-place editor owner, edit settings (text, check,
// lookup), the editor popup, the lookup, editor and keyboard helpers, and the flyout. The editors' look is not part
// of the stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using DevExpress.Data.Filtering;
using DevExpress.Garsator.Editors.Flyout.Native;

namespace DevExpress.Garsator.Editors {
	public enum NavigatorButtonType { None = 0, MoveFirst = 1, MovePrev = 2, MoveNext = 4, MoveLast = 8, AddNew = 16, Delete = 32, All = 63 }
	public enum FindMode { Always, FindClick }
	public interface IAction {
		void Execute();
	}
	public interface IAggregateAction : IAction {
		bool CanAggregate(IAction action);
	}
	public enum FilterByColumnsMode { Default }
	public interface ISearchPanelColumnProviderBase {
		ObservableCollection<string> CustomColumns { get; set; }
		string GetSearchText();
		void UpdateColumns(FilterByColumnsMode mode);
		bool UpdateFilter(string searchText, FilterCondition filterCondition, CriteriaOperator filterCriteria);
	}
	public interface ISearchPanelColumnProvider : ISearchPanelColumnProviderBase {
		IEnumerable<string> Columns { get; }
	}
	/// <summary>An editor of one value; owners that add EditValue to their own type get their own change callback.</summary>
	public class BaseEdit : Control {
		public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(BaseEdit),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => (d as BaseEdit)?.OnEditValueChanged(e.OldValue, e.NewValue)));
		public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(BaseEdit));
		public object EditValue { get { return GetValue(EditValueProperty); } set { SetValue(EditValueProperty, value); } }
		public bool IsReadOnly { get { return (bool)GetValue(IsReadOnlyProperty); } set { SetValue(IsReadOnlyProperty, value); } }
		protected virtual void OnEditValueChanged(object oldValue, object newValue) { }
	}
	/// <summary>The text of the editor is its edit value, shown and typed in a text box.</summary>
	public class TextEdit : BaseEdit {
		static readonly ControlTemplate BoxTemplate = CreateBoxTemplate();
		public TextEdit() { Template = BoxTemplate; }
		static ControlTemplate CreateBoxTemplate() {
			var box = new FrameworkElementFactory(typeof(TextBox));
			box.SetBinding(TextBox.TextProperty, new Binding("EditValue") { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
			box.SetBinding(TextBoxBase.IsReadOnlyProperty, new Binding("IsReadOnly") { RelativeSource = RelativeSource.TemplatedParent });
			return new ControlTemplate(typeof(TextEdit)) { VisualTree = box };
		}
		/// <summary>
		/// In this stub the text is only the edit value turned into a string. The library's text
		/// editor keeps its display text apart from the edit value, so display formatting never
		/// shows here.
		/// </summary>
		public string Text { get { return Convert.ToString(EditValue); } set { EditValue = value; } }
	}
	/// <summary>A text box whose edit value is its text.</summary>
	public class TextEditBox : TextBox {
		public object EditValue { get { return Text; } set { Text = Convert.ToString(value); } }
	}
	public class PopupBaseEdit : BaseEdit {
		/// <summary>
		/// A plain property in this stub, so setting it opens or closes no popup; in the library's
		/// popup editor it is a dependency property that shows or hides the drop-down.
		/// </summary>
		public bool IsPopupOpen { get; set; }
	}
	/// <summary>
	/// A multi-select list whose EditValue is the list of selected items, kept in step both ways.
	/// </summary>
	public class ListBoxEdit : ListBox {
		public static readonly DependencyProperty EditValueProperty = BaseEdit.EditValueProperty.AddOwner(typeof(ListBoxEdit), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((ListBoxEdit)d).OnEditValueChanged()));
		bool syncing;
		public ListBoxEdit() {
			SelectionMode = SelectionMode.Multiple;
		}
		public object EditValue {
			get { return GetValue(EditValueProperty); }
			set { SetValue(EditValueProperty, value); }
		}
		public bool AllowItemHighlighting { get; set; }
		protected override DependencyObject GetContainerForItemOverride() {
			return new ListBoxEditItem();
		}
		protected override bool IsItemItsOwnContainerOverride(object item) {
			return item is ListBoxEditItem;
		}
		/// <summary>An item that is itself an element (another control's container) is shown through the item
		/// template too, never placed in the list.</summary>
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
			base.PrepareContainerForItemOverride(element, item);
			var container = element as ListBoxEditItem;
			if(container != null && item is System.Windows.Media.Visual && container.ContentTemplate == null)
				container.ContentTemplate = ItemTemplate;
		}
		protected override void OnSelectionChanged(SelectionChangedEventArgs e) {
			base.OnSelectionChanged(e);
			if(syncing)
				return;
			syncing = true;
			EditValue = SelectedItems.Cast<object>().ToList();
			syncing = false;
		}
		void OnEditValueChanged() {
			if(syncing)
				return;
			syncing = true;
			SelectedItems.Clear();
			foreach(var item in (EditValue as IEnumerable ?? new object[0]))
				SelectedItems.Add(item);
			syncing = false;
		}
	}
	public class ListBoxEditItem : ListBoxItem {
		public ListBoxEdit Owner { get { return ItemsControl.ItemsControlFromItemContainer(this) as ListBoxEdit; } }
	}
	/// <summary>A drop-down list over its items source, shown in a combo box.</summary>
	public class ComboBoxEdit : BaseEdit {
		static readonly ControlTemplate ListTemplate = CreateListTemplate();
		public ComboBoxEdit() { Template = ListTemplate; }
		static ControlTemplate CreateListTemplate() {
			var box = new FrameworkElementFactory(typeof(ComboBox));
			box.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("ItemsSource") { RelativeSource = RelativeSource.TemplatedParent });
			box.SetBinding(Selector.SelectedIndexProperty, new Binding("SelectedIndex") { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay });
			return new ControlTemplate(typeof(ComboBoxEdit)) { VisualTree = box };
		}
		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(ComboBoxEdit));
		public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register("SelectedIndex", typeof(int), typeof(ComboBoxEdit),
			new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((ComboBoxEdit)d).RaiseEvent(new RoutedEventArgs(SelectedIndexChangedEvent))));
		public static readonly RoutedEvent SelectedIndexChangedEvent = EventManager.RegisterRoutedEvent("SelectedIndexChanged", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(ComboBoxEdit));
		public IEnumerable ItemsSource { get { return (IEnumerable)GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
		public int SelectedIndex { get { return (int)GetValue(SelectedIndexProperty); } set { SetValue(SelectedIndexProperty, value); } }
		public event RoutedEventHandler SelectedIndexChanged { add { AddHandler(SelectedIndexChangedEvent, value); } remove { RemoveHandler(SelectedIndexChangedEvent, value); } }
	}
	/// <summary>A search box: each change of the search text or of the filter condition is compiled into criteria over
	/// the column provider's columns and handed to the provider. Unless a style is set on it, the text is typed in a
	/// text box; the focus it gets goes on to its editor.</summary>
	public class SearchControl : Control {
		static readonly Style BoxStyle = CreateBoxStyle();
		public SearchControl() { Style = BoxStyle; IsTabStop = false; }
		static Style CreateBoxStyle() {
			var box = new FrameworkElementFactory(typeof(TextBox), "PART_Editor");
			box.SetBinding(TextBox.TextProperty, new Binding("SearchText") { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
			var style = new Style(typeof(SearchControl));
			style.Setters.Add(new Setter(TemplateProperty, new ControlTemplate(typeof(SearchControl)) { VisualTree = box }));
			return style;
		}
		public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register("SearchText", typeof(string), typeof(SearchControl),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((SearchControl)d).SearchTextChanged((string)e.OldValue, (string)e.NewValue)));
		public static readonly DependencyProperty ColumnProviderProperty = DependencyProperty.Register("ColumnProvider", typeof(ISearchPanelColumnProviderBase), typeof(SearchControl),
			new FrameworkPropertyMetadata(null, (d, e) => ((SearchControl)d).UpdateColumnProvider()));
		public string SearchText { get { return (string)GetValue(SearchTextProperty); } set { SetValue(SearchTextProperty, value); } }
		public ISearchPanelColumnProviderBase ColumnProvider { get { return (ISearchPanelColumnProviderBase)GetValue(ColumnProviderProperty); } set { SetValue(ColumnProviderProperty, value); } }
		public static readonly DependencyProperty FilterConditionProperty = DependencyProperty.Register("FilterCondition", typeof(FilterCondition), typeof(SearchControl),
			new FrameworkPropertyMetadata(FilterCondition.Default, (d, e) => ((SearchControl)d).UpdateColumnProvider()));
		public FilterCondition FilterCondition { get { return (FilterCondition)GetValue(FilterConditionProperty); } set { SetValue(FilterConditionProperty, value); } }
		public ObservableCollection<string> MRU { get; set; } = new ObservableCollection<string>();
		protected virtual void SearchTextChanged(string oldValue, string newValue) { UpdateColumnProvider(); }
		protected FrameworkElement GetEditorControl() { return GetTemplateChild("PART_Editor") as FrameworkElement; }
		protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e) {
			base.OnGotKeyboardFocus(e);
			if(e.NewFocus == this)
				GetEditorControl()?.Focus();
		}
		void UpdateColumnProvider() {
			if(ColumnProvider == null) return;
			var columns = (ColumnProvider as ISearchPanelColumnProvider)?.Columns.ToArray() ?? new string[0];
			ColumnProvider.UpdateFilter(SearchText, FilterCondition, CreateCriteria(columns));
		}
		/// <summary>Text that any of the columns contains, starts with, equals or is like (% any text, _ one character);
		/// the default condition is contains.</summary>
		CriteriaOperator CreateCriteria(string[] columns) {
			if(string.IsNullOrEmpty(SearchText)) return null;
			if(FilterCondition == FilterCondition.Default || FilterCondition == FilterCondition.Contains) return new ContainsOperator(columns, SearchText);
			return !new GroupOperator(columns.Select(column => !CreateColumnCriteria(column)).ToArray());
		}
		CriteriaOperator CreateColumnCriteria(string column) {
			if(FilterCondition == FilterCondition.StartsWith)
				return new FunctionOperator(FunctionOperatorType.StartsWith, new OperandProperty(column), SearchText);
			return new BinaryOperator(column, SearchText, FilterCondition == FilterCondition.Like ? BinaryOperatorType.Like : BinaryOperatorType.Equal);
		}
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
	public static class ModifierKeysHelper {
		public static ModifierKeys GetKeyboardModifiers() {
			return Keyboard.Modifiers;
		}
		public static ModifierKeys GetKeyboardModifiers(KeyEventArgs e) {
			return e.KeyboardDevice.Modifiers;
		}
		public static bool IsCtrlPressed(ModifierKeys modifiers) {
			return (modifiers & ModifierKeys.Control) != 0;
		}
		public static bool IsShiftPressed(ModifierKeys modifiers) {
			return (modifiers & ModifierKeys.Shift) != 0;
		}
		public static bool NoModifiers(ModifierKeys modifiers) {
			return modifiers == ModifierKeys.None;
		}
	}
}
namespace DevExpress.Garsator.Editors.Filtering {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Editors.Flyout {
	public enum FlyoutPlacement { Top, Right }
	/// <summary>
	/// Shows its content in a popup placed beside the placement target.
	/// </summary>
	public class FlyoutControl : Control {
		public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(FlyoutControl), new FrameworkPropertyMetadata(false, (d, e) => ((FlyoutControl)d).OnIsOpenChanged()));
		public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(FlyoutControl));
		public static readonly DependencyProperty ContentTemplateProperty = DependencyProperty.Register("ContentTemplate", typeof(DataTemplate), typeof(FlyoutControl));
		readonly ContentPresenter presenter = new ContentPresenter();
		public FlyoutControl() {
			Settings = new FlyoutSettings();
			Popup = new Popup { Child = presenter };
			presenter.SetBinding(ContentPresenter.ContentProperty, new System.Windows.Data.Binding("Content") { Source = this });
			presenter.SetBinding(ContentPresenter.ContentTemplateProperty, new System.Windows.Data.Binding("ContentTemplate") { Source = this });
			presenter.SetBinding(DataContextProperty, new System.Windows.Data.Binding("DataContext") { Source = this });
		}
		protected Popup Popup { get; private set; }
		public FlyoutSettings Settings { get; set; }
		public UIElement PlacementTarget { get; set; }
		public bool StaysOpen {
			get { return Popup.StaysOpen; }
			set { Popup.StaysOpen = value; }
		}
		public bool IsOpen {
			get { return (bool)GetValue(IsOpenProperty); }
			set { SetValue(IsOpenProperty, value); }
		}
		public object Content {
			get { return GetValue(ContentProperty); }
			set { SetValue(ContentProperty, value); }
		}
		public DataTemplate ContentTemplate {
			get { return (DataTemplate)GetValue(ContentTemplateProperty); }
			set { SetValue(ContentTemplateProperty, value); }
		}
		void OnIsOpenChanged() {
			Popup.PlacementTarget = PlacementTarget;
			// Any placement but Top opens to the right in this stub, since its placement enum has
			// only Top and Right. The library's enum also offers Left and Bottom.
			Popup.Placement = (FlyoutPlacement)Settings.GetValue(FlyoutSettings.PlacementProperty) == FlyoutPlacement.Top ? PlacementMode.Top : PlacementMode.Right;
			Popup.IsOpen = IsOpen;
		}
	}
}
namespace DevExpress.Garsator.Editors.Flyout.Native {
	public class FlyoutSettings : DependencyObject {
		public static readonly DependencyProperty PlacementProperty = DependencyProperty.Register("Placement", typeof(DevExpress.Garsator.Editors.Flyout.FlyoutPlacement), typeof(FlyoutSettings));
		public static readonly DependencyProperty ShowIndicatorProperty = DependencyProperty.Register("ShowIndicator", typeof(bool), typeof(FlyoutSettings));
	}
}
namespace DevExpress.Garsator.WindowsUI {
	public class Flyout : ContentControl {
		public bool ShowIndicator { get; set; }
	}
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
