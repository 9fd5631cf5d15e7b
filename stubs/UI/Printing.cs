// Stand-in for the outside framework's printing libraries (namespaces Garsator.Printing, Printing.Core and Data.Printing):
// the mark of a control that can be printed.
namespace DevExpress.Garsator.Printing {
	public interface IPrintableControl { }
}
namespace DevExpress.Printing.Core {
	class NamespacePlaceholder { }
}
namespace DevExpress.Data.Printing {
	class NamespacePlaceholder { }
}
