/*
 * Tells the type manager how to turn a Java class name from one of five Java packages into a
 * managed type. RegisterPackages hands over the package prefixes together with one lookup function
 * per package. When a Java name under a prefix must be resolved, that package's function builds
 * its name table on first use, keeps it in a static field, and passes it to the shared Lookup
 * helper. Each table entry pairs a slash-separated Java name with a managed type name, split at
 * the colon. Lookup fetches the managed name and loads it with Type.GetType, and null at either
 * step means no managed type.
 */
using System;

namespace Java.Interop {

	partial class __TypeRegistrations {

		/// <summary>
		/// One table per package, null until that package's lookup function first runs, then reused
		/// for later lookups.
		/// </summary>
		static string[]? package_com_google_android_gms_tapandpay_mappings;
		static string[]? package_com_google_android_gms_tapandpay_firstparty_mappings;
		static string[]? package_com_google_android_gms_tapandpay_globalactions_mappings;
		static string[]? package_com_google_android_gms_tapandpay_issuer_mappings;
		static string[]? package_com_google_android_gms_tapandpay_quickaccesswallet_mappings;

		/// <summary>
		/// Registers all five package prefixes and their lookup functions in a single call.
		/// </summary>
		public static void RegisterPackages ()
		{
			// The two arrays are parallel: the prefix at index i is served by the function at
			// index i, so reordering one without the other sends names to the wrong table.
			TypeManager.RegisterPackages (
				new string[] {
					"com/google/android/gms/tapandpay",
					"com/google/android/gms/tapandpay/firstparty",
					"com/google/android/gms/tapandpay/globalactions",
					"com/google/android/gms/tapandpay/issuer",
					"com/google/android/gms/tapandpay/quickaccesswallet",
				},
				new Converter<string, Type?>[] {
					lookup_com_google_android_gms_tapandpay_package,
					lookup_com_google_android_gms_tapandpay_firstparty_package,
					lookup_com_google_android_gms_tapandpay_globalactions_package,
					lookup_com_google_android_gms_tapandpay_issuer_package,
					lookup_com_google_android_gms_tapandpay_quickaccesswallet_package,
				});
		}

		/// <summary>
		/// The managed name is only known at run time, so the trimmer cannot tell which type
		/// Type.GetType loads; the warning about that is suppressed here.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage ("Trimming", "IL2057")]
		static Type? Lookup (string[] mappings, string javaType)
		{
			// Finds the entry for javaType and returns its managed name. For example,
			// "com/google/android/gms/tapandpay/firstparty/AccountInfo" yields
			// "Android.Gms.TapAndPay.AccountInfo".
			var managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			// A Java name with no entry returns null without calling Type.GetType.
			if (managedType == null)
				return null;
			// This Type.GetType overload returns null when the name cannot be resolved, so a
			// listed but unloadable type also yields null.
			return Type.GetType (managedType);
		}

		/// <summary>
		/// Top-level package with three classes; any other Java name under this prefix resolves to
		/// null.
		/// </summary>
		static Type? lookup_com_google_android_gms_tapandpay_package (string klass)
		{
			// The first call builds the table, and later calls reuse the cached array.
			if (package_com_google_android_gms_tapandpay_mappings == null) {
				// Entries are in ascending order of Java name; keep that order when adding one.
				package_com_google_android_gms_tapandpay_mappings = new string[] {
					"com/google/android/gms/tapandpay/BuildConstants:Android.Gms.TapAndPay.BuildConstants",
					"com/google/android/gms/tapandpay/TapAndPay:Android.Gms.TapAndPay.TapAndPay",
					"com/google/android/gms/tapandpay/TapAndPayStatusCodes:Android.Gms.TapAndPay.TapAndPayStatusCodes",
				};
			}

			// klass is the full slash-separated Java name, matched against the part of each entry
			// before the colon.
			return Lookup (package_com_google_android_gms_tapandpay_mappings, klass);
		}

