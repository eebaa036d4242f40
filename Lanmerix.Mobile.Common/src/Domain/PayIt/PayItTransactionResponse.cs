/*
 * Maps a payment transaction record from camel-case JSON keys onto Pascal-case properties: ids,
 * account, currency, amount, status and timestamps.
 */
using System;
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain.PayIt
{
    public class PayItTransactionResponse
    {
        [JsonProperty("transactionId")]
        public string TransactionId { get; set; }
        [JsonProperty("accountNumber")]
        public string AccountNumber { get; set; }
        [JsonProperty("tppReferenceId")]
        public string TppReferenceId { get; set; }
        [JsonProperty("currency")]
        public string Currency { get; set; }
        /// <summary>
        /// Kept as the double sent in JSON. PayItUrlResult instead stores amounts multiplied by 100
        /// as an int.
        /// </summary>
        [JsonProperty("amount")]
        public double Amount { get; set; }
        [JsonProperty("paymentReferenceId")]
        public string PaymentReferenceId { get; set; }
        [JsonProperty("status")]
        public string Status { get; set; }
        /// <summary>
        /// Both DateTime fields stay at DateTime.MinValue when the JSON omits them.
        /// </summary>
        [JsonProperty("creationDateTime")]
        public DateTime CreationDateTime { get; set; }
        [JsonProperty("updatedDateTime")]
        public DateTime UpdatedDateTime { get; set; }
        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
