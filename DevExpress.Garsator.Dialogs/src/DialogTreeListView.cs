/*
 * Tree list view for dialogs that can scroll horizontally to the focused node's indent and clear
 * its data provider's source. It uses a view behavior whose MakeColumnVisible does nothing.
 */
using DevExpress.Garsator.Grid;
using DevExpress.Garsator.Grid.Native;

namespace DevExpress.Garsator.Dialogs {
    internal class DialogTreeListView : TreeListView {
        public void MakeFocusedNodeVisible() {
            if(FocusedNode == null)
                return;
            // The offset is the node depth times the row indent; for example, level 2 with
            // RowIndent 15 scrolls to 30.
            GridControlHelper.SetHorizontalOffsetForce(this, FocusedNode.Level * RowIndent);
        }

        public void ClearDataProviderSource() {
            DataProviderBase.DataSource = null;
        }

        protected override DataViewBehavior CreateViewBehavior() {
            return new DialogViewBehavior(this);
        }
    }
    public class DialogViewBehavior : TreeListViewBehavior {
        public DialogViewBehavior(TreeListView view) : base(view) {
        }

        public override void MakeColumnVisible(BaseColumn column) {
        }
    }
}
