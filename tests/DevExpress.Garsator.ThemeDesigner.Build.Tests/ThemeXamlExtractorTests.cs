/*
 * Tests how several schemes' colours are embedded into one page as cs:<Theme>.Color attributes and
 * extracted back into per-theme colour lines. Also covered: dropping schemes that change nothing,
 * and removing derived annotations and id suffixes. Schemes gives two schemes. The base, with
 * theme "", has the page's own three lines and no palette. Ocean recolours the first line, points
 * the second at palette name "Deep" and keeps the third.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Garsator.ThemeDesigner.Build.ThemeDesigner;
using DevExpress.ThemeDesigner.Themes;
using Xunit;

namespace DevExpress.Garsator.ThemeDesigner.Build.Tests {
    public class ThemeXamlExtractorTests {
        const string Page = "<ResourceDictionary xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\">\n" +
            "    <SolidColorBrush x:Key=\"Back\">#FF000001</SolidColorBrush>\n" +
            "    <SolidColorBrush x:Key=\"Fore\" Color=\"#FF000002\" />\n" +
            "    <Border x:Key=\"B\" Background=\"#FF000003\" />\n" +
            "</ResourceDictionary>";

        static (string, IEnumerable<ColorLine>, IEnumerable<PaletteColor>)[] Schemes() {
            var baseLines = ThemeProcessor.CreateColorsFromContent(Page, "").ToArray();
            var ocean = new[] { baseLines[0].Update(color: "#FF0000AA"), baseLines[1].Update(color: "Deep", isPalette: true), baseLines[2] };
            return new (string, IEnumerable<ColorLine>, IEnumerable<PaletteColor>)[] {
                ("", baseLines, new PaletteColor[0]),
                ("Ocean", ocean, new[] { PaletteColor.Empty.Update("#FF123456", "Deep") })
            };
        }
        /// <summary>
        /// Renders each line as path=colour, prefixing palette names with $ so palette lines are
        /// told apart in the checks.
        /// </summary>
        static string[] Lines(IEnumerable<ColorLine> colors) => colors.Select(x => x.Path + "=" + (x.IsPalette ? "$" : "") + x.Color).ToArray();

        [Fact]
        public void EmbeddedSchemesAreExtractedAgain() {
            // The palette variant writes palette names as $Deep. A line whose colour equals the
            // base gets no attribute, and the base scheme's own colours stay in the markup.
            string text = ThemeXamlExtractor.EmbedPaletteWithoutPrettyPrint(Page, Schemes().Select(x => (x.Item1, x.Item2)));
            Assert.Contains("<SolidColorBrush x:Key=\"Back\" cs:Ocean.Color=\"#FF0000AA\">#FF000001</SolidColorBrush>", text);
            Assert.Contains("<SolidColorBrush x:Key=\"Fore\" Color=\"#FF000002\" cs:Ocean.Color=\"$Deep\" />", text);
            Assert.Contains("<Border x:Key=\"B\" Background=\"#FF000003\" />", text);

            // The "" scheme reads the page's own colours; Ocean gets only the lines that carry its
            // attribute, with backslashes in File.
            var extracted = ThemeXamlExtractor.ExtractColors("Themes/Brushes.xaml", text).ToDictionary(x => x.Theme, x => x.Colors);
            Assert.Equal(new[] { "", "Ocean" }, extracted.Keys);
            Assert.Equal(new[] { "//*[@x:Key='Back']=#FF000001", "//*[@x:Key='Fore']/@Color=#FF000002", "//*[@x:Key='B']/@Background=#FF000003" }, Lines(extracted[""]));
            Assert.Equal(new[] { "//*[@x:Key='Back']=#FF0000AA", "//*[@x:Key='Fore']/@Color=$Deep" }, Lines(extracted["Ocean"]));
            Assert.All(extracted["Ocean"], x => Assert.Equal(@"Themes\Brushes.xaml", x.File));
            // A colour whose key the page no longer holds is skipped.
            var gone = ThemeProcessor.CreateColorsFromContent(Page.Replace("x:Key=\"B\"", "x:Key=\"Gone\""), "").Select(x => x.Update(color: "#FF0000AA"));
            Assert.Contains("<Border x:Key=\"B\" Background=\"#FF000003\" />", ThemeXamlExtractor.EmbedPaletteWithoutPrettyPrint(Page, new[] { ("", Schemes()[0].Item2), ("Ocean", gone) }));
        }

        [Fact]
        public void EmbeddingColourValuesResolvesThePaletteAndUnchangedSchemesDrop() {
            // The colour variant resolves $Deep to the palette's value instead of writing the
            // name.
            Assert.Contains("cs:Ocean.Color=\"#FF123456\"", ThemeXamlExtractor.EmbedColorsWithoutPrettyPrint(Page, Schemes()));
            var schemes = Schemes();
            var same = new[] { schemes[0], ("Same", schemes[0].Item2, schemes[0].Item3) };
            // A scheme identical to the base adds nothing and is dropped.
            Assert.Equal(new[] { "" }, ThemeXamlExtractor.OptimizeSchemes(same).Select(x => x.Theme));
            // Ocean keeps only its two lines that differ from the base.
            Assert.Equal(2, ThemeXamlExtractor.OptimizeSchemes(schemes).Last().Colors.Count());
        }

        [Fact]
        public void PagesOfASchemeFolderBelongToThatScheme() {
            // A folder whose name ends in "ColorScheme" makes its pages specific to that scheme.
            Assert.True(ThemeXamlExtractor.IsThemeSpecificPath("Themes/OfficeColorScheme/Brushes.xaml"));
            string text = ThemeXamlExtractor.EmbedPaletteWithoutPrettyPrint(Page, Schemes().Select(x => (x.Item1, x.Item2)));
            // For such a page the base scheme takes the folder's theme name, Office, instead of
            // "".
            Assert.Equal(new[] { "Office", "Ocean" }, ThemeXamlExtractor.ExtractColors("Themes/OfficeColorScheme/Brushes.xaml", text).Select(x => x.Theme));
            // Malformed XML reports invalid and still returns one scheme, with theme "".
            var (schemes, valid) = ThemeXamlExtractor.ExtractColorsSafe("p.xaml", "<a>");
            Assert.False(valid);
            Assert.Equal("", schemes.Single().Theme);
        }

        [Fact]
        public void DerivedAnnotationsAndIdSuffixesAreRemoved() {
            string text = "<a xmlns:cs=\"colorscheme_ignorable_uri\"><b cs:id=\"Color_0001_4f1c\" cs:Key=\"K\" cs:Ocean.Color=\"Red\" /></a>";
            // The id keeps only its first two segments and the per-theme colour attribute is
            // removed. cs:Key stays, and the output is re-indented with the platform's newlines.
            Assert.Equal("<a xmlns:cs=\"colorscheme_ignorable_uri\">\n  <b cs:id=\"Color_0001\" cs:Key=\"K\" />\n</a>".Replace("\n", System.Environment.NewLine),
                ThemeXamlExtractor.RemoveDerivedAnnotations(ThemeXamlExtractor.RemoveCsIdGuids(text)));
        }
    }
}
