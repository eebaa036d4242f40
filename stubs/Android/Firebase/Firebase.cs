// Stand-in for Firebase (Xamarin.Firebase.*): the app, Crashlytics (custom keys and recorded
// exceptions, kept in memory), Analytics (logged events and the user id, kept in memory), the
// instance id (one registration token per device, kept in the app data folder) and messaging
// services (a message that arrives goes to the app's service that takes MESSAGING_EVENT).
using System;
using System.Buffers.Text;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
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

		/// <summary>
		/// This device's registration token: made the first time it is asked for (an instance id, then
		/// the token issued for it) and kept in the app's data, so the device keeps it from start to start.
		/// </summary>
		public string? Token
		{
			get
			{
				var prefs = SharedPreferences.Open("com.google.android.gms.appid");
				lock (prefs)
				{
					if (prefs.GetString("token", null) is { } token)
						return token;
					token = $"{Base64Url.EncodeToString(RandomNumberGenerator.GetBytes(8))}:APA91b{Base64Url.EncodeToString(RandomNumberGenerator.GetBytes(105))}";
					prefs.Edit().PutString("token", token).Commit();
					return token;
				}
			}
		}
	}
}

namespace Firebase.Messaging
{
	public class FirebaseMessagingService : Android.App.Service
	{
		static FirebaseMessagingService? service;

		/// <summary>
		/// A message arriving for the app, handed over as Firebase does: to the app's service that takes
		/// com.google.firebase.MESSAGING_EVENT (made and created once, as Android starts a service), on
		/// the calling thread, not the main one.
		/// </summary>
		public static void Deliver(RemoteMessage message)
		{
			lock (typeof(FirebaseMessagingService))
			{
				if (service == null)
				{
					var type = Android.App.Application.Context.GetType().Assembly.GetTypes().Single(t => t.IsSubclassOf(typeof(FirebaseMessagingService))
						&& t.GetCustomAttributes<Android.App.IntentFilterAttribute>().Any(f => f.Actions.Contains("com.google.firebase.MESSAGING_EVENT")));
					service = (FirebaseMessagingService)Activator.CreateInstance(type)!;
					service.OnCreate();
				}
			}
			service.OnMessageReceived(message);
		}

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
