using Android.Runtime;
using Com.Zenmerex.Digipass.Sdk.Utils.Securestorage;

namespace Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Biometrics {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage.biometrics']/interface[@name='SecureStorageBiometricWriteCallback']"
	[Register ("com/zenmerex/digipass/sdk/utils/securestorage/biometrics/SecureStorageBiometricWriteCallback", "", "Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Biometrics.ISecureStorageBiometricWriteCallbackInvoker")]
	public interface ISecureStorageBiometricWriteCallback : global::Android.Runtime.IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage.biometrics']/interface[@name='SecureStorageBiometricWriteCallback']/method[@name='onWriteFailed' and count(parameter)=1 and parameter[1][@type='com.zenmerex.digipass.sdk.utils.securestorage.SecureStorageSDKException']]"
		[Register ("onWriteFailed", "(Lcom/zenmerex/digipass/sdk/utils/securestorage/SecureStorageSDKException;)V", "GetOnWriteFailed_Lcom_zenmerex_digipass_sdk_utils_securestorage_SecureStorageSDKException_Handler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Biometrics.ISecureStorageBiometricWriteCallbackInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		void OnWriteFailed (global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.SecureStorageSDKException p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage.biometrics']/interface[@name='SecureStorageBiometricWriteCallback']/method[@name='onWriteSuccess' and count(parameter)=0]"
		[Register ("onWriteSuccess", "()V", "GetOnWriteSuccessHandler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Biometrics.ISecureStorageBiometricWriteCallbackInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		void OnWriteSuccess ();

	}
}
