// Stand-in for the outside MVVM library (namespaces Mvvm, Mvvm.Native, Mvvm.DataAnnotations, Mvvm.UI*):
// the null-safe helper extensions.
using System;

namespace DevExpress.Mvvm.Native {
	public static class MayBe {
		public static TResult Return<TInput, TResult>(this TInput input, Func<TInput, TResult> evaluator, Func<TResult> fallback) where TInput : class {
			return input != null ? evaluator(input) : fallback();
		}
	}
}
namespace DevExpress.Mvvm.DataAnnotations {
	class NamespacePlaceholder { }
}
