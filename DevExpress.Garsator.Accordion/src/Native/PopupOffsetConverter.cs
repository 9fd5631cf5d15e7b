/*
 * Negates a bound double, so a popup can be offset by the opposite of a measured amount. It acts
 * as its own markup extension.
 */
using DevExpress.Garsator.Accordion.Utils;
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Threading;

namespace DevExpress.Garsator.Accordion.Native {
    public class PopupOffsetConverter : MarkupExtension, IValueConverter {
        public override object ProvideValue(IServiceProvider serviceProvider) {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // The value must be a boxed double, so 12.5 becomes -12.5. Unboxing null or a value of
            // another type throws.
            return -(double)value;
        }

        #region IValueConverter Members


        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // Throws, so the binding must be one-way.
            throw new NotImplementedException();
        }

        #endregion
    }
}
