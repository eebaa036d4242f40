/*
 * Sends a device's public key, as Base64, for enrollment.
 */
namespace Lanmerix.Mobile.Common.Domain.WalletExtensions;

public class WalletExtEnrollDeviceRequest
{
         public string PublicKeyBase64 { get; set; }
}
