/*
 * Produces XPath strings that find an element or attribute of a XAML theme document again later.
 * Call CreateNamespaceManager on the document first, because PrintName writes the prefixes it
 * registers into the paths. GetRelativeXPath prefers a chain of x:Key or cs:Key lookups through
 * keyed ancestors. When the element has no key of its own, the chain ends with the element's
 * cs:id. When the element carries no identifier at all, it falls back to an absolute indexed path
 * from the root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace DevExpress.Garsator.ThemeDesigner {
    public static class ThemeProcessorXmlHelper {
        public const string csPrefix = "cs";
        public const string csNamespace = "colorscheme_ignorable_uri";
        public const string mcPrefix = "mc";
        public const string xPrefix = "x";
        public const string mcValue = "http://schemas.openxmlformats.org/markup-compatibility/2006";
        public const string xNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
        public const string xmlnsCoreValue = "http://schemas.devexpress.com/winfx/2008/xaml/core";
        static readonly XNamespace cs = csNamespace;
        static readonly XNamespace x = xNamespace;
        static readonly XNamespace mc = mcValue;

        /// <summary>
        /// Unlike the Key lookups, which resolve their prefix from the element, cs:id is always
        /// read in the fixed colorscheme_ignorable_uri namespace.
        /// </summary>
        static readonly XName csName = cs + "id";
        /// <summary>
        /// These literal prefixed names are written into the generated XPath, so whatever evaluates
        /// it must map the "x" and "cs" prefixes.
        /// </summary>
        static readonly string csNameString = "cs:id";
        static readonly string xKeyString = "x:Key";
        static readonly string csKeyString = "cs:Key";
        static readonly string xNameString = "x:Name";
        /// <summary>
        /// The default, unprefixed namespace is registered under this prefix, because an XPath name
        /// step cannot refer to a default namespace without a prefix.
        /// </summary>
        static readonly string defaultXmlNamespace = "DEFAULT";

        static readonly string ColorSchemeFolder = "ColorScheme";
        public const string XamlPositionPropertyName = "BlendHelper2.ThemeInfo";

        public static XmlNamespaceManager CreateNamespaceManager(XDocument doc)
        {
            var nsManager = new XmlNamespaceManager(new NameTable());

            var nav = doc.CreateNavigator();
            // Visits every element in document order and registers the namespaces declared on it.
            // Declarations on nested elements are therefore included, all in one flat manager.
            while(nav.MoveToFollowing(XPathNodeType.Element)) 
            {
                IDictionary<String, String> scope = nav.GetNamespacesInScope(XmlNamespaceScope.Local);
                if(scope==null) 
                {
                    break;
                }

                foreach (var keyValuePair in scope)
                {
                    var prefix = keyValuePair.Key;
                    if (string.IsNullOrEmpty(prefix))
                        prefix = defaultXmlNamespace;

                    nsManager.AddNamespace(prefix, keyValuePair.Value);
                }
            }

            return nsManager;
        }

        public static string GetRelativeXPath(XAttribute attribute, XmlNamespaceManager nsManager)
        {
            var parent = GetRelativeXPath(attribute.Parent, nsManager);
            return parent + "/@" + PrintName(attribute.Name, nsManager);
        }

        private static string PrintName(XName xname, XmlNamespaceManager nsManager)
        {
            // Names without a namespace get no prefix. Otherwise the prefix is whatever the
            // manager maps to the namespace URI, such as DEFAULT for elements in the document's
            // default namespace.
            var prefix = xname.NamespaceName == string.Empty ? "" : nsManager.LookupPrefix(xname.NamespaceName) + ":";
            var find = prefix + xname.LocalName;
            return find;
        }

        public static string GetRelativeXPath(XElement element, XmlNamespaceManager nsManager)
        {
            var csElementName = GetCsNameValue(element);
            var xKey = GetXKeyValue(element);
            var csKey = GetCsKeyValue(element);

            // AncestorsAndSelf runs from the element up to the root. After only keyed elements are
            // kept, Reverse puts them in root-first order.
            var anc = element.AncestorsAndSelf();
            var idElements = anc.Select(x=> {
                // On a single element, x:Key takes precedence over cs:Key.
                var xkeyValue = GetXKeyValue(x);
                if(xkeyValue!=null) {
                    return (XKey: xkeyValue, CSKey: (string)null);
                }

                var cskeyValue = GetCsKeyValue(x);
                if(cskeyValue!=null) {
                    return (XKey: (string)null, CSKey: cskeyValue);
                }

                return (XKey:(string)null, CSKey:(string)null);
            }).Where(x=>x.XKey!=null || x.CSKey!=null).Reverse();

            // Falls back to the positional path from the root when no element on the path has a
            // key, or when the element has neither a key nor a cs:id of its own.
            if(!idElements.Any() || ((xKey==null && csKey==null && csElementName==null) && idElements.Any())) {
                return GetXPathFromRoot(element, nsManager);
            }

            var find =idElements.Aggregate(new StringBuilder(), (builder, s) =>
                s.XKey!=null ? builder.Append(@"//*[@" + xKeyString + @"='" + s.XKey + @"']") :
                    (s.CSKey!=null ? builder.Append(@"//*[@" + csKeyString + @"='" + s.CSKey + @"']") : throw new ArgumentException("key not found")));

            if (xKey==null && csKey==null && !string.IsNullOrEmpty(csElementName)) {
                find.Append(@"//*[@" + csNameString + @"='" + csElementName + @"']");
            }

            return find.ToString();
        }

        static string GetXPathFromRoot(XElement element, XmlNamespaceManager nsManager)
        {
            var find = new StringBuilder();

            // Walks from the element up to the root, prepending each step, so the result reads
            // root-first. For example:
            // "/DEFAULT:ResourceDictionary/DEFAULT:Style[2]/DEFAULT:Setter".
            while(element!=null) {
                var index = GetIndex(element);
                var name = "/" + PrintName(element.Name, nsManager);

                // The index counts only same-named siblings, the way an XPath position predicate
                // does. The first such sibling (index 1) and the root (index -1) get no predicate.
                if (index > 1)
                {
                    find.Insert(0, string.Format("{0}[{1}]", name, index));
                } else {
                    find.Insert(0, name);
                }

                element = element.Parent;
            }

            return find.ToString();
        }

        static int GetIndex(XElement element)
        {
            if (element == null) throw new ArgumentNullException("element");
            // -1 marks the root, which has no siblings to count.
            if (element.Parent == null) return -1;

            int i = 1;
            foreach (XElement sibling in element.Parent.Elements(element.Name))
            {
                if (sibling == element)
                    return i;

                i++;
            }

            // Reached only when the element is no longer among its parent's children.
            throw new ArgumentException("element has been removed from its parent.");
        }

        static string GetXKeyValue(XElement element)
        {
            // The x prefix is resolved from the declarations in scope at this element. If no x
            // prefix is declared, GetAttributeValue looks for an unqualified Key attribute
            // instead.
            XNamespace xn = element.GetNamespaceOfPrefix("x");

            return GetAttributeValue(element, xn, "Key");
        }

        static string GetCsKeyValue(XElement element) {
            XNamespace xn = element.GetNamespaceOfPrefix(csPrefix);

            return GetAttributeValue(element, xn, "Key");
        }

        static string GetAttributeValue(XElement element, XNamespace ns, string name) {
            var key = ns!=null ? element.Attribute(ns+name) : element.Attribute(name);
            // An empty attribute value counts as absent, so callers get null in both cases.
            if(string.IsNullOrEmpty(key?.Value ?? string.Empty)) {
                return null;
            }

            return key.Value;
        }

        static string GetCsNameValue(XElement element)
        {
            var attr = element.Attribute(csName);
            if (string.IsNullOrEmpty(attr?.Value ?? ""))
            {
                return null;
            }

            return attr.Value;
        }
    }
}
