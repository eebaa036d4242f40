// Stand-in for Android.App.NotificationManager, NotificationChannel and Notification (Mono.Android):
// the notifications the phone shows, by id, and whether the user lets the app post them (they do).
// As on Android 8 and later, a notification posted to a channel the app never created is not shown;
// one without a small icon is refused.
using System.Collections.Generic;
using Android.OS;

namespace Android.App;

public enum NotificationImportance
{
	Low = 2,
	Default = 3,
	High = 4,
}

public class NotificationChannel(string id, string name, NotificationImportance importance) : Java.Lang.Object
{
	public string Id { get; } = id;
	public string Name { get; } = name;
	public NotificationImportance Importance { get; } = importance;
}

public class NotificationManager : Java.Lang.Object
{
	readonly Dictionary<string, NotificationChannel> channels = [];

	public bool AreNotificationsEnabled() => true;

	/// <summary>Notifications on show, by id (a new one with the same id replaces the old).</summary>
	public Dictionary<int, Notification> Active { get; } = [];

	/// <summary>Each notification shown, in the order posted (what the phone has put on its screen).</summary>
	public List<Notification> Posted { get; } = [];

	public void CreateNotificationChannel(NotificationChannel channel)
	{
		lock (channels)
			channels[channel.Id] = channel;
	}

	public void Notify(int id, Notification notification)
	{
		if (notification.SmallIcon == 0)
			throw new Java.Lang.IllegalArgumentException("Invalid notification (no valid small icon)");
		lock (channels)
			if (notification.ChannelId == null || !channels.ContainsKey(notification.ChannelId))
				return;
		lock (Active)
		{
			Active[id] = notification;
			Posted.Add(notification);
		}
	}
}

public class Notification(string? channelId, int smallIcon, string? title, string? text, Bundle? extras) : Java.Lang.Object
{
	public string? ChannelId { get; } = channelId;
	public int SmallIcon { get; } = smallIcon;
	public string? Title { get; } = title;
	public string? Text { get; } = text;
	public Bundle? Extras { get; } = extras;
}
