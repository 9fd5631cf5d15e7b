/*
 * Extension methods that reinterpret a Size as a Point and scale a Size uniformly or per axis. The
 * Point overload scales width by X and height by Y, so (2, 0.5) turns 100×40 into 200×20. WPF Size
 * rejects negative dimensions, so a negative factor throws.
 */
using System.Windows;
namespace DevExpress.Garsator.Dialogs.Helpers {
    public static class MathHelper {
        public static Point ToPoint(this Size size) {
            Point point = new Point(size.Width, size.Height);
            return point;
        }
        public static Size ScaleSize(this Size size, double scale) {
            Size newSize = new Size(size.Width * scale, size.Height * scale);
            return newSize;
        }
        public static Size ScaleSize(this Size size, Point scalePoint) {
            Size newSize = size.ScaleSize(scalePoint.X, scalePoint.Y);
            return newSize;
        }
        public static Size ScaleSize(this Size size, double scaleX, double scaleY) {
            Size newSize = new Size(size.Width * scaleX, size.Height * scaleY);
            return newSize;
        }
    }
}
