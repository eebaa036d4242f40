// Stand-in for Essentials' Android implementation (Microsoft.Maui.Essentials, android build). On
// net10.0 Essentials' statics (MainThread, DeviceInfo, AppInfo, Preferences, Launcher ...) throw "not implemented
// in the reference assembly"; MAUI's Android start gives them their Android implementation, and so does
// MauiApplication here (through Essentials' own hooks): each goes through this phone's Android stand-ins.
// Permissions has no such hook: its Android answers (the app's runtime permissions as Android grants them,
// Android.Content.PM.RuntimePermissions) are put in place of the net10.0 methods with Harmony.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.PM;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Storage;
using Build = Android.OS.Build;

namespace Microsoft.Maui;

internal static class EssentialsAndroid
{
	public static void Init(Android.App.Application app)
	{
		var main = Android.App.Application.SynchronizationContext;
		Hook(typeof(MainThread), "SetCustomImplementation", (Func<bool>)(() => SynchronizationContext.Current == main), (Action<Action>)(a => main.Post(_ => a(), null)));
		Hook(typeof(DeviceInfo), "SetCurrent", new AndroidDeviceInfo());
		Hook(typeof(DeviceDisplay), "SetCurrent", new AndroidDeviceDisplay(app));
		Hook(typeof(AppInfo), "SetCurrent", new AndroidAppInfo(app));
		Hook(typeof(Connectivity), "SetCurrent", new AndroidConnectivity());
		Hook(typeof(FileSystem), "SetCurrent", new AndroidFileSystem());
		Hook(typeof(Preferences), "SetDefault", new AndroidPreferences(app));
		var intents = new AndroidIntents(app);
		foreach (var type in new[] { typeof(Launcher), typeof(Share), typeof(Clipboard), typeof(Sms), typeof(PhoneDialer) })
			Hook(type, "SetDefault", intents);
		var permission = typeof(Permissions.BasePlatformPermission);
		var harmony = new HarmonyLib.Harmony("android-stub.permissions");
		foreach (var (method, answer) in new[] { ("CheckStatusAsync", nameof(Check)), ("RequestAsync", nameof(Request)), ("ShouldShowRationale", nameof(Rationale)), ("EnsureDeclared", nameof(Declared)) })
			harmony.Patch(permission.GetMethod(method), prefix: new HarmonyLib.HarmonyMethod(typeof(EssentialsAndroid).GetMethod(answer, BindingFlags.Static | BindingFlags.NonPublic)));
	}

	/// <summary>The Android permission behind each Essentials permission the app uses; the others are granted at install.</summary>
	static readonly Dictionary<Type, string> AndroidPermissions = new()
	{
		[typeof(Permissions.Phone)] = Android.Manifest.Permission.ReadPhoneState,
		[typeof(Permissions.LocationWhenInUse)] = "android.permission.ACCESS_FINE_LOCATION",
		[typeof(Permissions.Camera)] = "android.permission.CAMERA",
	};

	static bool Granted(object permission) => !AndroidPermissions.TryGetValue(permission.GetType(), out var p) || RuntimePermissions.IsGranted(p);

	static bool Check(Permissions.BasePlatformPermission __instance, ref Task<PermissionStatus> __result)
	{
		__result = Task.FromResult(Granted(__instance) ? PermissionStatus.Granted : PermissionStatus.Denied);
		return false;
	}

	static bool Request(Permissions.BasePlatformPermission __instance, ref Task<PermissionStatus> __result)
	{
		__result = Granted(__instance) ? Task.FromResult(PermissionStatus.Granted) : Ask(AndroidPermissions[__instance.GetType()]);
		return false;

		static async Task<PermissionStatus> Ask(string permission) => await RuntimePermissions.RequestAsync(permission) ? PermissionStatus.Granted : PermissionStatus.Denied;
	}

	static bool Rationale(Permissions.BasePlatformPermission __instance, ref bool __result)
	{
		__result = AndroidPermissions.TryGetValue(__instance.GetType(), out var p) && RuntimePermissions.ShouldShowRationale(p);
		return false;
	}

