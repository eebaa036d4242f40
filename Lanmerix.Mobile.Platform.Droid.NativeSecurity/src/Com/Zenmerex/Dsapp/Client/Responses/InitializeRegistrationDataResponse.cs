/*
 * Wraps a Java response object that holds five strings from registration-data setup: a CHS key,
 * the encrypted client public key with nonce, the client private key, the client initial vector
 * and the client nonce. The public constructor turns each C# string into a Java string, builds the
 * Java object from all five, and then releases those temporary Java strings. Each property reads
 * its value back by calling the matching Java getter. Each property also has a static callback
 * pair, a Get…Handler factory and an n_Get… method, so Java can call a C# override. All JNI
 * lookups go through the single static _members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Dsapp.Client.Responses
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='InitializeRegistrationDataResponse']"
    [global::Android.Runtime.Register("com/zenmerex/dsapp/client/responses/InitializeRegistrationDataResponse", DoNotGenerateAcw=true)]
    public partial class InitializeRegistrationDataResponse : global::Java.Lang.Object
    {

        /// <summary>
        /// Hides the base class_ref and returns the JNI handle of this response's Java class,
        /// resolved once through _members.
        /// </summary>
        internal new static nint class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Gives the base class this type's _members, so instance JNI calls resolve against this
        /// Java class.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Extension methods are trim-safe")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        /// <summary>
        /// The Java class handle the base class compares against when it dispatches calls. It is
        /// the same value class_ref returns.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Extension methods are trim-safe")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "Extension methods are AOT-safe")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override nint ThresholdClass {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// The managed type that pairs with ThresholdClass, taken from _members.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Extension methods are trim-safe")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps a Java object that already exists, for example one returned from a Java method.
        /// transfer says whether this wrapper owns the incoming reference.
        /// </summary>
        protected InitializeRegistrationDataResponse(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='InitializeRegistrationDataResponse']/constructor[@name='InitializeRegistrationDataResponse' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String']]"
        [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
        public unsafe InitializeRegistrationDataResponse (string? chsKey, string? encryptedClientPublicKeyAndNonce, string? clientPrivateKey, string? clientInitialVector, string? clientNonce) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a Java object is already bound to this instance, no second one is created and the
            // arguments are ignored.
            if (Handle != IntPtr.Zero)
                return;

            // Each NewString produces a Java local reference that this constructor owns until the
            // finally block deletes it.
            IntPtr native_chsKey = global::Android.Runtime.JNIEnv.NewString (chsKey);
            IntPtr native_encryptedClientPublicKeyAndNonce = global::Android.Runtime.JNIEnv.NewString (encryptedClientPublicKeyAndNonce);
            IntPtr native_clientPrivateKey = global::Android.Runtime.JNIEnv.NewString (clientPrivateKey);
            IntPtr native_clientInitialVector = global::Android.Runtime.JNIEnv.NewString (clientInitialVector);
            IntPtr native_clientNonce = global::Android.Runtime.JNIEnv.NewString (clientNonce);
            try {
                // The entries must follow the JNI signature below, which matches the C# parameter
                // order, chsKey first and clientNonce last. All five are strings, so swapping two
                // would pass values to the wrong Java parameters with no type error.
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
                __args [0] = new global::Java.Interop.JniArgumentValue (native_chsKey);
                __args [1] = new global::Java.Interop.JniArgumentValue (native_encryptedClientPublicKeyAndNonce);
                __args [2] = new global::Java.Interop.JniArgumentValue (native_clientPrivateKey);
                __args [3] = new global::Java.Interop.JniArgumentValue (native_clientInitialVector);
                __args [4] = new global::Java.Interop.JniArgumentValue (native_clientNonce);
                // StartCreateInstance allocates the Java object for the runtime type.
                // FinishCreateInstance then runs the five-string Java constructor on it.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
                // Ownership of the new local reference passes to this wrapper before the Java
                // constructor runs.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
            } finally {
                // Runs whether construction succeeds or throws, which frees the JNI
                // local-reference slots. Deleting these local references does not affect any
                // string the Java object still refers to.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_chsKey);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_encryptedClientPublicKeyAndNonce);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_clientPrivateKey);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_clientInitialVector);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_clientNonce);
            }
        }

        /// <summary>
        /// Cached callback delegate for getChsKey. It stays null until the handler factory first
        /// runs.
        /// </summary>
        static Delegate? cb_getChsKey;
#pragma warning disable 0169
        /// <summary>
        /// Connector named in the Register attribute on ChsKey, used by the runtime when a managed
        /// subclass registers its native methods.
        /// </summary>
        static Delegate GetGetChsKeyHandler ()
        {
            if (cb_getChsKey == null)
                cb_getChsKey = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetChsKey);
            return cb_getChsKey;
        }

        static IntPtr n_GetChsKey (IntPtr jnienv, IntPtr native__this)
        {
            // Finds the managed wrapper for the Java this without taking over the caller's
            // reference.
            global::Com.Zenmerex.Dsapp.Client.Responses.InitializeRegistrationDataResponse __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.InitializeRegistrationDataResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Builds a new Java string from the managed property, so an override's value reaches
            // Java as the native method's return value.
            return global::Android.Runtime.JNIEnv.NewString (__this.ChsKey);
        }
#pragma warning restore 0169

        public virtual unsafe string? ChsKey {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='InitializeRegistrationDataResponse']/method[@name='getChsKey' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getChsKey", "()Ljava/lang/String;", "GetGetChsKeyHandler")]
            get {
                // The id is the Java method name joined with its JNI signature, and _members uses
                // it to find and cache the method.
                const string __id = "getChsKey.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // Converts the returned Java string to a C# string and releases its local
                // reference. A Java null comes back as null.
                return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Cached callback delegate for getClientInitialVector. It is created on first request and
        /// reused afterwards.
        /// </summary>
        static Delegate? cb_getClientInitialVector;
#pragma warning disable 0169
        static Delegate GetGetClientInitialVectorHandler ()
        {
            if (cb_getClientInitialVector == null)
                cb_getClientInitialVector = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClientInitialVector);
            return cb_getClientInitialVector;
        }

        /// <summary>
        /// Java-side entry for getClientInitialVector: it reads the managed ClientInitialVector and
        /// returns it as a new Java string.
        /// </summary>
        static IntPtr n_GetClientInitialVector (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Zenmerex.Dsapp.Client.Responses.InitializeRegistrationDataResponse __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.InitializeRegistrationDataResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return global::Android.Runtime.JNIEnv.NewString (__this.ClientInitialVector);
        }
#pragma warning restore 0169

        public virtual unsafe string? ClientInitialVector {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='InitializeRegistrationDataResponse']/method[@name='getClientInitialVector' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getClientInitialVector", "()Ljava/lang/String;", "GetGetClientInitialVectorHandler")]
            get {
                // Name-plus-signature id of the Java getter, in the format _members expects.
                const string __id = "getClientInitialVector.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // TransferLocalRef lets the conversion delete the local reference once the C#
                // string has been built.
                return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Cached callback delegate for getClientNonce, filled by its factory on first request.
        /// </summary>
        static Delegate? cb_getClientNonce;
#pragma warning disable 0169
        static Delegate GetGetClientNonceHandler ()
        {
            if (cb_getClientNonce == null)
                cb_getClientNonce = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClientNonce);
            return cb_getClientNonce;
        }

        static IntPtr n_GetClientNonce (IntPtr jnienv, IntPtr native__this)
        {
            // Resolves the managed peer of the Java this, so any C# override of ClientNonce
            // supplies the value.
            global::Com.Zenmerex.Dsapp.Client.Responses.InitializeRegistrationDataResponse __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.InitializeRegistrationDataResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return global::Android.Runtime.JNIEnv.NewString (__this.ClientNonce);
        }
#pragma warning restore 0169

        public virtual unsafe string? ClientNonce {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='InitializeRegistrationDataResponse']/method[@name='getClientNonce' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getClientNonce", "()Ljava/lang/String;", "GetGetClientNonceHandler")]
            get {
                const string __id = "getClientNonce.()Ljava/lang/String;";

                // Calls the Java getClientNonce on this object through JNI.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Cached callback delegate for getClientPrivateKey, filled by its factory on first
        /// request.
        /// </summary>
        static Delegate? cb_getClientPrivateKey;
#pragma warning disable 0169
        static Delegate GetGetClientPrivateKeyHandler ()
        {
            if (cb_getClientPrivateKey == null)
                cb_getClientPrivateKey = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClientPrivateKey);
            return cb_getClientPrivateKey;
        }

        static IntPtr n_GetClientPrivateKey (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Zenmerex.Dsapp.Client.Responses.InitializeRegistrationDataResponse __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.InitializeRegistrationDataResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Returns the managed ClientPrivateKey as a new Java string reference, which the JVM
            // receives as the method's result.
            return global::Android.Runtime.JNIEnv.NewString (__this.ClientPrivateKey);
        }
#pragma warning restore 0169

        public virtual unsafe string? ClientPrivateKey {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='InitializeRegistrationDataResponse']/method[@name='getClientPrivateKey' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getClientPrivateKey", "()Ljava/lang/String;", "GetGetClientPrivateKeyHandler")]
            get {
                const string __id = "getClientPrivateKey.()Ljava/lang/String;";

                // Calls the Java getClientPrivateKey on this object. The string is then converted
                // and its local reference released.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Cached callback delegate for getEncryptedClientPublicKeyAndNonce, created on first
        /// request.
        /// </summary>
        static Delegate? cb_getEncryptedClientPublicKeyAndNonce;
#pragma warning disable 0169
        static Delegate GetGetEncryptedClientPublicKeyAndNonceHandler ()
        {
            if (cb_getEncryptedClientPublicKeyAndNonce == null)
                cb_getEncryptedClientPublicKeyAndNonce = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEncryptedClientPublicKeyAndNonce);
            return cb_getEncryptedClientPublicKeyAndNonce;
        }

        static IntPtr n_GetEncryptedClientPublicKeyAndNonce (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Zenmerex.Dsapp.Client.Responses.InitializeRegistrationDataResponse __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.InitializeRegistrationDataResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Reads the managed property and returns it to Java as a new string reference.
            return global::Android.Runtime.JNIEnv.NewString (__this.EncryptedClientPublicKeyAndNonce);
        }
#pragma warning restore 0169

        public virtual unsafe string? EncryptedClientPublicKeyAndNonce {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='InitializeRegistrationDataResponse']/method[@name='getEncryptedClientPublicKeyAndNonce' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getEncryptedClientPublicKeyAndNonce", "()Ljava/lang/String;", "GetGetEncryptedClientPublicKeyAndNonceHandler")]
            get {
                const string __id = "getEncryptedClientPublicKeyAndNonce.()Ljava/lang/String;";

                // Calls the Java getEncryptedClientPublicKeyAndNonce and returns its string, or
                // null if Java returned null.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Created once for the type. The string must match the JNI name in the class's Register
        /// attribute, or resolving the Java class fails.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/dsapp/client/responses/InitializeRegistrationDataResponse", typeof (InitializeRegistrationDataResponse));
    }
}
