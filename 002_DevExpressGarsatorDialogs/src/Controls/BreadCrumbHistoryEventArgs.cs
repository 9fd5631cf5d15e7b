namespace DevExpress.Garsator.Dialogs.Controls {
    public delegate void BreadCrumbHistoryChangedEventHandler(object sender, BreadCrumbHistoryChangedEventArgs args);
    /// <summary>
    /// Describes what caused a history update: moving back, moving forward, choosing a recent
    /// location, or adding a new entry.
    /// </summary>
    public enum BreadCrumbHistoryUpdateKind {
        Backward,
        Forward,
        RecentLocation,
        Increase
    }
    public enum BreadCrumbHistoryDirection {
        Backward,
        Forward
    }
    public enum BreadCrumbHistoryItemType {
        Current,
        Backward,
        Forward
    }
}
