/*
 * Carries static and dynamic vectors, a device code and an error code.
 */
namespace Lanmerix.Mobile.Common.Domain.Security
{
    public class ActivateLicenseResponse
    {
        public byte[] StaticVector { get; set; }
        public byte[] DynamicVector { get; set; }
        public string DeviceCode { get; set; }
        public int ErrorCode { get; set; }
    }
}
