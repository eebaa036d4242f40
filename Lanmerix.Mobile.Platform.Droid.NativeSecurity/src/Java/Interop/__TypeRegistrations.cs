/*
 * Maps Java class names in two packages to .NET types for the Android runtime. RegisterPackages
 * gives TypeManager two parallel arrays, package prefixes and lookup delegates, which are matched
 * by position. Each lookup delegate builds its mapping strings on first use and hands them to
 * Lookup, which finds the managed type name and loads it with Type.GetType.
 */
using Android.Runtime;

namespace Java.Interop
{
	internal class __TypeRegistrations {

		/// <summary>
		/// These arrays stay null until the first lookup in their package, so no mapping strings
		/// are built before they are needed.
		/// </summary>
		static string[] package_com_zenmerex_digipass_sdk_utils_devicebinding_mappings;
		static string[] package_com_zenmerex_digipass_sdk_utils_securestorage_mappings;

		public static void RegisterPackages ()
		{
			// The first array lists the package prefixes and the second lists the lookup
			// delegates. Entry i of one must belong to entry i of the other, so reordering only
			// one array sends classes to the wrong lookup.
			TypeManager.RegisterPackages (
					new[]{"com/zenmerex/digipass/sdk/utils/devicebinding", "com/zenmerex/digipass/sdk/utils/securestorage"},
					new System.Converter<string, System.Type>[]{lookup_com_zenmerex_digipass_sdk_utils_devicebinding_package,lookup_com_zenmerex_digipass_sdk_utils_securestorage_package});
		}


		/// <summary>
		/// Type.GetType is called with a string the trimmer cannot check, so that trimming warning
		/// is silenced here.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage ("Trimming", "IL2057")]
		private static System.Type Lookup (string[] mappings, string javaType)
		{
			var managedType  = TypeManager.LookupTypeMapping (mappings, javaType);
			// No matching entry for javaType means null is returned without trying to load
			// anything.
			if (managedType is null) {
				return null;
			}
			// Type.GetType without throwOnError returns null rather than throwing when the named
			// type cannot be loaded.
			return System.Type.GetType (managedType);
		}

		static System.Type lookup_com_zenmerex_digipass_sdk_utils_devicebinding_package (string klass)
		{
			if (package_com_zenmerex_digipass_sdk_utils_devicebinding_mappings == null) {
				// Each entry joins a JNI class name, where $ marks a nested Java class, to a
				// managed type name with a colon.
				package_com_zenmerex_digipass_sdk_utils_devicebinding_mappings = new string[]{
					"com/zenmerex/digipass/sdk/utils/devicebinding/DeviceBinding$Companion:Com.Zenmerex.Digipass.Sdk.Utils.Devicebinding.IDeviceBinding/Companion",
					"com/zenmerex/digipass/sdk/utils/devicebinding/DeviceBinding$FingerprintType:Com.Zenmerex.Digipass.Sdk.Utils.Devicebinding.IDeviceBinding/FingerprintType",
				};
			}
			return Lookup (package_com_zenmerex_digipass_sdk_utils_devicebinding_mappings, klass);
		}
		static System.Type lookup_com_zenmerex_digipass_sdk_utils_securestorage_package (string klass)
		{
			if (package_com_zenmerex_digipass_sdk_utils_securestorage_mappings == null) {
				// This package has a single mapping entry, for its Companion class.
				package_com_zenmerex_digipass_sdk_utils_securestorage_mappings = new string[]{
					"com/zenmerex/digipass/sdk/utils/securestorage/SecureStorage$Companion:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage/Companion",
				};
			}
			return Lookup (package_com_zenmerex_digipass_sdk_utils_securestorage_mappings, klass);
		}
	}
}
