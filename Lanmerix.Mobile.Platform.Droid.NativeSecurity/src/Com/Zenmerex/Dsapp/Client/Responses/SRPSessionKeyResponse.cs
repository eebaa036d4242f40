/*
 * Wraps a Java response object holding two strings from the SRP exchange: a session key and the
 * client evidence message. The public constructor builds the Java object from the C# key and
 * evidence message, in that order, and releases the temporary Java strings afterwards. The
 * constructor parameter is named key, while the property that reads it back is SessionKey and
 * calls the Java getSessionKey. Each property has a static callback pair so Java can reach a C#
 * override, and all JNI lookups use the single static _members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Dsapp.Client.Responses
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='SRPSessionKeyResponse']"
    [global::Android.Runtime.Register("com/zenmerex/dsapp/client/responses/SRPSessionKeyResponse", DoNotGenerateAcw=true)]
    public partial class SRPSessionKeyResponse : global::Java.Lang.Object
    {

        /// <summary>
        /// Hides the base class_ref and returns this Java class's JNI handle, resolved through
        /// _members.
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
        /// Java class handle used by the base class for dispatch, equal to class_ref.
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
        /// Managed type paired with ThresholdClass.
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
        /// Wraps an existing Java reference, with transfer deciding whether the wrapper owns it.
        /// </summary>
        protected SRPSessionKeyResponse(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='SRPSessionKeyResponse']/constructor[@name='SRPSessionKeyResponse' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public unsafe SRPSessionKeyResponse (string? key, string? clientEvidenceMessage) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // An instance that already has a Java object bound returns at once, without a second
            // construction.
            if (Handle != IntPtr.Zero)
                return;

            // Both conversions create local references that are owned here until the finally block
            // runs.
            IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
            IntPtr native_clientEvidenceMessage = global::Android.Runtime.JNIEnv.NewString (clientEvidenceMessage);
            try {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
                // The key goes first and the evidence message second, as the JNI signature below
                // requires. Both are strings, so an accidental swap would not be detected.
                __args [0] = new global::Java.Interop.JniArgumentValue (native_key);
                __args [1] = new global::Java.Interop.JniArgumentValue (native_clientEvidenceMessage);
                var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
                // The wrapper takes over the new reference before FinishCreateInstance runs the
                // Java constructor.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
            } finally {
                // Deletes both temporary references whether or not construction threw.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_clientEvidenceMessage);
            }
        }

        /// <summary>
        /// Cached callback delegate for getClientEvidenceMessage, null until its factory first
        /// runs.
        /// </summary>
        static Delegate? cb_getClientEvidenceMessage;
#pragma warning disable 0169
        static Delegate GetGetClientEvidenceMessageHandler ()
        {
            if (cb_getClientEvidenceMessage == null)
                cb_getClientEvidenceMessage = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClientEvidenceMessage);
            return cb_getClientEvidenceMessage;
        }

        static IntPtr n_GetClientEvidenceMessage (IntPtr jnienv, IntPtr native__this)
        {
            // Resolves the managed peer of the Java this, so a C# override of
            // ClientEvidenceMessage answers the Java call.
            global::Com.Zenmerex.Dsapp.Client.Responses.SRPSessionKeyResponse __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.SRPSessionKeyResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return global::Android.Runtime.JNIEnv.NewString (__this.ClientEvidenceMessage);
        }
#pragma warning restore 0169

        public virtual unsafe string? ClientEvidenceMessage {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='SRPSessionKeyResponse']/method[@name='getClientEvidenceMessage' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getClientEvidenceMessage", "()Ljava/lang/String;", "GetGetClientEvidenceMessageHandler")]
            get {
                const string __id = "getClientEvidenceMessage.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // Converts the Java result to a C# string and releases the local reference. Null
                // stays null.
                return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Cached callback delegate for getSessionKey, created on first request and reused after
        /// that.
        /// </summary>
        static Delegate? cb_getSessionKey;
#pragma warning disable 0169
        static Delegate GetGetSessionKeyHandler ()
        {
            if (cb_getSessionKey == null)
                cb_getSessionKey = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSessionKey);
            return cb_getSessionKey;
        }

        static IntPtr n_GetSessionKey (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Zenmerex.Dsapp.Client.Responses.SRPSessionKeyResponse __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Responses.SRPSessionKeyResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Returns the managed SessionKey to Java as a new string reference.
            return global::Android.Runtime.JNIEnv.NewString (__this.SessionKey);
        }
#pragma warning restore 0169

        public virtual unsafe string? SessionKey {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.responses']/class[@name='SRPSessionKeyResponse']/method[@name='getSessionKey' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getSessionKey", "()Ljava/lang/String;", "GetGetSessionKeyHandler")]
            get {
                const string __id = "getSessionKey.()Ljava/lang/String;";

                // Calls the Java getSessionKey, which is the getter for the value passed to the
                // constructor as key.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Created once for the type. Its JNI name must match the class's Register attribute.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/dsapp/client/responses/SRPSessionKeyResponse", typeof (SRPSessionKeyResponse));
    }
}
