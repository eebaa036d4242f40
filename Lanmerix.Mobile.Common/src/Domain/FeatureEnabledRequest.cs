/*
 * Carries a single resource name, serialised under the key resource_name.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain
{
    public class FeatureEnabledRequest
    {
        [JsonProperty("resource_name")]
        public string ResourceName { get; set; }
    }
}
