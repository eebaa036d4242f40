/*
 * Sends the app's public key when requesting encrypted card data.
 */
namespace Lanmerix.Mobile.Common.Domain.ViewPin
{
    public class GetEncryptedRequest
    {
        public string AppPublicKey { get; set; }
    }
}
