// Stand-in for the outside framework's data library (namespaces Data, Data.Filtering, Data.Summary and the
// data helper namespaces that the parts import): filter criteria objects and the search highlighting pair.
using System;
using System.Collections.Generic;
using System.Linq;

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
	}
	public class OperandProperty : CriteriaOperator {
		public OperandProperty(string propertyName) { PropertyName = propertyName; }
		public string PropertyName { get; private set; }
		public override string ToString() { return "[" + PropertyName + "]"; }
	}
	public class OperandValue : CriteriaOperator {
		public OperandValue(object value) { Value = value; }
		public object Value { get; private set; }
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
		public override string ToString() { return LeftOperand + " " + OperatorType + " " + RightOperand; }
	}
	public class GroupOperator : CriteriaOperator {
		public GroupOperator(params CriteriaOperator[] operands) { Operands = operands; }
		public IList<CriteriaOperator> Operands { get; private set; }
		public override string ToString() { return string.Join(" And ", Operands.Select(o => "(" + o + ")")); }
	}
	public class UnaryOperator : CriteriaOperator {
		public UnaryOperator(UnaryOperatorType type, CriteriaOperator operand) { OperatorType = type; Operand = operand; }
		public UnaryOperatorType OperatorType { get; private set; }
		public CriteriaOperator Operand { get; private set; }
		public override string ToString() { return OperatorType + "(" + Operand + ")"; }
	}
	public class FunctionOperator : CriteriaOperator {
		public FunctionOperator(FunctionOperatorType type, params object[] operands) {
			OperatorType = type;
			Operands = operands.Select(o => o as CriteriaOperator ?? new OperandValue(o)).ToList();
		}
		public FunctionOperatorType OperatorType { get; private set; }
		public IList<CriteriaOperator> Operands { get; private set; }
		public override string ToString() { return OperatorType + "(" + string.Join(", ", Operands) + ")"; }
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
