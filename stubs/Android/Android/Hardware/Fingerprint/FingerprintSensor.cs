// Stand-in for the phone's fingerprint sensor and Android's fingerprint service behind FingerprintManager,
// with one finger enrolled. While the app listens (Authenticate), a finger on the sensor (the phone's
// `touch`, through Android.App.SystemUI) is matched: the enrolled one authorises the crypto object the app
// handed over and the app hears it succeeded; another finger is not recognised (the app hears it failed, and
// the sensor goes on listening). When the app cancels, it hears FINGERPRINT_ERROR_CANCELED (5).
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
