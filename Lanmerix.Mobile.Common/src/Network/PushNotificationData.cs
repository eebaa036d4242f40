/*
 * Carries a device's platform and push handle, serialised under snake_case JSON names.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Network;

public class PushNotificationData
{
    [JsonProperty("device_platform")]
    public string DevicePlatform { get; set; }

    [JsonProperty("pns_handle")]
    public string PnsHandle { get; set; }
}
