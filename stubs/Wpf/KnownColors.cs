// Stands in for WPF's internal System.Windows.Media.KnownColors (PresentationCore), which part 006
// reaches by reflection: the named colours, taken from System.Drawing's known colours less the
// system (UI element) colours and RebeccaPurple, which WPF does not name.
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Media {
    internal enum KnownColor {
        UnknownColor
    }
    internal static class KnownColors {
        static readonly Dictionary<string, Drawing.KnownColor> names = Enum.GetValues(typeof(Drawing.KnownColor)).Cast<Drawing.KnownColor>()
            .Where(x => !Drawing.Color.FromKnownColor(x).IsSystemColor && x != Drawing.KnownColor.RebeccaPurple)
            .ToDictionary(x => x.ToString(), StringComparer.OrdinalIgnoreCase);

        internal static bool TryGetKnownColor(string colorString, out Drawing.KnownColor color) {
            return names.TryGetValue(colorString.Trim(), out color);
        }
        /// <summary>
        /// The known colour of that name (case-insensitive, spaces around ignored), or
        /// KnownColor.UnknownColor.
        /// </summary>
        internal static Enum ColorStringToKnownColor(string colorString) {
            Drawing.KnownColor color;
            if(colorString != null && TryGetKnownColor(colorString, out color))
                return color;
            return KnownColor.UnknownColor;
        }
    }
}
