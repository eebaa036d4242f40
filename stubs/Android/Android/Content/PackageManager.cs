// Stand-in for Android.Content.PM (Mono.Android): the installed app's package and application info.
using Android.Content;

namespace Android.Content.PM;

public class PackageManager : Java.Lang.Object
{
	internal static readonly PackageManager Instance = new();

	internal readonly PackageInfo App = new("com.ie.lanmerix.interact.shell", "1.0", 1, new ApplicationInfo("Lanmerix"));

	/// <summary>The package's info; Android throws NameNotFoundException for one not installed.</summary>
	public PackageInfo GetPackageInfo(string packageName, int flags) =>
		packageName == App.PackageName ? App : throw new Java.Lang.Exception($"Package {packageName} not found");
}

public class PackageInfo(string packageName, string versionName, long longVersionCode, ApplicationInfo applicationInfo) : Java.Lang.Object
{
	public string PackageName { get; } = packageName;
	public string VersionName { get; } = versionName;
	public long LongVersionCode { get; } = longVersionCode;
	public ApplicationInfo ApplicationInfo { get; } = applicationInfo;
}

public class ApplicationInfo(string label) : Java.Lang.Object
{
	public string LoadLabel(PackageManager pm) => label;
}

/// <summary>Stand-in for Android.Content.PM.Permission: a permission check's answer.</summary>
public enum Permission
{
	Denied = -1,
	Granted = 0,
}
