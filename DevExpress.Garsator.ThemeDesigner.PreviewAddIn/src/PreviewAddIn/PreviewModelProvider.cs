using DevExpress.Garsator.ThemeDesigner.AddInViews;
using DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers;
using DevExpress.Garsator.ThemeDesigner.ThemeEditor.NET.Common;
using System;
using System.AddIn;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Markup;
using System.Xml.Linq;

namespace DevExpress.Garsator.ThemeDesigner.PreviewAddIn {
    /// <summary>
    /// The preview catalogue: what the host can offer for a version of the assemblies. Previews
    /// and demos come as XML, &lt;Previews&gt; or &lt;Demos&gt; holding &lt;Group Id Name&gt; elements
    /// of &lt;Preview Id Name CanZoom&gt; elements; a preview's group Id and Id are the GroupId and
    /// NameId that SelectPreview looks it up by.
    /// </summary>
    [AddIn("PreviewModelProvider AddIn")]
    public class PreviewModelProvider : IPreviewModelProvider {
        bool enableNewPreviews;
        string dxVersion;
        string assembliesDirectory;

        public void Initialize(string dxVersion, string assembliesDirectory, bool enableNewPreviews) {
            this.enableNewPreviews = enableNewPreviews;
            this.dxVersion = dxVersion;
            this.assembliesDirectory = assembliesDirectory;
            RuntimeTypesHelper.LoadAssemblyFunc = PreviewProvider.MakeLoadAssemblyFunc(dxVersion, assembliesDirectory);
        }

        public string GetPreviews() {
            return RunInsideSTA(() => {
                var manager = IPreviewManagerRuntimeWrapper.Wrap(enableNewPreviews ? new PreviewManagerRuntimeWrapper().Object : new WPFPreviewManagerRuntimeWrapper().Object);
                return new XElement("Previews", manager.Groups.Select(g => Group(g.Header, g.Header,
                    g.Previews.Select(p => Preview(p.Header, p.Header, CanZoom(p)))))).ToString();
            });
        }

        /// <summary>
        /// Only the new previews say whether they zoom, through IPreview2; the others all do.
        /// </summary>
        bool CanZoom(IPreviewRuntimeWrapper preview) {
            return !enableNewPreviews || !IPreview2RuntimeWrapper.IsCompatible(preview.Object.GetType()) || IPreview2RuntimeWrapper.Wrap(preview).CanZoom;
        }

        /// <summary>
        /// The demo modules of each product that can show another theme. The demos' data is looked
        /// for in the installed demos, or else beside the assemblies; with neither this throws.
        /// </summary>
        public string GetDemos() {
            var demoPath = PreviewViewModel.GetDemoPath(assembliesDirectory, dxVersion).Item2;
            return RunInsideSTA(() => {
                return new XElement("Demos", GetDemoProducts(demoPath).Select(product => Group(product.Name, product.DisplayName,
                    product.Modules.Select(m => m.WpfModule).Where(m => m != null && m.AllowSwitchingThemes)
                        .Select(m => Preview(m.Name, m.DisplayName, false))))).ToString();
            });
        }

        /// <summary>
        /// The demos' products, their data looked for in the demos' folder.
        /// </summary>
        internal static IEnumerable<ProductDescriptionRuntimeWrapper> GetDemoProducts(string demoPath) {
            DataDirectoryHelperRuntimeWrapper.DataPath = demoPath;
            return new DemoBaseControlDataRuntimeWrapper("WPF", null, new DataLoaderActionsRuntimeWrapper()).Products;
        }

        static XElement Group(string id, string name, IEnumerable<XElement> previews) {
            return new XElement("Group", new XAttribute("Id", id), new XAttribute("Name", name ?? id), previews);
        }

        static XElement Preview(string id, string name, bool canZoom) {
            return new XElement("Preview", new XAttribute("Id", id), new XAttribute("Name", name ?? id), new XAttribute("CanZoom", canZoom));
        }

        public IList<IThemeNameInfo> GetThemeNameInfos() {
            return ThemeRuntimeWrapper.Themes.Select(t => (IThemeNameInfo)new ThemeNameInfo(t.Name, t.FullName)).ToList();
        }

        public byte[] GetIcon(string name, bool isDemo) {
            return PreviewIconsProviderRuntimeWrapper.GetIcon(name, isDemo);
        }

        /// <summary>
        /// The prefixes the assemblies of the given folder and version declare for their XAML namespaces.
        /// </summary>
        public IList<IXmlDefinition> GetXmlNamespacesAndPrefixes() {
            return Directory.GetFiles(assembliesDirectory, "DevExpress*.v" + dxVersion + "*.dll")
                .Select(file => RuntimeTypesHelper.LoadAssembly(Path.GetFileNameWithoutExtension(file)))
                .SelectMany(a => a.GetCustomAttributes(typeof(XmlnsPrefixAttribute), false).Cast<XmlnsPrefixAttribute>())
                .GroupBy(a => a.XmlNamespace)
                .Select(g => (IXmlDefinition)new XmlDefinition(g.First().Prefix, g.Key))
                .ToList();
        }

        /// <summary>
        /// The preview managers make WPF objects, which need an STA thread; pipeline calls come on
        /// others.
        /// </summary>
        static T RunInsideSTA<T>(Func<T> func) {
            var result = default(T);
            Exception error = null;
            ThreadHelper.RunInsideSTA(() => {
                try {
                    result = func();
                } catch(Exception e) {
                    error = e;
                }
            }).Join();
            if(error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        class ThemeNameInfo : IThemeNameInfo {
            public ThemeNameInfo(string name, string fullName) {
                Name = name;
                FullName = fullName;
            }
            public string Name { get; }
            public string FullName { get; }
        }

        class XmlDefinition : IXmlDefinition {
            public XmlDefinition(string name, string value) {
                Name = name;
                Value = value;
            }
            public string Name { get; }
            public string Value { get; }
        }
    }
}
