/*
 * Multi-binding converter that yields Visible only when both bound flags are true, and Collapsed
 * otherwise. It acts as its own markup extension.
 */
using System;
using System.Windows;
using DevExpress.Garsator.Accordion.Utils;
using System.Windows.Data;
using System.Windows.Markup;
namespace DevExpress.Garsator.Accordion.Native {
    public class ParametersToVisibilityConverter : MarkupExtension, IMultiValueConverter {
        public override object ProvideValue(IServiceProvider serviceProvider) {
            return this;
        }

        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // The first value must be the animation flag and the second the initialization flag,
            // both bools. Any other type makes the unboxing cast throw.
            bool useAnimations = (bool)values[0];            
            bool isInitialized = (bool)values[1];
            return useAnimations && isInitialized ? Visibility.Visible : Visibility.Collapsed;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) {
            // Throws, so the multi-binding must be one-way.
            throw new NotImplementedException();
        }
    }
}
