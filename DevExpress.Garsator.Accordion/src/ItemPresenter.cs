/*
 * A WPF control carries an accordion item's header and glyph settings as dependency properties, so
 * a theme style and its template can bind to them. The static constructor registers them all
 * through a fluent registrator and overrides the default style key. Only Header has callbacks: the
 * coerce callback runs first and the change callback after it; both are virtual and do nothing
 * here. GetHeaderContainer fetches the header Border from the applied template, and the Accordion
 * and View properties find the enclosing accordion view from this element each time they are read.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.Native;
using System.Windows.Media;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Garsator.Accordion {
    /// <summary>
    /// GetHeaderContainer casts this part to Border, so a template that supplies PART_Header as
    /// another element type makes that cast throw.
    /// </summary>
    [TemplatePart(Name = PART_Header, Type = typeof(Border))]
    public class ItemPresenter : Control {
        const string PART_Header = "PART_Header";

        #region Dependency Properties
        public static readonly DependencyProperty HeaderProperty;
        public static readonly DependencyProperty HeaderTemplateProperty;
        public static readonly DependencyProperty HeaderTemplateSelectorProperty;
        public static readonly DependencyProperty ShowHeaderProperty;
        public static readonly DependencyProperty GlyphProperty;
        public static readonly DependencyProperty GlyphTemplateProperty;
        public static readonly DependencyProperty GlyphTemplateSelectorProperty;
        public static readonly DependencyProperty GlyphPositionProperty;
        public static readonly DependencyProperty IsRotatedViewProperty;
        public static readonly DependencyProperty CoerceGlyphMarginOnTouchThemeProperty;
        public static readonly DependencyProperty ShowDefaultGlyphProperty;

        /// <summary>
        /// Defaults: ShowHeader, CoerceGlyphMarginOnTouchTheme and ShowDefaultGlyph are true,
        /// IsRotatedView is false, GlyphPosition is None, and the rest are null.
        /// </summary>
        static ItemPresenter() {
            var dProp = DependencyPropertyRegistrator<ItemPresenter>.New()
                .Register<object>(x => x.Header, out HeaderProperty, null,
                                onValueChanged:(ItemPresenter d, DependencyPropertyChangedEventArgs e) => d.OnHeaderChanged(),
                                coerceValue: (ItemPresenter d, object v) => { return d.CoerceHeader(v); })
                .Register(x => x.HeaderTemplate, out HeaderTemplateProperty, null)
                .Register(x => x.HeaderTemplateSelector, out HeaderTemplateSelectorProperty, null)
                .Register(x => x.ShowHeader, out ShowHeaderProperty, true)
                .Register(x => x.Glyph, out GlyphProperty, null)
                .Register(x => x.GlyphTemplate, out GlyphTemplateProperty, null)
                .Register(x => x.GlyphTemplateSelector, out GlyphTemplateSelectorProperty, null)
                .Register(x => x.GlyphPosition, out GlyphPositionProperty, GlyphPosition.None)
                .Register(x => x.IsRotatedView, out IsRotatedViewProperty, false)
                .Register(x => x.CoerceGlyphMarginOnTouchTheme, out CoerceGlyphMarginOnTouchThemeProperty, true)
                .Register(x => x.ShowDefaultGlyph, out ShowDefaultGlyphProperty, true)
                .OverrideDefaultStyleKey();
        }

        #endregion

        /// <summary>
        /// Set only by GetHeaderContainer, so it stays null until that method runs.
        /// </summary>
        protected Border headerContainer;
        /// <summary>
        /// Needs an applied template: before that, or when the template has no PART_Header,
        /// GetTemplateChild returns null and the field becomes null.
        /// </summary>
        protected void GetHeaderContainer() {
            headerContainer = (Border)GetTemplateChild(PART_Header);
        }
        /// <summary>
        /// Runs after a new Header value has passed through CoerceHeader.
        /// </summary>
        protected virtual void OnHeaderChanged() {
        }
        /// <summary>
        /// The returned value is what Header stores; this base version keeps the value as given.
        /// </summary>
        protected virtual object CoerceHeader(object newValue) {
            return newValue;
        }
        /// <summary>
        /// Null when no current view is found or when that view has no accordion.
        /// </summary>
        protected AccordionControl Accordion {
            get { return View != null ? View.Accordion : null; }
        }
        /// <summary>
        /// Looked up again on every read, never cached, so it follows the element's current
        /// position in the tree.
        /// </summary>
        protected AccordionView View {
            get { return AccordionView.GetCurrentView(this); }
        }
        #region Properties
        public object Header {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
        public DataTemplate HeaderTemplate {
            get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
            set { SetValue(HeaderTemplateProperty, value); }
        }
        public DataTemplateSelector HeaderTemplateSelector {
            get { return (DataTemplateSelector)GetValue(HeaderTemplateSelectorProperty); }
            set { SetValue(HeaderTemplateSelectorProperty, value); }
        }
        public bool ShowHeader {
            get { return (bool)GetValue(ShowHeaderProperty); }
            set { SetValue(ShowHeaderProperty, value); }
        }
        public ImageSource Glyph {
            get { return (ImageSource)GetValue(GlyphProperty); }
            set { SetValue(GlyphProperty, value); }
        }
        public DataTemplate GlyphTemplate {
            get { return (DataTemplate)GetValue(GlyphTemplateProperty); }
            set { SetValue(GlyphTemplateProperty, value); }
        }
        public DataTemplateSelector GlyphTemplateSelector {
            get { return (DataTemplateSelector)GetValue(GlyphTemplateSelectorProperty); }
            set { SetValue(GlyphTemplateSelectorProperty, value); }
        }
        public GlyphPosition GlyphPosition {
            get { return (GlyphPosition)GetValue(GlyphPositionProperty); }
            set { SetValue(GlyphPositionProperty, value); }
        }
        public bool IsRotatedView {
            get { return (bool)GetValue(IsRotatedViewProperty); }
            set { SetValue(IsRotatedViewProperty, value); }
        }
        public bool CoerceGlyphMarginOnTouchTheme {
            get { return (bool)GetValue(CoerceGlyphMarginOnTouchThemeProperty); }
            set { SetValue(CoerceGlyphMarginOnTouchThemeProperty, value); }
        }
        public bool ShowDefaultGlyph {
            get { return (bool)GetValue(ShowDefaultGlyphProperty); }
            set { SetValue(ShowDefaultGlyphProperty, value); }
        }
        #endregion Properties
    }
}
