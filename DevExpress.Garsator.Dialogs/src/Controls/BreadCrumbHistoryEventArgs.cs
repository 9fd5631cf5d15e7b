/*
 * Defines the delegate, enums and event arguments used when breadcrumb navigation history changes.
 * Handlers receive the history before and after the change as read-only collections. The enums
 * name the kind of update, a navigation direction, and where a history item stands relative to the
 * current location.
 */
namespace DevExpress.Garsator.Dialogs.Controls {
    public delegate void BreadCrumbHistoryChangedEventHandler(object sender, BreadCrumbHistoryChangedEventArgs args);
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
    /// <summary>
    /// BreadCrumbHistoryButtonGlyphConverter formats these member names into SVG resource paths, so
    /// renaming a member changes which image file is looked up.
    /// </summary>
    public enum BreadCrumbHistoryItemType {
        Current,
        Backward,
        Forward
    }
}
namespace DevExpress.Garsator.Dialogs.Controls {
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// The history before and after an update; the old one is null on the first update.
    /// </summary>
    public class BreadCrumbHistoryChangedEventArgs : EventArgs {
        public BreadCrumbHistoryChangedEventArgs(ReadOnlyCollection<BreadCrumbHistoryItem> oldHistory, ReadOnlyCollection<BreadCrumbHistoryItem> newHistory) {
            OldHistory = oldHistory;
            NewHistory = newHistory;
        }
        public ReadOnlyCollection<BreadCrumbHistoryItem> OldHistory { get; private set; }
        public ReadOnlyCollection<BreadCrumbHistoryItem> NewHistory { get; private set; }
    }
}
