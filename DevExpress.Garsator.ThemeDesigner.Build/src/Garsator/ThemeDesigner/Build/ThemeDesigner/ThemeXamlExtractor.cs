/*
 * Reads per-theme color values out of XAML text and writes them back into it. ExtractColors runs
 * ThemeProcessor's analysis and splits the colors into base entries and theme-prefixed overrides.
 * It then reattaches the overrides to their base properties and groups everything by theme as
 * ColorLine sets. Embed goes the other way: OptimizeSchemes drops theme colors that equal the
 * base, cs is declared ignorable on the root, and each remaining color is written at the node its
 * XPath selects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.XPath;
using DevExpress.ThemeDesigner.Themes;

namespace DevExpress.Garsator.ThemeDesigner.Build.ThemeDesigner {
	public static class ThemeXamlExtractor {
		/// <summary>
		/// Base entries may be element text or an attribute, but theme entries are read only
		/// through attribute.Value, so they must be XAttribute nodes.
		/// </summary>
		static string GetColorValue(XObject node, string theme) {
			var isBase = theme == string.Empty;
			var element = node as XElement;
			var attribute = node as XAttribute;
			if(isBase) {
				if(element != null) return element.Value;
				return attribute.Value;
			} else {
				return attribute.Value;
			}
		}
		/// <summary>
		/// Captures the folder name before "ColorScheme" in a backslash path: for
		/// "Themes\OfficeColorScheme\Brushes.xaml" group 1 is "Office". The folder must sit between
		/// two backslashes.
		/// </summary>
		static Regex BaseThemeNameRegex = new Regex(@"^.*?\\([^\\]+)ColorScheme\\.*?$", RegexOptions.Compiled);
		public static bool IsThemeSpecificPath(string filePath) {
			// Forward slashes are normalized first because the regex only recognizes backslash
			// separators.
			filePath = filePath.Replace("/", @"\");
			return BaseThemeNameRegex.Match(filePath).Success;
		}
		/// <summary>
		/// Drops the first dot-separated segment. When exactly three segments remain, "a.b.c.d"
		/// becomes "b:c.d"; otherwise the rest is rejoined, so "a.b" becomes "b".
		/// </summary>
		static string GetBaseProperty(string derivedProperty) {
			var items = derivedProperty.Split(new[] { '.' }).Skip(1).ToArray();
			if(items.Count() == 3) {
				return items[0] + ":" + items[1] + "." + items[2];
			}
			return String.Join(".", items);
		}
		public static IEnumerable<ColorLineInfo> AnalyzeXaml(string text, string file) {
			var result = ThemeProcessor.CreateColorsAndLineInfosFromContent(text, file).ToArray();
			return result.Select(x => new ColorLineInfo() { Node = x.Item3, Line = x.Item1 });
		}
		/// <summary>
		/// Any exception yields one base-theme group with no colors and IsValid false, so callers
		/// always receive at least one group.
		/// </summary>
		public static (IEnumerable<(string Theme, IEnumerable<ColorLine> Colors)>, bool IsValid) ExtractColorsSafe(string filePath, string text) {
			try {
				var result = ExtractColors(filePath, text).ToArray();
				return (result, true);
			} catch {
				return (
					new (string Theme, IEnumerable<ColorLine> Colors)[] {
						("", Enumerable.Empty<ColorLine>())
					},
					false
				);
			}
		}
		public static IEnumerable<(string Theme, IEnumerable<ColorLine> Colors)> ExtractColors(string filePath, string text) {
			// A null path stays null and skips the theme-folder renaming below.
			filePath = filePath?.Replace("/", @"\");
			Regex regex = XmlUtils.ThemePrefixRx;
			var analysisResult = AnalyzeXaml(text, "");
			// UnderlyingType records where an entry came from: 1 for a base value, 2 for a
			// theme-prefixed one. Duplicate resolution below depends on this order.
			var q = new List<(string Theme, string Property, string RawValue, int UnderlyingType)>();
			foreach (ColorLineInfo item in analysisResult) {
				string property = item.Line.GetProperty("");
				Match m = regex.Match(property);
				// A theme-prefixed property is keyed by its element's XPath plus the base
				// attribute name, so it lines up with the base entry for the same attribute.
				if(m.Success) {
					var theme = m.Groups[1].Value;
					string baseProperty = m.Groups[2].Value;
					var baseItemPath = item.Line.GetElementXPath()+"/@"+GetBaseProperty(property);
					q.Add((theme, baseItemPath, GetColorValue(item.Node, theme).Trim(), 2));
				}
				else {
					q.Add((String.Empty, item.Line.Path, GetColorValue(item.Node, String.Empty).Trim(), 1));
				}
			}
			var directQ = q.Where(x => x.Theme == "").ToArray();
			var allExplicitColors = directQ.Where(x=>x.Property.GetProperty("")=="").ToArray();
			var childrenWithExtensions = q.Where(color => color.Theme != "").GroupBy(color => color.Theme).Select(g => (g.Key, g.ToArray())).ToArray();
			List<(string Theme, string Property, string RawValue, int UnderlyingType)> result = directQ.ToList();
			foreach(var childData in childrenWithExtensions) {
				var child = childData.Key;
				var childColors = childData.Item2;
				var childColorsSet = new HashSet<(string Theme, string Property, string RawValue, int UnderlyingType)>(childColors);
				// Pairs each theme entry written as the cs:x.Color pseudo-attribute with the
				// explicit base color whose path equals that entry's element path.
				var mergePickers = (from attribute in childColors
									let property = attribute.Property.GetProperty("x")
									let isPseudoAttrib = property == "cs:x.Color"
									where isPseudoAttrib
									join bc in allExplicitColors on attribute.Property.GetElementXPath() equals bc.Property
									select (bc, attribute)).ToArray();
				foreach(var t in mergePickers) {
					(string Theme, string Property, string RawValue, int UnderlyingType) explicitColor = t.bc;
					(string Theme, string Property, string RawValue, int UnderlyingType) childPropertyValue = t.attribute;
					// Remove then Add rekeys the theme color to the base entry's path, which is
					// the color it overrides. The set also collapses identical entries.
					childColorsSet.Remove(childPropertyValue);
					childColorsSet.Add((childPropertyValue.Item1, explicitColor.Property, childPropertyValue.RawValue, childPropertyValue.UnderlyingType));
				}
				result.AddRange(childColorsSet);
			}
			
			// Inside a "...ColorScheme" folder, the base entries belong to that folder's theme, so
			// they are renamed to it.
			if (filePath != null) {
				Match match = BaseThemeNameRegex.Match(filePath);
				if(match.Success) {
					string baseThemeName = match.Groups[1].Value;
					result = result.Select(x => (x.Theme == "" ? baseThemeName : x.Theme, x.Property, x.RawValue, x.UnderlyingType)).ToList();
					// For each property that now occurs more than once in that theme, the lowest
					// UnderlyingType is picked. With a type 1 and a type 2 entry, the base entry
					// is removed and the theme value stays. Only one entry per property is
					// removed.
					var duplicateKeys = result.Where(entry => entry.Theme == baseThemeName).GroupBy(entry => entry.Property).Where<IGrouping<string, (string Theme, string Property, string RawValue, int UnderlyingType)>>(g => g.Count() > 1).Select(g => g.OrderBy(x => x.UnderlyingType).First()).ToArray();
					foreach(var phantomStyleColor in duplicateKeys) {
						result.Remove(phantomStyleColor);
					}
				}
			}
			
			// A leading '$' marks a palette reference, so "$Accent" becomes color "Accent" with
			// isPalette true.
			return result.GroupBy(x=>x.Theme).Select(g => (g.Key, (IEnumerable<ColorLine>)g.Select(x => ColorLine.Empty.Update(filePath, x.Property, x.RawValue.TrimStart(new[] { '$' }), isPalette: x.RawValue.StartsWith("$"))).ToArray()))
				.ToArray();
		}
		/// <summary>
		/// A base value replaces the element text or the attribute itself. A theme value goes to a
		/// cs-namespaced attribute: cs:&lt;theme&gt;.Color on the element, or the given property on
		/// the attribute's parent.
		/// </summary>
		static void SetColorValue(XObject node, string theme, string property, string value) {
			var isBase = theme == string.Empty;
			var element = node as XElement;
			var attribute = node as XAttribute;
			if(element != null) {
				if(isBase) {
					element.SetValue(value);
				} else {
					element.SetAttributeValue(GetAttrName("cs:" + theme + ".Color"), value);
				}
			} else {
				if(isBase) {
					attribute.SetValue(value);
				} else {
					attribute.Parent.SetAttributeValue(GetAttrName(property), value);
				}
			}
		}
		public static IEnumerable<(string Theme, IEnumerable<ColorLine> Colors, IEnumerable<PaletteColor> Palette)> OptimizeSchemes(IEnumerable<(string Theme, IEnumerable<ColorLine> Colors, IEnumerable<PaletteColor> Palette)> schemes) {
			var baseTheme = schemes.FirstOrDefault(x => x.Theme == string.Empty);
			// Without a base scheme, the default tuple has a null Theme, and the input is returned
			// unchanged.
			if(baseTheme.Theme == null) return schemes;
			// Distinct runs first because ToDictionary throws on keys that the same comparer
			// treats as equal.
			var baseThemeColors = baseTheme.Colors.Distinct(ColorLineEqualityComparer.Instance).ToDictionary(x => x, x => x.Color, ColorLineEqualityComparer.Instance);
			var result = new List<(string Theme, IEnumerable<ColorLine> Colors, IEnumerable<PaletteColor> Palette)>() { baseTheme };
			foreach(var theme in schemes.Where(x => x.Theme != string.Empty)) {
				var newColors = new List<ColorLine>();
				foreach(var color in theme.Colors) {
					if(!baseThemeColors.TryGetValue(color, out var bc) ||
						bc != color.Color) {
						newColors.Add(color);
					}
				}
				// Themes left with no differing colors are dropped.
				if(newColors.Count > 0)
					result.Add((theme.Theme, newColors, theme.Palette));
			}
			return result;
		}
		public static XDocument Embed(string text, IEnumerable<(string Theme, IEnumerable<ColorLine> Colors, IEnumerable<PaletteColor> Palette)> schemes, bool colorValues) {
			schemes = OptimizeSchemes(schemes);
			var document = XDocument.Parse(text);
			// Lists cs under mc:Ignorable, so the cs attributes written below are
			// markup-compatibility annotations that XAML readers may ignore.
			document.Root.SetAttributeValue(XName.Get("cs", "http://www.w3.org/2000/xmlns/"), "colorscheme_ignorable_uri");
			document.Root.SetAttributeValue(XName.Get("mc", "http://www.w3.org/2000/xmlns/"), "http://schemas.openxmlformats.org/markup-compatibility/2006");
			document.Root.SetAttributeValue(XName.Get("Ignorable", "http://schemas.openxmlformats.org/markup-compatibility/2006"), "cs");
			var context = ThemeProcessorXmlHelper.CreateNamespaceManager(document);
			foreach(var s in schemes) {
				var theme = s.Theme;
				var colors = s.Colors;
				var palette = s.Palette;
				foreach(var color in colors) {
					// Only the first node matched by the XPath is updated. If nothing matches, the
					// color is skipped.
					var node = (document.XPathEvaluate(color.GetXPath(""), context) as IEnumerable<object>).FirstOrDefault();
					if(node == null) continue;
					// With colorValues set, a palette reference is resolved to the palette's
					// color, and First throws if that name is absent. Otherwise the reference is
					// written back with its "$" prefix.
					var value = colorValues && color.IsPalette ? palette.First(x => x.ColorName == color.Color).Color : (color.IsPalette ? "$" : "") + color.Color;
					SetColorValue((XObject)node, theme, color.GetProperty(theme), value);
				}
			}
			return document;
		}
		public static string EmbedColorsWithoutPrettyPrint(string text, IEnumerable<(string Theme, IEnumerable<ColorLine> Colors, IEnumerable<PaletteColor> Palette)> schemes) {
			return Embed(text, schemes, true).ToString();
		}
		public static string EmbedPaletteWithoutPrettyPrint(string text, IEnumerable<(string Theme, IEnumerable<ColorLine> Colors)> schemes) {
			// With colorValues false, the empty palettes are never read.
			return Embed(text, schemes.Select(t => (t.Theme, t.Colors, Enumerable.Empty<PaletteColor>())), false).ToString();
		}
		static XName GetAttrName(string propertyName) {
			// The "{uri}local" form makes the implicit string-to-XName conversion put the name in
			// the cs namespace.
			return propertyName.Replace("cs:", "{colorscheme_ignorable_uri}");
		}
		public static string RemoveDerivedAnnotations(string text) {
			var document = XDocument.Parse(text);
			// Descendants excludes the root, so the namespace declarations added by Embed stay.
			var attributes = document.Root.Descendants().SelectMany(x => x.Attributes()).ToArray();
			foreach(var attribute in attributes) {
				bool isColorIdAttribute = attribute.Name.LocalName == "id" || attribute.Name.LocalName == "Key";
				bool isOptionalAttribute = attribute.Name.Namespace == (XNamespace)"colorscheme_ignorable_uri";
				if(isOptionalAttribute && !isColorIdAttribute) {
					attribute.Remove();
				}
			}
			return document.ToString();
		}
		public static string RemoveCsIdGuids(string text) {
			// Keeps the shortest prefix ending in "_" and digits and drops an optional "_"-started
			// tail, so cs:id="Brush_12_abc" becomes cs:id="Brush_12". Ids without "_digits" are
			// left unchanged.
			var regex = new Regex("cs:id=\"(.*?_[0-9]+)(_.*?)?\"");
			return regex.Replace(text, m => string.Format(CultureInfo.InvariantCulture,"cs:id=\"{0}\"", m.Groups[1].Value));
		}
	}
}
