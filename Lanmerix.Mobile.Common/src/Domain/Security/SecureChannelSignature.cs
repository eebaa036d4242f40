/*
 * Carries response and host code bytes plus an integer error code.
 */
namespace Lanmerix.Mobile.Common.Domain.Security
{
    public class SecureChannelSignature
    {
        public byte[] Response { get; set; }

        public byte[] HostCode { get; set; }

        public int ErrorCode { get; set; }
    }
}
