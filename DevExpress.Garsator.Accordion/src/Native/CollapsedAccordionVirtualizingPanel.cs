/*
 * A VirtualizingStackPanel collapses the children that do not fit along its stacking axis (height
 * when vertical, width when horizontal). In each measure pass it resets every child to visible
 * with automatic length, measures them, and, if their total is too long, collapses them one by one
 * from the first or the last child, depending on the accordion's summary item position. With
 * StretchSingleChild set, a lone child is stretched to fill a finite constraint instead. The child
 * count seen at measure is stored and checked at arrange, which asks for a new measure if the
 * count changed in between. IsSingleItemVisible reports whether exactly one child is left visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Garsator.Accordion.Native {
    public class CollapsedAccordionVirtualizingPanel : VirtualizingStackPanel {
        /// <summary>
        /// Tolerance used when comparing the mean child length with the first child's length.
        /// </summary>
        protected const double e = 0.0001;
        /// <summary>
        /// An available length at or below this is treated as no room, and child lengths at or
        /// below it are never stored in ActualChildrenLength.
        /// </summary>
        protected const double minChildrenLength = 5;
        /// <summary>
        /// -1 means no measure since the last arrange; MeasureOverride sets it and ArrangeOverride
        /// resets it.
        /// </summary>
        int childrenCountOnMeasure = -1;

        #region Dependency Properties
        public static readonly DependencyProperty StretchSingleChildProperty;
        public static readonly DependencyProperty AllowCollapseItemsProperty;
        public static readonly DependencyProperty ActualChildrenLengthProperty;
        public static readonly DependencyProperty IsSingleItemVisibleProperty;

        /// <summary>
        /// Only this class can write IsSingleItemVisible; outside code only reads it.
        /// </summary>
        static readonly DependencyPropertyKey IsSingleItemVisiblePropertyKey;

        static CollapsedAccordionVirtualizingPanel() {
            var dProp = DependencyPropertyRegistrator<CollapsedAccordionVirtualizingPanel>.New()
                .Register(x => x.StretchSingleChild, out StretchSingleChildProperty, false)
                .Register(x => x.AllowCollapseItems, out AllowCollapseItemsProperty, true)
                .Register(x => x.ActualChildrenLength, out ActualChildrenLengthProperty, 0.0)
                .RegisterReadOnly(x => x.IsSingleItemVisible, out IsSingleItemVisiblePropertyKey, out IsSingleItemVisibleProperty, false);
        }
        #endregion

        /// <summary>
        /// When true, the collapse loop may hide every child; when false, the last child in the
        /// collapse direction always stays visible.
        /// </summary>
        public bool CanCollapseAllChildren { get; set; }

        /// <summary>
        /// The collapse pass runs before the base measure so the base sees which children are
        /// collapsed. A lone child sets IsSingleItemVisible to true even after the collapse pass
        /// has set it to false.
        /// </summary>
        protected override Size MeasureOverride(Size constraint) {
            if (Children != null)
                childrenCountOnMeasure = Children.Count;
            if (MultiplyChildrenMode() && AllowCollapseItems)
                UpdateItemsVisibility(constraint, x => GetLength(x.DesiredSize));
            var desiredSize = base.MeasureOverride(constraint);
            if (SingleChildStrechedMode(constraint))
                StretchSingleItem(constraint);
            if(IsSingleChild())
                IsSingleItemVisible = true;
            return desiredSize;
        }
        /// <summary>
        /// Example: a child added between measure and arrange makes the counts differ, so a new
        /// measure is queued. An arrange with no measure before it also counts as changed, because
        /// -1 never equals a real count.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeSize) {
            if (MultiplyChildrenMode() && IsChildrenCountInvalid())
                InvalidateMeasure();
            ResetChildrenCountOnMeasure();
            return base.ArrangeOverride(arrangeSize);
        }
        /// <summary>
        /// Example: available 100 and three children of 40 give 120 &gt; 100, so children are
        /// collapsed; three of 25 give 75, so all stay visible. An available length of 5 or less
        /// always goes to collapsing, even when everything fits.
        /// </summary>
        void UpdateItemsVisibility(Size availableSize, Func<UIElement, double> getItemLength, bool setAllChildrenVisible = true) {
            var availableLength = GetLength(availableSize);
            double summaryLength = 0;
            var lengths = new List<double>();
            if (setAllChildrenVisible)
                IterateChildren(x => {
                    SetLength(double.NaN, x);
                    x.Visibility = Visibility.Visible;
                });
            IterateChildren(x => {
                x.Measure(availableSize);
                summaryLength += getItemLength(x);
                lengths.Add(getItemLength(x));
            });
            if (setAllChildrenVisible)
                CalculateActualChildrenLength(lengths);
            if (summaryLength <= availableLength && availableLength > minChildrenLength) {
                AllItemsVisible.Do(x => x());
                IsSingleItemVisible = false;
                return;
            }
            CollapseExtraItems(summaryLength, availableLength, getItemLength);
        }

        /// <summary>
        /// Invoked only when every child fits; nothing happens while it is null.
        /// </summary>
        protected virtual Action AllItemsVisible { get; set; }

        /// <summary>
        /// The loop body runs at least once, so at least one child is always collapsed. Example
        /// from the first child, available 100, lengths 40, 40, 40: child 0 is collapsed, the total
        /// drops to 80, which is no longer above 100, so the loop stops and two children stay
        /// visible. With an available length of 5 or less the target is 0, and children are
        /// collapsed until the total reaches 0 or the index limit.
        /// </summary>
        protected virtual void CollapseExtraItems(double summaryLength, double availableLength, Func<UIElement, double> getItemLength) {
            int index = GetBeginIndex();
            double minLength = availableLength > minChildrenLength ? availableLength : 0;
            int summaryChildrenVisible = Children.Count;
            do {
                UIElement child = Children[index];
                summaryLength -= getItemLength(child);
                Children[index].Visibility = Visibility.Collapsed;
                summaryChildrenVisible--;
            } while (summaryLength > minLength && !IsLastElement(ref index));
            IsSingleItemVisible = summaryChildrenVisible == 1;
        }
        private int GetBeginIndex() {
            return CollapseFromFirstItem() ? 0 : Children.Count - 1;
        }

        /// <summary>
        /// Moves the index one step in the collapse direction and reports whether it has reached
        /// the limit. Going forward the limit is Count, or Count-1 so the last child stays; going
        /// backward it is -1, or 0 so the first child stays.
        /// </summary>
        private bool IsLastElement(ref int index) {
            var lastIndex = Children.Count - (CanCollapseAllChildren ? 0 : 1);
            var firstIndex = CanCollapseAllChildren ? -1 : 0;
            return CollapseFromFirstItem() ? (index = index + 1) == lastIndex : (index = index - 1) == firstIndex;
        }
        /// <summary>
        /// Reads View.Accordion without a null check; MultiplyChildrenMode checks both before the
        /// collapse path can reach this.
        /// </summary>
        protected virtual bool CollapseFromFirstItem() {
            return View.Accordion.SummaryItemPosition == SummaryItemPosition.Bottom;
        }
        /// <summary>
        /// Stored only when the mean length equals the first length within e and that length
        /// exceeds 5; otherwise the previous value stays. Example: 30, 30, 30 has mean 30, so 30 is
        /// stored; 30, 30, 60 has mean 40, so the value does not change.
        /// </summary>
        void CalculateActualChildrenLength(List<double> lengths) {
            if (lengths.Any() && Math.Abs(lengths.Sum() / lengths.Count - lengths.First()) < e && lengths.First() > minChildrenLength)
                ActualChildrenLength = lengths.First();
        }
        void StretchSingleItem(Size constraint) {
            SetLength(GetLength(constraint), (FrameworkElement)Children[0]);
        }
        void SetLength(double length, FrameworkElement element) {
            if (Orientation == Orientation.Vertical)
                element.Height = length;
            else
                element.Width = length;
        }
        /// <summary>
        /// An infinite constraint gives no finite length to fill, so the child keeps its own size.
        /// </summary>
        bool SingleChildStrechedMode(Size constraint) {
            return IsSingleChild() && StretchSingleChild && !double.IsPositiveInfinity(GetLength(constraint));
        }
        bool IsSingleChild() {
            return Children != null && Children.Count == 1;
        }
        /// <summary>
        /// With StretchSingleChild set, a lone child is stretched rather than passed through the
        /// collapse logic.
        /// </summary>
        bool MultiplyChildrenMode() {
            return Children != null && Children.Count > (StretchSingleChild ? 1 : 0) && View != null && View.Accordion != null;
        }
        bool IsChildrenCountInvalid() {
            return Children != null && Children.Count > 0 && childrenCountOnMeasure != Children.Count;
        }
        double GetLength(Size size) {
            return Orientation == Orientation.Vertical ? size.Height : size.Width;
        }
        void ResetChildrenCountOnMeasure() {
            childrenCountOnMeasure = -1;
        }
        /// <summary>
        /// The cast throws if a child is not a FrameworkElement.
        /// </summary>
        protected virtual void IterateChildren(Action<FrameworkElement> action) {
            foreach (UIElement element in Children)
                action((FrameworkElement)element);
        }
        protected AccordionView View {
            get { return AccordionView.GetCurrentView(this); }
        }
        #region Properties
        public bool StretchSingleChild {
            get { return (bool)GetValue(StretchSingleChildProperty); }
            set { SetValue(StretchSingleChildProperty, value); }
        }
        public bool AllowCollapseItems {
            get { return (bool)GetValue(AllowCollapseItemsProperty); }
            set { SetValue(AllowCollapseItemsProperty, value); }
        }
        public double ActualChildrenLength {
            get { return (double)GetValue(ActualChildrenLengthProperty); }
            set { SetValue(ActualChildrenLengthProperty, value); }
        }
        public bool IsSingleItemVisible {
            get { return (bool)GetValue(IsSingleItemVisibleProperty); }
            private set { SetValue(IsSingleItemVisiblePropertyKey, value); }
        }
        #endregion Properties
    }
}
