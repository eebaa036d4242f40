/*
 * Holds a redirect URL read from JSON and an optional status code.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain.OpenBanking
{
    public class RedirectResponse
    {
        [JsonProperty("RedirectUrl")]
        public string RedirectUrl { get; set; }

        public int? StatusCode { get; set; }
    }
}
