// Stand-in for Android's runtime permissions of the app (the package manager's grants and the permission
// controller's "Allow ...?" dialog): the manifest's permissions that Android grants at run time start
// ungranted. A request shows the system dialog on the phone's screen (Android.App.SystemUI); the answer is
// kept in the phone's data folder ($ANDROID_STUB_DATA/system/runtime-permissions.json). As on Android 11 and
// later, a permission refused once may be asked again and its rationale is due; refused twice, Android asks
// no more (a request is refused at once) and no rationale is due; the back key closes the dialog unanswered.
// Each answer also reaches the activity in front (OnRequestPermissionsResult).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Android.Content.PM;

internal static class RuntimePermissions
{
	const string Granted = "granted", Refused = "refused", RefusedTwice = "refused twice";

	/// <summary>The runtime permissions of the app's manifest, with what the dialog asks to let the app do.</summary>
	static readonly Dictionary<string, string> Asks = new()
	{
		["android.permission.READ_PHONE_STATE"] = "make and manage phone calls",
		["android.permission.ACCESS_FINE_LOCATION"] = "access this device's location",
		["android.permission.POST_NOTIFICATIONS"] = "send you notifications",
		["android.permission.CAMERA"] = "take pictures and record video",
	};

	static string Path => System.IO.Path.Combine(Jni.Classes.AppData.Folder("system"), "runtime-permissions.json");

	static Dictionary<string, string> Load() =>
		File.Exists(Path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path)) ?? [] : [];

	static string? State(string permission) => Load().GetValueOrDefault(permission);

	static void Set(string permission, string state)
	{
		var states = Load();
		states[permission] = state;
		File.WriteAllText(Path, JsonSerializer.Serialize(states));
	}

	/// <summary>A permission Android grants at install (not a runtime one) is always granted.</summary>
	public static bool IsGranted(string permission) => !Asks.ContainsKey(permission) || State(permission) == Granted;

	public static bool ShouldShowRationale(string permission) => State(permission) == Refused;

	/// <summary>Granted already, refused twice, or the person's answer in the system dialog.</summary>
	public static Task<bool> RequestAsync(string permission)
	{
		if (IsGranted(permission) || State(permission) == RefusedTwice)
			return Task.FromResult(Answered(permission, IsGranted(permission)));
		var answer = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
		var label = PackageManager.Instance.App.ApplicationInfo.LoadLabel(PackageManager.Instance);
		App.SystemUI.ShowDialog!($"Allow {label} to {Asks[permission]}?", ["Allow", "Don't allow"], choice =>
		{
			if (choice == "Allow")
				Set(permission, Granted);
			else if (choice != null)
				Set(permission, State(permission) == Refused ? RefusedTwice : Refused);
			answer.TrySetResult(choice == null ? false : Answered(permission, choice == "Allow"));
		});
		return answer.Task;
	}

	/// <summary>Android hands the answer to the activity in front, as the request's result.</summary>
	static bool Answered(string permission, bool granted)
	{
		if (App.ActivityState.Current?.TryGetTarget(out var activity) == true)
			activity.OnRequestPermissionsResult(0, [permission], [granted ? Permission.Granted : Permission.Denied]);
		return granted;
	}
}
