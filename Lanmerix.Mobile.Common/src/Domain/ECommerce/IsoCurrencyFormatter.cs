/*
 * Formats an amount in minor units with a numeric ISO currency code as currency text, using the
 * first specific culture whose region uses that currency, or a plain number when none does.
 */
namespace Lanmerix.Mobile.Common.Domain.ECommerce;

using System.Globalization;

public static class IsoCurrencyFormatter
{
    public static string Format(int amount, int currencyCode, int exponent)
    {
        // Amount 1234 with exponent 2 becomes 12.34.
        decimal amountWithExponent = amount / Convert.ToDecimal(Math.Pow(10, exponent));
        // Gives null when the code is not defined in CurrencyCodes; no region then matches, so the
        // plain number is returned.
        var currencyEnum = Enum.GetName(typeof(CurrencyCodes), currencyCode);
        CultureInfo? cultureForISOCurrency = null;
        foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
        {
            if (new RegionInfo(culture.Name).ISOCurrencySymbol == currencyEnum)
            {
                cultureForISOCurrency = culture;
                break;
            }
        }

        if (cultureForISOCurrency != null)
        {
            return amountWithExponent.ToString("C", cultureForISOCurrency);
        }
        else
        {
            return $"{amountWithExponent}";
        }
    }
}
