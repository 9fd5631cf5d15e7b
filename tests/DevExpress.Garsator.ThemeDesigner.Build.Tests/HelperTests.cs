/*
 * Covers helpers that locate and write project and solution files, list a project's XAML pages,
 * derive theme names from file names, rename XML namespace prefixes and copy folders. Tests lay
 * out a temp folder like a theme repository. A folder named after the assembly holds the main
 * .csproj, an .SL.csproj and the solution, and a scheme file is looked up from a sibling Schemes
 * folder. The solution comes from a template read from embedded resources.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DevExpress.Garsator.ThemeDesigner.Build.ThemeDesigner;
using Xunit;

namespace DevExpress.Garsator.ThemeDesigner.Build.Tests {
    public class HelperTests {
        /// <summary>
        /// Two Page items and one Compile item; only the Page items are expected back as XAML.
        /// </summary>
        const string Project = "<Project xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\"><ItemGroup>" +
            "<Page Include=\"Themes/Office/Brushes.xaml\" /><Page Include=\"Themes/Generic.xaml\" /><Compile Include=\"A.cs\" /></ItemGroup></Project>";

        [Fact]
        public void ProjectSolutionAndPathHelpersFindTheThemeFiles() {
            using var dir = new TempDir();
            string theme = "DevExpress.Garsator.Themes.Office";
            string csproj = dir.Write(theme + "/" + theme + ".csproj", Project);
            // The SL project lists .SL resources. GetXamlFiles is expected to return these names
            // with ".SL" dropped, so Brushes.SL.xaml becomes Brushes.xaml and Grid.SL.xaml becomes
            // Grid.xaml. The main project's pages are not what it returns.
            dir.Write(theme + "/" + theme + ".SL.csproj", "<Project xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\"><ItemGroup>" +
                "<Resource Include=\"Themes/Office/Brushes.SL.xaml\" /><Resource Include=\"Themes/Office/Grid.SL.xaml\" /></ItemGroup></Project>");
            string sln = Path.Combine(dir.Path, theme, theme + ".sln");
            // With a null guid and true as the last argument, the project entry is named by the
            // short theme name "Office" (checked below).
            FileHelper.CreateSln(FileHelper.ReadTextFileFromResources("ThemeProcessor.Template.sln"), sln, "Office", null, true);

            // The solution is enough to find the .csproj beside it.
            Assert.Equal(csproj, ProjectHelper.GetCsProjPath(sln));
            Assert.Equal(new List<string> { theme + ".csproj" }, FilePathHelper.GetCsProjFromSln(sln));
            Assert.Contains("= \"Office\", \"" + theme + ".csproj\"", File.ReadAllText(sln));
            Assert.Equal(new[] { "Themes/Office/Brushes.xaml", "Themes/Generic.xaml" }, XmlUtils.GetXamls(csproj));
            var (folder, pages) = ProjectHelper.GetXamlFiles(csproj);
            Assert.Equal(Path.GetDirectoryName(csproj), folder);
            Assert.Equal(new[] { "Themes/Office/Brushes.xaml", "Themes/Office/Grid.xaml" }, pages);
            // From a scheme file and a theme name, the base project is found under the parent
            // folder. A theme with no such folder gives an empty string, not null.
            Assert.Equal(csproj, FilePathHelper.GetBaseCsProjPath(Path.Combine(dir.Path, "Schemes", "Ocean.clrx"), "Office"));
            Assert.Equal("", FilePathHelper.GetBaseCsProjPath(Path.Combine(dir.Path, "Schemes", "Ocean.clrx"), "Blue"));
            // A missing solution gives null rather than an exception.
            Assert.Null(ProjectHelper.GetCsProjPath(Path.Combine(dir.Path, "none.sln")));
            // A project with no default namespace, and an item written with Update.
            string sdk = dir.Write("Sdk/Sdk.csproj", "<Project Sdk=\"Microsoft.NET.Sdk\"><ItemGroup><Page Include=\"Themes/A.xaml\" /><Page Update=\"Themes/B.xaml\" /></ItemGroup></Project>");
            // Items written with Update are skipped, and a project without the MSBuild namespace
            // is read as well.
            Assert.Equal(new[] { "Themes/A.xaml" }, XmlUtils.GetXamls(sdk));
            Assert.Equal(new[] { "Themes/A.xaml" }, ThemeProcessor.GetAllXamlFiles(sdk));
        }

        [Theory]
        [InlineData("DevExpress.Garsator.Themes.Office2016", "Office2016")]
        [InlineData("Office.clrx", "Office")]
        [InlineData("", null)]
        public void ThemeNamesComeFromFileNames(string fileName, string theme) {
            // The Garsator themes prefix or the file extension is cut off; an empty name gives
            // null.
            Assert.Equal(theme, FilePathHelper.GetThemeNameFromFileName(fileName));
        }

        [Fact]
        public void ResolveNamespacesGivesKnownNamespacesTheirPrefix() {
            var known = new Dictionary<string, string> { { "urn:core", "dxc" } };
            // Two prefixes bound to one known namespace collapse into its agreed prefix "dxc".
            // Element and attribute names are renamed, and the result is re-indented with the
            // platform's newlines.
            string text = XmlUtils.ResolveNamespaces("<a xmlns:a1=\"urn:core\" xmlns:a2=\"urn:core\"><a1:b /><a2:c a2:d=\"1\" /></a>", known);
            Assert.Equal("<a xmlns:dxc=\"urn:core\">\n  <dxc:b />\n  <dxc:c dxc:d=\"1\" />\n</a>".Replace("\n", Environment.NewLine), text);
            // The agreed prefix is taken by another namespace: nothing is renamed.
            string taken = "<a xmlns:a1=\"urn:core\" xmlns:dxc=\"urn:other\"><a1:b dxc:d=\"1\" /></a>";
            Assert.Contains("<a1:b dxc:d=\"1\" />", XmlUtils.ResolveNamespaces(taken, known));
        }

        [Fact]
        public void SolutionsGetTheGivenOrAFreshGuidAndFullOrShortNames() {
            using var dir = new TempDir();
            string template = FileHelper.ReadTextFileFromResources("ThemeProcessor.Template.sln");
            string guid = FileHelper.GetProjectGuidByAssemblyName("DevExpress.Garsator.Themes.Ocean");
            // Deterministic: the same assembly name always yields the same guid.
            Assert.Equal(guid, FileHelper.GetProjectGuidByAssemblyName("DevExpress.Garsator.Themes.Ocean"));
            // False as the last argument writes the full assembly name and project file name.
            FileHelper.CreateSln(template, Path.Combine(dir.Path, "a.sln"), "Ocean", guid, false);
            string full = dir.Read("a.sln");
            Assert.Contains("= \"DevExpress.Garsator.Themes.Ocean\", \"DevExpress.Garsator.Themes.Ocean.csproj\", \"" + guid + "\"", full);
            // No "XXXX" placeholder from the template is left behind.
            Assert.DoesNotContain("XXXX", full);
            // An empty guid is replaced by a fresh braced upper-case GUID.
            FileHelper.CreateSln(template, Path.Combine(dir.Path, "b.sln"), "Ocean", "", false);
            Assert.Matches("\"\\{[0-9A-F-]{36}\\}\"", dir.Read("b.sln"));
        }

        [Fact]
        public void CopyDirectoryReplacesTheTargetAndSkipsOrigin() {
            using var dir = new TempDir();
            dir.Write("src/a.xaml", "a");
            dir.Write("src/sub/b.xaml", "b");
            dir.Write("src/origin/c.xaml", "c");
            dir.Write("dst/old.xaml", "old");
            // The target's old contents are removed, subfolders are copied, and a folder named
            // "origin" is skipped.
            FileHelper.CopyDirectory(Path.Combine(dir.Path, "src"), Path.Combine(dir.Path, "dst"));
            Assert.Equal("b", dir.Read("dst/sub/b.xaml"));
            Assert.False(Directory.Exists(Path.Combine(dir.Path, "dst/origin")));
            Assert.False(File.Exists(Path.Combine(dir.Path, "dst/old.xaml")));
        }
    }
}
