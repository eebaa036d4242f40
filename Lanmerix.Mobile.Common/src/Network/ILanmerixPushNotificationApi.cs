/*
 * Registers a device push token per platform and posts notification preferences; unlike the
 * sibling API interfaces, it exposes no RequestFailed event.
 */
using System.Threading.Tasks;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.Common.Network;

public interface ILanmerixPushNotificationApi {
    
    Task<IApiResult<StatusReply>> PutPushNotificationToken(string id, PlatformType platform);

    Task<bool> PostNotificationPreference(NotificationPreference notificationPreference);
}
