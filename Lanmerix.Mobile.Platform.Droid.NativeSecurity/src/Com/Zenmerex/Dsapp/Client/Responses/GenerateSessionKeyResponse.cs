/*
 * Wraps a Java response object that holds three strings (a session key, an encrypted server nonce
 * and a client initial vector) so that managed code can build and read it through JNI. Every call
 * goes through the shared _members table, which is bound to the Java class by its JNI name. The
 * public constructor turns the three strings into Java strings, creates the Java instance and
 * attaches its handle to this object. Each getter calls the matching Java method and converts the
 * result back. The static n_ callbacks run the other way: Java reads a property from the managed
 * peer through a delegate that is cached after first use.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Dsapp.Client.Responses
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='GenerateSessionKeyResponse']"
	[global::Android.Runtime.Register("com/zenmerex/dsapp/client/responses/GenerateSessionKeyResponse", DoNotGenerateAcw=true)]
	public class GenerateSessionKeyResponse : global::Java.Lang.Object {

		/// <summary>
		/// One JNI member table per class, shared by every instance. The type argument ties the
		/// Java class name to this managed type, so method lookups and instance creation resolve
		/// against the right class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/dsapp/client/responses/GenerateSessionKeyResponse", typeof (GenerateSessionKeyResponse));

		/// <summary>
		/// Exposes the JNI class handle held by _members to other binding code in the assembly; new
		/// hides the base class member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning _members here makes calls made through the Java.Lang.Object base use this
		/// class's method table rather than the parent's.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "DEBUG uses reflection")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the base class this binding's Java class and
		/// managed type, which it compares with the runtime type of an instance.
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
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the given reference or leaves it with the caller.
		/// </summary>
		protected GenerateSessionKeyResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='GenerateSessionKeyResponse']/constructor[@name='GenerateSessionKeyResponse' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "DEBUG uses reflection")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "")]
		public unsafe GenerateSessionKeyResponse (string? sessionKey, string? encryptedServerNonce, string? clientInitialVector)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves Handle at zero, so a non-zero handle means this instance is
			// already bound to a Java object and must not create a second one.
			if (Handle != IntPtr.Zero)
				return;

			// Each NewString yields a JNI local reference that the finally block releases once the
			// Java constructor has run.
			var native_sessionKey = global::Android.Runtime.JNIEnv.NewString (sessionKey);
			var native_encryptedServerNonce = global::Android.Runtime.JNIEnv.NewString (encryptedServerNonce);
			var native_clientInitialVector = global::Android.Runtime.JNIEnv.NewString (clientInitialVector);
			// JNI signature of the three-String constructor; the argument slots below must follow
			// it in order.
			const string __id = "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
			try {
				// Three stack slots, filled 0 to 2 in constructor order: session key, encrypted
				// server nonce, client initial vector. All three are String, so swapped slots
				// would not be caught by JNI.
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_sessionKey);
				__args [1] = new JniArgumentValue (native_encryptedServerNonce);
				__args [2] = new JniArgumentValue (native_clientInitialVector);
				// Passing the runtime type rather than a fixed class lets a managed subclass get
				// its own Java counterpart created.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
				// The handle is attached before FinishCreateInstance runs, so the constructor call
				// acts on an instance already linked to this object; TransferLocalRef hands the
				// new local reference over to the wrapper.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Runs even when creation throws, so the three string references are released on
				// every path.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_sessionKey);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_encryptedServerNonce);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_clientInitialVector);
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed getter callback, created on first request and reused
		/// afterwards.
		/// </summary>
		static Delegate? cb_getClientInitialVector;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='GenerateSessionKeyResponse']/method[@name='getClientInitialVector' and count(parameter)=0]"
		public virtual unsafe string? ClientInitialVector {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "DEBUG uses reflection")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "")]
			[global::Android.Runtime.Register ("getClientInitialVector", "()Ljava/lang/String;", "GetGetClientInitialVectorHandler")]
			get {
				// Method name plus JNI signature, which _members uses to find the Java getter.
				const string __id = "getClientInitialVector.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets GetString release the returned local reference after
				// copying its text into a managed string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The getter's Register attribute names this method, so the runtime can ask it for the
		/// callback when binding the Java method to managed code.
		/// </summary>
		static Delegate GetGetClientInitialVectorHandler ()
		{
			if (cb_getClientInitialVector == null)
				cb_getClientInitialVector = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClientInitialVector);
			return cb_getClientInitialVector;
		}

		static IntPtr n_GetClientInitialVector (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed peer for the Java object; DoNotTransfer leaves ownership of the
			// incoming reference with the caller.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.GenerateSessionKeyResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the property virtually, so an override in a managed subclass supplies the
			// value, and returns it to Java as a new string reference.
			return JNIEnv.NewString (__this.ClientInitialVector);
		}

		/// <summary>
		/// Same three parts as the client initial vector (cached delegate, JNI getter call,
		/// Java-to-managed callback), here for the encrypted server nonce.
		/// </summary>
		static Delegate? cb_getEncryptedServerNonce;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='GenerateSessionKeyResponse']/method[@name='getEncryptedServerNonce' and count(parameter)=0]"
		public virtual unsafe string? EncryptedServerNonce {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "DEBUG uses reflection")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "")]
			[global::Android.Runtime.Register ("getEncryptedServerNonce", "()Ljava/lang/String;", "GetGetEncryptedServerNonceHandler")]
			get {
				const string __id = "getEncryptedServerNonce.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetEncryptedServerNonceHandler ()
		{
			if (cb_getEncryptedServerNonce == null)
				cb_getEncryptedServerNonce = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEncryptedServerNonce);
			return cb_getEncryptedServerNonce;
		}

		static IntPtr n_GetEncryptedServerNonce (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.GenerateSessionKeyResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.EncryptedServerNonce);
		}

		/// <summary>
		/// The same pattern again for the session key, which is the first constructor argument.
		/// </summary>
		static Delegate? cb_getSessionKey;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='GenerateSessionKeyResponse']/method[@name='getSessionKey' and count(parameter)=0]"
		public virtual unsafe string? SessionKey {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "DEBUG uses reflection")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "")]
			[global::Android.Runtime.Register ("getSessionKey", "()Ljava/lang/String;", "GetGetSessionKeyHandler")]
			get {
				const string __id = "getSessionKey.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetSessionKeyHandler ()
		{
			if (cb_getSessionKey == null)
				cb_getSessionKey = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSessionKey);
			return cb_getSessionKey;
		}

		static IntPtr n_GetSessionKey (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.GenerateSessionKeyResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.SessionKey);
		}

	}
}
