/*
 * Holds consent screen data read from JSON: client name, URL and logo, the return URL, resource
 * and identity scopes, an Open Banking section, a status code and an error code.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanmerix.Mobile.Common.Domain.OpenBanking
{
    public class ConsentResponse 
    {
        [JsonProperty("ClientName")]
        public string ClientName { get; set; }

        [JsonProperty("ClientUrl")]
        public string ClientUrl { get; set; }

        [JsonProperty("ClientLogoUrl")]
        public string ClientLogoUrl { get; set; }

        [JsonProperty("ReturnUrl")]
        public string ReturnUrl { get; set; }

        [JsonProperty("ResourceScopes")]
        public IEnumerable<Scope> ResourceScopes { get; set; }

        [JsonProperty("IdentityScopes")]
        public IEnumerable<Scope> IdentityScopes { get; set; }

        public int? StatusCode { get; set; }

        [JsonProperty("ErrorCode")]
        public string ErrorCode { get; set; }

        [JsonProperty("OpenBanking")]
        public OpenBankingConsents OpenBanking { get; set; } = new OpenBankingConsents();

        /// <summary>
        /// True for any non-empty ErrorCode. A null or empty code counts as no error, whatever
        /// StatusCode holds.
        /// </summary>
        public bool IsError => !string.IsNullOrEmpty(this.ErrorCode);
    }
}
