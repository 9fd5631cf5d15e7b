/*
 * Hit-test filter choices whose explicit values are not in order, so changing a number changes any
 * numeric conversion.
 */
namespace DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers {
    internal enum RenderHitTestFilterBehaviorRuntimeWrapper {
        Stop = 8,
        Continue = 1,
        ContinueSkipChildren = 3,
        ContinueSkipSelf = 5,
        ContinueSkipSelfAndChildren = 7
    }
}
