/*
 * Carries the user id, device fingerprint and bearer token for revoking credentials, plus a test
 * flag that is kept out of the JSON.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain
{
    public class RevokeCredentials
    {
        /// <summary>
        /// Throws ArgumentOutOfRangeException for a null or empty userId, a check the public
        /// constructor does not make, then marks the result as test credentials.
        /// </summary>
        public static RevokeCredentials CreateTestCredentials(string userId, string bearerToken = "", string fingerprint = "")
        {
            if (string.IsNullOrEmpty(userId))
                throw new ArgumentOutOfRangeException(nameof(userId));

            return new RevokeCredentials(userId, bearerToken, fingerprint, true);
        }

        public RevokeCredentials(string userId, string bearerToken = "", string fingerprint = "")
        {
            UserId = userId;
            BearerToken = bearerToken;
            DeviceFingerprint = fingerprint;
        }


        /// <summary>
        /// Chains to the public constructor for the three values, then sets the get-only test flag,
        /// which only a constructor can assign.
        /// </summary>
        private RevokeCredentials(string userId, string bearerToken = "", string fingerprint = "", bool isTest = false) : this(userId, bearerToken, fingerprint)
        {
            IsTestCredentials = isTest;
        }

        [JsonProperty("user_id")]
        public string UserId { get; set; }

        [JsonProperty("device_fingerprint")]
        public string DeviceFingerprint { get; set; }

        [JsonProperty("bearer")]
        public string BearerToken { get; set; }

        [JsonIgnore]
        public bool IsTestCredentials { get; }
    }
}
