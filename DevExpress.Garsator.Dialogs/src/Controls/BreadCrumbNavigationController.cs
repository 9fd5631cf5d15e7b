/*
 * Tracks breadcrumb navigation history as a chain of BreadCrumbHistoryItem objects linked by
 * Previous and Next, with Type marking each item as Current or as lying backward or forward from
 * it. BreadCrumbNavigationController offers back, forward, up and recent-location commands: each
 * checks its Can method, updates BreadCrumbHistory, then passes the current node's Data to
 * BreadCrumbControl.SetCurrentItem. History updates go through DoIfNotLocked while SetCurrentItem
 * runs inside DoLockedAction on the same locker, so a navigation request arriving during that call
 * leaves the history unchanged. Locations are matched by equal Node.Data, so revisiting a known
 * location moves Current instead of adding an item.
 */
namespace DevExpress.Garsator.Dialogs.Controls {
    using System;
    using System.Linq;

    using DevExpress.Garsator.Dialogs.Helpers;

    /// <summary>
    /// A new item is always marked Current; BreadCrumbHistory retypes it when Current moves.
    /// </summary>
    public class BreadCrumbHistoryItem {
        public BreadCrumbNode Node { get; private set; }
        public BreadCrumbHistoryItem Previous { get; set; }
        public BreadCrumbHistoryItem Next { get; set; }
        public BreadCrumbHistoryItemType Type { get; set; }

        public BreadCrumbHistoryItem(BreadCrumbNode node, BreadCrumbHistoryItem previous, BreadCrumbHistoryItem next) {
            Node = node;
            Previous = previous;
            Next = next;
            Type = BreadCrumbHistoryItemType.Current;
        }
    }

    public class BreadCrumbHistory {
        /// <summary>
        /// Newest items are inserted at index 0; chronology comes from the Previous and Next links,
        /// not from list order.
        /// </summary>
        System.Collections.Generic.List<BreadCrumbHistoryItem> history;

        public System.Collections.ObjectModel.ReadOnlyCollection<BreadCrumbHistoryItem> History {
            // Returns a copied snapshot on every access, so callers see no later changes and each
            // read allocates.
            get { return new System.Collections.ObjectModel.ReadOnlyCollection<BreadCrumbHistoryItem>(history.ToArray()); }
        }
        public BreadCrumbHistoryItem Current { get; private set; }

        public BreadCrumbHistory() {
            history = new System.Collections.Generic.List<BreadCrumbHistoryItem>();
        }

        /// <summary>
        /// Backward and Forward ignore newNode; any other unlisted kind throws.
        /// </summary>
        public void UpdateHistory(BreadCrumbNode newNode, BreadCrumbHistoryUpdateKind kind) {
            switch(kind) {
                case BreadCrumbHistoryUpdateKind.Backward:
                    OnBackwardUpdateKind();
                    break;
                case BreadCrumbHistoryUpdateKind.Forward:
                    OnForwardUpdateKind();
                    break;
                case BreadCrumbHistoryUpdateKind.Increase:
                    OnIncreaseUpdateKind(newNode);
                    break;
                case BreadCrumbHistoryUpdateKind.RecentLocation:
                    OnRecentLocationUpdateKind(newNode);
                    break;
                default:
                    throw new System.InvalidOperationException("BreadCrumbHistoryUpdateKind");
            }
        }
        protected virtual void OnBackwardUpdateKind() {
            MoveCurrentItem(BreadCrumbHistoryDirection.Backward);
        }
        protected virtual void OnForwardUpdateKind() {
            MoveCurrentItem(BreadCrumbHistoryDirection.Forward);
        }
        protected virtual void OnIncreaseUpdateKind(BreadCrumbNode newNode) {
            // A location whose Data is already stored reuses that item and keeps its forward
            // branch.
            var node = history.FirstOrDefault(x => object.Equals(x.Node.Data, newNode.Data));
            if(node != null) {
                MoveCurrentItem(node);
                return;
            }
            BreadCrumbHistoryItem newHistoryItem = new BreadCrumbHistoryItem(newNode, Current, null);
            if(Current != null) {
                // Navigating from the middle of the chain drops every forward item from the list
                // before relinking. Example: A, B, C with Current B; navigating to D removes C and
                // sets B.Next to D.
                if(Current.Next != null)
                    IterateHistory(BreadCrumbHistoryDirection.Forward, item => history.Remove(item));
                Current.Next = newHistoryItem;
                Current.Type = BreadCrumbHistoryItemType.Backward;
            }
            Current = newHistoryItem;
            history.Insert(0, Current);
        }
        protected virtual void OnRecentLocationUpdateKind(BreadCrumbNode newNode) {
            // Throws when no stored node has equal Data; the controller checks
            // CanGoToRecentLocation before this is reached.
            var node = History.FirstOrDefault(x => object.Equals(x.Node.Data, newNode.Data));
            if(node == null)
                throw new System.InvalidOperationException("The node should be in the history");
            MoveCurrentItem(node);
        }

