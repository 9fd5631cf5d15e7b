/*
 * Declares the handler delegates and argument classes that breadcrumb controls use to raise their
 * events. Each argument class only stores what its constructor receives in properties with private
 * setters, so the values cannot be changed after the event is created; change events carry an old
 * and a new value, while expand and collapse events carry a single node.
 */
namespace DevExpress.Garsator.Dialogs.Controls {
    public delegate void BreadCrumbBreadCrumbsChangedEventHandler(object sender, BreadCrumbBreadCrumbsChangedEventArgs e);
    public delegate void BreadCrumbCurrentItemChangedEventHandler(object sender, BreadCrumbCurrentItemChangedEventArgs e);
    public delegate void BreadCrumbNodeCollapsedEventHandler(object sender, BreadCrumbNodeCollapsedEventArgs e);
    public delegate void BreadCrumbNodeExpandedEventHandler(object sender, BreadCrumbNodeExpandedEventArgs e);
    public delegate void BreadCrumbPathBoxSourceItemChangedEventHandler(object sender, BreadCrumbPathBoxSourceItemChangedEventArgs args);
    public delegate void BreadCrumbWrongPathEventHandler(object sender, BreadCrumbWrongPathEventArgs e);
    /// <summary>
    /// Whether the box shows clickable crumbs or an editable path text.
    /// </summary>
    public enum BreadCrumbsBoxState {
        /// <summary>
        /// Crumbs is the first member, so an uninitialized BreadCrumbsBoxState defaults to Crumbs.
        /// </summary>
        Crumbs,
        Path
    }
}
namespace DevExpress.Garsator.Dialogs.Controls {
    using System;
    using System.Collections.ObjectModel;

    public class BreadCrumbCurrentItemChangedEventArgs : EventArgs {
        /// <summary>
        /// Both values are plain objects, so handlers must cast them, and either may be null since
        /// the constructor accepts anything.
        /// </summary>
        public BreadCrumbCurrentItemChangedEventArgs(object oldValue, object newValue) {
            OldValue = oldValue;
            NewValue = newValue;
        }
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
    }
    public class BreadCrumbBreadCrumbsChangedEventArgs : EventArgs {
        public BreadCrumbBreadCrumbsChangedEventArgs(ReadOnlyCollection<BreadCrumbNode> oldBreadCrumbs, ReadOnlyCollection<BreadCrumbNode> newBreadCrumbs) {
            OldBreadCrumbs = oldBreadCrumbs;
            NewBreadCrumbs = newBreadCrumbs;
        }
        public ReadOnlyCollection<BreadCrumbNode> OldBreadCrumbs { get; private set; }
        public ReadOnlyCollection<BreadCrumbNode> NewBreadCrumbs { get; private set; }
    }
    public class BreadCrumbNodeExpandedEventArgs : EventArgs {
        public BreadCrumbNodeExpandedEventArgs(BreadCrumbNode node) {
            Node = node;
        }
        public BreadCrumbNode Node { get; private set; }
    }
    /// <summary>
    /// Same shape as the expanded arguments; only the class type tells a handler which event
    /// happened.
    /// </summary>
    public class BreadCrumbNodeCollapsedEventArgs : EventArgs {
        public BreadCrumbNodeCollapsedEventArgs(BreadCrumbNode node) {
            Node = node;
        }
        public BreadCrumbNode Node { get; private set; }
    }
    public class BreadCrumbPathBoxSourceItemChangedEventArgs : EventArgs {
        /// <summary>
        /// Like the current-item arguments, the source items are untyped objects that handlers must
        /// cast.
        /// </summary>
        public BreadCrumbPathBoxSourceItemChangedEventArgs(object oldSourceItem, object newSourceItem) {
            OldSourceItem = oldSourceItem;
            NewSourceItem = newSourceItem;
        }
        public object OldSourceItem { get; private set; }
        public object NewSourceItem { get; private set; }
    }
    /// <summary>
    /// Carries the typed path that no item was found for.
    /// </summary>
    public class BreadCrumbWrongPathEventArgs : EventArgs {
        /// <summary>
        /// The path is kept exactly as passed, with no trimming or validation, so it may be null or
        /// empty.
        /// </summary>
        public BreadCrumbWrongPathEventArgs(string wrongPath) {
            WrongPath = wrongPath;
        }
        public string WrongPath { get; private set; }
    }
}
