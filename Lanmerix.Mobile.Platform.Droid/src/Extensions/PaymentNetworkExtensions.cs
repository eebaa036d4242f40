/*
 * Translates a payment network name into the numeric card-network and token-provider codes.
 * Matching is exact and case-sensitive against "VISA", "AMEX", "DISCOVER" and "MASTERCARD". Any
 * other string, including lower case or null, returns 0 from both methods.
 */
namespace Lanmerix.Mobile.Platform.Droid.Extensions
{
    public static class PaymentNetworkExtensions
    {
        /// <summary>
        /// Card-network codes. These numbers differ from the token-provider codes below.
        /// </summary>
        private const int CardNetworkUnknown = 0;
        private const int CardNetworkAmex = 1;
        private const int CardNetworkDiscover = 2;
        private const int CardNetworkMastercard = 3;
        private const int CardNetworkVisa = 4;

        /// <summary>
        /// Token-provider codes. For example, AMEX is 1 as a card network but 2 as a token
        /// provider, and DISCOVER is 2 versus 5.
        /// </summary>
        private const int TokenProviderUnknown = 0;
        private const int TokenProviderAmex = 2;
        private const int TokenProviderMastercard = 3;
        private const int TokenProviderVisa = 4;
        private const int TokenProviderDiscover = 5;

        public static int GetTapAndPayCardNetwork(this string paymentNetwork)
        {
            // A null string matches no case in a switch, so null falls through to the default.
            switch (paymentNetwork)
            {
                case "VISA":
                    return CardNetworkVisa;
                case "AMEX":
                    return CardNetworkAmex;
                case "DISCOVER":
                    return CardNetworkDiscover;
                case "MASTERCARD":
                    return CardNetworkMastercard;
                default:
                    return CardNetworkUnknown;
            }
        }

        public static int GetTapAndPayTokenProvider(this string paymentNetwork)
        {
            switch (paymentNetwork)
            {
                case "VISA":
                    return TokenProviderVisa;
                case "AMEX":
                    return TokenProviderAmex;
                case "DISCOVER":
                    return TokenProviderDiscover;
                case "MASTERCARD":
                    return TokenProviderMastercard;
                default:
                    return TokenProviderUnknown;
            }
        }
    }
}
