using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Digipass.Sdk.Utils.Securestorage {

	/// <summary>
	/// <para>This interface represents a secure data storage, where values could be bytes or Strings
	///  and values are protected by an internally generated AES encryption key (by itself protected by a RSA key).</para>
	/// <para>Your typical use case is that you usually have <code>clear(), read() and write()</code> call chained:</para>
	/// <para>
	/// <para>SecureStorage storage = factory.create("my_key_name");<BR />storage.clear();</para>
	/// <para>[...]</para>
	/// <para>String test = storage.getString("test"); //no value for key test, so null returned</para>
	/// <para>storage.putString("test", "this is a string");</para>
	/// <para>String test = storage.getString("test");</para>
	/// <para>String test2 = storage.getString("test2"); //should return a default empty string</para>
	/// <para>[...]</para>
	/// </para>
	/// <para>You can check that a value exist for a given key using <code>contains()</code>.</para>
	/// <para>
	/// <para>if (storage.contains("test2")) {</para>
	/// <para> String value = storage.getString("test2"); // so we can be sure to read at least an empty value in that case</para>
	/// <para> //...</para>
	/// <para> }</para>
	/// </para>
	/// <para>Don't forget that getting or setting values is synchronous and that using a storage object from multiple threads could cause unexpected results.</para>
	/// <para>
	/// <para>WARNING / Errors codes</para>
	/// </para>
	/// <para>Most of the returned status codes is represented by the SecureStorageResult enum, using its ordinal() as an error code to embedded in parameter such as SecureStorageException</para>
	/// </summary>
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/interface[@name='SecureStorage']"
	public partial interface ISecureStorage : IJavaObject {
		/// <summary>
		/// <para>Returns a dictionary of currently stored dict values and their associated IV encrypted data.</para>
		/// </summary>
		/// <returns>a Map containing key value pairs and<br /></returns>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/interface[@name='SecureStorage']/method[@name='getAll' and count(parameter)=0]"
		[Register ("getAll", "()Ljava/util/Map;", "GetGetAllHandler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object?>? All { [Register ("getAll", "()Ljava/util/Map;", "GetGetAllHandler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")] get; }

		/// <summary>
		/// <para>Returns a dictionary of currently stored byte values and their associated IV encrypted data.</para>
		/// </summary>
		/// <returns>a Map containing key value pairs<br /></returns>
		/// <since version="1">DIGIPASS for Apps Security SDK 2.4.0</since>
		/// <since version="1">DIGIPASS for Apps Security SDK 2.4.2, renamed from getByteMap to getBytesMap</since>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/interface[@name='SecureStorage']/method[@name='getBytesMap' and count(parameter)=0]"
		[Register ("getBytesMap", "()Ljava/util/Map;", "GetGetBytesMapHandler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		global::System.Collections.Generic.IDictionary<string, global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Model.IVEncryptedData?>? BytesMap { [Register ("getBytesMap", "()Ljava/util/Map;", "GetGetBytesMapHandler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")] get; }

		/// <summary>
		/// <para>Indicates whether or not this SecureStorage instance was instantiated from a secure hardware protected factory.</para>
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/interface[@name='SecureStorage']/method[@name='isSecureHardwareProtected' and count(parameter)=0]"
		[Register ("isSecureHardwareProtected", "()Z", "GetIsSecureHardwareProtectedHandler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		bool IsSecureHardwareProtected { [Register ("isSecureHardwareProtected", "()Z", "GetIsSecureHardwareProtectedHandler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")] get; }

		/// <summary>
		/// <para>Returns the key name used to create this storage</para>
		/// </summary>
		/// <returns>the key name</returns>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/interface[@name='SecureStorage']/method[@name='getKeyName' and count(parameter)=0]"
		[Register ("getKeyName", "()Ljava/lang/String;", "GetGetKeyNameHandler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		string? KeyName { [Register ("getKeyName", "()Ljava/lang/String;", "GetGetKeyNameHandler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")] get; }

		/// <summary>
		/// <para>Returns a dictionary of currently stored string values and their associated IV encrypted data.</para>
		/// </summary>
		/// <returns>a Map containing key value pairs and<br /></returns>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/interface[@name='SecureStorage']/method[@name='getStringsMap' and count(parameter)=0]"
		[Register ("getStringsMap", "()Ljava/util/Map;", "GetGetStringsMapHandler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		global::System.Collections.Generic.IDictionary<string, global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Model.IVEncryptedData?>? StringsMap { [Register ("getStringsMap", "()Ljava/util/Map;", "GetGetStringsMapHandler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")] get; }

		/// <summary>
		/// <para>Clear the whole storage, removing all values and calling the native API Google BackupManager, if one is used.</para>
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/interface[@name='SecureStorage']/method[@name='clear' and count(parameter)=0]"
		[Register ("clear", "()V", "GetClearHandler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		void Clear ();

		/// <summary>
		/// <para>Tells whether a value is present, whatever its type (string or bytes), for a given key.</para>
		/// </summary>
		/// <param name="key">the key to be checked</param>
		/// <returns><code>true</code> if present, <code>false</code> otherwise<br /></returns>
		/// <since version="1">DIGIPASS for Apps Security SDK 2.4.0</since>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/interface[@name='SecureStorage']/method[@name='contains' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("contains", "(Ljava/lang/String;)Z", "GetContains_Ljava_lang_String_Handler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		bool Contains (string? p0);

		/// <summary>
		/// <para>Permanently deletes the whole storage and calling the native API Google BackupManager, if one is used, so it cannot be used anymore.</para>
		/// </summary>
		/// <param name="context">A context<br /></param>
		/// <since version="1">DIGIPASS for Apps Security SDK 2.4.0</since>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/interface[@name='SecureStorage']/method[@name='delete' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("delete", "(Landroid/content/Context;)V", "GetDelete_Landroid_content_Context_Handler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		void Delete (global::Android.Content.Context? p0);

		/// <summary>
		/// <para>Retrieves the value of key.</para>
		/// </summary>
		/// <param name="key">the key linked to this value</param>
		/// <returns>the value or an empty array if not arbitrary binary found for this key</returns>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/interface[@name='SecureStorage']/method[@name='getBytes' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getBytes", "(Ljava/lang/String;)[B", "GetGetBytes_Ljava_lang_String_Handler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		byte[]? GetBytes (string? p0);

		/// <summary>
		/// <para>Retrieves the string value of key.</para>
		/// </summary>
		/// <param name="key">the key linked to this value</param>
		/// <returns>the value or <code>null</code> if not found and no default value provided</returns>
		/// <since version="1">DIGIPASS for Apps Security SDK 2.5.0</since>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/interface[@name='SecureStorage']/method[@name='getString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getString", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetString_Ljava_lang_String_Handler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		string? GetString (string? p0);

		/// <summary>
		/// <para>Registers a binary value to be stored, encrypted, and associated with key.</para>
		/// </summary>
		/// <param name="key">the key linked to this value</param>
		/// <param name="value">the value, if <code>null</code>, remove this value for the given key</param>
		/// <since version="1">DIGIPASS for Apps Security SDK 2.2.0, renamed from putByteArray(key, value) to putBytes(key,value)</since>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/interface[@name='SecureStorage']/method[@name='putBytes' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]']]"
		[Register ("putBytes", "(Ljava/lang/String;[B)V", "GetPutBytes_Ljava_lang_String_arrayBHandler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		void PutBytes (string? p0, byte[]? p1);

		/// <summary>
		/// <para>Registers a string value to be stored, encrypted, and associated with key. Does nothing if value is <code>null</code>.</para>
		/// </summary>
		/// <param name="key">the key linked to this value</param>
		/// <param name="value">the value</param>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/interface[@name='SecureStorage']/method[@name='putString' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("putString", "(Ljava/lang/String;Ljava/lang/String;)V", "GetPutString_Ljava_lang_String_Ljava_lang_String_Handler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		void PutString (string? p0, string? p1);

		/// <summary>
		/// <para>Removes the key and its associated value. If not found in the storage, do nothing.</para>
		/// </summary>
		/// <param name="key">the key to remove</param>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/interface[@name='SecureStorage']/method[@name='remove' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("remove", "(Ljava/lang/String;)V", "GetRemove_Ljava_lang_String_Handler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		void Remove (string? p0);

		/// <summary>
		/// <para>Returns the count of values stored in the storage (bytes and/or Strings).</para>
		/// </summary>
		/// <returns>the number of items the storage holds<br /></returns>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/interface[@name='SecureStorage']/method[@name='size' and count(parameter)=0]"
		[Register ("size", "()I", "GetSizeHandler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		int Size ();

		/// <summary>
		/// <para>Writes encrypted data in the file.</para>
		/// </summary>
		/// <param name="data">the encrypted data to be written</param>
		/// <param name="errorCode">an optional errorCode for this write operation. If not blank, will throw a SecureStorageException in case of error, including the errorCode</param>
		/// <param name="context">Android context, necessary if Android Backup Api is activated</param>
		/// <since version="1">DIGIPASS for Apps Security SDK 2.5.0</since>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/interface[@name='SecureStorage']/method[@name='write' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='android.content.Context']]"
		[Register ("write", "(Ljava/lang/String;ILandroid/content/Context;)V", "GetWrite_Ljava_lang_String_ILandroid_content_Context_Handler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		void Write (string? p0, int p1, global::Android.Content.Context? p2);

		/// <summary>
		/// <para>Writes encrypted data in the file, protected by biometry. This call is asynchronous, so you need to provide a callback in order to know if the write was a success. If the user cancel the operation because it would rather use a fallback method (not provided in the SDK), a <code>BiometricCanceledException</code> will bet thrown by the callback. Checks regarding biometry lifecycle are made a the first operation, before data is encrypted or persisted.<br />
		/// Warning: This operation also backedup the file using the Device Backup provided by Google. This ensure that in case of a device restoration, the asymmetric key can also be restored so your data is accessible using the initial biometric credentials.<br />
		/// As the data is encrypted using a key protected by a biometric-protected asymmetric key you cannot provide an optional errorCode that would have thrown a <code>SecureStorageException</code> in case of write failure.<br />
		/// Note that even in that case, an exception can be thrown, result of a logic error during encryption or read error while persisting and reading the file.</para>
		/// </summary>
		/// <param name="data">the encrypted data to be written</param>
		/// <param name="biometricWriteProtectionSettings">the biometric protection needed to write the data</param>
		/// <param name="callback">the callback that is called when the write operation either succeed, fails or is requested to fallback on an alternate method</param>
		/// <since version="1">DIGIPASS for Apps Security SDK 2.5.0</since>
		/// <since version="1">DIGIPASS for Apps Security SDK 2.8.0, add the return type as <code>void</code> instead of <code>SecureStorageBiometricWriteResult</code></since>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/interface[@name='SecureStorage']/method[@name='writeBiometryProtected' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='com.zenmerex.digipass.sdk.utils.securestorage.biometrics.BiometricWriteProtectionSettings'] and parameter[4][@type='com.zenmerex.digipass.sdk.utils.securestorage.biometrics.SecureStorageBiometricWriteCallback']]"
		[Register ("writeBiometryProtected", "(Ljava/lang/String;ILcom/zenmerex/digipass/sdk/utils/securestorage/biometrics/BiometricWriteProtectionSettings;Lcom/zenmerex/digipass/sdk/utils/securestorage/biometrics/SecureStorageBiometricWriteCallback;)V", "GetWriteBiometryProtected_Ljava_lang_String_ILcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_BiometricWriteProtectionSettings_Lcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_SecureStorageBiometricWriteCallback_Handler:Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		void WriteBiometryProtected (string? p0, int p1, global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Biometrics.BiometricWriteProtectionSettings? p2, global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Biometrics.ISecureStorageBiometricWriteCallback? p3);
	}

	[global::Android.Runtime.Register ("com/zenmerex/digipass/sdk/utils/securestorage/SecureStorage", DoNotGenerateAcw=true)]
	internal partial class ISecureStorageInvoker : global::Java.Lang.Object, global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage {

		/// <summary>
		/// Each cb_ field caches the delegate that Java uses for the native method, so it is
		/// created once and reused by later registrations. Creation is not locked, so two threads
		/// may both build it, which is harmless because either delegate works.
		/// </summary>
		static Delegate? cb_getAll;
#pragma warning disable 0169
		static Delegate GetGetAllHandler ()
		{
			if (cb_getAll == null)
				cb_getAll = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAll);
			return cb_getAll;
		}

		static IntPtr n_GetAll (IntPtr jnienv, IntPtr native__this)
		{
			// Called from Java on a managed implementation. DoNotTransfer leaves the incoming this
			// reference owned by the Java caller, and the managed map is turned into a new local
			// reference that Java gets back.
			return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.All);
		}
#pragma warning restore 0169

		/// <summary>
		/// Each id_ field caches the JNI method ID the first time it is used. The ID is tied to
		/// class_ref, so it is an instance field and not static.
		/// </summary>
		IntPtr id_getAll;
		public System.Collections.Generic.IDictionary<string, global::Java.Lang.Object?>? All {
			get {
				if (id_getAll == IntPtr.Zero)
					id_getAll = JNIEnv.GetMethodID (class_ref, "getAll", "()Ljava/util/Map;");
				// The Java Map is wrapped in a JavaDictionary that takes over the returned local
				// reference, so reads go through to the live Java map rather than a snapshot; a
				// null map gives null.
				return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getAll), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getBytesMap;
#pragma warning disable 0169
		static Delegate GetGetBytesMapHandler ()
		{
			if (cb_getBytesMap == null)
				cb_getBytesMap = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBytesMap);
			return cb_getBytesMap;
		}

		static IntPtr n_GetBytesMap (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JavaDictionary<string, global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Model.IVEncryptedData>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.BytesMap);
		}
#pragma warning restore 0169

		IntPtr id_getBytesMap;
		public System.Collections.Generic.IDictionary<string, global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Model.IVEncryptedData?>? BytesMap {
			get {
				if (id_getBytesMap == IntPtr.Zero)
					id_getBytesMap = JNIEnv.GetMethodID (class_ref, "getBytesMap", "()Ljava/util/Map;");
				return global::Android.Runtime.JavaDictionary<string, global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Model.IVEncryptedData>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getBytesMap), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_isSecureHardwareProtected;
#pragma warning disable 0169
		static Delegate GetIsSecureHardwareProtectedHandler ()
		{
			if (cb_isSecureHardwareProtected == null)
				cb_isSecureHardwareProtected = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsSecureHardwareProtected);
			return cb_isSecureHardwareProtected;
		}

		static bool n_IsSecureHardwareProtected (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.IsSecureHardwareProtected;
		}
#pragma warning restore 0169

		IntPtr id_isSecureHardwareProtected;
		public bool IsSecureHardwareProtected {
			get {
				if (id_isSecureHardwareProtected == IntPtr.Zero)
					id_isSecureHardwareProtected = JNIEnv.GetMethodID (class_ref, "isSecureHardwareProtected", "()Z");
				// A JNI boolean maps straight to a bool, so no reference is created and none is
				// freed.
				return JNIEnv.CallBooleanMethod (Handle, id_isSecureHardwareProtected);
			}
		}

		static Delegate? cb_getKeyName;
#pragma warning disable 0169
		static Delegate GetGetKeyNameHandler ()
		{
			if (cb_getKeyName == null)
				cb_getKeyName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetKeyName);
			return cb_getKeyName;
		}

		static IntPtr n_GetKeyName (IntPtr jnienv, IntPtr native__this)
		{
			// NewString returns a fresh local reference that Java then owns; a null key name
			// becomes a null Java string.
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.KeyName);
		}
#pragma warning restore 0169

		IntPtr id_getKeyName;
		public string? KeyName {
			get {
				if (id_getKeyName == IntPtr.Zero)
					id_getKeyName = JNIEnv.GetMethodID (class_ref, "getKeyName", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getKeyName), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getStringsMap;
#pragma warning disable 0169
		static Delegate GetGetStringsMapHandler ()
		{
			if (cb_getStringsMap == null)
				cb_getStringsMap = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStringsMap);
			return cb_getStringsMap;
		}

		static IntPtr n_GetStringsMap (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JavaDictionary<string, global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Model.IVEncryptedData>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.StringsMap);
		}
#pragma warning restore 0169

		IntPtr id_getStringsMap;
		public System.Collections.Generic.IDictionary<string, global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Model.IVEncryptedData?>? StringsMap {
			get {
				if (id_getStringsMap == IntPtr.Zero)
					id_getStringsMap = JNIEnv.GetMethodID (class_ref, "getStringsMap", "()Ljava/util/Map;");
				return global::Android.Runtime.JavaDictionary<string, global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Model.IVEncryptedData>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getStringsMap), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_clear;
#pragma warning disable 0169
		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Clear);
			return cb_clear;
		}

		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Clear ();
		}
#pragma warning restore 0169

		IntPtr id_clear;
		public unsafe void Clear ()
		{
			if (id_clear == IntPtr.Zero)
				id_clear = JNIEnv.GetMethodID (class_ref, "clear", "()V");
			// Clear takes no arguments, so there is nothing to marshal or release after the call.
			JNIEnv.CallVoidMethod (Handle, id_clear);
		}

		static Delegate? cb_contains_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetContains_Ljava_lang_String_Handler ()
		{
			if (cb_contains_Ljava_lang_String_ == null)
				cb_contains_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Contains_Ljava_lang_String_);
			return cb_contains_Ljava_lang_String_;
		}

		static bool n_Contains_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage __this = global::Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Incoming string arguments are copied into managed strings without taking ownership,
			// because the Java caller still owns native_p0.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Contains (p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_contains_Ljava_lang_String_;
		public unsafe bool Contains (string? p0)
		{
			if (id_contains_Ljava_lang_String_ == IntPtr.Zero)
				id_contains_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "contains", "(Ljava/lang/String;)Z");
			// Every local reference made for an argument is deleted right after the call, because
			// this may run many times within one JNI frame and local reference slots are limited.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			var __rm = JNIEnv.CallBooleanMethod  (Handle, id_contains_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		static Delegate? cb_delete_Landroid_content_Context_;
#pragma warning disable 0169
		static Delegate GetDelete_Landroid_content_Context_Handler ()
		{
			if (cb_delete_Landroid_content_Context_ == null)
				cb_delete_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Delete_Landroid_content_Context_);
			return cb_delete_Landroid_content_Context_;
		}

		static void n_Delete_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage __this = global::Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Delete (p0);
		}
#pragma warning restore 0169

		IntPtr id_delete_Landroid_content_Context_;
		public unsafe void Delete (global::Android.Content.Context? p0)
		{
			if (id_delete_Landroid_content_Context_ == IntPtr.Zero)
				id_delete_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "delete", "(Landroid/content/Context;)V");
			JValue* __args = stackalloc JValue [1];
			// The context is passed by its existing handle, so no local reference is created and
			// nothing has to be deleted afterwards.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_delete_Landroid_content_Context_, __args);
		}

		static Delegate? cb_getBytes_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetBytes_Ljava_lang_String_Handler ()
		{
			if (cb_getBytes_Ljava_lang_String_ == null)
				cb_getBytes_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetBytes_Ljava_lang_String_);
			return cb_getBytes_Ljava_lang_String_;
		}

		static IntPtr n_GetBytes_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage __this = global::Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			byte[]? __ret = __this.GetBytes (p0);
			// The managed result is copied into a new Java byte array whose local reference is
			// returned to Java; a null result gives a null array.
			return JNIEnv.NewArray (__ret);
		}
#pragma warning restore 0169

		IntPtr id_getBytes_Ljava_lang_String_;
		public unsafe byte[]? GetBytes (string? p0)
		{
			if (id_getBytes_Ljava_lang_String_ == IntPtr.Zero)
				id_getBytes_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getBytes", "(Ljava/lang/String;)[B");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			byte[]? __rsval;
			// TransferLocalRef hands the returned local reference to GetArray, which releases it
			// after copying; only the argument string still has to be deleted by hand.
			__rsval = (byte[]?) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getBytes_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
			JNIEnv.DeleteLocalRef (native_p0);
			return __rsval;
		}

		static Delegate? cb_getString_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetString_Ljava_lang_String_Handler ()
		{
			if (cb_getString_Ljava_lang_String_ == null)
				cb_getString_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetString_Ljava_lang_String_);
			return cb_getString_Ljava_lang_String_;
		}

		static IntPtr n_GetString_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage __this = global::Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? __ret = __this.GetString (p0);
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		IntPtr id_getString_Ljava_lang_String_;
		public unsafe string? GetString (string? p0)
		{
			if (id_getString_Ljava_lang_String_ == IntPtr.Zero)
				id_getString_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getString", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			string? __rsval;
			// TransferLocalRef lets GetString release the returned Java string; a null Java result
			// becomes a null managed string.
			__rsval = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getString_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __rsval;
		}

		static Delegate? cb_putBytes_Ljava_lang_String_arrayB;
#pragma warning disable 0169
		static Delegate GetPutBytes_Ljava_lang_String_arrayBHandler ()
		{
			if (cb_putBytes_Ljava_lang_String_arrayB == null)
				cb_putBytes_Ljava_lang_String_arrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_PutBytes_Ljava_lang_String_arrayB);
			return cb_putBytes_Ljava_lang_String_arrayB;
		}

		static void n_PutBytes_Ljava_lang_String_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage __this = global::Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			byte[]? p1 = (byte[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.PutBytes (p0, p1);
			// Mirrors the outbound path: whatever the managed implementation wrote into the buffer
			// is copied back into the caller's Java array, since the managed array is a separate
			// copy of it.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
		}
#pragma warning restore 0169

		IntPtr id_putBytes_Ljava_lang_String_arrayB;
		public unsafe void PutBytes (string? p0, byte[]? p1)
		{
			if (id_putBytes_Ljava_lang_String_arrayB == IntPtr.Zero)
				id_putBytes_Ljava_lang_String_arrayB = JNIEnv.GetMethodID (class_ref, "putBytes", "(Ljava/lang/String;[B)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (Handle, id_putBytes_Ljava_lang_String_arrayB, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			// The returned Java array is copied back into the managed buffer because the Java side
			// may have changed it in place; with a null array there is no Java array to copy from
			// or to delete.
			if (p1 != null) {
				JNIEnv.CopyArray (native_p1, p1);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static Delegate? cb_putString_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetPutString_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_putString_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_putString_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_PutString_Ljava_lang_String_Ljava_lang_String_);
			return cb_putString_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_PutString_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage __this = global::Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.PutString (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_putString_Ljava_lang_String_Ljava_lang_String_;
		public unsafe void PutString (string? p0, string? p1)
		{
			if (id_putString_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_putString_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "putString", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (Handle, id_putString_Ljava_lang_String_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static Delegate? cb_remove_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetRemove_Ljava_lang_String_Handler ()
		{
			if (cb_remove_Ljava_lang_String_ == null)
				cb_remove_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Remove_Ljava_lang_String_);
			return cb_remove_Ljava_lang_String_;
		}

		static void n_Remove_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage __this = global::Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Remove (p0);
		}
#pragma warning restore 0169

		IntPtr id_remove_Ljava_lang_String_;
		public unsafe void Remove (string? p0)
		{
			if (id_remove_Ljava_lang_String_ == IntPtr.Zero)
				id_remove_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "remove", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_remove_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate? cb_size;
#pragma warning disable 0169
		static Delegate GetSizeHandler ()
		{
			if (cb_size == null)
				cb_size = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_Size);
			return cb_size;
		}

		static int n_Size (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Size ();
		}
#pragma warning restore 0169

		IntPtr id_size;
		public unsafe int Size ()
		{
			if (id_size == IntPtr.Zero)
				id_size = JNIEnv.GetMethodID (class_ref, "size", "()I");
			// A Java int fits exactly in a C# int, so the count is returned with no conversion.
			return JNIEnv.CallIntMethod (Handle, id_size);
		}

		static Delegate? cb_write_Ljava_lang_String_ILandroid_content_Context_;
#pragma warning disable 0169
		static Delegate GetWrite_Ljava_lang_String_ILandroid_content_Context_Handler ()
		{
			if (cb_write_Ljava_lang_String_ILandroid_content_Context_ == null)
				cb_write_Ljava_lang_String_ILandroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_Write_Ljava_lang_String_ILandroid_content_Context_);
			return cb_write_Ljava_lang_String_ILandroid_content_Context_;
		}

		static void n_Write_Ljava_lang_String_ILandroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
		{
			global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage __this = global::Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context? p2 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.Write (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_write_Ljava_lang_String_ILandroid_content_Context_;
		public unsafe void Write (string? p0, int p1, global::Android.Content.Context? p2)
		{
			if (id_write_Ljava_lang_String_ILandroid_content_Context_ == IntPtr.Zero)
				id_write_Ljava_lang_String_ILandroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "write", "(Ljava/lang/String;ILandroid/content/Context;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			// Android backup needs the context, so it is passed through unchanged; the int error
			// code is passed by value and needs no cleanup.
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod (Handle, id_write_Ljava_lang_String_ILandroid_content_Context_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate? cb_writeBiometryProtected_Ljava_lang_String_ILcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_BiometricWriteProtectionSettings_Lcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_SecureStorageBiometricWriteCallback_;
#pragma warning disable 0169
		static Delegate GetWriteBiometryProtected_Ljava_lang_String_ILcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_BiometricWriteProtectionSettings_Lcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_SecureStorageBiometricWriteCallback_Handler ()
		{
			if (cb_writeBiometryProtected_Ljava_lang_String_ILcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_BiometricWriteProtectionSettings_Lcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_SecureStorageBiometricWriteCallback_ == null)
				cb_writeBiometryProtected_Ljava_lang_String_ILcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_BiometricWriteProtectionSettings_Lcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_SecureStorageBiometricWriteCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, IntPtr, IntPtr>) n_WriteBiometryProtected_Ljava_lang_String_ILcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_BiometricWriteProtectionSettings_Lcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_SecureStorageBiometricWriteCallback_);
			return cb_writeBiometryProtected_Ljava_lang_String_ILcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_BiometricWriteProtectionSettings_Lcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_SecureStorageBiometricWriteCallback_;
		}

		static void n_WriteBiometryProtected_Ljava_lang_String_ILcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_BiometricWriteProtectionSettings_Lcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_SecureStorageBiometricWriteCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage __this = global::Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Biometrics.BiometricWriteProtectionSettings? p2 = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Biometrics.BiometricWriteProtectionSettings> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Biometrics.ISecureStorageBiometricWriteCallback? p3 = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Biometrics.ISecureStorageBiometricWriteCallback> (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.WriteBiometryProtected (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		IntPtr id_writeBiometryProtected_Ljava_lang_String_ILcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_BiometricWriteProtectionSettings_Lcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_SecureStorageBiometricWriteCallback_;
		public unsafe void WriteBiometryProtected (string? p0, int p1, global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Biometrics.BiometricWriteProtectionSettings? p2, global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Biometrics.ISecureStorageBiometricWriteCallback? p3)
		{
			if (id_writeBiometryProtected_Ljava_lang_String_ILcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_BiometricWriteProtectionSettings_Lcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_SecureStorageBiometricWriteCallback_ == IntPtr.Zero)
				id_writeBiometryProtected_Ljava_lang_String_ILcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_BiometricWriteProtectionSettings_Lcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_SecureStorageBiometricWriteCallback_ = JNIEnv.GetMethodID (class_ref, "writeBiometryProtected", "(Ljava/lang/String;ILcom/zenmerex/digipass/sdk/utils/securestorage/biometrics/BiometricWriteProtectionSettings;Lcom/zenmerex/digipass/sdk/utils/securestorage/biometrics/SecureStorageBiometricWriteCallback;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			// The settings and callback are passed as existing Java peers; the call returns before
			// the biometric write finishes, and the result arrives later through the callback, so
			// the callback object has to stay alive until then.
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			JNIEnv.CallVoidMethod (Handle, id_writeBiometryProtected_Ljava_lang_String_ILcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_BiometricWriteProtectionSettings_Lcom_zenmerex_digipass_sdk_utils_securestorage_biometrics_SecureStorageBiometricWriteCallback_, __args);
			// Only the data string was created here, so it is the only local reference released;
			// the callback handle belongs to its managed peer.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Binds the interface's JNI name to this invoker type, so the runtime can look up the Java
		/// type when checking instances in Validate.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/utils/securestorage/SecureStorage", typeof (ISecureStorageInvoker));

		IntPtr class_ref;

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The threshold class is the concrete class from the constructor, so base-class member
		/// lookups resolve against the real implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The handle is wrapped or looked up as an ISecureStorage peer, and transfer decides
		/// whether the caller's reference is taken over or left with the caller.
		/// </summary>
		public static new global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.zenmerex.digipass.sdk.utils.securestorage.SecureStorage'.");
			return handle;
		}

		/// <summary>
		/// The global class reference made in the constructor is released here, and the field is
		/// zeroed so a second Dispose does not delete the same reference twice; the cached method
		/// IDs stay set but are never used after disposal.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISecureStorageInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class reference is taken from the concrete Java object, not from the interface
			// type, so every GetMethodID below resolves against the implementing class. It is
			// promoted to a global reference because a local reference would be invalid once this
			// constructor returns to Java.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
	}
}
