/*
 * Receives Firebase Cloud Messaging messages on Android and turns each one into a local
 * notification built from its title, body and data map. A message whose title contains a
 * payment-approval phrase also posts an activity record through the API service resolved from the
 * app's service container. Token updates are only logged here.
 */
using Android.App;
using Android.Util;
using System;
using Android.Content;
using Firebase.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Core;

namespace Lanmerix.Mobile.Platform.Droid;

[Service(Exported = true)]
[IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
public class LanmerixFirebaseMessagingService : FirebaseMessagingService
{
    public readonly ILocalNotificationsService localNotificationsService;

    public LanmerixFirebaseMessagingService()
    {
        localNotificationsService = new LocalNotificationsService();
    }

    public override void OnNewToken(string token)
    {
        base.OnNewToken(token);
        Log.Debug("FCM message", "Update Token received");
    }
    // Data-only messages have no notification payload, so GetNotification returns null for
    // them.
    public override void OnMessageReceived(RemoteMessage message)
    {
        RemoteMessage.Notification notification = message.GetNotification();
        localNotificationsService.ShowNotification(notification?.Title, notification?.Body, message.Data);
        // The activity record is posted only after the notification has been shown. A data-only
        // message, or any title without the phrase, skips it.
        if (notification?.Title != null && notification.Title.Contains("Approve your payment request"))
        {
            App.Services.GetService<ILanmerixApi>().PostMiActivity(new Lanmerix.Mobile.Common.Domain.Activity()
            {
                Category = "Android Ecomm Notification",
                Screen = "Notification Bar",
                Component = "Ecomm Notification",
                Action = "Received notification at Timestamp -" + DateTime.UtcNow.ToString()
            });
        }
    }
}
