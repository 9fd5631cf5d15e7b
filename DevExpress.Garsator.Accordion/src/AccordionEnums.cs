using System.Collections;

namespace DevExpress.Garsator.Accordion {
	public enum AccordionItemType { RootItem, SubItem, Wrapper }
	public enum AccordionItemState { Default }
	public enum GlyphPosition { None, Left, Right, Top }
	public enum ExpandButtonPosition { None, Left, Right }
	/// <summary>
	/// Group shows root items as group headers; Item shows them as ordinary items.
	/// </summary>
	public enum RootItemDisplayMode { Group, Item }
	/// <summary>
	/// How a root container shows: in full, hidden, or with only its sub-items (header hidden).
	/// </summary>
	public enum ItemVisibilityMode { Visible, Collapsed, ShowSubItems }
	public enum AccordionViewMode { Accordion, NavigationPane }
	/// <summary>
	/// CategorySelect lets no item stay selected.
	/// </summary>
	public enum SelectionMode { None, Single, CategorySelect }
	public enum SelectionUnit { SubItem, SubItemOrRootItem }
	public enum SummaryItemPosition { Top, Bottom }
	/// <summary>
	/// Header shows the item as a plain wrapper around its header.
	/// </summary>
	public enum ItemDisplayMode { Default, Header }
	/// <summary>
	/// Single and SingleOrNone keep at most one branch open; Single and Multiple keep at least one
	/// root open.
	/// </summary>
	public enum ExpandMode { Single, SingleOrNone, Multiple, MultipleOrNone }
	public enum CollapsedItemDisplayMode { ContentAndGlyph }
	/// <summary>
	/// What a click on a collapsed-strip entry does: show the root's items in the pop-up, or
	/// select the item.
	/// </summary>
	public enum CollapsedItemClickAction { ShowItems, Select }
	public enum CollapsePopupPlacement { Right }
	/// <summary>
	/// Supplies the children of an item in bound mode.
	/// </summary>
	public interface IChildrenSelector {
		IEnumerable SelectChildren(object item);
	}
}
namespace DevExpress.Garsator.Accordion.Native {
	/// <summary>
	/// An items control whose virtualizing items host registers itself here.
	/// </summary>
	public interface IVirtualizingPanelOwner {
		AccordionVirtualizingPanel VirtualizingPanel { get; set; }
	}
}
namespace DevExpress.Garsator.Accordion.Themes {
	public enum AccordionThemeKeys { }
	public enum AccordionItemThemeKeys { }
}
