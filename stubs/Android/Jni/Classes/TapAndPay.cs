// Stand-in for Google Play services' Tap and Pay client behind 001 and its tasks (Java side): this
// phone has no active Google wallet, so every wallet query fails with TAP_AND_PAY_NO_ACTIVE_WALLET.
using System.Collections.Generic;

namespace Jni.Classes;

[JavaClass("com/google/android/gms/tapandpay/TapAndPay")]
internal static class TapAndPay
{
	public static TapAndPayClient getClient(object? activity) => new();
}

[JavaClass("com/google/android/gms/tapandpay/TapAndPayClient")]
internal sealed class TapAndPayClient
{
	const int NoActiveWallet = 15002;
	readonly List<object> listeners = [];

	public GmsTask getActiveWalletId() => GmsTask.Failed(new ApiException(NoActiveWallet));

	public GmsTask getStableHardwareId() => GmsTask.Failed(new ApiException(NoActiveWallet));

	public GmsTask getEnvironment() => GmsTask.Failed(new ApiException(NoActiveWallet));

	public GmsTask listTokens() => GmsTask.Failed(new ApiException(NoActiveWallet));

	public GmsTask registerDataChangedListener(object listener)
	{
		listeners.Add(listener);
		return new GmsTask(null, null);
	}
}

/// <summary>A finished com.google.android.gms.tasks.Task: a listener added to it is called at once.</summary>
[JavaClass("com/google/android/gms/tasks/Task")]
internal sealed class GmsTask(object? result, JavaException? exception)
{
	public static GmsTask Failed(JavaException exception) => new(null, exception);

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

[JavaClass("com/google/android/gms/common/api/ApiException")]
internal sealed class ApiException(int statusCode) : JavaException($"{statusCode}: ")
{
	public int getStatusCode() => statusCode;
}

[JavaClass("com/google/android/gms/tasks/RuntimeExecutionException")]
internal sealed class RuntimeExecutionException(JavaException cause) : JavaRuntimeException(cause.ToString());
