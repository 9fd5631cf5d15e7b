using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace DevExpress.Garsator.ThemeDesigner.FastThemeProcessor {
    /// <summary>
    /// An XML file of a theme project (a project file or a XAML page) with the lookups that the
    /// theme processing uses.
    /// </summary>
    public abstract class Xml {
        XmlNamespaceManager manager;
        #region construction and load
        protected Xml(string path) : this(path, null) {
            Doc = Load(path);
        }
        protected Xml(string path, XDocument doc) {
            Path = path;
            Doc = doc;
        }
        #endregion
        #region properties
        public string Path { get; private set; }
        public XDocument Doc { get; private set; }
        /// <summary>
        /// Resolves the prefixes of the document, the default namespace as "DEFAULT", as used in
        /// color line XPaths. Made on first use.
        /// </summary>
        public XmlNamespaceManager Manager { get { return manager ?? (manager = ThemeProcessorXmlHelper.CreateNamespaceManager(Doc)); } }
        /// <summary>
        /// A snapshot of all elements, the root first, so callers may change the tree while they
        /// iterate.
        /// </summary>
        public IEnumerable<XElement> Elements { get { return Doc.Descendants().ToList(); } }
        public IEnumerable<XNode> Nodes { get { return Doc.DescendantNodes().ToList(); } }
        #endregion
        public XElement GetElement(string localName) {
            return GetElements(localName).FirstOrDefault();
        }
        public IEnumerable<XElement> GetElements(string localName) {
            return Elements.Where(e => e.Name.LocalName == localName);
        }
        public void RemoveElement(XElement element) {
            if(element != null && element.Parent != null)
                element.Remove();
        }
        protected abstract XDocument Load(string path);
        public abstract void Save(string path);
    }
}
