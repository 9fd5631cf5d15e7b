/*
 * Turns an AccordionItem container into the data item it represents, for use in one-way bindings.
 */
using System;

using System.Windows;
using DevExpress.Garsator.Accordion.Utils;
using System.Windows.Data;
using DevExpress.Mvvm.Native;

namespace DevExpress.Garsator.Accordion.Native {
    public class AccordionItemConverter : IValueConverter {
        #region IValueConverter Members

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // The as cast yields null for null or non-AccordionItem values, and With then returns
            // null without calling the container lookup.
            return (value as AccordionItem).With(x => AccordionHelper.GetItemFromContainer(x));
        }
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // ConvertBack throws, so any binding using this converter must be one-way.
            throw new NotImplementedException();
        }
        #endregion
    }
}
