/*
 * Picks a color for a balance from the account's summary state: the over-limit and missed-payment
 * states get one color, and every other state gets another.
 */
using System;
using System.Globalization;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Core.Converters
{
    public class PaymentBalanceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws if the bound value is null or not a SummaryState, so the
            // binding must supply that enum.
            var summaryState = (SummaryState)value;

            if (summaryState == SummaryState.OverLimit || summaryState == SummaryState.MissedPayment)
            {
                return Color.FromArgb("#e64949");
            }

            return Color.FromArgb("#006eb8");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
