// Stand-in for AndroidX.Core (Xamarin.AndroidX.Core): permission and notification helpers, resource
// drawables, view elevation, cancellation signals and the fingerprint manager. This phone has a
// fingerprint sensor with one finger enrolled (Android.Hardware.Fingerprint.FingerprintSensor) and lets
// the app post notifications; permissions are as Android.Content.PM.RuntimePermissions keeps them.
using System;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;

namespace AndroidX.Core.App
{
	public static class ActivityCompat
	{
		/// <summary>A rationale is due after the user refused once (not twice).</summary>
		public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission) => Android.Content.PM.RuntimePermissions.ShouldShowRationale(permission);
	}

	public sealed class NotificationManagerCompat
	{
		readonly NotificationManager manager;

		NotificationManagerCompat(Context context) => manager = (NotificationManager)context.GetSystemService(Context.NotificationService)!;

		public static NotificationManagerCompat From(Context context) => new(context);

		public bool AreNotificationsEnabled() => manager.AreNotificationsEnabled();

		public void Notify(int id, Notification notification) => manager.Notify(id, notification);

		public void CreateNotificationChannel(NotificationChannel channel) => manager.CreateNotificationChannel(channel);
	}

	public static class NotificationCompat
	{
		public class Builder(Context context, string channelId) : Java.Lang.Object
		{
			public Context Context { get; } = context;
			string? title, text;
			Bundle? extras;
			int smallIcon;

			public Builder SetSmallIcon(int icon)
			{
				smallIcon = icon;
				return this;
			}

			public Builder SetContentTitle(string? title)
			{
				this.title = title;
				return this;
			}

			public Builder SetContentText(string? text)
			{
				this.text = text;
				return this;
			}

			public Builder SetExtras(Bundle? extras)
			{
				this.extras = extras;
				return this;
			}

			/// <summary>
			/// The flag is ignored here, so the built notification never cancels itself when
			/// tapped, unlike the library's builder, which records it on the notification.
			/// </summary>
			public Builder SetAutoCancel(bool autoCancel) => this;

			public Notification Build() => new(channelId, smallIcon, title, text, extras);
		}
	}
}

namespace AndroidX.Core.Content.Resources
{
	public static class ResourcesCompat
	{
		/// <summary>A drawable from the app's resources: a shape's size (android:width / height in dp) is kept.</summary>
		public static Drawable? GetDrawable(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme? theme)
		{
			var size = res.Xml(id).Element("size");
			int Dp(string name) => size?.Attribute(XName.Get(name, "http://schemas.android.com/apk/res/android")) is { } a
				? (int)(float.Parse(a.Value.Replace("dp", ""), System.Globalization.CultureInfo.InvariantCulture) * res.DisplayMetrics.Density) : -1;
			// Every resource becomes a ShapeDrawable sized only from its size element (-1 for a
			// side it lacks), and the theme is ignored, whereas Android returns the kind of
			// drawable the resource describes.
			return new ShapeDrawable(Dp("width"), Dp("height"));
		}
	}
}

namespace AndroidX.Core.View
{
	public static class ViewCompat
	{
		public static void SetElevation(Android.Views.View view, float elevation) => view.Elevation = elevation;
	}
}

namespace AndroidX.Core.OS
{
	public class CancellationSignal : Java.Lang.Object
	{
		public bool IsCanceled { get; private set; }

		public event EventHandler? Canceled;

		public void Cancel()
		{
			if (IsCanceled)
				return;
			IsCanceled = true;
			Canceled?.Invoke(this, EventArgs.Empty);
		}
	}
}

namespace AndroidX.Core.Hardware.Fingerprint
{
	public sealed class FingerprintManagerCompat
	{
		FingerprintManagerCompat()
		{
		}

		public static FingerprintManagerCompat From(Context context) => new();

		/// <summary>
		/// Both are fixed to true here, whereas the library asks the device whether a sensor exists
		/// and whether a fingerprint is enrolled.
		/// </summary>
		public bool IsHardwareDetected => true;

		public bool HasEnrolledFingerprints => true;

		/// <summary>The sensor listens for a finger until one is recognised or the signal cancels.</summary>
		public void Authenticate(CryptoObject? crypto, int flags, AndroidX.Core.OS.CancellationSignal? cancel, AuthenticationCallback callback, Handler? handler) =>
			Android.Hardware.Fingerprint.FingerprintSensor.Listen(crypto, cancel, callback);

		public class CryptoObject(Javax.Crypto.Cipher cipher) : Java.Lang.Object
		{
			public Javax.Crypto.Cipher Cipher { get; } = cipher;
		}

		public class AuthenticationResult(CryptoObject? cryptoObject) : Java.Lang.Object
		{
			public CryptoObject? CryptoObject { get; } = cryptoObject;
		}

		public abstract class AuthenticationCallback : Java.Lang.Object
		{
			public virtual void OnAuthenticationError(int errMsgId, Java.Lang.ICharSequence? errString) { }
			public virtual void OnAuthenticationFailed() { }
			public virtual void OnAuthenticationHelp(int helpMsgId, Java.Lang.ICharSequence? helpString) { }
			public virtual void OnAuthenticationSucceeded(AuthenticationResult? result) { }
		}
	}
}
