using Android.Runtime;
using Com.Zenmerex.Digipass.Sdk.Utils.Securestorage;
using AndroidX.Fragment.App;

namespace Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Initialization {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage.initialization']/interface[@name='SecureStorageInitCallback']"
	[Register ("com/zenmerex/digipass/sdk/utils/securestorage/initialization/SecureStorageInitCallback", "", "Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Initialization.ISecureStorageInitCallbackInvoker")]
	public interface ISecureStorageInitCallback : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// Read-only property bound to the Java getter getFragmentActivity, which the toolkit calls
		/// on this callback. Every Register string in this interface must match the Java method
		/// name and JNI signature exactly. Each handler reference names the invoker type and the
		/// assembly Lanmerix.Mobile.Platform.Droid.NativeSecurity, so renaming that assembly or the
		/// invoker breaks dispatch from Java without a compile error. OnInitSuccess receives an
		/// ISecureStorage, while OnInitFailed receives a SecureStorageSDKException. Keep the C#
		/// parameter types in line with the Java types in each signature.
		/// </summary>
		global::AndroidX.Fragment.App.FragmentActivity FragmentActivity {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage.initialization']/interface[@name='SecureStorageInitCallback']/method[@name='getFragmentActivity' and count(parameter)=0]"
			[Register ("getFragmentActivity", "()Landroidx/fragment/app/FragmentActivity;", "GetGetFragmentActivityHandler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Initialization.ISecureStorageInitCallbackInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage.initialization']/interface[@name='SecureStorageInitCallback']/method[@name='onInitFailed' and count(parameter)=1 and parameter[1][@type='com.zenmerex.digipass.sdk.utils.securestorage.SecureStorageSDKException']]"
		[Register ("onInitFailed", "(Lcom/zenmerex/digipass/sdk/utils/securestorage/SecureStorageSDKException;)V", "GetOnInitFailed_Lcom_zenmerex_digipass_sdk_utils_securestorage_SecureStorageSDKException_Handler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Initialization.ISecureStorageInitCallbackInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		void OnInitFailed (global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.SecureStorageSDKException p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage.initialization']/interface[@name='SecureStorageInitCallback']/method[@name='onInitSuccess' and count(parameter)=1 and parameter[1][@type='com.zenmerex.digipass.sdk.utils.securestorage.SecureStorage']]"
		[Register ("onInitSuccess", "(Lcom/zenmerex/digipass/sdk/utils/securestorage/SecureStorage;)V", "GetOnInitSuccess_Lcom_zenmerex_digipass_sdk_utils_securestorage_SecureStorage_Handler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Initialization.ISecureStorageInitCallbackInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		void OnInitSuccess (global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage p0);

	}
}
