/*
 * Holds the account identifier for a funds confirmation consent, mapped from JSON.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain.OpenBanking
{
    public class OpenBankingFundsConfirmationConsents
    {
        [JsonProperty("AccountIdentifier")]
        public string AccountIdentifier { get; set; }
    }
}