	/// <summary>
	/// As a Harmony prefix returning false it skips EnsureDeclared, so a permission missing from
	/// the manifest goes unreported here, unlike Essentials, which throws.
	/// </summary>
	static bool Declared() => false;

	static void Hook(Type type, string method, params object[] args) =>
		type.GetMethod(method, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)!.Invoke(null, args);

	/// <summary>This phone's build (Android.OS.Build), as Essentials' Android implementation reads it.</summary>
	sealed class AndroidDeviceInfo : IDeviceInfo
	{
		public string Model => Build.Model;
		public string Manufacturer => Build.Manufacturer;
		public string Name => Build.Model;
		public string VersionString => Build.VERSION.Release;
		public Version Version => new(int.Parse(Build.VERSION.Release), 0);
		public DevicePlatform Platform => DevicePlatform.Android;
		/// <summary>
		/// Idiom and device type are fixed in this stub, where Essentials works out a tablet, TV or
		/// watch from the screen and UI mode, and tells an emulator from build values.
		/// </summary>
		public DeviceIdiom Idiom => DeviceIdiom.Phone;
		public DeviceType DeviceType => DeviceType.Physical;
	}

	sealed class AndroidDeviceDisplay(Context context) : IDeviceDisplay
	{
		public bool KeepScreenOn { get; set; }

		public DisplayInfo MainDisplayInfo
		{
			get {
				var m = context.Resources.DisplayMetrics;
				// Orientation, rotation and a 60 Hz refresh rate are fixed here, and the change
				// event below drops its handlers, where Essentials reads these from the display
				// and raises the event when they change.
				return new(m.WidthPixels, m.HeightPixels, m.Density, DisplayOrientation.Portrait, DisplayRotation.Rotation0, 60);
			}
		}

		public event EventHandler<DisplayInfoChangedEventArgs>? MainDisplayInfoChanged { add { } remove { } }
	}

	/// <summary>The installed package (Context.PackageManager).</summary>
	sealed class AndroidAppInfo(Context context) : IAppInfo
	{
		Android.Content.PM.PackageInfo Package => context.PackageManager.GetPackageInfo(context.PackageName, 0);
		public string PackageName => context.PackageName;
		public string Name => context.ApplicationInfo.LoadLabel(context.PackageManager);
		public string VersionString => Package.VersionName;
		public Version Version => Version.Parse(Package.VersionName);
		public string BuildString => Package.LongVersionCode.ToString();
		public void ShowSettingsUI() => context.StartActivity(new Intent("android.settings.APPLICATION_DETAILS_SETTINGS", Android.Net.Uri.Parse("package:" + PackageName)));
		public AppTheme RequestedTheme => AppTheme.Light;
		public AppPackagingModel PackagingModel => AppPackagingModel.Packaged;
		public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;
	}

	/// <summary>The phone is on Wi-Fi, with internet access.</summary>
	sealed class AndroidConnectivity : IConnectivity
	{
		/// <summary>
		/// Always Wi-Fi with internet in this stub, with no change event, where Essentials asks
		/// Android's connectivity service.
		/// </summary>
		public IEnumerable<ConnectionProfile> ConnectionProfiles => [ConnectionProfile.WiFi];
		public NetworkAccess NetworkAccess => NetworkAccess.Internet;
		public event EventHandler<ConnectivityChangedEventArgs>? ConnectivityChanged { add { } remove { } }
	}

	/// <summary>The app's folders in the app data folder; its package files are those beside the program.</summary>
	sealed class AndroidFileSystem : IFileSystem
	{
		public string CacheDirectory => Jni.Classes.AppData.Folder("cache");
		public string AppDataDirectory => Jni.Classes.AppData.Folder("files");
		public Task<Stream> OpenAppPackageFileAsync(string filename) => Task.FromResult<Stream>(File.OpenRead(Path.Combine(AppContext.BaseDirectory, filename)));
		public Task<bool> AppPackageFileExistsAsync(string filename) => Task.FromResult(File.Exists(Path.Combine(AppContext.BaseDirectory, filename)));
	}

