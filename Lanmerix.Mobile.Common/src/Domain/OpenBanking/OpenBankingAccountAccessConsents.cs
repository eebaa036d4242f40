/*
 * Wraps the account permissions for account access consent and defaults to an empty list when JSON
 * omits them.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanmerix.Mobile.Common.Domain.OpenBanking
{
    public class OpenBankingAccountAccessConsents
    {
        [JsonProperty("AccountPermissions")]
        public IEnumerable<OpenBankingIntentPermissions> AccountPermissions { get; set; } = new List<OpenBankingIntentPermissions>();
    }
}
