// Stand-in for the outside UI framework's small namespaces that the parts import: layout control,
// localization, utilities and error provider (namespaces Garsator.LayoutControl, Garsator.Localization, Garsator.Utils,
// XtraEditors.DXErrorProvider).
namespace DevExpress.Garsator.LayoutControl {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Localization {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Utils {
	class NamespacePlaceholder { }
}
namespace DevExpress.XtraEditors.DXErrorProvider {
	class NamespacePlaceholder { }
}
