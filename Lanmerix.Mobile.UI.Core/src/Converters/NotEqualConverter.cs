/*
 * Yields true whenever the bound value is not equal to the binding parameter.
 */
using Microsoft.Maui.Controls;
using System;
using System.Globalization;

namespace Lanmerix.Mobile.UI.Core.Converters
{
	public class NotEqualConverter: ValueConverter<object, bool>
	{
        public override bool Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
			// object.Equals counts two nulls as equal and otherwise uses the value's own Equals,
			// so a boxed int 1 against the string "1" yields true.
			return !object.Equals(value, parameter);
		}

        public override object ConvertBack(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
