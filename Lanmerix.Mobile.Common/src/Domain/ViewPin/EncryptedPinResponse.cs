/*
 * Receives an encrypted PIN under the key "encrypted_pin".
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain.ViewPin
{
    public class EncryptedPinResponse
    {
        [JsonProperty("encrypted_pin")]
        public string EncryptedPin { get; set; }
    }
}
