/*
 * Reports the device platform, device model and app version as plain strings.
 */
namespace Lanmerix.Mobile.Common.Domain
{
    public class DeviceInfoResponse
    {
        public string DevicePlatform { get; set; }

        public string DeviceModel { get; set; }

        public string AppVersion { get; set; }
    }
}
