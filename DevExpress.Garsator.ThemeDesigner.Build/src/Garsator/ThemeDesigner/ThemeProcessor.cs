/*
 * Reads, marks and rewrites XAML theme resource files so their colors can be pulled into a color
 * scheme and written back. Marking adds cs:id and cs:Key attributes to colors, gradient brushes
 * and unkeyed styles. It also adds the namespace declarations that make those attributes
 * ignorable, so each color gets a stable XPath. Extraction turns every color-bearing element or
 * attribute into a ColorLine of file, relative XPath and value; Apply goes the other way,
 * resolving palette names and writing each line's value to the node its XPath selects, optionally
 * tagging elements with source-position info. Other helpers rename a base theme to a derived one
 * in paths and markup, merge schemes and build index-coded schemes, while an instance only carries
 * the name tables GetNameType consults during position markup.
 */
using DevExpress.ThemeDesigner.Themes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.XPath;
using DevExpress.Build.Core.Utils;
using DevExpress.Garsator.ThemeDesigner.Utils;
using DevExpress.Utils.Utils;
using System.Xml.Linq;
using System.IO;
using DevExpress.Build.XamlResourceProcessing.XamlProcessors;
using DevExpress.Garsator.ThemeDesigner.FastThemeProcessor;
using Xaml = DevExpress.Garsator.ThemeDesigner.FastThemeProcessor.Xaml;

namespace DevExpress.Garsator.ThemeDesigner {
    public class ThemeProcessor {
        public const string csPrefix = "cs";
        /// <summary>
        /// Namespace URI bound to the cs prefix; SetNamespaces lists that prefix in mc:Ignorable so
        /// XAML readers that honour markup compatibility skip the cs:id and cs:Key attributes.
        /// </summary>
        public const string csNamespace = "colorscheme_ignorable_uri";
        public const string mcPrefix = "mc";
        public const string xPrefix = "x";
        public const string mcValue = "http://schemas.openxmlformats.org/markup-compatibility/2006";
        public const string xNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
        /// <summary>
        /// Core namespace that MarkupThemeStructure and Apply declare under uniqueXmlnsCorePrefix
        /// before attaching position attributes to Dependency elements.
        /// </summary>
        public const string xmlnsCoreValue = "http://schemas.devexpress.com/winfx/2008/xaml/core";
        public const string wpfNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        /// <summary>
        /// Names that receive a XamlPositionInfo string: the core-namespace attached property for
        /// Dependency elements, a plain attribute for NonDependency elements, and a Setter property
        /// for styles.
        /// </summary>
        public const string XamlPositionPropertyName = "BlendHelper2.ThemeInfo";
        public const string XamlPositionNonDependencyPropertyName = "ThemeInfo";
        public const string XamlPositionStylePropertyName = "BlendHelper2.StyleInfo";
        /// <summary>
        /// Must match the literal prefix written into the Setter Property value in
        /// MarkupFileThemeStructure; changing one without the other leaves the setter pointing at
        /// an undeclared prefix.
        /// </summary>
        const string uniqueXmlnsCorePrefix = "dxcore_unique_xmlns";

        static readonly XNamespace cs = csNamespace;
        static readonly XNamespace x = xNamespace;
        /// <summary>
        /// cs:id holds the generated tag_NNNN identifier and cs:Key copies a style's TargetType;
        /// either one makes an element count as already marked.
        /// </summary>
        static readonly XName csName = cs + "id";
        static readonly XName csKey = cs + "Key";
        static readonly XName xKey = x + "Key";
        static readonly string csNameString = "cs:id";
        static readonly string xKeyString = "x:Key";
        static readonly string xNameString = "x:Name";

