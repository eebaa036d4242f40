using Android.App;
using Android.OS;
using AndroidX.Core.App;

namespace Lanmerix.Mobile.Platform.Droid;

/// <summary>
/// Posts each message as a new Android notification, in the app's notification channel; its data
/// pairs go with it as extras.
/// </summary>
public class LocalNotificationsService : ILocalNotificationsService
{
    private const string ChannelId = "lanmerix";
    private static int lastId;

    public void ShowNotification(string title, string message, IDictionary<string, string> data)
    {
        var context = Android.App.Application.Context;
        var notificationManager = NotificationManagerCompat.From(context);
        notificationManager.CreateNotificationChannel(new NotificationChannel(ChannelId, "Lanmerix", NotificationImportance.Default));
        var extras = new Bundle();
        foreach (var pair in data)
            extras.PutString(pair.Key, pair.Value);

        // The app's manifest names no icon of its own, so its icon is Android's default app icon.
        var notification = new NotificationCompat.Builder(context, ChannelId)
            .SetSmallIcon(Android.Resource.Mipmap.SymDefAppIcon)
            .SetContentTitle(title)
            .SetContentText(message)
            .SetExtras(extras)
            .SetAutoCancel(true)
            .Build();
        notificationManager.Notify(Interlocked.Increment(ref lastId), notification);
    }
}
