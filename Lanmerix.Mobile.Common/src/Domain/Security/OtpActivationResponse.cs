/*
 * Holds the server evidence, the encrypted activation data and static vector with their counters
 * and MACs, and the user id.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain.Security
{
    public class OtpActivationResponse
    {
        public string ServerEvidenceMessage { get; set; }
        public string EncryptedActivationData { get; set; }
        public string EncryptionActivationCounter { get; set; }
        public string ActivationMac { get; set; }
        public string EncryptedStaticVector { get; set; }
        public string EncryptionStaticVectorCounter { get; set; }
        public string StaticVectorMac { get; set; }
        public string UserId { get; set; }

        /// <summary>
        /// True only when every string it lists is non-empty. JsonIgnore keeps this computed flag
        /// out of serialized JSON.
        /// </summary>
        [JsonIgnore]
        public bool IsValid => !string.IsNullOrEmpty(ServerEvidenceMessage) && !string.IsNullOrEmpty(EncryptedActivationData) && !string.IsNullOrEmpty(EncryptionActivationCounter) && !string.IsNullOrEmpty(ActivationMac) && !string.IsNullOrEmpty(EncryptedStaticVector) && !string.IsNullOrEmpty(ServerEvidenceMessage) && !string.IsNullOrEmpty(StaticVectorMac) && !string.IsNullOrEmpty(UserId);
    }
}
