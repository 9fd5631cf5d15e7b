/*
 * Checks that cloning a theme project into a new folder renames it after that folder and rewrites
 * its project, assembly info, page paths and resource names, and that a colour scheme, when given,
 * is written into the cloned pages. WriteSource lays out one Office source project in a temporary
 * folder: a brushes page, an assembly info file and an image. It returns the .csproj path, which
 * both tests pass as the clone source. Value reads one project property whatever the MSBuild
 * namespace. The two tests call different entry points and so expect different build settings to
 * survive.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static DevExpress.Garsator.ThemeDesigner.Build.Tests.TestData;

namespace DevExpress.Garsator.ThemeDesigner.Build.Tests {
    public class CloneThemeTests {
        /// <summary>
        /// Relative to the temp folder; both the folder and the project name carry "Office", which
        /// the clone replaces with the target's name.
        /// </summary>
        const string Source = "DevExpress.Garsator.Themes.Office/DevExpress.Garsator.Themes.Office.csproj";
        static string WriteSource(TempDir dir) {
            dir.Write("DevExpress.Garsator.Themes.Office/" + BrushesPath, Brushes);
            dir.Write("DevExpress.Garsator.Themes.Office/Properties/AssemblyInfo.cs",
                "[assembly: AssemblyTitle(\"DevExpress.Garsator.Themes.Office\")]\n[assembly: AssemblyKeyFile(@\"..\\DevExpress.Key\\StrongKey.snk\")]\n");
            dir.Write("DevExpress.Garsator.Themes.Office/Images/Office.png", "png");
            // The project holds settings the clone is expected to rewrite or keep: key file,
            // output path, source control name and post-build event. It also holds one Page,
            // Compile and Resource item whose paths name the theme.
            return dir.Write(Source, "<Project ToolsVersion=\"15.0\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">\n" +
                "  <PropertyGroup>\n" +
                "    <ProjectGuid>{00000000-0000-0000-0000-000000000001}</ProjectGuid>\n" +
                "    <RootNamespace>DevExpress.Garsator.Themes.Office</RootNamespace>\n" +
                "    <AssemblyName>DevExpress.Garsator.Themes.Office</AssemblyName>\n" +
                "    <AssemblyOriginatorKeyFile>..\\DevExpress.Key\\StrongKey.snk</AssemblyOriginatorKeyFile>\n" +
                "    <OutputPath>..\\..\\Bin\\</OutputPath>\n" +
                "    <SccProjectName>SAK</SccProjectName>\n" +
                "    <PostBuildEvent>copy a b</PostBuildEvent>\n" +
                "  </PropertyGroup>\n" +
                "  <PropertyGroup Label=\"Custom\" />\n" +
                "  <ItemGroup>\n" +
                "    <Compile Include=\"Properties/AssemblyInfo.cs\" />\n" +
                "    <Page Include=\"" + BrushesPath + "\" />\n" +
                "    <Resource Include=\"Images/Office.png\" />\n" +
                "  </ItemGroup>\n" +
                "</Project>");
        }
        /// <summary>
        /// Builds the element name from the root's namespace so MSBuild-namespaced elements match;
        /// SingleOrDefault gives null when the property is absent and throws if it appears twice.
        /// </summary>
        static string Value(XDocument project, string name) => project.Root.Descendants(project.Root.Name.Namespace + name).SingleOrDefault()?.Value;

        [Fact]
        public void CloneWithSchemeRenamesAndRecoloursTheProject() {
            using var dir = new TempDir();
            // The target folder's name, "Ocean", becomes the new theme name.
            string target = Path.Combine(dir.Path, "Ocean");
            // Scheme gives the page's three colour lines, in document order, the new colours: the
            // keyed brush, the Border's Background, then its BorderBrush.
            var scheme = Scheme(BrushesPath, Brushes, "#FF0000AA", "#FF0000BB", "Teal");
            // The scheme file name is expected back as the project's ColorScheme property and as a
            // Content item.
            ThemeProcessor.CloneTheme(WriteSource(dir), target, scheme, true, false, true, "Ocean.clrx");

            var project = XDocument.Load(Path.Combine(target, "DevExpress.Garsator.Themes.Ocean.csproj"));
            // The guid is derived from the assembly name alone (HelperTests shows repeated calls
            // agree), so the test can predict the project's guid.
            string guid = FileHelper.GetProjectGuidByAssemblyName("DevExpress.Garsator.Themes.Ocean");
            // Through CloneTheme the output path becomes "Bin", the post-build event is emptied
            // and SccProjectName is removed, so Value returns null for it.
            Assert.Equal(("DevExpress.Garsator.Themes.Ocean", guid, "Bin", "", null), (Value(project, "AssemblyName"), Value(project, "ProjectGuid"), Value(project, "OutputPath"), Value(project, "PostBuildEvent"), Value(project, "SccProjectName")));
            Assert.Equal("Ocean.clrx", Value(project, "ColorScheme"));
            string text = project.ToString();
            // Both the page folder and the image name switch from Office to Ocean.
            Assert.Contains("<Page Include=\"Themes/Ocean/Brushes.xaml\" />", text);
            Assert.Contains("<Resource Include=\"Images/Ocean.png\" />", text);
            Assert.Contains("<Content Include=\"Ocean.clrx\" />", text);

            string brushes = File.ReadAllText(Path.Combine(target, "Themes/Ocean/Brushes.xaml"));
            // The key loses its ", ThemeName=Office" part and the brush takes the scheme's first
            // colour.
            Assert.Contains("<SolidColorBrush x:Key=\"{local:ThemeKey ResourceKey=Back}\">#FF0000AA</SolidColorBrush>", brushes);
            Assert.Contains("Background=\"#FF0000BB\" BorderBrush=\"Teal\"", brushes);
            Assert.StartsWith("[assembly: AssemblyTitle(\"DevExpress.Garsator.Themes.Ocean\")]", File.ReadAllText(Path.Combine(target, "Properties/AssemblyInfo.cs")));
            Assert.True(File.Exists(Path.Combine(target, "Images/Ocean.png")));
            // The solution is named after the new assembly and lists the project under the same
            // guid the project carries.
            string sln = File.ReadAllText(Path.Combine(target, "DevExpress.Garsator.Themes.Ocean.sln"));
            Assert.Contains("= \"DevExpress.Garsator.Themes.Ocean\", \"DevExpress.Garsator.Themes.Ocean.csproj\", \"" + guid + "\"", sln);
        }

        [Fact]
        public void CloneForImportRenamesWithoutSchemeAndDropsTheKey() {
            using var dir = new TempDir();
            string target = Path.Combine(dir.Path, "Ocean");
            // The import clone takes the theme name explicitly and no scheme (null).
            ThemeProcessor.CloneForImport(WriteSource(dir), target, "Ocean", false, true, null);

            var project = XDocument.Load(Path.Combine(target, "DevExpress.Garsator.Themes.Ocean.csproj"));
            // Unlike CloneTheme, this path empties the key file but keeps the output path and
            // post-build event unchanged.
            Assert.Equal(("", "..\\..\\Bin\\", "copy a b"), (Value(project, "AssemblyOriginatorKeyFile"), Value(project, "OutputPath"), Value(project, "PostBuildEvent")));
            // The AssemblyKeyFile line is removed, leaving only its line break after the renamed
            // title.
            Assert.Equal("[assembly: AssemblyTitle(\"DevExpress.Garsator.Themes.Ocean\")]\n\n", File.ReadAllText(Path.Combine(target, "Properties/AssemblyInfo.cs")));
            string brushes = File.ReadAllText(Path.Combine(target, "Themes/Ocean/Brushes.xaml"));
            // With no scheme, the page keeps the source colour.
            Assert.Contains("<SolidColorBrush x:Key=\"{local:ThemeKey ResourceKey=Back}\">#FF000001</SolidColorBrush>", brushes);
        }
    }
}
