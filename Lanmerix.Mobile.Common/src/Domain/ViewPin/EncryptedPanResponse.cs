/*
 * Receives an encrypted PAN under the key "encrypted_pan".
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain.ViewPin
{
    public class EncryptedPanResponse
    {
        [JsonProperty("encrypted_pan")]
        public string EncryptedPan { get; set; }
    }
}
