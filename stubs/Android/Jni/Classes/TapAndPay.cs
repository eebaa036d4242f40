// Stand-in for Google Play services' Tap and Pay client behind the Tap and Pay binding and its tasks (Java side): this
// phone has an active Google wallet, its wallet id and stable hardware id made once per device and
// kept with the tokens pushed on it in $ANDROID_STUB_DATA/system/tapandpay.json. Pushing a card
// (pushTokenize, or tokenize for a pending token) opens Google Pay's sheet, another app over the app
// (Android.App.SystemUI); the person's answer comes back as the activity's result for the request
// code: accepted (RESULT_OK, the token kept as active) or cancelled with back (RESULT_CANCELED).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text.Json;
using Android.App;
using Android.Content;

namespace Jni.Classes;

[JavaClass("com/google/android/gms/tapandpay/TapAndPay")]
internal static class TapAndPay
{
	public static TapAndPayClient getClient(object? activity) => new();
}

[JavaClass("com/google/android/gms/tapandpay/TapAndPayClient")]
internal sealed class TapAndPayClient
{
	const int TokenStateActive = 5;
	static readonly object gate = new();
	readonly List<object> listeners = [];

	/// <summary>The wallet on this device and the tokens on it, as kept in the data folder.</summary>
	sealed record Wallet(string WalletId, string HardwareId, List<TokenInfo> Tokens);

	static string Path => System.IO.Path.Combine(AppData.Folder("system"), "tapandpay.json");

	static Wallet Load()
	{
		lock (gate) {
			if (!File.Exists(Path))
				Save(new(NewId(), NewId(), []));
			return JsonSerializer.Deserialize<Wallet>(File.ReadAllText(Path))!;
		}
	}

	static void Save(Wallet wallet) => File.WriteAllText(Path, JsonSerializer.Serialize(wallet));

	static string NewId() => Convert.ToHexString(RandomNumberGenerator.GetBytes(12));

	public GmsTask getActiveWalletId() => new(Load().WalletId, null);

	public GmsTask getStableHardwareId() => new(Load().HardwareId, null);

	public GmsTask getEnvironment() => new("PROD", null);

	public GmsTask listTokens() => new(new JavaArrayList(Load().Tokens), null);

	public GmsTask registerDataChangedListener(object listener)
	{
		listeners.Add(listener);
		return new GmsTask(null, null);
	}

	/// <summary>The phone has its wallet already: the activity gets RESULT_OK.</summary>
	public void createWallet(Activity activity, int requestCode) => activity.PerformActivityResult(requestCode, Result.Ok, null);

	public void pushTokenize(Activity activity, PushTokenizeRequest request, int requestCode) =>
		Sheet(activity, "PUSH_TOKENIZE", request.DisplayName, request.LastDigits, requestCode,
			tokens => [.. tokens, new(request.LastDigits, TokenStateActive, NewId())]);

	public void tokenize(Activity activity, string issuerTokenId, int tokenServiceProvider, string? displayName, int network, int requestCode) =>
		Sheet(activity, "TOKENIZE", displayName, Load().Tokens.Find(t => t.IssuerTokenId == issuerTokenId)?.FpanLastFour, requestCode,
			tokens => tokens.ConvertAll(t => t.IssuerTokenId == issuerTokenId ? t with { TokenState = TokenStateActive } : t));

	/// <summary>Google Pay's sheet for a card, over the app; accepted, the wallet's tokens become what <paramref name="accept"/> makes of them.</summary>
	static void Sheet(Activity activity, string action, string? displayName, string? lastDigits, int requestCode, Func<List<TokenInfo>, List<TokenInfo>> accept) =>
		SystemUI.StartForResult(activity, new Intent("com.google.android.gms.tapandpay." + action).PutExtra("display_name", displayName).PutExtra("last_digits", lastDigits),
			requestCode, accepted =>
			{
				if (accepted)
					lock (gate) {
						var wallet = Load();
						Save(wallet with { Tokens = accept(wallet.Tokens) });
					}
				return accepted ? Result.Ok : Result.Canceled;
			});
}

[JavaClass("com/google/android/gms/tapandpay/issuer/TokenInfo")]
internal sealed record TokenInfo(string? FpanLastFour, int TokenState, string IssuerTokenId)
{
	public string? getFpanLastFour() => FpanLastFour;

	public int getTokenState() => TokenState;

	public string getIssuerTokenId() => IssuerTokenId;
}

[JavaClass("com/google/android/gms/tapandpay/issuer/PushTokenizeRequest")]
internal sealed record PushTokenizeRequest(string? DisplayName, string? LastDigits);

/// <summary>A push request's builder: the sheet shows its display name and last digits; the rest is for Google Pay's servers (not here).</summary>
[JavaClass("com/google/android/gms/tapandpay/issuer/PushTokenizeRequest$Builder")]
internal sealed class PushTokenizeRequestBuilder
{
	string? displayName, lastDigits;

	public PushTokenizeRequestBuilder setOpaquePaymentCard(byte[] opaquePaymentCard) => this;

	public PushTokenizeRequestBuilder setNetwork(int network) => this;

	public PushTokenizeRequestBuilder setTokenServiceProvider(int tokenServiceProvider) => this;

	public PushTokenizeRequestBuilder setUserAddress(UserAddress address) => this;

	public PushTokenizeRequestBuilder setDisplayName(string? name)
	{
		displayName = name;
		return this;
	}

	public PushTokenizeRequestBuilder setLastDigits(string? digits)
	{
		lastDigits = digits;
		return this;
	}

	public PushTokenizeRequest build() => new(displayName, lastDigits);
}

[JavaClass("com/google/android/gms/tapandpay/issuer/UserAddress")]
internal sealed class UserAddress
{
	public static UserAddressBuilder newBuilder() => new();
}

/// <summary>A billing address's builder (the address is for Google Pay's servers, not here).</summary>
[JavaClass("com/google/android/gms/tapandpay/issuer/UserAddress$Builder")]
internal sealed class UserAddressBuilder
{
	public UserAddressBuilder setName(string? name) => this;
	public UserAddressBuilder setAddress1(string? address1) => this;
	public UserAddressBuilder setAddress2(string? address2) => this;
	public UserAddressBuilder setLocality(string? locality) => this;
	public UserAddressBuilder setAdministrativeArea(string? administrativeArea) => this;
	public UserAddressBuilder setPostalCode(string? postalCode) => this;
	public UserAddressBuilder setCountryCode(string? countryCode) => this;
	public UserAddressBuilder setPhoneNumber(string? phoneNumber) => this;

	public UserAddress build() => new();
}

/// <summary>A finished com.google.android.gms.tasks.Task: a listener added to it is called at once.</summary>
[JavaClass("com/google/android/gms/tasks/Task")]
internal sealed class GmsTask(object? result, JavaException? exception)
{
	public bool isComplete() => true;

	public bool isSuccessful() => exception == null;

	public bool isCanceled() => false;

	public object? getResult() => exception == null ? result : throw new RuntimeExecutionException(exception);

	public JavaException? getException() => exception;

	public GmsTask addOnCompleteListener(object listener)
	{
		JavaVM.Call(listener, "onComplete", "(Lcom/google/android/gms/tasks/Task;)V", this);
		return this;
	}
}

[JavaClass("com/google/android/gms/tasks/RuntimeExecutionException")]
internal sealed class RuntimeExecutionException(JavaException cause) : JavaRuntimeException(cause.ToString());
