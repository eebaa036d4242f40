/*
 * Sends a user code under the key "user_code".
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain;

public class UserCodeRequest
{
    [JsonProperty("user_code")]
    public string UserCode { get; set; }
}
