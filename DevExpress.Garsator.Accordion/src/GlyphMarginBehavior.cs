/*
 * Sets the margin of a ContentPresenter in an accordion item header from the glyph position, the
 * touch setting and the header's own margin. Each of the four dependency properties recomputes the
 * margin when it changes, and attaching computes it once. GlyphTouchMargin is a plain property, so
 * changing it alone triggers nothing.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Garsator.Accordion;
using DevExpress.Garsator.Core.Native;
using DevExpress.Garsator.Utils;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
namespace DevExpress.Garsator.Accordion {
    public class GlyphMarginBehavior : Behavior<ContentPresenter> {
        /// <summary>
        /// Registers the four properties with change callbacks that all lead to OnParameterChanged.
        /// </summary>
        static GlyphMarginBehavior() {
            var registrator = DependencyPropertyRegistrator<GlyphMarginBehavior>.New();
            registrator.Register(x => x.HeaderElementsMargin, out HeaderElementsMarginProperty, default(Thickness), x => x.OnParameterChanged());
            registrator.Register(x => x.IsTouchEnabled, out IsTouchEnabledProperty, false, x => x.OnParameterChanged());
            registrator.Register(x => x.HasGlyph, out HasGlyphProperty, false, x => x.OnParameterChanged());
            registrator.Register(x => x.GlyphPosition, out GlyphPositionProperty, GlyphPosition.None, x => x.OnParameterChanged());
        }

        public static readonly DependencyProperty HeaderElementsMarginProperty;
        public static readonly DependencyProperty IsTouchEnabledProperty;
        public static readonly DependencyProperty HasGlyphProperty;
        public static readonly DependencyProperty GlyphPositionProperty;

        /// <summary>
        /// Read only while a margin is being computed, so a new value takes effect on the next
        /// dependency property change or attach.
        /// </summary>
        public Thickness GlyphTouchMargin { get; set; }

        protected override void OnAttached() {
            base.OnAttached();
            // Values set before attaching were dropped by the null check in OnParameterChanged, so
            // the margin is computed here.
            OnParameterChanged();
        }

        void OnParameterChanged() {
            // Callbacks can fire before the behavior is attached, when there is no element to
            // change.
            if(AssociatedObject == null) return;
            switch (GlyphPosition) {
                case GlyphPosition.Top:
                    AssociatedObject.Margin = GetTopGlyphMargin();
                    break;
                case GlyphPosition.Left:
                case GlyphPosition.Right:
                    AssociatedObject.Margin = GetLeftRightGlyphMargin();
                    break;
                // None, or any other position, resets the margin to zero.
                default:
                    AssociatedObject.Margin = new Thickness(0);
                    break;
            }
        }
        Thickness GetTopGlyphMargin() {
            // Example: with touch on, GlyphTouchMargin.Left 8 and HeaderElementsMargin.Bottom 4,
            // the result is (8,0,0,-4). With touch off it is (0,0,0,-4). HasGlyph is not consulted
            // for a top glyph.
            return new Thickness(IsTouchEnabled ? GlyphTouchMargin.Left : 0, 0, 0, -HeaderElementsMargin.Bottom);
        }
        Thickness GetLeftRightGlyphMargin() {
            // For side glyphs the touch margin applies only when touch is enabled and a glyph
            // exists; otherwise the margin is zero.
            if(!IsTouchEnabled || !HasGlyph) return new Thickness(0);
            return GlyphTouchMargin;
        }
        public Thickness HeaderElementsMargin {
            get { return (Thickness)GetValue(HeaderElementsMarginProperty); }
            set { SetValue(HeaderElementsMarginProperty, value); }
        }
        public bool IsTouchEnabled {
            get { return (bool)GetValue(IsTouchEnabledProperty); }
            set { SetValue(IsTouchEnabledProperty, value); }
        }
        public bool HasGlyph {
            get { return (bool)GetValue(HasGlyphProperty); }
            set { SetValue(HasGlyphProperty, value); }
        }
        public GlyphPosition GlyphPosition {
            get { return (GlyphPosition)GetValue(GlyphPositionProperty); }
            set { SetValue(GlyphPositionProperty, value); }
        }
    }
}
