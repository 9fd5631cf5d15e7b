/*
 * Represents one breadcrumb entry whose children come from the control's data adapter. They are
 * fetched on a background task when IsExpanded turns true and dropped when it turns false. Two
 * DialogLockers fence off the opposite operation, so a fetch that finishes after a collapse is
 * checked against its locker before it is applied on the control's dispatcher. Setting
 * ChildrenDataSource rebuilds Children through GetActualChildrenNodes. BreadCrumbRootNode
 * overrides that method to put collapsed crumbs, the original root and a shared separator ahead of
 * the real children.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Garsator.Dialogs.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Threading;

namespace DevExpress.Garsator.Dialogs.Controls {
    public class BreadCrumbNode : BindableBase {
        protected internal BreadCrumbControl BreadCrumb { get; private set; }
        public BreadCrumbNode Parent { get; private set; }

        public object Data { get; private set; }
        public string DisplayData { get; private set; }
        public ImageSource ImageSource { get; private set; }

        public bool HasChildren { get; private set; }

        public bool IsExpanded {
            get { return GetProperty(() => IsExpanded); }
            set {
                SetProperty(() => IsExpanded, value, OnIsExpandedChanged);
            }
        }
        public IEnumerable<BreadCrumbNode> Children {
            get { return GetProperty(() => Children); }
            private set { SetProperty(() => Children, value); }
        }
        public IEnumerable<object> ChildrenDataSource {
            get { return GetProperty(() => ChildrenDataSource); }
            private set { SetProperty(() => ChildrenDataSource, value, OnChildrenDataSourceChanged); }
        }

        private Task<IEnumerable<object>> IterateChildrenTask { get; set; }
        DialogLocker IterateChildrenLocker { get; set; }
        DialogLocker ClearChildrenLocker { get; set; }

        public BreadCrumbNode(BreadCrumbControl breadCrumb, BreadCrumbNode parent, object data) {
            BreadCrumb = breadCrumb;
            Parent = parent;
            Data = data;
            // Skipped when no control is given, as for the separator node, which leaves
            // DisplayData, ImageSource and HasChildren at their defaults.
            BreadCrumb.Do(x => {
                DisplayData = BreadCrumb.DataAdapter.GetDisplayData(Data);
                ImageSource = BreadCrumb.DataAdapter.GetImageSource(Data);
                HasChildren = BreadCrumb.DataAdapter.HasChildren(Data);
            });
            Children = null;
            // BindableBase calls OnIsExpandedChanged only when the value changes, so assigning the
            // default false here does not run it before the lockers below exist.
            IsExpanded = false;
            ClearChildrenLocker = new DialogLocker();
            IterateChildrenLocker = new DialogLocker();
        }

        private void OnIsExpandedChanged() {
            if (IsExpanded)
                RunUpdateChildrenTask(IterateChildren, IterateChildrenLocker, ClearChildrenLocker);
            else
                RunUpdateChildrenTask(ClearChildren, ClearChildrenLocker, IterateChildrenLocker);
        }

        /// <summary>
        /// Expanding locks ClearChildrenLocker and unlocks IterateChildrenLocker; collapsing does
        /// the reverse. The opposite locker is locked first, and only then does the chosen action
        /// run.
        /// </summary>
        void RunUpdateChildrenTask(Action runTask, DialogLocker unlock, DialogLocker @lock) {
            @lock.Lock();
            unlock.UnLock();
            runTask();
        }

        private void IterateChildren() {
            // The adapter is read on the calling thread, and only the GetChldren call runs on the
            // task; a null result is turned into an empty array.
            IBreadCrumbDataAdapter dataAdapter = BreadCrumb.DataAdapter;
            IterateChildrenTask = Task.Factory.StartNew(() => dataAdapter.GetChldren(Data) ?? EmptyArray<object>.Instance, TaskCreationOptions.PreferFairness);
            // The continuation runs off the UI thread, so OnChildrenCalculated marshals back to it
            // before setting any property.
            IterateChildrenTask.ContinueWith(task => OnChildrenCalculated(task.Result));
        }

        private void ClearChildren() {
            ClearChildrenLocker.DoIfNotLocked(() => {
                BreadCrumb.OnNodeCollapsed(this);
                ChildrenDataSource = null;
            });
        }

        private void OnChildrenCalculated(IEnumerable<object> children) {
            // Skipped if the node was collapsed after the fetch began, because collapsing locks
            // IterateChildrenLocker.
            IterateChildrenLocker.DoIfNotLocked(() => {
                ExecuteActionSynchronously(() => {
                    ChildrenDataSource = children;
                    BreadCrumb.OnNodeExpanded(this);
                });
            });
        }

        void ExecuteActionSynchronously(Action action) {
            // Invoke blocks the calling background thread until the action has run on the
            // control's dispatcher at Send priority.
            BreadCrumb.Dispatcher.Invoke(action, DispatcherPriority.Send);
        }

        void OnChildrenDataSourceChanged() {
            // Select is deferred, so child nodes are created when Children is enumerated and each
            // enumeration yields new instances; a null source gives null Children.
            Children = ChildrenDataSource.With(x => GetActualChildrenNodes(x.Select(child => new BreadCrumbNode(BreadCrumb, this, child))));
        }
        protected virtual IEnumerable<BreadCrumbNode> GetActualChildrenNodes(IEnumerable<BreadCrumbNode> childrenNodes) {
            return childrenNodes;
        }
    }
    public class BreadCrumbRootNode : BreadCrumbNode {
        public BreadCrumbNode OriginRootNode { get; private set; }
        public IEnumerable<BreadCrumbNode> CollapsedNodes { get; set; }

        public BreadCrumbRootNode(BreadCrumbNode originRootNode, IEnumerable<BreadCrumbNode> collapsedNodes)
            : base(originRootNode.BreadCrumb, originRootNode.Parent, originRootNode.Data) {
            OriginRootNode = originRootNode;
            CollapsedNodes = collapsedNodes;
        }

        protected override IEnumerable<BreadCrumbNode> GetActualChildrenNodes(IEnumerable<BreadCrumbNode> children) {
            // With no real children, only the collapsed crumbs are listed. Otherwise, for
            // collapsed [C, B], origin root A and children [X, Y], the result is [C, B, A,
            // separator, X, Y].
            if(!children.Any())
                return CollapsedNodes;
            return CollapsedNodes.Concat(OriginRootNode.Yield()).Concat(BreadCrumbRootChildrenSeparatorNode.Instance.Yield()).Concat(children);
        }
    }
    public class BreadCrumbRootChildrenSeparatorNode : BreadCrumbNode {
        private BreadCrumbRootChildrenSeparatorNode(BreadCrumbControl breadCrumb, BreadCrumbNode parent, object data) : base(breadCrumb, parent, data) { }
        /// <summary>
        /// The single separator instance has no control, parent or data and is shared by every root
        /// node's child list.
        /// </summary>
        public static BreadCrumbRootChildrenSeparatorNode Instance = new BreadCrumbRootChildrenSeparatorNode(null, null, null);
    }
}
