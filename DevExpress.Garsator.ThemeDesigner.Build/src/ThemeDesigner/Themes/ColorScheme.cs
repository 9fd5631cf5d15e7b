/*
 * Holds a theme's color scheme as an immutable ColorScheme of palette entries and color lines, and
 * converts it to and from indented JSON with Newtonsoft.Json through ColorSchemeDTO. Serialization
 * copies the scheme into the DTO and turns empty lists into nulls, which the settings then leave
 * out of the output. Deserialization restores empty lists and marks each color line whose color
 * equals a palette color's name. It then rebuilds the scheme from Empty with the new and modified
 * flags cleared. DefaultTheme is not part of the DTO, so it does not survive a round trip.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
namespace DevExpress.ThemeDesigner.Themes {
    [DataContract]
    public class ColorSchemeDTO {
        [DataMember]
        public string Theme { get; set; }
        [DataMember]
        public string BaseTheme { get; set; }
        [DataMember]
        public string TemplatesFolder { get; set; }
        [DataMember]
        public string Guid { get; set; }
        [DataMember]
        public List<PaletteColorDTO> Palette { get; set; }
        [DataMember]
        public List<ColorLineDTO> Colors { get; set; }
        public ColorSchemeDTO() { }
        public ColorSchemeDTO(ColorScheme scheme) {
            this.Theme = scheme.Theme;
            this.BaseTheme = scheme.BaseTheme;
            this.TemplatesFolder = scheme.TemplatesFolder;
            this.Guid = scheme.Guid;
            this.Palette = scheme.Palette.Select((x) => new PaletteColorDTO(x)).ToList();
            this.Colors = scheme.Colors.Select((x) => new ColorLineDTO(x)).ToList();
            // Empty lists become null so that Serialize, which ignores nulls, omits them from the
            // JSON; Deserialize turns them back into empty lists.
            if(!Palette.Any())
                Palette = null;
            if(!Colors.Any())
                Colors = null;
        }
    }
    public class ColorScheme {
        public string Theme { get; private set; }
        public string BaseTheme { get; private set; }
        public string DefaultTheme { get; private set; }
        public string TemplatesFolder { get; private set; }
        public string Guid { get; private set; }
        public ImmutableList<PaletteColor> Palette { get; private set; }
        public ImmutableList<ColorLine> Colors { get; private set; }
        ColorScheme() {
            this.Palette = ImmutableList<PaletteColor>.Empty;
            this.Colors = ImmutableList<ColorLine>.Empty;
        }
        /// <summary>
        /// A null argument keeps the current value, so no string or list can be reset to null
        /// through this method.
        /// </summary>
        public ColorScheme Update(
            string theme = null,
            string baseTheme = null,
            string defaultTheme = null,
            string templateFolder = null,
            string guid = null,
            ImmutableList<PaletteColor> palette = null,
            ImmutableList<ColorLine> colors = null) {
            var line = new ColorScheme();
            line.Theme = theme ?? this.Theme;
            line.BaseTheme = baseTheme ?? this.BaseTheme;
            line.DefaultTheme = defaultTheme ?? this.DefaultTheme;
            line.TemplatesFolder = templateFolder ?? this.TemplatesFolder;
            line.Guid = guid ?? this.Guid;
            line.Palette = palette ?? this.Palette;
            line.Colors = colors ?? this.Colors;
            return line;
        }
        /// <summary>
        /// Returns a new scheme with the palette ordered by name and the colors by file, then path,
        /// using the default string comparer; all other fields are kept.
        /// </summary>
        public ColorScheme Sort() {
            return Update(
                palette: Palette.OrderBy(x => x.ColorName).ToImmutableList(),
                colors: Colors.OrderBy(x => x.File).ThenBy(x => x.Path).ToImmutableList());
        }
        /// <summary>
        /// Flags each line whose Color equals, case-sensitively, the ColorName of some palette
        /// entry, and returns new lines in input order. Dictionary keys use reference equality
        /// because ColorLine does not override Equals, so passing the same instance twice makes
        /// ToDictionary throw. The colors sequence is enumerated more than once. Example: lines
        /// with colors "Red" and "#FFF" checked against a palette naming "Red" get IsPalette true
        /// and false.
        /// </summary>
        public static ImmutableList<ColorLine> MarkPaletteColors(IEnumerable<ColorLine> colors, IEnumerable<PaletteColor> palette) {
            var dict = colors.ToDictionary(x => x, x => false);
            var markedColors =
                from c in colors
                join p in palette on c.Color equals p.ColorName
                select c;
            foreach(var line in markedColors) {
                dict[line] = true;
            }
            return colors.Select(x => x.Update(isPalette: dict[x])).ToImmutableList();
        }
        public static readonly ColorScheme Empty = new ColorScheme();
    }
    public static class ColorSchemeSerializer {
        public static ColorScheme Deserialize(string json) {
            var scheme = JsonConvert.DeserializeObject<ColorSchemeDTO>(json);
            // Lists missing from the JSON arrive as null and are replaced, so the join below has
            // something to enumerate.
            if(scheme.Colors == null)
                scheme.Colors = new List<ColorLineDTO>();
            if(scheme.Palette == null)
                scheme.Palette = new List<PaletteColorDTO>();
            // Keyed by DTO reference, so every parsed line keeps its own entry even when two lines
            // hold identical values.
            var dict = scheme.Colors.ToDictionary(x => x, x => false);
            var markedColors =
                from c in scheme.Colors
                join p in scheme.Palette on c.Color equals p.ColorName
                select c;
            foreach(var line in markedColors) {
                dict[line] = true;
            }
            // Lines are rebuilt from the dictionary entries, each carrying its palette flag and
            // marked as neither new nor modified.
            return ColorScheme.Empty.Update(
                theme: scheme.Theme,
                baseTheme: scheme.BaseTheme,
                templateFolder: scheme.TemplatesFolder,
                guid: scheme.Guid,
                palette: scheme.Palette?.Select(x => PaletteColor.Empty.Update(x.Color, x.ColorName)).ToImmutableList(),
                colors: dict.Select(x => ColorLine.Empty.Update(file: x.Key.File, path: x.Key.Path, color: x.Key.Color, isNew: false, isModified: false, isPalette: x.Value)).ToImmutableList());
        }
        public static string Serialize(ColorScheme scheme) {
            // Null properties, including the lists emptied to null by the DTO, are left out of the
            // JSON.
            var settings = new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore };
            var dto = new ColorSchemeDTO(scheme);
            return JsonConvert.SerializeObject(dto, Formatting.Indented, settings);
        }
    }
    [DataContract]
    public class ColorsContainer {
        [DataMember]
        public string Theme { get; set; }
        [DataMember]
        public string BaseTheme { get; set; }
        [DataMember]
        public string Guid { get; set; }
        [DataMember]
        public ColorLineDTO[] Colors { get; set; }
        [DataMember]
        public PaletteColorDTO[] Palette { get; set; }
    }
}
