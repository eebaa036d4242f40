/*
 * Turns a flag into one of two fixed sentences about the PIN: false says the current PIN stays,
 * and true says a new PIN will be sent separately.
 */
using System;

namespace Lanmerix.Mobile.UI.Core.Converters
{
	public class LostAndStolenPinCompromisedConverter : ValueConverter<bool, string>
    {
        public override string Convert(bool value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			 // Only false picks the unchanged-PIN sentence, and true falls to the new-PIN one.
			 if (value == false)
			 {
				return "Your PIN will remain the same.";
			 }
			else
			{
				return "We’ll also send you a new PIN, this will arrive separately.";
			}
		}
    
        public override bool ConvertBack(string value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
	}
}
