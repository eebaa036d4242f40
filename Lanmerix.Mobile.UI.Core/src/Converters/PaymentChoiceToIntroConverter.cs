/*
 * Maps the selected payment option to a fixed English lead-in phrase that ends with the word of.
 * Each named PaymentChoice member in the switch has its own sentence. The cast requires the bound
 * value to be a PaymentChoice.
 */
using System;
using System.Globalization;
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Converters
{
    public class PaymentChoiceToIntroConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing a null or a value of another type throws here, before the switch, so such
            // values never reach the default branch.
            var paymentChoice = (PaymentChoice)value;
            
            switch (paymentChoice)
            {
                case PaymentChoice.MinimumPayment:
                    return "You are paying the minimum payment amount of";

                case PaymentChoice.MissedPayment:
                    return "You are paying the missed payment amount of";

                case PaymentChoice.OverLimitAmount:
                    return "You are paying the over limit amount of";

                case PaymentChoice.RecommendedPayment:
                    return "You are paying the recommended payment amount of";

                case PaymentChoice.StatementBalance:
                    return "You are paying the statement balance amount of";

                case PaymentChoice.CurrentBalance:
                    return "You are paying the current balance amount of";

                case PaymentChoice.FullAmountDue:
                    return "You are paying the full amount due of";

                // Any other value reaches this branch and gets a placeholder line instead of
                // throwing, for example an integer cast to PaymentChoice that matches none of the
                // listed members.
                default:
                    return "we should never see this payment choice title!";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
