/*
 * Exposes the static activation methods of a Java class to C# through JNI. Each bound method turns
 * its managed arguments into JNI local references and calls the Java method through _members,
 * using a key made of the method name and its JNI signature. It wraps the returned Java object as
 * an ActivationResponse, then frees the local references and copies any byte arrays back into the
 * caller's arrays. Each overload that takes plain strings for the password parameters wraps them
 * in Java.Lang.String and forwards to its ICharSequence twin. The only state the methods share is
 * the _members lookup table; the properties and constructor let the Java.Lang.Object base map this
 * type to the Java class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Digipass.Sdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']"
	[global::Android.Runtime.Register ("com/zenmerex/digipass/sdk/DigipassSDK", DoNotGenerateAcw=true)]
	public sealed partial class DigipassSDK : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/field[@name='VERSION']"
		[Register ("VERSION")]
		public const string Version = (string) "4.30.1";

		/// <summary>
		/// Returns the raw JNI handle of the bound Java class, read from the peer type in _members,
		/// for internal callers that need the class handle for their own JNI calls.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Gives the Java.Lang.Object base the same _members table that the static methods use, so
		/// instance-level interop for this type resolves against the same Java class. The
		/// attributes hide this plumbing from debugger views and code completion.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class handle of this binding to the Java.Lang.Object base, which uses
		/// it when working with instances of this type. It reads the same peer type as class_ref,
		/// so the two always name the same class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass, taken from the same _members table so the class
		/// handle and the managed type stay paired.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object handle. The transfer value tells the base how to treat the
		/// handle's reference (take it over, copy it, or leave it), so callers must pass the
		/// ownership that matches how they got the handle. The constructor is internal, so code
		/// outside this assembly cannot create instances directly.
		/// </summary>
		internal DigipassSDK (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='activateOffline' and count(parameter)=7 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.CharSequence'] and parameter[6][@type='java.lang.CharSequence'] and parameter[7][@type='byte[]']]"
		[global::Android.Runtime.Register ("activateOffline", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/CharSequence;[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", "")]
		[Obsolete ("deprecated")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOffline (string? staticVector, string? serialNumberSuffix, string? activationCode, string? erc, global::Java.Lang.ICharSequence? activationPassword, global::Java.Lang.ICharSequence? password, byte[]? dynamicVector)
		{
			// Lookup key for the static Java method: its name, a dot, then the JNI signature with
			// seven parameters and an ActivationResponse return type. _members resolves the method
			// by this exact text, so it must match the Java declaration in parameter types and
			// order. A mismatch fails only when the method is called, not when the project is
			// built.
			const string __id = "activateOffline.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/CharSequence;[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;";

			// Every argument becomes a JNI local reference before the try block. Strings get new
			// Java strings, and the byte array gets a new Java byte array filled from it. The
			// managed array and the Java array are separate objects, which is why the finally
			// block copies the bytes back.
			var native_staticVector = global::Android.Runtime.JNIEnv.NewString (staticVector);
			var native_serialNumberSuffix = global::Android.Runtime.JNIEnv.NewString (serialNumberSuffix);
			var native_activationCode = global::Android.Runtime.JNIEnv.NewString (activationCode);
			var native_erc = global::Android.Runtime.JNIEnv.NewString (erc);
			// ToLocalJniHandle gives a local handle to the Java object behind each ICharSequence.
			// The managed wrapper keeps its own reference to that object, which is why the
			// wrappers are kept alive in the finally block.
			var native_activationPassword = global::Android.Runtime.CharSequence.ToLocalJniHandle (activationPassword);
			var native_password = global::Android.Runtime.CharSequence.ToLocalJniHandle (password);
			var native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			try {
				// The argument block lives on the stack for this call only. Slot order must follow
				// the signature in __id, because JNI matches arguments by position, not by name.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_serialNumberSuffix);
				__args [2] = new JniArgumentValue (native_activationCode);
				__args [3] = new JniArgumentValue (native_erc);
				__args [4] = new JniArgumentValue (native_activationPassword);
				__args [5] = new JniArgumentValue (native_password);
				__args [6] = new JniArgumentValue (native_dynamicVector);
				// Invokes the static Java method through _members. If the Java side throws, the
				// exception surfaces as a managed exception and the return is skipped, but the
				// finally block still runs.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef hands the returned local reference over to the
				// ActivationResponse wrapper, so this method must not delete it itself.
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Local references are freed whether the call returned or threw. JNI keeps a
				// bounded table of local references per thread, so repeated calls that skipped
				// this cleanup could exhaust it.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_serialNumberSuffix);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_activationCode);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_erc);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_activationPassword);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_password);
				// The Java method may change the dynamicVector bytes, so they are copied back into
				// the caller's array before the Java array is dropped; afterwards the caller's
				// array holds what the Java side left. When dynamicVector is null, no Java array
				// was made, so there is nothing to copy or free.
				if (dynamicVector != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				// Keeps the managed wrappers reachable until the native call has finished. Without
				// this, a garbage collection during the call could finalize them and release Java
				// objects whose handles were still in use.
				global::System.GC.KeepAlive (activationPassword);
				global::System.GC.KeepAlive (password);
				global::System.GC.KeepAlive (dynamicVector);
			}
		}
		/// <summary>
		/// Lets callers pass plain strings for both password parameters. Each non-null string is
		/// wrapped in a Java.Lang.String, which implements ICharSequence, and a null stays null.
		/// The result comes unchanged from the ICharSequence overload above.
		/// </summary>
		[Obsolete ("deprecated")]
		public static global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOffline (string? staticVector, string? serialNumberSuffix, string? activationCode, string? erc, string? activationPassword, string? password, byte[]? dynamicVector)
		{
			var jnc_activationPassword = activationPassword is null ? null : new Java.Lang.String (activationPassword);
			var jnc_password = password is null ? null : new Java.Lang.String (password);
			var __ret = ActivateOffline (staticVector, serialNumberSuffix, activationCode, erc, jnc_activationPassword, jnc_password, dynamicVector);
			// Disposing releases the wrappers' Java references right after the call instead of
			// waiting for the garbage collector.
			jnc_activationPassword?.Dispose ();
			jnc_password?.Dispose ();
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='activateOfflineDPPlusWithFingerprint' and count(parameter)=8 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.CharSequence'] and parameter[6][@type='java.lang.CharSequence'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='byte[]']]"
		[global::Android.Runtime.Register ("activateOfflineDPPlusWithFingerprint", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/CharSequence;Ljava/lang/String;[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", "")]
		[Obsolete ("deprecated")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOfflineDPPlusWithFingerprint (string? staticVector, string? serialNumber, string? activationCode, string? erc, global::Java.Lang.ICharSequence? activationPassword, global::Java.Lang.ICharSequence? password, string? platformFingerprint, byte[]? dynamicVector)
		{
			// Same shape as the activateOffline key, with a String for the platform fingerprint
			// added before the byte array, for eight parameters in total. This text and the
			// Register attribute must stay in step.
			const string __id = "activateOfflineDPPlusWithFingerprint.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/CharSequence;Ljava/lang/String;[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;";

			var native_staticVector = global::Android.Runtime.JNIEnv.NewString (staticVector);
			var native_serialNumber = global::Android.Runtime.JNIEnv.NewString (serialNumber);
			var native_activationCode = global::Android.Runtime.JNIEnv.NewString (activationCode);
			var native_erc = global::Android.Runtime.JNIEnv.NewString (erc);
			var native_activationPassword = global::Android.Runtime.CharSequence.ToLocalJniHandle (activationPassword);
			var native_password = global::Android.Runtime.CharSequence.ToLocalJniHandle (password);
			// The fingerprint is an ordinary string, so it gets a new Java string. Unlike the
			// char-sequence arguments, it has no managed wrapper to keep alive.
			var native_platformFingerprint = global::Android.Runtime.JNIEnv.NewString (platformFingerprint);
			var native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			try {
				// Eight slots: the fingerprint sits at index 6, just before dynamicVector,
				// matching the Java parameter order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_serialNumber);
				__args [2] = new JniArgumentValue (native_activationCode);
				__args [3] = new JniArgumentValue (native_erc);
				__args [4] = new JniArgumentValue (native_activationPassword);
				__args [5] = new JniArgumentValue (native_password);
				__args [6] = new JniArgumentValue (native_platformFingerprint);
				__args [7] = new JniArgumentValue (native_dynamicVector);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_serialNumber);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_activationCode);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_erc);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_activationPassword);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_password);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_platformFingerprint);
				// Copies the bytes back as in ActivateOffline, so changes the Java side makes to
				// dynamicVector reach the caller's array.
				if (dynamicVector != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				global::System.GC.KeepAlive (activationPassword);
				global::System.GC.KeepAlive (password);
				global::System.GC.KeepAlive (dynamicVector);
			}
		}
		/// <summary>
		/// Plain-string overload for the fingerprint variant. It wraps only the two password
		/// parameters and passes the fingerprint through as a string.
		/// </summary>
		[Obsolete ("deprecated")]
		public static global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOfflineDPPlusWithFingerprint (string? staticVector, string? serialNumber, string? activationCode, string? erc, string? activationPassword, string? password, string? platformFingerprint, byte[]? dynamicVector)
		{
			var jnc_activationPassword = activationPassword is null ? null : new Java.Lang.String (activationPassword);
			var jnc_password = password is null ? null : new Java.Lang.String (password);
			var __ret = ActivateOfflineDPPlusWithFingerprint (staticVector, serialNumber, activationCode, erc, jnc_activationPassword, jnc_password, platformFingerprint, dynamicVector);
			jnc_activationPassword?.Dispose ();
			jnc_password?.Dispose ();
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='activateOfflineDPPlusWithKey' and count(parameter)=7 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.CharSequence'] and parameter[6][@type='byte[]'] and parameter[7][@type='byte[]']]"
		[global::Android.Runtime.Register ("activateOfflineDPPlusWithKey", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;[B[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", "")]
		[Obsolete ("deprecated")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOfflineDPPlusWithKey (string? staticVector, string? serialNumber, string? activationCode, string? erc, global::Java.Lang.ICharSequence? activationPassword, byte[]? encryptionKey, byte[]? dynamicVector)
		{
			// Seven parameters: an encryptionKey byte array takes the place of the second char
			// sequence, so the only char sequence left is activationPassword.
			const string __id = "activateOfflineDPPlusWithKey.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;[B[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;";

			var native_staticVector = global::Android.Runtime.JNIEnv.NewString (staticVector);
			var native_serialNumber = global::Android.Runtime.JNIEnv.NewString (serialNumber);
			var native_activationCode = global::Android.Runtime.JNIEnv.NewString (activationCode);
			var native_erc = global::Android.Runtime.JNIEnv.NewString (erc);
			var native_activationPassword = global::Android.Runtime.CharSequence.ToLocalJniHandle (activationPassword);
			// Both byte arrays get their own Java arrays, and each is copied back and freed only
			// if the caller supplied one.
			var native_encryptionKey = global::Android.Runtime.JNIEnv.NewArray (encryptionKey);
			var native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_serialNumber);
				__args [2] = new JniArgumentValue (native_activationCode);
				__args [3] = new JniArgumentValue (native_erc);
				__args [4] = new JniArgumentValue (native_activationPassword);
				__args [5] = new JniArgumentValue (native_encryptionKey);
				__args [6] = new JniArgumentValue (native_dynamicVector);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_serialNumber);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_activationCode);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_erc);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_activationPassword);
				// encryptionKey is copied back like dynamicVector, so any bytes the Java side
				// writes into the key array also reach the caller's array.
				if (encryptionKey != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_encryptionKey, encryptionKey);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_encryptionKey);
				}
				if (dynamicVector != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				global::System.GC.KeepAlive (activationPassword);
				// Both byte arrays are kept alive along with the password wrapper until the
				// cleanup above has finished using them.
				global::System.GC.KeepAlive (encryptionKey);
				global::System.GC.KeepAlive (dynamicVector);
			}
		}
		/// <summary>
		/// Only activationPassword needs wrapping here. encryptionKey and dynamicVector are already
		/// byte arrays and are passed through unchanged.
		/// </summary>
		[Obsolete ("deprecated")]
		public static global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOfflineDPPlusWithKey (string? staticVector, string? serialNumber, string? activationCode, string? erc, string? activationPassword, byte[]? encryptionKey, byte[]? dynamicVector)
		{
			var jnc_activationPassword = activationPassword is null ? null : new Java.Lang.String (activationPassword);
			var __ret = ActivateOfflineDPPlusWithKey (staticVector, serialNumber, activationCode, erc, jnc_activationPassword, encryptionKey, dynamicVector);
			jnc_activationPassword?.Dispose ();
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='activateOfflineWithFingerprint' and count(parameter)=8 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.CharSequence'] and parameter[6][@type='java.lang.CharSequence'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='byte[]']]"
		[global::Android.Runtime.Register ("activateOfflineWithFingerprint", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/CharSequence;Ljava/lang/String;[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOfflineWithFingerprint (string? staticVector, string? serialNumber, string? activationCode, string? erc, global::Java.Lang.ICharSequence? activationPassword, global::Java.Lang.ICharSequence? password, string? platformFingerprint, byte[]? dynamicVector)
		{
			// Same argument list and signature as the DPPlus fingerprint variant but a different
			// Java method name. This method is not marked obsolete, so callers get no warning.
			const string __id = "activateOfflineWithFingerprint.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/CharSequence;Ljava/lang/String;[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;";

			var native_staticVector = global::Android.Runtime.JNIEnv.NewString (staticVector);
			var native_serialNumber = global::Android.Runtime.JNIEnv.NewString (serialNumber);
			var native_activationCode = global::Android.Runtime.JNIEnv.NewString (activationCode);
			var native_erc = global::Android.Runtime.JNIEnv.NewString (erc);
			var native_activationPassword = global::Android.Runtime.CharSequence.ToLocalJniHandle (activationPassword);
			var native_password = global::Android.Runtime.CharSequence.ToLocalJniHandle (password);
			var native_platformFingerprint = global::Android.Runtime.JNIEnv.NewString (platformFingerprint);
			var native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			try {
				// Eight slots in the same order as the signature: four strings, two char
				// sequences, the fingerprint, then the byte array.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_serialNumber);
				__args [2] = new JniArgumentValue (native_activationCode);
				__args [3] = new JniArgumentValue (native_erc);
				__args [4] = new JniArgumentValue (native_activationPassword);
				__args [5] = new JniArgumentValue (native_password);
				__args [6] = new JniArgumentValue (native_platformFingerprint);
				__args [7] = new JniArgumentValue (native_dynamicVector);
				// The method is resolved by name through __id, so this call reaches
				// activateOfflineWithFingerprint even though the argument layout is the same as
				// the DPPlus variant.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_serialNumber);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_activationCode);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_erc);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_activationPassword);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_password);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_platformFingerprint);
				if (dynamicVector != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				global::System.GC.KeepAlive (activationPassword);
				global::System.GC.KeepAlive (password);
				global::System.GC.KeepAlive (dynamicVector);
			}
		}
		/// <summary>
		/// Plain-string wrapper for ActivateOfflineWithFingerprint. Null passwords pass through as
		/// null, and both wrappers are disposed after the call returns.
		/// </summary>
		public static global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOfflineWithFingerprint (string? staticVector, string? serialNumber, string? activationCode, string? erc, string? activationPassword, string? password, string? platformFingerprint, byte[]? dynamicVector)
		{
			var jnc_activationPassword = activationPassword is null ? null : new Java.Lang.String (activationPassword);
			var jnc_password = password is null ? null : new Java.Lang.String (password);
			var __ret = ActivateOfflineWithFingerprint (staticVector, serialNumber, activationCode, erc, jnc_activationPassword, jnc_password, platformFingerprint, dynamicVector);
			jnc_activationPassword?.Dispose ();
			jnc_password?.Dispose ();
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='activateOfflineWithFingerprintAndBytePassword' and count(parameter)=9 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.CharSequence'] and parameter[6][@type='byte[]'] and parameter[7][@type='int'] and parameter[8][@type='java.lang.String'] and parameter[9][@type='byte[]']]"
		[global::Android.Runtime.Register ("activateOfflineWithFingerprintAndBytePassword", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;[BILjava/lang/String;[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOfflineWithFingerprintAndBytePassword (string? staticVector, string? serialNumber, string? activationCode, string? erc, global::Java.Lang.ICharSequence? activationPassword, byte[]? password, int passwordAsStringLength, string? platformFingerprint, byte[]? dynamicVector)
		{
			// The password is a byte array followed by an int, shown as [BI in the signature, with
			// the fingerprint and dynamic vector after them, for nine parameters in total.
			const string __id = "activateOfflineWithFingerprintAndBytePassword.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;[BILjava/lang/String;[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;";

			var native_staticVector = global::Android.Runtime.JNIEnv.NewString (staticVector);
			var native_serialNumber = global::Android.Runtime.JNIEnv.NewString (serialNumber);
			var native_activationCode = global::Android.Runtime.JNIEnv.NewString (activationCode);
			var native_erc = global::Android.Runtime.JNIEnv.NewString (erc);
			var native_activationPassword = global::Android.Runtime.CharSequence.ToLocalJniHandle (activationPassword);
			// The password bytes get their own Java array, just like dynamicVector, so the Java
			// side works on a separate copy until the finally block copies it back.
			var native_password = global::Android.Runtime.JNIEnv.NewArray (password);
			var native_platformFingerprint = global::Android.Runtime.JNIEnv.NewString (platformFingerprint);
			var native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			try {
				// Nine slots. The int at index 6 is stored directly in its slot because it is a
				// value and not a reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [9];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_serialNumber);
				__args [2] = new JniArgumentValue (native_activationCode);
				__args [3] = new JniArgumentValue (native_erc);
				__args [4] = new JniArgumentValue (native_activationPassword);
				__args [5] = new JniArgumentValue (native_password);
				// passwordAsStringLength goes in as a plain int. It needs no JNI reference, so it
				// has no entry in the finally block.
				__args [6] = new JniArgumentValue (passwordAsStringLength);
				__args [7] = new JniArgumentValue (native_platformFingerprint);
				__args [8] = new JniArgumentValue (native_dynamicVector);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_serialNumber);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_activationCode);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_erc);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_activationPassword);
				// The password array is copied back into the caller's byte array before its Java
				// array is freed, so the caller's array ends up with whatever the Java method left
				// in it.
				if (password != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_password, password);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_password);
				}
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_platformFingerprint);
				if (dynamicVector != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				global::System.GC.KeepAlive (activationPassword);
				// password is kept alive here as a byte array, not a wrapper, until the copy-back
				// above has read from and written to it.
				global::System.GC.KeepAlive (password);
				global::System.GC.KeepAlive (dynamicVector);
			}
		}
		/// <summary>
		/// Only activationPassword is a string here. The byte-array password and its length go
		/// straight to the overload above.
		/// </summary>
		public static global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOfflineWithFingerprintAndBytePassword (string? staticVector, string? serialNumber, string? activationCode, string? erc, string? activationPassword, byte[]? password, int passwordAsStringLength, string? platformFingerprint, byte[]? dynamicVector)
		{
			var jnc_activationPassword = activationPassword is null ? null : new Java.Lang.String (activationPassword);
			var __ret = ActivateOfflineWithFingerprintAndBytePassword (staticVector, serialNumber, activationCode, erc, jnc_activationPassword, password, passwordAsStringLength, platformFingerprint, dynamicVector);
			jnc_activationPassword?.Dispose ();
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='activateOfflineWithKey' and count(parameter)=7 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.CharSequence'] and parameter[6][@type='byte[]'] and parameter[7][@type='byte[]']]"
		[global::Android.Runtime.Register ("activateOfflineWithKey", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;[B[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", "")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOfflineWithKey (string? staticVector, string? serialNumber, string? activationCode, string? erc, global::Java.Lang.ICharSequence? activationPassword, byte[]? encryptionKey, byte[]? dynamicVector)
		{
			// Non-obsolete counterpart of ActivateOfflineDPPlusWithKey, with the same signature
			// under a different Java method name.
			const string __id = "activateOfflineWithKey.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;[B[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;";

			var native_staticVector = global::Android.Runtime.JNIEnv.NewString (staticVector);
			var native_serialNumber = global::Android.Runtime.JNIEnv.NewString (serialNumber);
			var native_activationCode = global::Android.Runtime.JNIEnv.NewString (activationCode);
			var native_erc = global::Android.Runtime.JNIEnv.NewString (erc);
			var native_activationPassword = global::Android.Runtime.CharSequence.ToLocalJniHandle (activationPassword);
			var native_encryptionKey = global::Android.Runtime.JNIEnv.NewArray (encryptionKey);
			var native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			try {
				// Seven slots: four strings, the activation password, then encryptionKey and
				// dynamicVector in that order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (native_staticVector);
				__args [1] = new JniArgumentValue (native_serialNumber);
				__args [2] = new JniArgumentValue (native_activationCode);
				__args [3] = new JniArgumentValue (native_erc);
				__args [4] = new JniArgumentValue (native_activationPassword);
				__args [5] = new JniArgumentValue (native_encryptionKey);
				__args [6] = new JniArgumentValue (native_dynamicVector);
				// Resolved by the activateOfflineWithKey name, so changing the text of __id
				// changes which Java method this reaches.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_staticVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_serialNumber);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_activationCode);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_erc);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_activationPassword);
				// As in the DPPlus key variant, both arrays are copied back only when the caller
				// supplied them. A null key gets no Java array, so nothing is copied or freed for
				// it.
				if (encryptionKey != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_encryptionKey, encryptionKey);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_encryptionKey);
				}
				if (dynamicVector != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				global::System.GC.KeepAlive (activationPassword);
				global::System.GC.KeepAlive (encryptionKey);
				global::System.GC.KeepAlive (dynamicVector);
			}
		}
		/// <summary>
		/// Wraps activationPassword only. The key and vector arrays come back holding whatever the
		/// inner overload copied into them.
		/// </summary>
		public static global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOfflineWithKey (string? staticVector, string? serialNumber, string? activationCode, string? erc, string? activationPassword, byte[]? encryptionKey, byte[]? dynamicVector)
		{
			var jnc_activationPassword = activationPassword is null ? null : new Java.Lang.String (activationPassword);
			var __ret = ActivateOfflineWithKey (staticVector, serialNumber, activationCode, erc, jnc_activationPassword, encryptionKey, dynamicVector);
			jnc_activationPassword?.Dispose ();
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDK']/method[@name='activateOnline' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.CharSequence'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.CharSequence'] and parameter[6][@type='byte[]']]"
		[global::Android.Runtime.Register ("activateOnline", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/String;Ljava/lang/CharSequence;[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", "")]
		[Obsolete ("deprecated")]
		public static unsafe global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOnline (string? xfad, string? xerc, global::Java.Lang.ICharSequence? activationPassword, string? nonce, global::Java.Lang.ICharSequence? password, byte[]? dynamicVector)
		{
			// Six parameters in a different order from the offline calls: two strings, a char
			// sequence, a nonce string, a second char sequence, then the byte array.
			const string __id = "activateOnline.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/String;Ljava/lang/CharSequence;[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;";

			var native_xfad = global::Android.Runtime.JNIEnv.NewString (xfad);
			var native_xerc = global::Android.Runtime.JNIEnv.NewString (xerc);
			// The char sequences sit at positions 2 and 4, between the plain strings, so the
			// argument block below has to interleave them in the same way.
			var native_activationPassword = global::Android.Runtime.CharSequence.ToLocalJniHandle (activationPassword);
			var native_nonce = global::Android.Runtime.JNIEnv.NewString (nonce);
			var native_password = global::Android.Runtime.CharSequence.ToLocalJniHandle (password);
			var native_dynamicVector = global::Android.Runtime.JNIEnv.NewArray (dynamicVector);
			try {
				// Slot order is xfad, xerc, activationPassword, nonce, password, dynamicVector.
				// Swapping two string slots would go unnoticed by JNI, since both have the same
				// type.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (native_xfad);
				__args [1] = new JniArgumentValue (native_xerc);
				__args [2] = new JniArgumentValue (native_activationPassword);
				__args [3] = new JniArgumentValue (native_nonce);
				__args [4] = new JniArgumentValue (native_password);
				__args [5] = new JniArgumentValue (native_dynamicVector);
				// The Java method is resolved and called as in the offline methods, and the
				// returned reference is wrapped the same way.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_xfad);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_xerc);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_activationPassword);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_nonce);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_password);
				// dynamicVector is the only array here, so it is the only argument copied back.
				if (dynamicVector != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_dynamicVector, dynamicVector);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_dynamicVector);
				}
				// Keeps both password wrappers and the vector array alive until the cleanup has
				// finished with them.
				global::System.GC.KeepAlive (activationPassword);
				global::System.GC.KeepAlive (password);
				global::System.GC.KeepAlive (dynamicVector);
			}
		}
		/// <summary>
		/// Plain-string overload for ActivateOnline. Both password strings are wrapped, while xfad,
		/// xerc and nonce pass through as strings.
		/// </summary>
		[Obsolete ("deprecated")]
		public static global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOnline (string? xfad, string? xerc, string? activationPassword, string? nonce, string? password, byte[]? dynamicVector)
		{
			var jnc_activationPassword = activationPassword is null ? null : new Java.Lang.String (activationPassword);
			var jnc_password = password is null ? null : new Java.Lang.String (password);
			var __ret = ActivateOnline (xfad, xerc, jnc_activationPassword, nonce, jnc_password, dynamicVector);
			// The wrappers are disposed only after the inner call has returned its response.
			jnc_activationPassword?.Dispose ();
			jnc_password?.Dispose ();
			return __ret;
		}
	}
}
