/*
 * Holds the colors, font families and sizes that context menu styling reads. Each value is a WPF
 * dependency property, so it can be set in XAML, styled or bound. Every CLR property is a thin
 * wrapper over GetValue and SetValue on its registered field. No property has a change callback or
 * coercion, so the class only stores values for consumers to read.
 */
using System.Windows;
using System.Windows.Media;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Garsator.Core;
using DevExpress.Garsator.Dialogs.Shell;

namespace DevExpress.Garsator.Dialogs.ContextMenu
{
    /// <summary>
    /// Deriving from DependencyObject lets an instance be declared as a XAML resource and bound to,
    /// but ties it to the dispatcher thread that created it, so it must be read and written on that
    /// thread.
    /// </summary>
    public sealed class ContextMenuResources : DependencyObject
    {
        /// <summary>
        /// Metadata with a null callback gives no explicit default, so WPF uses default(Color),
        /// which has all channels zero and is fully transparent until a value is set. The same
        /// applies to every Color property here.
        /// </summary>
        public static readonly DependencyProperty MenuBackgroudColorProperty = DependencyProperty.Register("MenuBackgroudColor", typeof(Color), typeof(ContextMenuResources), new PropertyMetadata((PropertyChangedCallback)null));
        public static readonly DependencyProperty MenuItemGlyphColorProperty = DependencyProperty.Register("MenuItemGlyphColor", typeof(Color), typeof(ContextMenuResources), new PropertyMetadata((PropertyChangedCallback)null));
        public static readonly DependencyProperty MenuItemColorProperty = DependencyProperty.Register("MenuItemColor", typeof(Color), typeof(ContextMenuResources), new PropertyMetadata((PropertyChangedCallback)null));
        public static readonly DependencyProperty MenuItemHoverColorProperty = DependencyProperty.Register("MenuItemHoverColor", typeof(Color), typeof(ContextMenuResources), new PropertyMetadata((PropertyChangedCallback)null));
        public static readonly DependencyProperty MenuItemDisabledColorProperty = DependencyProperty.Register("MenuItemDisabledColor", typeof(Color), typeof(ContextMenuResources), new PropertyMetadata((PropertyChangedCallback)null));
        /// <summary>
        /// FontFamily is a reference type, so this and MenuItemGlyphFontFamily read as null until
        /// something assigns them.
        /// </summary>
        public static readonly DependencyProperty MenuItemFontFamilyProperty = DependencyProperty.Register("MenuItemFontFamily", typeof(FontFamily), typeof(ContextMenuResources), new PropertyMetadata((PropertyChangedCallback)null));
        /// <summary>
        /// This property is registered as "MenuItemGlyphFontFamily", which is the CLR
        /// property name; bindings and styles can look it up by that name.
        /// </summary>
        public static readonly DependencyProperty MenuItemGlyphFontFamilyProperty = DependencyProperty.Register("MenuItemGlyphFontFamily", typeof(FontFamily), typeof(ContextMenuResources), new PropertyMetadata((PropertyChangedCallback)null));
        /// <summary>
        /// The literal must be 0.0, not 0, because a registered default has to match the property
        /// type; an int default would make Register throw when the type is first used.
        /// </summary>
        public static readonly DependencyProperty MenuItemFontSizeProperty = DependencyProperty.Register("MenuItemFontSize", typeof(double), typeof(ContextMenuResources), new PropertyMetadata(0.0));
        /// <summary>
        /// The image and glyph sizes default to 0, so an element whose Width or Height is bound to
        /// an unset value collapses to nothing.
        /// </summary>
        public static readonly DependencyProperty MenuItemImageWidthProperty = DependencyProperty.Register("MenuItemImageWidth", typeof(double), typeof(ContextMenuResources), new PropertyMetadata(0.0));
        public static readonly DependencyProperty MenuItemImageHeightProperty = DependencyProperty.Register("MenuItemImageHeight", typeof(double), typeof(ContextMenuResources), new PropertyMetadata(0.0));
        public static readonly DependencyProperty MenuItemGlyphWidthProperty = DependencyProperty.Register("MenuItemGlyphWidth", typeof(double), typeof(ContextMenuResources), new PropertyMetadata(0.0));
        public static readonly DependencyProperty MenuItemGlyphHeightProperty = DependencyProperty.Register("MenuItemGlyphHeight", typeof(double), typeof(ContextMenuResources), new PropertyMetadata(0.0));
        /// <summary>
        /// MenuItemForeground is a separate registered property from MenuItemColor, so setting one
        /// never changes the other.
        /// </summary>
        public static readonly DependencyProperty MenuItemForegroundProperty = DependencyProperty.Register("MenuItemForeground", typeof(Color), typeof(ContextMenuResources), new PropertyMetadata((PropertyChangedCallback)null));
        public static readonly DependencyProperty MenuSeparatorColorProperty = DependencyProperty.Register("MenuSeparatorColor", typeof(Color), typeof(ContextMenuResources), new PropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// XAML setters, styles and bindings call SetValue directly and skip these wrappers, so
        /// logic placed in a wrapper would not run for them.
        /// </summary>
        public Color MenuBackgroudColor
        {
            get { return (Color)GetValue(MenuBackgroudColorProperty); }
            set { SetValue(MenuBackgroudColorProperty, value); }
        }
        public Color MenuItemGlyphColor
        {
            get { return (Color)GetValue(MenuItemGlyphColorProperty); }
            set { SetValue(MenuItemGlyphColorProperty, value); }
        }
        public Color MenuItemColor
        {
            get { return (Color)GetValue(MenuItemColorProperty); }
            set { SetValue(MenuItemColorProperty, value); }
        }
        public Color MenuItemHoverColor
        {
            get { return (Color)GetValue(MenuItemHoverColorProperty); }
            set { SetValue(MenuItemHoverColorProperty, value); }
        }
        public Color MenuItemDisabledColor
        {
            get { return (Color)GetValue(MenuItemDisabledColorProperty); }
            set { SetValue(MenuItemDisabledColorProperty, value); }
        }
        public FontFamily MenuItemFontFamily
        {
            get { return (FontFamily)GetValue(MenuItemFontFamilyProperty); }
            set { SetValue(MenuItemFontFamilyProperty, value); }
        }
        public FontFamily MenuItemGlyphFontFamily
        {
            get { return (FontFamily)GetValue(MenuItemGlyphFontFamilyProperty); }
            set { SetValue(MenuItemGlyphFontFamilyProperty, value); }
        }
        /// <summary>
        /// WPF text elements accept only a positive FontSize, so the default of 0 must be replaced
        /// before it is applied to text.
        /// </summary>
        public double MenuItemFontSize
        {
            get { return (double)GetValue(MenuItemFontSizeProperty); }
            set { SetValue(MenuItemFontSizeProperty, value); }
        }
        public double MenuItemImageWidth
        {
            get { return (double)GetValue(MenuItemImageWidthProperty); }
            set { SetValue(MenuItemImageWidthProperty, value); }
        }
        public double MenuItemImageHeight
        {
            get { return (double)GetValue(MenuItemImageHeightProperty); }
            set { SetValue(MenuItemImageHeightProperty, value); }
        }
        public double MenuItemGlyphWidth
        {
            get { return (double)GetValue(MenuItemGlyphWidthProperty); }
            set { SetValue(MenuItemGlyphWidthProperty, value); }
        }
        public double MenuItemGlyphHeight
        {
            get { return (double)GetValue(MenuItemGlyphHeightProperty); }
            set { SetValue(MenuItemGlyphHeightProperty, value); }
        }
        public Color MenuItemForeground
        {
            get { return (Color)GetValue(MenuItemForegroundProperty); }
            set { SetValue(MenuItemForegroundProperty, value); }
        }
        public Color MenuSeparatorColor
        {
            get { return (Color)GetValue(MenuSeparatorColorProperty); }
            set { SetValue(MenuSeparatorColorProperty, value); }
        }
    }
}
