/*
 * Calls static render-tree helpers in an assembly loaded at runtime: hit tests over render element
 * contexts and the transform from a context to its root. Context arguments are cast to IWrapper
 * and unwrapped, so they must be wrappers. Returned contexts are wrapped again with
 * FrameworkRenderElementContextRuntimeWrapper.Wrap. Callbacks are passed to the library through
 * WrapHitTestDelegate, which compiles an object-to-enum delegate around a Func<object, int>.
 * HitTest2 takes raw contexts and numeric results, and it resolves the overload before the
 * exception-unwrapping call.
 */
using System;
using System.AddIn.Pipeline;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers {
    static class RenderTreeHelperRuntimeWrapper {
        /// <summary>
        /// "Func`2" matches any two-argument Func by short name, so the callbacks are converted into
        /// delegates that return the library's behavior enums. A Point is boxed and passed as is.
        /// </summary>
        public static void HitTest(FrameworkRenderElementContextRuntimeWrapper context, 
            Func<FrameworkRenderElementContextRuntimeWrapper, RenderHitTestFilterBehaviorRuntimeWrapper> filterCallback, 
            Func<FrameworkRenderElementContextRuntimeWrapper, RenderHitTestResultBehaviorRuntimeWrapper> resultCallback, 
            Point relativePoint) {
            // The assembly and type are looked up again on every hit test.
            var DevExpress_Garsator_Core = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
            var DevExpress_Garsator_Core_Native_RenderTreeHelper = DevExpress_Garsator_Core.GetType("DevExpress.Garsator.Core.Native.RenderTreeHelper");
            RuntimeTypesHelper.UnwrapInvocationExceptionVoid(() =>
            RuntimeTypesHelper.GetMethods(DevExpress_Garsator_Core_Native_RenderTreeHelper, "HitTest", false).Select(m => new {
                m,
                parameters = new[] { "FrameworkRenderElementContext", "Func`2", "Func`2", "Point" }
            }).Where(a => a.m.GetParameters().Select(x => x.ParameterType.Name).SequenceEqual(a.parameters)).Select(a => a.m).First().Invoke(null, new object[] { ((IWrapper)context).Object,
                WrapHitTestDelegate(DevExpress_Garsator_Core.GetType("DevExpress.Garsator.Core.Native.RenderHitTestFilterBehavior"), o => { object r = filterCallback(FrameworkRenderElementContextRuntimeWrapper.Wrap(o)); return Convert.ToInt32(r is IWrapper ? ((IWrapper)r).Object : r); }),
                WrapHitTestDelegate(DevExpress_Garsator_Core.GetType("DevExpress.Garsator.Core.Native.RenderHitTestResultBehavior"), o => { object r = resultCallback(FrameworkRenderElementContextRuntimeWrapper.Wrap(o)); return Convert.ToInt32(r is IWrapper ? ((IWrapper)r).Object : r); }),
                ((object)relativePoint is IWrapper ? ((IWrapper)(object) relativePoint).Object : relativePoint) }));
        }
        /// <summary>
        /// Picks the two-parameter overload and returns its result wrapped as a context wrapper.
        /// </summary>
        public static FrameworkRenderElementContextRuntimeWrapper HitTest(FrameworkRenderElementContextRuntimeWrapper context, Point relativePoint) {
            var DevExpress_Garsator_Core = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
            var DevExpress_Garsator_Core_Native_RenderTreeHelper = DevExpress_Garsator_Core.GetType("DevExpress.Garsator.Core.Native.RenderTreeHelper");
            return RuntimeTypesHelper.UnwrapInvocationException(() =>
            FrameworkRenderElementContextRuntimeWrapper.Wrap(RuntimeTypesHelper.GetMethods(DevExpress_Garsator_Core_Native_RenderTreeHelper, "HitTest", false).Select(m => new {
                m,
                parameters = new[] { "FrameworkRenderElementContext", "Point" }
            }).Where(a => a.m.GetParameters().Select(x => x.ParameterType.Name).SequenceEqual(a.parameters)).Select(a => a.m).First().Invoke(null, new object[] { ((IWrapper)context).Object, ((object)relativePoint is IWrapper ? ((IWrapper)(object) relativePoint).Object : relativePoint) })));
        }
        /// <summary>
        /// Used by XamlNavigationAdorner to place a context's outline. The returned Transform is
        /// cast directly, with no wrapping.
        /// </summary>
        public static Transform TransformToRoot(FrameworkRenderElementContextRuntimeWrapper element) {
            var DevExpress_Garsator_Core = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
            var DevExpress_Garsator_Core_Native_RenderTreeHelper = DevExpress_Garsator_Core.GetType("DevExpress.Garsator.Core.Native.RenderTreeHelper");
            return RuntimeTypesHelper.UnwrapInvocationException(() =>
            ((Transform)RuntimeTypesHelper.GetMethods(DevExpress_Garsator_Core_Native_RenderTreeHelper, "TransformToRoot", false).Select(m => new {
                m,
                parameters = new[] { "FrameworkRenderElementContext" }
            }).Where(a => a.m.GetParameters().Select(x => x.ParameterType.Name).SequenceEqual(a.parameters)).Select(a => a.m).First().Invoke(null, new object[] { ((IWrapper)element).Object })));
        }
        /// <summary>
        /// Callers get raw library contexts and must return the numeric values of the library's
        /// filter and result enums themselves.
        /// </summary>
        public static void HitTest2(FrameworkRenderElementContextRuntimeWrapper context, 
            Func<object, int> filterCallback, 
            Func<object, int> resultCallback, 
            Point relativePoint) {
            var DevExpress_Garsator_Core = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
            var DevExpress_Garsator_Core_Native_RenderTreeHelper = DevExpress_Garsator_Core.GetType("DevExpress.Garsator.Core.Native.RenderTreeHelper");
            // The overload is found before entering UnwrapInvocationExceptionVoid, so a failed
            // First() is raised outside that helper.
            var method = RuntimeTypesHelper.GetMethods(DevExpress_Garsator_Core_Native_RenderTreeHelper, "HitTest", false).Select(m => new {
                m,
                parameters = new[] { "FrameworkRenderElementContext", "Func`2", "Func`2", "Point" }
            }).Where(a => a.m.GetParameters().Select(x => x.ParameterType.Name).SequenceEqual(a.parameters)).Select(a => a.m).First();
            RuntimeTypesHelper.UnwrapInvocationExceptionVoid(() =>
            method.Invoke(null, new object[] {
                ((IWrapper)context).Object, 
                WrapHitTestDelegate(DevExpress_Garsator_Core.GetType("DevExpress.Garsator.Core.Native.RenderHitTestFilterBehavior"), filterCallback), 
                WrapHitTestDelegate(DevExpress_Garsator_Core.GetType("DevExpress.Garsator.Core.Native.RenderHitTestResultBehavior"), resultCallback), 
                ((object)relativePoint is IWrapper ? ((IWrapper)(object) relativePoint).Object : relativePoint) }));
        }
        /// <summary>
        /// Builds a lambda that calls f and converts its int result to retType. Converting an int
        /// to an enum yields the member with that numeric value.
        /// </summary>
        static object WrapHitTestDelegate(Type retType, Func<object, int> f) {
            var pe = System.Linq.Expressions.Expression.Parameter(typeof(object));
            var invokeExpr1 = System.Linq.Expressions.Expression.Invoke(System.Linq.Expressions.Expression.Constant(f), pe);
            var expr1 = System.Linq.Expressions.Expression.Convert(invokeExpr1, retType);
            // Without an explicit delegate type, the compiled lambda is a Func<object, retType>. A
            // new delegate is compiled on every call.
            return System.Linq.Expressions.Expression.Lambda(expr1, pe).Compile();
        }
    }
}
