/*
 * Derives theme names and related paths from file, solution and project paths. Solution files are
 * scanned with a regex for .csproj entries, and GetSLThemeAssemblyPath combines that scan with
 * CsProj to locate the built assembly. Other methods map a theme folder to its origin and
 * origin\base subfolders, map a color scheme file to its theme name, and find a base theme's
 * project file near the scheme's folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using DevExpress.Garsator.ThemeDesigner.FastThemeProcessor;

namespace DevExpress.Garsator.ThemeDesigner {
    public class FilePathHelper {
        public static string GetThemeNameFromFileName(string assemblyName) {
            if (string.IsNullOrEmpty(assemblyName))
                return null;
            // The prefix is optional and the match is unanchored, so the theme name is the first
            // run of letters, digits, hyphens and underscores. For example,
            // "DevExpress.Garsator.Themes.Office.SL" gives "Office", while "DevExpress.Other"
            // gives "DevExpress".
            var regex = new Regex(@"(DevExpress\.Garsator\.Themes\.)?(?<themeName>[a-zA-Z0-9\-_]+)");
            var match = regex.Match(assemblyName);
            return match.Success ? match.Groups["themeName"].Value : null;
        }

        public static List<string> GetCsProjFromSln(string slnPath) {
            string slnCont = FileHelper.ReadTextFile(slnPath);
            // Null is also returned when the file could not be read, because ReadTextFile returns
            // null on IOException.
            if (string.IsNullOrEmpty(slnCont))
                return null;
            // Solution project lines have the form Project(...) = "Name", "Dir\Name.csproj", ....
            // The comma-and-quote prefix selects the path. The greedy .+ ends at the last
            // ".csproj"" on that line, because . does not cross line breaks.
            var regex = new Regex(@",\s*""(?<name>.+\.csproj)""", RegexOptions.IgnoreCase);
            var matches = regex.Matches(slnCont);
            var result = new List<string>();
            foreach (System.Text.RegularExpressions.Match match in matches) {
                if (match.Success)
                    result.Add(match.Groups["name"].Value);
            }
            return result;
        }

        public static string GetPathSL(string path) {
            if (string.IsNullOrEmpty(path))
                return string.Empty;
            var directory = Path.GetDirectoryName(path);
            var fileName = Path.GetFileNameWithoutExtension(path);
            var ext = Path.GetExtension(path);
            // For example, "dir\Foo.ThemeEditor.xaml" becomes "dir\Foo.SL.xaml". Every
            // ".ThemeEditor" in the name is dropped before ".SL" is added.
            return Path.Combine(directory, string.Format("{0}.SL{1}", fileName.Replace(".ThemeEditor", ""), ext));
        }

        public static bool IsXaml(string path) {
            // This extension check ignores case, whereas IsColorScheme's check does not.
            return string.CompareOrdinal(Path.GetExtension(path).ToLower(), ".xaml")==0;
        }

        public static bool IsColorScheme(string path) {
            // Only lower-case ".clr" or ".clrx" match; ".CLR" does not.
            return string.CompareOrdinal(Path.GetExtension(path), ".clr")==0 ||
                   string.CompareOrdinal(Path.GetExtension(path), ".clrx")==0;
        }

        public static bool IsPathSL(string path) {
            var fileName = Path.GetFileNameWithoutExtension(path);
            var regex = new Regex(@"\.SL$", RegexOptions.IgnoreCase);
            // True when the name without its extension ends in ".SL" in any case, as in
            // "Button.SL.xaml" or "Button.sl.xaml".
            return regex.IsMatch(fileName);
        }

        public static string GetSLThemeAssemblyPath(string slnPath) {
            var csProjs = GetCsProjFromSln(slnPath);
            // The solution must reference exactly one project; none or several yield null.
            if (csProjs == null || csProjs.Count != 1)
                return null;
            var directory = Path.GetDirectoryName(slnPath);
            var csProj = new CsProj(Path.Combine(directory, csProjs[0]));
            var asmName = csProj.AssemblyName?.Value;
            if (asmName==null || csProj.OutputPath==null)
                return null;
            var fileName = string.Format("{0}.dll", asmName);
            var path = Path.Combine(csProj.OutputPath, fileName);
            // GetFullPath resolves a relative OutputPath against the process's current directory.
            return Path.GetFullPath(path);
        }

        public static string GetOriginPath(string themePath) {
            return themePath==null ? null : Path.Combine(themePath, "origin");
        }

        public static string GetOriginBasePath(string themePath) {
            // For example, "C:\Themes\Blue" gives "C:\Themes\Blue\origin\base".
            return themePath==null ? null : Path.Combine(GetOriginPath(themePath), "base");
        }

        public static string GetColorSchemeThemeName(string colorSchemePath) {
            var fileName = Path.GetFileNameWithoutExtension(colorSchemePath);
            string themeName = GetThemeNameFromFileName(fileName);
            // When the regex finds no theme name, as with an empty file name, the file name itself
            // is used.
            if (string.IsNullOrEmpty(themeName))
                themeName = fileName;
            return themeName;
        }

        public static string GetBaseCsProjPath(string colorSchemePath, string baseThemeName) {
            var folderName = string.Format("DevExpress.Garsator.Themes.{0}", baseThemeName);
            // First candidate is a sibling of the scheme's folder. For example, scheme
            // "C:\T\Schemes\x.clr" with base "Blue" gives
            // "C:\T\DevExpress.Garsator.Themes.Blue\DevExpress.Garsator.Themes.Blue.csproj".
            var path = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(colorSchemePath), ".."));
            var csprojPath = Path.Combine(path, folderName, string.Format("{0}.csproj", folderName));
            if (File.Exists(csprojPath))
                return csprojPath;
            // Second candidate is the project file directly inside the scheme's own folder.
            csprojPath = Path.Combine(Path.GetDirectoryName(colorSchemePath),
                string.Format("{0}.csproj", folderName));
            if (File.Exists(csprojPath))
                return csprojPath;
            // An empty string, not null, signals that neither candidate exists.
            return string.Empty;
        }
    }
}
