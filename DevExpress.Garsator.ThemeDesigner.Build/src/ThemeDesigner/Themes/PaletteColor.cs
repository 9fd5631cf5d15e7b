/*
 * Represents a named palette color as an immutable PaletteColor with a DataContract DTO. A
 * PaletteColor changes only through Update, which keeps any field whose argument is null. The
 * comparer identifies palette entries by name alone.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace DevExpress.ThemeDesigner.Themes {
    [DataContract(Name = "PaletteColor")]
    public class PaletteColorDTO {
        [DataMember]
        public string Color { get; set; }
        [DataMember]
        public string ColorName { get; set; }
        public PaletteColorDTO(){}
        public PaletteColorDTO(PaletteColor palette){
            this.Color = palette.Color;
            this.ColorName = palette.ColorName;
        }
    }
    [DataContract]
    public class PaletteColor {
        public string Color { get; private set; }
        public string ColorName { get; private set; }
        PaletteColor() { }
        /// <summary>
        /// For example, PaletteColor.Empty.Update("#FFFFFF", "Background") builds a new entry, and
        /// a later Update(color: "#000000") on it keeps the name.
        /// </summary>
        public PaletteColor Update(string color = null, string colorName = null) {
            var line = new PaletteColor();
            line.Color = color ?? Color;
            line.ColorName = colorName ?? ColorName;
            return line;
        }
        public override string ToString() {
            return ColorName + " " + Color;
        }
        public static readonly PaletteColor Empty = new PaletteColor();
    }
    public sealed class PaletteColorEqualityComparer : IEqualityComparer<PaletteColor> {
        public static readonly PaletteColorEqualityComparer Instance = new PaletteColorEqualityComparer();

        public bool Equals(PaletteColor x, PaletteColor y) {
            if(x == y)
                return true;
            if(x == null)
                return false;
            if(y == null)
                return false;

            // The comparison is ordinal and case-sensitive, and the color value is ignored, so two
            // entries with the same name but different colors are equal.
            return String.Equals(x.ColorName, y.ColorName);
        }
        public int GetHashCode(PaletteColor obj) {
            // A null name hashes to zero, consistent with two null names being equal.
            return obj.ColorName?.GetHashCode() ?? 0;
        }
        /// <summary>
        /// The cast throws for any object that is not a PaletteColor.
        /// </summary>
        public int GetHashCode(object obj) {
            return GetHashCode((PaletteColor)obj);
        }
    }
}
