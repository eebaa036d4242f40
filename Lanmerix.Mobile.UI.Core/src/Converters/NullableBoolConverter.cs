/*
 * Passes a boolean binding value through in both directions, turning null into false on the way to
 * the view.
 */
using Microsoft.Maui.Controls;
using System;
using System.Globalization;

namespace Lanmerix.Mobile.UI.Core.Converters
{
    public class NullableBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return false;
            }

            if (value is bool convertedValue)
            {
                return convertedValue;
            }
            else
            {
                // A non-null value that is not a bool leaves the target unchanged, because
                // Binding.DoNothing tells the binding engine to skip this update.
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a bool is written back to the source, and any other value is ignored.
            return value is bool convertedValue ? convertedValue : (object)Binding.DoNothing;
        }
    }
}
