/*
 * Declares what a context-menu painter must supply: the menu background color, the measured size
 * of one item given a Graphics, and the drawing of that item with its draw info.
 */
using System.Drawing;
using DevExpress.Dialogs.Core.ContextMenu;
using DevExpress.Dialogs.Core.Base.Structures;
using SIZE = DevExpress.Dialogs.Core.Base.Structures.SIZE;
namespace DevExpress.Garsator.Dialogs.ContextMenu {
    public interface IContextMenuPainter {
        Color GetMenuBackGroundColor();
        SIZE MeasureItem(Graphics g, MenuItemInfoBase menuItemInfo);
        void DrawItem(Graphics g, MenuItemInfoBase menuItemInfo, DrawItemInfo drawInfo);
    }
}
