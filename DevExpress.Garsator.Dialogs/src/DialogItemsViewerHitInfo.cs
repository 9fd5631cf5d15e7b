namespace DevExpress.Garsator.Dialogs {
    using System;
    using DevExpress.Dialogs.Core.Base.Structures;
    using DevExpress.Dialogs.Core.DragDrop;
    using DevExpress.Dialogs.Core.Items;
    using DevExpress.Garsator.Dialogs.Helpers;

    /// <summary>
    /// What lies under a point of the items viewer: the column panel, empty data area (the current
    /// folder is then the object) or a row's item, with the viewer's selection at that moment.
    /// </summary>
    internal class DialogItemsViewerHitInfo {
        public DialogItemsViewerHitInfo(bool inColumnPanel, bool isDataArea, IShellObject shellObject, IShellObject[] selection) {
            InColumnPanel = inColumnPanel;
            IsDataArea = isDataArea;
            ShellObject = shellObject;
            Selection = selection;
        }
        public bool InColumnPanel { get; private set; }
        public bool IsDataArea { get; private set; }
        public IShellObject ShellObject { get; private set; }
        public IShellObject[] Selection { get; private set; }
    }
    /// <summary>
    /// The drag-drop target under the mouse in the items viewer; the hit object is the drop target.
    /// </summary>
    internal class ItemsViewerDragDropTargetInfo : ShellDragDropTargetInfo {
        public ItemsViewerDragDropTargetInfo(DialogItemsViewerHitInfo hitInfo, bool multiselect, IntPtr handle)
            : base(handle, hitInfo.ShellObject, KeyboardAndMouseHelper.GetNativeMousePosition()) {
            HitInfo = hitInfo;
            Multiselect = multiselect;
        }
        public DialogItemsViewerHitInfo HitInfo { get; private set; }
        public bool Multiselect { get; private set; }
    }
}
