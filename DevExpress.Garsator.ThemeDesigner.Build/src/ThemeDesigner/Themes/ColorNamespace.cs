/*
 * Holds a namespace prefix and its URI as two settable strings.
 */
using System;
namespace DevExpress.ThemeDesigner.Themes {
    public class ColorNamespace {
        public string Prefix { get; set; }
        public string Uri { get; set; }
    }
}
