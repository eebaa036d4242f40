/*
 * Exposes the static methods of one Java class to C# by turning each managed call into a JNI
 * static method call. Each wrapper that takes arguments turns its strings or byte array into Java
 * local references. It packs them, in Java parameter order, into a stack-allocated JNI argument
 * block and calls the Java method through the shared _members lookup, keyed by method name plus
 * JNI signature. It then wraps or copies the result, if there is one, and a finally block frees
 * the argument references whether the call returns or throws. The class keeps no per-call state,
 * and its only constructor is internal, so callers use its static members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Dsapp.Client
{
	/// <summary>
	/// Maps this managed type to the named Java class; DoNotGenerateAcw = true means the build
	/// makes no Java callable wrapper for it, so that Java class must already exist in the app.
	/// </summary>
	[Register ("com/zenmerex/dsapp/client/DSAPPClient", DoNotGenerateAcw = true)]
	public sealed class DSAPPClient : global::Java.Lang.Object
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client']/class[@name='DSAPPClient']/field[@name='VERSION']"
		[Register ("VERSION")]
		public const string Version = "4.28.1";

		/// <summary>
		/// The one lookup table for the Java class, shared by every member below. Static methods
		/// are found by the "name.(signature)return" strings each wrapper passes, so a string that
		/// stops matching the Java method's name or JNI signature fails when that wrapper is
		/// called, not at build time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/dsapp/client/DSAPPClient", typeof (DSAPPClient));


		 /// <summary>
		 /// The raw JNI handle of the Java class, read from the same peer type as _members; new
		 /// hides the base member of the same name.
		 /// </summary>
		 internal static new IntPtr class_ref {
			get {
				// Reads the handle on each access rather than storing a copy, so it always agrees
				// with _members.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the Java.Lang.Object base the same _members instance, so interop the base performs
		/// for this wrapper resolves against this Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this binding covers; both come from _members, so they stay consistent with
		/// class_ref.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The managed counterpart of ThresholdClass, taken from the same JniPeerMembers instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether this wrapper takes over that
		/// reference or leaves it with the caller. Being internal, it gives code outside the
		/// assembly no way to build an instance, so the static members are the public surface.
		/// </summary>
		internal DSAPPClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client']/class[@name='DSAPPClient']/method[@name='decryptActivationData' and count(parameter)=8 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='java.lang.String']]"
		[Android.Runtime.Register ("decryptActivationData", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/zenmerex/dsapp/client/responses/DecryptActivationDataResponse;", "")]
		[Obsolete ("deprecated")]
		public unsafe static global::Com.Zenmerex.Dsapp.Client.Responses.DecryptActivationDataResponse DecryptActivationData (string? chsKey, string? clientPrivateKey, string? encryptedServerPublicKey, string? encryptedNonces, string? xfad, string? xerc, string? clientNonce, string? serverInitialVector)
		{
			// Marked obsolete, so C# callers get a compiler warning. Each of the eight arguments
			// becomes a Java string local reference before the try block, and all eight are
			// released in finally once the call has used them.
			IntPtr native_chsKey = JNIEnv.NewString (chsKey);
			IntPtr native_clientPrivateKey = JNIEnv.NewString (clientPrivateKey);
			IntPtr native_encryptedServerPublicKey = JNIEnv.NewString (encryptedServerPublicKey);
			IntPtr native_encryptedNonces = JNIEnv.NewString (encryptedNonces);
			IntPtr native_xfad = JNIEnv.NewString (xfad);
			IntPtr native_xerc = JNIEnv.NewString (xerc);
			IntPtr native_clientNonce = JNIEnv.NewString (clientNonce);
			IntPtr native_serverInitialVector = JNIEnv.NewString (serverInitialVector);
			try {
				// Eight slots, one per Java parameter. JNI passes them by position and all eight
				// are String, so a swapped index would not be caught by any type check and would
				// silently send the wrong value.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue (native_chsKey);
				__args [1] = new JniArgumentValue (native_clientPrivateKey);
				__args [2] = new JniArgumentValue (native_encryptedServerPublicKey);
				__args [3] = new JniArgumentValue (native_encryptedNonces);
				__args [4] = new JniArgumentValue (native_xfad);
				__args [5] = new JniArgumentValue (native_xerc);
				__args [6] = new JniArgumentValue (native_clientNonce);
				__args [7] = new JniArgumentValue (native_serverInitialVector);
				// Resolves the static method by name plus JNI signature and calls it; the result
				// is a local reference to the Java response object.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("decryptActivationData.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/zenmerex/dsapp/client/responses/DecryptActivationDataResponse;", __args);
				// TransferLocalRef hands the result reference to the managed wrapper, which is why
				// finally does not delete it. If the Java call throws, this line is skipped but
				// finally still runs.
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.DecryptActivationDataResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the argument references in creation order. JNI local references are per
				// thread and limited in number, so leaving them behind would fill the table over
				// repeated calls.
				JNIEnv.DeleteLocalRef (native_chsKey);
				JNIEnv.DeleteLocalRef (native_clientPrivateKey);
				JNIEnv.DeleteLocalRef (native_encryptedServerPublicKey);
				JNIEnv.DeleteLocalRef (native_encryptedNonces);
				JNIEnv.DeleteLocalRef (native_xfad);
				JNIEnv.DeleteLocalRef (native_xerc);
				JNIEnv.DeleteLocalRef (native_clientNonce);
				JNIEnv.DeleteLocalRef (native_serverInitialVector);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client']/class[@name='DSAPPClient']/method[@name='decryptData' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Android.Runtime.Register ("decryptData", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)[B", "")]
		[Obsolete ("deprecated")]
		public unsafe static byte[] DecryptData (string? encryptedData, string? sessionKey, string? serverInitialVector)
		{
			// Argument order follows the Java signature: encrypted data, then session key, then
			// initial vector. DecryptSRPData puts the session key first, so arguments cannot be
			// moved between the two wrappers unchanged.
			IntPtr native_encryptedData = JNIEnv.NewString (encryptedData);
			IntPtr native_sessionKey = JNIEnv.NewString (sessionKey);
			IntPtr native_serverInitialVector = JNIEnv.NewString (serverInitialVector);
			try {
				// Three slots, indexed in the same order as the Java parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_encryptedData);
				__args [1] = new JniArgumentValue (native_sessionKey);
				__args [2] = new JniArgumentValue (native_serverInitialVector);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("decryptData.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)[B", __args);
				// GetArray copies the returned Java byte array into a new managed byte[] and, with
				// TransferLocalRef, releases the Java reference, so the result shares no storage
				// with Java.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// Runs on both success and exception, so none of the three argument references
				// outlives the call.
				JNIEnv.DeleteLocalRef (native_encryptedData);
				JNIEnv.DeleteLocalRef (native_sessionKey);
				JNIEnv.DeleteLocalRef (native_serverInitialVector);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client']/class[@name='DSAPPClient']/method[@name='decryptSRPData' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Android.Runtime.Register ("decryptSRPData", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)[B", "")]
		public unsafe static byte[] DecryptSRPData (string? sessionKey, string? encryptedData, string? encryptionCounter, string? mac)
		{
			// Here the session key is argument 0, followed by encrypted data, counter and mac; the
			// same value is argument 1 in DecryptData.
			IntPtr native_sessionKey = JNIEnv.NewString (sessionKey);
			IntPtr native_encryptedData = JNIEnv.NewString (encryptedData);
			IntPtr native_encryptionCounter = JNIEnv.NewString (encryptionCounter);
			IntPtr native_mac = JNIEnv.NewString (mac);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_sessionKey);
				__args [1] = new JniArgumentValue (native_encryptedData);
				__args [2] = new JniArgumentValue (native_encryptionCounter);
				__args [3] = new JniArgumentValue (native_mac);
				// Looks up and calls the Java method returning byte[], matching the [B at the end
				// of the signature.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("decryptSRPData.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)[B", __args);
				// As in DecryptData, the Java array is copied into a fresh managed array and its
				// local reference released.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// Releases all four argument references, whatever the outcome of the call.
				JNIEnv.DeleteLocalRef (native_sessionKey);
				JNIEnv.DeleteLocalRef (native_encryptedData);
				JNIEnv.DeleteLocalRef (native_encryptionCounter);
				JNIEnv.DeleteLocalRef (native_mac);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client']/class[@name='DSAPPClient']/method[@name='generateSRPClientEphemeralKey' and count(parameter)=0]"
		[Android.Runtime.Register ("generateSRPClientEphemeralKey", "()Lcom/zenmerex/dsapp/client/responses/SRPClientEphemeralKeyResponse;", "")]
		public unsafe static global::Com.Zenmerex.Dsapp.Client.Responses.SRPClientEphemeralKeyResponse GenerateSRPClientEphemeralKey ()
		{
			// Name and signature in one key string; the empty parentheses match a Java method with
			// no parameters.
			const string __id = "generateSRPClientEphemeralKey.()Lcom/zenmerex/dsapp/client/responses/SRPClientEphemeralKeyResponse;";
			// null stands for an empty argument list, so this wrapper needs no argument block and
			// no finally cleanup.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// The returned local reference passes to the managed response wrapper through
			// TransferLocalRef.
			return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.SRPClientEphemeralKeyResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client']/class[@name='DSAPPClient']/method[@name='generateSRPSessionKey' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String']]"
		[Android.Runtime.Register ("generateSRPSessionKey", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/zenmerex/dsapp/client/responses/SRPSessionKeyResponse;", "")]
		public unsafe static global::Com.Zenmerex.Dsapp.Client.Responses.SRPSessionKeyResponse GenerateSRPSessionKey (string? clientEphemeralPublicKey, string? clientEphemeralPrivateKey, string? serverEphemeralPublicKey, string? userIdentity, string? userPassword, string? salt)
		{
			// Six strings, the password among them, become Java local references.
			// clientEphemeralPublicKey and clientEphemeralPrivateKey sit next to each other with
			// the same type, so only their position tells them apart.
			IntPtr native_clientEphemeralPublicKey = JNIEnv.NewString (clientEphemeralPublicKey);
			IntPtr native_clientEphemeralPrivateKey = JNIEnv.NewString (clientEphemeralPrivateKey);
			IntPtr native_serverEphemeralPublicKey = JNIEnv.NewString (serverEphemeralPublicKey);
			IntPtr native_userIdentity = JNIEnv.NewString (userIdentity);
			IntPtr native_userPassword = JNIEnv.NewString (userPassword);
			IntPtr native_salt = JNIEnv.NewString (salt);
			try {
				// Six slots in Java parameter order; index 0 is the public key and index 1 the
				// private key.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (native_clientEphemeralPublicKey);
				__args [1] = new JniArgumentValue (native_clientEphemeralPrivateKey);
				__args [2] = new JniArgumentValue (native_serverEphemeralPublicKey);
				__args [3] = new JniArgumentValue (native_userIdentity);
				__args [4] = new JniArgumentValue (native_userPassword);
				__args [5] = new JniArgumentValue (native_salt);
				// The returned object is an SRPSessionKeyResponse, as the signature's return type
				// states.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("generateSRPSessionKey.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/zenmerex/dsapp/client/responses/SRPSessionKeyResponse;", __args);
				// Ownership of the result reference moves to the managed wrapper, so it is not
				// freed below.
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.SRPSessionKeyResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees all six argument references, including the password string, whether or not
				// the call succeeded.
				JNIEnv.DeleteLocalRef (native_clientEphemeralPublicKey);
				JNIEnv.DeleteLocalRef (native_clientEphemeralPrivateKey);
				JNIEnv.DeleteLocalRef (native_serverEphemeralPublicKey);
				JNIEnv.DeleteLocalRef (native_userIdentity);
				JNIEnv.DeleteLocalRef (native_userPassword);
				JNIEnv.DeleteLocalRef (native_salt);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client']/class[@name='DSAPPClient']/method[@name='generateSessionKey' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String']]"
		[Android.Runtime.Register ("generateSessionKey", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/zenmerex/dsapp/client/responses/GenerateSessionKeyResponse;", "")]
		[Obsolete ("deprecated")]
		public unsafe static global::Com.Zenmerex.Dsapp.Client.Responses.GenerateSessionKeyResponse GenerateSessionKey (string? chsKey, string? clientPrivateKey, string? encryptedServerPublicKey, string? encryptedNonces, string? clientNonce, string? serverInitialVector)
		{
			// Marked obsolete. Takes the same first four and last two arguments as
			// DecryptActivationData but lacks xfad and xerc, so positions differ between them:
			// clientNonce is slot 4 here but slot 6 there.
			IntPtr native_chsKey = JNIEnv.NewString (chsKey);
			IntPtr native_clientPrivateKey = JNIEnv.NewString (clientPrivateKey);
			IntPtr native_encryptedServerPublicKey = JNIEnv.NewString (encryptedServerPublicKey);
			IntPtr native_encryptedNonces = JNIEnv.NewString (encryptedNonces);
			IntPtr native_clientNonce = JNIEnv.NewString (clientNonce);
			IntPtr native_serverInitialVector = JNIEnv.NewString (serverInitialVector);
			try {
				// Six slots, indexed to match the six String parameters of the Java method.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (native_chsKey);
				__args [1] = new JniArgumentValue (native_clientPrivateKey);
				__args [2] = new JniArgumentValue (native_encryptedServerPublicKey);
				__args [3] = new JniArgumentValue (native_encryptedNonces);
				__args [4] = new JniArgumentValue (native_clientNonce);
				__args [5] = new JniArgumentValue (native_serverInitialVector);
				// Calls the Java method and receives a GenerateSessionKeyResponse reference.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("generateSessionKey.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/zenmerex/dsapp/client/responses/GenerateSessionKeyResponse;", __args);
				// TransferLocalRef leaves the result reference to the wrapper, so it is not
				// deleted in finally.
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.GenerateSessionKeyResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the six argument references in creation order.
				JNIEnv.DeleteLocalRef (native_chsKey);
				JNIEnv.DeleteLocalRef (native_clientPrivateKey);
				JNIEnv.DeleteLocalRef (native_encryptedServerPublicKey);
				JNIEnv.DeleteLocalRef (native_encryptedNonces);
				JNIEnv.DeleteLocalRef (native_clientNonce);
				JNIEnv.DeleteLocalRef (native_serverInitialVector);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client']/class[@name='DSAPPClient']/method[@name='initializeProtocol' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Android.Runtime.Register ("initializeProtocol", "(Ljava/lang/String;)Lcom/zenmerex/dsapp/client/responses/InitializeProtocolResponse;", "")]
		[Obsolete ("deprecated")]
		public unsafe static global::Com.Zenmerex.Dsapp.Client.Responses.InitializeProtocolResponse InitializeProtocol (string? sharedSecret)
		{
			// A single-argument wrapper, marked obsolete; its one local reference is freed in
			// finally even when the Java call throws.
			IntPtr native_sharedSecret = JNIEnv.NewString (sharedSecret);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_sharedSecret);
				// The lookup key pairs the method name with its one-String signature and
				// InitializeProtocolResponse return type.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("initializeProtocol.(Ljava/lang/String;)Lcom/zenmerex/dsapp/client/responses/InitializeProtocolResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.InitializeProtocolResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_sharedSecret);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client']/class[@name='DSAPPClient']/method[@name='initializeRegistrationData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Android.Runtime.Register ("initializeRegistrationData", "(Ljava/lang/String;)Lcom/zenmerex/dsapp/client/responses/InitializeRegistrationDataResponse;", "")]
		[Obsolete ("deprecated")]
		public unsafe static global::Com.Zenmerex.Dsapp.Client.Responses.InitializeRegistrationDataResponse InitializeRegistrationData (string? activationPassword)
		{
			// The plain, V1 and V2 wrappers take the same argument and return the same response
			// type. They differ only in the Java method name inside the lookup key, so choosing
			// one only decides which Java method runs.
			IntPtr native_activationPassword = JNIEnv.NewString (activationPassword);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_activationPassword);
				// Calls initializeRegistrationData with the activation password as its only
				// argument.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("initializeRegistrationData.(Ljava/lang/String;)Lcom/zenmerex/dsapp/client/responses/InitializeRegistrationDataResponse;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.InitializeRegistrationDataResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_activationPassword);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client']/class[@name='DSAPPClient']/method[@name='initializeRegistrationDataV1' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Android.Runtime.Register ("initializeRegistrationDataV1", "(Ljava/lang/String;)Lcom/zenmerex/dsapp/client/responses/InitializeRegistrationDataResponse;", "")]
		[Obsolete ("deprecated")]
		public unsafe static global::Com.Zenmerex.Dsapp.Client.Responses.InitializeRegistrationDataResponse InitializeRegistrationDataV1 (string? activationPassword)
		{
			// Same as InitializeRegistrationData except that the key names
			// initializeRegistrationDataV1.
			IntPtr native_activationPassword = JNIEnv.NewString (activationPassword);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_activationPassword);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("initializeRegistrationDataV1.(Ljava/lang/String;)Lcom/zenmerex/dsapp/client/responses/InitializeRegistrationDataResponse;", __args);
				// The response wrapper takes over the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.InitializeRegistrationDataResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_activationPassword);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client']/class[@name='DSAPPClient']/method[@name='initializeRegistrationDataV2' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Android.Runtime.Register ("initializeRegistrationDataV2", "(Ljava/lang/String;)Lcom/zenmerex/dsapp/client/responses/InitializeRegistrationDataResponse;", "")]
		[Obsolete ("deprecated")]
		public unsafe static global::Com.Zenmerex.Dsapp.Client.Responses.InitializeRegistrationDataResponse InitializeRegistrationDataV2 (string? activationPassword)
		{
			// Same as InitializeRegistrationData except that the key names
			// initializeRegistrationDataV2.
			IntPtr native_activationPassword = JNIEnv.NewString (activationPassword);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_activationPassword);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("initializeRegistrationDataV2.(Ljava/lang/String;)Lcom/zenmerex/dsapp/client/responses/InitializeRegistrationDataResponse;", __args);
				// The response wrapper takes over the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.InitializeRegistrationDataResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_activationPassword);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client']/class[@name='DSAPPClient']/method[@name='validateSRPUserPasswordChecksum' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Android.Runtime.Register ("validateSRPUserPasswordChecksum", "(Ljava/lang/String;)V", "")]
		public unsafe static void ValidateSRPUserPasswordChecksum (string? userPassword)
		{
			// The Java signature ends in V, so there is no result to wrap. A Java exception raised
			// by the call reaches the caller as a managed exception after finally releases the
			// password string.
			IntPtr native_userPassword = JNIEnv.NewString (userPassword);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_userPassword);
				// InvokeVoidMethod is used because the signature returns void; InvokeObjectMethod
				// would not match it.
				_members.StaticMethods.InvokeVoidMethod ("validateSRPUserPasswordChecksum.(Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_userPassword);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client']/class[@name='DSAPPClient']/method[@name='validateSharedDataChecksum' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Android.Runtime.Register ("validateSharedDataChecksum", "(Ljava/lang/String;)V", "")]
		[Obsolete ("deprecated")]
		public unsafe static void ValidateSharedDataChecksum (string? sharedData)
		{
			// The plain, V1 and V2 checksum wrappers share one parameter and a void return; only
			// the Java method name in the key differs. All are marked obsolete.
			IntPtr native_sharedData = JNIEnv.NewString (sharedData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_sharedData);
				// Returns nothing; any failure from the Java side can only surface as an exception
				// here.
				_members.StaticMethods.InvokeVoidMethod ("validateSharedDataChecksum.(Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_sharedData);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client']/class[@name='DSAPPClient']/method[@name='validateSharedDataChecksumV1' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Android.Runtime.Register ("validateSharedDataChecksumV1", "(Ljava/lang/String;)V", "")]
		[Obsolete ("deprecated")]
		public unsafe static void ValidateSharedDataChecksumV1 (string? sharedData)
		{
			// Same as ValidateSharedDataChecksum except that the key names
			// validateSharedDataChecksumV1.
			IntPtr native_sharedData = JNIEnv.NewString (sharedData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_sharedData);
				_members.StaticMethods.InvokeVoidMethod ("validateSharedDataChecksumV1.(Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_sharedData);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client']/class[@name='DSAPPClient']/method[@name='validateSharedDataChecksumV2' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Android.Runtime.Register ("validateSharedDataChecksumV2", "(Ljava/lang/String;)V", "")]
		[Obsolete ("deprecated")]
		public unsafe static void ValidateSharedDataChecksumV2 (string? sharedData)
		{
			// Same as ValidateSharedDataChecksum except that the key names
			// validateSharedDataChecksumV2.
			IntPtr native_sharedData = JNIEnv.NewString (sharedData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_sharedData);
				// A void call: the wrapper returns normally unless the Java method throws.
				_members.StaticMethods.InvokeVoidMethod ("validateSharedDataChecksumV2.(Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_sharedData);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client']/class[@name='DSAPPClient']/method[@name='verifySRPMAC' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]'] and parameter[3][@type='java.lang.String']]"
		[Android.Runtime.Register ("verifySRPMAC", "(Ljava/lang/String;[BLjava/lang/String;)V", "")]
		public unsafe static void VerifySRPMAC (string? sessionKey, byte[]? data, string? mac)
		{
			// The only wrapper taking a byte array; it is the middle argument, between two
			// strings.
			IntPtr native_sessionKey = JNIEnv.NewString (sessionKey);
			// NewArray makes a new Java byte array holding a copy of data, so the Java method
			// works on that copy, not on the managed array.
			IntPtr native_data = JNIEnv.NewArray (data);
			IntPtr native_mac = JNIEnv.NewString (mac);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_sessionKey);
				// Slot 1 carries the Java byte array, matching the [B in the signature.
				__args [1] = new JniArgumentValue (native_data);
				__args [2] = new JniArgumentValue (native_mac);
				_members.StaticMethods.InvokeVoidMethod ("verifySRPMAC.(Ljava/lang/String;[BLjava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_sessionKey);
				// Runs only when data is non-null. CopyArray writes the Java array's contents back
				// into data, so any change the Java method made to its copy reaches the caller;
				// the Java array is then freed.
				if (data != null) {
					JNIEnv.CopyArray (native_data, data);
					JNIEnv.DeleteLocalRef (native_data);
				}
				JNIEnv.DeleteLocalRef (native_mac);
				// Keeps data reachable until the copy-back above has finished.
				GC.KeepAlive (data);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client']/class[@name='DSAPPClient']/method[@name='verifySRPServerEvidenceMessage' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Android.Runtime.Register ("verifySRPServerEvidenceMessage", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe static void VerifySRPServerEvidenceMessage (string? clientEphemeralPublicKey, string? clientEvidenceMessage, string? serverEvidenceMessage, string? sessionKey)
		{
			// Here sessionKey is the last argument, while DecryptSRPData and VerifySRPMAC take it
			// first. The two evidence messages are adjacent Strings, so their order must match the
			// Java signature.
			IntPtr native_clientEphemeralPublicKey = JNIEnv.NewString (clientEphemeralPublicKey);
			IntPtr native_clientEvidenceMessage = JNIEnv.NewString (clientEvidenceMessage);
			IntPtr native_serverEvidenceMessage = JNIEnv.NewString (serverEvidenceMessage);
			IntPtr native_sessionKey = JNIEnv.NewString (sessionKey);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_clientEphemeralPublicKey);
				__args [1] = new JniArgumentValue (native_clientEvidenceMessage);
				__args [2] = new JniArgumentValue (native_serverEvidenceMessage);
				__args [3] = new JniArgumentValue (native_sessionKey);
				// Void call; its only outcomes are a normal return or an exception.
				_members.StaticMethods.InvokeVoidMethod ("verifySRPServerEvidenceMessage.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", __args);
			} finally {
				// Releases all four argument references whether the check passed or threw.
				JNIEnv.DeleteLocalRef (native_clientEphemeralPublicKey);
				JNIEnv.DeleteLocalRef (native_clientEvidenceMessage);
				JNIEnv.DeleteLocalRef (native_serverEvidenceMessage);
				JNIEnv.DeleteLocalRef (native_sessionKey);
			}
		}

	}
}
