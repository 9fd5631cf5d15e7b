/*
 * Draws a cyan selection outline over an adorned element. Activate stores the rectangle and
 * redraws, Deactivate empties it and redraws, and OnRender draws only while active.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace DevExpress.Garsator.ThemeDesigner.PreviewAddIn {
    public class SelectionRectangleAdorner : Adorner {
        public SelectionRectangleAdorner(UIElement element) : base(element) {

        }
        Rect Bounds { get; set; }
        bool IsActive { get; set; }

        public void Activate(Rect bounds) {
            this.IsActive = true;
            this.Bounds = bounds;
            this.InvalidateVisual();
        }
        public void Deactivate() {
            this.IsActive = false;
            this.Bounds = new Rect();
            this.InvalidateVisual();
        }
        protected override void OnRender(DrawingContext dc) {
            base.OnRender(dc);
            if (!this.IsActive)
                return;
            // Bounds are in the adorned element's coordinates; the 5-pixel pen is centred on the
            // edge, so it reaches about 2.5 pixels to either side.
            var p = new Pen(Brushes.Cyan, 5);
            dc.DrawRectangle(null, p, this.Bounds);
        }
    }
}