        /// <summary>
        /// Both separators, so folder splitting works on paths written with either slash.
        /// </summary>
        static readonly char[] separators = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
        public static readonly string ColorSchemeFolder = "ColorScheme";
        /// <summary>
        /// First byte of every index-coded color built by СalcIndexedColor, and part of the data
        /// its checksum covers.
        /// </summary>
        const byte ColorIndexId = 0x1D;
        /// <summary>
        /// Captures the part between "devexpress.garsator.themes." and a ".vNN." version suffix,
        /// case-insensitively.
        /// </summary>
        static readonly Regex GetThemeNameFromDXThemeRegex = new Regex(@"devexpress\.garsator\.themes\.(?<name>..+)\.v\d\d\.\d*", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        static readonly XNamespace mc = mcValue;
        static readonly XName mcIgnorable = mc + "Ignorable";
        static readonly string s_ContextColor = "ContextColor";
        /// <summary>
        /// Prefix marking a color value as a palette reference: GetColorType classifies such values
        /// as Palette and GetColorLine strips the prefix and sets the palette flag.
        /// </summary>
        public static readonly string PalettePrefix = "$";
        /// <summary>
        /// Created lazily by GetKnownColorHandler and reused for every named-color lookup.
        /// </summary>
        static Func<string, object> getKnownColorHandler;

        /// <summary>
        /// Both name-based overloads build a cloner for the source project and delegate to it; they
        /// differ only in calling Clone or CloneForImport.
        /// </summary>
        public static void CloneTheme(string sourceProject, string targetThemeDir, string targetThemeName, bool updateOutputPath,
            bool removeAssemblyKeyFile, string assemblyGuid, bool removeBuildStep = false) {
            var themeCloner = new ThemeProcessorThemeCloner(sourceProject);
            themeCloner.Clone(targetThemeDir, targetThemeName, updateOutputPath, removeAssemblyKeyFile, assemblyGuid, removeBuildStep, false);
        }

        public static void CloneForImport(string sourceProject, string targetThemeDir, string targetThemeName, bool updateOutputPath,
            bool removeAssemblyKeyFile, string assemblyGuid, bool removeBuildStep = false) {
            var themeCloner = new ThemeProcessorThemeCloner(sourceProject);
            themeCloner.CloneForImport(targetThemeDir, targetThemeName, updateOutputPath, removeAssemblyKeyFile, assemblyGuid, removeBuildStep, false);
        }

        /// <summary>
        /// Clones driven by a ColorScheme rather than a bare target name; clrxPath and shortPaths
        /// are passed straight to the cloner.
        /// </summary>
        public static void CloneTheme(string sourceProject, string targetThemeDir, ColorScheme colorScheme, bool updateOutputPath, bool removeAssemblyKeyFile, bool removeBuildSteps = false, string clrxPath = null, bool shortPaths = false) {
            var themeCloner = new ThemeProcessorThemeCloner(sourceProject);
            themeCloner.Clone(targetThemeDir, colorScheme, updateOutputPath, removeAssemblyKeyFile, removeBuildSteps, clrxPath, shortPaths);
        }
        /// <summary>
        /// Returns the Theme of a serialized scheme file, or null when no file exists at that path.
        /// </summary>
        public static string GetColorSchemeName(string colorScheme) {
            if(File.Exists(colorScheme)) {
                ColorScheme scheme = ColorSchemeSerializer.Deserialize(File.ReadAllText(colorScheme));
                return scheme.Theme;
            }
            return null;
        }
        /// <summary>
        /// Replaces every whole-word, case-insensitive occurrence of the base theme name; with base
        /// Sample and scheme Blue, Themes\Sample\Brushes.xaml becomes Themes\Blue\Brushes.xaml. The
        /// name is used as a regular-expression pattern as given.
        /// </summary>
        public static string CalcColorSchemeFilePath(string sourcePath, string baseThemeName, string colorSchemeName) {
            Regex regex = new Regex(string.Format("\\b{0}\\b", baseThemeName), RegexOptions.IgnoreCase);
            return regex.Replace(sourcePath, colorSchemeName);
        }
        /// <summary>
        /// Matches the theme name, and also the templates folder name when one is given, as whole
        /// words in any case; MaterializeColorScheme replaces either with the new theme.
        /// </summary>
        public static Regex CreateRenameThemeFolderRegex(string theme, string templatesFolder) {
            if(string.IsNullOrEmpty(templatesFolder))
                return new Regex(string.Format("(\\b{0}\\b)", theme), RegexOptions.IgnoreCase);
            return new Regex(string.Format("(\\b{0}\\b)|(\\b{1}\\b)", theme, templatesFolder), RegexOptions.IgnoreCase);
        }
        public static Regex CreateRenameThemeFileRegex(string name) {
            return new Regex(string.Format("\\b{0}.xaml", name), RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// Matches ThemeName=&lt;theme&gt; with an optional leading comma plus whitespace and an
        /// optional trailing comma, so RemoveThemeName drops the whole argument: ResourceKey=Foo,
        /// ThemeName=Blue becomes ResourceKey=Foo.
        /// </summary>
        public static Regex CreateRemoveThemeNameRegex(string theme) {
            return new Regex(string.Format("(,?\\s+|)ThemeName={0}(,?|,\\r\\n)", theme), RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// Collects the colors of the project's XAML files, skipping generic files and ColorScheme
        /// folders other than this scheme's templates folder, into a fresh scheme whose base theme
        /// comes from the project's assembly name.
        /// </summary>
        public static ColorScheme CreateColorScheme(string csproj, string colorSchemeName, string templatesFolder = null) {
            if(string.IsNullOrEmpty(colorSchemeName))
                throw new ArgumentNullException("colorSchemeName should be specified.");
            string root = Path.GetDirectoryName(csproj);
            string templates = GetTemplatesFolder(colorSchemeName, templatesFolder);
            string[] files = GetXamlFiles(csproj, templates);
            List<ColorLine> colors = CreateColors(root, files);
            return ColorScheme.Empty.Update(colorSchemeName, CalcBaseThemeName(csproj), null, templatesFolder, null, null, colors.ToImmutableList());
        }
        /// <summary>
        /// The base scheme must be the one named by colorScheme.BaseTheme unless that is empty;
        /// null color lists count as empty, and the identity fields all come from colorScheme.
        /// </summary>
        public static ColorScheme MergeColorSchemes(ColorScheme colorScheme, ColorScheme baseColorScheme) {
            ValidateColorSchemes(colorScheme, baseColorScheme);
            var colorsA = colorScheme.Colors ?? ImmutableList<ColorLine>.Empty;
            var colorsB = baseColorScheme.Colors ?? ImmutableList<ColorLine>.Empty;
            return ColorScheme.Empty.Update(colorScheme.Theme, colorScheme.BaseTheme, null, colorScheme.TemplatesFolder, colorScheme.Guid,
                MergePalettes(colorScheme.Palette, baseColorScheme.Palette), MergeColors(colorsA, colorsB));
        }
        /// <summary>
        /// Union keeps the first of any entries the palette comparer treats as equal, so the
        /// derived scheme's entry wins over the base one; the result is sorted by ColorName.
        /// </summary>
        static ImmutableList<PaletteColor> MergePalettes(ImmutableList<PaletteColor> colorSchemePalette, ImmutableList<PaletteColor> baseColorSchemePalette) {
            colorSchemePalette = colorSchemePalette ?? ImmutableList<PaletteColor>.Empty;
            baseColorSchemePalette = baseColorSchemePalette ?? ImmutableList<PaletteColor>.Empty;
            return colorSchemePalette.Union(baseColorSchemePalette, PaletteColorEqualityComparer.Instance).OrderBy(x => x.ColorName).ToImmutableList();
        }
        /// <summary>
        /// Turns a scheme built against a templates folder into one addressed by the new theme's
        /// own paths. Lines split into three groups: files inside the templates folder, files that
        /// once renamed match a renamed template, and everything else. Each group's File is
        /// rewritten by the matching cloner routine, the groups are recombined, cs:id suffixes are
        /// trimmed from the paths and the templates folder is cleared.
        /// </summary>
        public static ColorScheme MaterializeColorScheme(string csProjPath, ColorScheme colorScheme) {
            string baseTheme = colorScheme.BaseTheme;
            string newTheme = colorScheme.Theme;
            var templatesFolder = GetTemplatesFolder(newTheme, colorScheme.TemplatesFolder);
            // Only project files whose path contains \<templatesFolder>\ count as templates.
            var templates = GetXamlFiles(csProjPath, templatesFolder).Where(x => ContainTemplatesFolder(x, templatesFolder)).ToArray();
            var renameFolderRegex = CreateRenameThemeFolderRegex(baseTheme, templatesFolder);
            // Keyed by the renamed path so non-templated lines can be matched by lookup; Distinct
            // keeps ToDictionary from throwing when two templates rename to the same path.
            var templateFiles = templates.Select(x => renameFolderRegex.Replace(x, newTheme)).Distinct().ToDictionary(x => x, x => x);
            var allColorLines = colorScheme.Colors;
            // templated files
            var templatedColors = allColorLines.Where(x => ContainTemplatesFolder(x.File, templatesFolder)).ToList();
            // non-templated files
            var nonTemplatedColors = allColorLines.Except(templatedColors).Where(x => templateFiles.ContainsKey(renameFolderRegex.Replace(x.File, newTheme))).ToList();
            // struct resources
            var structResources = allColorLines.Except(templatedColors.Union(nonTemplatedColors, ColorLineEqualityComparer.Instance), ColorLineEqualityComparer.Instance).ToImmutableList();
            Func<string, string> renameFolder = x => renameFolderRegex.Replace(x, newTheme);
            for(int index = 0; index < templatedColors.Count; index++) {
                // The callbacks do nothing; only the returned path is stored back into the line.
                templatedColors[index] = templatedColors[index].Update(ThemeProcessorThemeCloner.ProcessTemplatedXamlFile(templatedColors[index].File, baseTheme, newTheme, templatesFolder, (x1, x2) => { }, renameFolder));
            }
            for(int index = 0; index < nonTemplatedColors.Count; index++) {
                nonTemplatedColors[index] = nonTemplatedColors[index].Update(ThemeProcessorThemeCloner.ProcessNonTemplatedXamlFile(nonTemplatedColors[index].File, baseTheme, newTheme, (x1, x2) => { }));
            }
            ImmutableList<ColorLine> structResColors = ImmutableList<ColorLine>.Empty;
            foreach(var r in structResources)
                structResColors = structResColors.Add(r.Update(ThemeProcessorThemeCloner.ProcessFile(r.File, baseTheme, newTheme, (x1, x2) => { }, null, null)));

            // Inserting non-templated lines at 0 and then templated lines at 0 yields the order
            // templated, non-templated, remaining.
            colorScheme = colorScheme.Update(colors: structResColors.InsertRange(0, nonTemplatedColors).InsertRange(0, templatedColors));

            var colors = colorScheme.Colors;
            // Trims anything after the numeric part of a cs:id inside the XPath, so
            // [@cs:id='Color_0003_abc'] becomes [@cs:id='Color_0003'] and paths stop carrying
            // suffixes such as the GUIDs SetCsNameAttribute can append.
            Regex regex = new Regex(@"\[@cs:id='(.*?_[0-9]+)(_.*?)?'\]");
            // The loop enumerates the list captured before the first Replace; each Replace builds
            // a new immutable list that is assigned back to colors.
            foreach(var color in colors) {
                colors = colors.Replace(color, color.Update(path: regex.Replace(color.Path, m => $@"[@cs:id='{m.Groups[1].Value}']")));
            }
            colorScheme = colorScheme.Update(colors: colors);
            return colorScheme.Update(theme: colorScheme.Theme, templateFolder: "");
        }
        /// <summary>
        /// Drops the palette and replaces every color with a code derived from the line's position
        /// in Colors, keeping File and Path, so reordering the list changes every code.
        /// </summary>
        public static ColorScheme CreateIndexedColorScheme(ColorScheme colorScheme) {
            return colorScheme.Update(palette: ImmutableList<PaletteColor>.Empty, colors: CalcIndexedColorLines(colorScheme));
        }
        /// <summary>
        /// Ordinal, case-sensitive suffix test on the whole string.
        /// </summary>
        public static bool IsTemplatesFolder(string file) {
            return file.EndsWith(ColorSchemeFolder);
        }
        /// <summary>
        /// True when any path segment ends with ColorScheme, e.g.
        /// Themes\BlueColorScheme\Brushes.xaml.
        /// </summary>
        public static bool ContainsTemplatesFolder(string file) {
            return file.Split(separators, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault(d => d.EndsWith(ColorSchemeFolder)) != null;
        }

        static ImmutableList<ColorLine> CalcIndexedColorLines(ColorScheme colorScheme) {
            var result = new List<ColorLine>(colorScheme.Colors.Count);
            for(int i = 0; i < colorScheme.Colors.Count; i++) {
                result.Add(CalcIndexedColorLine(colorScheme.Colors[i], i));
            }
            return result.ToImmutableList();
        }
        static ColorLine CalcIndexedColorLine(ColorLine colorLine, int index) {
            return ColorLine.Empty.Update(colorLine.File, colorLine.Path, СalcIndexedColor(index));
        }
        /// <summary>
        /// Packs ColorIndexId, a zero byte and the index's low 16 bits (high byte first), runs Crc8
        /// over the four bytes and prints the first byte, the checksum and the two index bytes.
        /// Index 300 gives bytes 1D 00 01 2C and the text #1D??012C with ?? the checksum; index
        /// 65536 encodes like 0, and negative indices give an empty string.
        /// </summary>
        static string СalcIndexedColor(int index) {
            if(index < 0)
                return string.Empty;
            byte[] data = new byte[4];
            data[0] = ColorIndexId;
            data[1] = 0;
            data[2] = (byte)(index >> 8 & byte.MaxValue);
            data[3] = (byte)(index & byte.MaxValue);
            var crc8 = DevExpress.Build.XamlResourceProcessing.XamlProcessors.Crc8.Calc(data);
            // The zero byte only feeds the checksum; its slot in the output holds the CRC, so the
            // result has the eight hex digits GetColorType treats as a color code.
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", new object[] { data[0], crc8, data[2], data[3] });
        }
        static void ValidateColorSchemes(ColorScheme colorScheme, ColorScheme baseColorScheme) {
            if(!string.IsNullOrEmpty(colorScheme.BaseTheme) && colorScheme.BaseTheme != baseColorScheme.Theme)
                throw new ArgumentException("The " + nameof(colorScheme.BaseTheme) + " property should reference the base color scheme.");
        }
        /// <summary>
        /// HashSet.UnionWith keeps elements already present, so wherever the comparer finds a match
        /// the derived scheme's line stays and the base line is dropped.
        /// </summary>
        static ImmutableList<ColorLine> MergeColors(ImmutableList<ColorLine> colors, ImmutableList<ColorLine> baseColors) {
            var set = new HashSet<ColorLine>(new ColorSchemePathColorSchemeEqualityComparer());
            set.UnionWith(colors);
            set.UnionWith(baseColors);
            return set.ToImmutableList();
        }
        /// <summary>
        /// Folder regex first, then file-name regex, both replaced by the new theme name.
        /// </summary>
        public static string RenamePath(string path, string theme, Regex replaceFolder, Regex replaceFileName) {
            var tempPath = replaceFolder.Replace(path, theme);
            return replaceFileName.Replace(tempPath, theme);
        }
        /// <summary>
        /// Starts from the file name without extension and, when the project file exists, prefers
        /// its AssemblyName; any failure reading the project keeps the file name. The result then
        /// goes through GetThemeNameFromAssembly.
        /// </summary>
        public static string CalcBaseThemeName(string path) {
            string value = Path.GetFileNameWithoutExtension(path);
            if(File.Exists(path)) {
                try {
                    CsProj csproj = new CsProj(path);
                    value = csproj.AssemblyName != null ? csproj.AssemblyName.Value : value;
                } catch {
                }
            }
            return GetThemeNameFromAssembly(value);
        }
        /// <summary>
        /// For devexpress.garsator.themes.Sample followed by .v, two digits and a dot, returns
        /// Sample; names that do not match come back unchanged.
        /// </summary>
        static string GetThemeNameFromAssembly(string assemblyName) {
            Match m = GetThemeNameFromDXThemeRegex.Match(assemblyName);
            if(m.Success)
                return m.Groups["name"].Value;
            return assemblyName;
        }

        /// <summary>
        /// Appends ColorScheme unless already present, using the explicit folder when given and the
        /// scheme name otherwise: Blue gives BlueColorScheme, while BlueColorScheme stays as is.
        /// </summary>
        public static string GetTemplatesFolder(string colorSchemeName, string templatesFolder) {
            if(string.IsNullOrEmpty(templatesFolder)) {
                if(!colorSchemeName.EndsWith(ColorSchemeFolder))
                    return string.Format("{0}{1}", colorSchemeName, ColorSchemeFolder);
                return colorSchemeName;
            }
            if(!templatesFolder.EndsWith(ColorSchemeFolder))
                return string.Format("{0}{1}", templatesFolder, ColorSchemeFolder);
            return templatesFolder;
        }

        /// <summary>
        /// Requires backslashes on both sides and compares case-sensitively, so a forward-slash
        /// path never matches.
        /// </summary>
        public static bool ContainTemplatesFolder(string path, string templatesFolder) {
            return path.Contains(string.Format("\\{0}\\", templatesFolder));
        }

        /// <summary>
        /// Result of GetNameType; decides how MarkupFileThemeStructure attaches position info to an
        /// element.
        /// </summary>
        public enum MarkupNameType { Dependency, NonDependency, Style, Unknown }
        /// <summary>
        /// Marks every XAML file the project lists outside ColorScheme folders, writing back only
        /// files that gained marks.
        /// </summary>
        public static void Markup(string csproj, bool generateGuids = false) {
            string root = Path.GetDirectoryName(csproj);
            string[] files = GetXamlFiles(csproj);
            MarkupFiles(root, files, generateGuids);
        }
        static void MarkupFiles(string root, string[] paths, bool generateGuids) {
            foreach(string p in paths)
                MarkupFileOnDisk(Path.Combine(root, p), generateGuids);
        }
        /// <summary>
        /// Declares mc and cs before marking so the new cs attributes have a bound prefix; the file
        /// is saved only when MarkupElements reports new marks, and added declarations alone do not
        /// trigger a save.
        /// </summary>
        public static void MarkupFileOnDisk(string path, bool generateGuids) {
            XDocument doc = LoadXDocument(path, File.ReadAllText(path));
            SetNamespaces(doc);
            if(MarkupElements(doc, generateGuids))
                SaveXaml(doc, path);
        }
        /// <summary>
        /// Parses with line info, declares the core namespace under uniqueXmlnsCorePrefix and,
        /// unless markupPositionInfo is false, stamps each element of the Xaml wrapper with its
        /// original line and column; colors are left untouched.
        /// </summary>
        public static string MarkupThemeStructure(string content, string path, ColorScheme colorScheme, ThemeProcessor processor, bool markupPositionInfo = true) {
            XDocument doc = ParseXDocument(content);
            var xaml = new Xaml(path, doc);
            xaml.AddNamespace(XNamespace.Xmlns + uniqueXmlnsCorePrefix, xmlnsCoreValue);
            if(markupPositionInfo) {
                foreach(XElement element in xaml.Elements) {
                    MarkupFileThemeStructure(element, path, processor);
                }
            }
            return FileHelper.FormatXaml(doc);
        }
        /// <summary>
        /// Position info is the element's line and column from parsing, so it is only meaningful
        /// for documents loaded with SetLineInfo, as ParseXDocument does. Elements of Unknown type
        /// are left unchanged.
        /// </summary>
        static void MarkupFileThemeStructure(XElement element, string path, ThemeProcessor processor) {
            if(element == null)
                return;
            IXmlLineInfo info = element;
            XamlPositionInfo positionInfo = new XamlPositionInfo(path, info.LineNumber, info.LinePosition);
            MarkupNameType type = processor.GetNameType(element.Name.LocalName);
            if(type == MarkupNameType.Dependency) {
                XNamespace xmlnsCore = xmlnsCoreValue;
                element.SetAttributeValue(xmlnsCore + XamlPositionPropertyName, positionInfo.ToString());
            } else if(type == MarkupNameType.NonDependency) {
                element.SetAttributeValue(XamlPositionNonDependencyPropertyName, positionInfo.ToString());
            } else if(type == MarkupNameType.Style) {
                // Styles get a Setter in the WPF presentation namespace instead of an attribute,
                // placed before the first direct Setter child, else first inside a Style.Setters
                // element, else as the style's first child.
                XNamespace ns = wpfNamespace;
                XElement e = new XElement(ns + "Setter");
                e.SetAttributeValue("Property", "dxcore_unique_xmlns:" + XamlPositionStylePropertyName);
                e.SetAttributeValue("Value", positionInfo.ToString());
                XElement setter = element.Nodes().OfType<XElement>().FirstOrDefault(x => x.Name.LocalName == "Setter");
                if(setter != null) {
                    setter.AddBeforeSelf(e);
                } else {
                    XElement setters = element.Nodes().OfType<XElement>().FirstOrDefault(x => x.Name.LocalName == "Style.Setters");
                    if(setters != null)
                        setters.AddFirst(e);
                    else
                        element.AddFirst(e);
                }
            }
        }
        /// <summary>
        /// Marks without saving and returns the formatted text; unlike ParseXDocument this parse
        /// keeps no whitespace or line info.
        /// </summary>
        public static string MarkupFile(string content) {
            XDocument doc = XDocument.Parse(content);
            SetNamespaces(doc);
            MarkupElements(doc, false);
            return FormatDocument(doc);
        }
        /// <summary>
        /// Returns an empty string for a missing file instead of throwing.
        /// </summary>
        public static string FormatFile(string path) {
            if(!File.Exists(path))
                return string.Empty;
            XDocument doc = XDocument.Load(path);
            return FormatDocument(doc);
        }
        static string FormatDocument(XDocument doc) {
            FileHelper.AddLineBreaks(doc, true);
            return FileHelper.FormatXaml(doc);
        }
        /// <summary>
        /// A call with only the project path binds to this overload rather than the one with an
        /// optional flag; both mark without GUIDs.
        /// </summary>
        public static void Markup(string csproj) {
            string root = Path.GetDirectoryName(csproj);
            string[] files = GetXamlFiles(csproj);
            MarkupFiles(root, files, false);
        }
        /// <summary>
        /// Same steps as MarkupFile, but also returns whether any element was newly marked.
        /// </summary>
        public static ( bool, string ) MarkupFile2(string content, bool generateGuids) {
            XDocument doc = XDocument.Parse(content);
            SetNamespaces(doc);
            bool result = MarkupElements(doc, generateGuids);
            FileHelper.AddLineBreaks(doc, true);
            return (result, FileHelper.FormatXaml(doc));
        }
        static void SaveXaml(XDocument doc, string path) {
            FileHelper.EnsureWriteable(path);
            FileHelper.SaveXaml(doc, path);
        }
        /// <summary>
        /// Each query is turned into a list before marking; otherwise the Any checks would rerun
        /// the lazy queries after the new attributes were added and find nothing unmarked. Returns
        /// true when any brush, color or style gained a mark.
        /// </summary>
        static bool MarkupElements(XDocument doc, bool generatGuids) {
            var gradientBrushes = GetUnmarkedGradientBrushes(doc).ToList();
            SetCsNameAttribute(gradientBrushes, generatGuids);
            var colors = GetUnmarkedColors(doc).ToList();
            SetCsNameAttribute(colors, generatGuids);
            var styles = GetUnmarkedStyles(doc).ToList();
            SetTargetTypeAttributes(styles);
            return gradientBrushes.Any() || colors.Any() || styles.Any();
        }
        /// <summary>
        /// Only direct children of the root named Style without x:Key are candidates, and only
        /// those ProcessMarkedElement does not already treat as marked.
        /// </summary>
        public static IEnumerable<XElement> GetUnmarkedStyles(XDocument doc) {
            IEnumerable<XElement> styles = GetStyleElementWithoutKey(doc);
            return GetUnmarkedElements(styles);
        }
        public static IEnumerable<XElement> GetUnmarkedColors(XDocument doc) {
            IEnumerable<XElement> colors = GetColorElements(doc);
            return GetUnmarkedElements(colors);
        }
        public static IEnumerable<XElement> GetUnmarkedGradientBrushes(XDocument doc) {
            IEnumerable<XElement> gradientBrushes = GetGradientBrushes(doc);
            return GetUnmarkedElements(gradientBrushes);
        }

        /// <summary>
        /// Styles without TargetType stay unmarked.
        /// </summary>
        static void SetTargetTypeAttributes(IEnumerable<XElement> elements) {
            foreach(XElement element in elements) {
                XAttribute targetType = element.Attribute("TargetType");
                if(targetType == null)
                    continue;
                element.SetAttributeValue(csKey, targetType.Value);
            }
        }
        /// <summary>
        /// For each element, gathers the cs:id values already used under its top-level ancestor and
        /// keeps only their first two underscore-separated parts, so suffixes are ignored. It then
        /// assigns the lowest free tag_NNNN: with Color_0000 and Color_0001 taken, the next Color
        /// gets Color_0002. Ids are recomputed per element, so earlier assignments in the same call
        /// count, and Count + 1 tries always reach a free index.
        /// </summary>
        static void SetCsNameAttribute(IEnumerable<XElement> elements, bool generateGuids) {
            foreach(var element in elements) {
                var parent = FindFirstLevelNode(element);
                var codedElements = GetMarkedElements(parent.Descendants());
                var codedElementsNames = codedElements.Select(GetCsNameValue)
                    .Where(x => !string.IsNullOrEmpty(x)).Select(x => string.Join("_", x.Split('_').Take(2))).Distinct().ToList();
                string tag = element.Name.LocalName;
                for(int index = 0; index < codedElementsNames.Count + 1; index++) {
                    string postfix = "";
                    // With generateGuids each attempt builds a new suffix; only the stored value
                    // carries it, and the free-name check uses the unsuffixed part.
                    if(generateGuids)
                        postfix = "_" + Guid.NewGuid();
                    string value = $"{tag}_{index:D4}";
                    if(!codedElementsNames.Contains(value)) {
                        element.SetAttributeValue(csName, value + postfix);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Walks up to the ancestor directly below the root; for the root itself the root is
        /// returned.
        /// </summary>
        static XElement FindFirstLevelNode(XElement element) {
            XElement first = element;
            XElement result = first;
            while(first.Parent != null) {
                result = first;
                first = first.Parent;
            }
            return result;
        }
        /// <summary>
        /// An element counts as marked if it has x:Key and no keyed ancestor, or has cs:Key, or has
        /// a cs:id. The x and cs prefixes are resolved from the element's scope; when one is not
        /// declared, an unprefixed Key attribute is read instead.
        /// </summary>
        static bool ProcessMarkedElement(XElement element) {
            string xKeyString = GetXKeyValue(element);
            if(!string.IsNullOrEmpty(xKeyString)) {
                // A keyed element nested inside another keyed element does not count as marked on
                // its key alone and falls through to the cs checks.
                XElement parent = element.Ancestors().FirstOrDefault(x => !string.IsNullOrEmpty(GetXKeyValue(x)));
                if(parent == null)
                    return true;
            }
            string csKeyValue = GetCsKeyValue(element);
            if(!string.IsNullOrEmpty(csKeyValue))
                return true;
            string valueBeginningFromTag = GetCsNameValue(element);
            if(!string.IsNullOrEmpty(valueBeginningFromTag))
                return true;
            return false;
        }
        static IEnumerable<XElement> GetUnmarkedElements(IEnumerable<XElement> elements) {
            return elements.Where(e => !ProcessMarkedElement(e));
        }
        static IEnumerable<XElement> GetMarkedElements(IEnumerable<XElement> elements) {
            return elements.Where(ProcessMarkedElement);
        }
        /// <summary>
        /// Elements owning a color attribute plus Color and SolidColorBrush elements with text; an
        /// element with several color attributes appears once per attribute.
        /// </summary>
        static IEnumerable<XElement> GetColorElements(XDocument doc) {
            return GetInnerColorAttributes(doc).Select(e => e.Parent).Concat(GetSingleColorElements(doc));
        }
        /// <summary>
        /// A brush is any element with a child whose name contains .GradientStops, or any element
        /// other than such a property element that has GradientStop children directly.
        /// </summary>
        static IEnumerable<XElement> GetGradientBrushes(XDocument doc) {
            return doc.Descendants().Where(e => {
                var children = e.Elements().Select(child => child.Name.LocalName).ToList();
                if(children.Any(name => name.Contains(".GradientStops")))
                    return true;
                if(!e.Name.LocalName.Contains(".GradientStops") && children.Contains("GradientStop"))
                    return true;
                return false;
            });
        }
        /// <summary>
        /// Declares mc and cs on the root and makes sure cs is listed in mc:Ignorable: an existing
        /// value d becomes d cs, and a value already containing cs is left alone.
        /// </summary>
        static void SetNamespaces(XDocument doc) {
            doc.Root.SetAttributeValue(XNamespace.Xmlns + mcPrefix, mcValue);
            doc.Root.SetAttributeValue(XNamespace.Xmlns + csPrefix, csNamespace);
            XAttribute ignorable = doc.Root.Attribute(mcIgnorable);
            if(ignorable == null)
                doc.Root.SetAttributeValue(mcIgnorable, csPrefix);
            else {
                if(!ignorable.Value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Contains(csPrefix))
                    ignorable.SetValue(string.Format("{0} {1}", ignorable.Value, csPrefix));
            }
        }

        /// <summary>
        /// Every .xaml source file listed in the project, with no generic or ColorScheme filtering.
        /// </summary>
        public static string[] GetAllXamlFiles(string csproj) {
            return GetXamlFiles(new CsProj(csproj), null, true);
        }
        public static string[] GetXamlFiles(CsProj csproj, string templatesFolder = null, bool allXamls = false) {
            return csproj.SourceFiles.Select(file => file.Value).Where(x => ValidateXamlFile(x, templatesFolder, allXamls)).ToArray();
        }
        public static string[] GetXamlFiles(string csproj, string templatesFolder = null) {
            return GetXamlFiles(new CsProj(csproj), templatesFolder, false);
        }
        /// <summary>
        /// Outside allXamls mode a file needs the .xaml extension and no generic in its path.
        /// Without a templates folder any segment ending in ColorScheme excludes it; with one, a
        /// segment equal to that folder admits it, otherwise ColorScheme segments still exclude it.
        /// </summary>
        static bool ValidateXamlFile(string path, string templatesFolder = null, bool allXamls = false) {
            string lowerPath = path.ToLower();
            if(allXamls && lowerPath.EndsWith(".xaml")) return true;
            bool valid = ValidateXamlFileCore(lowerPath);
            if(!valid)
                return false;
            string[] folder = lowerPath.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            if(string.IsNullOrEmpty(templatesFolder))
                return !folder.Any(x => x.EndsWith(ColorSchemeFolder, StringComparison.InvariantCultureIgnoreCase));
            if(folder.Any(x => string.Compare(x, templatesFolder, StringComparison.InvariantCultureIgnoreCase) == 0))
                return true;
            return !folder.Any(x => x.EndsWith(ColorSchemeFolder, StringComparison.InvariantCultureIgnoreCase));
        }
        public static bool ValidateXamlFileCore(string lowerPath) {
            return Path.GetExtension(lowerPath) == ".xaml" && !lowerPath.Contains("generic");
        }
        public static List<ColorLine> CreateColors(string root, string[] paths) {
            return paths.SelectMany(p => CreateColors(root, p)).ToList();
        }
        /// <summary>
        /// Files whose text begins exactly with the ignore marker comment yield no colors; parse
        /// errors are rethrown with the full path in the message.
        /// </summary>
        public static IEnumerable<ColorLine> CreateColors(string root, string path) {
            string fullPath = Path.Combine(root, path);
            string text = File.ReadAllText(fullPath);
            if(text.StartsWith("<!-- theme designed ignore -->"))
                return Enumerable.Empty<ColorLine>();
            XDocument doc = LoadXDocument(fullPath, text);

            return CreateColorsFromDocument(doc, path);
        }
        public static IEnumerable<ColorLine> CreateColorsFromContent(string content, string path) {
            return CreateColorsAndLineInfosFromContent(content, path).Select(x => x.Item1).ToArray();
        }
        /// <summary>
        /// ToArray runs extraction inside the try, so any parse or XPath failure makes the method
        /// return null instead of throwing. Each tuple carries the shared document and the node the
        /// line came from.
        /// </summary>
        public static IEnumerable<(ColorLine, XDocument, XObject)> CreateColorsAndLineInfosFromContent(string content, string path) {
            try {
                XDocument doc = ParseXDocument(content);

                return CreateColorsAndLineInfosFromDocument(doc, path).Select(p => { var (a, e) = p; return (a, doc, e); }).ToArray();
            } catch { return null; }
        }

        public static IEnumerable<ColorLine> CreateColorsFromDocument(XDocument doc, string path) {
            return CreateColorsAndLineInfosFromDocument(doc, path).Select(x => x.Item1).ToArray();
        }
        /// <summary>
        /// Element colors come first, then attribute colors; the sequence is lazy, so nothing is
        /// computed until it is enumerated.
        /// </summary>
        public static IEnumerable<(ColorLine, XObject)> CreateColorsAndLineInfosFromDocument(XDocument doc, string path) {
            XmlNamespaceManager nsManager = ThemeProcessorXmlHelper.CreateNamespaceManager(doc);
            IEnumerable<(ColorLine, XObject)> singleLines = GetSingleColorElements(doc).Select(x => GetColorLine(path, x, nsManager));
            IEnumerable<(ColorLine, XObject)> pairLines = GetInnerColorAttributes(doc).Select(x => GetColorLine(path, x, nsManager));
            return singleLines.Concat(pairLines);
        }
        /// <summary>
        /// Parses with whitespace and line info, applies the scheme's colors for this path and
        /// returns the formatted text.
        /// </summary>
        public static string Apply(string path, string content, ColorScheme scheme, bool applyThemeStructure = false, ThemeProcessor processor = null) {
            var doc = ParseXDocument(content);
            var xaml = new Xaml(path, doc);
            Apply(xaml, path, scheme, applyThemeStructure, processor);

            return FileHelper.FormatXaml(doc);
        }
        /// <summary>
        /// Lines are matched to this file by case-insensitive comparison of File with path. A color
        /// whose text is a palette ColorName is replaced by that entry's color first, and lines
        /// whose XPath finds no node are dropped without error.
        /// </summary>
        public static void Apply(Xaml xaml, string path, ColorScheme scheme, bool applyThemeStructure, ThemeProcessor processor) {
            var colors = scheme.Colors.Where(x => string.Compare(x.File, path, StringComparison.InvariantCultureIgnoreCase) == 0);
            // ToDictionary throws if two palette entries share a ColorName.
            Dictionary<string, string> palette = scheme.Palette != null ? scheme.Palette.ToDictionary(x => x.ColorName, x => x.Color) : new Dictionary<string, string>();
            IEnumerable<ColorLine> colorsWithPalette = colors.Select(x => ColorLine.Empty.Update(x.File, x.Path, CalcColor(palette, x.Color)));
            // Nodes are resolved before structure markup adds Setter elements and attributes, so
            // the XPaths run against the document as parsed.
            var xObjectColors = colorsWithPalette.Select(x => (line: x, obj: FindColorLineNode(xaml.Doc, x, xaml.Manager))).Where(x => x.obj != null).ToArray();
            if(applyThemeStructure) {
                xaml.AddNamespace(XNamespace.Xmlns + uniqueXmlnsCorePrefix, xmlnsCoreValue);
                foreach(XElement element in xaml.Elements) {
                    MarkupFileThemeStructure(element, path, processor);
                }
            }
            xObjectColors.ForEach(x => ApplyColorLine(x.obj, x.line));
        }
        /// <summary>
        /// Looks the whole color string up as a palette key: with palette Accent mapped to
        /// #FF0078D7, a line holding Accent gets #FF0078D7, while #FFFFFFFF stays as is.
        /// </summary>
        static string CalcColor(Dictionary<string, string> schemePalette, string defaultColor) {
            string value;
            return schemePalette.TryGetValue(defaultColor, out value) ? value : defaultColor;
        }


        /// <summary>
        /// Loads the file from disk with line info and evaluates colorPath relative to the first
        /// element; returns the first match's position, or null when nothing matches or the match
        /// has no line info.
        /// </summary>
        public static XamlPositionInfo FindColorPosition(string file, string colorPath, ColorScheme scheme) {
            var document = XDocument.Load(file, LoadOptions.SetLineInfo);
            XmlNamespaceManager nsManager = ThemeProcessorXmlHelper.CreateNamespaceManager(document);
            XElement root = document.Descendants().First();
            IEnumerable xObjects = (IEnumerable)root.XPathEvaluate(colorPath, nsManager);
            XObject xObject = xObjects.Cast<XObject>().FirstOrDefault();
            var li = xObject as IXmlLineInfo;
            if(li != null)
                return new XamlPositionInfo(file, li.LineNumber, li.LinePosition);
            return null;
        }
        /// <summary>
        /// Returns the first node the path selects, or null; Apply filters out the nulls.
        /// </summary>
        static XObject FindColorLineNode(XDocument doc, ColorLine color, IXmlNamespaceResolver resolver) {
            XElement root = doc.Descendants().First();
            IEnumerable xObjects = (IEnumerable)root.XPathEvaluate(color.Path, resolver);
            XObject foundColorXObject = xObjects.Cast<XObject>().FirstOrDefault();
            return foundColorXObject;
        }
        /// <summary>
        /// An attribute gets the color as its value; an element has its content replaced by the
        /// color text. Other node kinds are ignored.
        /// </summary>
        static void ApplyColorLine(XObject node, ColorLine color) {
            XAttribute attr;
            if((attr = node as XAttribute) != null) {
                attr.SetValue(color.Color);
                return;
            }
            XElement element;
            if((element = node as XElement) != null) {
                element.SetValue(color.Color);
            }

        }
        /// <summary>
        /// Builds a ColorLine from a color element or attribute: a relative XPath from
        /// ThemeProcessorXmlHelper, and the value with a leading $ removed and the palette flag
        /// set, then trimmed. $Accent yields Accent with the flag true; any node that is neither
        /// element nor attribute throws.
        /// </summary>
        static (ColorLine, XObject) GetColorLine(string filePath, XObject obj, XmlNamespaceManager nsManager) {
            XElement element = obj as XElement;
            XAttribute attr = obj as XAttribute;
            if(element == null && attr == null)
                throw new ArgumentException("obj");
            string xPath = element != null ? ThemeProcessorXmlHelper.GetRelativeXPath(element, nsManager) : ThemeProcessorXmlHelper.GetRelativeXPath(attr, nsManager);
            string value = element != null ? element.Value : attr.Value;
            bool isPaletteSource = false;

            if(value.StartsWith(PalettePrefix)) {
                value = value.Substring(1);
                isPaletteSource = true;
            }
            ColorLine color = ColorLine.Empty.Update(filePath, xPath, value.Trim(), isPalette: isPaletteSource);
            var node = ((XObject)element) ?? attr;
            return (color, node);
        }

        /// <summary>
        /// Null when the cs:id attribute is missing or empty.
        /// </summary>
        static string GetCsNameValue(XElement element) {
            string result = "";
            XAttribute attr = element.Attribute(csName);
            result = attr != null ? attr.Value : "";
            return string.IsNullOrEmpty(result) ? null : attr.Value;
        }
        static string GetXKeyValue(XElement element) {
            XNamespace xNameSpace = element.GetNamespaceOfPrefix(xPrefix);
            return GetAttributeValue(element, xNameSpace, "Key");
        }
        static string GetCsKeyValue(XElement element) {
            XNamespace csNameSpace = element.GetNamespaceOfPrefix(csPrefix);
            return GetAttributeValue(element, csNameSpace, "Key");
        }
        static string GetXNameValue(XElement element) {
            XNamespace xNameSpace = element.GetNamespaceOfPrefix(xPrefix);
            return GetAttributeValue(element, xNameSpace, "Name");
        }
        /// <summary>
        /// With a null namespace the unqualified attribute is read; missing or empty values are
        /// returned as null.
        /// </summary>
        static string GetAttributeValue(XElement element, XNamespace ns, string name) {
            XAttribute attribute = ns != null ? element.Attribute(ns + name) : element.Attribute(name);
            return string.IsNullOrEmpty(attribute != null ? attribute.Value : string.Empty) ? null : attribute.Value;
        }
        /// <summary>
        /// Plain parse used for marking and for extraction from disk; failures are rethrown as a
        /// new exception whose message names the file and repeats the original message.
        /// </summary>
        static XDocument LoadXDocument(string path, string text) {
            try {
                return XDocument.Parse(text);
            }
            catch(Exception ex) {
                throw new Exception("\r\nParsing: " + path + "\r\nException:" + ex.Message);
            }
        }
        /// <summary>
        /// Keeps whitespace and line info, which position markup and in-place application rely on;
        /// the rethrown message carries no path.
        /// </summary>
        static XDocument ParseXDocument(string content) {
            try {
                return XDocument.Parse(content, LoadOptions.PreserveWhitespace | LoadOptions.SetLineInfo);
            }
            catch(Exception ex) {
                throw new Exception("\r\nParsing failed: " + "\r\nException:" + ex.Message);
            }
        }

        static IEnumerable<XElement> GetStyleElementWithoutKey(XDocument doc) {
            return doc.Root.Elements().Where(e => e.Name.LocalName == "Style" && !HasValidKey(e));
        }
        /// <summary>
        /// Only presence of x:Key counts, even with an empty value; x is matched here by namespace
        /// URI, not by prefix.
        /// </summary>
        static bool HasValidKey(XElement element) {
            return element.Attribute(xKey) != null;
        }
        /// <summary>
        /// Value is the element's full text content, so whitespace-only elements are skipped.
        /// </summary>
        static IEnumerable<XElement> GetSingleColorElements(XDocument doc) {
            return doc.Descendants().Where(e => (e.Name.LocalName == "Color" || e.Name.LocalName == "SolidColorBrush") && !string.IsNullOrWhiteSpace(e.Value));
        }
        /// <summary>
        /// Scans every attribute of every element; IsValidColor decides which ones hold colors.
        /// </summary>
        static IEnumerable<XAttribute> GetInnerColorAttributes(XDocument doc) {
            return doc.Descendants().SelectMany(e => e.Attributes()).Where(IsValidColor);
        }

        /// <summary>
        /// Binds once, through ReflectionHelper, to the non-public static ColorStringToKnownColor
        /// method of KnownColors in the assembly that defines System.Windows.Media.Color, and
        /// caches the delegate. The type lookup ignores case and throws if the type is absent.
        /// </summary>
        static Func<string, object> GetKnownColorHandler {
            get {
                if(getKnownColorHandler == null)
                    getKnownColorHandler = ReflectionHelper.CreateInstanceMethodHandler<Func<string, object>>(null, "ColorStringToKnownColor", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Static, typeof(System.Windows.Media.Color).Assembly.GetType("System.Windows.Media.KnownColors", true, true), null, null, true);
                return getKnownColorHandler;
            }
        }
        /// <summary>
        /// x:Key and x:Name are excluded so that keys or names that happen to spell a color, such
        /// as Red, are not taken as colors.
        /// </summary>
        static bool IsValidColor(XAttribute attr) {
            if(attr.Name.NamespaceName == xNamespace && attr.Name.LocalName == "Key")
                return false;
            if(attr.Name.NamespaceName == xNamespace && attr.Name.LocalName == "Name")
                return false;
            return GetColorType(attr.Value.Trim()) != ColorType.Unknown;
        }

        /// <summary>
        /// A hash followed by exactly 3, 4, 6 or 8 hex digits.
        /// </summary>
        static readonly Regex colorRgbTypeRegex = new Regex("^#([0-9a-fA-F]{8}|[0-9a-fA-F]{6}|[0-9a-fA-F]{4}|[0-9a-fA-F]{3})$", RegexOptions.Compiled);


        /// <summary>
        /// Pairs a path and a file for lookups that compare both with case-sensitive ordinal
        /// equality.
        /// </summary>
        struct ColorLineKey {
            string path;
            string file;

            public static IEqualityComparer<ColorLineKey> PathFileComparer {
                get; private set;
            }
            static ColorLineKey() {
                PathFileComparer = new PathFileEqualityComparer();
            }
            public string Path { get { return path; } }
            public string File { get { return file; } }
            public ColorLineKey(string path, string file) {
                this.path = path;
                this.file = file;
            }
            sealed class PathFileEqualityComparer : IEqualityComparer<ColorLineKey> {
                public bool Equals(ColorLineKey x, ColorLineKey y) {
                    return string.Equals(x.Path, y.Path) && string.Equals(x.File, y.File);
                }
                public int GetHashCode(ColorLineKey obj) {
                    // Path hash times 397, XOR file hash; a null part contributes 0.
                    return (obj.Path != null ? obj.Path.GetHashCode() : 0) * 397 ^ (obj.File != null ? obj.File.GetHashCode() : 0);
                }
            }
        }
        public enum ColorType { Unknown, Named, Code, Context, ScCode, Palette }
        /// <summary>
        /// Checks run in order: hex code, sc# code, ContextColor prefix in any case, $ palette
        /// prefix, then a WPF known-color name. #FF0000 is Code, sc#1,0,0,0 is ScCode, $Accent is
        /// Palette, Red is Named, and the five-digit #12345 falls through to the known-color
        /// lookup.
        /// </summary>
        public static ColorType GetColorType(string colorString) {
            if(colorRgbTypeRegex.IsMatch(colorString))
                return ColorType.Code;
            if(colorString.StartsWith("sc#", StringComparison.Ordinal))
                return ColorType.ScCode;
            if(colorString.StartsWith(s_ContextColor, System.StringComparison.OrdinalIgnoreCase))
                return ColorType.Context;
            if(colorString.StartsWith(PalettePrefix))
                return ColorType.Palette;
            if(GetKnownColorHandler(colorString).ToString() != "UnknownColor")
                return ColorType.Named;
            return ColorType.Unknown;
        }
        /// <summary>
        /// Parses with whitespace and line info, renames the theme in place and returns the
        /// formatted text.
        /// </summary>
        public static string Format(string path, string inputString, string theme, string colorScheme) {
            XDocument doc = ParseXDocument(inputString);
            var xaml = new Xaml(path, doc);
            Format(xaml, theme, colorScheme);
            return FileHelper.FormatXaml(xaml.Doc);
        }
        /// <summary>
        /// Replaces whole-word, case-insensitive occurrences of theme with colorScheme in
        /// dictionary sources, comments and selected attributes, then strips
        /// ThemeName=&lt;colorScheme&gt; arguments from x:Key values. The stripping runs last, so
        /// it removes the name the earlier steps just wrote.
        /// </summary>
        public static void Format(Xaml xaml, string theme, string colorScheme) {
            Regex sourceThemeNameRegex = new Regex(string.Format("\\b{0}\\b", theme), RegexOptions.IgnoreCase);

            UpdateResourceDictionarySources(xaml, theme, colorScheme, sourceThemeNameRegex);
            UpdateResourceDictionaryExSources(xaml, theme, colorScheme, sourceThemeNameRegex);
            UpdateProductResourceDictionarySources(xaml, theme, colorScheme, sourceThemeNameRegex);
            UpdateComments(xaml, theme, colorScheme, sourceThemeNameRegex);
            UpdateAttributes(xaml, theme, colorScheme, sourceThemeNameRegex);
            UpdateThemeNameStrings(xaml, theme, colorScheme, sourceThemeNameRegex);
        }
        /// <summary>
        /// Collects x:Key attributes containing ThemeName= on elements with non-empty text and
        /// removes the ThemeName argument from each.
        /// </summary>
        static void UpdateThemeNameStrings(Xaml xaml, string theme, string colorScheme, Regex sourceThemeNameRegex) {
            XName xKey = x + "Key";
            IEnumerable<XAttribute> elements = xaml.Elements.Where(e => {
                if(string.IsNullOrEmpty(e.Value))
                    return false;
                XAttribute key = e.Attribute(xKey);
                if(key == null)
                    return false;
                String keyStr = key.Value;
                return keyStr.Contains("ThemeName=");
            }).Select(e => e.Attribute(xKey));
            foreach(XAttribute element in elements) {
                element.Value = RemoveThemeName(element.Value, colorScheme);
            }
        }

        static void UpdateAttributes(Xaml xaml, string theme, string colorScheme, Regex sourceThemeNameRegex) {
            foreach(XAttribute attribute in xaml.Attributes) {
                if(ValidateAttribute(attribute))
                    attribute.Value = ReplaceThemeName(attribute.Value, theme, colorScheme, sourceThemeNameRegex);
            }
        }
        /// <summary>
        /// An attribute is rewritten only when non-empty and either its value contains ThemeName=
        /// or its local name is BasedOn, is Key or contains ThemeName.
        /// </summary>
        static bool ValidateAttribute(XAttribute attribute) {
            return !string.IsNullOrEmpty(attribute.Value) &&
                (attribute.Value.Contains("ThemeName=")
                || attribute.Name.LocalName == "BasedOn" || attribute.Name.LocalName == "Key" || attribute.Name.LocalName.Contains("ThemeName"));
        }

        static void UpdateComments(Xaml xaml, string theme, string colorScheme, Regex sourceThemeNameRegex) {
            foreach(XComment comment in xaml.Comments) {
                if(!string.IsNullOrEmpty(comment.Value))
                    comment.Value = ReplaceThemeName(comment.Value, theme, colorScheme, sourceThemeNameRegex);
            }
        }
        /// <summary>
        /// Each source collection is supplied by the Xaml wrapper; empty values are skipped so only
        /// real references are renamed.
        /// </summary>
        static void UpdateProductResourceDictionarySources(Xaml xaml, string theme, string colorScheme, Regex sourceThemeNameRegex) {
            foreach(XAttribute resourceDictionarySource in xaml.ProductResourceDictionarySources.Where(source => !string.IsNullOrEmpty(source.Value))) {
                resourceDictionarySource.Value = ReplaceThemeName(resourceDictionarySource.Value, theme, colorScheme, sourceThemeNameRegex);
            }
        }

        static void UpdateResourceDictionaryExSources(Xaml xaml, string theme, string colorScheme, Regex sourceThemeNameRegex) {
            foreach(XAttribute resourceDictionaryExSource in xaml.ResourceDictionaryExSources.Where(source => !string.IsNullOrEmpty(source.Value))) {
                resourceDictionaryExSource.Value = ReplaceThemeName(resourceDictionaryExSource.Value, theme, colorScheme, sourceThemeNameRegex);
            }
        }

        static void UpdateResourceDictionarySources(Xaml xaml, string theme, string colorScheme, Regex sourceThemeNameRegex) {
            foreach(XAttribute resourceDictionarySource in xaml.ResourceDictionarySources.Where(source => !string.IsNullOrEmpty(source.Value))) {
                resourceDictionarySource.Value = ReplaceThemeName(resourceDictionarySource.Value, theme, colorScheme, sourceThemeNameRegex);
            }
        }

        static string RemoveThemeName(string input, string theme) {
            Regex regex = CreateRemoveThemeNameRegex(theme);
            return regex.Replace(input, "");
        }

        /// <summary>
        /// Replaces every match of the prebuilt theme regex with the color scheme name.
        /// </summary>
        static string ReplaceThemeName(string input, string theme, string colorScheme, Regex sourceThemeNameRegex) {
            return sourceThemeNameRegex.Replace(input, colorScheme);
        }

        /// <summary>
        /// Name tables filled by the constructor and consulted by GetNameType; LoadTable(true)
        /// fills the dependency table and LoadTable(false) the other one.
        /// </summary>
        DevExpress.Build.XamlResourceProcessing.XamlProcessors.MarkupNamesTable DependencyObjects { get; set; }
        DevExpress.Build.XamlResourceProcessing.XamlProcessors.MarkupNamesTable NonDependencyObject { get; set; }
        public ThemeProcessor() {
            DependencyObjects = new DevExpress.Build.XamlResourceProcessing.XamlProcessors.MarkupNamesTable();
            DependencyObjects.LoadTable(true);
            NonDependencyObject = new DevExpress.Build.XamlResourceProcessing.XamlProcessors.MarkupNamesTable();
            NonDependencyObject.LoadTable(false);
        }
        /// <summary>
        /// Style is checked first, so it wins even if a table lists it; then the dependency table,
        /// then the non-dependency table.
        /// </summary>
        public MarkupNameType GetNameType(string name) {
            if(name == "Style")
                return MarkupNameType.Style;
            if(DependencyObjects.Contains(name))
                return MarkupNameType.Dependency;
            if(NonDependencyObject.Contains(name))
                return MarkupNameType.NonDependency;
            return MarkupNameType.Unknown;
        }
    }
}
