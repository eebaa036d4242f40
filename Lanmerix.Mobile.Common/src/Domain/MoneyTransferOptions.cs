/*
 * Holds eligibility and promotion flags, amount limits, APR and AER percentages and two block
 * codes. Only the block codes have explicit snake_case keys.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain
{
    public class MoneyTransferOptions
    {
        public bool IsEligible { get; set; }

        public bool IsPromotionRate { get; set; }

        public int MinAmount { get; set; }

        public int MaxAmount { get; set; }

        public decimal AprPercentage { get; set; }

        public decimal AerPercentage { get; set; }

        [JsonProperty("block_code_01")]
        public string BlockCode01 { get; set; }

        [JsonProperty("block_code_02")]
        public string BlockCode02 { get; set; }
    }
}
