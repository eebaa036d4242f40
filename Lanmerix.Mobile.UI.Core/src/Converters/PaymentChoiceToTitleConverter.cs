/*
 * Turns a PaymentChoice value into a short title string for a MAUI binding. The conversion runs
 * one way only: Convert picks a fixed English title per choice, and ConvertBack always throws.
 */
using System;
using System.Globalization;
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Converters
{
    public class PaymentChoiceToTitleConverter : IValueConverter
    {
        /// <summary>
        /// The parameter, targetType and culture arguments are ignored, so the same choice always
        /// yields the same title, whatever the culture.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or a non-PaymentChoice value throws here.
            var paymentChoice = (PaymentChoice)value;

            // Titles match the intro phrases one-for-one; a new PaymentChoice needs a case in both
            // converters.
            switch (paymentChoice)
            {
                case PaymentChoice.MinimumPayment:
                    return "Minimum payment";

                case PaymentChoice.MissedPayment:
                    return "Missed payment";

                case PaymentChoice.OverLimitAmount:
                    return "Overlimit amount";

                case PaymentChoice.RecommendedPayment:
                    return "Recommended payment";

                case PaymentChoice.StatementBalance:
                    return "Statement balance";

                case PaymentChoice.CurrentBalance:
                    return "Current balance";

                case PaymentChoice.FullAmountDue:
                    return "Full amount due";

                // Unlisted values show this placeholder title text.
                default:
                    // This is the same placeholder text the intro converter returns, so an
                    // unmatched choice shows identical text in both places.
                    return "we should never see this payment choice title!";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any binding that pushes a value from the target back to the source fails here.
            throw new NotImplementedException();
        }
    }
}
