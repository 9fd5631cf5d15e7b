/*
 * Wraps a XAML document loaded through the Xml base class and offers queries over it: the source
 * attributes of resource dictionary elements, all comments and all attributes. The queries return
 * live nodes of the same Doc that AddNamespace and Save use, so edits made through them are
 * written out on save.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace DevExpress.Garsator.ThemeDesigner.FastThemeProcessor {
    public class Xaml : Xml {
        #region contsruction and load
        public Xaml(string path) : base(path) { }
        public Xaml(string path, XDocument doc) : base(path, doc) { }
        #endregion
        #region properties
        /// <summary>
        /// Elements are matched by local name only, so their namespace prefix is ignored; the query
        /// is lazy and rereads the document on each enumeration.
        /// </summary>
        public IEnumerable<XAttribute> ResourceDictionarySources {
            get {
                return Elements.Where(e => e.Name.LocalName == "ResourceDictionary" && e.Attribute("Source") != null).
                    Select(e => e.Attribute("Source"));
            }
        }
        public IEnumerable<XAttribute> ResourceDictionaryExSources {
            get {
                return Elements.Where(e => e.Name.LocalName == "ResourceDictionaryEx" && e.Attribute("Source") != null).
                    Select(e => e.Attribute("Source"));
            }
        }
        public IEnumerable<XAttribute> ProductResourceDictionarySources {
            get {
                // Unlike the other two queries, this one reads ProductSource, not Source.
                return Elements.Where(e => e.Name.LocalName == "ProductResourceDictionary" && e.Attribute("ProductSource") != null).
                    Select(e => e.Attribute("ProductSource"));
            }
        }
        public IEnumerable<XComment> Comments {
            get {
                return Nodes.Where(n => n.NodeType == XmlNodeType.Comment).Select(n => n as XComment);
            }
        }
        public IEnumerable<XAttribute> Attributes {
            get {
                return Elements.Where(e => e.HasAttributes).SelectMany(e => e.Attributes());
            }
        }
        #endregion
        /// <summary>
        /// Sets the attribute on the root, replacing the URI if the prefix already exists; a
        /// document with no root is left unchanged.
        /// </summary>
        public void AddNamespace(XName prefix, string uri) {
            if (Doc.Root != null)
                Doc.Root.SetAttributeValue(prefix, uri);
        }
        protected override XDocument Load(string path) {
            // Whitespace is kept so that the saved file keeps the layout of the input.
            return XDocument.Load(path, LoadOptions.PreserveWhitespace);
        }
        public override void Save(string path) {
            // Output is UTF-8 with no XML declaration.
            XmlWriterSettings settings = new XmlWriterSettings {
                Encoding = Encoding.UTF8,
                OmitXmlDeclaration = true
            };
            using (XmlWriter writer = XmlWriter.Create(path, settings)) {
                Doc.Save(writer);
            }
        }
    }
}
