/*
 * Converts between integer amounts in hundredths and display strings. FormatAmount divides by 100
 * and formats the result, adding a pound sign for GBP. ConvertFromFormattedAmount strips a leading
 * pound sign and trailing unparseable text through TrimGarbage, then multiplies by 100. When that
 * exceeds int, CleanFormattedAmount, using DecimalPlaceCount, shortens the text before converting
 * again.
 */
using System;
using System.Linq;

namespace Lanmerix.Mobile.Common.Domain
{
    public static class CurrencyFormatter
    {
        public static string FormatAmount(this int price, Currency currency, string format = "N2")
        {
            var priceInPounds = price / 100.0d;
            switch (currency)
            {
                case Currency.GBP:
                    // Negative GBP amounts put the minus before the sign, so -1234 with N2 gives
                    // -£12.34 rather than £-12.34.
                    return (priceInPounds < 0
                        ? "-£" + (-priceInPounds).ToString(format)
                        : "£" + priceInPounds.ToString(format));
                default:
                    return priceInPounds.ToString(format);
            }
        }

        public static string FormatAmount(this int price, string format = "N2")
        {
            return (price / 100.0d).ToString(format);
        }

        public static int ConvertFromFormattedAmount(this string value)
        {
            value = value.TrimStart('£');
            value = TrimGarbage(value, out var amount);

            // Negative amounts clamp to 0, and the cast truncates, so £12.345 becomes 1234.5 and
            // returns 1234.
            if (amount < 0) amount = 0;
            amount *= 100;

            // Past int.MaxValue (2147483647), the already trimmed text is shortened by
            // CleanFormattedAmount and passed through this method again.
            return amount > int.MaxValue
                       ? value.CleanFormattedAmount().ConvertFromFormattedAmount()
                       : (int)amount;
        }

        public static string CleanFormattedAmount(this string value)
        {
            if (string.IsNullOrEmpty(value)) return value;

            var isStartsWithPf = value[0] == 163;
            value = value.TrimStart('£');
            value = TrimGarbage(value, out decimal amount);

            while (DecimalPlaceCount(value) > 2)
                value = value.Substring(0, value.Length - 1);

            // Text of seven characters or fewer is at most 9999999, which fits once multiplied by
            // 100. Longer text loses characters from the end until it fits, so 99999999 becomes
            // 9999999. A failed parse reads as 0 and also stops the loop.
            if (value.Length > 7)
                while (true)
                {
                    decimal.TryParse(value, out decimal amnt);
                    if (amnt * 100 <= int.MaxValue) break;
                    value = value.Substring(0, value.Length - 1);
                }

            if (isStartsWithPf) value = "£" + value;
            return value;
        }

        public static int DecimalPlaceCount(this string value)
        {
            value = value.TrimStart('£');
            decimal.TryParse(value, out decimal amount);
            // Reads the scale byte of the decimal's flags word, which is the number of digits
            // written after the point. For example, 12.50 gives 2 and 12.345 gives 3, while
            // unparseable text gives 0.
            return BitConverter.GetBytes(decimal.GetBits(amount)[3])[2];
        }

        private static string TrimGarbage(string value, out decimal amount)
        {
            amount = 0;

            // Text made only of zeros collapses to 0. After that, characters are cut from the end
            // until decimal.TryParse succeeds, so 12.5abc gives 12.5 with amount 12.5, and text
            // with no parseable start ends empty with amount 0.
            if (value.ToCharArray().All(c => c == '0') && value.Length > 0) { value = "0"; }

            while (value.Length > 0 && !decimal.TryParse(value, out amount))
                value = value.Substring(0, (value.Length - 1));
            return value;
        }

    }
}
