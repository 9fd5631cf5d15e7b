/*
 * Holds one themed color assignment (a file, a path and a color value) as an immutable ColorLine,
 * plus a DataContract DTO used for serialization. Changes go through Update, which returns a new
 * instance and keeps any field whose argument is null; new lines start from Empty. Two comparers
 * decide identity: one uses path and file only, the other also uses the color. Both ignore case
 * using ordinal comparison.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace DevExpress.ThemeDesigner.Themes {
    [DataContract(Name = "ColorLine")]
    public class ColorLineDTO {
        [DataMember]
        public string File { get; set; }
        [DataMember]
        public string Path { get; set; }
        [DataMember]
        public string Color { get; set; }
        public ColorLineDTO() { }
        /// <summary>
        /// Copies only the three strings; IsNew, IsModified and IsPalette are not carried into the
        /// DTO.
        /// </summary>
        public ColorLineDTO(ColorLine line) {
            this.File = line.File;
            this.Path = line.Path;
            this.Color = line.Color;
        }
        public ColorLine ToColorLine() {
            // Rebuilds from Empty, so every flag of the result is false.
            return ColorLine.Empty.Update(File, Path, Color);
        }
    }
    public class ColorLine {
        public string File { get; private set; }
        public string Path { get; private set; }
        public string Color { get; private set; }
        public bool IsNew { get; private set; }
        public bool IsModified { get; private set; }
        public bool IsPalette { get; private set; }
        ColorLine() { }
        /// <summary>
        /// A null argument means keep the current value, so Update can never clear a string back to
        /// null. For example, line.Update(color: "#FF0000") copies File, Path and all flags and
        /// replaces only Color.
        /// </summary>
        public ColorLine Update(string file = null, string path = null, string color = null, bool? isNew = null, bool? isModified = null, bool? isPalette = null) {
            var line = new ColorLine();
            line.File = file ?? File;
            line.Path = path ?? Path;
            line.Color = color ?? Color;
            line.IsNew = isNew ?? IsNew;
            line.IsModified = isModified ?? IsModified;
            line.IsPalette = isPalette ?? IsPalette;
            return line;
        }
        public override string ToString() {
            return File + " " + Path + " " + Color;
        }
        /// <summary>
        /// Starting point for every new line: all strings are null and all flags are false.
        /// </summary>
        public static readonly ColorLine Empty = new ColorLine();
    }
    public sealed class ColorLineFullEqualityComparer : IEqualityComparer<ColorLine> {
        public static ColorLineFullEqualityComparer Instance { get; } = new ColorLineFullEqualityComparer();

        public bool Equals(ColorLine x, ColorLine y) {
            // Reference-equal lines, including two nulls, are equal without comparing fields.
            if(x == y)
                return true;
            if(x == null)
                return false;
            if(y == null)
                return false;

            return String.Equals(x.Path, y.Path, StringComparison.OrdinalIgnoreCase)
                && String.Equals(x.File, y.File, StringComparison.OrdinalIgnoreCase)
                && String.Equals(x.Color, y.Color, StringComparison.OrdinalIgnoreCase);
        }
        public int GetHashCode(ColorLine obj) {
            // Multiplication binds tighter than XOR, so this computes (color*397) ^ (path*397) ^
            // file. Each part uses the same case-insensitive comparer as Equals so that equal
            // lines hash alike, and a null field contributes zero.
            return (obj.Color != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Color) : 0) * 397
                ^ (obj.Path != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Path) : 0) * 397
                ^ (obj.File != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(obj.File) : 0);
        }
    }
    public sealed class ColorLineEqualityComparer : IEqualityComparer<ColorLine> {
        public static ColorLineEqualityComparer Instance { get; } = new ColorLineEqualityComparer();

        /// <summary>
        /// Treats two lines as the same slot when path and file match ignoring case, whatever their
        /// colors.
        /// </summary>
        public bool Equals(ColorLine x, ColorLine y) {
            if(x == y)
                return true;
            if(x == null)
                return false;
            if(y == null)
                return false;

            return String.Equals(x.Path, y.Path, StringComparison.OrdinalIgnoreCase)
                && String.Equals(x.File, y.File, StringComparison.OrdinalIgnoreCase);
        }
        public int GetHashCode(ColorLine obj) {
            return (obj.Path != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Path) : 0) * 397
                ^ (obj.File != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(obj.File) : 0);
        }
    }

}
