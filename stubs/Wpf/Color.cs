// Stands in for WPF's System.Windows.Media.Color (PresentationCore), which net10.0 on this
// machine does not have: an ARGB colour.
namespace System.Windows.Media {
    public struct Color {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public static Color FromArgb(byte a, byte r, byte g, byte b) {
            return new Color { A = a, R = r, G = g, B = b };
        }
        public override string ToString() {
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B);
        }
    }
}
