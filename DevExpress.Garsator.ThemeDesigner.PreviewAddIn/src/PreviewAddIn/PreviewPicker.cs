using DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace DevExpress.Garsator.ThemeDesigner.PreviewAddIn {
    /// <summary>
    /// The colour picker: finds what lies under a point of the preview and gives the theme infos
    /// of the elements there and of the render templates inside their chromes; the innermost
    /// element that has any is highlighted.
    /// </summary>
    public class PreviewPicker : HighlightOwner {
        /// <summary>
        /// The point is relative to root.
        /// </summary>
        public PickResult Pick(Point point, UIElement root) {
            var elementInfos = new List<string>();
            var templateInfos = new List<string>();
            FrameworkElement highlighted = null;
            var hit = VisualTreeHelper.HitTest(root, point);
            // From the element hit up to the root, innermost first.
            for(var current = hit?.VisualHit; current != null; current = current == root ? null : VisualTreeHelper.GetParent(current)) {
                var chromeElement = current as UIElement;
                if(chromeElement != null && IChromeRuntimeWrapper.IsCompatible(current.GetType()))
                    templateInfos.AddRange(GetRenderTemplateInfos(IChromeRuntimeWrapper.Wrap(current), root.TranslatePoint(point, chromeElement)));
                var infos = GetElementInfos(current).ToList();
                if(infos.Count > 0 && highlighted == null)
                    highlighted = current as FrameworkElement;
                elementInfos.AddRange(infos);
            }
            if(highlighted != null)
                Highlight(highlighted);
            else
                ClearHighlighting();
            return new PickResult { HitTestElementTestInfos = elementInfos.Distinct().ToList(), RenderTemplateTestInfos = templateInfos.Distinct().ToList() };
        }

        static IEnumerable<string> GetElementInfos(DependencyObject element) {
            return new[] { BlendHelper2RuntimeWrapper.GetThemeInfo(element), BlendHelper2RuntimeWrapper.GetStyleInfo(element) }
                .Where(info => !string.IsNullOrEmpty(info));
        }

        /// <summary>
        /// A chrome draws its template as a render tree, not as visuals: every render element
        /// context under the point gives its own theme info and that of the element it was made
        /// from.
        /// </summary>
        static IEnumerable<string> GetRenderTemplateInfos(IChromeRuntimeWrapper chrome, Point relativePoint) {
            var contexts = new List<FrameworkRenderElementContextRuntimeWrapper>();
            var root = chrome.Root;
            if(root == null)
                return Enumerable.Empty<string>();
            RenderTreeHelperRuntimeWrapper.HitTest2(root,
                context => (int)RenderHitTestFilterBehaviorRuntimeWrapper.Continue,
                context => {
                    contexts.Add(FrameworkRenderElementContextRuntimeWrapper.Wrap(context));
                    return (int)RenderHitTestResultBehaviorRuntimeWrapper.Continue;
                },
                relativePoint);
            return contexts
                .SelectMany(c => new[] { c.ThemeInfo, c.Factory?.ThemeInfo })
                .Where(info => !string.IsNullOrEmpty(info));
        }

        protected override Adorner CreateAdornder(object element) {
            return new PreviewPickerAdorner((UIElement)element);
        }
    }
}
