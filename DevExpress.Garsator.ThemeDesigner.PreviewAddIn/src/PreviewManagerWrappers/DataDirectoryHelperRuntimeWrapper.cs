/*
 * Reads and writes the static DataPath property of a helper type in a demo-data assembly loaded at
 * runtime. The assembly and property are resolved through RuntimeTypesHelper on every access.
 * Calls go through the unwrapping helpers.
 */
using System.Reflection;

namespace DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers {
    static class DataDirectoryHelperRuntimeWrapper {
        public static string DataPath {
            get {
                var DevExpress_DemoData_Core = RuntimeTypesHelper.LoadAssembly("DevExpress.DemoData.v18.1.Core");
                var DevExpress_Internal_DataDirectoryHelper = DevExpress_DemoData_Core.GetType("DevExpress.Internal.DataDirectoryHelper");
                return RuntimeTypesHelper.UnwrapInvocationException(() =>
                (string)RuntimeTypesHelper.GetProperty(DevExpress_Internal_DataDirectoryHelper, "DataPath").GetValue(null, null));
            }
            // The property is static and not indexed, so the target and the index arguments are
            // both null. The new path applies process-wide.
            set {
                var DevExpress_DemoData_Core = RuntimeTypesHelper.LoadAssembly("DevExpress.DemoData.v18.1.Core");
                var DevExpress_Internal_DataDirectoryHelper = DevExpress_DemoData_Core.GetType("DevExpress.Internal.DataDirectoryHelper");
                RuntimeTypesHelper.UnwrapInvocationExceptionVoid(() =>
                RuntimeTypesHelper.GetProperty(DevExpress_Internal_DataDirectoryHelper, "DataPath").SetValue(null, value, null));
            }
        }
    }
}
