/*
 * Pairs a session key with the client evidence message.
 */
namespace Lanmerix.Mobile.Common.Domain.Security
{
    public class SRPSessionKey
    {
        public string SessionKey { get; set; }
        public string ClientEvidenceMessage { get; set; }
    }
}
