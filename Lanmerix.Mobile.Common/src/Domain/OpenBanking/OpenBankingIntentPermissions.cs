/*
 * Maps one permission's name and display name from JSON for account access consent.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain.OpenBanking
{
    public class OpenBankingIntentPermissions
    {
        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("DisplayName")]
        public string DisplayName { get; set; }
    }
}
