/*
 * Walks the accordion's item hierarchy through the data controller for single-item navigation. It
 * tests whether two items share a root and finds the next or previous navigable item from the
 * current one. FindNextItem scans siblings level by level from the current item outward to the
 * root items. Flatten expands each candidate into its filtered descendants that are reachable
 * through expanded items, in walk order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Mvvm.Native;
using DevExpress.Garsator.Accordion.Native;

namespace DevExpress.Garsator.Accordion.Utils {
    static class AccordionSingleItemSelectionHelper {
        public static bool IsRootContainsNewItem(AccordionDataController dataController, object currentItem, object newItem) {
            // The first ancestor is treated as the root. If newItem has none, FirstOrDefault gives
            // null and the result is false, but currentItem must have at least one ancestor or
            // First throws.
            var rootItem = dataController.GetAncestors(newItem, false).FirstOrDefault();
            var currentRootItem = dataController.GetAncestors(currentItem, false).First();
            return rootItem != null && ReferenceEquals(rootItem, currentRootItem);
        }
        public static object FindNextItem(AccordionDataController dataController, object currentItem, bool reverse) {
            // After Reverse the sequence runs from currentItem up to its root. The zip below
            // relies on this order, pairing each entry with its parent's children and the last
            // entry with the root items.
            var ancestors = dataController.GetAncestors(currentItem, true).Reverse();
            Func<object, IEnumerable<object>> getChildren = reverse ? (Func<object, IEnumerable<object>>)((x) => dataController.GetChildren(x).Reverse()) : ((x) => dataController.GetChildren(x));
            var rootItems = reverse ? dataController.RootItems.Reverse() : dataController.RootItems;
            var itemsToIterateRoot = ancestors.Skip(1).Select(x => getChildren(x)).Concat(new[] { rootItems });
            Func<object, IEnumerable<object>> flatten = item => Flatten(dataController, item, currentItem, ancestors, reverse);
            // At each level the scan starts at the item itself, because SkipWhile drops the
            // earlier siblings. Levels are concatenated from the innermost outward, items that
            // fail the filter are dropped, and the first flattened result is the answer.
            var result = ancestors.Zip(itemsToIterateRoot, (item, siblings) => siblings.SkipWhile(x => x != item))
                .SelectMany(x => x)
                .Where(x => dataController.GetIsFiltered(x))
                .SelectMany(flatten);
            return result.FirstOrDefault();
        }
        static IEnumerable<object> Flatten(AccordionDataController dataController, object item, object currentItem, IEnumerable<object> ancestors, bool reverse) {
            // Excludes the current item and level-0 items. In the forward direction it also
            // excludes ancestors, which the scan has already passed through.
            bool includeItem = item != currentItem && dataController.GetItemLevel(item) != 0 && (reverse || !ancestors.Contains(item));
            // Does not descend into ancestors above the current item, which are walked separately.
            // It does not descend into the current item when reversing, or into collapsed items
            // below level 0.
            Func<object, bool> canIterateChildren = x => !ancestors.Skip(1).Contains(x) && (x != currentItem || !reverse) && (dataController.GetItemLevel(x) == 0 || dataController.GetIsExpanded(x));
            var children = new[] { item }.Flatten(x => canIterateChildren(x) ? dataController.GetChildren(x) : new object[] { })
                .Skip(1)//skip item
                .Where(x => dataController.GetIsFiltered(x));
            var result = includeItem ? new[] { item } : Enumerable.Empty<object>();
            // When reversing, the children come before the item, so a backward walk reaches the
            // deepest last descendant first.
            return reverse ? children.Reverse().Concat(result) : result.Concat(children);
        }
    }
}
