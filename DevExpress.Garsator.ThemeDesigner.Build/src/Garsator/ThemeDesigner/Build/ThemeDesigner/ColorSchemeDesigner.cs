/*
 * Parses ColorLine paths. These are XPath-like strings that may contain a @cs:id='...' predicate
 * and may end in an /@attribute step. The helpers pull out the id, the part of the id after its
 * second underscore, and that final attribute name. From the attribute name they build a
 * theme-qualified "cs:" attribute and its XPath. Two plain holders pair a line with its XML node,
 * and an offset with a delta.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DevExpress.ThemeDesigner.Themes;
using DevExpress.Garsator.ThemeDesigner.FastThemeProcessor.CustomProperties;

namespace DevExpress.Garsator.ThemeDesigner.Build.ThemeDesigner {
    public static class ColorLineExtensions {
        /// <summary>
        /// For "a_b_c" the groups are "a", "b" and "c". For "a_b_c_d" group 4 is "c_d". For "a_b"
        /// group 4 does not match, which gives an empty string.
        /// </summary>
        static Regex splitRegex = new Regex(@"^(.*?)_(.*?)(_(.*?))?$", RegexOptions.Compiled);
        static Regex csidRegex = new Regex(@"(@cs:id=)'(.*?)'", RegexOptions.Compiled);
        /// <summary>
        /// Returns group 4 of the id and the last path segment without its leading '@'. Either one
        /// is "" when absent. A path with no non-empty segments makes Last throw.
        /// </summary>
        static (string baseFile, string pseudoAttribute) SplitPath(string path) {
            string baseFile = "";
            var match = csidRegex.Match(path);
            if(match.Success) {
                string IdName = match.Groups[2].ToString();
                match = splitRegex.Match(IdName);
                if(match.Success) {
                    baseFile = match.Groups[4].ToString();
                }
            }
            string pseudoAttribute = "";
            string[] pathParts = path.Split(new char[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries);
            if(pathParts.Last().StartsWith("@"))
                pseudoAttribute = pathParts.Last().TrimStart('@');
            return (baseFile, pseudoAttribute);
        }
        public static string GetCsId(this ColorLine self) {
            var match = csidRegex.Match(self.Path);
            if(match.Success) {
                return match.Groups[2].Value;
            }
            return "";
        }
        public static string GetGuid(this ColorLine self) {
            return SplitPath(self.Path).baseFile;
        }
        public static string GetProperty(this string path, string theme) {
            string csid = SplitPath(path).pseudoAttribute;
            if(theme == "") {
                return csid;
            }
            if(csid == "") {
                csid = ColorLineExtensions.ContentPseudoAttributeName;
            }
            string[] ss = csid.Split('.', ':');
            if(ss[0].StartsWith("cs:"))
                throw new System.InvalidOperationException("not a base property");
            var ss2 = ss.Reverse();
            var l = ss2.First();
            ss2 = ss2.Skip(1);
            var elementName = ss2.FirstOrDefault();
            ss2 = ss2.Skip(1);
            var customName = ss2.FirstOrDefault();

            var r = new[] { theme, customName, elementName, l }.Where(x => x != null);
            csid = string.Join(".", r);
            return "cs:" + csid;
        }
        public static string GetProperty(this ColorLine line, string scheme) {
            return ColorLineExtensions.GetProperty(line.Path, scheme);
        }

        public static string GetElementXPath(this ColorLine line) {
            return ColorLineExtensions.GetElementXPath(line.Path);
        }
        public static string GetXPath(this ColorLine line, string scheme) {
            return ColorLineExtensions.GetXPath(line.Path, scheme);
        }
        public static string GetElementXPath(this string path) {
            string csPath = GetProperty(path, "");
            if(csPath != "") {
                var i = path.LastIndexOf('/');
                return path.Substring(0, i);
            }
            return path;
        }
        public static string GetXPath(string path, string scheme) {
            if(scheme == "")
                return path;
            string csPath = GetProperty(path, scheme);
            return GetElementXPath(path) + "/@" + csPath;
        }
        public static string UpdateCsId(this ColorLine line, System.Func<string, string> update) {
            // Every cs:id value in the path is passed through update, and the @cs:id= prefix is
            // kept. The line itself is not modified.
            return csidRegex.Replace(line.Path, m => string.Format("{0}'{1}'", m.Groups[1], update(m.Groups[2].ToString())));
        }

        public const string ContentPseudoAttributeName = "Color";
    }
    public class ColorLineInfo {
        public XObject Node;
        public ColorLine Line;
    }
    public class RunningDelta {
        public int Offset;
        public int Delta;
    }
}
