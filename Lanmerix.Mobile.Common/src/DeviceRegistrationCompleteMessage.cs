/*
 * Hub message carrying a UserId that analytics can adopt as the tracker user.
 */
namespace Lanmerix.Mobile.Common
{
    public class DeviceRegistrationCompleteMessage
    {
        public string UserId { get; set; }
    }
}
