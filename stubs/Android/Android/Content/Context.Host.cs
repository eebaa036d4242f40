// Stand-in for Android.Content.Context (Mono.Android), the members the app uses: the package, its
// resources and preferences, the system services this phone has, and starting an activity.
using System;
using System.Collections.Concurrent;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content;

public abstract partial class Context
{
	public const string AccessibilityService = "accessibility";
	public const string InputMethodService = "input_method";
	public const string NotificationService = "notification";
	public const string PowerService = "power";

	static readonly ConcurrentDictionary<string, Java.Lang.Object?> services = new();

	public virtual string PackageName => "com.ie.lanmerix.interact.shell";

	public virtual PackageManager PackageManager => PackageManager.Instance;

	public virtual ApplicationInfo ApplicationInfo => PackageManager.Instance.App.ApplicationInfo;

	public virtual ContentResolver ContentResolver { get; } = new();

	public virtual Resources Resources => Resources.Instance;

	/// <summary>The phone's system service of that name (one each), or null for one it lacks.</summary>
	public virtual Java.Lang.Object? GetSystemService(string name) => services.GetOrAdd(name, n => n switch {
		AccessibilityService => new Android.Views.Accessibility.AccessibilityManager(),
		InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
		NotificationService => new NotificationManager(),
		PowerService => new Android.OS.PowerManager(),
		_ => null,
	});

	/// <summary>Starts an activity from the activity in front (an application context has no task of its own).</summary>
	public virtual void StartActivity(Intent intent)
	{
		if (ActivityState.Current?.TryGetTarget(out var activity) != true)
			throw new InvalidOperationException("No activity to start one from");
		activity!.StartActivity(intent);
	}

	public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);
}

/// <summary>Stand-in for Android.Content.FileCreationMode.</summary>
public enum FileCreationMode
{
	Private = 0,
}

/// <summary>Stand-in for Android.Content.ContentResolver: the phone's settings provider.</summary>
public class ContentResolver : Java.Lang.Object
{
}
