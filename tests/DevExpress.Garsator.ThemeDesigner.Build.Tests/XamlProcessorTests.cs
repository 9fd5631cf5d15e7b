/*
 * Tests XamlProcessor, which reads pages one at a time and writes each processed page to an output
 * stream. Colours named in the given lines are replaced with indexed values and elements get
 * position stamps. A navigation tree of files, styles, templates and keys builds up as pages go
 * through. ProcessUnresolvedKeys links keys across files, so it runs after every page is
 * processed. The Styles page uses a key and a base style defined only in the Brushes page.
 */
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.Build.XamlResourceProcessing.XamlProcessors;
using Xunit;

namespace DevExpress.Garsator.ThemeDesigner.Build.Tests {
    public class XamlProcessorTests {
        const string Ns = "xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" xmlns:local=\"clr-namespace:T\"";
        const string Styles = "<ResourceDictionary " + Ns + ">\n" +
            "    <Style x:Key=\"ButtonStyle\" TargetType=\"Button\" BasedOn=\"{StaticResource BaseStyle}\">\n" +
            "        <Setter Property=\"Background\" Value=\"{StaticResource {local:ThemeKey ResourceKey=Back}}\" />\n" +
            "        <Setter Property=\"Template\"><Setter.Value>\n" +
            "            <ControlTemplate TargetType=\"Button\"><Border Background=\"#FF000001\"><ContentPresenter /></Border></ControlTemplate>\n" +
            "        </Setter.Value></Setter>\n" +
            "    </Style>\n" +
            "</ResourceDictionary>";
        const string Brushes = "<ResourceDictionary " + Ns + ">\n" +
            "    <SolidColorBrush x:Key=\"{local:ThemeKey ResourceKey=Back}\">#ff000002</SolidColorBrush>\n" +
            "    <Style x:Key=\"BaseStyle\" TargetType=\"Control\" />\n" +
            "</ResourceDictionary>";

        /// <summary>
        /// The colour lines are passed as MD5 hashes, so the processor matches hashes of lines
        /// rather than their text. A line is "file;path;colour", or "key;colour" for a braced key.
        /// </summary>
        static string Process(XamlProcessor processor, string path, string text, params string[] colorLines) {
            var target = new MemoryStream();
            processor.Process(new MemoryStream(Encoding.UTF8.GetBytes(text)), target, path, colorLines.Select(HashHelper.GetMD5Hash).ToArray());
            return Encoding.UTF8.GetString(target.ToArray());
        }

        [Fact]
        public void ProcessBuildsTheNavigationTreeResolvesKeysAndIndexesColours() {
            var processor = new XamlProcessor();
            // "none" matches nothing; the second line names the Border's Background by a
            // positional path.
            string styles = Process(processor, "Themes/Styles.xaml", Styles, "none",
                "Themes/Styles.xaml;/ResourceDictionary[1]/Style[1]/Setter[2]/Setter.Value[1]/ControlTemplate[1]/Border[1]/@Background;#FF000001");
            // A key with braces is the same in every file, so its line leaves the file out.
            string brushes = Process(processor, "Themes/Brushes.xaml", Brushes, "{local:ThemeKey ResourceKey=Back};#FF000002");
            // By now both pages are read, so the Setter's key and BasedOn can be linked to their
            // owners in Brushes.
            processor.ProcessUnresolvedKeys();

            // A matched colour becomes #1D, two hex digits and a four-digit index; the Border's
            // colour takes index 0001.
            Assert.Matches("<Border Background=\"#1D[0-9A-F]{2}0001\" dxcore_unique_xmlns:BlendHelper2.ThemeInfo=\"Themes/Styles.xaml;5;51\">", styles);
            // The page's lowercase #ff000002 still matches the line's #FF000002, and the brush
            // takes index 0000.
            Assert.Matches(">#1D[0-9A-F]{2}0000</SolidColorBrush>", brushes);

            var files = processor.ThemeInfo.XamlFilesInfo;
            Assert.Equal(new[] { "Themes/Styles.xaml", "Themes/Brushes.xaml" }, files.Select(x => x.FileName));
            // The style sits two levels below its file node, and its template is its only child.
            var style = (StyleInfo)files[0].Children.Single().Children.Single();
            var template = (ControlTemplateInfo)style.Children.Single();
            Assert.Equal(("ButtonStyle", "Themes/Styles.xaml;5;14"), (style.ToString(), template.XamlPosition.ToString()));
            Assert.Equal("Themes/Brushes.xaml;3;6", style.BasedOn.XamlPosition.ToString());
            Assert.Equal("Themes/Brushes.xaml;2;6", style.UsedKeys.Single().Owner.XamlPosition.ToString());
            Assert.Equal("Themes/Styles.xaml;3;10", style["background"].XamlPosition.ToString());
            Assert.Same(template, processor.ThemeInfo.VisualToTemplate[new XamlPositionInfo("Themes/Styles.xaml", 5, 82)]);
        }

        [Fact]
        public void KeysOwnedTwiceAndMalformedFilesAreLeftOut() {
            var processor = new XamlProcessor();
            Process(processor, "a.xaml", Styles);
            Process(processor, "b.xaml", Brushes);
            // Brushes goes in twice, so its keys have two owners and are left unresolved.
            Process(processor, "c.xaml", Brushes);
            Process(processor, "bad.xaml", "<ResourceDictionary>");
            // With two candidate owners each, BasedOn and the used key's Owner stay null.
            processor.ProcessUnresolvedKeys();
            var style = (StyleInfo)processor.ThemeInfo.XamlFilesInfo[0].Children.Single().Children.Single();
            Assert.Null(style.BasedOn);
            Assert.Null(style.UsedKeys.Single().Owner);
            // The malformed page adds no entry: only the three readable files are listed.
            Assert.Equal(3, processor.ThemeInfo.XamlFilesInfo.Count);
            // In a generic.xaml page the matching colour is left as written.
            Assert.Contains("#ff000002", Process(new XamlProcessor(), "Themes/generic.xaml", Brushes, "{local:ThemeKey ResourceKey=Back};#FF000002"));
        }

        [Theory]
        [InlineData("{StaticResource {local:ThemeKey ResourceKey=Back}}", "Back", "ThemeKey")]
        [InlineData("{DynamicResource Back}", "Back", "")]
        [InlineData("{StaticResource {x:Type Button}}", null, null)]
        [InlineData("{Binding Path=Back}", null, null)]
        public void ParseResourceReadsKeysOfResourceReferences(string text, string key, string extension) {
            // Static and dynamic resource references give their key and the key's extension name:
            // "ThemeKey", or empty for a plain key. An x:Type key or a Binding gives null.
            KeyInfo info = Parser.ParseResource(text);
            Assert.Equal((key, extension), (info?.Key, info?.KeyExtension));
        }
    }
}
