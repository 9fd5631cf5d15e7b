/*
 * Hosts the selected preview inside a zoomable, scrollable grid and turns mouse and keyboard
 * gestures into zoom and pan. The Content property is bound to the view model's CurrentContent.
 * Each change rebuilds the child tree, a ScrollViewer holding a ZoomControl holding a
 * ContentPresenter, optionally inside the model's background panel, and puts the content into it.
 * Zoom steps index a fixed list of factors, and wheel or double-click zooms report the new index
 * back to the model. Middle-button dragging scrolls the viewer and shows a hand cursor through
 * Mouse.OverrideCursor, which leaving the container clears.
 */
using DevExpress.Garsator.ThemeDesigner.AddInViews;
using DevExpress.Garsator.ThemeDesigner.PreviewManagerWrappers;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace DevExpress.Garsator.ThemeDesigner.PreviewAddIn {
    public class PreviewContainer : Grid {
        /// <summary>
        /// Changing the value, including through the binding made in the constructor, rebuilds the
        /// UI in OnContentChanged.
        /// </summary>
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content",
            typeof(object),
            typeof(PreviewContainer),
            new FrameworkPropertyMetadata(
                null,
                (d, e) => ((PreviewContainer)d).OnContentChanged()));

        private readonly int defaultZoomLevel;

        /// <summary>
        /// Zoom factors indexed by ZoomLevel; Zoom clamps levels to 0 through 3, so the largest
        /// factor is 8.
        /// </summary>
        private readonly List<double> zoomLevels = new List<double> { 1, 2, 4, 8 };

        private readonly double previewMargin;

        private readonly SolidColorBrush BackgroundBrush = new SolidColorBrush(Color.FromRgb(245, 245, 245));

        private readonly Cursor handCursor;

        /// <summary>
        /// Cleared while a Ctrl+wheel zoom is being throttled and set again by a 35 ms timer.
        /// </summary>
        private bool processMouseWheel = true;

        /// <summary>
        /// Last mouse position in container coordinates; middle-button panning scrolls by the
        /// difference from it and then moves it forward.
        /// </summary>
        private Point prevMousePoint;

        public PreviewContainer(PreviewViewModel model) {
            var picker = typeof(PreviewContainer)
                .Assembly
                .GetManifestResourceStream("DevExpress.Garsator.ThemeDesigner.PreviewAddIn.HandDragPreview.cur");
            // The cursor is read from an embedded resource; the second argument lets it scale with
            // DPI.
            handCursor = new Cursor(picker, true);
            this.PreviewViewModel = model;
            this.ResetScale();
            FocusManager.SetIsFocusScope(this, true);
            // The model is stored before this binding is made, because a non-null CurrentContent
            // can make the property callback run Setup, which reads PreviewViewModel.
            this.SetBinding(ContentProperty, new Binding("CurrentContent")
            {
                Source = this.PreviewViewModel
            });
            this.Background = this.BackgroundBrush;
            this.UseLayoutRounding = true;
        }

        public object Content {
            get { return this.GetValue(ContentProperty); }
            set { this.SetValue(ContentProperty, value); }
        }

        private ContentPresenter ContentContainer { get; set; }

        private ZoomControl ZoomControl { get; set; }

        private ScrollViewer ScrollViewer { get; set; }

        private int ZoomLevel { get; set; }

        private PreviewViewModel PreviewViewModel { get; set; }

        /// <summary>
        /// Discards the previous tree, so the old scroll viewer, zoom control and presenter stop
        /// being shown; the margin comes from previewMargin.
        /// </summary>
        private void Setup() {
            var newCore = CreateUI();
            this.Children.Clear();
            newCore.Margin = new Thickness(this.previewMargin);
            this.Children.Add(newCore);
        }

        private void ResetScale() {
            this.ZoomLevel = this.defaultZoomLevel;
        }

        private void OnContentChanged() {
            this.ResetScale();
            // Every content change replaces the children with the one built by Setup.
            this.Setup();
            // Must follow Setup, which has just replaced ContentContainer with a fresh presenter.
            this.ContentContainer.Content = this.Content;
        }

        /// <summary>
        /// Assigns the ScrollViewer, ContentContainer and ZoomControl properties as it builds, so
        /// later zoom and pan calls act on the newest tree.
        /// </summary>
        private FrameworkElement CreateUI() {
            this.ScrollViewer = new ScrollViewer();
            // Demos and old-style previews get a DemosContainer sized from the scroll viewer and
            // stretched to fill; new previews get a plain presenter centred in the viewport.
            this.ContentContainer = this.PreviewViewModel.SelectedPreview.IsDemo ||
                                    !this.PreviewViewModel.IsNewPreviews
                ? new DemosContainer { Owner = this.ScrollViewer } as ContentPresenter
                : new ContentPresenter();
            if (this.PreviewViewModel.SelectedPreview.IsDemo ||
                !this.PreviewViewModel.IsNewPreviews) {
                this.ContentContainer.VerticalAlignment = VerticalAlignment.Stretch;
                this.ContentContainer.HorizontalAlignment = HorizontalAlignment.Stretch;
            } else if (this.PreviewViewModel.IsNewPreviews) {
                this.ContentContainer.VerticalAlignment = VerticalAlignment.Center;
                this.ContentContainer.HorizontalAlignment = HorizontalAlignment.Center;
            }

            this.ZoomControl = new ZoomControl(this.PreviewViewModel.IsNewPreviews)
            {
                ZoomContent = this.ContentContainer
            };
            // Previews that cannot zoom also lose their scroll bars; a null SelectedPreview takes
            // the Auto branch.
            if (this.PreviewViewModel.SelectedPreview != null &&
                !this.PreviewViewModel.SelectedPreview.CanZoom) {
                this.ScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
                this.ScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
            } else {
                this.ScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                this.ScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            }
            this.ScrollViewer.Content = this.ZoomControl;
            this.ScrollViewer.CanContentScroll = true;
            var backgroundPanel = this.PreviewViewModel.BackgroundPanel;
            if (backgroundPanel != null)
                backgroundPanel.Content = this.ScrollViewer;
            // With no background panel from the model, the scroll viewer is shown on its own.
            return (FrameworkElement)backgroundPanel ?? this.ScrollViewer;
        }

        /// <summary>
        /// Any positive wheel delta steps one level up and zero or negative steps one down, e.g.
        /// level 3 with delta 120 gives 4, which Zoom then clamps back to 3.
        /// </summary>
        private int CalcScale(double wheelDelta) {
            return Math.Sign(wheelDelta) > 0 ? this.ZoomLevel + 1 : this.ZoomLevel - 1;
        }

        /// <summary>
        /// Does nothing before the first UI is built or when the level is already current;
        /// otherwise zooms about the point (0, 0).
        /// </summary>
        public void Zoom(int level) {
            if (this.ScrollViewer == null || this.ZoomLevel == level)
                return;
            this.Zoom(level, new Point());
        }

        private void Zoom(int level, Point mouse) {
            if (this.PreviewViewModel.SelectedPreview != null && this.PreviewViewModel.SelectedPreview.CanZoom) {
                // Clamps to the list's index range, so -1 becomes 0 and 5 becomes 3; when the
                // preview cannot zoom, nothing changes, not even ZoomLevel.
                level = Math.Max(0, Math.Min(level, this.zoomLevels.Count - 1));
                this.ZoomLevel = level;
                this.ZoomControl.Zoom(mouse, this.zoomLevels[level]);
            }
        }

        #region DemosContainer

        /// <summary>
        /// Gives a demo a finite size inside the scroll viewer: an infinite measure constraint
        /// along a scrolling axis is replaced by the owner's last reported size, so the demo fills
        /// the viewport instead of measuring unbounded.
        /// </summary>
        private class DemosContainer : ContentPresenter {
            private FrameworkElement owner;
            private Size ownerSize;

            public FrameworkElement Owner {
                get { return owner; }
                set {
                    // Each set adds a handler on the new owner that records its size and
                    // re-measures; until the first SizeChanged, ownerSize is zero.
                    value.SizeChanged += (s, e) => {
                        this.ownerSize = e.NewSize;
                        this.InvalidateMeasure();
                    };
                    owner = value;
                }
            }

            protected override Size MeasureOverride(Size constraint) {
                var result = new Size
                {
                    Width = double.IsPositiveInfinity(constraint.Width) ? this.ownerSize.Width : constraint.Width,
                    Height = double.IsPositiveInfinity(constraint.Height) ? this.ownerSize.Height : constraint.Height
                };
                return base.MeasureOverride(result);
            }
        }

        #endregion DemosContainer

        #region UI events

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e) {
            base.OnPreviewMouseLeftButtonDown(e);
            this.prevMousePoint = e.GetPosition(this);
            // Taking focus lets key presses such as Escape reach OnPreviewKeyDown.
            if (!this.IsKeyboardFocusWithin) this.Focus();
            // Shift+click is marked handled while tunnelling, so it does not reach the preview's
            // own controls.
            if (this.IsShift()) e.Handled = true;
            if (this.IsCtrl() && e.ClickCount == 2) {
                this.ProcessDoubleClick(e);
                e.Handled = true;
            }
        }

        private void ProcessDoubleClick(MouseButtonEventArgs e) {
            // Toggles between defaultZoomLevel and the largest level, 3, about the click position
            // within the ZoomControl; the level actually reached is then reported to the model.
            this.Zoom(this.ZoomLevel != this.defaultZoomLevel ? this.defaultZoomLevel : this.zoomLevels.Count - 1, e.GetPosition(this.ZoomControl));
            this.PreviewViewModel.PreviewZoomChanged(this.ZoomLevel);
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e) {
            base.OnPreviewMouseDown(e);
            // Only a pressed middle button starts a pan, which shows the hand cursor and records
            // the starting point.
            if (e.MiddleButton != MouseButtonState.Pressed) return;
            Mouse.OverrideCursor = this.handCursor;
            this.prevMousePoint = e.GetPosition(this);
        }

        protected override void OnPreviewMouseUp(MouseButtonEventArgs e) {
            base.OnPreviewMouseUp(e);
            // Releasing the middle button restores the normal cursor.
            if (e.ChangedButton != MouseButton.Middle) return;
            Mouse.OverrideCursor = null;
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e) {
            base.OnPreviewMouseMove(e);
            if (e.MiddleButton != MouseButtonState.Pressed) return;
            Mouse.OverrideCursor = this.handCursor;
            var currentMousePoint = e.GetPosition(this);
            // The content follows the mouse: moving 10 pixels left adds 10 to the horizontal
            // offset.
            var mouseOffsetX = this.ScrollViewer.HorizontalOffset + (this.prevMousePoint.X - currentMousePoint.X);
            var mouseOffsetY = this.ScrollViewer.VerticalOffset + (this.prevMousePoint.Y - currentMousePoint.Y);
            this.prevMousePoint = currentMousePoint;
            this.ScrollViewer.ScrollToHorizontalOffset(mouseOffsetX);
            this.ScrollViewer.ScrollToVerticalOffset(mouseOffsetY);
            // Handled so the moves do not also go to the preview's content while panning.
            e.Handled = true;
        }

        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e) {
            base.OnPreviewMouseWheel(e);
            // Only Ctrl alone, with the pointer over the container, zooms.
            if (Keyboard.Modifiers != ModifierKeys.Control || !this.IsMouseOver) return;
            // Handled even while throttled, so wheel ticks inside the 35 ms window are swallowed
            // instead of scrolling the viewer.
            e.Handled = true;
            if (!this.processMouseWheel) return;
            this.processMouseWheel = false;
            int level = this.CalcScale(e.Delta);
            this.Zoom(level, e.GetPosition(this.ZoomControl));
            this.PreviewViewModel.PreviewZoomChanged(this.ZoomLevel);
            // A new one-shot timer for each accepted tick; it stops itself and reopens the wheel
            // after 35 ms.
            var timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(35) };
            timer.Tick += (s, a) => {
                timer.Stop();
                this.processMouseWheel = true;
            };
            timer.Start();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e) {
            base.OnPreviewKeyDown(e);
            if (e.Key == Key.Escape)
                this.ResetScale();
        }

        /// <summary>
        /// Leaving the container clears any cursor override, including the hand cursor of a pan
        /// still in progress.
        /// </summary>
        protected override void OnMouseLeave(MouseEventArgs e) {
            base.OnMouseLeave(e);
            Mouse.OverrideCursor = null;
        }

        protected override void OnMouseEnter(MouseEventArgs e) {
            base.OnMouseEnter(e);
            // Re-entering with the middle button still down brings the hand cursor back.
            if (Mouse.MiddleButton == MouseButtonState.Pressed) {
                Mouse.OverrideCursor = this.handCursor;
            }
        }

        #endregion UI events

        #region helpers

        /// <summary>
        /// Exact match: Ctrl held together with Shift or Alt does not count.
        /// </summary>
        private bool IsCtrl() {
            return Keyboard.Modifiers == ModifierKeys.Control;
        }

        /// <summary>
        /// Likewise true only for Shift alone.
        /// </summary>
        private bool IsShift() {
            return Keyboard.Modifiers == ModifierKeys.Shift;
        }

        #endregion helpers
    }
}
