/*
 * Draws outline adorners over preview elements and sends mouse input from loaded windows to static
 * events. XamlNavigationAdorner outlines either the adorned element itself or a render-tree
 * element context, whose rectangle is built from the host's offset plus the context's transform to
 * its render root. PreviewPickerAdorner outlines the adorned element in semi-transparent orange.
 * HighlightOwner stores one highlighted object, and each Highlight call removes the adorner from
 * the previous call before adding one made by the subclass's CreateAdornder. PopupHelper hooks
 * every Window and AdornerDecorator child that loads after its static constructor runs, and raises
 * MouseMove and MouseDown for them.
 */
using DevExpress.Garsator.ThemeDesigner.AddInViews;
using DevExpress.Garsator.ThemeDesigner.ExternalServices;
using DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers;
using System;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;

namespace DevExpress.Garsator.ThemeDesigner.PreviewAddIn {
    /// <summary>
    /// Outlines with a 2-pixel aqua pen, either the adorned element or one render-tree context
    /// inside it.
    /// </summary>
    public class XamlNavigationAdorner : Adorner {
        readonly object highlightElement;
        readonly Brush highlightBrush = Brushes.Aqua;

        public XamlNavigationAdorner(UIElement adornedElement, object highlightElement) : base(adornedElement) {
            this.highlightElement = highlightElement;
            // Not hit-testable, so mouse input goes through to the preview beneath the outline.
            this.IsHitTestVisible = false;
        }

        /// <summary>
        /// Returns the element's own bounds, expressed in the parent's coordinates.
        /// </summary>
        Rect GetRelativeElementRect(UIElement element, UIElement parent) {
            GeneralTransform generalTransform = element.TransformToVisual(parent);
            return generalTransform.TransformBounds(new Rect(element.RenderSize));
        }
        protected override void OnRender(DrawingContext drawingContext) {
            // A render context has no visual of its own. Its rectangle takes the offset of its
            // host's parent within the adorned element and adds the context's position from
            // TransformToRoot, using the context's RenderSize. Example: parent offset (10,20) and
            // transformed top-left (5,5) give a rectangle at (15,25).
            if(highlightElement is FrameworkRenderElementContextRuntimeWrapper) {
                var fre = highlightElement as FrameworkRenderElementContextRuntimeWrapper;
                var offset = GetRelativeElementRect(fre.ElementHost.Parent, AdornedElement);
                var transform = RenderTreeHelperRuntimeWrapper.TransformToRoot(fre);
                var tranedRect = transform.TransformBounds(new Rect(fre.ElementHost.Parent.RenderSize));
                Rect adornedElementRect = new Rect(offset.Left + tranedRect.Left, offset.Top + tranedRect.Top, fre.RenderSize.Width, fre.RenderSize.Height);
                // A transparent fill leaves only the outline visible.
                SolidColorBrush renderBrush = new SolidColorBrush(Colors.Transparent);
                Pen renderPen = new Pen(highlightBrush, 2);
                drawingContext.DrawRectangle(renderBrush, renderPen, adornedElementRect);
            } else {
                // Any other object outlines the full bounds of the adorned element.
                Rect adornedElementRect = new Rect(AdornedElement.RenderSize);
                SolidColorBrush renderBrush = new SolidColorBrush(Colors.Transparent);
                Pen renderPen = new Pen(highlightBrush, 2);
                drawingContext.DrawRectangle(renderBrush, renderPen, adornedElementRect);
            }
        }
    }
    public class PreviewPickerAdorner : Adorner {
        /// <summary>
        /// Alpha 170 of 255 makes the orange outline partly see-through.
        /// </summary>
        readonly Brush highlightBrush = new SolidColorBrush(Color.FromArgb(170, 255, 165, 0));
        public PreviewPickerAdorner(UIElement adornedElement) : base(adornedElement) {
            this.IsHitTestVisible = false;
        }

