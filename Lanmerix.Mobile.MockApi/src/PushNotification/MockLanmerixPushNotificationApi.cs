using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.MockApi.PushNotification;

/// <summary>
/// Answers for the bank's push server with what the scenario's State holds: the device's token is
/// registered and the notification preference taken, whatever they are.
/// </summary>
public class MockLanmerixPushNotificationApi : MockApi
, ILanmerixPushNotificationApi
{
    public MockLanmerixPushNotificationApi(IScenarioApplier scenarioApplier)
    {
        scenarioApplier.RegisterMockApi(this);
    }

    public async Task<IApiResult<StatusReply>> PutPushNotificationToken(string id, PlatformType platform)
    {
        await Task.Delay(1);
        return State.PutPushNotificationToken;
    }

    public async Task<bool> PostNotificationPreference(NotificationPreference notificationPreference)
    {
        await Task.Delay(1);
        return State.PostNotificationPreference.Response;
    }
}
