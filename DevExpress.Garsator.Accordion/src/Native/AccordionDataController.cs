/*
 * Mirrors a hierarchical data source as a tree of nodes keyed by item, and tracks which items are
 * expanded and which pass the current filter. The constructor extracts the source list, copies it
 * into the root node and builds child nodes recursively through the getChildren callback. Each
 * source list that is an IBindingList is subscribed. OnListChanged replays that list's changes
 * onto the copied child lists, rebuilds the affected subtrees, reapplies the filter and raises
 * HierarchyChanged. Expansion changes raise ItemExpandStateChanged. Destroy detaches the list
 * handlers and empties all state, leaving rootNode null.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Garsator.Accordion.Data;
using DevExpress.Garsator.Core.Native;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
namespace DevExpress.Garsator.Accordion.Native
{
    public class AccordionDataController
    {
        public event EventHandler<ItemExpandStateChangedEventArgs> ItemExpandStateChanged;
        public event EventHandler<HierarchyChangedEventArgs> HierarchyChanged;
        /// <summary>
        /// Maps every item in the tree to its node. Items are dictionary keys, so they are compared
        /// by their own Equals and GetHashCode, and an item that appears twice shares one entry.
        /// </summary>
        Dictionary<object, AccordionNode> itemToNodeCache = new Dictionary<object, AccordionNode>();
        /// <summary>
        /// Maps each subscribed list back to the item that owns it, with null standing for the root
        /// list.
        /// </summary>
        Dictionary<IBindingList, object> listToItemCache = new Dictionary<IBindingList, object>();
        HashSet<object> expandedItems = new HashSet<object>();
        /// <summary>
        /// Holds the items visible under the current filter: matches, descendants of matches and
        /// ancestors of matches.
        /// </summary>
        HashSet<object> filteredItems = new HashSet<object>();
        AccordionNode rootNode;
        Func<object, object, IEnumerable> getChildren;
        Func<object, bool, bool> getIsExpanded;
        Predicate<object> filterPredicate;
        bool expandNodesOnFiltering;

        static IList ExtractDataSource(IEnumerable dataSource)
        {
            if(dataSource is ICollectionView)
                return DataBindingHelper.ExtractDataSourceFromCollectionView(dataSource, ItemPropertyNotificationMode.PropertyChanged);
            return DataBindingHelper.ExtractDataSource(dataSource, true, false, false);
        }

        /// <summary>
        /// getChildren receives the parent and the item and returns the item's child source.
        /// getIsExpanded receives the item and whether it has children, and decides its initial
        /// expansion. Without getChildren the tree is flat.
        /// </summary>
        public AccordionDataController(IEnumerable dataSource, Func<object, object, IEnumerable> getChildren = null, Func<object, bool, bool> getIsExpanded = null)
        {
            this.getChildren = getChildren;
            this.getIsExpanded = getIsExpanded;
            var bindingList = ExtractDataSource(dataSource);
            // The root's level is -1 so top items get level 0, through ownerNode.ItemLevel + 1.
            // The children are copied rather than shared. Inside a ListChanged handler the copy
            // then still holds the old item at a changed index, while the source already holds the
            // new one.
            rootNode = new AccordionNode(null, -1, bindingList as IBindingList, bindingList.With(x => x.Cast<object>().ToList()) ?? new List<object>());
            SubscribeListChanged(null, bindingList);
            AddNodes(null, bindingList, 0);
        }
        public IEnumerable<object> RootItems { get { return rootNode.Children; } }
        public object GetParent(object item)
        {
            return itemToNodeCache[item].Parent;
        }
        /// <summary>
        /// Recurses up through GetParent until it reaches a null parent, so the result runs from
        /// the top item down. For C under B under A, GetAncestors(C, true) yields A, B, C.
        /// GetParent throws KeyNotFoundException for an item that is not in the tree.
        /// </summary>
        public IEnumerable<object> GetAncestors(object item, bool incluseSelf)
        {
            if(item == null) return Enumerable.Empty<object>();
            var ancestors = GetAncestors(GetParent(item), true);
            return incluseSelf ? ancestors.Concat(item.Yield()) : ancestors;
        }
        public int GetItemLevel(object item)
        {
            return itemToNodeCache[item].ItemLevel;
        }
        public bool HasItem(object item)
        {
            // The null check matters because the dictionary throws on a null key.
            return item != null && itemToNodeCache.ContainsKey(item);
        }
        public bool HasChildren(object item)
        {
            return GetChildren(item).Any();
        }
        public IEnumerable<object> FindItems(Func<object, bool> predicate)
        {
            return RootItems.Flatten(GetChildren).Where(predicate);
        }
        public IList<object> GetChildren(object item)
        {
            return itemToNodeCache[item].Children;
        }
        void SubscribeListChanged(object owner, IList children)
        {
            var bindingList = children as IBindingList;
            if(bindingList != null)
            {
                bindingList.ListChanged += OnListChanged;
                listToItemCache[bindingList] = owner;
            }
        }
        void UnsubscribeListChanged(IBindingList list)
        {
            if(list != null)
            {
                list.ListChanged -= OnListChanged;
                listToItemCache.Remove(list);
            }
        }
        /// <summary>
        /// Handles a change in any subscribed list. ItemChanged is treated as a delete followed by
        /// an add at the same index. Removing nodes collapses them, so the expanded items are
        /// snapshotted first on Reset, or when the changed item is the same reference. After
        /// rebuilding, each snapshotted item still in the tree is expanded again without raising
        /// events.
        /// </summary>
        void OnListChanged(object sender, ListChangedEventArgs args)
        {
            var list = (IBindingList)sender;
            object owner = null;
            if(!listToItemCache.TryGetValue(list, out owner))
                throw new ArgumentException("list");
            var ownerNode = owner != null ? itemToNodeCache[owner] : rootNode;
            // Both reads are deferred. oldItem must be read from the copy before OnItemDeleted
            // removes it, and newItem reads the source's current value.
            var oldItem = new Func<object>(() => ownerNode.Children[args.NewIndex]);
            var newItem = new Func<object>(() => list[args.NewIndex]);
            var expanded = new object[0];
            if(args.ListChangedType == ListChangedType.Reset || args.ListChangedType == ListChangedType.ItemChanged && object.ReferenceEquals(oldItem(), newItem()))
            {
                expanded = expandedItems.ToArray();
            }
            if(args.ListChangedType == ListChangedType.ItemDeleted || args.ListChangedType == ListChangedType.ItemChanged)
                OnItemDeleted(owner, ownerNode, oldItem(), args.NewIndex);
            if(args.ListChangedType == ListChangedType.ItemAdded || args.ListChangedType == ListChangedType.ItemChanged)
                OnItemAdded(owner, ownerNode, newItem(), args.NewIndex);
            if(args.ListChangedType == ListChangedType.ItemMoved)
            {
                // Replays the move on the copy. The moved item's node and subtree are kept.
                var tmp = ownerNode.Children[args.OldIndex];
                ownerNode.Children.RemoveAt(args.OldIndex);
                ownerNode.Children.Insert(args.NewIndex, tmp);
            }
            if(args.ListChangedType == ListChangedType.Reset)
                OnReset(owner, ownerNode, list);
            foreach(var item in expanded.Where(x => HasItem(x)))
                SetIsExpanded(item, true, false);
            // The filter is reapplied to the whole tree, because an ancestor's visibility depends
            // on its descendants.
            FilterNodes();
            // Only a change in the root list is reported as a change of the root items.
            RaiseHierarchyChanged(ownerNode == rootNode);
        }
        void OnItemDeleted(object owner, AccordionNode ownerNode, object oldItem, int index)
        {
            ownerNode.Children.RemoveAt(index);
            RemoveNodes(owner, new object[] { oldItem });
        }
        void OnItemAdded(object owner, AccordionNode ownerNode, object newItem, int index)
        {
            ownerNode.Children.Insert(index, newItem);
            AddNodes(owner, new object[] { newItem }, ownerNode.ItemLevel + 1);
        }
        /// <summary>
        /// Removes the subtree of every old child, then appends the source's items one at a time so
        /// each gets a fresh subtree.
        /// </summary>
        void OnReset(object owner, AccordionNode ownerNode, IBindingList list)
        {
            RemoveNodes(owner, ownerNode.Children);
            ownerNode.Children.Clear();
            foreach(var item in list)
                OnItemAdded(owner, ownerNode, item, ownerNode.Children.Count);
        }
        void RaiseHierarchyChanged(bool isRootItemsChanged)
        {
            if(HierarchyChanged != null)
                HierarchyChanged(this, new HierarchyChangedEventArgs(isRootItemsChanged));
        }
        #region nodes
        public IEnumerable<object> ExpandedItems { get { return expandedItems; } }
        public bool GetIsExpanded(object item)
        {
            return expandedItems.Contains(item);
        }
        public void SetIsExpanded(object item, bool isExpanded, bool raiseUpdate = true)
        {
            SetIsExpanded(new[] { new Tuple<object, bool>(item, isExpanded) },
                raiseUpdate
            );
        }
        /// <summary>
        /// Each item is looked up in itemToNodeCache, so an item outside the tree throws
        /// KeyNotFoundException.
        /// </summary>
        public IEnumerable<Tuple<object, bool>> SetIsExpanded(IEnumerable<Tuple<object, bool>> pairs, bool raiseUpdate)
        {
            var transformed = pairs.Select(x => new Tuple<object, AccordionNode, bool>(x.Item1, itemToNodeCache[x.Item1], x.Item2));
            return SetIsExpanded(transformed, raiseUpdate);
        }
        /// <summary>
        /// An item is expanded only if its node has children, while collapsing removes it either
        /// way. Only pairs whose state actually changed are collected. Events are raised for them
        /// when raiseUpdate is true, and they are returned. For example, expanding a leaf or
        /// collapsing an already collapsed item yields nothing.
        /// </summary>
        IEnumerable<Tuple<object, bool>> SetIsExpanded(IEnumerable<Tuple<object, AccordionNode, bool>> pairs, bool raiseUpdate)
        {
            var itemAndExpanded = new List<Tuple<object, bool>>();
            foreach(var pair in pairs)
            {
                var item = pair.Item1;
                var node = pair.Item2;
                var isExpanded = pair.Item3;
                var hasChildren = node.Children.Count != 0;
                var changed = isExpanded ? (hasChildren && ExpandItemForce(item)) : expandedItems.Remove(item);
                if (changed)
                    itemAndExpanded.Add(new Tuple<object, bool>(item, isExpanded));
            }
            if(raiseUpdate)
            {
                foreach(var x in itemAndExpanded)
                    RaiseItemExpandStateChanged(x.Item1, x.Item2);
            }
            return itemAndExpanded.ToArray();
        }
        void SetIsExpanded(object item, AccordionNode node, bool isExpanded, bool raiseUpdate)
        {
            SetIsExpanded(new[] { new Tuple<object, AccordionNode, bool>(item, node, isExpanded) },
                raiseUpdate
            );
        }
        /// <summary>
        /// Adds the item without checking for children. HashSet.Add returns false when the item is
        /// already expanded, and SetIsExpanded reads that as no change.
        /// </summary>
        bool ExpandItemForce(object item)
        {
            return expandedItems.Add(item);
        }
        public void ExpandAll()
        {
            // Leaves are skipped by the children check in SetIsExpanded.
            SetIsExpanded(itemToNodeCache.Select(x => new Tuple<object, AccordionNode, bool>(x.Key, x.Value, true)), true);
        }
        public void CollapseAll()
        {
            // The expanded set is copied first because collapsing removes items from it while the
            // sequence is still being read.
            SetIsExpanded(expandedItems.ToArray().Select(x => new Tuple<object, bool>(x, false)), true);
        }
        internal void RaiseItemExpandStateChanged(object item, bool isExpanded)
        {
            // A null item never raises the event.
            if(ItemExpandStateChanged != null && !object.ReferenceEquals(item, null))
                ItemExpandStateChanged(this, new ItemExpandStateChangedEventArgs(item, isExpanded));
        }
        #endregion
        #region nodes internals
        /// <summary>
        /// listToItemCache is cleared first, so UnsubscribeListChanged only removes the handlers.
        /// RemoveNodes still needs the node cache, so that cache is cleared afterwards.
        /// </summary>
        internal void Destroy()
        {
            listToItemCache.Clear();
            expandedItems.Clear();
            filteredItems.Clear();
            UnsubscribeListChanged(rootNode.BindableChildren);
            RemoveNodes(null, rootNode.Children);
            itemToNodeCache.Clear();
            rootNode = null;
            getChildren = null;
            getIsExpanded = null;
        }
        /// <summary>
        /// Builds nodes depth-first. A child that equals the item or any of its ancestors is left
        /// out of the stored children, which stops a source that loops back to an ancestor from
        /// recursing without end. New items start as filtered, meaning visible. getIsExpanded is
        /// called once the stored children are known.
        /// </summary>
        void AddNodes(object parent, IEnumerable items, int level)
        {
            if(items == null)
                return;
            foreach(var item in items)
            {
                var children = GetItemChildren(parent, item);
                var dataSource = ExtractDataSource(children);
                var ancestors = GetAncestors(parent, true).Concat(item.Yield());
                var childrenStorage = dataSource.With(d => d.Cast<object>().Where(x => !ancestors.Contains(x)).ToList()) ?? new List<object>();
                var node = new AccordionNode(parent, level, dataSource as IBindingList, childrenStorage);
                SetIsFiltered(item, true);
                itemToNodeCache[item] = node;
                if(getIsExpanded != null && getIsExpanded(item, childrenStorage.Any()))
                    ExpandItemForce(item);
                SubscribeListChanged(item, dataSource);
                AddNodes(item, childrenStorage, level + 1);
            }
        }
        void RemoveNodes(object parent, IEnumerable items)
        {
            if(items == null)
                return;
            foreach(var item in items)
            {
                var node = itemToNodeCache[item];
                UnsubscribeListChanged(node.BindableChildren);
                itemToNodeCache.Remove(item);
                // Collapses silently so a removed item does not stay in expandedItems.
                SetIsExpanded(item, node, false, false);
                SetIsFiltered(item, false);
                RemoveNodes(item, node.Children);
            }
        }
        IEnumerable GetItemChildren(object parent, object item)
        {
            return getChildren != null ? getChildren(parent, item) : Enumerable.Empty<object>();
        }
        public bool GetIsFiltered(object item) { return filteredItems.Contains(item); }
        void SetIsFiltered(object item, bool isFiltered)
        {
            if(isFiltered)
                filteredItems.Add(item);
            else
                filteredItems.Remove(item);
        }
        /// <summary>
        /// With no filteredRootItem the whole tree is filtered. Otherwise only that item's subtree
        /// is evaluated again. The item is passed as null, so it is not tested against the
        /// predicate and passes no match down to its children.
        /// </summary>
        public void SetFilter(Predicate<object> filterPredicate, bool expandNodesOnFiltering, object filteredRootItem = null)
        {
            this.filterPredicate = filterPredicate;
            this.expandNodesOnFiltering = expandNodesOnFiltering;
            if(filteredRootItem == null)
            {
                FilterNodes();
                return;
            }
            FilterNode(null, itemToNodeCache[filteredRootItem], false);
        }
        public void ClearFilter(object filteredRootItem = null)
        {
            SetFilter(null, false, filteredRootItem);
        }
        /// <summary>
        /// Returns whether the item matches or has a matching descendant. An item is marked
        /// filtered if it matches, an ancestor matched or a descendant matched. Take A with child
        /// B. If only A matches, B inherits visibility but A finds no matching child, so A is not
        /// auto-expanded. If only B matches, A stays visible as an ancestor and, with
        /// expandNodesOnFiltering, is expanded with an event.
        /// </summary>
        bool FilterNode(object item, AccordionNode node, bool parentIsFiltered)
        {
            var children = node.Children;
            // A null item, as for the root node, never passes. A null predicate lets every other
            // item pass.
            var passesFilter = item != null && ((filterPredicate == null) || filterPredicate(item));
            var isFiltered = parentIsFiltered || passesFilter;
            var childrenContainsFilteredItem = false;
            foreach(var child in children)
            {
                var childNode = itemToNodeCache[child];
                childrenContainsFilteredItem |= FilterNode(child, childNode, isFiltered);
            }
            SetIsFiltered(item, isFiltered || childrenContainsFilteredItem);
            if(item != null)
            {
                if(childrenContainsFilteredItem && expandNodesOnFiltering)
                    SetIsExpanded(item, node, true, true);
            }
            return passesFilter || childrenContainsFilteredItem;
        }
        void FilterNodes()
        {
            FilterNode(null, rootNode, false);
        }
        #endregion
    }
    public class ItemExpandStateChangedEventArgs : EventArgs
    {
        public readonly object Item;
        public readonly bool IsExpanded;
        public ItemExpandStateChangedEventArgs(object item, bool isExpanded)
        {
            this.Item = item;
            this.IsExpanded = isExpanded;
        }
    }
    public class HierarchyChangedEventArgs : EventArgs
    {
        public readonly bool IsRootItemsChanged;
        public HierarchyChangedEventArgs(bool isRootItemsChanged)
        {
            this.IsRootItemsChanged = isRootItemsChanged;
        }
    }
}
