/*
 * Wraps a Java response object holding the client's SRP ephemeral public and private keys as
 * strings. The public constructor turns both C# strings into Java strings, creates the Java object
 * with them in public-then-private order, and deletes the temporary references. The two properties
 * read the values back by calling the Java getters. Each property also has a static callback pair,
 * a handler factory and an n_Get… method, so Java can reach a C# override. Every JNI lookup goes
 * through the single static _members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Dsapp.Client.Responses
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='SRPClientEphemeralKeyResponse']"
    [global::Android.Runtime.Register("com/zenmerex/dsapp/client/responses/SRPClientEphemeralKeyResponse", DoNotGenerateAcw=true)]
    public partial class SRPClientEphemeralKeyResponse : global::Java.Lang.Object
    {

        /// <summary>
        /// Hides the base class_ref and returns this Java class's JNI handle from _members.
        /// </summary>
        internal new static nint class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Gives the base class this type's _members, so instance calls resolve against this Java
        /// class.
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
        /// Java class handle used by the base class when dispatching calls, the same value
        /// class_ref returns.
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
        /// Managed type paired with ThresholdClass, as registered in _members.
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
        /// Wraps an existing Java reference, and transfer says whether this wrapper takes it over.
        /// </summary>
        protected SRPClientEphemeralKeyResponse(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='SRPClientEphemeralKeyResponse']/constructor[@name='SRPClientEphemeralKeyResponse' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public unsafe SRPClientEphemeralKeyResponse (string? clientEphemeralPublicKey, string? clientEphemeralPrivateKey) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If this instance already has a Java object bound, the constructor leaves it as it is
            // and creates nothing.
            if (Handle != IntPtr.Zero)
                return;

            // Each NewString returns a local reference that stays owned here until the finally
            // block deletes it.
            IntPtr native_clientEphemeralPublicKey = global::Android.Runtime.JNIEnv.NewString (clientEphemeralPublicKey);
            IntPtr native_clientEphemeralPrivateKey = global::Android.Runtime.JNIEnv.NewString (clientEphemeralPrivateKey);
            try {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
                // The public key goes first and the private key second, matching both the C#
                // parameters and the JNI signature. Both are strings, so a swap would not be
                // caught.
                __args [0] = new global::Java.Interop.JniArgumentValue (native_clientEphemeralPublicKey);
                __args [1] = new global::Java.Interop.JniArgumentValue (native_clientEphemeralPrivateKey);
                // Allocates the Java object for the runtime type. FinishCreateInstance below then
                // runs the two-string Java constructor on it.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
                // The wrapper takes ownership of the new local reference before the Java
                // constructor is invoked.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
            } finally {
                // Runs whether construction succeeds or throws, so the local-reference slots are
                // freed on both paths.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_clientEphemeralPublicKey);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_clientEphemeralPrivateKey);
            }
        }

        /// <summary>
        /// Cached callback delegate for getClientEphemeralPrivateKey. It is null until its factory
        /// first runs.
        /// </summary>
        static Delegate? cb_getClientEphemeralPrivateKey;
#pragma warning disable 0169
        /// <summary>
        /// Connector named in the Register attribute on ClientEphemeralPrivateKey, used when a
        /// managed subclass registers native methods.
        /// </summary>
        static Delegate GetGetClientEphemeralPrivateKeyHandler ()
        {
            if (cb_getClientEphemeralPrivateKey == null)
                cb_getClientEphemeralPrivateKey = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClientEphemeralPrivateKey);
            return cb_getClientEphemeralPrivateKey;
        }

        static IntPtr n_GetClientEphemeralPrivateKey (IntPtr jnienv, IntPtr native__this)
        {
            // Gets the managed peer of the Java this without taking over the reference, so a C#
            // override supplies the value.
            global::Com.Zenmerex.Dsapp.Client.Responses.SRPClientEphemeralKeyResponse __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.SRPClientEphemeralKeyResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return global::Android.Runtime.JNIEnv.NewString (__this.ClientEphemeralPrivateKey);
        }
#pragma warning restore 0169

        public virtual unsafe string? ClientEphemeralPrivateKey {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='SRPClientEphemeralKeyResponse']/method[@name='getClientEphemeralPrivateKey' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getClientEphemeralPrivateKey", "()Ljava/lang/String;", "GetGetClientEphemeralPrivateKeyHandler")]
            get {
                const string __id = "getClientEphemeralPrivateKey.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // Converts the Java string to C# and releases the local reference. A Java null
                // becomes null.
                return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Cached callback delegate for getClientEphemeralPublicKey, created on first request.
        /// </summary>
        static Delegate? cb_getClientEphemeralPublicKey;
#pragma warning disable 0169
        static Delegate GetGetClientEphemeralPublicKeyHandler ()
        {
            if (cb_getClientEphemeralPublicKey == null)
                cb_getClientEphemeralPublicKey = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClientEphemeralPublicKey);
            return cb_getClientEphemeralPublicKey;
        }

        static IntPtr n_GetClientEphemeralPublicKey (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Zenmerex.Dsapp.Client.Responses.SRPClientEphemeralKeyResponse __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.SRPClientEphemeralKeyResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Returns the managed public key to Java as a new string reference.
            return global::Android.Runtime.JNIEnv.NewString (__this.ClientEphemeralPublicKey);
        }
#pragma warning restore 0169

        public virtual unsafe string? ClientEphemeralPublicKey {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='SRPClientEphemeralKeyResponse']/method[@name='getClientEphemeralPublicKey' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getClientEphemeralPublicKey", "()Ljava/lang/String;", "GetGetClientEphemeralPublicKeyHandler")]
            get {
                const string __id = "getClientEphemeralPublicKey.()Ljava/lang/String;";

                // The id combines the getter name with its signature, so _members can find and
                // cache the Java method.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Created once for the type. Its JNI name must equal the one in the class's Register
        /// attribute.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/dsapp/client/responses/SRPClientEphemeralKeyResponse", typeof (SRPClientEphemeralKeyResponse));
    }
}
