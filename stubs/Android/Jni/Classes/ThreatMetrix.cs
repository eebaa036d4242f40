// Stand-in for the app's ThreatMetrix wrapper library behind the ThreatMetrix binding (Java side): profiling completes
// once with a new session id; there is no profiling server to send the device profile to.
using System;

namespace Jni.Classes;

[JavaClass("com/lanmerix/threatmetrixbindingdroid/ThreatMetrixBindingJava")]
internal static class ThreatMetrixBindingJava
{
	const int Completed = 0, NotConfigured = 1;
	static string? orgId;

	public static void initTMXConfig(object? context, string? serverUrl, string? threatMetrixOrgId, JavaBoolean? isDevelopmentMode) => orgId = threatMetrixOrgId;

	public static void doProfiling(object? listener) => Profile(listener);

	public static void doProfilingWithCustomAttributes(JavaArrayList? attributes, object? listener) => Profile(listener);

	/// <summary>Calls the listener's onComplete exactly once.</summary>
	static void Profile(object? listener)
	{
		if (listener == null)
			return;
		if (orgId == null)
			JavaVM.Call(listener, "onComplete", "(Ljava/lang/String;I)V", null, NotConfigured);
		else
			JavaVM.Call(listener, "onComplete", "(Ljava/lang/String;I)V", Guid.NewGuid().ToString("N"), Completed);
	}
}
