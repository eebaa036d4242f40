/*
 * Sends a challenge string with the device fingerprint and user id, each under its own snake_case
 * key.
 */
namespace Lanmerix.Mobile.Common.Domain;

using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Network;

public class VisualChallengeVerificationRequest
{
    [JsonProperty("challenge")]
    public string Challenge { get; set; }
        
    [JsonProperty("device_fingerprint")]
    public string DeviceFingerprint { get; set; }
        
    [JsonProperty("user_id")]
    public string UserId { get; set; }
}
