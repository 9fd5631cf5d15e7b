/*
 * Tests the theme processor directly. Apply writes a scheme's colours into the page whose path it
 * names, and Format moves a page from one theme name to another. GetColorType sorts colour strings
 * into kinds, and the content scan lists a page's colour attributes with path expressions anchored
 * on the element's x:Key.
 */
using System.Collections.Immutable;
using DevExpress.ThemeDesigner.Themes;
using Xunit;
using static DevExpress.Garsator.ThemeDesigner.Build.Tests.TestData;

namespace DevExpress.Garsator.ThemeDesigner.Build.Tests {
    public class ApplyFormatTests {
        [Fact]
        public void ApplyRecoloursAndFormatRenamesTheTheme() {
            // The first colour is the palette entry name Accent, and the palette gives Accent as
            // #FF0000AA. The assertion below shows that Apply writes the resolved value, not the
            // name.
            var scheme = Scheme(BrushesPath, Brushes, "Accent", "#FF0000BB", "Teal")
                .Update(palette: ImmutableList.Create(PaletteColor.Empty.Update("#FF0000AA", "Accent")));
            string applied = ThemeProcessor.Apply(BrushesPath, Brushes, scheme);
            Assert.Contains(">#FF0000AA</SolidColorBrush>", applied);
            Assert.Contains("Background=\"#FF0000BB\" BorderBrush=\"Teal\"", applied);

            // Format rewrites the Source URI to the new theme and adds ThemeName=Ocean to
            // theme-key references.
            string formatted = ThemeProcessor.Format(ButtonPath, Button, "Office", "Ocean");
            Assert.Contains("Source=\"/T.Ocean;component/Themes/Ocean/Brushes.xaml\"", formatted);
            Assert.Contains("Value=\"{StaticResource {local:ThemeKey ResourceKey=Back, ThemeName=Ocean}}\"", formatted);
            // A resource with content loses the theme from its key.
            Assert.Contains("<SolidColorBrush x:Key=\"{local:ThemeKey ResourceKey=Back}\">#FF000001</SolidColorBrush>", ThemeProcessor.Format(BrushesPath, Brushes, "office", "Ocean"));
        }

        [Fact]
        public void ApplyTakesOnlyTheLinesOfItsFile() {
            var scheme = Scheme(BrushesPath, Brushes, "#FF0000AA", "#FF0000BB", "Teal");
            // The file path matches regardless of case, so the upper-cased path still gets the
            // scheme's colours.
            Assert.Contains("Background=\"#FF0000BB\"", ThemeProcessor.Apply(BrushesPath.ToUpperInvariant(), Brushes, scheme));
            // A page at another path takes none of the scheme's lines, so Background keeps its
            // value from the page text.
            Assert.Contains("Background=\"#FF000002\"", ThemeProcessor.Apply("Themes/Office/Other.xaml", Brushes, scheme));
        }

        /// <summary>
        /// A five-digit hex is Unknown while "#FFF" is Code. The prefixes "sc#", "contextcolor."
        /// and "$" choose ScCode, Context and Palette. Name lookup ignores case, so "teal" is Named
        /// but "Tealish" is Unknown.
        /// </summary>
        [Theory]
        [InlineData("#FFF", ThemeProcessor.ColorType.Code)]
        [InlineData("#FF00F", ThemeProcessor.ColorType.Unknown)]
        [InlineData("sc#1,0,0,0", ThemeProcessor.ColorType.ScCode)]
        [InlineData("contextcolor.Back", ThemeProcessor.ColorType.Context)]
        [InlineData("$Accent", ThemeProcessor.ColorType.Palette)]
        [InlineData("teal", ThemeProcessor.ColorType.Named)]
        [InlineData("Tealish", ThemeProcessor.ColorType.Unknown)]
        public void GetColorTypeSortsColourStrings(string text, ThemeProcessor.ColorType type) {
            Assert.Equal(type, ThemeProcessor.GetColorType(text));
        }

        [Fact]
        public void ColourScanSkipsKeysNamesAndPaletteMarks() {
            string page = "<ResourceDictionary " + Ns + "><Border x:Key=\"Red\" x:Name=\"Blue\" Tag=\"Green\" Background=\"$Deep\" /></ResourceDictionary>";
            // The x:Key and x:Name values are skipped even though they read as colour names. The
            // "$" of a palette mark is stripped and reported as IsPalette.
            var lines = ThemeProcessor.CreateColorsFromContent(page, "p.xaml");
            Assert.Collection(lines,
                x => Assert.Equal(("//*[@x:Key='Red']/@Tag", "Green", false), (x.Path, x.Color, x.IsPalette)),
                x => Assert.Equal(("//*[@x:Key='Red']/@Background", "Deep", true), (x.Path, x.Color, x.IsPalette)));
            // Malformed XAML gives null rather than an exception.
            Assert.Null(ThemeProcessor.CreateColorsAndLineInfosFromContent("<a>", "p.xaml"));
        }
    }
}
