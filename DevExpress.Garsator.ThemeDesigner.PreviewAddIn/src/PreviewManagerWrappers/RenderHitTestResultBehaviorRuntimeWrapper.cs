/*
 * Two hit-test result choices; Stop is zero, the enum's default value.
 */
namespace DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers {
    internal enum RenderHitTestResultBehaviorRuntimeWrapper {
        Stop = 0,
        Continue = 1
    }
}
