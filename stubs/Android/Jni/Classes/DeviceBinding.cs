// Stand-in for the device binding library behind the security binding's IDeviceBinding (Java side): a fingerprint of
// the device, the same for the same device and salt on every run.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Jni.Classes;

[JavaClass("com/zenmerex/digipass/sdk/utils/devicebinding/DeviceBinding")]
internal sealed class DeviceBinding(FingerprintType type)
{
	public static DeviceBinding createDeviceBinding(object? context, FingerprintType fingerprintType) => new(fingerprintType);

	/// <summary>Hex SHA-256 of the salt and the device identifiers the fingerprint type names.</summary>
	public string fingerprint(string? salt) =>
		Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes($"{salt}\n{type.Name}\n{Serial}\n{AndroidId()}")));

	/// <summary>Build.SERIAL, which Android no longer reveals to apps.</summary>
	const string Serial = "unknown";

	/// <summary>Settings.Secure.ANDROID_ID: 64 random bits chosen once per device (kept in the data folder).</summary>
	static string AndroidId()
	{
		var path = Path.Combine(AppData.Folder("settings"), "android_id");
		lock (typeof(DeviceBinding))
			if (!File.Exists(path))
				File.WriteAllText(path, Convert.ToHexString(RandomNumberGenerator.GetBytes(8)).ToLowerInvariant());
		return File.ReadAllText(path).Trim();
	}
}

[JavaClass("com/zenmerex/digipass/sdk/utils/devicebinding/DeviceBinding$FingerprintType")]
internal sealed class FingerprintType(string name)
{
	public static readonly FingerprintType SERIAL_WITH_ANDROID_ID = new(nameof(SERIAL_WITH_ANDROID_ID));

	public string Name { get; } = name;

	public override string ToString() => Name;
}
