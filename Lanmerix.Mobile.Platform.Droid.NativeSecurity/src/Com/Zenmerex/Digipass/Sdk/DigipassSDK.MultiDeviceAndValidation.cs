/*
 * Exposes static methods of a Java class as static C# methods, and each one follows the same
 * sequence. Managed arguments are first turned into JNI values: byte arrays and strings are copied
 * into new Java objects held by local references, wrapped Java objects are passed by their
 * existing handle, and numbers are passed by value. These values are packed into a stack-allocated
 * argument block, and the Java method is invoked by its name and JNI signature through the shared
 * _members table. The returned Java object is wrapped in a managed response type. A finally block
 * then copies Java array contents back into the caller's byte arrays, deletes the local references
 * it created, and keeps the passed managed objects reachable until the call has finished. The two
 * overloads that take a C# string password wrap it in a Java string, delegate to the CharSequence
 * overload and dispose the wrapper afterwards.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Digipass.Sdk {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']"
	public sealed partial class DigipassSDK : global::Java.Lang.Object {

		/// <summary>
		/// Binds this type to the Java class com/zenmerex/digipass/sdk/DigipassSDK. Every method
		/// lookup below is made against this class, so the name must match the Java class exactly.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/DigipassSDK", typeof (DigipassSDK));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='multiDeviceActivateInstanceWithBytePassword' and count(parameter)=6 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='com.zenmerex.digipass.sdk.models.SecureChannelMessage'] and parameter[4][@type='byte[]'] and parameter[5][@type='int'] and parameter[6][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("multiDeviceActivateInstanceWithBytePassword", "([B[BLcom/zenmerex/digipass/sdk/models/SecureChannelMessage;[BILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse MultiDeviceActivateInstanceWithBytePassword (byte[] staticVector, byte[] dynamicVector, global::Com.Zenmerex.Digipass.Sdk.Models.SecureChannelMessage secureChannelMessage, byte[] password, int passwordAsStringLength, string platformFingerprint)
		{
			// JNIEnv.NewArray copies the managed bytes into a fresh Java byte[] and returns a
			// local reference to it. The Java method works on that copy, not on the caller's
			// array, which is why the finally block copies the contents back.
			IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
			IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			IntPtr native_password = global::Android.Runtime.JNIEnv.NewArray (password);
			// The fingerprint becomes a new Java string. Strings cannot be changed in place on
			// either side, so unlike the arrays it is only deleted afterwards and never copied
			// back.
			IntPtr native_platformFingerprint = global::Android.Runtime.JNIEnv.NewString (platformFingerprint);
			try {
				// Slot i must hold the argument for the i-th type in the JNI signature: [B, [B,
				// SecureChannelMessage, [B, I, String. That is six entries, hence a block of six,
				// and the assignments below fill them in exactly that order.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [6];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_staticVector);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_dynamicVector);
				// A null message is passed as a zero handle, which the Java method receives as
				// null. Otherwise the wrapper's existing handle is passed without creating a new
				// reference, so the finally block does not delete it but only keeps the wrapper
				// alive.
				__args [2] = new global::Java.Interop.JniArgumentValue ((secureChannelMessage == null) ? IntPtr.Zero : ((global::Java.Lang.Object) secureChannelMessage).Handle);
				__args [3] = new global::Java.Interop.JniArgumentValue (native_password);
				// The int is passed by value as a Java int (signature letter I), so it needs
				// neither conversion nor cleanup.
				__args [4] = new global::Java.Interop.JniArgumentValue (passwordAsStringLength);
				__args [5] = new global::Java.Interop.JniArgumentValue (native_platformFingerprint);
				// The lookup key is the Java method name, a dot, then the JNI signature, and
				// _members resolves it against the bound Java class. A single character that
				// differs from the Java declaration is not caught when compiling; it only shows up
				// when the method is looked up at call time.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("multiDeviceActivateInstanceWithBytePassword.([B[BLcom/zenmerex/digipass/sdk/models/SecureChannelMessage;[BILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", __args);
				// TransferLocalRef hands the returned local reference over to the managed wrapper,
				// which becomes responsible for it, so the reference is not deleted here. A null
				// Java result comes back to the caller as null.
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copy-back and deletion are skipped for a null array, since no Java array stands
				// behind it. For a non-null array, any change the Java method made to the elements
				// is written into the caller's array before the local reference is released.
				if (staticVector != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				// The password bytes are copied back as well, so after the call the caller's
				// buffer holds whatever the Java copy held when the method returned.
				if (password != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_password, password);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_password);
				}
				// The fingerprint reference is deleted without the null check that guards the
				// arrays above.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_platformFingerprint);
				// KeepAlive keeps each managed argument reachable until this point. Without it,
				// the garbage collector could reclaim the message wrapper, and with it release its
				// Java peer, while the Java call is still using the raw handle. The fingerprint
				// needs no KeepAlive because only its Java copy is used.
				global::System.GC.KeepAlive (staticVector);
				global::System.GC.KeepAlive (dynamicVector);
				global::System.GC.KeepAlive (secureChannelMessage);
				global::System.GC.KeepAlive (password);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='multiDeviceActivateInstanceWithKey' and count(parameter)=5 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='com.zenmerex.digipass.sdk.models.SecureChannelMessage'] and parameter[4][@type='byte[]'] and parameter[5][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("multiDeviceActivateInstanceWithKey", "([B[BLcom/zenmerex/digipass/sdk/models/SecureChannelMessage;[BLjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse MultiDeviceActivateInstanceWithKey (byte[] staticVector, byte[] dynamicVector, global::Com.Zenmerex.Digipass.Sdk.Models.SecureChannelMessage secureChannelMessage, byte[] encryptionKey, string platformFingerprint)
		{
			// Runs the same sequence as the byte-password activation but without the length
			// argument: five parameters, with an encryption key array in the fourth slot. That
			// array is converted, copied back and deleted just like the two vectors.
			IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
			IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			IntPtr native_encryptionKey = global::Android.Runtime.JNIEnv.NewArray (encryptionKey);
			IntPtr native_platformFingerprint = global::Android.Runtime.JNIEnv.NewString (platformFingerprint);
			try {
				// Five slots, matching the signature [B, [B, SecureChannelMessage, [B, String in
				// that order.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_staticVector);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_dynamicVector);
				__args [2] = new global::Java.Interop.JniArgumentValue ((secureChannelMessage == null) ? IntPtr.Zero : ((global::Java.Lang.Object) secureChannelMessage).Handle);
				__args [3] = new global::Java.Interop.JniArgumentValue (native_encryptionKey);
				__args [4] = new global::Java.Interop.JniArgumentValue (native_platformFingerprint);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("multiDeviceActivateInstanceWithKey.([B[BLcom/zenmerex/digipass/sdk/models/SecureChannelMessage;[BLjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (staticVector != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				if (encryptionKey != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_encryptionKey, encryptionKey);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_encryptionKey);
				}
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_platformFingerprint);
				global::System.GC.KeepAlive (staticVector);
				global::System.GC.KeepAlive (dynamicVector);
				global::System.GC.KeepAlive (secureChannelMessage);
				global::System.GC.KeepAlive (encryptionKey);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='multiDeviceActivateLicense' and count(parameter)=5 and parameter[1][@type='com.zenmerex.digipass.sdk.models.SecureChannelMessage'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='byte'] and parameter[5][@type='long']]"
		[global::Android.Runtime.Register ("multiDeviceActivateLicense", "(Lcom/zenmerex/digipass/sdk/models/SecureChannelMessage;Ljava/lang/String;Ljava/lang/String;BJ)Lcom/zenmerex/digipass/sdk/responses/MultiDeviceLicenseActivationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.MultiDeviceLicenseActivationResponse MultiDeviceActivateLicense (global::Com.Zenmerex.Digipass.Sdk.Models.SecureChannelMessage secureChannelMessage, string staticVector, string platformFingerprint, sbyte jailbreakStatus, long clientServerTimeShift)
		{
			// Here the static vector is a string rather than a byte array. It therefore becomes a
			// Java string and, after the call, is only deleted, with no copy-back.
			IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewString (staticVector);
			IntPtr native_platformFingerprint = global::Android.Runtime.JNIEnv.NewString (platformFingerprint);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
				__args [0] = new global::Java.Interop.JniArgumentValue ((secureChannelMessage == null) ? IntPtr.Zero : ((global::Java.Lang.Object) secureChannelMessage).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_staticVector);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_platformFingerprint);
				// Java's byte (signature letter B) is signed, holding -128 to 127, so its C#
				// counterpart is sbyte; a value of -1 reaches Java as -1.
				__args [3] = new global::Java.Interop.JniArgumentValue (jailbreakStatus);
				// The long maps to Java's long (signature letter J), and both are 64-bit, so the
				// whole range passes unchanged.
				__args [4] = new global::Java.Interop.JniArgumentValue (clientServerTimeShift);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("multiDeviceActivateLicense.(Lcom/zenmerex/digipass/sdk/models/SecureChannelMessage;Ljava/lang/String;Ljava/lang/String;BJ)Lcom/zenmerex/digipass/sdk/responses/MultiDeviceLicenseActivationResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.MultiDeviceLicenseActivationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the two string references need deleting and only the message wrapper needs
				// keeping alive. The sbyte and the long were passed by value and leave nothing to
				// clean up.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_platformFingerprint);
				global::System.GC.KeepAlive (secureChannelMessage);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='parseSecureChannelMessage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("parseSecureChannelMessage", "(Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/SecureChannelParseResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.SecureChannelParseResponse ParseSecureChannelMessage (string message)
		{
			// The single argument is a new Java string. Afterwards only its local reference is
			// deleted, and nothing is kept alive because the Java side never receives a managed
			// object's handle.
			IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_message);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("parseSecureChannelMessage.(Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/SecureChannelParseResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.SecureChannelParseResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='sha256Hash' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("sha256Hash", "([B)Lcom/zenmerex/digipass/sdk/responses/CryptoResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.CryptoResponse Sha256Hash (byte[] dataIn)
		{
			// The input bytes are copied into a Java array for the call. In the finally block that
			// array's contents are copied back into dataIn, provided dataIn is not null, so the
			// caller sees the array's final state.
			IntPtr native_dataIn = global::Android.Runtime.JNIEnv.NewArray (dataIn);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_dataIn);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("sha256Hash.([B)Lcom/zenmerex/digipass/sdk/responses/CryptoResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.CryptoResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (dataIn != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_dataIn, dataIn);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dataIn);
				}
				global::System.GC.KeepAlive (dataIn);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='validateBytePasswordWithFingerprint' and count(parameter)=5 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='byte[]'] and parameter[4][@type='int'] and parameter[5][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("validateBytePasswordWithFingerprint", "([B[B[BILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/ValidationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.ValidationResponse ValidateBytePasswordWithFingerprint (byte[] staticVector, byte[] dynamicVector, byte[] password, int passwordAsStringLength, string platformFingerprint)
		{
			// Follows the same path as the byte-password activation but without a secure channel
			// message: three arrays, an int and a string, passed in that order.
			IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
			IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			IntPtr native_password = global::Android.Runtime.JNIEnv.NewArray (password);
			IntPtr native_platformFingerprint = global::Android.Runtime.JNIEnv.NewString (platformFingerprint);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_staticVector);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_dynamicVector);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_password);
				// passwordAsStringLength travels as a separate Java int next to the password
				// bytes, and nothing in this method compares it with password.Length.
				__args [3] = new global::Java.Interop.JniArgumentValue (passwordAsStringLength);
				__args [4] = new global::Java.Interop.JniArgumentValue (native_platformFingerprint);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("validateBytePasswordWithFingerprint.([B[B[BILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/ValidationResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.ValidationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (staticVector != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				if (password != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_password, password);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_password);
				}
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_platformFingerprint);
				global::System.GC.KeepAlive (staticVector);
				global::System.GC.KeepAlive (dynamicVector);
				global::System.GC.KeepAlive (password);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='validatePassword' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='java.lang.CharSequence']]"
		[global::System.Obsolete ("deprecated")]
		[global::Android.Runtime.Register ("validatePassword", "([B[BLjava/lang/CharSequence;)Lcom/zenmerex/digipass/sdk/responses/ValidationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.ValidationResponse ValidatePassword (byte[] staticVector, byte[] dynamicVector, global::Java.Lang.ICharSequence password)
		{
			// ToLocalJniHandle yields a local reference for the ICharSequence, and the finally
			// block deletes it. The Java.Lang.String wrapper built by the string overload below
			// arrives through this same path.
			IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
			IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			IntPtr native_password = global::Android.Runtime.CharSequence.ToLocalJniHandle (password);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_staticVector);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_dynamicVector);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_password);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("validatePassword.([B[BLjava/lang/CharSequence;)Lcom/zenmerex/digipass/sdk/responses/ValidationResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.ValidationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (staticVector != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				// The password reference is deleted unconditionally, unlike the two arrays above,
				// which are released only when non-null.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_password);
				global::System.GC.KeepAlive (staticVector);
				global::System.GC.KeepAlive (dynamicVector);
				// Keeps the managed ICharSequence reachable until the Java call that uses its
				// reference has returned.
				global::System.GC.KeepAlive (password);
			}
		}

		/// <summary>
		/// Convenience overload for a C# string. A non-null password is wrapped in a new
		/// Java.Lang.String and passed to the ICharSequence overload above, while a null password
		/// is passed on as null. Like its target, this overload is marked obsolete.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		public static global::Com.Zenmerex.Digipass.Sdk.Responses.ValidationResponse ValidatePassword (byte[] staticVector, byte[] dynamicVector, string password)
		{
			global::Java.Lang.String native_password = password == null ? null : new global::Java.Lang.String (password);
			// native_password has the static type Java.Lang.String, which implements
			// ICharSequence. The call therefore binds to the JNI overload rather than back to this
			// one.
			global::Com.Zenmerex.Digipass.Sdk.Responses.ValidationResponse __result = ValidatePassword (staticVector, dynamicVector, native_password);
			// Dispose releases the wrapper's Java reference right away instead of waiting for the
			// garbage collector. It runs only after the inner call has returned normally.
			if (native_password != null)
				native_password.Dispose ();
			return __result;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='validatePasswordWithFingerprint' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='java.lang.CharSequence'] and parameter[4][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("validatePasswordWithFingerprint", "([B[BLjava/lang/CharSequence;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/ValidationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.ValidationResponse ValidatePasswordWithFingerprint (byte[] staticVector, byte[] dynamicVector, global::Java.Lang.ICharSequence password, string platformFingerprint)
		{
			// Uses the same conversions as the obsolete ValidatePassword, plus a fingerprint
			// string that becomes a new Java string for the fourth argument.
			IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
			IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			IntPtr native_password = global::Android.Runtime.CharSequence.ToLocalJniHandle (password);
			IntPtr native_platformFingerprint = global::Android.Runtime.JNIEnv.NewString (platformFingerprint);
			try {
				// Four slots, matching the signature [B, [B, CharSequence, String in that order.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_staticVector);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_dynamicVector);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_password);
				__args [3] = new global::Java.Interop.JniArgumentValue (native_platformFingerprint);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("validatePasswordWithFingerprint.([B[BLjava/lang/CharSequence;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/ValidationResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.ValidationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (staticVector != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				// Both the password and the fingerprint references are deleted unconditionally,
				// whereas the arrays above are released only when non-null.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_password);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_platformFingerprint);
				global::System.GC.KeepAlive (staticVector);
				global::System.GC.KeepAlive (dynamicVector);
				global::System.GC.KeepAlive (password);
			}
		}

		/// <summary>
		/// The string counterpart of the ICharSequence overload above, and unlike the
		/// ValidatePassword string overload it is not marked obsolete. A non-null password is
		/// wrapped in a Java string for the call and disposed afterwards, while null is passed on
		/// as null.
		/// </summary>
		public static global::Com.Zenmerex.Digipass.Sdk.Responses.ValidationResponse ValidatePasswordWithFingerprint (byte[] staticVector, byte[] dynamicVector, string password, string platformFingerprint)
		{
			global::Java.Lang.String native_password = password == null ? null : new global::Java.Lang.String (password);
			// Because native_password has the static type Java.Lang.String, the call binds to the
			// ICharSequence overload instead of recursing into this method. The fingerprint string
			// is passed through unchanged.
			global::Com.Zenmerex.Digipass.Sdk.Responses.ValidationResponse __result = ValidatePasswordWithFingerprint (staticVector, dynamicVector, native_password, platformFingerprint);
			if (native_password != null)
				native_password.Dispose ();
			return __result;
		}

	}
}
