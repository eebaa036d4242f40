/*
 * Checks whether a card number, once its spaces are removed, starts with one of three fixed
 * six-digit prefixes; null, empty or all-space input returns false.
 */
using System.Text.RegularExpressions;

namespace Lanmerix.Mobile.UI.Model.BalanceTransfer
{
    public static class BalanceTransferCardValidator
    {
        public static bool IsLanmerixCardNumber(string cardNumber)
        {
            cardNumber = cardNumber?.Replace(" ", "");
            
            return !string.IsNullOrEmpty(cardNumber) 
                   && CardNumberRegex.IsMatch(cardNumber);
        }

        /// <summary>
        /// Anchored only at the start, so any characters may follow a matching prefix, including
        /// letters.
        /// </summary>
        private static readonly Regex CardNumberRegex = new Regex(@"^(402396|402397|402399).*$");
    }
}
