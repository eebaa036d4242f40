/*
 * Wraps one notification preference. No StringEnumConverter is attached, so its JSON form depends
 * on the serializer's settings.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain
{
    public class NotificationPreferenceRequest
    {
        /// <summary>
        /// The preferred notification type.
        /// </summary>
        [JsonProperty("notification_preference")]
        public NotificationPreference NotificationPreference { get; set; }
    }
}
