/*
 * Popup whose height is pinned to its placement target's height and whose minimum width follows
 * its content. The size and horizontal offset are reapplied when the popup opens and whenever the
 * ActualContent element changes size. MinWidth goes back to DefaultWidth on load and on close, so
 * each opening starts from the default width. Both updates need a PlacementTarget.
 */
using System;
using System.Windows.Controls.Primitives;
using System.Windows;
using DevExpress.Garsator.Accordion.Utils;
using DevExpress.Platform.Core;
using DevExpress.Mvvm.UI.Native;
using System.Windows.Controls;
namespace DevExpress.Garsator.Accordion {
    public class AccordionPopup : Popup {
        public static readonly DependencyProperty ActualContentProperty;
        public static readonly DependencyProperty DefaultWidthProperty;
        static AccordionPopup() {
            // ActualContent has a change callback that rewires the size listener. DefaultWidth
            // starts at 0.
            DependencyPropertyRegistrator<AccordionPopup>.New()
                .Register(x => x.ActualContent, out ActualContentProperty, null, (d, e) => d.IsActualContentChanged(e), (FrameworkPropertyMetadataOptions?)null)
                .Register(x => x.DefaultWidth, out DefaultWidthProperty, 0d);
        }
        public AccordionPopup() {
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;
        }
        /// <summary>
        /// Moves the SizeChanged handler from the old content to the new one, so a replaced content
        /// stops resizing the popup.
        /// </summary>
        void IsActualContentChanged(DependencyPropertyChangedEventArgs e) {
            FrameworkElement oldValue = e.OldValue as FrameworkElement;
            FrameworkElement newValue = e.NewValue as FrameworkElement;
            if(oldValue != null) {
                oldValue.SizeChanged -= Content_SizeChanged;
            }
            if(newValue != null) {
                newValue.SizeChanged += Content_SizeChanged;
            }
        }
        void Content_SizeChanged(object sender, SizeChangedEventArgs e) {
            // UpdatePopupSize reads ActualHeight from PlacementTarget, so it cannot run without a
            // target.
            if(PlacementTarget == null) {
                return;
            }
            UpdateSizeAndOffset();
        }
        void UpdatePopupSize() {
            // The content's offset inside Child and its DesiredSize are combined into the size the
            // popup has to fit.
            Size accordionItemContentSize = AccordionPopupHelper.CalculatePopupContentSize(ActualContent.TranslatePoint(new Point(0, 0), Child), ActualContent.DesiredSize);
            double translatedHeight = ((FrameworkElement)PlacementTarget).ActualHeight;
            // The current MinWidth is passed to the helper together with the content size, and the
            // result replaces it.
            MinWidth = AccordionPopupHelper.CalculatePopupMinWidth(accordionItemContentSize, MinWidth);
            // Setting MinHeight and MaxHeight to the same value fixes the popup height to the
            // target's ActualHeight.
            MaxHeight = translatedHeight;
            MinHeight = translatedHeight;
        }
        void OnLoaded(object sender, RoutedEventArgs e) {
            MinWidth = DefaultWidth;
        }
        void OnUnloaded(object sender, RoutedEventArgs e) { }
        public void UpdateSizeAndOffset() {
            UpdatePopupSize();
            UpdatePopupHorizontalOffset();
        }
        protected override void OnOpened(EventArgs e) {
            base.OnOpened(e);
            if(PlacementTarget == null) {
                return;
            }
            UpdateSizeAndOffset();
        }
        void UpdatePopupHorizontalOffset() {
            // Only the sign of HorizontalOffset changes and its size is kept. With an offset of
            // 10, a Child origin at X = -5 relative to the target gives -10, and one at X = 20
            // gives 10.
            HorizontalOffset = Child.TranslatePoint(new Point(0, 0), PlacementTarget).X >= 0 ? Math.Abs(HorizontalOffset) : -Math.Abs(HorizontalOffset);
        }
        protected override void OnClosed(EventArgs e) {
            base.OnClosed(e);
            // This clears any width the previous content added, so the next opening starts again
            // from DefaultWidth.
            MinWidth = DefaultWidth;
        }
        public FrameworkElement ActualContent {
            get { return (FrameworkElement)GetValue(ActualContentProperty); }
            set { SetValue(ActualContentProperty, value); }
        }
        public double DefaultWidth {
            get { return (double)GetValue(DefaultWidthProperty); }
            set { SetValue(DefaultWidthProperty, value); }
        }
    }
}
