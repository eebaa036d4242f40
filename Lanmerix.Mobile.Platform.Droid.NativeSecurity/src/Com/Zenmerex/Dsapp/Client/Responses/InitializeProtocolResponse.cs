/*
 * Wraps a Java response object that carries five strings (a chs key, an encrypted client public
 * key and nonce, a client private key, a client initial vector and a client nonce) so that managed
 * code can create and read it over JNI. A single static member table, bound to the Java class
 * name, serves the constructor and every getter. The constructor turns each argument into a Java
 * string, builds the Java instance, binds its handle to this wrapper and then releases the
 * temporary strings. Each getter calls the Java method by name and signature and copies the result
 * into a managed string. Matching static callbacks let Java code read the same values back from a
 * managed peer, with their delegates created lazily and cached in static fields.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Dsapp.Client.Responses
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='InitializeProtocolResponse']"
	[global::Android.Runtime.Register ("com/zenmerex/dsapp/client/responses/InitializeProtocolResponse", DoNotGenerateAcw=true)]
	public class InitializeProtocolResponse : global::Java.Lang.Object {
		/// <summary>
		/// Shared by all instances; it resolves every method and constructor lookup below against
		/// the Java class named here.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/dsapp/client/responses/InitializeProtocolResponse", typeof (InitializeProtocolResponse));

		/// <summary>
		/// Handle of the Java class as held by _members; new hides the inherited member of the same
		/// name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Overriding JniPeerMembers makes base class calls use this class's table instead of the
		/// parent's.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "DEBUG uses reflection")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This property and ThresholdType report this binding's Java class and managed type to the
		/// base class, which checks them against an instance's actual type.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "DEBUG uses reflection")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "DEBUG uses reflection")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used to wrap a Java object that already exists without calling a Java constructor;
		/// transfer decides who owns the incoming reference.
		/// </summary>
		protected InitializeProtocolResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='InitializeProtocolResponse']/constructor[@name='InitializeProtocolResponse' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "DEBUG uses reflection")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "")]
		public unsafe InitializeProtocolResponse (string? chsKey, string? encryptedClientPublicKeyAndNonce, string? clientPrivateKey, string? clientInitialVector, string? clientNonce)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present only if this object was bound before this point, and in
			// that case no second Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			// Five local references are created here. They stay valid until the finally block,
			// which deletes all of them whether or not construction succeeds.
			var native_chsKey = global::Android.Runtime.JNIEnv.NewString (chsKey);
			var native_encryptedClientPublicKeyAndNonce = global::Android.Runtime.JNIEnv.NewString (encryptedClientPublicKeyAndNonce);
			var native_clientPrivateKey = global::Android.Runtime.JNIEnv.NewString (clientPrivateKey);
			var native_clientInitialVector = global::Android.Runtime.JNIEnv.NewString (clientInitialVector);
			var native_clientNonce = global::Android.Runtime.JNIEnv.NewString (clientNonce);
			// The signature lists five String parameters, so the argument array must hold exactly
			// five entries in the same order.
			const string __id = "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
			try {
				// Slot order follows the constructor, not the order of the getters below: 0
				// chsKey, 1 encryptedClientPublicKeyAndNonce, 2 clientPrivateKey, 3
				// clientInitialVector, 4 clientNonce. Because every slot is a String, a swap would
				// still compile and run but would store values under the wrong names.
				var __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_chsKey);
				__args [1] = new JniArgumentValue (native_encryptedClientPublicKeyAndNonce);
				__args [2] = new JniArgumentValue (native_clientPrivateKey);
				__args [3] = new JniArgumentValue (native_clientInitialVector);
				__args [4] = new JniArgumentValue (native_clientNonce);
				// this.GetType() lets a managed subclass have its own Java peer type created
				// instead of the base class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
				// The new reference is bound to this wrapper before FinishCreateInstance, which
				// needs this instance already linked when it invokes the constructor.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Releasing in finally keeps local references from piling up in the JNI frame when
				// StartCreateInstance or FinishCreateInstance throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_chsKey);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_encryptedClientPublicKeyAndNonce);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_clientPrivateKey);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_clientInitialVector);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_clientNonce);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed chs key callback, filled on first use by
		/// GetGetChsKeyHandler.
		/// </summary>
		static Delegate? cb_getChsKey;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='InitializeProtocolResponse']/method[@name='getChsKey' and count(parameter)=0]"
		public virtual unsafe string? ChsKey {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "DEBUG uses reflection")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "")]
			[global::Android.Runtime.Register ("getChsKey", "()Ljava/lang/String;", "GetGetChsKeyHandler")]
			get {
				// Method name and JNI signature that _members uses to locate the Java getter.
				const string __id = "getChsKey.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned local reference is passed with TransferLocalRef, so GetString
				// deletes it after building the managed string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The getter's Register attribute names this method as the handler, so the runtime calls
		/// it to obtain the callback delegate.
		/// </summary>
		static Delegate GetGetChsKeyHandler ()
		{
			if (cb_getChsKey == null)
				cb_getChsKey = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetChsKey);
			return cb_getChsKey;
		}

		static IntPtr n_GetChsKey (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the incoming Java reference owned by the caller while the
			// managed peer is looked up.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.InitializeProtocolResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Going through the virtual property lets a managed override provide the value, which
			// is handed back to Java as a new string reference.
			return JNIEnv.NewString (__this.ChsKey);
		}

		/// <summary>
		/// The client initial vector repeats the same arrangement: a cached delegate, a JNI call in
		/// the getter and a static callback for Java.
		/// </summary>
		static Delegate? cb_getClientInitialVector;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='InitializeProtocolResponse']/method[@name='getClientInitialVector' and count(parameter)=0]"
		public virtual unsafe string? ClientInitialVector {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "DEBUG uses reflection")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "")]
			[global::Android.Runtime.Register ("getClientInitialVector", "()Ljava/lang/String;", "GetGetClientInitialVectorHandler")]
			get {
				// Every getter uses an id of the form name.signature; a mismatch with the Java
				// method would make the lookup in _members fail.
				const string __id = "getClientInitialVector.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetClientInitialVectorHandler ()
		{
			if (cb_getClientInitialVector == null)
				cb_getClientInitialVector = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClientInitialVector);
			return cb_getClientInitialVector;
		}

		static IntPtr n_GetClientInitialVector (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.InitializeProtocolResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ClientInitialVector);
		}

		/// <summary>
		/// The client nonce follows the same pattern; its value is the fifth constructor argument.
		/// </summary>
		static Delegate? cb_getClientNonce;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='InitializeProtocolResponse']/method[@name='getClientNonce' and count(parameter)=0]"
		public virtual unsafe string? ClientNonce {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "DEBUG uses reflection")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "")]
			[global::Android.Runtime.Register ("getClientNonce", "()Ljava/lang/String;", "GetGetClientNonceHandler")]
			get {
				const string __id = "getClientNonce.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Creates the delegate only when none is cached, so repeated registrations reuse one
		/// instance.
		/// </summary>
		static Delegate GetGetClientNonceHandler ()
		{
			if (cb_getClientNonce == null)
				cb_getClientNonce = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClientNonce);
			return cb_getClientNonce;
		}

		static IntPtr n_GetClientNonce (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.InitializeProtocolResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ClientNonce);
		}

		/// <summary>
		/// Client private key callback cache; its value comes from the third constructor argument.
		/// </summary>
		static Delegate? cb_getClientPrivateKey;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='InitializeProtocolResponse']/method[@name='getClientPrivateKey' and count(parameter)=0]"
		public virtual unsafe string? ClientPrivateKey {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "DEBUG uses reflection")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "")]
			[global::Android.Runtime.Register ("getClientPrivateKey", "()Ljava/lang/String;", "GetGetClientPrivateKeyHandler")]
			get {
				// Looks up and invokes getClientPrivateKey on the Java object through _members.
				const string __id = "getClientPrivateKey.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetClientPrivateKeyHandler ()
		{
			if (cb_getClientPrivateKey == null)
				cb_getClientPrivateKey = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClientPrivateKey);
			return cb_getClientPrivateKey;
		}

		static IntPtr n_GetClientPrivateKey (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.InitializeProtocolResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a fresh Java string built from the managed property, and the Java side
			// receives it as the result of its call.
			return JNIEnv.NewString (__this.ClientPrivateKey);
		}

		/// <summary>
		/// The last property, for the encrypted client public key and nonce (second constructor
		/// argument), uses the same three parts as the others.
		/// </summary>
		static Delegate? cb_getEncryptedClientPublicKeyAndNonce;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='InitializeProtocolResponse']/method[@name='getEncryptedClientPublicKeyAndNonce' and count(parameter)=0]"
		public virtual unsafe string? EncryptedClientPublicKeyAndNonce {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "DEBUG uses reflection")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "")]
			[global::Android.Runtime.Register ("getEncryptedClientPublicKeyAndNonce", "()Ljava/lang/String;", "GetGetEncryptedClientPublicKeyAndNonceHandler")]
			get {
				// JNI id for getEncryptedClientPublicKeyAndNonce, which has no parameters and
				// returns a String.
				const string __id = "getEncryptedClientPublicKeyAndNonce.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Handler named in the getter's Register attribute, returning the cached callback
		/// delegate.
		/// </summary>
		static Delegate GetGetEncryptedClientPublicKeyAndNonceHandler ()
		{
			if (cb_getEncryptedClientPublicKeyAndNonce == null)
				cb_getEncryptedClientPublicKeyAndNonce = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEncryptedClientPublicKeyAndNonce);
			return cb_getEncryptedClientPublicKeyAndNonce;
		}

		static IntPtr n_GetEncryptedClientPublicKeyAndNonce (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.InitializeProtocolResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed value into a new Java string for the caller on the Java side.
			return JNIEnv.NewString (__this.EncryptedClientPublicKeyAndNonce);
		}

	}
}
