/*
 * Reads namespace declarations and item Include values from project XML, and rewrites the
 * namespace prefixes declared on an XAML root so that known namespace URIs get preferred prefixes.
 * ResolveNamespaces works in two passes, each of which parses, serializes and then replaces text
 * with a regex. The first pass moves every affected prefix to a numbered temporary name, and the
 * second moves it to its target, so prefix swaps never collide. GetXamls loads a project file and,
 * through GetIncludeAttributes and CreateNamespaceManager, returns the Include values of its Page
 * items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace DevExpress.Garsator.ThemeDesigner.Build.ThemeDesigner {
    public static class XmlUtils {
        public const string STR_Colorscheme_Ignorable_Uri = "colorscheme_ignorable_uri";
        /// <summary>
        /// Walks every element in document order and registers each locally declared namespace,
        /// mapping the empty default prefix to "DEFAULT" so XPath queries can address it.
        /// </summary>
        public static XmlNamespaceManager CreateNamespaceManager(XPathDocument doc) {
            var result = new XmlNamespaceManager(new NameTable());
            var navigator = doc.CreateNavigator();

            while(navigator.MoveToFollowing(XPathNodeType.Element)) {
                IDictionary<string, string> localNamespaces = navigator.GetNamespacesInScope(XmlNamespaceScope.Local);
                if(localNamespaces == null) return result;

                foreach(var ns in localNamespaces) {
                    string prefix = ns.Key;
                    if(String.IsNullOrEmpty(prefix)) {
                        string defaultPrefix = "DEFAULT";
                        prefix = defaultPrefix;
                    }
                    result.AddNamespace(prefix, ns.Value);
                }
            }
            return result;
        }
        public static string[] GetIncludeAttributes(XPathDocument csproj, string name) {
            var namespaceManager = CreateNamespaceManager(csproj);
            // When no default namespace is declared, mapping DEFAULT to the empty URI makes the
            // query match unqualified elements.
            if(!namespaceManager.HasNamespace("DEFAULT"))
                namespaceManager.AddNamespace("DEFAULT", String.Empty);
            var navigator = csproj.CreateNavigator();
            // Only elements in the default namespace match (no namespace if none is declared).
            var itr = navigator.Select(String.Format("//DEFAULT:{0}/@Include", name), namespaceManager);
            return itr.Cast<XPathNavigator>().Select(x => x.Value).ToArray();
        }
        public static string[] GetXamls(string projectPath) {
            XPathDocument doc = new XPathDocument(projectPath);
            return GetIncludeAttributes(doc, "Page");
        }
        public static string ResolveNamespaces(string text, Dictionary<string, string> knownNamespacesMap) {
            var xml = XDocument.Parse(text);
            string AttributeKeyNamespace = "http://www.w3.org/2000/xmlns/";
            // Only prefixed declarations on the root element are collected; aliases of one URI are
            // grouped, and each group is ordered by descending prefix.
            var namespaceAliases = xml.Root.Attributes().Where(x => x.Name.NamespaceName == AttributeKeyNamespace)
                .OrderByDescending(x => x.Name.LocalName)
                .GroupBy(x => x.Value);
            var aliasesByNamespace = namespaceAliases.ToDictionary(x => x.Key, x => x.Select(a => a.Name.LocalName));
            var knownResultMap = aliasesByNamespace.Where(x => knownNamespacesMap.ContainsKey(x.Key)).ToDictionary(x => x.Key, x => (knownNamespacesMap[x.Key], x.Value));
            var unknown = aliasesByNamespace.Where(x => !knownNamespacesMap.ContainsKey(x.Key)).SelectMany(x => x.Value);
            // A known URI is dropped when its target prefix is already used by an unknown
            // namespace, since renaming to it would clash.
            var resultMap = knownResultMap.Where(x => !unknown.Contains(x.Value.Item1)).ToDictionary(x => x.Key, x => (x.Value.Item1, x.Value.Item2));
            int n = 10;
            // Each alias to rewrite gets a numbered temporary name in enumeration order, e.g. "dx"
            // becomes "dx10" and "dxe" becomes "dxe11".
            var uniquePrefixes = resultMap.SelectMany(x => x.Value.Item2).ToDictionary(x => x, x => $"{x}{n++}");
            var nonAbitraryPrefixesAttributes = xml.Root.Attributes().Where(x => x.Name.NamespaceName == AttributeKeyNamespace).Where(x => resultMap.ContainsKey(x.Value)).ToList();
            nonAbitraryPrefixesAttributes.ForEach(x => x.Remove());
            // Redeclaring under the temporary prefix makes serialization emit that prefix on
            // element and attribute names.
            nonAbitraryPrefixesAttributes.ForEach(x => xml.Root.Add(new XAttribute(XName.Get(uniquePrefixes[x.Name.LocalName], AttributeKeyNamespace), x.Value)));

            string textWithUniquePrefixes = xml.ToString();
            // Serialization leaves prefixes inside attribute values and text (such as "{dx:Foo}")
            // unchanged, so they are replaced textually; the captured group keeps the preceding
            // non-word character.
            foreach(var pair in uniquePrefixes) {
                var regex = new Regex("([^\\w])" + pair.Key + ":");
                textWithUniquePrefixes = regex.Replace(textWithUniquePrefixes, m => m.Groups[1].Value + pair.Value + ":");
            }

            // Reparsing turns the temporary declarations into ordinary root attributes for the
            // second pass.
            xml = XDocument.Parse(textWithUniquePrefixes);
            var resultPrefixesAttributes = xml.Root.Attributes().Where(x => x.Name.NamespaceName == AttributeKeyNamespace).Where(x => resultMap.ContainsKey(x.Value)).ToList();
            resultPrefixesAttributes.ForEach(x => x.Remove());
            // Several aliases of one URI collapse into a single declaration that uses the target
            // prefix.
            resultPrefixesAttributes.Select(x => x.Value).Distinct().ForEach(x => xml.Root.Add(new XAttribute(XName.Get(resultMap[x].Item1, AttributeKeyNamespace), x)));
            string resultText = xml.ToString();
            // Going through the temporary names prevents collisions when targets swap prefixes,
            // e.g. when a maps to b and b maps to a.
            foreach(var pair in resultMap) {
                pair.Value.Item2.ForEach(x => {
                    string prevPrefix = uniquePrefixes[x];
                    var regex = new Regex("([^\\w])" + prevPrefix + ":");
                    resultText = regex.Replace(resultText, m => m.Groups[1].Value + pair.Value.Item1 + ":");
                });
            }
            // XDocument.ToString omits any XML declaration present in the input text.
            return resultText;
        }
        /// <summary>
        /// Splits "cs:X.Y" at the first dot after the prefix, so "cs:Brushes.Main.Back" yields
        /// "Brushes" and "Main.Back".
        /// </summary>
        public static Regex ThemePrefixRx = new Regex(@"^cs:(.*?)\.(.*?)$", RegexOptions.Compiled);
    }
}
