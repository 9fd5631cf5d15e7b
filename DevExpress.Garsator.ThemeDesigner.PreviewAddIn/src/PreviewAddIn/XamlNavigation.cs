/*
 * Turns a click on the preview into a XAML position. Navigate hands the event's original source to
 * FindTarget, which walks parents until it has checked the root. At each UI element it first
 * hit-tests a chrome's render tree, then the element itself, and keeps the first object that
 * DependencyPropHelper accepts. The target is highlighted and its position returned. With no
 * target, the highlight is cleared and null returned.
 */
using DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace DevExpress.Garsator.ThemeDesigner.PreviewAddIn {
    /// <summary>
    /// Finds the XAML line behind the clicked part of the preview: the nearest element, or render
    /// element inside a chrome, that carries a theme info, from the element clicked up to the
    /// preview's root.
    /// </summary>
    public class XamlNavigation : HighlightOwner {
        readonly FrameworkElement root;

        public XamlNavigation(FrameworkElement root) {
            this.root = root;
        }

        public XamlPositionInfo Navigate(MouseEventArgs e) {
            var target = FindTarget(e.OriginalSource as DependencyObject, e);
            if(target == null) {
                ClearHighlighting();
                return null;
            }
            Highlight(target);
            return DependencyPropHelper.GetXamlPosition(target);
        }

        object FindTarget(DependencyObject element, MouseEventArgs e) {
            // The loop ends after root, so nothing above the preview is picked. A source outside
            // root's subtree is walked to the top of its tree.
            for(var current = element; current != null; current = current == root ? null : GetParent(current)) {
                var uiElement = current as UIElement;
                // The continue still moves on to the parent, so non-UI objects are passed over
                // rather than ending the walk.
                if(uiElement == null)
                    continue;
                if(IChromeRuntimeWrapper.IsCompatible(current.GetType())) {
                    var chromeRoot = IChromeRuntimeWrapper.Wrap(current).Root;
                    // A render context under the mouse wins over its chrome; the position is taken
                    // relative to the chrome.
                    var context = chromeRoot == null ? null : RenderTreeHelperRuntimeWrapper.HitTest(chromeRoot, e.GetPosition(uiElement));
                    if(context != null && DependencyPropHelper.IsValidDependencyObject(context))
                        return context;
                }
                if(DependencyPropHelper.IsValidDependencyObject(current))
                    return current;
            }
            return null;
        }

        /// <summary>
        /// Leaves a popup through its logical parent, so the walk goes on inside the preview.
        /// </summary>
        static DependencyObject GetParent(DependencyObject element) {
            var parent = element is Visual || element is Visual3D ? VisualTreeHelper.GetParent(element) : null;
            // Non-visual objects only have a logical parent, and a visual without a visual parent
            // falls back to its logical one.
            return parent ?? LogicalTreeHelper.GetParent(element);
        }

        protected override Adorner CreateAdornder(object element) {
            var context = element as FrameworkRenderElementContextRuntimeWrapper;
            // A render context is no UIElement, so its outline is placed on its element host's
            // parent.
            return context != null ? new XamlNavigationAdorner(context.ElementHost.Parent, context) : new XamlNavigationAdorner((UIElement)element, element);
        }

        protected override AdornerLayer GetAdornerLayer(object element) {
            var context = element as FrameworkRenderElementContextRuntimeWrapper;
            // This picks the same visual as CreateAdornder, so the adorner goes into that visual's
            // layer.
            return AdornerLayer.GetAdornerLayer(context != null ? context.ElementHost.Parent : (Visual)element);
        }
    }
}
