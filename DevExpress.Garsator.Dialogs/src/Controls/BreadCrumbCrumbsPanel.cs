/*
 * Lays crumbs out in one row, left to right, and collapses middle crumbs when the width runs
 * short. Measuring first sizes every child at the full available size. It always keeps the first
 * and last child, then adds middle children from the end toward the start until one no longer
 * fits. That child and all children before it, down to index 1, are re-measured at zero size, and
 * their count is published in CollapsedCrumbsCount. Arranging places each child at the running sum
 * of desired widths, so collapsed crumbs take no space.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Garsator.Dialogs.Controls {
	public class BreadCrumbCrumbsPanel : Panel {
		static BreadCrumbCrumbsPanel() {
			var rh = DependencyPropertyRegistrator<BreadCrumbCrumbsPanel>.New();
			rh.Register(x => x.CollapsedCrumbsCount, out CollapsedCrumbsCountProperty, 0);
		}
		public int CollapsedCrumbsCount {
			get { return (int)GetValue(CollapsedCrumbsCountProperty); }
			set { SetValue(CollapsedCrumbsCountProperty, value); }
		}
		public static readonly DependencyProperty CollapsedCrumbsCountProperty;
		protected override Size MeasureOverride(Size availableSize) {
			if(Children.Count == 0)
				return base.MeasureOverride(availableSize);
			Size[] childrenSizes = MeasureChildren(availableSize);
			// Width starts with the root crumb only. Height is the tallest child, including crumbs
			// that later collapse, because every child was measured at full size.
			Size childrenSize = new Size(childrenSizes.First().Width, childrenSizes.Max(x => x.Height));
			if(Children.Count == 1) {
				CollapsedCrumbsCount = 0;
				return childrenSize;
			}
			childrenSize.Width += childrenSizes.Last().Width;
			int collapsedCrumbsCount = 0;
			// Example with widths 50, 40, 60, 30 and 150 available: root plus last is 80, adding
			// index 2 gives 140, and adding index 1 gives 180, which is over 150. So the count is
			// 1 and only index 1 collapses.
			for(int childIndex = childrenSizes.Length - 2; childIndex > 0; childIndex--) {
				Size childSize = childrenSizes[childIndex];
				double newWidth = childrenSize.Width + childSize.Width;
				if(newWidth > availableSize.Width) {
					collapsedCrumbsCount = childIndex;
					break;
				}
				childrenSize.Width = newWidth;
			}
			// Measuring at zero size makes a collapsed crumb's DesiredSize zero, which
			// ArrangeOverride then turns into zero width.
			MeasureCollapsedCrumbs(collapsedCrumbsCount);
			if(ShouldRemeasureLastCrumb(collapsedCrumbsCount))
				childrenSize = RemeasureRootAndLastCrumb(availableSize);
			CollapsedCrumbsCount = collapsedCrumbsCount;
			return childrenSize;
		}
		/// <summary>
		/// Runs when only the root and the last crumb remain visible. The root keeps its full size,
		/// and the last crumb is limited to the width left beside it, so it can shrink instead of
		/// overflowing.
		/// </summary>
		Size RemeasureRootAndLastCrumb(Size availableSize) {
			var newChildrenSize = new Size();
			Children[0].Measure(availableSize);
			newChildrenSize.Width += Children[0].DesiredSize.Width;
			newChildrenSize.Height += Children[0].DesiredSize.Height;
			Children[Children.Count - 1].Measure(new Size(availableSize.Width - newChildrenSize.Width, availableSize.Height));
			newChildrenSize.Width += Children[Children.Count - 1].DesiredSize.Width;
			newChildrenSize.Height = Math.Max(newChildrenSize.Height, Children[Children.Count - 1].DesiredSize.Height);
			return newChildrenSize;
		}
		bool ShouldRemeasureLastCrumb(int collapsedCrumbsCount) {
			// Also true for exactly two children, where no middle crumb exists and the count is 0.
			return Children.Count - collapsedCrumbsCount == 2;
		}
		void MeasureCollapsedCrumbs(int collapsedCrumbsCount) {
			for(int childIndex = 1; childIndex <= collapsedCrumbsCount; childIndex++) {
				Children[childIndex].Measure(new Size());
			}
		}
		Size[] MeasureChildren(Size availableSize) {
			List<Size> result = new List<Size>();
			foreach(UIElement child in Children) {
				child.Measure(availableSize);
				result.Add(child.DesiredSize);
			}
			return result.ToArray();
		}
		protected override Size ArrangeOverride(Size finalSize) {
			double offsetX = 0;
			for(int childIndex = 0; childIndex < Children.Count; childIndex++) {
				// Each child gets its own desired width and the panel's full final height.
				Children[childIndex].Arrange(new Rect(offsetX, 0, Children[childIndex].DesiredSize.Width, finalSize.Height));
				offsetX += Children[childIndex].DesiredSize.Width;
			}
			return finalSize;
		}
	}
}
