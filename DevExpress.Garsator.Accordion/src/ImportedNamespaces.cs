// Namespaces that the part's files import with nothing in them that the part uses: its own
// Internal and Pages, part 003's grid namespace, and framework namespaces none of whose types are
// called here. They are declared empty so that the imports resolve.
namespace DevExpress.Garsator.Accordion.Internal { }
namespace DevExpress.Garsator.Accordion.Pages { }
namespace DevExpress.Garsator.Grid { }
namespace DevExpress.Garsator.Themes { }
namespace DevExpress.Garsator.Editors.Popups { }
namespace DevExpress.Garsator.Core.WPFCompatibility.Extensions { }
namespace DevExpress.Utils.VisualTree { }
namespace DevExpress.Mvvm.UI.Native.ViewGenerator { }
namespace DevExpress.Platform.Core { }
