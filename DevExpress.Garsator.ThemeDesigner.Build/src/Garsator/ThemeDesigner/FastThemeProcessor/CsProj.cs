/*
 * Wraps an MSBuild project file loaded as an XDocument through the Xml base class. It exposes
 * well-known elements by name, the property group labelled "Custom", and the Include attributes of
 * the item types. It also resolves source and resource includes to paths under the project's
 * folder. Item lookups match by local name, so elements in any XML namespace are found. Most
 * properties are recomputed from the document on each access, so edits made through the returned
 * XElements or XAttributes are visible later and are written by Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Reflection;
using System.Windows;
using DevExpress.Garsator.ThemeDesigner.FastThemeProcessor.CustomProperties;

namespace DevExpress.Garsator.ThemeDesigner.FastThemeProcessor{
    public class CsProj : Xml {
        public CsProj(string path) : base(path) { }
        public XElement Project { get { return GetElement("Project"); } }
        public XElement ProjectGuid { get { return GetElement("ProjectGuid"); } }
        public XElement RootNamespace { get { return GetElement("RootNamespace"); } }
        public XElement AssemblyName { get { return GetElement("AssemblyName"); } }

        public XElement SccProjectName { get { return GetElement("SccProjectName"); } }
        public XElement SccLocalPath { get { return GetElement("SccLocalPath"); } }
        public XElement SccAuxPath { get { return GetElement("SccAuxPath"); } }
        public XElement SccProvider { get { return GetElement("SccProvider"); } }

        public XElement PreBuildEvent { get { return GetElement("PreBuildEvent"); } }
        public XElement PostBuildEvent { get { return GetElement("PostBuildEvent"); } }
        public XElement AssemblyKey { get { return GetElement("AssemblyOriginatorKeyFile"); } }

        public XElement CustomPropertyGroup {
            get {
                // Returns the first PropertyGroup whose Label attribute equals "Custom" exactly,
                // or null when none does.
                return GetElements("PropertyGroup").Select(pg => new { pg, label = pg.Attributes().FirstOrDefault(a => a.Name == "Label") }).Where(a => a.label != null && a.label.Value == "Custom").Select(a => a.pg).FirstOrDefault();
            }
        }


        /// <summary>
        /// Each entry is the Include attribute; an item written without Include, such as one with
        /// Update or Remove, is left out.
        /// </summary>
        public IEnumerable<XAttribute> ContentFiles { get { return Elements.Where(e => e.Name.LocalName == "Content").Select(e => e.Attribute("Include")).Where(a => a != null); } }

        /// <summary>
        /// Covers both Page and Compile items, and only those written with an Include attribute.
        /// </summary>
        public IEnumerable<XAttribute> SourceFiles {
            get { return Elements.Where(e => e.Name.LocalName == "Page" || e.Name.LocalName == "Compile").Select(e => e.Attribute("Include")).Where(a => a != null); }
        }
        public IEnumerable<XAttribute> ResourceFiles { get { return Elements.Where(e => e.Name.LocalName == "Resource" || e.Name.LocalName == "EmbeddedResource").Select(e => e.Attribute("Include")).Where(a => a != null); } }
        public IEnumerable<XAttribute> NoneFiles { get { return Elements.Where(e => e.Name.LocalName == "None").Select(e => e.Attribute("Include")).Where(a => a != null); } }

        /// <summary>
        /// Recomputed on every access; returns null, not an empty array, when no source or resource
        /// includes exist.
        /// </summary>
        public string[] FilePaths { get { return GetFilePaths(); } }
        public string BaseIntermediateOutputPath {
            get {
                var element = GetElement("BaseIntermediateOutputPath");
                // MSBuild's usual "obj" is assumed when the element is missing or empty.
                if (element == null || string.IsNullOrEmpty(element.Value)) {
                    return "obj";
                }
                return element.Value;
            }
        }
        public string OutputPath {
            get {
                var element = GetElement("OutputPath");
                if (element == null || string.IsNullOrEmpty(element.Value)) {
                    return null;
                }
                return element.Value;
            }
            set {
                // Every existing OutputPath element is overwritten, for example one in each
                // configuration's group. If there are none, nothing is added.
                GetElements("OutputPath").ToList().ForEach(item => item.Value = value);
            }
        }

        protected override XDocument Load(string path) {
            return XDocument.Load(path);
        }

        public override void Save(string path) {
            Doc.Save(path);
        }
        string[] GetFilePaths() {
            // Source includes come first, then resource includes; Content and None items are not
            // included.
            var dir = System.IO.Path.GetDirectoryName(Path);
            var result = new List<string>();
            CollectFilePaths(dir, SourceFiles, result);
            CollectFilePaths(dir, ResourceFiles, result);
            if(result.Count == 0)
                return null;
            return result.ToArray(); ;
        }
        void CollectFilePaths(string root, IEnumerable<XAttribute> files, List<string> result) {
            foreach(var f in files) {
                var value = f.Value;
                // Include values are kept as written, so wildcards stay literal. If an Include is
                // rooted, Path.Combine returns it unchanged.
                var path = System.IO.Path.Combine(root, value);
                result.Add(path);
            }
        }
    }
}
