/*
 * Tests the build entry point, which takes theme pages as MSBuild items with their XAML in
 * ThemeContent metadata, plus a property bag naming the colour scheme file and the quick-preview
 * switch. The tests check three things. A build returns the pages moved from Themes/Office to
 * Themes/Ocean, with scheme colours written in and source stamps added. Quick preview writes
 * indexed colours in place of scheme colours. A missing scheme, an absent file, a wrong extension
 * and two pages with the same output path are all rejected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.ThemeDesigner.Themes;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Xunit;
using static DevExpress.Garsator.ThemeDesigner.Build.Tests.TestData;

namespace DevExpress.Garsator.ThemeDesigner.Build.Tests {
    public class AddinEntryPointTests {
        /// <summary>
        /// The item spec is the page's path. The results carry their rewritten XAML in the same
        /// metadata.
        /// </summary>
        static ITaskItem Page(string path, string content) {
            var item = new TaskItem(path);
            item.SetMetadata("ThemeContent", content);
            return item;
        }
        /// <summary>
        /// Writes the scheme as Ocean.clrx and passes its path. The .clrx extension matters,
        /// because the rejection test shows that a .json file fails.
        /// </summary>
        static ITaskItem[] Build(TempDir dir, ColorScheme scheme, bool quickPreview, params ITaskItem[] pages) {
            string file = dir.Write("Ocean.clrx", ColorSchemeSerializer.Serialize(scheme));
            var properties = new Dictionary<string, object> { { "ColorScheme", file }, { "EnableQuickPreview", quickPreview } };
            return new AddinEntryPoint().Build(pages, properties);
        }

        [Fact]
        public void BuildRecoloursRenamesAndStampsPages() {
            using var dir = new TempDir();
            // The three colours end up, in order, as the Back brush's content, the Background and
            // the BorderBrush, as the assertions below check.
            var scheme = Scheme(BrushesPath, Brushes, "#FF0000AA", "#FF0000BB", "Teal");
            var result = Build(dir, scheme, false, Page(BrushesPath, Brushes), Page(ButtonPath, Button));

            // The results keep the input order, and each path swaps the Office folder for Ocean.
            Assert.Equal(new[] { "Themes/Ocean/Brushes.xaml", "Themes/Ocean/Button.xaml" }, result.Select(x => x.ItemSpec));
            string brushes = result[0].GetMetadata("ThemeContent");
            Assert.Contains("<SolidColorBrush x:Key=\"{local:ThemeKey ResourceKey=Back}\">#FF0000AA</SolidColorBrush>", brushes);
            Assert.Contains("Background=\"#FF0000BB\" BorderBrush=\"Teal\"", brushes);
            // The stamp records the page's old Office path, not its new one.
            Assert.Contains("BlendHelper2.ThemeInfo=\"Themes/Office/Brushes.xaml;3;6\"", brushes);
            string button = result[1].GetMetadata("ThemeContent");
            // The Button page's merged reference to Brushes now names the Ocean assembly and
            // folder.
            Assert.Contains("Source=\"/T.Ocean;component/Themes/Ocean/Brushes.xaml\"", button);
            Assert.Contains("<Setter Property=\"dxcore_unique_xmlns:BlendHelper2.StyleInfo\" Value=\"Themes/Office/Button.xaml;5;6\" />", button);
        }

        [Fact]
        public void QuickPreviewGivesIndexedColours() {
            using var dir = new TempDir();
            var scheme = Scheme(BrushesPath, Brushes, "#FF0000AA", "#FF0000BB", "Teal");
            string brushes = Build(dir, scheme, true, Page(BrushesPath, Brushes))[0].GetMetadata("ThemeContent");
            // The low digits count up 0000, 0001, 0002 in document order. The test does not fix
            // the second byte.
            Assert.Matches(">#1D[0-9A-F]{2}0000</SolidColorBrush>", brushes);
            Assert.Matches("Background=\"#1D[0-9A-F]{2}0001\" BorderBrush=\"#1D[0-9A-F]{2}0002\"", brushes);
        }

        [Fact]
        public void BuildRejectsBadSchemesAndDuplicateResults() {
            using var dir = new TempDir();
            var entry = new AddinEntryPoint();
            var page = new[] { Page(BrushesPath, Brushes) };
            // A property bag with no ColorScheme key is rejected.
            Assert.Throws<ArgumentException>(() => entry.Build(page, new Dictionary<string, object>()));
            // A path to a file that does not exist is rejected too.
            Assert.Throws<ArgumentException>(() => entry.Build(page, new Dictionary<string, object> { { "ColorScheme", dir.Path + "/none.clrx" } }));
            string json = dir.Write("Ocean.json", ColorSchemeSerializer.Serialize(Scheme(BrushesPath, Brushes, "Red", "Red", "Red")));
            var e = Assert.Throws<ArgumentException>(() => entry.Build(page, new Dictionary<string, object> { { "ColorScheme", json } }));
            Assert.Equal("Invalid color scheme file extension.", e.Message);

            // The base page and a page already named for the new theme end at the same path.
            var scheme = Scheme(BrushesPath, Brushes, "Red", "Red", "Red");
            var dup = Assert.Throws<AddinEntryPoint.AmbiguousMatchFoundException>(() => Build(dir, scheme, false, Page(BrushesPath, Brushes), Page("Themes/Ocean/Brushes.xaml", Brushes)));
            // The colliding output path is the only key in the exception's Data.
            Assert.Equal(new object[] { "Themes/Ocean/Brushes.xaml" }, dup.Data.Keys.Cast<object>());
        }
    }
}
