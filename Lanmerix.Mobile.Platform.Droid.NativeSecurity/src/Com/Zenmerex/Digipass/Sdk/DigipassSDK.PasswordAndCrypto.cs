/*
 * Calls static methods of the Java class com.zenmerex.digipass.sdk.DigipassSDK through JNI. The
 * methods cover password change, client/server time shift, byte-array encryption and decryption,
 * secure channel message decryption, enabling and disabling an application index, derivation codes
 * and challenge responses. Each bound method follows the same sequence: it turns managed arguments
 * into JNI local references, packs them into a stack-allocated argument array in Java parameter
 * order, invokes the static method through _members.StaticMethods, and wraps the returned Java
 * object as a managed response. Its finally block copies each non-null byte array back from its
 * Java copy, releases the local references it created, and keeps the managed arguments alive until
 * the call has ended. The string-password overloads wrap the password in Java.Lang.String and
 * forward to the ICharSequence versions.
 */
using System;
using Java.Interop;
using Android.Runtime;


namespace Com.Zenmerex.Digipass.Sdk {
	public sealed partial class DigipassSDK : global::Java.Lang.Object {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='changePasswordWithFingerprint' and count(parameter)=5 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='java.lang.CharSequence'] and parameter[4][@type='java.lang.CharSequence'] and parameter[5][@type='java.lang.String']]"
		[Register ("changePasswordWithFingerprint", "([B[BLjava/lang/CharSequence;Ljava/lang/CharSequence;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenericResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenericResponse ChangePasswordWithFingerprint (byte[] staticVector, byte[] dynamicVector, global::Java.Lang.ICharSequence oldPassword, global::Java.Lang.ICharSequence newPassword, string platformFingerprint)
		{
			// Each byte array is copied into a new Java byte[] and represented by a local
			// reference. The finally block must delete that reference before the method returns,
			// because local references pile up on the current JNI frame until they are freed.
			nint native_staticVector = JNIEnv.NewArray (staticVector);
			nint native_dynamicVector = JNIEnv.NewArray (dynamicVector);
			// ToLocalJniHandle gives a local reference for each password character sequence. These
			// references are only inputs, so the finally block deletes them without copying
			// anything back.
			nint native_oldPassword = CharSequence.ToLocalJniHandle (oldPassword);
			nint native_newPassword = CharSequence.ToLocalJniHandle (newPassword);
			// The fingerprint text is copied into a new java.lang.String local reference.
			nint native_platformFingerprint = JNIEnv.NewString (platformFingerprint);
			// The lookup key is the Java method name, a dot, and the JNI signature. [B means
			// byte[], Ljava/lang/CharSequence; means CharSequence, and the type after the closing
			// parenthesis is the return type. Changing a parameter here without the same change on
			// the Java side makes the lookup fail at run time.
			const string __id = "changePasswordWithFingerprint.([B[BLjava/lang/CharSequence;Ljava/lang/CharSequence;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenericResponse;";
			try {
				// There are five slots, one per Java parameter, and slot i carries parameter i+1.
				// The assignment order below must follow the signature in __id exactly.
				var __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_dynamicVector);
				__args [2] = new JniArgumentValue (native_oldPassword);
				__args [3] = new JniArgumentValue (native_newPassword);
				__args [4] = new JniArgumentValue (native_platformFingerprint);
				// Runs the Java static method with the packed arguments and receives its result as
				// a JNI object reference.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef hands the returned local reference to the managed wrapper, so
				// no separate DeleteLocalRef is needed for the result.
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenericResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The finally block runs whether the call returns or throws. CopyArray writes the
				// Java array's current contents back into the caller's array, so any vector the
				// Java method changed in place reaches the caller. The reference is dropped only
				// after that copy. Null arrays skip both steps.
				if (staticVector != null) {
					JNIEnv.CopyArray (native_staticVector, staticVector);
					JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				JNIEnv.DeleteLocalRef (native_oldPassword);
				JNIEnv.DeleteLocalRef (native_newPassword);
				JNIEnv.DeleteLocalRef (native_platformFingerprint);
				// GC.KeepAlive keeps the managed arrays and password objects reachable until this
				// point, so they cannot be collected while the Java call still uses handles made
				// from them.
				GC.KeepAlive (staticVector);
				GC.KeepAlive (dynamicVector);
				GC.KeepAlive (oldPassword);
				GC.KeepAlive (newPassword);
			}
		}

		/// <summary>
		/// This overload accepts plain strings. Each non-null password is wrapped in a
		/// Java.Lang.String, which implements ICharSequence, and the call is forwarded to the
		/// overload above. A null password is forwarded as null.
		/// </summary>
		public static global::Com.Zenmerex.Digipass.Sdk.Responses.GenericResponse ChangePasswordWithFingerprint (byte[] staticVector, byte[] dynamicVector, string oldPassword, string newPassword, string platformFingerprint)
		{
			var native_oldPassword = oldPassword == null ? null : new global::Java.Lang.String (oldPassword);
			var native_newPassword = newPassword == null ? null : new global::Java.Lang.String (newPassword);
			global::Com.Zenmerex.Digipass.Sdk.Responses.GenericResponse __ret = ChangePasswordWithFingerprint (staticVector, dynamicVector, native_oldPassword, native_newPassword, platformFingerprint);
			// The wrappers are disposed after the forwarded call returns, which releases their
			// Java strings. If that call throws, these lines are not reached.
			if (native_oldPassword != null)
				native_oldPassword.Dispose ();
			if (native_newPassword != null)
				native_newPassword.Dispose ();
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='computeClientServerTimeShiftFromServerTime' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("computeClientServerTimeShiftFromServerTime", "(J)J", "")]
		public static unsafe long ComputeClientServerTimeShiftFromServerTime (long serverTimeInSeconds)
		{
			// The signature (J)J means one long argument and a long result, so this method creates
			// no object references and has nothing to release.
			const string __id = "computeClientServerTimeShiftFromServerTime.(J)J";
			var __args = stackalloc JniArgumentValue [1];
			// The long value goes by value into the single argument slot.
			__args [0] = new JniArgumentValue (serverTimeInSeconds);
			try {
				// InvokeInt64Method returns the Java long directly as a C# long, so no wrapper
				// object is built.
				var __rm = _members.StaticMethods.InvokeInt64Method (__id, __args);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='decrypt' and count(parameter)=5 and parameter[1][@type='byte'] and parameter[2][@type='byte'] and parameter[3][@type='byte[]'] and parameter[4][@type='byte[]'] and parameter[5][@type='byte[]']]"
		[Register ("decrypt", "(BB[B[B[B)Lcom/zenmerex/digipass/sdk/responses/CryptoResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.CryptoResponse Decrypt (sbyte mechanism, sbyte mode, byte[] key, byte[] initialVector, byte[] dataIn)
		{
			// The key, initial vector and input data each get their own Java byte[] copy.
			nint native_key = JNIEnv.NewArray (key);
			nint native_initialVector = JNIEnv.NewArray (initialVector);
			nint native_dataIn = JNIEnv.NewArray (dataIn);
			const string __id = "decrypt.(BB[B[B[B)Lcom/zenmerex/digipass/sdk/responses/CryptoResponse;";
			try {
				var __args = stackalloc JniArgumentValue [5];
				// mechanism and mode travel as Java bytes, which are signed, hence sbyte. Each
				// must lie between -128 and 127.
				__args [0] = new JniArgumentValue (mechanism);
				__args [1] = new JniArgumentValue (mode);
				__args [2] = new JniArgumentValue (native_key);
				__args [3] = new JniArgumentValue (native_initialVector);
				__args [4] = new JniArgumentValue (native_dataIn);
				// Invokes the Java static method, which returns a CryptoResponse object reference.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.CryptoResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// All three arrays are copied back after the call, the key and input data
				// included. Any in-place change the Java method makes to them shows up in the
				// caller's arrays.
				if (key != null) {
					JNIEnv.CopyArray (native_key, key);
					JNIEnv.DeleteLocalRef (native_key);
				}
				if (initialVector != null) {
					JNIEnv.CopyArray (native_initialVector, initialVector);
					JNIEnv.DeleteLocalRef (native_initialVector);
				}
				if (dataIn != null) {
					JNIEnv.CopyArray (native_dataIn, dataIn);
					JNIEnv.DeleteLocalRef (native_dataIn);
				}
				// Only the arrays are kept alive. The two sbyte values were copied into the
				// argument slots and need no tracking.
				GC.KeepAlive (key);
				GC.KeepAlive (initialVector);
				GC.KeepAlive (dataIn);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='decryptSecureChannelMessageBody' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='com.zenmerex.digipass.sdk.models.SecureChannelMessage'] and parameter[4][@type='java.lang.String']]"
		[Register ("decryptSecureChannelMessageBody", "([B[BLcom/zenmerex/digipass/sdk/models/SecureChannelMessage;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/SecureChannelDecryptionResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.SecureChannelDecryptionResponse DecryptSecureChannelMessageBody (byte[] staticVector, byte[] dynamicVector, global::Com.Zenmerex.Digipass.Sdk.Models.SecureChannelMessage secureChannelMessage, string platformFingerprint)
		{
			// The two vectors are copied into Java arrays as in the other methods; the message
			// object is handled differently.
			nint native_staticVector = JNIEnv.NewArray (staticVector);
			nint native_dynamicVector = JNIEnv.NewArray (dynamicVector);
			// The fingerprint is converted to a new java.lang.String local reference and deleted
			// in the finally block.
			nint native_platformFingerprint = JNIEnv.NewString (platformFingerprint);
			const string __id = "decryptSecureChannelMessageBody.([B[BLcom/zenmerex/digipass/sdk/models/SecureChannelMessage;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/SecureChannelDecryptionResponse;";
			try {
				var __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_dynamicVector);
				// A null message is passed as IntPtr.Zero, which Java sees as null. Otherwise the
				// wrapper's existing handle is passed directly. No new reference is created for
				// it, so the finally block deletes nothing for the message and only keeps the
				// wrapper alive so that handle stays valid during the call.
				__args [2] = new JniArgumentValue ((secureChannelMessage == null) ? IntPtr.Zero : ((global::Java.Lang.Object) secureChannelMessage).Handle);
				__args [3] = new JniArgumentValue (native_platformFingerprint);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The result is wrapped as a SecureChannelDecryptionResponse, which takes
				// ownership of the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.SecureChannelDecryptionResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (staticVector != null) {
					JNIEnv.CopyArray (native_staticVector, staticVector);
					JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				// The fingerprint string reference is released without copying back, since strings
				// are immutable on the Java side.
				JNIEnv.DeleteLocalRef (native_platformFingerprint);
				GC.KeepAlive (staticVector);
				GC.KeepAlive (dynamicVector);
				GC.KeepAlive (secureChannelMessage);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='disableApplication' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='int']]"
		[Register ("disableApplication", "([B[BI)Lcom/zenmerex/digipass/sdk/responses/ManageApplicationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.ManageApplicationResponse DisableApplication (byte[] staticVector, byte[] dynamicVector, int cryptoApplicationIndex)
		{
			// Both vectors become Java byte[] copies that are written back afterwards, so the Java
			// method can update them in place.
			nint native_staticVector = JNIEnv.NewArray (staticVector);
			nint native_dynamicVector = JNIEnv.NewArray (dynamicVector);
			// ([B[BI) reads as two byte arrays followed by an int. The int is the application
			// index.
			const string __id = "disableApplication.([B[BI)Lcom/zenmerex/digipass/sdk/responses/ManageApplicationResponse;";
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_dynamicVector);
				// cryptoApplicationIndex is passed by value as a Java int, so nothing has to be
				// released for it.
				__args [2] = new JniArgumentValue (cryptoApplicationIndex);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.ManageApplicationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Each vector is copied back before its reference is deleted. Reversing these two
				// calls would read from a freed reference.
				if (staticVector != null) {
					JNIEnv.CopyArray (native_staticVector, staticVector);
					JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				GC.KeepAlive (staticVector);
				GC.KeepAlive (dynamicVector);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='enableApplication' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='int']]"
		[Register ("enableApplication", "([B[BI)Lcom/zenmerex/digipass/sdk/responses/ManageApplicationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.ManageApplicationResponse EnableApplication (byte[] staticVector, byte[] dynamicVector, int cryptoApplicationIndex)
		{
			// Marshalling is the same as in DisableApplication; only the Java method name in __id
			// differs. Both return a ManageApplicationResponse built the same way.
			nint native_staticVector = JNIEnv.NewArray (staticVector);
			nint native_dynamicVector = JNIEnv.NewArray (dynamicVector);
			const string __id = "enableApplication.([B[BI)Lcom/zenmerex/digipass/sdk/responses/ManageApplicationResponse;";
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_dynamicVector);
				__args [2] = new JniArgumentValue (cryptoApplicationIndex);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned reference is owned by the ManageApplicationResponse wrapper from
				// here on.
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.ManageApplicationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Updated vector contents are written back into the caller's arrays before the
				// references are freed.
				if (staticVector != null) {
					JNIEnv.CopyArray (native_staticVector, staticVector);
					JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				GC.KeepAlive (staticVector);
				GC.KeepAlive (dynamicVector);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='encrypt' and count(parameter)=5 and parameter[1][@type='byte'] and parameter[2][@type='byte'] and parameter[3][@type='byte[]'] and parameter[4][@type='byte[]'] and parameter[5][@type='byte[]']]"
		[Register ("encrypt", "(BB[B[B[B)Lcom/zenmerex/digipass/sdk/responses/CryptoResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.CryptoResponse Encrypt (sbyte mechanism, sbyte mode, byte[] key, byte[] initialVector, byte[] dataIn)
		{
			// Marshalling is the same as in Decrypt apart from the Java method name. Both take
			// mechanism, mode, key, vector and data in that order and return a CryptoResponse.
			nint native_key = JNIEnv.NewArray (key);
			nint native_initialVector = JNIEnv.NewArray (initialVector);
			nint native_dataIn = JNIEnv.NewArray (dataIn);
			const string __id = "encrypt.(BB[B[B[B)Lcom/zenmerex/digipass/sdk/responses/CryptoResponse;";
			try {
				var __args = stackalloc JniArgumentValue [5];
				// The signed byte values fill the first two slots, matching the two leading B
				// entries in the signature.
				__args [0] = new JniArgumentValue (mechanism);
				__args [1] = new JniArgumentValue (mode);
				__args [2] = new JniArgumentValue (native_key);
				__args [3] = new JniArgumentValue (native_initialVector);
				__args [4] = new JniArgumentValue (native_dataIn);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.CryptoResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// As in Decrypt, every non-null array, the input data included, is copied back
				// after the call.
				if (key != null) {
					JNIEnv.CopyArray (native_key, key);
					JNIEnv.DeleteLocalRef (native_key);
				}
				if (initialVector != null) {
					JNIEnv.CopyArray (native_initialVector, initialVector);
					JNIEnv.DeleteLocalRef (native_initialVector);
				}
				if (dataIn != null) {
					JNIEnv.CopyArray (native_dataIn, dataIn);
					JNIEnv.DeleteLocalRef (native_dataIn);
				}
				GC.KeepAlive (key);
				GC.KeepAlive (initialVector);
				GC.KeepAlive (dataIn);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='generateDerivationCode' and count(parameter)=7 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='java.lang.CharSequence'] and parameter[4][@type='long'] and parameter[5][@type='int'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String']]"
		[Register ("generateDerivationCode", "([B[BLjava/lang/CharSequence;JILjava/lang/String;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerateDerivationCodeResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerateDerivationCodeResponse GenerateDerivationCode (byte[] staticVector, byte[] dynamicVector, global::Java.Lang.ICharSequence password, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint, string challenge)
		{
			// The two vectors are copied into Java arrays and written back in the finally block.
			nint native_staticVector = JNIEnv.NewArray (staticVector);
			nint native_dynamicVector = JNIEnv.NewArray (dynamicVector);
			// The password goes over as a CharSequence reference and is not copied back.
			nint native_password = CharSequence.ToLocalJniHandle (password);
			nint native_platformFingerprint = JNIEnv.NewString (platformFingerprint);
			nint native_challenge = JNIEnv.NewString (challenge);
			const string __id = "generateDerivationCode.([B[BLjava/lang/CharSequence;JILjava/lang/String;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerateDerivationCodeResponse;";
			try {
				var __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_dynamicVector);
				__args [2] = new JniArgumentValue (native_password);
				// The time shift is passed as a 64-bit Java long. A value returned by
				// ComputeClientServerTimeShiftFromServerTime has the same type and can be passed
				// unchanged.
				__args [3] = new JniArgumentValue (clientServerTimeShift);
				__args [4] = new JniArgumentValue (cryptoApplicationIndex);
				__args [5] = new JniArgumentValue (native_platformFingerprint);
				__args [6] = new JniArgumentValue (native_challenge);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerateDerivationCodeResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The vectors are copied back so that state the Java side changed during
				// generation reaches the caller's arrays.
				if (staticVector != null) {
					JNIEnv.CopyArray (native_staticVector, staticVector);
					JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				// The password, fingerprint and challenge references are deleted without any copy
				// back.
				JNIEnv.DeleteLocalRef (native_password);
				JNIEnv.DeleteLocalRef (native_platformFingerprint);
				JNIEnv.DeleteLocalRef (native_challenge);
				GC.KeepAlive (staticVector);
				GC.KeepAlive (dynamicVector);
				GC.KeepAlive (password);
			}
		}

		/// <summary>
		/// Same wrapping pattern as the ChangePasswordWithFingerprint string overload, with only
		/// the password converted. The fingerprint and challenge stay C# strings and are converted
		/// inside the overload above.
		/// </summary>
		public static global::Com.Zenmerex.Digipass.Sdk.Responses.GenerateDerivationCodeResponse GenerateDerivationCode (byte[] staticVector, byte[] dynamicVector, string password, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint, string challenge)
		{
			var native_password = password == null ? null : new global::Java.Lang.String (password);
			global::Com.Zenmerex.Digipass.Sdk.Responses.GenerateDerivationCodeResponse __ret = GenerateDerivationCode (staticVector, dynamicVector, native_password, clientServerTimeShift, cryptoApplicationIndex, platformFingerprint, challenge);
			// The Java string wrapper is disposed once the forwarded call has returned.
			if (native_password != null)
				native_password.Dispose ();
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='generateDerivationCodeWithBytePassword' and count(parameter)=8 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='byte[]'] and parameter[4][@type='int'] and parameter[5][@type='long'] and parameter[6][@type='int'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='java.lang.String']]"
		[Register ("generateDerivationCodeWithBytePassword", "([B[B[BIJILjava/lang/String;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerateDerivationCodeResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerateDerivationCodeResponse GenerateDerivationCodeWithBytePassword (byte[] staticVector, byte[] dynamicVector, byte[] password, int passwordAsStringLength, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint, string challenge)
		{
			// Vectors are marshalled as in GenerateDerivationCode; the password is handled
			// differently.
			nint native_staticVector = JNIEnv.NewArray (staticVector);
			nint native_dynamicVector = JNIEnv.NewArray (dynamicVector);
			// Here the password is a byte array rather than a character sequence. It is copied
			// into a Java byte[] and, unlike the CharSequence forms, copied back after the call.
			nint native_password = JNIEnv.NewArray (password);
			nint native_platformFingerprint = JNIEnv.NewString (platformFingerprint);
			nint native_challenge = JNIEnv.NewString (challenge);
			// The signature ([B[B[BIJI...) lists three byte arrays, then the int length, the long
			// time shift and the int index, then two strings.
			const string __id = "generateDerivationCodeWithBytePassword.([B[B[BIJILjava/lang/String;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerateDerivationCodeResponse;";
			try {
				var __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_dynamicVector);
				__args [2] = new JniArgumentValue (native_password);
				// passwordAsStringLength is passed separately as an int. The code does not derive
				// it from password.Length, so the caller supplies it.
				__args [3] = new JniArgumentValue (passwordAsStringLength);
				__args [4] = new JniArgumentValue (clientServerTimeShift);
				__args [5] = new JniArgumentValue (cryptoApplicationIndex);
				__args [6] = new JniArgumentValue (native_platformFingerprint);
				__args [7] = new JniArgumentValue (native_challenge);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerateDerivationCodeResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (staticVector != null) {
					JNIEnv.CopyArray (native_staticVector, staticVector);
					JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				// The password array gets the same copy-back-then-delete treatment as the vectors,
				// so its contents after the call reflect whatever the Java side left in it.
				if (password != null) {
					JNIEnv.CopyArray (native_password, password);
					JNIEnv.DeleteLocalRef (native_password);
				}
				JNIEnv.DeleteLocalRef (native_platformFingerprint);
				JNIEnv.DeleteLocalRef (native_challenge);
				GC.KeepAlive (staticVector);
				GC.KeepAlive (dynamicVector);
				// The password array is kept alive along with the vectors until the Java call and
				// copy-back are done.
				GC.KeepAlive (password);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='generateDerivationCodeWithKey' and count(parameter)=7 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='byte[]'] and parameter[4][@type='long'] and parameter[5][@type='int'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String']]"
		[Register ("generateDerivationCodeWithKey", "([B[B[BJILjava/lang/String;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerateDerivationCodeResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerateDerivationCodeResponse GenerateDerivationCodeWithKey (byte[] staticVector, byte[] dynamicVector, byte[] encryptionKey, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint, string challenge)
		{
			// Same layout as GenerateDerivationCode, with a byte-array encryption key in place of
			// the password.
			nint native_staticVector = JNIEnv.NewArray (staticVector);
			nint native_dynamicVector = JNIEnv.NewArray (dynamicVector);
			// The encryption key is copied into its own Java byte[].
			nint native_encryptionKey = JNIEnv.NewArray (encryptionKey);
			nint native_platformFingerprint = JNIEnv.NewString (platformFingerprint);
			nint native_challenge = JNIEnv.NewString (challenge);
			const string __id = "generateDerivationCodeWithKey.([B[B[BJILjava/lang/String;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerateDerivationCodeResponse;";
			try {
				var __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_dynamicVector);
				__args [2] = new JniArgumentValue (native_encryptionKey);
				__args [3] = new JniArgumentValue (clientServerTimeShift);
				__args [4] = new JniArgumentValue (cryptoApplicationIndex);
				__args [5] = new JniArgumentValue (native_platformFingerprint);
				// The challenge is last here, after the fingerprint, matching the two trailing
				// String entries in the signature.
				__args [6] = new JniArgumentValue (native_challenge);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerateDerivationCodeResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (staticVector != null) {
					JNIEnv.CopyArray (native_staticVector, staticVector);
					JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				// The key array is written back into the caller's array before its reference is
				// freed, like the vectors.
				if (encryptionKey != null) {
					JNIEnv.CopyArray (native_encryptionKey, encryptionKey);
					JNIEnv.DeleteLocalRef (native_encryptionKey);
				}
				JNIEnv.DeleteLocalRef (native_platformFingerprint);
				JNIEnv.DeleteLocalRef (native_challenge);
				GC.KeepAlive (staticVector);
				GC.KeepAlive (dynamicVector);
				GC.KeepAlive (encryptionKey);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='generateResponseFromChallenge' and count(parameter)=7 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.CharSequence'] and parameter[5][@type='long'] and parameter[6][@type='int'] and parameter[7][@type='java.lang.String']]"
		[Register ("generateResponseFromChallenge", "([B[BLjava/lang/String;Ljava/lang/CharSequence;JILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateResponseFromChallenge (byte[] staticVector, byte[] dynamicVector, string challenge, global::Java.Lang.ICharSequence password, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint)
		{
			// Vectors are marshalled first, followed by two strings and the password reference.
			nint native_staticVector = JNIEnv.NewArray (staticVector);
			nint native_dynamicVector = JNIEnv.NewArray (dynamicVector);
			// The challenge is a plain java.lang.String here and comes before the password. This
			// order differs from GenerateDerivationCode, where the password precedes the two
			// strings.
			nint native_challenge = JNIEnv.NewString (challenge);
			nint native_password = CharSequence.ToLocalJniHandle (password);
			nint native_platformFingerprint = JNIEnv.NewString (platformFingerprint);
			// The return type after the closing parenthesis is GenerationResponse rather than the
			// derivation response used above.
			const string __id = "generateResponseFromChallenge.([B[BLjava/lang/String;Ljava/lang/CharSequence;JILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
			try {
				var __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_dynamicVector);
				__args [2] = new JniArgumentValue (native_challenge);
				// The password handle from ToLocalJniHandle fills the fourth slot, matching the
				// CharSequence entry in the signature.
				__args [3] = new JniArgumentValue (native_password);
				__args [4] = new JniArgumentValue (clientServerTimeShift);
				__args [5] = new JniArgumentValue (cryptoApplicationIndex);
				__args [6] = new JniArgumentValue (native_platformFingerprint);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (staticVector != null) {
					JNIEnv.CopyArray (native_staticVector, staticVector);
					JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				// The challenge, password and fingerprint references are released without copy
				// back.
				JNIEnv.DeleteLocalRef (native_challenge);
				JNIEnv.DeleteLocalRef (native_password);
				JNIEnv.DeleteLocalRef (native_platformFingerprint);
				GC.KeepAlive (staticVector);
				GC.KeepAlive (dynamicVector);
				GC.KeepAlive (password);
			}
		}

		/// <summary>
		/// The string-password overload wraps only the password and forwards the rest unchanged.
		/// </summary>
		public static global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateResponseFromChallenge (byte[] staticVector, byte[] dynamicVector, string challenge, string password, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint)
		{
			var native_password = password == null ? null : new global::Java.Lang.String (password);
			global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse __ret = GenerateResponseFromChallenge (staticVector, dynamicVector, challenge, native_password, clientServerTimeShift, cryptoApplicationIndex, platformFingerprint);
			// Disposal releases the temporary Java string once the response has been obtained.
			if (native_password != null)
				native_password.Dispose ();
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='generateResponseFromChallengeES' and count(parameter)=8 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.CharSequence'] and parameter[5][@type='long'] and parameter[6][@type='int'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='java.lang.String']]"
		[Register ("generateResponseFromChallengeES", "([B[BLjava/lang/String;Ljava/lang/CharSequence;JILjava/lang/String;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateResponseFromChallengeES (byte[] staticVector, byte[] dynamicVector, string challenge, global::Java.Lang.ICharSequence password, long clientServerTimeShift, int cryptoApplicationIndex, string serverPublicKey, string platformFingerprint)
		{
			// Same marshalling as GenerateResponseFromChallenge, plus one more string.
			nint native_staticVector = JNIEnv.NewArray (staticVector);
			nint native_dynamicVector = JNIEnv.NewArray (dynamicVector);
			nint native_challenge = JNIEnv.NewString (challenge);
			nint native_password = CharSequence.ToLocalJniHandle (password);
			// serverPublicKey is passed as a java.lang.String in slot 7, before the fingerprint.
			// This is the only difference from GenerateResponseFromChallenge's parameter list.
			nint native_serverPublicKey = JNIEnv.NewString (serverPublicKey);
			nint native_platformFingerprint = JNIEnv.NewString (platformFingerprint);
			const string __id = "generateResponseFromChallengeES.([B[BLjava/lang/String;Ljava/lang/CharSequence;JILjava/lang/String;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
			try {
				// Eight slots, one for each Java parameter in the signature's order.
				var __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_dynamicVector);
				__args [2] = new JniArgumentValue (native_challenge);
				__args [3] = new JniArgumentValue (native_password);
				__args [4] = new JniArgumentValue (clientServerTimeShift);
				__args [5] = new JniArgumentValue (cryptoApplicationIndex);
				__args [6] = new JniArgumentValue (native_serverPublicKey);
				__args [7] = new JniArgumentValue (native_platformFingerprint);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (staticVector != null) {
					JNIEnv.CopyArray (native_staticVector, staticVector);
					JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				// All four string-like references, the server key included, are deleted here.
				JNIEnv.DeleteLocalRef (native_challenge);
				JNIEnv.DeleteLocalRef (native_password);
				JNIEnv.DeleteLocalRef (native_serverPublicKey);
				JNIEnv.DeleteLocalRef (native_platformFingerprint);
				GC.KeepAlive (staticVector);
				GC.KeepAlive (dynamicVector);
				GC.KeepAlive (password);
			}
		}

		/// <summary>
		/// Only the password is wrapped. The challenge, server key and fingerprint reach the
		/// overload above as C# strings.
		/// </summary>
		public static global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateResponseFromChallengeES (byte[] staticVector, byte[] dynamicVector, string challenge, string password, long clientServerTimeShift, int cryptoApplicationIndex, string serverPublicKey, string platformFingerprint)
		{
			var native_password = password == null ? null : new global::Java.Lang.String (password);
			global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse __ret = GenerateResponseFromChallengeES (staticVector, dynamicVector, challenge, native_password, clientServerTimeShift, cryptoApplicationIndex, serverPublicKey, platformFingerprint);
			// The temporary Java string is disposed after the forwarded call returns; an exception
			// from that call skips this step.
			if (native_password != null)
				native_password.Dispose ();
			return __ret;
		}
	}
}
