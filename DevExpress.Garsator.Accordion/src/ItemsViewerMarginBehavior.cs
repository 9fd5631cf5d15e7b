/*
 * Gives the ScrollViewer that holds an accordion's items a negative top margin equal to the header
 * container's top margin. This happens when a single root item is shown or root items are
 * displayed as items, and the margin is zero otherwise. Each of the three dependency properties
 * recomputes the margin on change, and attaching computes it once.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Garsator.Core.Native;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
namespace DevExpress.Garsator.Accordion {
    public class ItemsViewerMarginBehavior : Behavior<ScrollViewer> {
        /// <summary>
        /// Registers the three properties with change callbacks that all lead to
        /// OnParameterChanged.
        /// </summary>
        static ItemsViewerMarginBehavior() {
            var registrator = DependencyPropertyRegistrator<ItemsViewerMarginBehavior>.New();
            registrator.Register(x => x.HeaderContainerMargin, out HeaderContainerMarginProperty, default(Thickness), x => x.OnParameterChanged());
            registrator.Register(x => x.IsSingleRootItemViewMode, out IsSingleRootItemViewModeProperty, false, x => x.OnParameterChanged());
            registrator.Register(x => x.RootItemDisplayMode, out RootItemDisplayModeProperty, RootItemDisplayMode.Group, x => x.OnParameterChanged());
        }

        public static readonly DependencyProperty HeaderContainerMarginProperty;
        public static readonly DependencyProperty IsSingleRootItemViewModeProperty;
        public static readonly DependencyProperty RootItemDisplayModeProperty;

        protected override void OnAttached() {
            base.OnAttached();
            // Values set before attaching found no AssociatedObject, so they are applied here.
            OnParameterChanged();
        }

        void OnParameterChanged() {
            // Example: HeaderContainerMargin.Top 6 with RootItemDisplayMode.Item gives (0,-6,0,0).
            // The default Group mode without single-root view gives zero. Only the top side is
            // ever non-zero, and Do skips the write while AssociatedObject is null.
            AssociatedObject.Do(x => x.Margin = new Thickness(0, IsSingleRootItemViewMode || RootItemDisplayMode == RootItemDisplayMode.Item ? -HeaderContainerMargin.Top : 0, 0, 0));
        }

        public Thickness HeaderContainerMargin {
            get { return (Thickness)GetValue(HeaderContainerMarginProperty); }
            set { SetValue(HeaderContainerMarginProperty, value); }
        }
        public bool IsSingleRootItemViewMode {
            get { return (bool)GetValue(IsSingleRootItemViewModeProperty); }
            set { SetValue(IsSingleRootItemViewModeProperty, value); }
        }
        public RootItemDisplayMode RootItemDisplayMode {
            get { return (RootItemDisplayMode)GetValue(RootItemDisplayModeProperty); }
            set { SetValue(RootItemDisplayModeProperty, value); }
        }
    }
}
