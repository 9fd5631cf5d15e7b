/*
 * Finds a theme's XAML files by reading its WPF project and, when one exists, its .SL companion
 * project through CsProj. Paths from both projects are merged without regard to case. SL resource
 * names are mapped back to their base XAML names first. The result is returned together with the
 * project folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.ThemeDesigner;
using DevExpress.Garsator.ThemeDesigner.FastThemeProcessor;

namespace DevExpress.Garsator.ThemeDesigner {
    public static class ProjectHelper {
        public static string GetCsProjPath(string slnPath) {
            if(string.IsNullOrEmpty(slnPath))
                return null;
            // Every ".sln" in the path, in any case, becomes ".csproj", so "C:\T\Blue.sln" gives
            // "C:\T\Blue.csproj". Null is returned if that file does not exist.
            string csprojPath = Regex.Replace(slnPath, @"\.sln", ".csproj", RegexOptions.IgnoreCase);
            if(!File.Exists(csprojPath))
                return null;
            return csprojPath;
        }
        
        public static Tuple<string, string[]> GetXamlFiles(string csProjPath) {
            string csProjWPF = csProjPath.Replace(".ThemeEditor", string.Empty);
            // For example, "C:\T\Foo.ThemeEditor.csproj" gives WPF "C:\T\Foo.csproj" and SL
            // "C:\T\Foo.SL.csproj". Every ".ThemeEditor" anywhere in the path is removed.
            string csProjSL = Path.Combine(Path.GetDirectoryName(csProjWPF), string.Format("{0}.SL.csproj", Path.GetFileNameWithoutExtension(csProjWPF)));
            return GetXamlFilesCore(csProjWPF, csProjSL);
        }

        static Tuple<string, string[]> GetXamlFilesCore(string csProjWPF, string csProjSL) {
            var dir = Path.GetDirectoryName(csProjWPF);
            var resultWPF = GetXamlFilesWPF(csProjWPF);
            var resultSL = File.Exists(csProjSL) ? GetXamlFilesSL(csProjSL) : new string[0];
            // Union drops duplicates regardless of case, so a file listed by both projects appears
            // only once.
            var result = resultWPF.Union(resultSL, StringComparer.InvariantCultureIgnoreCase).ToArray();
            return new Tuple<string, string[]>(dir, result);
        }

        static string[] GetXamlFilesWPF(string csProjWPF) {
            var cs = new CsProj(csProjWPF);
            return cs.SourceFiles.Select(file => file.Value).Where(path => ValidateXamlFile(path)).ToArray();
        }

        static string[] GetXamlFilesSL(string csProjSL) {
            var cs = new CsProj(csProjSL);
            // The SL project lists its XAML as resources named like "Button.SL.xaml", and
            // GetOriginalXaml maps each back to "Button.xaml".
            return cs.ResourceFiles.Select(x => GetOriginalXaml(x.Value)).Where(path => ValidateXamlFile(path)).ToArray();
        }

        static string GetOriginalXaml(string path) {
            var directory = Path.GetDirectoryName(path);
            // Every case-sensitive ".SL" in the file name is removed; the folder part is kept as
            // it is.
            var fileName = Path.GetFileName(path).Replace(".SL", string.Empty);
            return Path.Combine(directory, fileName);
        }

        static bool ValidateXamlFile(string path) {
            var ext = path.ToLower();
            // Rejects any path that contains "generic" anywhere, including folder names, in any
            // case.
            return (Path.GetExtension(ext) == ".xaml") && !ext.Contains("generic");
        }
    }
}
