// Stand-in for the phone's app data folder (/data/data/<app> on Android), where Java libraries keep files.
using System;
using System.IO;

namespace Jni.Classes;

internal static class AppData
{
	/// <summary>The environment variable that moves the folder (e.g. to a temporary one for tests).</summary>
	public const string Variable = "ANDROID_STUB_DATA";

	/// <summary>A sub-folder of the app data folder, made if missing.</summary>
	public static string Folder(string name)
	{
		var root = Environment.GetEnvironmentVariable(Variable) is { Length: > 0 } d
			? d
			: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "android-stub", "data");
		return Directory.CreateDirectory(Path.Combine(root, name)).FullName;
	}
}
