/*
 * Multi-binding converter that shows the overflow control only when overflow items exist and the
 * view mode is NavigationPane. ProvideValue returns the instance itself, so it can be written
 * inline in XAML.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace DevExpress.Garsator.Accordion.Native {
    public class OverflowControlVisibilityConverter : MarkupExtension, IMultiValueConverter {
        public override object ProvideValue(IServiceProvider serviceProvider) {
            return this;
        }
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // The binding order is fixed: a bool first, then an AccordionViewMode. Other types
            // fail the unboxing cast. For example, true with NavigationPane gives Visible, and
            // true with any other mode gives Collapsed.
            bool hasOverflowItems = (bool)values[0];
            AccordionViewMode viewMode = (AccordionViewMode)values[1];
            return hasOverflowItems && viewMode == AccordionViewMode.NavigationPane ? Visibility.Visible : Visibility.Collapsed;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
}
