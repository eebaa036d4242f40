/*
 * Reports registered and blocked flags and an optional latest registration time, read from the key
 * spelled lastest_registration.
 */
using System;
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain
{
    public class NmaRegStatusResponse
    {
        [JsonProperty("is_registered")]
        public bool IsRegistered { get; set; }

        [JsonProperty("is_blocked")]
        public bool IsBlocked { get; set; }

        [JsonProperty("lastest_registration")]
        public DateTime? LatestRegistration { get; set; }
    }
}