		/// <summary>
		/// Covers the firstparty package, which includes the AccountInfo class wrapped in this
		/// library.
		/// </summary>
		static Type? lookup_com_google_android_gms_tapandpay_firstparty_package (string klass)
		{
			if (package_com_google_android_gms_tapandpay_firstparty_mappings == null) {
				package_com_google_android_gms_tapandpay_firstparty_mappings = new string[] {
					"com/google/android/gms/tapandpay/firstparty/AccountInfo:Android.Gms.TapAndPay.AccountInfo",
					"com/google/android/gms/tapandpay/firstparty/CardInfo:Android.Gms.TapAndPay.CardInfo",
					"com/google/android/gms/tapandpay/firstparty/ContactlessSetupItem:Android.Gms.TapAndPay.ContactlessSetupItem",
					"com/google/android/gms/tapandpay/firstparty/RetrieveInAppPaymentCredentialResponse:Android.Gms.TapAndPay.RetrieveInAppPaymentCredentialResponse",
					"com/google/android/gms/tapandpay/firstparty/TokenStatus:Android.Gms.TapAndPay.TokenStatus",
				};
			}

			return Lookup (package_com_google_android_gms_tapandpay_firstparty_mappings, klass);
		}

		static Type? lookup_com_google_android_gms_tapandpay_globalactions_package (string klass)
		{
			if (package_com_google_android_gms_tapandpay_globalactions_mappings == null) {
				// A Java nested class such as GetGlobalActionCardsRequest$Builder maps to a
				// managed name written with a slash, GetGlobalActionCardsRequest/Builder. The Java
				// $ separator does not appear in the managed name.
				package_com_google_android_gms_tapandpay_globalactions_mappings = new string[] {
					"com/google/android/gms/tapandpay/globalactions/GetGlobalActionCardsRequest:Android.Gms.TapAndPay.GetGlobalActionCardsRequest",
					"com/google/android/gms/tapandpay/globalactions/GetGlobalActionCardsRequest$Builder:Android.Gms.TapAndPay.GetGlobalActionCardsRequest/Builder",
					"com/google/android/gms/tapandpay/globalactions/GetGlobalActionCardsResponse:Android.Gms.TapAndPay.GetGlobalActionCardsResponse",
					"com/google/android/gms/tapandpay/globalactions/GetGlobalActionCardsResponse$Builder:Android.Gms.TapAndPay.GetGlobalActionCardsResponse/Builder",
					"com/google/android/gms/tapandpay/globalactions/GlobalActionCard:Android.Gms.TapAndPay.GlobalActionCard",
					"com/google/android/gms/tapandpay/globalactions/GlobalActionCard$Builder:Android.Gms.TapAndPay.GlobalActionCard/Builder",
					"com/google/android/gms/tapandpay/globalactions/SelectGlobalActionCardRequest:Android.Gms.TapAndPay.SelectGlobalActionCardRequest",
					"com/google/android/gms/tapandpay/globalactions/SelectGlobalActionCardRequest$Builder:Android.Gms.TapAndPay.SelectGlobalActionCardRequest/Builder",
				};
			}

			return Lookup (package_com_google_android_gms_tapandpay_globalactions_mappings, klass);
		}

		/// <summary>
		/// The largest table here, with sixteen entries, resolved through the same Lookup helper as
		/// the others.
		/// </summary>
		static Type? lookup_com_google_android_gms_tapandpay_issuer_package (string klass)
		{
			if (package_com_google_android_gms_tapandpay_issuer_mappings == null) {
				// ServerPushProvisionRequest$ExtraOptions is a nested type that is not a builder,
				// and it follows the same slash form.
				package_com_google_android_gms_tapandpay_issuer_mappings = new string[] {
					"com/google/android/gms/tapandpay/issuer/CreatePushProvisionSessionRequest:Android.Gms.TapAndPay.CreatePushProvisionSessionRequest",
					"com/google/android/gms/tapandpay/issuer/CreatePushProvisionSessionRequest$Builder:Android.Gms.TapAndPay.CreatePushProvisionSessionRequest/Builder",
					"com/google/android/gms/tapandpay/issuer/IsTokenizedRequest:Android.Gms.TapAndPay.IsTokenizedRequest",
					"com/google/android/gms/tapandpay/issuer/IsTokenizedRequest$Builder:Android.Gms.TapAndPay.IsTokenizedRequest/Builder",
					"com/google/android/gms/tapandpay/issuer/PushProvisionSessionContext:Android.Gms.TapAndPay.PushProvisionSessionContext",
					"com/google/android/gms/tapandpay/issuer/PushTokenizeRequest:Android.Gms.TapAndPay.PushTokenizeRequest",
					"com/google/android/gms/tapandpay/issuer/PushTokenizeRequest$Builder:Android.Gms.TapAndPay.PushTokenizeRequest/Builder",
					"com/google/android/gms/tapandpay/issuer/ServerPushProvisionRequest:Android.Gms.TapAndPay.ServerPushProvisionRequest",
					"com/google/android/gms/tapandpay/issuer/ServerPushProvisionRequest$Builder:Android.Gms.TapAndPay.ServerPushProvisionRequest/Builder",
					"com/google/android/gms/tapandpay/issuer/ServerPushProvisionRequest$ExtraOptions:Android.Gms.TapAndPay.ServerPushProvisionRequest/ExtraOptions",
					"com/google/android/gms/tapandpay/issuer/TokenInfo:Android.Gms.TapAndPay.TokenInfo",
					"com/google/android/gms/tapandpay/issuer/TokenStatus:Android.Gms.TapAndPay.TokenStatus",
					"com/google/android/gms/tapandpay/issuer/UserAddress:Android.Gms.TapAndPay.UserAddress",
					"com/google/android/gms/tapandpay/issuer/UserAddress$Builder:Android.Gms.TapAndPay.UserAddress/Builder",
					"com/google/android/gms/tapandpay/issuer/ViewTokenRequest:Android.Gms.TapAndPay.ViewTokenRequest",
					"com/google/android/gms/tapandpay/issuer/ViewTokenRequest$Builder:Android.Gms.TapAndPay.ViewTokenRequest/Builder",
				};
			}

			// Returns null for any issuer-package name missing from the sixteen entries above.
			return Lookup (package_com_google_android_gms_tapandpay_issuer_mappings, klass);
		}

