/*
 * Four states an add-in's setup can be in, ending in Crashed.
 */
namespace DevExpress.Garsator.ThemeDesigner.PreviewAddIn {
    public enum AddinStatus {
        NotInitialized,
        Initializing,
        Initialized,
        Crashed
    }
}
