/*
 * Pairs a client public key with its private key as strings.
 */
namespace Lanmerix.Mobile.Common.Domain.Security
{
    public class SRPClientKey
    {
        public string ClientPublicKey { get; set; }
        public string ClientPrivateKey { get; set; }
    }
}