        void MoveCurrentItem(BreadCrumbHistoryDirection direction) {
            // Example for Backward: the old current becomes Forward and its Previous becomes
            // Current. A neighbor must exist, which CanGoBackward and CanGoForward check first.
            Current.Type = BreadCrumbHistoryHelper.GetRelativeItemType(direction.Reverse());
            Current = Current.GetRelativeItem(direction);
            Current.Type = BreadCrumbHistoryItemType.Current;
        }
        /// <summary>
        /// After a jump, every item reachable backward is typed Backward and every item forward is
        /// typed Forward.
        /// </summary>
        void MoveCurrentItem(BreadCrumbHistoryItem currentItem) {
            Current = currentItem;
            UpdateHistoryState(BreadCrumbHistoryDirection.Backward);
            UpdateHistoryState(BreadCrumbHistoryDirection.Forward);
            Current.Type = BreadCrumbHistoryItemType.Current;
        }
        void UpdateHistoryState(BreadCrumbHistoryDirection direction) {
            IterateHistory(direction, item => item.Type = BreadCrumbHistoryHelper.GetRelativeItemType(direction));
        }
        void IterateHistory(BreadCrumbHistoryDirection direction, Action<BreadCrumbHistoryItem> itemAction) {
            // Walks outward from Current through the links, excluding Current itself.
            for(var item = Current.GetRelativeItem(direction); item != null; item = item.GetRelativeItem(direction))
                itemAction(item);
        }

        public void Clear() {
            history.Clear();
            Current = null;
        }
    }

    static class BreadCrumbHistoryHelper {
        public static BreadCrumbHistoryDirection Reverse(this BreadCrumbHistoryDirection direction) {
            return direction == BreadCrumbHistoryDirection.Backward ? BreadCrumbHistoryDirection.Forward : BreadCrumbHistoryDirection.Backward;
        }
        public static BreadCrumbHistoryItemType GetRelativeItemType(BreadCrumbHistoryDirection direction) {
            return direction == BreadCrumbHistoryDirection.Backward ? BreadCrumbHistoryItemType.Backward : BreadCrumbHistoryItemType.Forward;
        }
        public static BreadCrumbHistoryItem GetRelativeItem(this BreadCrumbHistoryItem historyItem, BreadCrumbHistoryDirection direction) {
            return direction == BreadCrumbHistoryDirection.Backward ? historyItem.Previous : historyItem.Next;
        }
    }

    public class BreadCrumbNavigationController {
        DialogLocker updateHistoryLocker;
        protected BreadCrumbControl BreadCrumb { get; private set; }
        public BreadCrumbHistory NavigationHistory { get; private set; }

        bool IsHistoryEmpty {
            get { return !NavigationHistory.History.Any(); }
        }

        public BreadCrumbNavigationController(BreadCrumbControl breadCrumb) {
            BreadCrumb = breadCrumb;
            NavigationHistory = CreateHistory();
            updateHistoryLocker = new DialogLocker();
        }
        protected virtual BreadCrumbHistory CreateHistory() {
            return new BreadCrumbHistory();
        }

        public virtual void GoBackward() {
            if(!CanGoBackward())
                return;
            UpdateNavigationHistory(null, BreadCrumbHistoryUpdateKind.Backward);
            SetCurrentCrumb();
        }
        public virtual bool CanGoBackward() {
            return CanExecuteNavigationCommand(() => NavigationHistory.Current.Previous != null);
        }

        public virtual void GoForward() {
            if(!CanGoForward())
                return;
            UpdateNavigationHistory(null, BreadCrumbHistoryUpdateKind.Forward);
            SetCurrentCrumb();
        }
        public virtual bool CanGoForward() {
            return CanExecuteNavigationCommand(() => NavigationHistory.Current.Next != null);
        }

        public virtual void GoUp() {
            if(!CanGoUp())
                return;
            // Going up is recorded like a fresh navigation to the parent, so it reuses an existing
            // item with equal Data or appends a new one.
            UpdateNavigationHistory(NavigationHistory.Current.Node.Parent, BreadCrumbHistoryUpdateKind.Increase);
            SetCurrentCrumb();
        }
        public virtual bool CanGoUp() {
            return CanExecuteNavigationCommand(() => NavigationHistory.Current.Node.Parent != null);
        }

        public virtual bool CanGoToRecentLocation(BreadCrumbNode location) {
            if(location == null)
                return false;
            // False for a null location or an empty history, otherwise true when any stored node
            // has equal Data.
            return CanExecuteNavigationCommand(() => NavigationHistory.History.Any(x => object.Equals(x.Node.Data, location.Data)));
        }
        public virtual void GoToRecentLocation(BreadCrumbNode location) {
            if(!CanGoToRecentLocation(location))
                return;
            // Passes the stored node rather than the argument, so history keeps its own instance,
            // and uses the RecentLocation kind.
            NavigateCore(NavigationHistory.History.First(x => object.Equals(x.Node.Data, location.Data)).Node, false);
        }

        public void Navigate(BreadCrumbNode node) {
            NavigateCore(node, true);
        }
        void NavigateCore(BreadCrumbNode node, bool checkExist) {
            UpdateNavigationHistory(node, checkExist ? BreadCrumbHistoryUpdateKind.Increase : BreadCrumbHistoryUpdateKind.RecentLocation);
            SetCurrentCrumb();
        }

        void UpdateNavigationHistory(BreadCrumbNode node, BreadCrumbHistoryUpdateKind kind) {
            updateHistoryLocker.DoIfNotLocked(() => { NavigationHistory.UpdateHistory(node, kind); });
        }
        /// <summary>
        /// The empty check runs first so the lambdas, which dereference Current, are not run after
        /// Reset when Current is null.
        /// </summary>
        bool CanExecuteNavigationCommand(Func<bool> canExecute) {
            return !IsHistoryEmpty && canExecute();
        }
        void SetCurrentCrumb() {
            updateHistoryLocker.DoLockedAction(() => { BreadCrumb.SetCurrentItem(NavigationHistory.Current.Node.Data); });
        }

        public void Reset() {
            // Only the history is cleared; the breadcrumb's current item is left as it is.
            NavigationHistory.Clear();
        }
    }
}
