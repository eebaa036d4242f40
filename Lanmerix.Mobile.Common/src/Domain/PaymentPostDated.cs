/*
 * Carries an integer amount and a date read from the key pdp_date through SimpleDateTimeConverter.
 */
using Newtonsoft.Json;
using System;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common.Domain
{
    public class PaymentPostDated
    {
        public int Amount { get; set; }

        [JsonConverter(typeof(SimpleDateTimeConverter))]
        [JsonProperty("pdp_date")]
        public DateTimeOffset Date { get; set; }
    }
}
