using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevExpress.Garsator.ThemeDesigner.PreviewAddIn {
    /// <summary>
    /// Scales the preview it holds and, inside its ScrollViewer, keeps the point that the zoom is
    /// made around under the mouse.
    /// </summary>
    public class ZoomControl : Decorator {
        readonly ScaleTransform scale = new ScaleTransform(1, 1);

        public ZoomControl(bool isNewPreviews) {
            // The layout transform grows the control itself, so the ScrollViewer scrolls over the
            // magnified preview.
            LayoutTransform = scale;
            // New previews are inspected pixel by pixel: their images stay sharp when magnified.
            if(isNewPreviews)
                RenderOptions.SetBitmapScalingMode(this, BitmapScalingMode.NearestNeighbor);
        }

        public UIElement ZoomContent {
            get { return Child; }
            set { Child = value; }
        }

        /// <summary>
        /// The point is in this control's own, unscaled, coordinates.
        /// </summary>
        public void Zoom(Point point, double newScale) {
            var oldScale = scale.ScaleX;
            scale.ScaleX = newScale;
            scale.ScaleY = newScale;
            var scrollViewer = Parent as ScrollViewer;
            if(scrollViewer == null)
                return;
            // The point was at point * oldScale - offset in the viewport; it stays there.
            scrollViewer.UpdateLayout();
            scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset + point.X * (newScale - oldScale));
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset + point.Y * (newScale - oldScale));
        }
    }
}
