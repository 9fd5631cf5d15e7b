// Stand-in for the outside UI framework's small namespaces that the parts import: layout control,
// localization and utilities (namespaces Garsator.LayoutControl, Garsator.Localization, Garsator.Utils).
namespace DevExpress.Garsator.LayoutControl {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Localization {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Utils {
	class NamespacePlaceholder { }
}
