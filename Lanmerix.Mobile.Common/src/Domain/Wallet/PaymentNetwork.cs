/*
 * Upper-case payment network name constants for Visa, Amex, Discover and Mastercard.
 */
namespace Lanmerix.Mobile.Common.Domain.Wallet
{
    public static class PaymentNetwork
    {
        public const string Visa = "VISA";
        public const string Amex = "AMEX";
        public const string Discover = "DISCOVER";
        public const string Mastercard = "MASTERCARD";
    }
}
