// Stand-in for the phone's fingerprint sensor and Android's fingerprint service behind FingerprintManager,
// with one finger enrolled. A person may enrol another (the phone's `add finger`, as in Android's settings):
// the number enrolled is kept in the phone's data folder ($ANDROID_STUB_DATA/system/fingerprints.json) and,
// as on Android, the key store's keys that need the user's authentication are permanently invalidated.
// While the app listens (Authenticate), a finger on the sensor (the phone's `touch`, through
// Android.App.SystemUI) is matched: an enrolled one authorises the crypto object the app handed over and the
// app hears it succeeded; another finger is not recognised (the app hears it failed, and the sensor goes on
// listening). When the app cancels, it hears FINGERPRINT_ERROR_CANCELED (5).
using System.IO;
using AndroidX.Core.Hardware.Fingerprint;

namespace Android.Hardware.Fingerprint;

internal static class FingerprintSensor
{
	static readonly object Lock = new();
	static (FingerprintManagerCompat.CryptoObject? Crypto, FingerprintManagerCompat.AuthenticationCallback Callback)? listening;

	public static void Listen(FingerprintManagerCompat.CryptoObject? crypto, AndroidX.Core.OS.CancellationSignal? cancel, FingerprintManagerCompat.AuthenticationCallback callback)
	{
		lock (Lock)
			listening = (crypto, callback);
		if (cancel != null)
			cancel.Canceled += (_, _) =>
			{
				if (Stop(callback))
					callback.OnAuthenticationError(5, new Java.Lang.String("Fingerprint operation canceled."));
			};
	}

	static bool Stop(FingerprintManagerCompat.AuthenticationCallback callback)
	{
		lock (Lock) {
			if (listening?.Callback != callback)
				return false;
			listening = null;
			return true;
		}
	}

	static string Path => System.IO.Path.Combine(Jni.Classes.AppData.Folder("system"), "fingerprints.json");

	/// <summary>A person enrols another finger: the fingers enrolled grow by one, and the keys bound to them are invalidated.</summary>
	public static void AddFinger()
	{
		lock (Lock)
			File.WriteAllText(Path, (File.Exists(Path) ? int.Parse(File.ReadAllText(Path)) + 1 : 2).ToString());
		Java.Security.KeyStore.InvalidateUserAuthenticationKeys();
	}

	/// <summary>A finger on the sensor; false when nothing listens for one.</summary>
	public static bool Touch(bool enrolled)
	{
		(FingerprintManagerCompat.CryptoObject? Crypto, FingerprintManagerCompat.AuthenticationCallback Callback)? now;
		lock (Lock)
			now = listening;
		if (now is not { } l)
			return false;
		if (!enrolled)
			l.Callback.OnAuthenticationFailed();
		else if (Stop(l.Callback)) {
			l.Crypto?.Cipher.Authorise();
			l.Callback.OnAuthenticationSucceeded(new FingerprintManagerCompat.AuthenticationResult(l.Crypto));
		}
		return true;
	}
}
