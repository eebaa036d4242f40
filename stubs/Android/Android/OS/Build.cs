// Stand-in for Android.OS.Build, Bundle, PowerManager and IBinder (Mono.Android): this phone's build
// (an Android 14 phone, API 34), a bundle of values kept as put, and the power state.
using System.Collections.Generic;

namespace Android.OS;

public static class Build
{
	public const string Board = "standin";
	public const string Brand = "generic";
	public const string CpuAbi = "x86_64";
	public const string Device = "standin_phone";
	public const string Manufacturer = "Generic";
	public const string Model = "Stand-in Phone";
	public const string Product = "standin_phone";

	/// <summary>Apps have no access to the serial number since Android 10.</summary>
	public static string GetSerial() => throw new Java.Lang.SecurityException("The app has no permission to read the serial number");

	public static class VERSION
	{
		public static BuildVersionCodes SdkInt => BuildVersionCodes.UpsideDownCake;
		public const string Release = "14";
	}
}

public enum BuildVersionCodes
{
	Kitkat = 19,
	Lollipop = 21,
	UpsideDownCake = 34,
}

public class Bundle : Java.Lang.Object
{
	readonly Dictionary<string, string?> strings = [];

	public IReadOnlyDictionary<string, string?> Strings => strings;

	public void PutString(string key, string? value) => strings[key] = value;
}

public class PowerManager : Java.Lang.Object
{
	public bool IsPowerSaveMode { get; set; }
}

/// <summary>Stand-in for Android.OS.IBinder: a window's token.</summary>
public interface IBinder
{
}

internal sealed class Binder : Java.Lang.Object, IBinder
{
}

/// <summary>Stand-in for Android.OS.Handler: a thread's message queue.</summary>
public class Handler : Java.Lang.Object
{
}
