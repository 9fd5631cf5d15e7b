/*
 * Keeps the combined height of a Grid's content row and overflow-control row fixed while the
 * overflow control's splitter is dragged. ForceResize is bound one-way to the overflow control's
 * IsSplitterDragging. When it turns true, the sum of both rows' actual heights is recorded. Each
 * height change of the overflow control then sizes the content row to the rest, no lower than its
 * MinHeight. When dragging ends, the content row returns to star sizing. The content row is found
 * by ContentRowIndex once the grid is initialized, and the overflow row by the control's Grid.Row.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.UI.Interactivity;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DevExpress.Garsator.Accordion {
    public class AccordionResizeBehavior : Behavior<System.Windows.Controls.Grid> {
        public static readonly DependencyProperty OverflowControlProperty = DependencyProperty.Register("OverflowControl", typeof(Control), typeof(AccordionResizeBehavior), new PropertyMetadata(null, (d, e) => ((AccordionResizeBehavior)d).OnOverflowControlChanged((Control)e.OldValue, (Control)e.NewValue)));
        /// <summary>
        /// Private and only ever bound to the overflow control's IsSplitterDragging, so it tracks
        /// whether a drag is in progress.
        /// </summary>
        private static readonly DependencyProperty ForceResizeProperty = DependencyProperty.Register("ForceResize", typeof(bool), typeof(AccordionResizeBehavior), new PropertyMetadata(false, (d, e) => ((AccordionResizeBehavior)d).OnForceResizeChanged()));

        /// <summary>
        /// Total height of both rows captured when dragging starts; the content row's new height is
        /// this minus the overflow row's height.
        /// </summary>
        private double startHeight;
        private RowDefinition contentRow;
        private RowDefinition overflowControlRow;

        public Control OverflowControl {
            get { return (Control)GetValue(OverflowControlProperty); }
            set { SetValue(OverflowControlProperty, value); }
        }

        private bool ForceResize {
            get { return (bool)GetValue(ForceResizeProperty); }
            set { SetValue(ForceResizeProperty, value); }
        }

        /// <summary>
        /// Read only when the content row is looked up, so it has to be set before the grid is
        /// initialized or the behavior attached; an index outside RowDefinitions makes the indexer
        /// throw.
        /// </summary>
        public int ContentRowIndex { get; set; }

        protected override void OnAttached() {
            base.OnAttached();
            // An already initialized grid has its rows in place, so the lookup runs now; otherwise
            // it waits for Initialized, when RowDefinitions are filled.
            if (AssociatedObject.IsInitialized)
                GetContentRow();
            else
                AssociatedObject.Initialized += OnAssociatedObjectInitialized;
        }

        void OnAssociatedObjectInitialized(object sender, EventArgs e) {
            GetContentRow();
        }

        void GetContentRow() {
            contentRow = AssociatedObject.RowDefinitions[ContentRowIndex];
        }

        protected override void OnDetaching() {
            AssociatedObject.Initialized -= OnAssociatedObjectInitialized;
            // Do skips the unsubscribe when no overflow control was set.
            OverflowControl.Do(x => x.SizeChanged -= OnOverflowControlSizeChanged);
            BindingOperations.ClearBinding(this, ForceResizeProperty);
            base.OnDetaching();
        }

        private void OnOverflowControlChanged(Control oldValue, Control newValue) {
            if (oldValue != null) {
                oldValue.SizeChanged -= OnOverflowControlSizeChanged;
                BindingOperations.ClearBinding(this, ForceResizeProperty);
            }
            // In design mode nothing is subscribed or bound, so no resizing happens there.
            if (newValue != null && !this.IsInDesignMode()) {
                newValue.SizeChanged += OnOverflowControlSizeChanged;
                BindingOperations.SetBinding(this, ForceResizeProperty, new Binding(AccordionOverflowControl.IsSplitterDraggingProperty.Name) {
                    Source = newValue,
                    Mode = BindingMode.OneWay
                });
                // The overflow row is resolved once, when the control is assigned; moving the
                // control to another row later is not picked up.
                overflowControlRow = AssociatedObject.RowDefinitions[System.Windows.Controls.Grid.GetRow(newValue)];
            }
        }

        void OnOverflowControlSizeChanged(object sender, SizeChangedEventArgs e) {
            // Only height changes during a drag resize the content row. Example: start 500
            // (content 350 plus overflow 150); overflow grows to 200, so content becomes 300; if
            // the overflow row reaches 480 and MinHeight is 50, content stays at 50.
            if (ForceResize && e.HeightChanged) {
                contentRow.SetValue(RowDefinition.HeightProperty, new GridLength(Math.Max(contentRow.MinHeight, startHeight - overflowControlRow.ActualHeight)));
            }
        }

        void OnForceResizeChanged() {
            if (ForceResize) {
                // Snapshot taken at drag start, before any resize, so the total stays constant
                // throughout the drag.
                startHeight = contentRow.ActualHeight + overflowControlRow.ActualHeight;
            } else {
                startHeight = 0;
                // Restores star sizing so the content row again takes whatever space the grid has
                // left after the drag.
                contentRow.Height = new GridLength(1, GridUnitType.Star);
            }
        }
    }
}
