/*
 * Maps card and account status from snake-case JSON keys: missed payments, block and over-limit
 * flags, card details, issue and expiry data, and an error flag.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain.ViewPin
{
    public class InCollectionDetailsResponse
    {
        [JsonProperty("missed_payment")]
        public int MissedPayments { get; set; }

        [JsonProperty("has_block_code")]
        public bool HasBlockCode { get; set; }

        [JsonProperty("has_over_limit")]
        public bool HasOverLimit { get; set; }

        [JsonProperty("embossed_name")]
        public string EmbossedName { get; set; }

        [JsonProperty("card_last4digits")]
        public string CardLast4Digits { get; set; }

        [JsonProperty("card_type")]
        public string CardType { get; set; }

        /// <summary>
        /// This field and the three that follow stay raw strings rather than bools or dates.
        /// </summary>
        [JsonProperty("isrecently_issued")]
        public string IsRecentlyIssued { get; set; }

        [JsonProperty("dateof_Issue")]
        public string DateOfIssue { get; set; }

        [JsonProperty("expiry_date")]
        public string ExpiryDate { get; set; }

        [JsonProperty("ispin_blocked")]
        public string IsPinBlocked { get; set; }

        [JsonProperty("has_error")]
        public bool HasError { get; set; }
        /// <summary>
        /// Has no JsonProperty, so Newtonsoft maps it by its own name. Nothing in this class
        /// derives it from the other fields.
        /// </summary>
        public bool IsInCollectionsState { get; set; }
    }
}
