/*
 * Receives an encrypted CVV under the key "encrypted_cvv".
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain.ViewPin
{
    public class EncryptedCvvResponse
    {
        [JsonProperty("encrypted_cvv")] 
        public string EncryptedCvv { get; set; }
    }
}
