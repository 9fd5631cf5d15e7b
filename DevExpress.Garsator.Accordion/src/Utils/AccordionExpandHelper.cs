/*
 * Expands the chain of items that leads to one item and collapses other fully expanded branches
 * that split off from it, so only one branch stays open. ExpandSingleBranch makes both sets of
 * changes through the data controller first. It raises expand-state notifications only afterwards.
 * GetExpandedBranches finds the open branches among the other expanded items.
 */
using DevExpress.Garsator.Accordion.Native;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Garsator.Accordion.Utils {
	static class AccordionExpandHelper {
		public static void ExpandSingleBranch(AccordionDataController dataController, object item) {
			var ancestors = dataController.GetAncestors(item, true).ToArray();
			var toExpand = dataController.SetIsExpanded(ancestors.Select(x => new Tuple<object, bool>(x, true)), false);

			var toCollapse = new List<Tuple<object, bool>>();
			var itsMismatch = dataController.ExpandedItems.Except(ancestors).ToArray();
			var expandedBranches = GetExpandedBranches(dataController, itsMismatch).ToArray();
			foreach(object[] branch in expandedBranches) {
				// Skips branches that already contain every item of the target's chain.
				if(ancestors.Except(branch).Any()) {
					object commonAncestor = branch.Except(ancestors).FirstOrDefault();
					if(commonAncestor != null) {
						IEnumerable<Tuple<object, bool>> changed = dataController.SetIsExpanded(new[] { new Tuple<object, bool>(commonAncestor, false) }, false);
						toCollapse.AddRange(changed);
					}
				}
			}
			// Notifications wait until all changes are made, so handlers see the final expanded
			// state.
			foreach(var data in toExpand.Concat(toCollapse)) {
				dataController.RaiseItemExpandStateChanged(data.Item1, data.Item2);
			}
		}
		 static List<object[]> GetExpandedBranches(AccordionDataController dataController, object[] expandedItems) {
			var result = new List<object[]>();
			// Deepest items come first, so each branch is first met through its deepest expanded
			// item.
			Array.Sort(expandedItems, (a, b) => dataController.GetItemLevel(b) - dataController.GetItemLevel(a));
			var hashSet = new HashSet<object>(expandedItems);
			foreach(var expandedItem in expandedItems) {
				if(hashSet.Contains(expandedItem)) {
					object[] ancestors = dataController.GetAncestors(expandedItem, true).ToArray();
					object[] expandedAncestors = ancestors.Reverse().TakeWhile(x => dataController.GetIsExpanded(x)).ToArray();
					// Only chains whose members are all expanded count as open branches.
					if(ancestors.Length == expandedAncestors.Length) {
						result.Add(ancestors);
					}
					// Removing the chain's expanded items stops shallower items of the same branch
					// from adding the branch again.
					foreach(object x in expandedAncestors) {
						hashSet.Remove(x);
					}
				}
			}
			return result;
		}
	}
}
