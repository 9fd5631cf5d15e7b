// Stand-in for the outside UI framework's small namespaces that the parts import: layout control,
// localization and error provider (namespaces Garsator.LayoutControl, Garsator.Localization,
// XtraEditors.DXErrorProvider).
namespace DevExpress.Garsator.LayoutControl {
	class NamespacePlaceholder { }
}
namespace DevExpress.Garsator.Localization {
	class NamespacePlaceholder { }
}
namespace DevExpress.XtraEditors.DXErrorProvider {
	class NamespacePlaceholder { }
}
