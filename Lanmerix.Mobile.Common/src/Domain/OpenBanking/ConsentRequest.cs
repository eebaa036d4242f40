using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanmerix.Mobile.Common.Domain.OpenBanking
{
    /// <summary>
    /// Posted back from the consent screen with the user's choice.
    /// </summary>
    public class ConsentRequest
    {
        /// <summary>
        /// The return URL back to the client
        /// </summary>
        [JsonProperty("ReturnUrl")]
        public string ReturnUrl { get; set; }

        /// <summary>
        /// Accept or Reject button captured
        /// </summary>
        [JsonProperty("Button")]
        public string Button { get; set; }

        /// <summary>
        /// The list of scopes consented
        /// </summary>
        [JsonProperty("ScopesConsented")]
        public IEnumerable<string> ScopesConsented { get; set; }

        /// <summary>
        /// Remember accept or Reject
        /// </summary>
        [JsonProperty("RememberConsent")]
        public bool RememberConsent { get; set; }

        /// <summary>
        /// Has no JsonProperty, so it maps by property name.
        /// </summary>
        public int? StatusCode { get; set; }
    }
}
