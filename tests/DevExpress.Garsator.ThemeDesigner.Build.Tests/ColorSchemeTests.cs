/*
 * Walks a colour scheme through its life: created from the pages a project lists, merged onto its
 * base, materialised against a project so its lines point at the new theme's files, serialised to
 * JSON and back, and indexed. Project builds a minimal project listing the given pages, and is
 * reused by MarkupTests. Line and Palette build single colour lines and palette entries from the
 * empty values.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using DevExpress.ThemeDesigner.Themes;
using Xunit;
using static DevExpress.Garsator.ThemeDesigner.Build.Tests.TestData;

namespace DevExpress.Garsator.ThemeDesigner.Build.Tests {
    public class ColorSchemeTests {
        /// <summary>
        /// The assembly name carries an extra suffix after Office, yet CreateColorScheme reads the
        /// base theme as plain "Office".
        /// </summary>
        internal static string Project(params string[] pages) {
            return "<Project ToolsVersion=\"15.0\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">\n" +
                "  <PropertyGroup><AssemblyName>DevExpress.Garsator.Themes.Office.v18.1</AssemblyName></PropertyGroup>\n" +
                "  <ItemGroup>" + string.Concat(pages.Select(p => "<Page Include=\"" + p + "\" />")) + "</ItemGroup>\n" +
                "</Project>";
        }
        static ColorLine Line(string file, string path, string color) => ColorLine.Empty.Update(file, path, color);
        static PaletteColor Palette(string name, string color) => PaletteColor.Empty.Update(color, name);

        [Fact]
        public void CreateMergeMaterialiseAndSerialiseSchemes() {
            using var dir = new TempDir();
            dir.Write(BrushesPath, Brushes);
            dir.Write("Themes/Generic.xaml", Brushes);
            dir.Write("Themes/BlueColorScheme/Brushes.xaml", Brushes);
            string csproj = dir.Write("Office.csproj", Project(BrushesPath, "Themes/Generic.xaml", "Themes/BlueColorScheme/Brushes.xaml"));

            // All three pages hold the same content, but only the Office theme page yields lines:
            // the Generic page and the BlueColorScheme folder page are left out, as the File check
            // shows.
            ColorScheme created = ThemeProcessor.CreateColorScheme(csproj, "Ocean");
            Assert.Equal(("Ocean", "Office"), (created.Theme, created.BaseTheme));
            Assert.Equal(new[] { "#FF000001", "#FF000002", "Gray" }, created.Colors.Select(x => x.Color));
            Assert.All(created.Colors, x => Assert.Equal(BrushesPath, x.File));

            // The derived scheme keeps one line, re-pointed at the palette name "Accent", and one
            // palette entry giving that name a value.
            var derived = created.Update(colors: ImmutableList.Create(created.Colors[0].Update(color: "Accent")), palette: ImmutableList.Create(Palette("Accent", "#FF123456")));
            // The base is the same scheme renamed "Office" with no base theme, so it matches the
            // derived scheme's BaseTheme.
            ColorScheme merged = ThemeProcessor.MergeColorSchemes(derived, created.Update(theme: "Office", baseTheme: ""));
            // The derived line replaces the base line for its path; the two other base lines carry
            // over. Sorting ordinally makes the check independent of line order.
            Assert.Equal(new[] { "#FF000002", "Accent", "Gray" }, merged.Colors.Select(x => x.Color).OrderBy(x => x, StringComparer.Ordinal));

            // Every line's file moves from the Office folder to the Ocean folder.
            ColorScheme materialised = ThemeProcessor.MaterializeColorScheme(csproj, merged);
            Assert.All(materialised.Colors, x => Assert.Equal("Themes/Ocean/Brushes.xaml", x.File));
            Assert.Equal("", materialised.TemplatesFolder);

            // The round trip keeps file, path and colour; a colour equal to a palette name comes
            // back marked IsPalette.
            ColorScheme read = ColorSchemeSerializer.Deserialize(ColorSchemeSerializer.Serialize(merged));
            Assert.Equal(merged.Colors.OrderBy(x => x.Path).Select(x => (x.File, x.Path, x.Color)), read.Colors.OrderBy(x => x.Path).Select(x => (x.File, x.Path, x.Color)));
            Assert.True(read.Colors.Single(x => x.Color == "Accent").IsPalette);
            Assert.Equal("#FF123456", read.Palette.Single().Color);

            // Indexing drops the palette and replaces each colour with a string whose characters
            // from index 5 are a four-digit index: 0000, 0001, 0002 for the three lines.
            ColorScheme indexed = ThemeProcessor.CreateIndexedColorScheme(merged);
            Assert.Empty(indexed.Palette);
            Assert.Equal(new[] { "0000", "0001", "0002" }, indexed.Colors.Select(x => x.Color.Substring(5)));
        }

        [Fact]
        public void MergeKeepsDerivedLinesAndPaletteAndChecksTheBase() {
            // The base has palette entries A and B and two Red lines at /a and /b.
            var baseScheme = ColorScheme.Empty.Update("Office", palette: ImmutableList.Create(Palette("A", "#FF000001"), Palette("B", "#FF000002")),
                colors: ImmutableList.Create(Line("f.xaml", "/a", "Red"), Line("f.xaml", "/b", "Red")));
            var derived = ColorScheme.Empty.Update("Ocean", "Office", palette: ImmutableList.Create(Palette("A", "#FF0000AA")),
                colors: ImmutableList.Create(Line("f.xaml", "/a", "Blue")));
            // /a takes the derived Blue, /b keeps the base Red; palette A is overridden and B
            // inherited, in the order A, B.
            ColorScheme merged = ThemeProcessor.MergeColorSchemes(derived, baseScheme);
            Assert.Equal(new[] { ("/a", "Blue"), ("/b", "Red") }, merged.Colors.Select(x => (x.Path, x.Color)).OrderBy(x => x.Path));
            Assert.Equal(new[] { ("A", "#FF0000AA"), ("B", "#FF000002") }, merged.Palette.Select(x => (x.ColorName, x.Color)));
            // A base whose theme name differs from the derived scheme's BaseTheme throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => ThemeProcessor.MergeColorSchemes(derived, baseScheme.Update(theme: "Other")));
        }

        [Fact]
        public void MaterialiseDropsGeneratedIdSuffixes() {
            using var dir = new TempDir();
            string csproj = dir.Write("Office.csproj", Project(BrushesPath));
            // The id carries an extra segment after Color_0003.
            var scheme = ColorScheme.Empty.Update("Ocean", "Office", colors: ImmutableList.Create(Line(BrushesPath, "//*[@x:Key='K']//*[@cs:id='Color_0003_4f1c']", "Red")));
            // Materialising strips that trailing segment, leaving Color_0003.
            Assert.Equal("//*[@x:Key='K']//*[@cs:id='Color_0003']", ThemeProcessor.MaterializeColorScheme(csproj, scheme).Colors.Single().Path);
        }

        [Fact]
        public void SerializerLeavesEmptyListsOutAndMarksPaletteLines() {
            // A scheme with no lines and no palette serialises without either list.
            string json = ColorSchemeSerializer.Serialize(ColorScheme.Empty.Update("Ocean"));
            Assert.DoesNotContain("Colors", json);
            Assert.DoesNotContain("Palette", json);
            // Palette matching is case sensitive: "Deep" marks the line IsPalette, "deep" does
            // not.
            ColorScheme read = ColorSchemeSerializer.Deserialize("{\"Theme\":\"Ocean\",\"Palette\":[{\"Color\":\"#FF000001\",\"ColorName\":\"Deep\"}],\"Colors\":[{\"File\":\"f\",\"Path\":\"/a\",\"Color\":\"Deep\"},{\"File\":\"f\",\"Path\":\"/b\",\"Color\":\"deep\"}]}");
            Assert.Equal(new[] { true, false }, read.Colors.OrderBy(x => x.Path).Select(x => x.IsPalette));
        }
    }
}
