/*
 * Reports money-transfer eligibility and terms: a promotion flag, amount limits, APR and AER
 * percentages, a fee, a duration, a default cash rate and an offer end date. Its two block codes
 * use snake_case keys. It repeats every field of MoneyTransferOptions and adds the fee, duration,
 * cash rate and end date.
 */
using Newtonsoft.Json;
using System;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common.Domain
{
    public class MoneyTransferEligibility
    {
        public bool IsEligible { get; set; }

        public bool IsPromotionRate { get; set; }

        public int MinAmount { get; set; }

        public int MaxAmount { get; set; }

        public decimal AprPercentage { get; set; }

        public decimal AerPercentage { get; set; }

        public decimal Fee { get; set; }

        public string Duration { get; set; }

        public string DefaultCashRate { get; set; }

        public DateTime OfferEndDate { get; set; }

        [JsonProperty("block_code_01")]
        public string BlockCode01 { get; set; }

        [JsonProperty("block_code_02")]
        public string BlockCode02 { get; set; }

    }
}
