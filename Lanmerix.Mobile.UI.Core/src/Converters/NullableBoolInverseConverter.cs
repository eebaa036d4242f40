/*
 * Works like the plain nullable-bool converter but negates, so true shows as false and false as
 * true, while null still becomes false rather than true.
 */
using Microsoft.Maui.Controls;
using System;
using System.Globalization;

namespace Lanmerix.Mobile.UI.Core.Converters
{
    public class NullableBoolInverseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return false;
            }

            if (value is bool convertedValue)
            {
                return !convertedValue;
            }
            else
            {
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Negating again on the way back restores the source value, so a true in the view
            // writes false to the source.
            return value is bool convertedValue ? !convertedValue : (object)Binding.DoNothing;
        }
    }
}
