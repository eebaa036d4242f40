/*
 * Builds the display text for a CPA amount. Minimum and recommended recurrences use a fixed label
 * when the amount is zero and a label-plus-amount template otherwise. Any other recurrence shows
 * just the formatted amount.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
namespace Lanmerix.Mobile.UI.Model.Cpa
{
    /// <summary>
    /// Utility class for formatting CPA data.
    /// </summary>
    public static class CpaFormatter
    {
        /// <summary>
        /// Return a formatted string representation of an amount and its recurrence. 
        /// </summary>
        public static string FormatAmount(int amount, CpaRecurrence recurrence)
        {
            switch (recurrence)
            {
                case CpaRecurrence.MinimumPayment:

                    // For example, MinimumPayment with 0 returns the bare label, while a non-zero
                    // amount is formatted by CurrencyFormatter and inserted into the template.
                    if (amount == 0)
                        return Strings.CpaAmountMinPayment;
                    else
                        return string.Format(Strings.CpaAmountMinPaymentPlusAmount, CurrencyFormatter.FormatAmount(amount));


                case CpaRecurrence.RecommendedPayment:

                    if (amount == 0)
                        return Strings.CpaAmountRecommendedPayment;
                    else
                        return string.Format(Strings.CpaAmountRecommendedPaymentPlusAmount, CurrencyFormatter.FormatAmount(amount));


                default:
                    // Zero gets no special case here and is formatted like any other amount.
                    return CurrencyFormatter.FormatAmount(amount);
            }
        }
    }
}
