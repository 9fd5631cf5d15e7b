// Stand-in for the outside MVVM library (namespaces Mvvm, Mvvm.Native, Mvvm.DataAnnotations, Mvvm.POCO, Mvvm.UI,
// Mvvm.UI.Native, Mvvm.UI.Interactivity and Mvvm.UI.ModuleInjection): bindable objects, commands and value change
// events, the null-safe helper extensions, dependency property registration, behaviors, the file and folder dialog
// services with their dialog interfaces, the boolean negation converter and the module-injection strategy registry.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace DevExpress.Mvvm {
	public interface ICommand<T> : ICommand { }
	public class DelegateCommand : ICommand {
		readonly Action execute;
		readonly Func<bool> canExecute;
		public DelegateCommand(Action execute) : this(execute, null) { }
		public DelegateCommand(Action execute, Func<bool> canExecute) { this.execute = execute; this.canExecute = canExecute; }
		public event EventHandler CanExecuteChanged { add { CommandManager.RequerySuggested += value; } remove { CommandManager.RequerySuggested -= value; } }
		public bool CanExecute(object parameter) { return canExecute == null || canExecute(); }
		public void Execute(object parameter) { if(CanExecute(parameter)) execute(); }
	}
	public class DelegateCommand<T> : ICommand<T> {
		readonly Action<T> execute;
		readonly Func<T, bool> canExecute;
		public DelegateCommand(Action<T> execute) : this(execute, null) { }
		public DelegateCommand(Action<T> execute, Func<T, bool> canExecute) { this.execute = execute; this.canExecute = canExecute; }
		public event EventHandler CanExecuteChanged { add { CommandManager.RequerySuggested += value; } remove { CommandManager.RequerySuggested -= value; } }
		public bool CanExecute(object parameter) { return canExecute == null || canExecute((T)parameter); }
		public void Execute(object parameter) { if(CanExecute(parameter)) execute((T)parameter); }
	}
	public delegate void ValueChangedEventHandler<T>(object sender, ValueChangedEventArgs<T> e);
	public class ValueChangedEventArgs<T> : EventArgs {
		public ValueChangedEventArgs(T oldValue, T newValue) { OldValue = oldValue; NewValue = newValue; }
		public T OldValue { get; private set; }
		public T NewValue { get; private set; }
	}
	/// <summary>Stores property values by name and raises PropertyChanged when one changes.</summary>
	public abstract class BindableBase : INotifyPropertyChanged {
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public event PropertyChangedEventHandler PropertyChanged;
		static string GetName<T>(Expression<Func<T>> expression) { return ((MemberExpression)expression.Body).Member.Name; }
		protected T GetProperty<T>(Expression<Func<T>> expression) {
			object value;
			return values.TryGetValue(GetName(expression), out value) ? (T)value : default(T);
		}
		protected bool SetProperty<T>(Expression<Func<T>> expression, T value) { return SetProperty(expression, value, null); }
		protected bool SetProperty<T>(Expression<Func<T>> expression, T value, Action changedCallback) {
			string name = GetName(expression);
			if(EqualityComparer<T>.Default.Equals(GetProperty(expression), value)) return false;
			values[name] = value;
			if(PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
			if(changedCallback != null) changedCallback();
			return true;
		}
	}
	public interface IFolderBrowserDialogService {
		bool ShowDialog();
		string ResultPath { get; }
	}
	public interface IOpenFileDialogService {
		bool ShowDialog();
		string File { get; }
		IEnumerable<string> Files { get; }
	}
	public interface ISaveFileDialogService {
		bool ShowDialog();
		string File { get; }
	}
}
namespace DevExpress.Mvvm.Native {
	public static class MayBe {
		public static TResult With<TInput, TResult>(this TInput input, Func<TInput, TResult> evaluator) where TInput : class {
			return input != null ? evaluator(input) : default(TResult);
		}
		public static TResult Return<TInput, TResult>(this TInput input, Func<TInput, TResult> evaluator, Func<TResult> fallback) where TInput : class {
			return input != null ? evaluator(input) : fallback();
		}
		public static bool ReturnSuccess<TInput>(this TInput input) where TInput : class {
			return input != null;
		}
		public static TInput Do<TInput>(this TInput input, Action<TInput> action) where TInput : class {
			if(input != null) action(input);
			return input;
		}
		public static bool DoWith<TInput>(this TInput input, Func<TInput, bool> action) where TInput : class {
			return input != null && action(input);
		}
	}
	public static class LinqExtensions {
		public static void ForEach<T>(this IEnumerable<T> source, Action<T> action) {
			if(source == null) return;
			foreach(T item in source.ToList()) action(item);
		}
		public static IEnumerable<T> Yield<T>(this T item) { yield return item; }
		public static IEnumerable<T> YieldIfNotNull<T>(this T item) where T : class {
			if(item != null) yield return item;
		}
		/// <summary>Each item followed by all its descendants, depth first.</summary>
		public static IEnumerable<T> Flatten<T>(this IEnumerable<T> source, Func<T, IEnumerable<T>> getItems) {
			foreach(T item in source) {
				yield return item;
				foreach(T child in getItems(item).Flatten(getItems)) yield return child;
			}
		}
	}
	public static class DelegateCommandFactory {
		public static ICommand Create(Action execute) { return new DelegateCommand(execute); }
		public static ICommand Create<T>(Action<T> execute, Func<T, bool> canExecute) { return new DelegateCommand<T>(execute, canExecute); }
	}
	public static class EmptyArray<T> {
		public static readonly T[] Instance = new T[0];
	}
}
namespace DevExpress.Mvvm.DataAnnotations {
	class NamespacePlaceholder { }
}
namespace DevExpress.Mvvm.POCO {
	public static class POCOViewModelExtensions {
		/// <summary>
		/// Only a view model that is itself a DependencyObject can answer true in this stub, so a
		/// plain view model always gives false, unlike the library, which answers from the
		/// process-wide design-mode state whatever the object is.
		/// </summary>
		public static bool IsInDesignMode(this object viewModel) {
			var d = viewModel as DependencyObject;
			return d != null && DesignerProperties.GetIsInDesignMode(d);
		}
	}
}
namespace DevExpress.Mvvm.UI.Native {
	using System.Windows.Forms;
	public interface IFileDialog {
		event System.ComponentModel.CancelEventHandler FileOk;
		event EventHandler HelpRequest;
		bool CheckFileExists { get; set; }
		bool AddExtension { get; set; }
		bool AutoUpgradeEnabled { get; set; }
		bool CheckPathExists { get; set; }
		bool DereferenceLinks { get; set; }
		string InitialDirectory { get; set; }
		bool RestoreDirectory { get; set; }
		bool ShowHelp { get; set; }
		bool SupportMultiDottedExtensions { get; set; }
		string Title { get; set; }
		bool ValidateNames { get; set; }
		string Filter { get; set; }
		int FilterIndex { get; set; }
		string DefaultFileName { get; set; }
		string DefaultExt { get; set; }
		string FileName { get; set; }
		string[] FileNames { get; }
		DialogResult ShowDialog();
		DialogResult ShowDialog(Window ownerWindow);
		void Reset();
	}
	public interface IOpenFileDialog : IFileDialog {
		bool Multiselect { get; set; }
	}
	public interface ISaveFileDialog : IFileDialog {
		bool CreatePrompt { get; set; }
		bool OverwritePrompt { get; set; }
	}
	public class Win32WindowWrapper : IWin32Window {
		public Win32WindowWrapper(IntPtr handle) { Handle = handle; }
		public IntPtr Handle { get; private set; }
	}
	/// <summary>Registers the dependency properties of T, named after the CLR property in the expression (or after the
	/// Get method of an attached property).</summary>
	public class DependencyPropertyRegistrator<T> where T : DependencyObject {
		class StyleKeyAccess : FrameworkElement {
			public static DependencyProperty DefaultStyleKey { get { return DefaultStyleKeyProperty; } }
		}
		public static DependencyPropertyRegistrator<T> New() { return new DependencyPropertyRegistrator<T>(); }
		static string GetName(LambdaExpression expression) {
			var body = expression.Body is UnaryExpression ? ((UnaryExpression)expression.Body).Operand : expression.Body;
			var member = body as MemberExpression;
			if(member != null) return member.Member.Name;
			string method = ((MethodCallExpression)body).Method.Name;
			return method.StartsWith("Get") ? method.Substring(3) : method;
		}
		static FrameworkPropertyMetadata CreateMetadata<TOwner, TProperty>(TProperty defaultValue, Action<TOwner, DependencyPropertyChangedEventArgs> changed, Func<TOwner, TProperty, TProperty> coerce, FrameworkPropertyMetadataOptions? options) where TOwner : DependencyObject {
			var metadata = options.HasValue ? new FrameworkPropertyMetadata(defaultValue, options.Value) : new FrameworkPropertyMetadata(defaultValue);
			if(changed != null) metadata.PropertyChangedCallback = (d, e) => changed((TOwner)d, e);
			if(coerce != null) metadata.CoerceValueCallback = (d, v) => coerce((TOwner)d, (TProperty)v);
			return metadata;
		}
		public DependencyPropertyRegistrator<T> Register<TProperty>(Expression<Func<T, TProperty>> property, out DependencyProperty propertyField, TProperty defaultValue = default(TProperty), Action<T, DependencyPropertyChangedEventArgs> onValueChanged = null, Func<T, TProperty, TProperty> coerceValue = null, FrameworkPropertyMetadataOptions? frameworkOptions = null) {
			propertyField = DependencyProperty.Register(GetName(property), typeof(TProperty), typeof(T), CreateMetadata(defaultValue, onValueChanged, coerceValue, frameworkOptions));
			return this;
		}
		public DependencyPropertyRegistrator<T> Register<TProperty>(Expression<Func<T, TProperty>> property, out DependencyProperty propertyField, TProperty defaultValue, Action<T, DependencyPropertyChangedEventArgs> changedCallback, FrameworkPropertyMetadataOptions? options) {
			return Register(property, out propertyField, defaultValue, changedCallback, null, options);
		}
		public DependencyPropertyRegistrator<T> Register<TProperty>(Expression<Func<T, TProperty>> property, out DependencyProperty propertyField, TProperty defaultValue, Action<T> changedCallback, Func<T, TProperty, TProperty> coerceCallback = null) {
			return Register(property, out propertyField, defaultValue, (d, e) => changedCallback(d), coerceCallback);
		}
		public DependencyPropertyRegistrator<T> Register<TProperty>(Expression<Func<T, TProperty>> property, out DependencyProperty propertyField, TProperty defaultValue, Action<T, TProperty, TProperty> changedCallback) {
			return Register(property, out propertyField, defaultValue, (d, e) => changedCallback(d, (TProperty)e.OldValue, (TProperty)e.NewValue));
		}
		public DependencyPropertyRegistrator<T> RegisterReadOnly<TProperty>(Expression<Func<T, TProperty>> property, out DependencyPropertyKey propertyKey, out DependencyProperty propertyField, TProperty defaultValue = default(TProperty), Action<T, DependencyPropertyChangedEventArgs> changedCallback = null, Func<T, TProperty, TProperty> coerceCallback = null) {
			propertyKey = DependencyProperty.RegisterReadOnly(GetName(property), typeof(TProperty), typeof(T), CreateMetadata(defaultValue, changedCallback, coerceCallback, null));
			propertyField = propertyKey.DependencyProperty;
			return this;
		}
		public DependencyPropertyRegistrator<T> RegisterReadOnly<TProperty>(Expression<Func<T, TProperty>> property, out DependencyPropertyKey propertyKey, out DependencyProperty propertyField, TProperty defaultValue, Action<T> changedCallback, Func<T, TProperty, TProperty> coerceCallback = null) {
			return RegisterReadOnly(property, out propertyKey, out propertyField, defaultValue, (d, e) => changedCallback(d), coerceCallback);
		}
		public DependencyPropertyRegistrator<T> RegisterAttached<TProperty>(Expression<Func<T, TProperty>> getter, out DependencyProperty propertyField, TProperty defaultValue) {
			return RegisterAttached<T, TProperty>(getter, out propertyField, defaultValue);
		}
		public DependencyPropertyRegistrator<T> RegisterAttached<TOwner, TProperty>(Expression<Func<TOwner, TProperty>> getter, out DependencyProperty propertyField, TProperty defaultValue, Action<TOwner, DependencyPropertyChangedEventArgs> changedCallback = null) where TOwner : DependencyObject {
			propertyField = DependencyProperty.RegisterAttached(GetName(getter), typeof(TProperty), typeof(T), CreateMetadata(defaultValue, changedCallback, null, null));
			return this;
		}
		public DependencyPropertyRegistrator<T> RegisterAttached<TOwner, TProperty>(Expression<Func<TOwner, TProperty>> getter, out DependencyProperty propertyField, TProperty defaultValue, FrameworkPropertyMetadataOptions options) {
			propertyField = DependencyProperty.RegisterAttached(GetName(getter), typeof(TProperty), typeof(T), new FrameworkPropertyMetadata(defaultValue, options));
			return this;
		}
		public DependencyPropertyRegistrator<T> AddOwner<TProperty>(Expression<Func<T, TProperty>> property, out DependencyProperty propertyField, DependencyProperty sourceProperty) {
			propertyField = sourceProperty.AddOwner(typeof(T));
			return this;
		}
		public DependencyPropertyRegistrator<T> OverrideMetadata<TProperty>(DependencyProperty property, Action<T> changedCallback, Func<T, TProperty, TProperty> coerceCallback) {
			property.OverrideMetadata(typeof(T), CreateMetadata<T, TProperty>((TProperty)property.DefaultMetadata.DefaultValue, (d, e) => changedCallback(d), coerceCallback, null));
			return this;
		}
		public DependencyPropertyRegistrator<T> OverrideDefaultStyleKey() {
			StyleKeyAccess.DefaultStyleKey.OverrideMetadata(typeof(T), new FrameworkPropertyMetadata(typeof(T)));
			return this;
		}
	}
}
namespace DevExpress.Mvvm.UI.Interactivity {
	/// <summary>Attaches to one element and detaches when removed.</summary>
	public abstract class Behavior : Freezable {
		public DependencyObject AssociatedObject { get; private set; }
		public void Attach(DependencyObject associatedObject) { AssociatedObject = associatedObject; OnAttached(); }
		public void Detach() { OnDetaching(); AssociatedObject = null; }
		protected virtual void OnAttached() { }
		protected virtual void OnDetaching() { }
		protected override Freezable CreateInstanceCore() { return (Freezable)Activator.CreateInstance(GetType()); }
	}
	public abstract class Behavior<T> : Behavior where T : DependencyObject {
		public new T AssociatedObject { get { return (T)base.AssociatedObject; } }
	}
	/// <summary>The behaviors of an element; each one added is attached to it.</summary>
	public class BehaviorCollection : FreezableCollection<Behavior> {
		readonly DependencyObject owner;
		public BehaviorCollection(DependencyObject owner) {
			this.owner = owner;
			((System.Collections.Specialized.INotifyCollectionChanged)this).CollectionChanged += (s, e) => {
				if(e.OldItems != null) foreach(Behavior behavior in e.OldItems) behavior.Detach();
				if(e.NewItems != null) foreach(Behavior behavior in e.NewItems) behavior.Attach(this.owner);
			};
		}
		protected override Freezable CreateInstanceCore() { return new BehaviorCollection(owner); }
	}
	public static class Interaction {
		public static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached("BehaviorsInternal", typeof(BehaviorCollection), typeof(Interaction));
		public static BehaviorCollection GetBehaviors(DependencyObject d) {
			var behaviors = (BehaviorCollection)d.GetValue(BehaviorsProperty);
			if(behaviors == null) d.SetValue(BehaviorsProperty, behaviors = new BehaviorCollection(d));
			return behaviors;
		}
		/// <summary>Behaviors that a style can give: each element loads its own copy of the template, an items control
		/// that lists them, and gets its behaviors.</summary>
		public static readonly DependencyProperty BehaviorsTemplateProperty = DependencyProperty.RegisterAttached("BehaviorsTemplate", typeof(DataTemplate), typeof(Interaction),
			new PropertyMetadata(null, (d, e) => {
				var host = e.NewValue == null ? null : ((DataTemplate)e.NewValue).LoadContent() as System.Windows.Controls.ItemsControl;
				if(host == null) return;
				var behaviors = host.Items.OfType<Behavior>().ToList();
				host.Items.Clear();
				behaviors.ForEach(x => GetBehaviors(d).Add(x));
			}));
		public static DataTemplate GetBehaviorsTemplate(DependencyObject d) { return (DataTemplate)d.GetValue(BehaviorsTemplateProperty); }
		public static void SetBehaviorsTemplate(DependencyObject d, DataTemplate value) { d.SetValue(BehaviorsTemplateProperty, value); }
	}
}
namespace DevExpress.Mvvm.UI.Interactivity.Internal {
	public enum InteractionBehaviorInDesignMode { Default, AsWellAsNotInDesignMode }
	public static class InteractionHelper {
		public static readonly DependencyProperty BehaviorInDesignModeProperty = DependencyProperty.RegisterAttached("BehaviorInDesignMode", typeof(InteractionBehaviorInDesignMode), typeof(InteractionHelper), new PropertyMetadata(InteractionBehaviorInDesignMode.Default));
		public static void SetBehaviorInDesignMode(DependencyObject d, InteractionBehaviorInDesignMode value) { d.SetValue(BehaviorInDesignModeProperty, value); }
	}
}
namespace DevExpress.Mvvm.UI {
	using System.Windows.Forms;
	using DevExpress.Mvvm.UI.Native;
	/// <summary>Negates a bool both ways; the accordion's theme ties an expander's collapsed flag to it.</summary>
	public class BooleanNegationConverter : IValueConverter {
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) { return !(value is bool && (bool)value); }
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { return !(value is bool && (bool)value); }
	}
	public interface IFolderBrowserDialog {
		event EventHandler HelpRequest;
		string Description { get; set; }
		Environment.SpecialFolder RootFolder { get; set; }
		string SelectedPath { get; set; }
		bool ShowNewFolderButton { get; set; }
		DialogResult ShowDialog();
		void Reset();
	}
	/// <summary>A service placed in a view: creates its dialog, copies its settings onto it and shows it; the dialog's
	/// FileOk and HelpRequest reach the service's own events.</summary>
	public abstract class FileDialogServiceBase : FrameworkElement {
		IFileDialog fileDialog;
		public event CancelEventHandler FileOk;
		public event EventHandler HelpRequest;
		public bool ShowHelp { get; set; }
		public string Filter { get; set; }
		public int FilterIndex { get; set; } = 1;
		public string Title { get; set; }
		public string InitialDirectory { get; set; }
		public string DefaultFileName { get; set; }
		public string DefaultExt { get; set; }
		public bool CheckFileExists { get; set; }
		public bool RestoreDirectory { get; set; }
		public string File { get { return fileDialog != null ? fileDialog.FileName : null; } }
		public IEnumerable<string> Files { get { return fileDialog != null ? fileDialog.FileNames : null; } }
		protected abstract IFileDialog CreateFileDialogAdapter();
		protected IFileDialog GetFileDialog() { return fileDialog; }
		protected virtual void InitFileDialog() {
			fileDialog.Filter = Filter;
			fileDialog.FilterIndex = FilterIndex;
			fileDialog.Title = Title ?? string.Empty;
			fileDialog.InitialDirectory = InitialDirectory ?? string.Empty;
			fileDialog.DefaultFileName = DefaultFileName ?? string.Empty;
			fileDialog.DefaultExt = DefaultExt ?? string.Empty;
			fileDialog.CheckFileExists = CheckFileExists;
			fileDialog.RestoreDirectory = RestoreDirectory;
			fileDialog.ShowHelp = ShowHelp;
		}
		public bool ShowDialog() {
			if(fileDialog == null) {
				fileDialog = CreateFileDialogAdapter();
				fileDialog.FileOk += (s, e) => { if(FileOk != null) FileOk(this, e); };
				fileDialog.HelpRequest += (s, e) => { if(HelpRequest != null) HelpRequest(this, e); };
			}
			InitFileDialog();
			var owner = Window.GetWindow(this);
			return (owner != null ? fileDialog.ShowDialog(owner) : fileDialog.ShowDialog()) == DialogResult.OK;
		}
	}
	public class OpenFileDialogService : FileDialogServiceBase, IOpenFileDialogService {
		public bool Multiselect { get; set; }
		/// <summary>
		/// The stub has no system dialog, so the first ShowDialog call throws NotSupportedException
		/// here, unlike the library, where ShowDialog opens the system open-file dialog.
		/// </summary>
		protected override IFileDialog CreateFileDialogAdapter() { throw new NotSupportedException("The system dialog adapter is not part of the stand-in."); }
		protected override void InitFileDialog() {
			base.InitFileDialog();
			((IOpenFileDialog)GetFileDialog()).Multiselect = Multiselect;
		}
	}
	public class SaveFileDialogService : FileDialogServiceBase, ISaveFileDialogService {
		/// <summary>
		/// As with the open service, the first ShowDialog call throws NotSupportedException in this
		/// stub, unlike the library, which opens the system save-file dialog.
		/// </summary>
		protected override IFileDialog CreateFileDialogAdapter() { throw new NotSupportedException("The system dialog adapter is not part of the stand-in."); }
	}
	public class FolderBrowserDialogService : FrameworkElement, IFolderBrowserDialogService {
		IFolderBrowserDialog dialog;
		public string Description { get; set; }
		public string StartPath { get; set; }
		public Environment.SpecialFolder RootFolder { get; set; }
		public bool ShowNewFolderButton { get; set; } = true;
		public string ResultPath { get { return dialog != null ? dialog.SelectedPath : null; } }
		/// <summary>
		/// The first ShowDialog call throws NotSupportedException in this stub unless a subclass
		/// overrides this method, unlike the library, which opens the system folder browser.
		/// </summary>
		protected virtual IFolderBrowserDialog CreateFolderBrowserDialog() { throw new NotSupportedException("The system dialog adapter is not part of the stand-in."); }
		public bool ShowDialog() {
			if(dialog == null) dialog = CreateFolderBrowserDialog();
			dialog.Description = Description;
			dialog.RootFolder = RootFolder;
			dialog.ShowNewFolderButton = ShowNewFolderButton;
			dialog.SelectedPath = StartPath ?? string.Empty;
			return dialog.ShowDialog() == DialogResult.OK;
		}
	}
}
namespace DevExpress.Mvvm.UI.ModuleInjection {
	public interface ISelectorWrapper<T> {
		T Target { get; set; }
		object ItemsSource { get; set; }
		DataTemplate ItemTemplate { get; set; }
		System.Windows.Controls.DataTemplateSelector ItemTemplateSelector { get; set; }
		object SelectedItem { get; set; }
		event EventHandler SelectionChanged;
	}
	/// <summary>A region strategy for a selector target; the region host creates it and hands it the target.</summary>
	public class SelectorStrategy<TTarget, TWrapper> where TWrapper : ISelectorWrapper<TTarget>, new() {
		public TWrapper Wrapper { get; private set; }
		public void Initialize(TTarget target) { Wrapper = new TWrapper { Target = target }; }
	}
	public class StrategyManager {
		public static readonly StrategyManager Default = new StrategyManager();
		readonly Dictionary<Type, Type> strategies = new Dictionary<Type, Type>();
		/// <summary>
		/// The stub only records the target-to-strategy pair, and nothing in it reads that pair
		/// back, unlike the library, which uses its registered strategies when injecting into a
		/// target.
		/// </summary>
		public void RegisterStrategy<TTarget, TStrategy>() { strategies[typeof(TTarget)] = typeof(TStrategy); }
	}
}