	/// <summary>
	/// Preferences in the app's shared preferences, as Essentials' Android side keeps them (in
	/// "{package}.microsoft.maui.essentials.preferences", or in the shared name given).
	/// </summary>
	sealed class AndroidPreferences(Context context) : IPreferences
	{
		SharedPreferences Of(string? sharedName) => SharedPreferences.Open(sharedName ?? context.PackageName + ".microsoft.maui.essentials.preferences");
		public bool ContainsKey(string key, string? sharedName) => Of(sharedName).Contains(key);
		public void Remove(string key, string? sharedName) => Of(sharedName).Edit().Remove(key).Commit();
		public void Clear(string? sharedName) => Of(sharedName).Clear();
		public T Get<T>(string key, T defaultValue, string? sharedName) => Of(sharedName).TryGet<T>(key, out var value) ? value : defaultValue;

		public void Set<T>(string key, T value, string? sharedName)
		{
			if (value == null)
				Remove(key, sharedName);
			else
				Of(sharedName).Set(key, value);
		}
	}

	/// <summary>
	/// What Essentials does with intents: opening a URI (a browser, the store, the dialer or the mail and
	/// messages apps take http(s), market, tel, mailto and sms ones), sharing, texting and dialling start
	/// an activity; the clipboard keeps its text.
	/// </summary>
	sealed class AndroidIntents(Context context) : ILauncher, IShare, IClipboard, ISms, IPhoneDialer
	{
		static readonly string[] Handled = ["http", "https", "market", "tel", "mailto", "sms", "smsto"];
		/// <summary>
		/// The clipboard text lives only in this field, not in Android's clipboard service as in
		/// Essentials.
		/// </summary>
		string? clip;

		bool Start(Intent intent)
		{
			context.StartActivity(intent);
			return true;
		}

		/// <summary>
		/// A fixed list of schemes here, where Essentials asks the package manager whether any
		/// activity takes the URI.
		/// </summary>
		public Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(Array.IndexOf(Handled, uri.Scheme) >= 0);
		public Task<bool> OpenAsync(Uri uri) => Task.FromResult(Start(new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri.AbsoluteUri))));
		public Task<bool> OpenAsync(OpenFileRequest request) => Task.FromResult(Start(new Intent(Intent.ActionView, Android.Net.Uri.Parse("file://" + request.File?.FullPath))));
		public async Task<bool> TryOpenAsync(Uri uri) => await CanOpenAsync(uri) && await OpenAsync(uri);

		public Task RequestAsync(ShareTextRequest request) => Task.FromResult(Start(new Intent("android.intent.action.SEND").PutExtra("android.intent.extra.TEXT", request.Text ?? request.Uri)));
		public Task RequestAsync(ShareFileRequest request) => Task.FromResult(Start(new Intent("android.intent.action.SEND").PutExtra("android.intent.extra.STREAM", request.File?.FullPath).PutExtra("android.intent.extra.TITLE", request.Title)));
		public Task RequestAsync(ShareMultipleFilesRequest request) => Task.FromResult(Start(new Intent("android.intent.action.SEND_MULTIPLE").PutExtra("android.intent.extra.STREAM", string.Join(";", request.Files?.ConvertAll(f => f.FullPath) ?? []))));

		public bool HasText => !string.IsNullOrEmpty(clip);
		public Task SetTextAsync(string? text)
		{
			clip = text;
			ClipboardContentChanged?.Invoke(this, EventArgs.Empty);
			return Task.CompletedTask;
		}
		public Task<string?> GetTextAsync() => Task.FromResult(clip);
		public event EventHandler<EventArgs>? ClipboardContentChanged;

		public bool IsComposeSupported => true;
		public Task ComposeAsync(SmsMessage? message) => Task.FromResult(Start(new Intent("android.intent.action.SENDTO", Android.Net.Uri.Parse("smsto:" + string.Join(";", message?.Recipients ?? []))).PutExtra("sms_body", message?.Body)));

		public bool IsSupported => true;
		public void Open(string number) => Start(new Intent("android.intent.action.DIAL", Android.Net.Uri.Parse("tel:" + number)));
	}
}
