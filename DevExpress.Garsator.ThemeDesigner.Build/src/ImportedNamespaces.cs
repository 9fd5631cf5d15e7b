// Namespaces that the part's files import with nothing in them that the part uses: its own custom
// properties and the product's build and utility libraries. They are declared empty so that the
// imports resolve; both builds (net10.0 and net48) compile this file.
namespace DevExpress.Garsator.ThemeDesigner.FastThemeProcessor.CustomProperties { }
namespace DevExpress.Build.Core.Utils { }
namespace DevExpress.Utils.Utils { }
