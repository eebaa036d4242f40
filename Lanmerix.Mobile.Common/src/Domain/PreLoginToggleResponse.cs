/*
 * Lists the toggle names returned by the pre-login call.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain;
public class PreLoginToggleResponse
{
    [JsonProperty("toggles")]
    public List<string> Toggles { get; set; } 
}