        protected override void OnRender(DrawingContext drawingContext) {
            Rect adornedElementRect = new Rect(AdornedElement.RenderSize);
            SolidColorBrush renderBrush = new SolidColorBrush(Colors.Transparent);
            Pen renderPen = new Pen(highlightBrush, 2);
            drawingContext.DrawRectangle(renderBrush, renderPen, adornedElementRect);
        }
    }
    /// <summary>
    /// Keeps at most the adorner from its latest successful Highlight call on screen, and lets
    /// subclasses choose how adorners are made and where they go.
    /// </summary>
    public abstract class HighlightOwner {
        /// <summary>
        /// Holds the last non-null element passed to Highlight. Only ClearHighlighting sets it back
        /// to null.
        /// </summary>
        object highlightedElement;
        /// <summary>
        /// A closure over the layer and adorner from the last successful add, so the next call can
        /// remove them.
        /// </summary>
        Action removeAdorner;
        public bool HasHightlightedElement { get { return highlightedElement != null; } }
        /// <summary>
        /// Builds a new adorner for the stored element. With nothing stored, it only removes the
        /// current adorner.
        /// </summary>
        public void UpdateHighlighting() {
            Highlight(highlightedElement);
        }
        public void ClearHighlighting() {
            highlightedElement = null;
            UpdateHighlighting();
        }
        /// <summary>
        /// A null element only removes the drawn adorner and returns early, so any stored element
        /// is kept and HasHightlightedElement stays true.
        /// </summary>
        protected void Highlight(object element) {
            if(removeAdorner != null)
                removeAdorner();
            if(element == null)
                return;
            highlightedElement = element;
            Adorner adorner = CreateAdornder(element);
            AdornerLayer layer = GetAdornerLayer(element);
            // With no adorner layer, the new adorner is not shown and removeAdorner keeps the
            // closure from an earlier call.
            if(layer != null) {
                layer.Add(adorner);
                removeAdorner = () => layer.Remove(adorner);
            }
        }
        protected abstract Adorner CreateAdornder(object element);
        protected virtual AdornerLayer GetAdornerLayer(object element) {
            return AdornerLayer.GetAdornerLayer(element as FrameworkElement);
        }
    }
    /// <summary>
    /// Static events are shared across the whole AppDomain. The static constructor runs on first
    /// use of the type, and from then on the class handlers apply to every Window and
    /// AdornerDecorator that loads.
    /// </summary>
    class PopupHelper {
        public static event Action<DependencyObject, System.Windows.Input.MouseEventArgs, UIElement> MouseMove;
        public static event Action<DependencyObject, System.Windows.Input.MouseEventArgs, UIElement> MouseDown;
        static PopupHelper() {
            EventManager.RegisterClassHandler(typeof(Window), FrameworkElement.LoadedEvent, new RoutedEventHandler(OnWindowLoaded));
            EventManager.RegisterClassHandler(typeof(AdornerDecorator), FrameworkElement.LoadedEvent, new RoutedEventHandler(OnAdornerLoaded));
        }
        /// <summary>
        /// For windows, the window itself is passed as both the sender and the root, whatever
        /// element raised the event.
        /// </summary>
        static void OnWindowLoaded(object sender, RoutedEventArgs e) {
            ((Window)sender).PreviewMouseMove += (s, e1) => AnyMouseMove((DependencyObject)sender, e1, (UIElement)sender);
            ((Window)sender).PreviewMouseDown += (s, e1) => AnyMouseDown((DependencyObject)sender, e1, (UIElement)sender);
        }

        /// <summary>
        /// Handlers are attached to the decorator's child only if the child exists at load time.
        /// The child is then passed as both the sender and the root.
        /// </summary>
        static void OnAdornerLoaded(object sender, RoutedEventArgs e) {
            AdornerDecorator decorator;
            if((decorator = sender as AdornerDecorator) != null && decorator.Child != null) {
                decorator.Child.PreviewMouseMove += (s, e1) => AnyMouseMove((DependencyObject)s, e1, decorator.Child);
                decorator.Child.PreviewMouseDown += (s, e1) => AnyMouseDown((DependencyObject)s, e1, decorator.Child);
            }
        }
        /// <summary>
        /// The check compares exact types, so only an exact PreviewContainer is skipped. Subclasses
        /// are still forwarded.
        /// </summary>
        static void AnyMouseMove(DependencyObject sender, System.Windows.Input.MouseEventArgs e, UIElement root) {
            if(sender.GetType() == typeof(PreviewContainer))
                return;
            if(MouseMove != null)
                MouseMove(sender, e, root);
        }
        static void AnyMouseDown(DependencyObject sender, System.Windows.Input.MouseEventArgs e, UIElement root) {
            if(sender.GetType() == typeof(PreviewContainer))
                return;
            if(MouseDown != null)
                MouseDown(sender, e, root);
        }
    }
}
