/*
 * Returns the same fixed color for any payment choice.
 */
using System;
using System.Globalization;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Converters
{
    public class PaymentChoiceToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The discarded cast still makes a null value or a value that is not a PaymentChoice
            // throw, even though the choice never changes the color.
            _ = (PaymentChoice)value;

            return Color.FromArgb("#8cc63f");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
