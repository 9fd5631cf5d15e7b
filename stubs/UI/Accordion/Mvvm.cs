// Stand-in for the outside MVVM library (the Mvvm, .Native, .POCO, .UI, .UI.Native,
// .UI.Interactivity and .UI.ModuleInjection namespaces below) as part 004, the accordion, calls
// it: the null-tolerant helpers, commands, the dependency property registrator, behaviours and the
// module-injection strategy registry. Called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace DevExpress.Mvvm.Native {
	public static class MayBe {
		public static TResult With<TInput, TResult>(this TInput o, Func<TInput, TResult> evaluator) where TInput : class where TResult : class {
			return o == null ? null : evaluator(o);
		}
		public static TResult Return<TInput, TResult>(this TInput o, Func<TInput, TResult> evaluator, Func<TResult> fallback) where TInput : class {
			return o != null ? evaluator(o) : fallback();
		}
		public static bool ReturnSuccess<TInput>(this TInput o) where TInput : class {
			return o != null;
		}
		public static TInput Do<TInput>(this TInput o, Action<TInput> action) where TInput : class {
			if(o != null)
				action(o);
			return o;
		}
	}
	public static class LinqExtensions {
		public static IEnumerable<T> Yield<T>(this T item) {
			yield return item;
		}
		public static IEnumerable<T> Flatten<T>(this IEnumerable<T> source, Func<T, IEnumerable<T>> getItems) {
			foreach(var item in source) {
				yield return item;
				foreach(var child in getItems(item).Flatten(getItems))
					yield return child;
			}
		}
		public static void ForEach<T>(this IEnumerable<T> source, Action<T> action) {
			if(source == null)
				return;
			foreach(var item in source.ToList())
				action(item);
		}
	}
	public static class DelegateCommandFactory {
		public static ICommand Create(Action execute) {
			return new DelegateCommand<object>(_ => execute(), null);
		}
		public static ICommand Create<T>(Action<T> execute, Func<T, bool> canExecute) {
			return new DelegateCommand<T>(execute, canExecute);
		}
	}
}
namespace DevExpress.Mvvm {
	public class DelegateCommand<T> : ICommand {
		readonly Action<T> execute;
		readonly Func<T, bool> canExecute;
		public DelegateCommand(Action<T> execute, Func<T, bool> canExecute) {
			this.execute = execute;
			this.canExecute = canExecute;
		}
		public event EventHandler CanExecuteChanged {
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}
		public bool CanExecute(object parameter) {
			return canExecute == null || canExecute((T)parameter);
		}
		public void Execute(object parameter) {
			if(CanExecute(parameter))
				execute((T)parameter);
		}
	}
	public delegate void ValueChangedEventHandler<T>(object sender, ValueChangedEventArgs<T> e);
	public class ValueChangedEventArgs<T> : EventArgs {
		public T OldValue { get; private set; }
		public T NewValue { get; private set; }
		public ValueChangedEventArgs(T oldValue, T newValue) {
			OldValue = oldValue;
			NewValue = newValue;
		}
	}
}
namespace DevExpress.Mvvm.POCO {
	public static class POCOViewModelExtensions {
		public static bool IsInDesignMode(this object viewModel) {
			var d = viewModel as DependencyObject;
			return d != null && DesignerProperties.GetIsInDesignMode(d);
		}
	}
}
namespace DevExpress.Mvvm.UI {
	/// <summary>
	/// Negates a bool both ways; the accordion theme ties an expander's collapsed flag to it.
	/// </summary>
	public class BooleanNegationConverter : IValueConverter {
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			return !(value is bool && (bool)value);
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			return !(value is bool && (bool)value);
		}
	}
}
namespace DevExpress.Mvvm.UI.Native {
	/// <summary>
	/// Registers dependency properties from property expressions: the name comes from the member
	/// (or from the Get method of an attached property), the owner is T.
	/// </summary>
	public class DependencyPropertyRegistrator<T> where T : DependencyObject {
		public static DependencyPropertyRegistrator<T> New() {
			return new DependencyPropertyRegistrator<T>();
		}
		DependencyPropertyRegistrator() { }
		static string GetName(LambdaExpression expression) {
			var body = expression.Body is UnaryExpression ? ((UnaryExpression)expression.Body).Operand : expression.Body;
			var member = body as MemberExpression;
			if(member != null)
				return member.Member.Name;
			var name = ((MethodCallExpression)body).Method.Name;
			return name.StartsWith("Get") ? name.Substring(3) : name;
		}
		static FrameworkPropertyMetadata CreateMetadata<TOwner, TProperty>(TProperty defaultValue, Action<TOwner, DependencyPropertyChangedEventArgs> changed, Func<TOwner, TProperty, TProperty> coerce, FrameworkPropertyMetadataOptions? options) where TOwner : DependencyObject {
			var metadata = options.HasValue ? new FrameworkPropertyMetadata(defaultValue, options.Value) : new FrameworkPropertyMetadata(defaultValue);
			if(changed != null)
				metadata.PropertyChangedCallback = (d, e) => changed((TOwner)d, e);
			if(coerce != null)
				metadata.CoerceValueCallback = (d, v) => coerce((TOwner)d, (TProperty)v);
			return metadata;
		}
		public DependencyPropertyRegistrator<T> OverrideDefaultStyleKey() {
			var key = (DependencyProperty)typeof(FrameworkElement).GetField("DefaultStyleKeyProperty", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
			key.OverrideMetadata(typeof(T), new FrameworkPropertyMetadata(typeof(T)));
			return this;
		}
		public DependencyPropertyRegistrator<T> Register<TProperty>(Expression<Func<T, TProperty>> property, out DependencyProperty propertyField, TProperty defaultValue = default(TProperty), Action<T, DependencyPropertyChangedEventArgs> onValueChanged = null, Func<T, TProperty, TProperty> coerceValue = null, FrameworkPropertyMetadataOptions? frameworkOptions = null) {
			propertyField = DependencyProperty.Register(GetName(property), typeof(TProperty), typeof(T), CreateMetadata(defaultValue, onValueChanged, coerceValue, frameworkOptions));
			return this;
		}
		public DependencyPropertyRegistrator<T> Register<TProperty>(Expression<Func<T, TProperty>> property, out DependencyProperty propertyField, TProperty defaultValue, Action<T, DependencyPropertyChangedEventArgs> onValueChanged, FrameworkPropertyMetadataOptions? frameworkOptions) {
			return Register(property, out propertyField, defaultValue, onValueChanged, null, frameworkOptions);
		}
		public DependencyPropertyRegistrator<T> Register<TProperty>(Expression<Func<T, TProperty>> property, out DependencyProperty propertyField, TProperty defaultValue, Action<T> onValueChanged, Func<T, TProperty, TProperty> coerceValue = null) {
			return Register(property, out propertyField, defaultValue, (d, e) => onValueChanged(d), coerceValue);
		}
		public DependencyPropertyRegistrator<T> Register<TProperty>(Expression<Func<T, TProperty>> property, out DependencyProperty propertyField, TProperty defaultValue, Action<T, TProperty, TProperty> onValueChanged) {
			return Register(property, out propertyField, defaultValue, (d, e) => onValueChanged(d, (TProperty)e.OldValue, (TProperty)e.NewValue));
		}
		public DependencyPropertyRegistrator<T> RegisterReadOnly<TProperty>(Expression<Func<T, TProperty>> property, out DependencyPropertyKey propertyFieldKey, out DependencyProperty propertyField, TProperty defaultValue = default(TProperty), Action<T> onValueChanged = null, Func<T, TProperty, TProperty> coerceValue = null) {
			Action<T, DependencyPropertyChangedEventArgs> changed = onValueChanged == null ? null : (Action<T, DependencyPropertyChangedEventArgs>)((d, e) => onValueChanged(d));
			propertyFieldKey = DependencyProperty.RegisterReadOnly(GetName(property), typeof(TProperty), typeof(T), CreateMetadata(defaultValue, changed, coerceValue, null));
			propertyField = propertyFieldKey.DependencyProperty;
			return this;
		}
		public DependencyPropertyRegistrator<T> RegisterAttached<TProperty>(Expression<Func<T, TProperty>> getMethod, out DependencyProperty propertyField, TProperty defaultValue) {
			return RegisterAttached<T, TProperty>(getMethod, out propertyField, defaultValue);
		}
		public DependencyPropertyRegistrator<T> RegisterAttached<TElement, TProperty>(Expression<Func<TElement, TProperty>> getMethod, out DependencyProperty propertyField, TProperty defaultValue, Action<TElement, DependencyPropertyChangedEventArgs> onValueChanged = null) where TElement : DependencyObject {
			propertyField = DependencyProperty.RegisterAttached(GetName(getMethod), typeof(TProperty), typeof(T), CreateMetadata<TElement, TProperty>(defaultValue, onValueChanged, null, null));
			return this;
		}
		public DependencyPropertyRegistrator<T> OverrideMetadata<TProperty>(DependencyProperty property, Action<T> onValueChanged, Func<T, TProperty, TProperty> coerceValue) {
			property.OverrideMetadata(typeof(T), CreateMetadata<T, TProperty>((TProperty)property.DefaultMetadata.DefaultValue, (d, e) => onValueChanged(d), coerceValue, null));
			return this;
		}
	}
}
namespace DevExpress.Mvvm.UI.Interactivity {
	public abstract class Behavior<T> : DependencyObject where T : DependencyObject {
		public T AssociatedObject { get; private set; }
		public void Attach(DependencyObject obj) {
			AssociatedObject = (T)obj;
			OnAttached();
		}
		public void Detach() {
			OnDetaching();
			AssociatedObject = null;
		}
		protected virtual void OnAttached() { }
		protected virtual void OnDetaching() { }
	}
}
namespace DevExpress.Mvvm.UI.Interactivity.Internal {
	public enum InteractionBehaviorInDesignMode { Default, AsWellAsNotInDesignMode }
	public static class InteractionHelper {
		public static readonly DependencyProperty BehaviorInDesignModeProperty = DependencyProperty.RegisterAttached("BehaviorInDesignMode", typeof(InteractionBehaviorInDesignMode), typeof(InteractionHelper), new PropertyMetadata(InteractionBehaviorInDesignMode.Default));
		public static void SetBehaviorInDesignMode(DependencyObject d, InteractionBehaviorInDesignMode value) {
			d.SetValue(BehaviorInDesignModeProperty, value);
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
	/// <summary>
	/// A region strategy for a selector target; the region host creates it and hands it the target.
	/// </summary>
	public class SelectorStrategy<TTarget, TWrapper> where TWrapper : ISelectorWrapper<TTarget>, new() {
		public TWrapper Wrapper { get; private set; }
		public void Initialize(TTarget target) {
			Wrapper = new TWrapper { Target = target };
		}
	}
	public class StrategyManager {
		public static readonly StrategyManager Default = new StrategyManager();
		readonly Dictionary<Type, Type> strategies = new Dictionary<Type, Type>();
		public void RegisterStrategy<TTarget, TStrategy>() {
			strategies[typeof(TTarget)] = typeof(TStrategy);
		}
	}
}
