/*
 * Calls static members of a BlendHelper2 type in an assembly loaded at runtime, with no
 * compile-time reference to it. Each member loads the assembly by name through RuntimeTypesHelper,
 * resolves the type, and then reads or writes a public static field or invokes the overload whose
 * parameter type short names match exactly. Wrapper arguments that implement IWrapper are swapped
 * for their underlying objects before invoking. Every call goes through UnwrapInvocationException
 * or UnwrapInvocationExceptionVoid. The assembly, type and member are looked up again on each
 * access, and nothing is cached here.
 */
using System;
using System.AddIn.Pipeline;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
namespace DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers {
    static class BlendHelper2RuntimeWrapper {
        /// <summary>
        /// Returns the theme information string that the loaded type reports for obj.
        /// </summary>
        public static string GetThemeInfo(DependencyObject obj) {
            // The assembly name includes a version suffix, so a build with a different suffix will
            // not match.
            var DevExpress_Garsator_Core = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
            var DevExpress_Garsator_Core_BlendHelper2 = DevExpress_Garsator_Core.GetType("DevExpress.Garsator.Core.BlendHelper2");
            // Overloads are matched only by the short name "DependencyObject", ignoring
            // namespaces. First() throws if no overload matches.
            return RuntimeTypesHelper.UnwrapInvocationException(() =>
            ((string)RuntimeTypesHelper.GetMethods(DevExpress_Garsator_Core_BlendHelper2, "GetThemeInfo", false).Select(m => new {
                m,
                parameters = new[] { "DependencyObject" }
            }).Where(a => a.m.GetParameters().Select(x => x.ParameterType.Name).SequenceEqual(a.parameters)).Select(a => a.m).First().Invoke(null, new object[] { (obj is IWrapper ? ((IWrapper) obj).Object : obj) })));
        }
        /// <summary>
        /// Works the same way as GetThemeInfo but calls GetStyleInfo.
        /// </summary>
        public static string GetStyleInfo(DependencyObject obj) {
            var DevExpress_Garsator_Core = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
            var DevExpress_Garsator_Core_BlendHelper2 = DevExpress_Garsator_Core.GetType("DevExpress.Garsator.Core.BlendHelper2");
            return RuntimeTypesHelper.UnwrapInvocationException(() =>
            ((string)RuntimeTypesHelper.GetMethods(DevExpress_Garsator_Core_BlendHelper2, "GetStyleInfo", false).Select(m => new {
                m,
                parameters = new[] { "DependencyObject" }
            }).Where(a => a.m.GetParameters().Select(x => x.ParameterType.Name).SequenceEqual(a.parameters)).Select(a => a.m).First().Invoke(null, new object[] { (obj is IWrapper ? ((IWrapper) obj).Object : obj) })));
        }
        /// <summary>
        /// A uint[] cannot implement IWrapper, so colors is always passed as is, as one UInt32[]
        /// argument.
        /// </summary>
        public static void SetPalette(uint[] colors) {
            var DevExpress_Garsator_Core = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
            var DevExpress_Garsator_Core_BlendHelper2 = DevExpress_Garsator_Core.GetType("DevExpress.Garsator.Core.BlendHelper2");
            RuntimeTypesHelper.UnwrapInvocationExceptionVoid(() =>
            RuntimeTypesHelper.GetMethods(DevExpress_Garsator_Core_BlendHelper2, "SetPalette", false).Select(m => new {
                m,
                parameters = new[] { "UInt32[]" }
            }).Where(a => a.m.GetParameters().Select(x => x.ParameterType.Name).SequenceEqual(a.parameters)).Select(a => a.m).First().Invoke(null, new object[] { ((object)colors is IWrapper ? ((IWrapper)(object) colors).Object : colors) }));
        }
        /// <summary>
        /// Reads the public static field directly. Setting it replaces the field's value for every
        /// user of the loaded type in this process.
        /// </summary>
        public static DependencyProperty StyleInfoProperty {
            get {
                var DevExpress_Garsator_Core = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
                var DevExpress_Garsator_Core_BlendHelper2 = DevExpress_Garsator_Core.GetType("DevExpress.Garsator.Core.BlendHelper2");
                return RuntimeTypesHelper.UnwrapInvocationException(() =>
                ((DependencyProperty)DevExpress_Garsator_Core_BlendHelper2.GetField("StyleInfoProperty", BindingFlags.Public | BindingFlags.Static).GetValue(null)));
            }
            set {
                var DevExpress_Garsator_Core = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
                var DevExpress_Garsator_Core_BlendHelper2 = DevExpress_Garsator_Core.GetType("DevExpress.Garsator.Core.BlendHelper2");
                RuntimeTypesHelper.UnwrapInvocationExceptionVoid(() =>
                DevExpress_Garsator_Core_BlendHelper2.GetField("StyleInfoProperty", BindingFlags.Public | BindingFlags.Static).SetValue(null, value));
            }
        }
        /// <summary>
        /// Same pattern as StyleInfoProperty, for the ThemeInfoProperty field.
        /// </summary>
        public static DependencyProperty ThemeInfoProperty {
            get {
                var DevExpress_Garsator_Core = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
                var DevExpress_Garsator_Core_BlendHelper2 = DevExpress_Garsator_Core.GetType("DevExpress.Garsator.Core.BlendHelper2");
                return RuntimeTypesHelper.UnwrapInvocationException(() =>
                ((DependencyProperty)DevExpress_Garsator_Core_BlendHelper2.GetField("ThemeInfoProperty", BindingFlags.Public | BindingFlags.Static).GetValue(null)));
            }
            set {
                var DevExpress_Garsator_Core = RuntimeTypesHelper.LoadAssembly("DevExpress.Garsator.Core.v18.1");
                var DevExpress_Garsator_Core_BlendHelper2 = DevExpress_Garsator_Core.GetType("DevExpress.Garsator.Core.BlendHelper2");
                RuntimeTypesHelper.UnwrapInvocationExceptionVoid(() =>
                DevExpress_Garsator_Core_BlendHelper2.GetField("ThemeInfoProperty", BindingFlags.Public | BindingFlags.Static).SetValue(null, value));
            }
        }
    }
}
