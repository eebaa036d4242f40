using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanmerix.Mobile.Common.Domain
{
    /// <summary>
    /// Finding the check-digit to add to the partial number:
    ///
    /// 1. Run the partial credit card number through the Luhn algorithm
    /// </summary>
    /// <remarks>See https://en.wikipedia.org/wiki/Luhn_algorithm </remarks>
    public static class Luhn
    {
        /// <summary>
        /// Digit sum of twice each index: 7 gives 14, whose digits add to 5.
        /// </summary>
        static readonly int[] LuhnResults = {0, 2, 4, 6, 8, 1, 3, 5, 7, 9};

        /// <summary>
        /// Validates number typically based on created mod-10 algorithm.
        /// </summary>
        /// <remarks>
        /// See https://en.wikipedia.org/wiki/Luhn_algorithm for more information.
        /// </remarks>
        /// <param name="number">The value to check</param>
        /// <returns>True if check digit is valid.</returns>
        public static bool ValidateCheckDigit(string number)
        {
            // After this the last character is taken as the check digit, so "0" alone passes.
            if (string.IsNullOrEmpty(number))
                return false;

            var digits = StringToInts(number);
            if (digits.Any(d => d > 9))
                return false;

            var digitsMinusCheck = digits.Take(digits.Count - 1).ToList();
            var check = GetCheckDigit(digitsMinusCheck);
            var isValid = digits.Last() == check;

            return isValid;
        }

        /// <summary>
        /// Doubles every other digit starting from the rightmost one, then multiplies the sum by 9
        /// and takes it mod 10. For 7992739871 the check digit is 3.
        /// </summary>
        private static int GetCheckDigit(List<int> digits)
        {
            var i = 0;
            // Ties the doubling to the end of the number, whatever its length.
            var len = digits.Count%2;

            return digits.Sum(d =>
                                 {
                                     return i++ % 2 != len 
                                         ? LuhnResults[d] 
                                         : d;
                                 })*9%10;
        }

        private static List<int> StringToInts(string s)
        {
            // Characters below '0' count as 0.
            return s.ToCharArray().Select(d => Math.Max(0, d - '0')).ToList();
        }

    }
}
