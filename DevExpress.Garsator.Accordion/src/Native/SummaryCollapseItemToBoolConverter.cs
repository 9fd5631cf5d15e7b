/*
 * Maps a value to false when it is an AccordionItem container and to true otherwise. It acts as
 * its own markup extension.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace DevExpress.Garsator.Accordion.Native {
    public class SummaryCollapseItemToBoolConverter : MarkupExtension, IValueConverter {
        public override object ProvideValue(IServiceProvider serviceProvider) {
            return this;
        }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // The is test is false for null, so a null value also yields true.
            return !(value is AccordionItem);
        }
        public object ConvertBack(object value, Type targetTypes, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
}
