/*
 * Binds a set of static Java methods that produce responses and signatures from a pair of byte
 * vectors, so C# code can call them through JNI. Each bound method turns its managed arguments
 * into Java arrays, Java strings or existing object handles. It packs them in descriptor order
 * into a stack-allocated argument block and invokes the Java method, looked up by name and
 * signature through the class's static member table. The returned local reference is handed to a
 * managed wrapper, and a finally block copies Java arrays back into the caller's arrays, deletes
 * the local references it created and keeps the managed arguments alive until the call ends.
 * Overloads that take a plain string password wrap it as a Java string, delegate to the char
 * sequence version and then dispose the wrapper.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Digipass.Sdk {
	public sealed partial class DigipassSDK : global::Java.Lang.Object {
		/// <summary>
		/// Calls the Java static method whose name and JNI signature appear in the attribute, which
		/// ties this managed method to that Java method. It passes two byte vectors, a char
		/// sequence password, a time shift, an application index, a fingerprint string and a
		/// one-byte score, and returns the wrapped Java response.
		/// </summary>
		[Register ("generateResponseOnlyWithScore", "([B[BLjava/lang/CharSequence;JILjava/lang/String;B)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateResponseOnlyWithScore (byte[] staticVector, byte[] dynamicVector, global::Java.Lang.ICharSequence password, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint, sbyte score)
		{
			// The key is the Java method name, a dot, then its JNI descriptor, and
			// InvokeObjectMethod uses it to find the static method, so it must match the Java
			// declaration exactly or the lookup fails at call time. Read left to right, the
			// descriptor is [B, [B, CharSequence, J (long), I (int), String, B (byte): seven
			// parameters, with a GenerationResponse result.
			const string __id = "generateResponseOnlyWithScore.([B[BLjava/lang/CharSequence;JILjava/lang/String;B)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
			// NewArray copies the managed bytes into a new Java byte array and returns a local
			// reference to it, so the Java method works on that copy, not on the managed array
			// itself.
			IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
			IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			// ToLocalJniHandle accepts any ICharSequence, so callers can pass a Java string or
			// another char sequence implementation.
			IntPtr native_password = CharSequence.ToLocalJniHandle (password);
			// The fingerprint becomes a new Java string, and each local reference created before
			// the try is released in the finally block.
			IntPtr native_platformFingerprint = JNIEnv.NewString (platformFingerprint);
			try {
				// Seven slots, one per parameter in the descriptor. JNI passes arguments by
				// position, so slot order must follow the descriptor order exactly or Java
				// receives values of the wrong type.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_dynamicVector);
				__args [2] = new JniArgumentValue (native_password);
				// The long fills the descriptor's J and the int its I. Both go by value, with no
				// handle to create or release.
				__args [3] = new JniArgumentValue (clientServerTimeShift);
				__args [4] = new JniArgumentValue (cryptoApplicationIndex);
				__args [5] = new JniArgumentValue (native_platformFingerprint);
				// The C# sbyte is passed as the Java byte named by the descriptor's final B, so
				// the score can range from -128 to 127.
				__args [6] = new JniArgumentValue (score);
				// If the Java method throws, the finally block still runs before the exception
				// leaves this method, so references are released on both paths.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef makes the managed wrapper take over the returned local
				// reference, which is why the finally block never deletes it. The null-forgiving
				// operator only silences a nullable warning and does no check.
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// For each array that was non-null, CopyArray writes the Java array's current
				// contents back into the managed array, so any change the Java method made to a
				// vector reaches the caller, and only then is the local reference deleted.
				if (staticVector != null) {
					if (staticVector != null) global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
					JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					if (dynamicVector != null) global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				// Local references are a limited per-thread JNI resource. Deleting them here keeps
				// repeated calls from a long-lived native thread from filling the table.
				JNIEnv.DeleteLocalRef (native_password);
				JNIEnv.DeleteLocalRef (native_platformFingerprint);
				// KeepAlive holds the managed arguments reachable up to this point, so the
				// collector cannot finalize a wrapper, such as the password's, whose handle Java
				// was using during the call.
				GC.KeepAlive (staticVector);
				GC.KeepAlive (dynamicVector);
				GC.KeepAlive (password);
			}
		}

		/// <summary>
		/// Convenience overload for a plain string password: it wraps the string in a Java string,
		/// delegates to the ICharSequence overload above, then disposes the wrapper to release its
		/// Java reference. A null password stays null and is passed through as a null char
		/// sequence.
		/// </summary>
		public static global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateResponseOnlyWithScore (byte[] staticVector, byte[] dynamicVector, string password, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint, sbyte score)
		{
			// The Java string wrapper implements ICharSequence, which is what lets it go to the
			// overload taking a char sequence.
			global::Java.Lang.String native_password = password == null ? null : new global::Java.Lang.String (password);
			global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse __ret = GenerateResponseOnlyWithScore (staticVector, dynamicVector, native_password, clientServerTimeShift, cryptoApplicationIndex, platformFingerprint, score);
			// The response is already held in __ret, and disposing the wrapper comes only after
			// the call that used its handle has returned.
			native_password?.Dispose ();
			return __ret;
		}

		/// <summary>
		/// Same flow as the score overload, but the password arrives as a byte array with a
		/// separate length. That gives eight parameters: [B, [B, [B, I, J, I, String, B.
		/// </summary>
		[Register ("generateResponseOnlyWithScoreAndBytePassword", "([B[B[BIJILjava/lang/String;B)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateResponseOnlyWithScoreAndBytePassword (byte[] staticVector, byte[] dynamicVector, byte[] password, int passwordAsStringLength, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint, sbyte score)
		{
			const string __id = "generateResponseOnlyWithScoreAndBytePassword.([B[B[BIJILjava/lang/String;B)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
			IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
			IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			// The password bytes get their own Java array. Like the vectors, it is copied back
			// into the managed array and released in the finally block.
			IntPtr native_password = global::Android.Runtime.JNIEnv.NewArray (password);
			IntPtr native_platformFingerprint = JNIEnv.NewString (platformFingerprint);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_dynamicVector);
				__args [2] = new JniArgumentValue (native_password);
				// The length goes as a separate int right after the password array; this wrapper
				// does not compare it with password.Length.
				__args [3] = new JniArgumentValue (passwordAsStringLength);
				__args [4] = new JniArgumentValue (clientServerTimeShift);
				__args [5] = new JniArgumentValue (cryptoApplicationIndex);
				__args [6] = new JniArgumentValue (native_platformFingerprint);
				__args [7] = new JniArgumentValue (score);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				if (staticVector != null) {
					if (staticVector != null) global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
					JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					if (dynamicVector != null) global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				// The password array follows the same rule as the vectors: copy back, then delete,
				// and only when the managed array is non-null.
				if (password != null) {
					if (password != null) global::Android.Runtime.JNIEnv.CopyArray (native_password, password);
					JNIEnv.DeleteLocalRef (native_password);
				}
				JNIEnv.DeleteLocalRef (native_platformFingerprint);
				GC.KeepAlive (staticVector);
				GC.KeepAlive (dynamicVector);
				GC.KeepAlive (password);
			}
		}

		/// <summary>
		/// Returns a SecureChannelGenerateResponse instead of a GenerationResponse. It takes two
		/// vectors, a message body string, a one-byte protection type and a fingerprint, five
		/// parameters in all.
		/// </summary>
		[Register ("generateSecureChannelInformationMessage", "([B[BLjava/lang/String;BLjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/SecureChannelGenerateResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.SecureChannelGenerateResponse GenerateSecureChannelInformationMessage (byte[] staticVector, byte[] dynamicVector, string secureChannelMessageBody, sbyte protectionType, string platformFingerprint)
		{
			const string __id = "generateSecureChannelInformationMessage.([B[BLjava/lang/String;BLjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/SecureChannelGenerateResponse;";
			IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
			IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			// Both strings become Java strings. The only arrays here are the two vectors, so only
			// those are copied back afterwards.
			IntPtr native_secureChannelMessageBody = JNIEnv.NewString (secureChannelMessageBody);
			IntPtr native_platformFingerprint = JNIEnv.NewString (platformFingerprint);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_dynamicVector);
				__args [2] = new JniArgumentValue (native_secureChannelMessageBody);
				// protectionType is passed as the Java byte B at slot three, between the message
				// body and the fingerprint, as the descriptor orders them.
				__args [3] = new JniArgumentValue (protectionType);
				__args [4] = new JniArgumentValue (native_platformFingerprint);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.SecureChannelGenerateResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				if (staticVector != null) {
					if (staticVector != null) global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
					JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					if (dynamicVector != null) global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				// The string references are deleted without a guard, unlike the array references,
				// which are released only when the managed array is non-null.
				JNIEnv.DeleteLocalRef (native_secureChannelMessageBody);
				JNIEnv.DeleteLocalRef (native_platformFingerprint);
				GC.KeepAlive (staticVector);
				GC.KeepAlive (dynamicVector);
			}
		}

		/// <summary>
		/// Adds an array of data field strings between the vectors and the password. The
		/// descriptor's [Ljava/lang/String; maps the C# string[] to a Java String[].
		/// </summary>
		[Register ("generateSignature", "([B[B[Ljava/lang/String;Ljava/lang/CharSequence;JILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateSignature (byte[] staticVector, byte[] dynamicVector, string[] dataFields, global::Java.Lang.ICharSequence password, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint)
		{
			const string __id = "generateSignature.([B[B[Ljava/lang/String;Ljava/lang/CharSequence;JILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
			IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
			IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			// NewArray with a string[] builds a Java String array holding a Java string for each
			// element.
			IntPtr native_dataFields = global::Android.Runtime.JNIEnv.NewArray (dataFields);
			IntPtr native_password = CharSequence.ToLocalJniHandle (password);
			IntPtr native_platformFingerprint = JNIEnv.NewString (platformFingerprint);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_dynamicVector);
				__args [2] = new JniArgumentValue (native_dataFields);
				__args [3] = new JniArgumentValue (native_password);
				__args [4] = new JniArgumentValue (clientServerTimeShift);
				__args [5] = new JniArgumentValue (cryptoApplicationIndex);
				__args [6] = new JniArgumentValue (native_platformFingerprint);
				// As in the other methods, the seven slots above follow the descriptor: vectors,
				// data fields, password, long, int, fingerprint.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				if (staticVector != null) {
					if (staticVector != null) global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
					JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					if (dynamicVector != null) global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				// CopyArray reads each Java element back into the managed array, so dataFields
				// afterwards holds whatever the Java array held when the call ended.
				if (dataFields != null) {
					if (dataFields != null) global::Android.Runtime.JNIEnv.CopyArray (native_dataFields, dataFields);
					JNIEnv.DeleteLocalRef (native_dataFields);
				}
				JNIEnv.DeleteLocalRef (native_password);
				JNIEnv.DeleteLocalRef (native_platformFingerprint);
				GC.KeepAlive (staticVector);
				GC.KeepAlive (dynamicVector);
				GC.KeepAlive (dataFields);
				GC.KeepAlive (password);
			}
		}

		/// <summary>
		/// String-password overload of GenerateSignature, working like the score overload: wrap the
		/// password, delegate, then dispose the wrapper.
		/// </summary>
		public static global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateSignature (byte[] staticVector, byte[] dynamicVector, string[] dataFields, string password, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint)
		{
			global::Java.Lang.String native_password = password == null ? null : new global::Java.Lang.String (password);
			global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse __ret = GenerateSignature (staticVector, dynamicVector, dataFields, native_password, clientServerTimeShift, cryptoApplicationIndex, platformFingerprint);
			native_password?.Dispose ();
			return __ret;
		}

		/// <summary>
		/// Same arguments as GenerateSignature plus a server public key string placed before the
		/// fingerprint, giving eight parameters.
		/// </summary>
		[Register ("generateSignatureES", "([B[B[Ljava/lang/String;Ljava/lang/CharSequence;JILjava/lang/String;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateSignatureES (byte[] staticVector, byte[] dynamicVector, string[] dataFields, global::Java.Lang.ICharSequence password, long clientServerTimeShift, int cryptoApplicationIndex, string serverPublicKey, string platformFingerprint)
		{
			const string __id = "generateSignatureES.([B[B[Ljava/lang/String;Ljava/lang/CharSequence;JILjava/lang/String;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
			IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
			IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			IntPtr native_dataFields = global::Android.Runtime.JNIEnv.NewArray (dataFields);
			IntPtr native_password = CharSequence.ToLocalJniHandle (password);
			// Two string references are made here, for the key and the fingerprint, and both are
			// deleted in the finally block.
			IntPtr native_serverPublicKey = JNIEnv.NewString (serverPublicKey);
			IntPtr native_platformFingerprint = JNIEnv.NewString (platformFingerprint);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_dynamicVector);
				__args [2] = new JniArgumentValue (native_dataFields);
				__args [3] = new JniArgumentValue (native_password);
				__args [4] = new JniArgumentValue (clientServerTimeShift);
				__args [5] = new JniArgumentValue (cryptoApplicationIndex);
				// The key sits at slot six and the fingerprint at slot seven. Both are Java
				// strings, so a swap would still match the signature, and only the order here
				// keeps them right.
				__args [6] = new JniArgumentValue (native_serverPublicKey);
				__args [7] = new JniArgumentValue (native_platformFingerprint);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				if (staticVector != null) {
					if (staticVector != null) global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
					JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					if (dynamicVector != null) global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				if (dataFields != null) {
					if (dataFields != null) global::Android.Runtime.JNIEnv.CopyArray (native_dataFields, dataFields);
					JNIEnv.DeleteLocalRef (native_dataFields);
				}
				JNIEnv.DeleteLocalRef (native_password);
				JNIEnv.DeleteLocalRef (native_serverPublicKey);
				JNIEnv.DeleteLocalRef (native_platformFingerprint);
				GC.KeepAlive (staticVector);
				GC.KeepAlive (dynamicVector);
				GC.KeepAlive (dataFields);
				GC.KeepAlive (password);
			}
		}

		/// <summary>
		/// String-password overload of GenerateSignatureES: wraps the password, delegates with the
		/// key and fingerprint in the same order, then disposes the wrapper.
		/// </summary>
		public static global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateSignatureES (byte[] staticVector, byte[] dynamicVector, string[] dataFields, string password, long clientServerTimeShift, int cryptoApplicationIndex, string serverPublicKey, string platformFingerprint)
		{
			global::Java.Lang.String native_password = password == null ? null : new global::Java.Lang.String (password);
			global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse __ret = GenerateSignatureES (staticVector, dynamicVector, dataFields, native_password, clientServerTimeShift, cryptoApplicationIndex, serverPublicKey, platformFingerprint);
			native_password?.Dispose ();
			return __ret;
		}

		/// <summary>
		/// Takes a byte array encryption key in place of a char sequence password. All four array
		/// arguments, vectors, data fields and key, are copied back and released afterwards.
		/// </summary>
		[Register ("generateSignatureESWithKey", "([B[B[Ljava/lang/String;[BJILjava/lang/String;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateSignatureESWithKey (byte[] staticVector, byte[] dynamicVector, string[] dataFields, byte[] encryptionKey, long clientServerTimeShift, int cryptoApplicationIndex, string serverPublicKey, string platformFingerprint)
		{
			const string __id = "generateSignatureESWithKey.([B[B[Ljava/lang/String;[BJILjava/lang/String;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
			IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
			IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			IntPtr native_dataFields = global::Android.Runtime.JNIEnv.NewArray (dataFields);
			// The key bytes are copied into a Java array like the vectors, and the managed key
			// array receives the Java array's contents back in the finally block.
			IntPtr native_encryptionKey = global::Android.Runtime.JNIEnv.NewArray (encryptionKey);
			IntPtr native_serverPublicKey = JNIEnv.NewString (serverPublicKey);
			IntPtr native_platformFingerprint = JNIEnv.NewString (platformFingerprint);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_dynamicVector);
				__args [2] = new JniArgumentValue (native_dataFields);
				__args [3] = new JniArgumentValue (native_encryptionKey);
				__args [4] = new JniArgumentValue (clientServerTimeShift);
				__args [5] = new JniArgumentValue (cryptoApplicationIndex);
				__args [6] = new JniArgumentValue (native_serverPublicKey);
				__args [7] = new JniArgumentValue (native_platformFingerprint);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				if (staticVector != null) {
					if (staticVector != null) global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
					JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					if (dynamicVector != null) global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				if (dataFields != null) {
					if (dataFields != null) global::Android.Runtime.JNIEnv.CopyArray (native_dataFields, dataFields);
					JNIEnv.DeleteLocalRef (native_dataFields);
				}
				if (encryptionKey != null) {
					if (encryptionKey != null) global::Android.Runtime.JNIEnv.CopyArray (native_encryptionKey, encryptionKey);
					JNIEnv.DeleteLocalRef (native_encryptionKey);
				}
				JNIEnv.DeleteLocalRef (native_serverPublicKey);
				JNIEnv.DeleteLocalRef (native_platformFingerprint);
				GC.KeepAlive (staticVector);
				GC.KeepAlive (dynamicVector);
				GC.KeepAlive (dataFields);
				GC.KeepAlive (encryptionKey);
			}
		}

		/// <summary>
		/// Takes a SecureChannelMessage instead of data fields. The message is already a Java
		/// object, so it goes by its existing handle rather than through a new local reference.
		/// </summary>
		[Register ("generateSignatureFromSecureChannelMessage", "([B[BLcom/zenmerex/digipass/sdk/models/SecureChannelMessage;Ljava/lang/CharSequence;JILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateSignatureFromSecureChannelMessage (byte[] staticVector, byte[] dynamicVector, global::Com.Zenmerex.Digipass.Sdk.Models.SecureChannelMessage secureChannelMessage, global::Java.Lang.ICharSequence password, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint)
		{
			const string __id = "generateSignatureFromSecureChannelMessage.([B[BLcom/zenmerex/digipass/sdk/models/SecureChannelMessage;Ljava/lang/CharSequence;JILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
			IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
			IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			IntPtr native_password = CharSequence.ToLocalJniHandle (password);
			IntPtr native_platformFingerprint = JNIEnv.NewString (platformFingerprint);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_dynamicVector);
				// A null message becomes IntPtr.Zero, a Java null; otherwise its Handle goes
				// directly. Since no reference is created for it, none is deleted in the finally
				// block.
				__args [2] = new JniArgumentValue ((secureChannelMessage == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) secureChannelMessage).Handle);
				__args [3] = new JniArgumentValue (native_password);
				__args [4] = new JniArgumentValue (clientServerTimeShift);
				__args [5] = new JniArgumentValue (cryptoApplicationIndex);
				__args [6] = new JniArgumentValue (native_platformFingerprint);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				if (staticVector != null) {
					if (staticVector != null) global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
					JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					if (dynamicVector != null) global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				JNIEnv.DeleteLocalRef (native_password);
				JNIEnv.DeleteLocalRef (native_platformFingerprint);
				GC.KeepAlive (staticVector);
				GC.KeepAlive (dynamicVector);
				// KeepAlive on the message keeps its wrapper, and so its handle, valid for the
				// whole call.
				GC.KeepAlive (secureChannelMessage);
				GC.KeepAlive (password);
			}
		}

		/// <summary>
		/// String-password overload: wraps the password, delegates to the ICharSequence version
		/// with the same message, then disposes the wrapper.
		/// </summary>
		public static global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateSignatureFromSecureChannelMessage (byte[] staticVector, byte[] dynamicVector, global::Com.Zenmerex.Digipass.Sdk.Models.SecureChannelMessage secureChannelMessage, string password, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint)
		{
			global::Java.Lang.String native_password = password == null ? null : new global::Java.Lang.String (password);
			global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse __ret = GenerateSignatureFromSecureChannelMessage (staticVector, dynamicVector, secureChannelMessage, native_password, clientServerTimeShift, cryptoApplicationIndex, platformFingerprint);
			native_password?.Dispose ();
			return __ret;
		}

		/// <summary>
		/// Combines the message handle with a byte array password and its separate length, eight
		/// parameters: [B, [B, SecureChannelMessage, [B, I, J, I, String.
		/// </summary>
		[Register ("generateSignatureFromSecureChannelMessageWithBytePassword", "([B[BLcom/zenmerex/digipass/sdk/models/SecureChannelMessage;[BIJILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateSignatureFromSecureChannelMessageWithBytePassword (byte[] staticVector, byte[] dynamicVector, global::Com.Zenmerex.Digipass.Sdk.Models.SecureChannelMessage secureChannelMessage, byte[] password, int passwordAsStringLength, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint)
		{
			const string __id = "generateSignatureFromSecureChannelMessageWithBytePassword.([B[BLcom/zenmerex/digipass/sdk/models/SecureChannelMessage;[BIJILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
			IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
			IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			IntPtr native_password = global::Android.Runtime.JNIEnv.NewArray (password);
			IntPtr native_platformFingerprint = JNIEnv.NewString (platformFingerprint);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_dynamicVector);
				__args [2] = new JniArgumentValue ((secureChannelMessage == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) secureChannelMessage).Handle);
				__args [3] = new JniArgumentValue (native_password);
				// The length follows the password array, in the same position as in
				// GenerateResponseOnlyWithScoreAndBytePassword.
				__args [4] = new JniArgumentValue (passwordAsStringLength);
				__args [5] = new JniArgumentValue (clientServerTimeShift);
				__args [6] = new JniArgumentValue (cryptoApplicationIndex);
				__args [7] = new JniArgumentValue (native_platformFingerprint);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				if (staticVector != null) {
					if (staticVector != null) global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
					JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					if (dynamicVector != null) global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				if (password != null) {
					if (password != null) global::Android.Runtime.JNIEnv.CopyArray (native_password, password);
					JNIEnv.DeleteLocalRef (native_password);
				}
				JNIEnv.DeleteLocalRef (native_platformFingerprint);
				GC.KeepAlive (staticVector);
				GC.KeepAlive (dynamicVector);
				GC.KeepAlive (secureChannelMessage);
				GC.KeepAlive (password);
			}
		}

		/// <summary>
		/// Same as the message-based signature methods, but with a byte array encryption key in
		/// place of a password, seven parameters in all.
		/// </summary>
		[Register ("generateSignatureFromSecureChannelMessageWithKey", "([B[BLcom/zenmerex/digipass/sdk/models/SecureChannelMessage;[BJILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateSignatureFromSecureChannelMessageWithKey (byte[] staticVector, byte[] dynamicVector, global::Com.Zenmerex.Digipass.Sdk.Models.SecureChannelMessage secureChannelMessage, byte[] encryptionKey, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint)
		{
			const string __id = "generateSignatureFromSecureChannelMessageWithKey.([B[BLcom/zenmerex/digipass/sdk/models/SecureChannelMessage;[BJILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
			IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
			IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			IntPtr native_encryptionKey = global::Android.Runtime.JNIEnv.NewArray (encryptionKey);
			IntPtr native_platformFingerprint = JNIEnv.NewString (platformFingerprint);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_dynamicVector);
				// The message is passed by handle, or as IntPtr.Zero when null, exactly as in the
				// two methods above.
				__args [2] = new JniArgumentValue ((secureChannelMessage == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) secureChannelMessage).Handle);
				__args [3] = new JniArgumentValue (native_encryptionKey);
				__args [4] = new JniArgumentValue (clientServerTimeShift);
				__args [5] = new JniArgumentValue (cryptoApplicationIndex);
				__args [6] = new JniArgumentValue (native_platformFingerprint);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				if (staticVector != null) {
					if (staticVector != null) global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
					JNIEnv.DeleteLocalRef (native_staticVector);
				}
				if (dynamicVector != null) {
					if (dynamicVector != null) global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				// The key array is copied back and released only when non-null; the message handle
				// needs no release.
				if (encryptionKey != null) {
					if (encryptionKey != null) global::Android.Runtime.JNIEnv.CopyArray (native_encryptionKey, encryptionKey);
					JNIEnv.DeleteLocalRef (native_encryptionKey);
				}
				JNIEnv.DeleteLocalRef (native_platformFingerprint);
				GC.KeepAlive (staticVector);
				GC.KeepAlive (dynamicVector);
				GC.KeepAlive (secureChannelMessage);
				GC.KeepAlive (encryptionKey);
			}
		}
	}
}
