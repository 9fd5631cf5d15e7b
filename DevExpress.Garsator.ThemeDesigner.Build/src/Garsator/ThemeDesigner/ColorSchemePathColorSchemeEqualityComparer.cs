/*
 * Treats two ColorLine objects as the same entry when they have the same runtime type, an equal
 * File and the same Path.
 */
using System.Collections.Generic;
using DevExpress.ThemeDesigner.Themes;

namespace DevExpress.Garsator.ThemeDesigner {
    public sealed class ColorSchemePathColorSchemeEqualityComparer :
        IEqualityComparer<DevExpress.ThemeDesigner.Themes.ColorLine> {
        public bool Equals(ColorLine x, ColorLine y) {
            if (ReferenceEquals(x, y))
                return true;

            if (x==null) {
                return false;
            }

            if (y==null) {
                return false;
            }

            if (x.GetType()!=y.GetType()) {
                return false;
            }

            // File is compared with object.Equals, so File's own Equals decides. Path uses ordinal
            // string equality, so "a/b" and "A/B" differ.
            return object.Equals(x.File, y.File) &&
                   string.Equals(x.Path, y.Path);
        }

        public int GetHashCode(ColorLine obj) {
            // Combines the same two parts that Equals compares, and a null part counts as 0. For
            // example, a null File leaves just the Path hash.
            return ((obj.File!=null ? obj.File.GetHashCode() : 0) * 397) ^ (obj.Path!=null ? obj.Path.GetHashCode() : 0);
        }
    }
}
