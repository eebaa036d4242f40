/*
 * Formats a due date for display. A minimum-value date becomes a single space. A date on today's
 * local calendar day becomes the due-today text. Any other date uses the short or full pattern
 * from the shared strings, depending on the binding parameter.
 */
using System;
using System.Globalization;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Core.Converters
{
	public class NextPaymentDateConverter : ValueConverter<DateTimeOffset, string>
    {
		public override string Convert(DateTimeOffset value, Type targetType, object parameter, CultureInfo
            culture)
        {
			if (value.Equals(DateTimeOffset.MinValue))
			{
				return " ";
			}

			// The due date keeps its own calendar day and is compared with the device's local
			// calendar day.
			var offsetMonth = value.Date;
			var systemMonth = DateTimeOffset.Now.Date;

			if (offsetMonth == systemMonth)
			{
				return Strings.AccountSummaryDueToday;
			}

			// Only a SummaryDateFormat.Short parameter picks the short pattern, and null, another
			// type or another enum value falls to the full pattern.
			if (IsShortFormat(parameter))
            {
				return offsetMonth.ToString(Strings.AccountSummaryShortDateFormat);
			}

			return offsetMonth.ToString(Strings.AccountSummaryDateFormat);
        }
    
        public override DateTimeOffset ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

		private bool IsShortFormat(object parameter)
		{
			return parameter != null && parameter is SummaryDateFormat fmt && fmt == SummaryDateFormat.Short;
		}
	}
}
