// Stand-in for the outside framework's data library (namespaces Data, Data.Filtering, Data.Summary and the
// data helper namespaces that the parts import): filter criteria objects, each of which tells whether an object
// fits it, their compiler to a predicate over an object's properties, the search highlighting pair, and the
// object type converter (namespace Garsator.Data).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace DevExpress.Data {
	class NamespacePlaceholder { }
}
namespace DevExpress.Data.Filtering {
	public class FieldAndHighlightingString {
		public FieldAndHighlightingString(string field, string highlighting) { Field = field; Highlighting = highlighting; }
		public string Field { get; private set; }
		public string Highlighting { get; private set; }
	}
	public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like }
	public enum FunctionOperatorType { Contains, StartsWith, EndsWith }
	public enum UnaryOperatorType { Not, IsNull }
	public enum CriteriaOperatorType { Default, And, Or }
	public enum FilterCondition { Default, Contains, StartsWith, Like, Equals }
	public abstract class CriteriaOperator {
		public static CriteriaOperator operator !(CriteriaOperator operand) {
			return new UnaryOperator(UnaryOperatorType.Not, operand);
		}
		/// <summary>Whether an object, whose properties the getter reads by name, fits the criteria.</summary>
		public abstract bool Fit(Func<string, object> getPropertyValue);
		/// <summary>The value of an operand; a criteria's value is whether it fits.</summary>
		internal virtual object Evaluate(Func<string, object> getPropertyValue) { return Fit(getPropertyValue); }
		internal static string Text(object value) { return value == null ? null : Convert.ToString(value); }
	}
	public class OperandProperty : CriteriaOperator {
		public OperandProperty(string propertyName) { PropertyName = propertyName; }
		public string PropertyName { get; private set; }
		internal override object Evaluate(Func<string, object> getPropertyValue) { return getPropertyValue(PropertyName); }
		public override bool Fit(Func<string, object> getPropertyValue) { return Evaluate(getPropertyValue) as bool? == true; }
		public override string ToString() { return "[" + PropertyName + "]"; }
	}
	public class OperandValue : CriteriaOperator {
		public OperandValue(object value) { Value = value; }
		public object Value { get; private set; }
		internal override object Evaluate(Func<string, object> getPropertyValue) { return Value; }
		public override bool Fit(Func<string, object> getPropertyValue) { return Value as bool? == true; }
		/// <summary>
		/// A string value is put in single quotes without doubling any quote inside it, unlike the
		/// library's criteria text, which writes a quote in a string as two quotes.
		/// </summary>
		public override string ToString() { return Value is string ? "'" + Value + "'" : Convert.ToString(Value); }
	}
	public class BinaryOperator : CriteriaOperator {
		public BinaryOperator(string propertyName, object value, BinaryOperatorType type) {
			LeftOperand = new OperandProperty(propertyName);
			RightOperand = new OperandValue(value);
			OperatorType = type;
		}
		public CriteriaOperator LeftOperand { get; private set; }
		public CriteriaOperator RightOperand { get; private set; }
		public BinaryOperatorType OperatorType { get; private set; }
		/// <summary>The right value is converted to the left one's type before they are compared; Like takes % for
		/// any text and _ for one character, ignoring case.</summary>
		public override bool Fit(Func<string, object> getPropertyValue) {
			object left = LeftOperand.Evaluate(getPropertyValue), right = RightOperand.Evaluate(getPropertyValue);
			if(OperatorType == BinaryOperatorType.Like) {
				if(left == null || right == null) return false;
				string pattern = "^" + Regex.Escape(Text(right)).Replace("%", ".*").Replace("_", ".") + "$";
				return Regex.IsMatch(Text(left), pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
			}
			if(left == null || right == null) {
				bool same = left == null && right == null;
				return OperatorType == BinaryOperatorType.Equal ? same : OperatorType == BinaryOperatorType.NotEqual && !same;
			}
			if(right.GetType() != left.GetType() && right is IConvertible)
				right = Convert.ChangeType(right, Nullable.GetUnderlyingType(left.GetType()) ?? left.GetType());
			if(OperatorType == BinaryOperatorType.Equal || OperatorType == BinaryOperatorType.NotEqual)
				return Equals(left, right) == (OperatorType == BinaryOperatorType.Equal);
			int order = Comparer<object>.Default.Compare(left, right);
			switch(OperatorType) {
				case BinaryOperatorType.Greater: return order > 0;
				case BinaryOperatorType.Less: return order < 0;
				case BinaryOperatorType.LessOrEqual: return order <= 0;
				default: return order >= 0;
			}
		}
		/// <summary>
		/// The operator is written by its enum name, such as "[Age] Greater 30", unlike the
		/// library's criteria text, which uses operator signs such as "[Age] &gt; 30".
		/// </summary>
		public override string ToString() { return LeftOperand + " " + OperatorType + " " + RightOperand; }
	}
	public class GroupOperator : CriteriaOperator {
		public GroupOperator(params CriteriaOperator[] operands) { Operands = operands; }
		public IList<CriteriaOperator> Operands { get; private set; }
		public override bool Fit(Func<string, object> getPropertyValue) { return Operands.All(o => ReferenceEquals(o, null) || o.Fit(getPropertyValue)); }
		public override string ToString() { return string.Join(" And ", Operands.Select(o => "(" + o + ")")); }
	}
	public class UnaryOperator : CriteriaOperator {
		public UnaryOperator(UnaryOperatorType type, CriteriaOperator operand) { OperatorType = type; Operand = operand; }
		public UnaryOperatorType OperatorType { get; private set; }
		public CriteriaOperator Operand { get; private set; }
		public override bool Fit(Func<string, object> getPropertyValue) {
			return OperatorType == UnaryOperatorType.Not ? !Operand.Fit(getPropertyValue) : Operand.Evaluate(getPropertyValue) == null;
		}
		/// <summary>
		/// Written as a call, such as "Not([A])" or "IsNull([A])", unlike the library's criteria
		/// text, which reads "Not [A]" and "[A] Is Null".
		/// </summary>
		public override string ToString() { return OperatorType + "(" + Operand + ")"; }
	}
	public class FunctionOperator : CriteriaOperator {
		public FunctionOperator(FunctionOperatorType type, params object[] operands) {
			OperatorType = type;
			Operands = operands.Select(o => o as CriteriaOperator ?? new OperandValue(o)).ToList();
		}
		public FunctionOperatorType OperatorType { get; private set; }
		public IList<CriteriaOperator> Operands { get; private set; }
		/// <summary>The text of the first operand holds, starts or ends with that of the second, ignoring case.</summary>
		public override bool Fit(Func<string, object> getPropertyValue) {
			string text = Text(Operands[0].Evaluate(getPropertyValue)), part = Text(Operands[1].Evaluate(getPropertyValue));
			if(text == null || part == null) return false;
			if(OperatorType == FunctionOperatorType.StartsWith) return text.StartsWith(part, StringComparison.CurrentCultureIgnoreCase);
			if(OperatorType == FunctionOperatorType.EndsWith) return text.EndsWith(part, StringComparison.CurrentCultureIgnoreCase);
			return text.IndexOf(part, StringComparison.CurrentCultureIgnoreCase) >= 0;
		}
		public override string ToString() { return OperatorType + "(" + string.Join(", ", Operands) + ")"; }
	}
	/// <summary>
	/// Matches when any of the properties holds the text, ignoring case.
	/// </summary>
	public class ContainsOperator : CriteriaOperator {
		readonly string[] propertyNames;
		readonly string text;
		public ContainsOperator(string[] propertyNames, string text) {
			this.propertyNames = propertyNames;
			this.text = text;
		}
		public override bool Fit(Func<string, object> getPropertyValue) {
			return propertyNames.Any(name => {
				var value = getPropertyValue(name);
				return value != null && value.ToString().IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
			});
		}
	}
	public class CriteriaCompilerDescriptor {
		readonly Type type;
		CriteriaCompilerDescriptor(Type type) { this.type = type; }
		public static CriteriaCompilerDescriptor Get<T>() {
			return new CriteriaCompilerDescriptor(typeof(T));
		}
		public object GetPropertyValue(object obj, string name) {
			PropertyInfo property = type.GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return property == null ? null : property.GetValue(obj, null);
		}
	}
	public static class CriteriaCompiler {
		/// <summary>
		/// Null criteria compile to no predicate.
		/// </summary>
		public static Func<object, bool> ToUntypedPredicate(CriteriaOperator criteria, CriteriaCompilerDescriptor descriptor) {
			if(ReferenceEquals(criteria, null))
				return null;
			return obj => criteria.Fit(name => descriptor.GetPropertyValue(obj, name));
		}
	}
}
namespace DevExpress.Data.Filtering.Helpers {
	public enum ClauseType { Equals, DoesNotEqual, Greater, Less, Contains, BeginsWith, Like }
}
namespace DevExpress.Data.Summary {
	public static class SummaryItemTypeHelper {
		public static bool IsDateTime(Type type) {
			return (Nullable.GetUnderlyingType(type) ?? type) == typeof(DateTime);
		}
	}
}
namespace DevExpress.Data.Details {
	class NamespacePlaceholder { }
}
namespace DevExpress.Data.Helpers {
	class NamespacePlaceholder { }
}
namespace DevExpress.Data.Linq {
	class NamespacePlaceholder { }
}
namespace DevExpress.Data.Linq.Helpers {
	class NamespacePlaceholder { }
}
namespace DevExpress.Data.Utils {
	class NamespacePlaceholder { }
}
namespace DevExpress.Data.TreeList {
	public enum NodeChangeType { Content, Expand, Add, Remove }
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
