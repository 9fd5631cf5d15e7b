// Stand-in for the outside filtering library (the Data.Filtering namespace below) as part 004, the
// accordion, calls it: a criteria operator for the search panel's text match and its compiler to
// a predicate over an object's properties. Called members only.
using System;
using System.Linq;
using System.Reflection;

namespace DevExpress.Data.Filtering {
	public abstract class CriteriaOperator {
		public abstract bool Fit(Func<string, object> getPropertyValue);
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