		/// <summary>
		/// Fourteen entries, each class listed next to its Builder type.
		/// </summary>
		static Type? lookup_com_google_android_gms_tapandpay_quickaccesswallet_package (string klass)
		{
			if (package_com_google_android_gms_tapandpay_quickaccesswallet_mappings == null) {
				package_com_google_android_gms_tapandpay_quickaccesswallet_mappings = new string[] {
					"com/google/android/gms/tapandpay/quickaccesswallet/CardIconMessage:Android.Gms.TapAndPay.CardIconMessage",
					"com/google/android/gms/tapandpay/quickaccesswallet/CardIconMessage$Builder:Android.Gms.TapAndPay.CardIconMessage/Builder",
					"com/google/android/gms/tapandpay/quickaccesswallet/GetQuickAccessWalletConfigRequest:Android.Gms.TapAndPay.GetQuickAccessWalletConfigRequest",
					"com/google/android/gms/tapandpay/quickaccesswallet/GetQuickAccessWalletConfigRequest$Builder:Android.Gms.TapAndPay.GetQuickAccessWalletConfigRequest/Builder",
					"com/google/android/gms/tapandpay/quickaccesswallet/QuickAccessWalletCard:Android.Gms.TapAndPay.QuickAccessWalletCard",
					"com/google/android/gms/tapandpay/quickaccesswallet/QuickAccessWalletCard$Builder:Android.Gms.TapAndPay.QuickAccessWalletCard/Builder",
					"com/google/android/gms/tapandpay/quickaccesswallet/QuickAccessWalletConfig:Android.Gms.TapAndPay.QuickAccessWalletConfig",
					"com/google/android/gms/tapandpay/quickaccesswallet/QuickAccessWalletConfig$Builder:Android.Gms.TapAndPay.QuickAccessWalletConfig/Builder",
					"com/google/android/gms/tapandpay/quickaccesswallet/SetQuickAccessWalletCardsRequest:Android.Gms.TapAndPay.SetQuickAccessWalletCardsRequest",
					"com/google/android/gms/tapandpay/quickaccesswallet/SetQuickAccessWalletCardsRequest$Builder:Android.Gms.TapAndPay.SetQuickAccessWalletCardsRequest/Builder",
					"com/google/android/gms/tapandpay/quickaccesswallet/WalletCardIntent:Android.Gms.TapAndPay.WalletCardIntent",
					"com/google/android/gms/tapandpay/quickaccesswallet/WalletCardIntent$Builder:Android.Gms.TapAndPay.WalletCardIntent/Builder",
					"com/google/android/gms/tapandpay/quickaccesswallet/WalletCardIntentExtra:Android.Gms.TapAndPay.WalletCardIntentExtra",
					"com/google/android/gms/tapandpay/quickaccesswallet/WalletCardIntentExtra$Builder:Android.Gms.TapAndPay.WalletCardIntentExtra/Builder",
				};
			}

			// Any Java name under the quickaccesswallet prefix that is not in this list resolves
			// to null.
			return Lookup (package_com_google_android_gms_tapandpay_quickaccesswallet_mappings, klass);
		}
	}
}
