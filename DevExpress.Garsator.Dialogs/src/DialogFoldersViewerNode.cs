/*
 * Shows one shell folder as a tree-list node and keeps its child nodes in step with the folder's
 * sub-folder collection. The constructor subscribes to the folder's Updated event and to its
 * sub-folder info. Until InitializeNodes fills Nodes, collection changes are only reported to the
 * viewer; after that, Add and Remove also create or drop child nodes. Sub-item updates refresh the
 * matching child's content, and Dispose detaches the collection handlers and disposes the folder.
 */
using DevExpress.Garsator.Grid;
using System;
using System.Collections.Generic;
using DevExpress.Data.TreeList;
using DevExpress.Garsator.Dialogs.Converters;
using System.Collections.Specialized;
using DevExpress.Dialogs.Core.Items;
using System.Linq;
using DevExpress.Dialogs.Core.Collections;
using DevExpress.Mvvm.Native;
using DevExpress.Dialogs.Core.Base.Helpers;

namespace DevExpress.Garsator.Dialogs {
    class DialogFoldersViewerNode : TreeListNode {
		public bool SubFoldersInitialized { get; private set; }
        public IShellObjectFolder Folder { get; private set; }
        public DialogFoldersViewer FoldersViewer { get; private set; }
        ISubItemsInfo<IShellObjectFolder> currentItemsInfo;
        public ISubItemsInfo<IShellObjectFolder> CurrentItemsInfo {
            get {
                return currentItemsInfo;
            }
            // The equality check stops handlers from being attached twice. Any real change
            // disposes the old info's sub-items and moves both event handlers, so assigning null
            // only tears down.
            private set {
                if(currentItemsInfo == value)
                    return;
                var oldValue = currentItemsInfo;
                currentItemsInfo = value;
                OnCurrentItemsInfoChanged(oldValue);
            }
        }
        public DialogFoldersViewerNode(DialogFoldersViewer foldersViewer, IShellObjectFolder folder) {
            FoldersViewer = foldersViewer;
            Content = folder;
            Folder = folder;
            Folder.Updated += OnFolderUpdated;
            // Assigning through the setter attaches the handlers; oldValue is null here, so the Do
            // calls on it do nothing.
            CurrentItemsInfo = Folder.SubFoldersInfo;
        }
        void OnCurrentItemsInfoChanged(ISubItemsInfo<IShellObjectFolder> oldValue) {
			oldValue.Do(x => x.DisposeSubItems());
			oldValue.Do(x => x.CollectionChanged -= OnCurrentItemsChanged).Do(x => x.SubItemUpdated -= OnSubbItemUpdated);
			CurrentItemsInfo.Do(x => x.CollectionChanged += OnCurrentItemsChanged).Do(x => x.SubItemUpdated += OnSubbItemUpdated);
        }
        void OnSubbItemUpdated(object sender, IShellObjectFolder item) {
			GetNodeByContent(item).Do(x => x.NotifyDataController(NodeChangeType.Content));
        }
        void OnCurrentItemsChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // Before initialization the later fill reads the whole current collection, so
            // mirroring is skipped. The viewer is notified in both cases.
            if(SubFoldersInitialized)
                UpdateNodesColletion(e);
            FoldersViewer.NotifyNodesCollectionChanged(this, e.Action);
        }
        void UpdateNodesColletion(NotifyCollectionChangedEventArgs e) {
			// Only Add and Remove are mirrored; Replace, Move and Reset reach default and leave
			// Nodes unchanged.
			switch (e.Action) {
			default:
				return;
			case NotifyCollectionChangedAction.Add:
				IEnumerable<IShellObjectFolder> newFolders = e.NewItems.Cast<IShellObjectFolder>();
				newFolders.ForEach(x => {
                    Nodes.Add(PlatformHelper.CreateFolderViewerNode(FoldersViewer, x));
                    UpdateExpandButtonVisibility();
                });
				return;
			case NotifyCollectionChangedAction.Remove:
				IEnumerable<IShellObjectFolder> oldFolders = e.OldItems.Cast<IShellObjectFolder>();
				oldFolders.ForEach(oldItem => {
                    // A removed folder with no matching child, for example one a filter left out,
                    // gets null from GetNodeByContent and is skipped.
                    GetNodeByContent(oldItem).Do(oldNode => Nodes.Remove(oldNode));
                    UpdateExpandButtonVisibility();
                });
				return;
			}
        }
        void OnFolderUpdated(object sender, EventArgs e) {
            // Same True/False mapping as UpdateExpandButtonVisibility, run whenever the folder
            // raises Updated.
            IsExpandButtonVisible = Folder.HasSubFolders ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
        }
        internal void InitializeNodes(IEnumerable<IFilterInfo> filters) {
            // With no sub-folder info nothing is filled and SubFoldersInitialized stays false, so
            // later changes are never mirrored.
            if(CurrentItemsInfo == null)
                return;
            FillNodes(filters);
            UpdateExpandButtonVisibility();
            SubFoldersInitialized = true;
        }
        void FillNodes(IEnumerable<IFilterInfo> filters) {
            // A sub-folder is kept only if every filter matches it; a null or empty filter set
            // keeps all of them. Folders added later through UpdateNodesColletion are not
            // filtered.
            FillNodesCore(filters != null && filters.Any() ? CurrentItemsInfo.GetCollectionLink().Where(folder => filters.All(filter => filter.Match(folder))) : CurrentItemsInfo.GetCollectionLink());
        }
        void FillNodesCore(IEnumerable<IShellObjectFolder> subFolders) {
            subFolders.ForEach(subFolder => Nodes.Add(PlatformHelper.CreateFolderViewerNode(FoldersViewer, subFolder)));
        }
        internal void UpdateExpandButtonVisibility() {
            IsExpandButtonVisible = Folder.HasSubFolders ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
        }
        DialogFoldersViewerNode GetNodeByContent(IShellObjectFolder folder) {
            // Returns null when no child wraps this exact instance and throws if two children do;
            // the casts assume every child is a DialogFoldersViewerNode.
            return (DialogFoldersViewerNode)Nodes.SingleOrDefault(x => object.ReferenceEquals(((DialogFoldersViewerNode)x).Folder, folder));
        }
        internal void Dispose() {
            // Clearing the info disposes its sub-items and unhooks the collection handlers before
            // the folder itself is disposed.
            CurrentItemsInfo = null;
            Folder.Dispose();
        }
    }
}
