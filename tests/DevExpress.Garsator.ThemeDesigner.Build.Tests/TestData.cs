/*
 * Shared fixtures for the tests. TempDir gives each test its own folder under the system temp path
 * and deletes it, contents included, on dispose, so tests declare it with using. TestData holds
 * the XAML namespace declarations, sample pages and their project-relative paths. Its Scheme
 * helper turns a page's colour lines into a scheme for theme Ocean based on Office.
 */
using System;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using DevExpress.ThemeDesigner.Themes;

namespace DevExpress.Garsator.ThemeDesigner.Build.Tests {
    sealed class TempDir : IDisposable {
        public TempDir() {
            // The GUID in "N" form keeps each instance's folder name unique, so tests running side
            // by side don't share files.
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "garsator-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
        }
        public string Path { get; }
        /// <summary>
        /// Creates any missing parent folders and returns the full path so callers can pass it
        /// straight on.
        /// </summary>
        public string Write(string relativePath, string text) {
            string file = System.IO.Path.Combine(Path, relativePath);
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
            return file;
        }
        public string Read(string relativePath) => File.ReadAllText(System.IO.Path.Combine(Path, relativePath));
        /// <summary>
        /// Recursive delete, so everything a test wrote goes with the folder.
        /// </summary>
        public void Dispose() => Directory.Delete(Path, true);
    }

    static class TestData {
        public const string Ns = "xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" xmlns:local=\"clr-namespace:T\"";
        public const string BrushesPath = "Themes/Office/Brushes.xaml";
        // A keyed brush whose key names the theme, an unkeyed colour and a named colour.
        public const string Brushes = "<ResourceDictionary " + Ns + ">\n" +
            "    <SolidColorBrush x:Key=\"{local:ThemeKey ResourceKey=Back, ThemeName=Office}\">#FF000001</SolidColorBrush>\n" +
            "    <Border Background=\"#FF000002\" BorderBrush=\"Gray\" />\n" +
            "</ResourceDictionary>";
        public const string ButtonPath = "Themes/Office/Button.xaml";
        /// <summary>
        /// Merges the brushes page and refers to its keyed brush through the same ThemeKey.
        /// </summary>
        public const string Button = "<ResourceDictionary " + Ns + ">\n" +
            "    <ResourceDictionary.MergedDictionaries>\n" +
            "        <ResourceDictionary Source=\"/T.Office;component/Themes/Office/Brushes.xaml\" />\n" +
            "    </ResourceDictionary.MergedDictionaries>\n" +
            "    <Style TargetType=\"Button\">\n" +
            "        <Setter Property=\"Background\" Value=\"{StaticResource {local:ThemeKey ResourceKey=Back, ThemeName=Office}}\" />\n" +
            "    </Style>\n" +
            "</ResourceDictionary>";

        /// <summary>
        /// The scheme a designer makes from a page: its colour lines, each given a new colour.
        /// </summary>
        public static ColorScheme Scheme(string path, string content, params string[] colors) {
            // Colours are assigned by line order, so the call needs at least as many colours as
            // the page has colour lines; fewer makes colors[i] throw.
            var lines = ThemeProcessor.CreateColorsFromContent(content, path).Select((x, i) => x.Update(color: colors[i]));
            return ColorScheme.Empty.Update("Ocean", "Office", colors: lines.ToImmutableList());
        }
    }
}
