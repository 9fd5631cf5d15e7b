/*
 * Keeps an ItemsControl's Items and a separate ObservableCollection in step, in one of two modes
 * fixed at construction. In unbound mode the collection is the source and its changes are copied
 * into Items. Otherwise Items is the source and is mirrored into the collection unless the control
 * is virtualizing, and any direct edit of the collection throws. The Locker marks the periods when
 * the helper itself is writing, and Destroy detaches both handlers.
 */
using System;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using DevExpress.Mvvm.Native;
using DevExpress.Utils.VisualTree;
using DevExpress.Garsator.Core;
using System.Collections.Specialized;
using DevExpress.Garsator.Core.Native;
using System.Windows;
using System.Linq;
using DevExpress.Garsator.Accordion.Native;

namespace DevExpress.Garsator.Accordion.Utils {
    class ItemsControlSyncCollectionHelper {
        const string MessageItemsSourceInUse = "Operation is not valid while ItemsSource is in use. Access and modify elements with ItemsSource instead.";

        readonly ItemsControl itemsControl;
        readonly ObservableCollection<object> collection;
        readonly Locker syncLocker = new Locker();
        /// <summary>
        /// Both flags are read once in the constructor, so later changes to either are not seen.
        /// </summary>
        readonly bool isUnboundMode;
        readonly bool isVirtualizing;

        public ItemsControlSyncCollectionHelper(ItemsControl itemsControl, ObservableCollection<object> collection) {
            this.itemsControl = itemsControl;
            this.collection = collection;
            isUnboundMode = AccordionHelper.IsUnboundMode(itemsControl);
            isVirtualizing = VirtualizingStackPanel.GetIsVirtualizing(itemsControl);
            // A Reset pushes the source side across once before the handlers are attached, with a
            // null sender.
            if(isUnboundMode) {
                ItemsCollectionChanged(null, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            } else {
                ItemsCollectionViewChanged(null, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
            collection.CollectionChanged += ItemsCollectionChanged;
            ((INotifyCollectionChanged)itemsControl.Items).CollectionChanged += ItemsCollectionViewChanged;
        }

        public void Destroy() {
            ((INotifyCollectionChanged)itemsControl.Items).CollectionChanged -= ItemsCollectionViewChanged;
            collection.CollectionChanged -= ItemsCollectionChanged;
            if(!isUnboundMode) {
                // In bound mode the collection is only a mirror, so it is emptied. In unbound mode
                // it is the source and is kept.
                collection.Clear();
            }
        }

        private void ItemsCollectionViewChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // The lock is held while mirroring, so the collection change that mirroring raises
            // reaches ItemsCollectionChanged with IsLocked true and does not throw.
            syncLocker.DoLockedAction(() => {
                // While virtualizing, nothing is mirrored, including the initial Reset, so the
                // collection is left unchanged.
                if(!isUnboundMode && !isVirtualizing) {
                    SyncCollectionHelper.SyncCollection(e, collection, itemsControl.Items, x => x);
                }
            });
        }

        private void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // In bound mode, a collection change made outside the lock is an outside edit and is
            // rejected.
            if(!isUnboundMode && !syncLocker.IsLocked)
                throw new InvalidOperationException(MessageItemsSourceInUse);
            if(isUnboundMode) {
                // The filter is lifted so that Items is compared with and synced against the whole
                // collection. The equality check skips the sync when Items already holds the same
                // sequence.
                AccordionHelper.DoActionWithoutFilter(itemsControl.Items, x => {
                    if(!ListHelper.AreEqual(x.Cast<object>().ToArray(), collection)) {
                        SyncCollectionHelper.SyncCollection(e, x, collection, item => item);
                    }
                });
            }
        }
    }
}
