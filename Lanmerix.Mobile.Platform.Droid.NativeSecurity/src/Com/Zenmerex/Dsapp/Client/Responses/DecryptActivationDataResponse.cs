/*
 * Lets .NET code create and read a Java object of the registered Java class, which holds four
 * strings. The public constructor turns each managed string into a JNI local string, has the Java
 * side construct the object from them, and binds the new handle to this managed peer. Each
 * property getter calls the matching Java getter through the shared `_members` table and turns the
 * returned Java string into a managed string. The static `n_` methods handle the reverse
 * direction: they find the managed peer for a Java call and return its property value as a new
 * Java string.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Dsapp.Client.Responses {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='DecryptActivationDataResponse']"
	[global::Android.Runtime.Register ("com/zenmerex/dsapp/client/responses/DecryptActivationDataResponse", DoNotGenerateAcw=true)]
	public class DecryptActivationDataResponse : global::Java.Lang.Object {
		/// <summary>
		/// Gives the JNI handle of the Java class itself, read from the shared member table rather
		/// than from any instance.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1510:Use ArgumentNullException throw helper",
		    Justification = "https://github.com/xamarin/xamarin-android/issues/9952")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1513:Use ObjectDisposedException throw helper",
		    Justification = "https://github.com/xamarin/xamarin-android/issues/9953")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the table for this exact class, so the base class looks up methods on this
			// Java class and not on a parent.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			// Together with `ThresholdType`, this tells the base `Java.Lang.Object` which Java
			// class and managed type this level of the hierarchy maps to.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this to wrap a Java object that already exists; `transfer` says what
		/// this peer does with the reference it is given.
		/// </summary>
		protected DecryptActivationDataResponse (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The base constructor gets a zero handle, so the Java object is created in this body and
		/// not by the base.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe DecryptActivationDataResponse (string? fad, string? erc, string? encryptedServerNonce, string? clientInitialVector) : base (
			(global::System.IntPtr) 0, (global::Android.Runtime.JniHandleOwnership) 0)
		{
			// If a handle is already set, the Java object already exists, and building a second
			// one would orphan the first.
			if (Handle != global::System.IntPtr.Zero)
				return;

			// Each call yields a JNI local reference. The `finally` block deletes all four, even
			// when construction throws.
			global::System.IntPtr native_fad = global::Android.Runtime.JNIEnv.NewString (fad);
			global::System.IntPtr native_erc = global::Android.Runtime.JNIEnv.NewString (erc);
			global::System.IntPtr native_encryptedServerNonce = global::Android.Runtime.JNIEnv.NewString (encryptedServerNonce);
			global::System.IntPtr native_clientInitialVector = global::Android.Runtime.JNIEnv.NewString (clientInitialVector);
			try {
				// There are four slots, filled in the order of the parameters in the Java
				// signature.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_fad);
				__args [1] = new JniArgumentValue (native_erc);
				__args [2] = new JniArgumentValue (native_encryptedServerNonce);
				__args [3] = new JniArgumentValue (native_clientInitialVector);
				// Passing `this.GetType()` lets a managed subclass be created as its own Java type
				// rather than as this class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this.GetType (), __args);
				// Binds the peer before `FinishCreateInstance`, which then works on the bound
				// instance. `TransferLocalRef` hands the local reference over to this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// These are the argument strings only; the new object's own reference was already
				// handed to the peer above.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_fad);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_erc);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_encryptedServerNonce);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_clientInitialVector);
			}
		}

		/// <summary>
		/// Caches the callback delegate so it is built once, on the first request, and reused after
		/// that.
		/// </summary>
		static global::System.Delegate? cb_getClientInitialVector;
#pragma warning disable 0169
		/// <summary>
		/// The getter's `Register` attribute names this method; the runtime calls it to get the
		/// native callback for `getClientInitialVector`.
		/// </summary>
		static global::System.Delegate GetGetClientInitialVectorHandler ()
		{
			if (cb_getClientInitialVector is null)
				cb_getClientInitialVector = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetClientInitialVector));
			return cb_getClientInitialVector;
		}

		/// <summary>
		/// Finds the existing peer without taking ownership of `native__this`. It then reads the
		/// property, which a managed override may replace, and returns a new Java string.
		/// </summary>
		static nint n_GetClientInitialVector (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.DecryptActivationDataResponse> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.NewString (__this.ClientInitialVector);
		}
#pragma warning restore 0169

		/// <summary>
		/// Dispatches virtually on the Java side, so a Java override of the getter runs. The
		/// returned local reference is released once it has been turned into a managed string.
		/// </summary>
		public virtual unsafe string? ClientInitialVector {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='DecryptActivationDataResponse']/method[@name='getClientInitialVector' and count(parameter)=0]"
			[Register ("getClientInitialVector", "()Ljava/lang/String;", "GetGetClientInitialVectorHandler")]
			get {
				const string __id = "getClientInitialVector.()Ljava/lang/String;";
				
				// Passes `null` for the argument array because the Java getter takes no
				// parameters.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Built lazily, the same way as the callback for `getClientInitialVector`.
		/// </summary>
		static global::System.Delegate? cb_getEncryptedServerNonce;
#pragma warning disable 0169
		static global::System.Delegate GetGetEncryptedServerNonceHandler ()
		{
			if (cb_getEncryptedServerNonce is null)
				cb_getEncryptedServerNonce = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetEncryptedServerNonce));
			return cb_getEncryptedServerNonce;
		}

		/// <summary>
		/// Maps a Java call to `getEncryptedServerNonce` onto the managed property of the same
		/// peer.
		/// </summary>
		static nint n_GetEncryptedServerNonce (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.DecryptActivationDataResponse> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.NewString (__this.EncryptedServerNonce);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the string from the Java object on every access; nothing is cached on the managed
		/// side.
		/// </summary>
		public virtual unsafe string? EncryptedServerNonce {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='DecryptActivationDataResponse']/method[@name='getEncryptedServerNonce' and count(parameter)=0]"
			[Register ("getEncryptedServerNonce", "()Ljava/lang/String;", "GetGetEncryptedServerNonceHandler")]
			get {
				const string __id = "getEncryptedServerNonce.()Ljava/lang/String;";
				
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static global::System.Delegate? cb_getErc;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the native callback named in the `Erc` getter's `Register` attribute.
		/// </summary>
		static global::System.Delegate GetGetErcHandler ()
		{
			if (cb_getErc is null)
				cb_getErc = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetErc));
			return cb_getErc;
		}

		/// <summary>
		/// Returns a fresh Java string; for a null property it returns whatever `NewString` gives
		/// for null.
		/// </summary>
		static nint n_GetErc (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.DecryptActivationDataResponse> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.NewString (__this.Erc);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same pattern as the other getters: a virtual Java call, then the result converted and
		/// released.
		/// </summary>
		public virtual unsafe string? Erc {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='DecryptActivationDataResponse']/method[@name='getErc' and count(parameter)=0]"
			[Register ("getErc", "()Ljava/lang/String;", "GetGetErcHandler")]
			get {
				const string __id = "getErc.()Ljava/lang/String;";
				
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static global::System.Delegate? cb_getFad;
#pragma warning disable 0169
		/// <summary>
		/// Creates the `getFad` callback on first use and returns the cached delegate afterwards.
		/// </summary>
		static global::System.Delegate GetGetFadHandler ()
		{
			if (cb_getFad is null)
				cb_getFad = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetFad));
			return cb_getFad;
		}

		/// <summary>
		/// Borrows the peer with `DoNotTransfer`, so the Java caller keeps its reference to
		/// `native__this`.
		/// </summary>
		static nint n_GetFad (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.DecryptActivationDataResponse> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.NewString (__this.Fad);
		}
#pragma warning restore 0169

		/// <summary>
		/// The `__id` string below, made of name plus JNI signature, is the key the member table
		/// uses to look up the Java method.
		/// </summary>
		public virtual unsafe string? Fad {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='DecryptActivationDataResponse']/method[@name='getFad' and count(parameter)=0]"
			[Register ("getFad", "()Ljava/lang/String;", "GetGetFadHandler")]
			get {
				const string __id = "getFad.()Ljava/lang/String;";
				
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Shared by all instances. It pairs the Java class name with this managed type, and every
		/// method lookup above goes through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/zenmerex/dsapp/client/responses/DecryptActivationDataResponse", typeof (DecryptActivationDataResponse));
	}
}

#pragma warning restore 1591
