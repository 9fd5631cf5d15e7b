// Stands in for WPF's System.Windows.Media.ColorConverter (PresentationCore): parses "#RGB",
// "#ARGB", "#RRGGBB", "#AARRGGBB" and the known colour names into a Color.
using System.Globalization;

namespace System.Windows.Media {
    /// <summary>
    /// Unlike WPF's ColorConverter, this stub does not read "sc#" scRGB or ContextColor strings.
    /// Such strings fall through to the name lookup and throw FormatException.
    /// </summary>
    public class ColorConverter {
        public static object ConvertFromString(string value) {
            if(value == null)
                return null;
            string text = value.Trim();
            if(text.StartsWith("#", StringComparison.Ordinal)) {
                string hex = text.Substring(1);
                // Short forms repeat each digit: "#F0A" is "#FFFF00AA".
                if(hex.Length == 3 || hex.Length == 4) {
                    var sb = new Text.StringBuilder();
                    foreach(char c in hex)
                        sb.Append(c).Append(c);
                    hex = sb.ToString();
                }
                if(hex.Length == 6)
                    hex = "FF" + hex;
                if(hex.Length == 8 && uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint argb))
                    return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
                throw new FormatException("Token is not valid.");
            }
            Drawing.KnownColor known;
            if(KnownColors.TryGetKnownColor(text, out known)) {
                Drawing.Color c = Drawing.Color.FromKnownColor(known);
                return Color.FromArgb(c.A, c.R, c.G, c.B);
            }
            throw new FormatException("Token is not valid.");
        }
    }
}
