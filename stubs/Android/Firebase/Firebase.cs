// Stand-in for Firebase (Xamarin.Firebase.*): the app, Crashlytics (custom keys and recorded
// exceptions, kept in memory), Analytics (logged events and the user id, kept in memory), the
// instance id (no token: this phone is not registered with Firebase) and messaging services.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Firebase
{
	public sealed class FirebaseApp : Java.Lang.Object
	{
		public static FirebaseApp Instance { get; } = new();
	}
}

namespace Firebase.Crashlytics
{
	public sealed class FirebaseCrashlytics : Java.Lang.Object
	{
		public static FirebaseCrashlytics Instance { get; } = new();

		public Dictionary<string, string?> CustomKeys { get; } = [];

		/// <summary>Each recorded exception with the custom keys at the time it was recorded.</summary>
		public List<(Java.Lang.Throwable Exception, Dictionary<string, string?> Keys)> Recorded { get; } = [];

		public void SetCustomKey(string key, string? value)
		{
			lock (CustomKeys)
				CustomKeys[key] = value;
		}

		public void RecordException(Java.Lang.Throwable throwable)
		{
			lock (CustomKeys)
				Recorded.Add((throwable, new(CustomKeys)));
		}
	}
}

namespace Firebase.Analytics
{
	public sealed class FirebaseAnalytics : Java.Lang.Object
	{
		static readonly FirebaseAnalytics instance = new();

		public static FirebaseAnalytics GetInstance(Context context) => instance;

		public string? UserId { get; private set; }

		public List<(string Name, IReadOnlyDictionary<string, string?> Parameters)> Events { get; } = [];

		public void LogEvent(string name, Bundle? parameters)
		{
			lock (Events)
				Events.Add((name, parameters?.Strings ?? new Dictionary<string, string?>()));
		}

		public void SetUserId(string? id) => UserId = id;
	}
}

namespace Firebase.Iid
{
	public class FirebaseInstanceIdService : Android.App.Service
	{
		public virtual void OnTokenRefresh()
		{
		}
	}

	public sealed class FirebaseInstanceId : Java.Lang.Object
	{
		FirebaseInstanceId()
		{
		}

		public static FirebaseInstanceId GetInstance(FirebaseApp app) => new();

		/// <summary>Null until Firebase has registered the app, which needs Google's servers.</summary>
		public string? Token => null;
	}
}

namespace Firebase.Messaging
{
	public class FirebaseMessagingService : Android.App.Service
	{
		public virtual void OnNewToken(string token)
		{
		}

		public virtual void OnMessageReceived(RemoteMessage message)
		{
		}
	}

	public class RemoteMessage(RemoteMessage.Notification? notification, IDictionary<string, string> data) : Java.Lang.Object
	{
		public IDictionary<string, string> Data { get; } = data;

		public Notification? GetNotification() => notification;

		public class Notification(string? title, string? body) : Java.Lang.Object
		{
			public string? Title { get; } = title;
			public string? Body { get; } = body;
		}
	}
}
