/*
 * Exposes a set of static Java methods to .NET. Each one builds a GenerationResponse from two
 * byte-array vectors and a secret, which is a char-sequence password, a byte password or a key,
 * plus a time shift, an application index and a fingerprint string; some variants also take a
 * challenge, a server public key or a score. Each bound method turns its managed arguments into
 * JNI local references. It packs them with the primitive values into a stack buffer, in the exact
 * order of its JNI signature, then calls the static Java method through the class's shared
 * _members table and wraps the returned reference as a managed GenerationResponse. A finally block
 * copies every non-null byte array back from Java into the caller's array, releases the local
 * references and keeps the managed arrays reachable until that point. Three overloads take a .NET
 * string password, wrap it in a Java string and forward to the matching char-sequence method.
 */
#pragma warning disable 1591
#nullable enable

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Digipass.Sdk {

	public sealed partial class DigipassSDK : global::Java.Lang.Object {

	// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='generateResponseFromChallengeESWithKey' and count(parameter)=8 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='byte[]'] and parameter[5][@type='long'] and parameter[6][@type='int'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='java.lang.String']]"
	[Register ("generateResponseFromChallengeESWithKey", "([B[BLjava/lang/String;[BJILjava/lang/String;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
	public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateResponseFromChallengeESWithKey (byte[] staticVector, byte[] dynamicVector, string? challenge, byte[] encryptionKey, long clientServerTimeShift, int cryptoApplicationIndex, string? serverPublicKey, string? platformFingerprint)
	{
		// Each managed argument becomes a JNI local reference here, before the try. Each byte
		// array gets a new Java byte[] holding a copy of its contents. This lets the finally block
		// release every handle whether the Java call returns or throws.
		IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
		IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
		// NewString builds a Java string from the .NET string; challenge, serverPublicKey and
		// platformFingerprint are declared nullable.
		IntPtr native_challenge = global::Android.Runtime.JNIEnv.NewString (challenge);
		IntPtr native_encryptionKey = global::Android.Runtime.JNIEnv.NewArray (encryptionKey);
		IntPtr native_serverPublicKey = global::Android.Runtime.JNIEnv.NewString (serverPublicKey);
		IntPtr native_platformFingerprint = global::Android.Runtime.JNIEnv.NewString (platformFingerprint);
		// The lookup key joins the Java method name to its JNI descriptor, and the descriptor must
		// match the Java method exactly or the lookup finds nothing. Example: "[B" is byte[],
		// "Ljava/lang/String;" is String, "J" is long and "I" is int. So the eight tokens here map
		// in order to staticVector, dynamicVector, challenge, encryptionKey,
		// clientServerTimeShift, cryptoApplicationIndex, serverPublicKey and platformFingerprint.
		const string __id = "generateResponseFromChallengeESWithKey.([B[BLjava/lang/String;[BJILjava/lang/String;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
		try {
		
			// The argument buffer lives on the stack with one slot per Java parameter. There are
			// eight slots because the descriptor lists eight parameters, and writing past the last
			// slot would corrupt the stack.
			JniArgumentValue* __args = stackalloc JniArgumentValue [8];
			// Slot order must follow descriptor order. Swapping slots 4 and 5, for example, would
			// hand the Java method a long where it expects an int.
			__args [0] = new JniArgumentValue (native_staticVector);
			__args [1] = new JniArgumentValue (native_dynamicVector);
			__args [2] = new JniArgumentValue (native_challenge);
			__args [3] = new JniArgumentValue (native_encryptionKey);
			// The time shift goes in as a Java long and the application index as a Java int. Both
			// pass by value with no handle to release.
			__args [4] = new JniArgumentValue (clientServerTimeShift);
			__args [5] = new JniArgumentValue (cryptoApplicationIndex);
			__args [6] = new JniArgumentValue (native_serverPublicKey);
			__args [7] = new JniArgumentValue (native_platformFingerprint);
			// InvokeObjectMethod resolves the static method by the key above, calls it with the
			// packed slots, and returns a reference to the object Java returned.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// TransferLocalRef gives the returned local reference to the managed wrapper, which
			// then owns it. That is why this method never deletes it itself.
			return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// CopyArray writes the Java array's current contents back into the managed array, so
			// anything the Java method stored in staticVector is visible to the caller afterwards.
			// When the caller passed null, both the copy and the delete are skipped.
			if (staticVector != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
			}
			if (dynamicVector != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
			}
			// String references are released with no null check and no copy-back, since a Java
			// string cannot be changed by the callee.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_challenge);
			// The key bytes are copied back like the vectors, so the caller's encryptionKey array
			// ends up holding whatever the Java side left in its copy.
			if (encryptionKey != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_encryptionKey, encryptionKey);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_encryptionKey);
			}
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_serverPublicKey);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_platformFingerprint);
			// KeepAlive marks the three managed arrays as reachable up to this point, so they stay
			// alive through the copy-back above.
			global::System.GC.KeepAlive (staticVector);
			global::System.GC.KeepAlive (dynamicVector);
			global::System.GC.KeepAlive (encryptionKey);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='generateResponseFromChallengeWithBytePassword' and count(parameter)=8 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='byte[]'] and parameter[5][@type='int'] and parameter[6][@type='long'] and parameter[7][@type='int'] and parameter[8][@type='java.lang.String']]"
	[Register ("generateResponseFromChallengeWithBytePassword", "([B[BLjava/lang/String;[BIJILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
	public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateResponseFromChallengeWithBytePassword (byte[] staticVector, byte[] dynamicVector, string? challenge, byte[] password, int passwordAsStringLength, long clientServerTimeShift, int cryptoApplicationIndex, string? platformFingerprint)
	{
		// This variant marshals the same way as the key variant, but the secret is a byte array
		// paired with passwordAsStringLength, and it takes no server public key.
		IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
		IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
		IntPtr native_challenge = global::Android.Runtime.JNIEnv.NewString (challenge);
		IntPtr native_password = global::Android.Runtime.JNIEnv.NewArray (password);
		IntPtr native_platformFingerprint = global::Android.Runtime.JNIEnv.NewString (platformFingerprint);
		// The descriptor reads [B, [B, String, [B, I, J, I, String, which gives eight parameters.
		// Note that the int length comes before the long time shift here.
		const string __id = "generateResponseFromChallengeWithBytePassword.([B[BLjava/lang/String;[BIJILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
		try {
		
			// There are eight slots, matching the eight descriptor tokens.
			JniArgumentValue* __args = stackalloc JniArgumentValue [8];
			__args [0] = new JniArgumentValue (native_staticVector);
			__args [1] = new JniArgumentValue (native_dynamicVector);
			__args [2] = new JniArgumentValue (native_challenge);
			__args [3] = new JniArgumentValue (native_password);
			__args [4] = new JniArgumentValue (passwordAsStringLength);
			__args [5] = new JniArgumentValue (clientServerTimeShift);
			__args [6] = new JniArgumentValue (cryptoApplicationIndex);
			__args [7] = new JniArgumentValue (native_platformFingerprint);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			if (staticVector != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
			}
			if (dynamicVector != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
			}
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_challenge);
			// The password bytes are copied back into the caller's array before the Java copy is
			// released.
			if (password != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_password, password);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_password);
			}
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_platformFingerprint);
			global::System.GC.KeepAlive (staticVector);
			global::System.GC.KeepAlive (dynamicVector);
			// This keeps the password array reachable through the copy-back, alongside the two
			// vectors.
			global::System.GC.KeepAlive (password);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='generateResponseFromChallengeWithKey' and count(parameter)=7 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='byte[]'] and parameter[5][@type='long'] and parameter[6][@type='int'] and parameter[7][@type='java.lang.String']]"
	[Register ("generateResponseFromChallengeWithKey", "([B[BLjava/lang/String;[BJILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
	public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateResponseFromChallengeWithKey (byte[] staticVector, byte[] dynamicVector, string? challenge, byte[] encryptionKey, long clientServerTimeShift, int cryptoApplicationIndex, string? platformFingerprint)
	{
		// This variant is the challenge-with-key form without a server public key: five handles,
		// seven Java parameters.
		IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
		IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
		IntPtr native_challenge = global::Android.Runtime.JNIEnv.NewString (challenge);
		IntPtr native_encryptionKey = global::Android.Runtime.JNIEnv.NewArray (encryptionKey);
		IntPtr native_platformFingerprint = global::Android.Runtime.JNIEnv.NewString (platformFingerprint);
		// The descriptor tokens [B, [B, String, [B, J, I, String give seven parameters, ending
		// with the fingerprint.
		const string __id = "generateResponseFromChallengeWithKey.([B[BLjava/lang/String;[BJILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
		try {
		
			// There are seven slots. Omitting the server public key shifts the fingerprint into
			// the last slot, index 6.
			JniArgumentValue* __args = stackalloc JniArgumentValue [7];
			__args [0] = new JniArgumentValue (native_staticVector);
			__args [1] = new JniArgumentValue (native_dynamicVector);
			__args [2] = new JniArgumentValue (native_challenge);
			__args [3] = new JniArgumentValue (native_encryptionKey);
			__args [4] = new JniArgumentValue (clientServerTimeShift);
			__args [5] = new JniArgumentValue (cryptoApplicationIndex);
			__args [6] = new JniArgumentValue (native_platformFingerprint);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			if (staticVector != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
			}
			if (dynamicVector != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
			}
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_challenge);
			// As with the vectors, the key's Java copy is written back into the caller's array
			// only when encryptionKey is not null.
			if (encryptionKey != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_encryptionKey, encryptionKey);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_encryptionKey);
			}
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_platformFingerprint);
			global::System.GC.KeepAlive (staticVector);
			global::System.GC.KeepAlive (dynamicVector);
			global::System.GC.KeepAlive (encryptionKey);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='generateResponseFromChallengeWithScore' and count(parameter)=8 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.CharSequence'] and parameter[5][@type='long'] and parameter[6][@type='int'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='byte']]"
	[Register ("generateResponseFromChallengeWithScore", "([B[BLjava/lang/String;Ljava/lang/CharSequence;JILjava/lang/String;B)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
	public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateResponseFromChallengeWithScore (byte[] staticVector, byte[] dynamicVector, string? challenge, global::Java.Lang.ICharSequence? password, long clientServerTimeShift, int cryptoApplicationIndex, string? platformFingerprint, sbyte score)
	{
		// In this variant the password is an ICharSequence rather than bytes, and a signed score
		// byte is appended as the last argument.
		IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
		IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
		IntPtr native_challenge = global::Android.Runtime.JNIEnv.NewString (challenge);
		// ToLocalJniHandle produces a local reference for the char sequence. It is later released
		// with the string references, not copied back.
		IntPtr native_password = global::Android.Runtime.CharSequence.ToLocalJniHandle (password);
		IntPtr native_platformFingerprint = global::Android.Runtime.JNIEnv.NewString (platformFingerprint);
		// The final "B" token in the descriptor is a Java byte, which is why score is an sbyte
		// ranging from -128 to 127.
		const string __id = "generateResponseFromChallengeWithScore.([B[BLjava/lang/String;Ljava/lang/CharSequence;JILjava/lang/String;B)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
		try {
		
			// There are eight slots: three references, the password handle, the long, the int, the
			// fingerprint and the score.
			JniArgumentValue* __args = stackalloc JniArgumentValue [8];
			__args [0] = new JniArgumentValue (native_staticVector);
			__args [1] = new JniArgumentValue (native_dynamicVector);
			__args [2] = new JniArgumentValue (native_challenge);
			__args [3] = new JniArgumentValue (native_password);
			__args [4] = new JniArgumentValue (clientServerTimeShift);
			__args [5] = new JniArgumentValue (cryptoApplicationIndex);
			__args [6] = new JniArgumentValue (native_platformFingerprint);
			// The score passes by value as a Java byte in the last slot, index 7.
			__args [7] = new JniArgumentValue (score);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			if (staticVector != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
			}
			if (dynamicVector != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
			}
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_challenge);
			// The password reference is deleted with no copy-back, since a char sequence is not an
			// array the callee writes into here.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_password);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_platformFingerprint);
			global::System.GC.KeepAlive (staticVector);
			global::System.GC.KeepAlive (dynamicVector);
			// This keeps the managed char-sequence object reachable until after its JNI handle is
			// released.
			global::System.GC.KeepAlive (password);
		}
	}

	/// <summary>
	/// This overload accepts a plain .NET string password and forwards to the ICharSequence
	/// overload with the same parameter order.
	/// </summary>
	public static global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateResponseFromChallengeWithScore (byte[] staticVector, byte[] dynamicVector, string? challenge, string? password, long clientServerTimeShift, int cryptoApplicationIndex, string? platformFingerprint, sbyte score)
	{
		// A null password stays null, so the Java method receives null; otherwise the text is
		// wrapped in a Java.Lang.String, which implements ICharSequence.
		global::Java.Lang.String? jls_password = password == null ? null : new global::Java.Lang.String(password);
		var __ret = GenerateResponseFromChallengeWithScore (staticVector, dynamicVector, challenge, jls_password, clientServerTimeShift, cryptoApplicationIndex, platformFingerprint, score);
		// The wrapper is disposed once the inner call has returned. Its result was stored first so
		// it can be returned after the disposal.
		jls_password?.Dispose ();
		return __ret;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='generateResponseFromChallengeWithScoreAndBytePassword' and count(parameter)=9 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='byte[]'] and parameter[5][@type='int'] and parameter[6][@type='long'] and parameter[7][@type='int'] and parameter[8][@type='java.lang.String'] and parameter[9][@type='byte']]"
	[Register ("generateResponseFromChallengeWithScoreAndBytePassword", "([B[BLjava/lang/String;[BIJILjava/lang/String;B)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
	public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateResponseFromChallengeWithScoreAndBytePassword (byte[] staticVector, byte[] dynamicVector, string? challenge, byte[] password, int passwordAsStringLength, long clientServerTimeShift, int cryptoApplicationIndex, string? platformFingerprint, sbyte score)
	{
		// This is the widest variant: byte password with its length, challenge, time shift, index,
		// fingerprint and score, nine Java parameters in all.
		IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
		IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
		IntPtr native_challenge = global::Android.Runtime.JNIEnv.NewString (challenge);
		IntPtr native_password = global::Android.Runtime.JNIEnv.NewArray (password);
		IntPtr native_platformFingerprint = global::Android.Runtime.JNIEnv.NewString (platformFingerprint);
		// The descriptor reads [B, [B, String, [B, I, J, I, String, B. It is the byte-password
		// descriptor with a trailing byte for the score.
		const string __id = "generateResponseFromChallengeWithScoreAndBytePassword.([B[BLjava/lang/String;[BIJILjava/lang/String;B)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
		try {
		
			// There are nine slots, one for each descriptor token.
			JniArgumentValue* __args = stackalloc JniArgumentValue [9];
			__args [0] = new JniArgumentValue (native_staticVector);
			__args [1] = new JniArgumentValue (native_dynamicVector);
			__args [2] = new JniArgumentValue (native_challenge);
			__args [3] = new JniArgumentValue (native_password);
			__args [4] = new JniArgumentValue (passwordAsStringLength);
			__args [5] = new JniArgumentValue (clientServerTimeShift);
			__args [6] = new JniArgumentValue (cryptoApplicationIndex);
			__args [7] = new JniArgumentValue (native_platformFingerprint);
			// The score fills the last slot, index 8, as a Java byte.
			__args [8] = new JniArgumentValue (score);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			if (staticVector != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
			}
			if (dynamicVector != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
			}
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_challenge);
			// The password bytes are written back into the caller's array only when it is not
			// null.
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

	// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='generateResponseOnly' and count(parameter)=6 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='java.lang.CharSequence'] and parameter[4][@type='long'] and parameter[5][@type='int'] and parameter[6][@type='java.lang.String']]"
	[Register ("generateResponseOnly", "([B[BLjava/lang/CharSequence;JILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
	public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateResponseOnly (byte[] staticVector, byte[] dynamicVector, global::Java.Lang.ICharSequence? password, long clientServerTimeShift, int cryptoApplicationIndex, string? platformFingerprint)
	{
		// This variant takes no challenge: only the vectors, a char-sequence password, time shift,
		// index and fingerprint, six parameters in all.
		IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
		IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
		IntPtr native_password = global::Android.Runtime.CharSequence.ToLocalJniHandle (password);
		IntPtr native_platformFingerprint = global::Android.Runtime.JNIEnv.NewString (platformFingerprint);
		// The descriptor tokens [B, [B, CharSequence, J, I, String give six parameters.
		const string __id = "generateResponseOnly.([B[BLjava/lang/CharSequence;JILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
		try {
		
			// There are six slots. With no challenge, the password moves up to slot 2.
			JniArgumentValue* __args = stackalloc JniArgumentValue [6];
			__args [0] = new JniArgumentValue (native_staticVector);
			__args [1] = new JniArgumentValue (native_dynamicVector);
			__args [2] = new JniArgumentValue (native_password);
			__args [3] = new JniArgumentValue (clientServerTimeShift);
			__args [4] = new JniArgumentValue (cryptoApplicationIndex);
			__args [5] = new JniArgumentValue (native_platformFingerprint);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			if (staticVector != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
			}
			if (dynamicVector != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
			}
			// The password handle from ToLocalJniHandle is released with no copy-back.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_password);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_platformFingerprint);
			global::System.GC.KeepAlive (staticVector);
			global::System.GC.KeepAlive (dynamicVector);
			global::System.GC.KeepAlive (password);
		}
	}

	/// <summary>
	/// This string overload of the no-challenge variant wraps a non-null password in a
	/// Java.Lang.String and forwards to the char-sequence form.
	/// </summary>
	public static global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateResponseOnly (byte[] staticVector, byte[] dynamicVector, string? password, long clientServerTimeShift, int cryptoApplicationIndex, string? platformFingerprint)
	{
		// Null passes through as null and is not wrapped.
		global::Java.Lang.String? jls_password = password == null ? null : new global::Java.Lang.String(password);
		var __ret = GenerateResponseOnly (staticVector, dynamicVector, jls_password, clientServerTimeShift, cryptoApplicationIndex, platformFingerprint);
		// The wrapper is disposed after the forwarded call returns.
		jls_password?.Dispose ();
		return __ret;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='generateResponseOnlyES' and count(parameter)=7 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='java.lang.CharSequence'] and parameter[4][@type='long'] and parameter[5][@type='int'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String']]"
	[Register ("generateResponseOnlyES", "([B[BLjava/lang/CharSequence;JILjava/lang/String;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
	public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateResponseOnlyES (byte[] staticVector, byte[] dynamicVector, global::Java.Lang.ICharSequence? password, long clientServerTimeShift, int cryptoApplicationIndex, string? serverPublicKey, string? platformFingerprint)
	{
		// This is the no-challenge variant with an added server public key string, placed before
		// the fingerprint.
		IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
		IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
		IntPtr native_password = global::Android.Runtime.CharSequence.ToLocalJniHandle (password);
		IntPtr native_serverPublicKey = global::Android.Runtime.JNIEnv.NewString (serverPublicKey);
		IntPtr native_platformFingerprint = global::Android.Runtime.JNIEnv.NewString (platformFingerprint);
		// The descriptor tokens [B, [B, CharSequence, J, I, String, String give seven parameters;
		// the first String is serverPublicKey.
		const string __id = "generateResponseOnlyES.([B[BLjava/lang/CharSequence;JILjava/lang/String;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
		try {
		
			// There are seven slots, and the two strings occupy indexes 5 and 6 in that order.
			JniArgumentValue* __args = stackalloc JniArgumentValue [7];
			__args [0] = new JniArgumentValue (native_staticVector);
			__args [1] = new JniArgumentValue (native_dynamicVector);
			__args [2] = new JniArgumentValue (native_password);
			__args [3] = new JniArgumentValue (clientServerTimeShift);
			__args [4] = new JniArgumentValue (cryptoApplicationIndex);
			__args [5] = new JniArgumentValue (native_serverPublicKey);
			__args [6] = new JniArgumentValue (native_platformFingerprint);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			if (staticVector != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
			}
			if (dynamicVector != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
			}
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_password);
			// The server public key reference is released unconditionally, as the other string
			// references are.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_serverPublicKey);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_platformFingerprint);
			global::System.GC.KeepAlive (staticVector);
			global::System.GC.KeepAlive (dynamicVector);
			global::System.GC.KeepAlive (password);
		}
	}

	/// <summary>
	/// This string overload of the variant with the server public key wraps the password and
	/// forwards with the same argument order.
	/// </summary>
	public static global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateResponseOnlyES (byte[] staticVector, byte[] dynamicVector, string? password, long clientServerTimeShift, int cryptoApplicationIndex, string? serverPublicKey, string? platformFingerprint)
	{
		// A null password stays null instead of being wrapped.
		global::Java.Lang.String? jls_password = password == null ? null : new global::Java.Lang.String(password);
		var __ret = GenerateResponseOnlyES (staticVector, dynamicVector, jls_password, clientServerTimeShift, cryptoApplicationIndex, serverPublicKey, platformFingerprint);
		// The wrapper is disposed after the call.
		jls_password?.Dispose ();
		return __ret;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='generateResponseOnlyESWithKey' and count(parameter)=7 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='byte[]'] and parameter[4][@type='long'] and parameter[5][@type='int'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String']]"
	[Register ("generateResponseOnlyESWithKey", "([B[B[BJILjava/lang/String;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
	public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateResponseOnlyESWithKey (byte[] staticVector, byte[] dynamicVector, byte[] encryptionKey, long clientServerTimeShift, int cryptoApplicationIndex, string? serverPublicKey, string? platformFingerprint)
	{
		// This is the key-based form of the no-challenge variant with a server public key. All
		// three secret inputs are byte arrays that get copied back.
		IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
		IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
		IntPtr native_encryptionKey = global::Android.Runtime.JNIEnv.NewArray (encryptionKey);
		IntPtr native_serverPublicKey = global::Android.Runtime.JNIEnv.NewString (serverPublicKey);
		IntPtr native_platformFingerprint = global::Android.Runtime.JNIEnv.NewString (platformFingerprint);
		// The descriptor tokens [B, [B, [B, J, I, String, String give seven parameters, three of
		// them byte arrays.
		const string __id = "generateResponseOnlyESWithKey.([B[B[BJILjava/lang/String;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
		try {
		
			// There are seven slots, with the key in slot 2 directly after the two vectors.
			JniArgumentValue* __args = stackalloc JniArgumentValue [7];
			__args [0] = new JniArgumentValue (native_staticVector);
			__args [1] = new JniArgumentValue (native_dynamicVector);
			__args [2] = new JniArgumentValue (native_encryptionKey);
			__args [3] = new JniArgumentValue (clientServerTimeShift);
			__args [4] = new JniArgumentValue (cryptoApplicationIndex);
			__args [5] = new JniArgumentValue (native_serverPublicKey);
			__args [6] = new JniArgumentValue (native_platformFingerprint);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			if (staticVector != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
			}
			if (dynamicVector != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
			}
			// The key's Java copy is written back, so all three caller arrays reflect the Java
			// side after return.
			if (encryptionKey != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_encryptionKey, encryptionKey);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_encryptionKey);
			}
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_serverPublicKey);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_platformFingerprint);
			global::System.GC.KeepAlive (staticVector);
			global::System.GC.KeepAlive (dynamicVector);
			global::System.GC.KeepAlive (encryptionKey);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='generateResponseOnlyWithBytePassword' and count(parameter)=7 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='byte[]'] and parameter[4][@type='int'] and parameter[5][@type='long'] and parameter[6][@type='int'] and parameter[7][@type='java.lang.String']]"
	[Register ("generateResponseOnlyWithBytePassword", "([B[B[BIJILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
	public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateResponseOnlyWithBytePassword (byte[] staticVector, byte[] dynamicVector, byte[] password, int passwordAsStringLength, long clientServerTimeShift, int cryptoApplicationIndex, string? platformFingerprint)
	{
		// This is the no-challenge byte-password form: password bytes plus passwordAsStringLength,
		// time shift, index and fingerprint.
		IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
		IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
		IntPtr native_password = global::Android.Runtime.JNIEnv.NewArray (password);
		IntPtr native_platformFingerprint = global::Android.Runtime.JNIEnv.NewString (platformFingerprint);
		// The descriptor tokens [B, [B, [B, I, J, I, String give seven parameters, with the length
		// int before the long.
		const string __id = "generateResponseOnlyWithBytePassword.([B[B[BIJILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
		try {
		
			// There are seven slots, matching the descriptor.
			JniArgumentValue* __args = stackalloc JniArgumentValue [7];
			__args [0] = new JniArgumentValue (native_staticVector);
			__args [1] = new JniArgumentValue (native_dynamicVector);
			__args [2] = new JniArgumentValue (native_password);
			// The password length goes in by value directly after the password bytes.
			__args [3] = new JniArgumentValue (passwordAsStringLength);
			__args [4] = new JniArgumentValue (clientServerTimeShift);
			__args [5] = new JniArgumentValue (cryptoApplicationIndex);
			__args [6] = new JniArgumentValue (native_platformFingerprint);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			if (staticVector != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
			}
			if (dynamicVector != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
			}
			// The password bytes are copied back and their Java copy released only when the caller
			// supplied an array.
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

	// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='generateResponseOnlyWithKey' and count(parameter)=6 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='byte[]'] and parameter[4][@type='long'] and parameter[5][@type='int'] and parameter[6][@type='java.lang.String']]"
	[Register ("generateResponseOnlyWithKey", "([B[B[BJILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
	public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse GenerateResponseOnlyWithKey (byte[] staticVector, byte[] dynamicVector, byte[] encryptionKey, long clientServerTimeShift, int cryptoApplicationIndex, string? platformFingerprint)
	{
		// This is the no-challenge key form, with six parameters: three byte arrays, the time
		// shift, the index and the fingerprint.
		IntPtr native_staticVector = global::Android.Runtime.JNIEnv.NewArray (staticVector);
		IntPtr native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
		IntPtr native_encryptionKey = global::Android.Runtime.JNIEnv.NewArray (encryptionKey);
		IntPtr native_platformFingerprint = global::Android.Runtime.JNIEnv.NewString (platformFingerprint);
		// The descriptor tokens [B, [B, [B, J, I, String map one to one onto the six managed
		// parameters.
		const string __id = "generateResponseOnlyWithKey.([B[B[BJILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
		try {
		
			// There are six slots; the fingerprint string is the only non-array reference among
			// them.
			JniArgumentValue* __args = stackalloc JniArgumentValue [6];
			__args [0] = new JniArgumentValue (native_staticVector);
			__args [1] = new JniArgumentValue (native_dynamicVector);
			__args [2] = new JniArgumentValue (native_encryptionKey);
			__args [3] = new JniArgumentValue (clientServerTimeShift);
			__args [4] = new JniArgumentValue (cryptoApplicationIndex);
			__args [5] = new JniArgumentValue (native_platformFingerprint);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			if (staticVector != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_staticVector, staticVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
			}
			if (dynamicVector != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
			}
			// The key is copied back into the caller's array and its Java copy is released, the
			// same as the two vectors.
			if (encryptionKey != null) {
				global::Android.Runtime.JNIEnv.CopyArray (native_encryptionKey, encryptionKey);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_encryptionKey);
			}
			// Only the fingerprint needs an unconditional release here, since there are no other
			// string references.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_platformFingerprint);
			global::System.GC.KeepAlive (staticVector);
			global::System.GC.KeepAlive (dynamicVector);
			global::System.GC.KeepAlive (encryptionKey);
		}
	}

	}
}

#pragma warning restore 1591
