/*
 * Carries an integer amount and a flag for registering the card, under the key register_card.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain
{
    public class PaymentDetails
    {
        public int Amount { get; set; }

        [JsonProperty("register_card")]
        public bool RegisterCard { get; set; }
    }
}
