/*
 * Holds a provisioning id, a salt and the server public key, which is read from
 * server_ephemeral_public_key.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain.Security
{
    public class OtpProvisioning
    {
        public string ProvisioningId { get; set; }
        [JsonProperty("server_ephemeral_public_key")]
        public string ServerPublicKey { get; set; }
        public string Salt { get; set; }
    }
}
