/*
 * Holds a transaction id, a response URL, a tpp reference id and a creation time, each read from
 * its snake_case JSON key.
 */
using System;
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain
{
    public class PayitPaymentInitiateResponse
    {
        [JsonProperty("transaction_id")]
        public string TransactionId { get; set; }

        [JsonProperty("response_url")]
        public string ResponseURL { get; set; }

        [JsonProperty("tpp_reference_id")]
        public string TppReferenceId { get; set; }

        [JsonProperty("creation_date_time")]
        public DateTime CreationDateTime { get; set; }
    }
}
