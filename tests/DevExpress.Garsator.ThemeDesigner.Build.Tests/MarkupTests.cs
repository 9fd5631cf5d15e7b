/*
 * Checks the markup pass that stamps XAML pages with cs attributes: ids on colour-bearing
 * elements, keys on unkeyed styles, and ThemeInfo/StyleInfo position stamps. It also checks that
 * colour lines read from marked text address colours by those keys and ids. The Unmarked page
 * holds an unkeyed Style with a Setter colour and a two-stop gradient, plus a keyed brush.
 */
using System.IO;
using System.Linq;
using DevExpress.ThemeDesigner.Themes;
using Xunit;
using static DevExpress.Garsator.ThemeDesigner.Build.Tests.TestData;

namespace DevExpress.Garsator.ThemeDesigner.Build.Tests {
    public class MarkupTests {
        const string Unmarked = "<ResourceDictionary " + Ns + ">\n" +
            "    <Style TargetType=\"Button\">\n" +
            "        <Setter Property=\"Background\" Value=\"#FF000001\" />\n" +
            "        <Setter Property=\"Foreground\">\n" +
            "            <Setter.Value><LinearGradientBrush><GradientStop Color=\"Red\" /><GradientStop Color=\"Blue\" /></LinearGradientBrush></Setter.Value>\n" +
            "        </Setter>\n" +
            "    </Style>\n" +
            "    <SolidColorBrush x:Key=\"Keyed\">#FF000002</SolidColorBrush>\n" +
            "</ResourceDictionary>";

        [Fact]
        public void MarkupGivesColoursIdsAndStylesKeys() {
            using var dir = new TempDir();
            string page = dir.Write(BrushesPath, Unmarked);
            // Markup takes the project, finds its pages and rewrites each one in place.
            ThemeProcessor.Markup(dir.Write("Office.csproj", ColorSchemeTests.Project(BrushesPath)));
            string text = File.ReadAllText(page);

            // The cs prefix is registered as ignorable so XAML readers skip the added attributes.
            Assert.Contains("mc:Ignorable=\"cs\"", text);
            // An unkeyed style gets a cs:Key taken from its TargetType.
            Assert.Contains("<Style TargetType=\"Button\" cs:Key=\"Button\">", text);
            // Ids are the element name plus a four-digit counter kept per element name, so the two
            // GradientStops get 0000 and 0001.
            Assert.Contains("<LinearGradientBrush cs:id=\"LinearGradientBrush_0000\">", text);
            Assert.Contains("<GradientStop Color=\"Red\" cs:id=\"GradientStop_0000\" />", text);
            Assert.Contains("<GradientStop Color=\"Blue\" cs:id=\"GradientStop_0001\" />", text);
            Assert.Contains("Value=\"#FF000001\" cs:id=\"Setter_0000\"", text);
            // An element that already has an x:Key gets no id.
            Assert.Contains("<SolidColorBrush x:Key=\"Keyed\">#FF000002</SolidColorBrush>", text);
            // Marked colours are addressed by key and id rather than by position.
            Assert.Contains(ThemeProcessor.CreateColorsFromContent(text, BrushesPath), x => x.Path == "//*[@cs:Key='Button']//*[@cs:id='Setter_0000']/@Value");
        }

        [Fact]
        public void MarkupLeavesMarkedTextAloneAndKeepsOtherIgnorables() {
            // The page already declares mc:Ignorable="d"; that value is kept and cs is appended
            // after a space.
            var (changed, text) = ThemeProcessor.MarkupFile2(Unmarked.Replace("xmlns:local", "xmlns:mc=\"http://schemas.openxmlformats.org/markup-compatibility/2006\" mc:Ignorable=\"d\" xmlns:local"), false);
            Assert.True(changed);
            Assert.Contains("mc:Ignorable=\"d cs\"", text);
            // A second pass over marked text reports no change and returns the text unchanged.
            var (again, same) = ThemeProcessor.MarkupFile2(text, false);
            Assert.False(again);
            Assert.Equal(text, same);
            // Passing true appends a GUID-shaped suffix to each generated id.
            Assert.Matches("cs:id=\"Setter_0000_[0-9a-f-]{36}\"", ThemeProcessor.MarkupFile2(Unmarked, true).Item2);
        }

        [Fact]
        public void MarkupThemeStructureStampsPositionsThatFindColorPositionGives() {
            using var dir = new TempDir();
            string text = ThemeProcessor.MarkupThemeStructure(Brushes, BrushesPath, null, new ThemeProcessor());
            Assert.Contains("<Border Background=\"#FF000002\" BorderBrush=\"Gray\" dxcore_unique_xmlns:BlendHelper2.ThemeInfo=\"Themes/Office/Brushes.xaml;3;6\" />", text);
            // Passing false as the last argument leaves out the position stamps.
            Assert.DoesNotContain("ThemeInfo", ThemeProcessor.MarkupThemeStructure(Brushes, BrushesPath, null, new ThemeProcessor(), false));

            string file = dir.Write(BrushesPath, Brushes);
            // The second colour line is the Border's Background.
            ColorLine border = ThemeProcessor.CreateColorsFromContent(Brushes, file).ElementAt(1);
            var position = ThemeProcessor.FindColorPosition(file, border.Path, null);
            // Column 13 is where the Background attribute starts, after the twelve characters of "
            // <Border ".
            Assert.Equal((3, 13), (position.LineNumber, position.LinePosition));
            // A path that matches no element gives null.
            Assert.Null(ThemeProcessor.FindColorPosition(file, "/DEFAULT:ResourceDictionary/DEFAULT:Grid", null));
        }

        [Fact]
        public void StyleStampGoesBeforeTheFirstSetterOrFirst() {
            // A style with no setters still gets a StyleInfo setter, inserted as its first child
            // before Style.Triggers.
            string text = ThemeProcessor.MarkupThemeStructure("<ResourceDictionary " + Ns + "><Style TargetType=\"Border\"><Style.Triggers /></Style></ResourceDictionary>", "p.xaml", null, new ThemeProcessor());
            Assert.Matches("<Style TargetType=\"Border\">\\s*<Setter Property=\"dxcore_unique_xmlns:BlendHelper2.StyleInfo\" Value=\"p.xaml;1;\\d+\" />\\s*<Style.Triggers />", text);
        }
    }
}
