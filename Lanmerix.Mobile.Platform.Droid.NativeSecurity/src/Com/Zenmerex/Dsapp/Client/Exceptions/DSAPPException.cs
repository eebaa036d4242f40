/*
 * Wraps a Java exception from the DSAPP client library that carries an integer error code, so C#
 * code can create it, catch it and read the code. Both public constructors build the Java object
 * through JNI: one passes the code alone, the other the code and an optional cause. ErrorCode
 * reads the value by calling the Java getter. A static callback path, GetGetErrorCodeHandler
 * producing a delegate to n_GetErrorCode, lets a Java call to getErrorCode reach the managed
 * property when a C# subclass overrides it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Dsapp.Client.Exceptions
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.dsapp.client.exceptions']/class[@name='DSAPPException']"
    [global::Android.Runtime.Register("com/zenmerex/dsapp/client/exceptions/DSAPPException", DoNotGenerateAcw=true)]
    public partial class DSAPPException : global::Java.Lang.Exception
    {

        /// <summary>
        /// Hides the base class_ref and returns the JNI handle of this exception's Java class from
        /// _members.
        /// </summary>
        internal new static nint class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Extension methods are trim-safe")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Extension methods are trim-safe")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "Extension methods are AOT-safe")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override nint ThresholdClass {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Extension methods are trim-safe")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Used when an existing Java exception is surfaced in C#. It wraps the reference, and
        /// transfer decides whether the wrapper owns it.
        /// </summary>
        protected DSAPPException(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenmerex.dsapp.client.exceptions']/class[@name='DSAPPException']/constructor[@name='DSAPPException' and count(parameter)=1 and parameter[1][@type='int']]"
        [global::Android.Runtime.Register (".ctor", "(I)V", "")]
        public unsafe DSAPPException (int errorCode) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A Java object may already be bound to this instance before this body runs. Returning
            // here avoids creating a second Java exception.
            if (Handle != IntPtr.Zero)
                return;

            global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
            __args [0] = new global::Java.Interop.JniArgumentValue (errorCode);
            // Passing GetType() means a managed subclass gets its own Java type allocated. The
            // "(I)V" signature selects the Java constructor that takes a single int.
            var __r = _members.InstanceMethods.StartCreateInstance ("(I)V", GetType (), __args);
            // The wrapper takes over the new local reference here. This has to happen before
            // FinishCreateInstance, which runs the Java constructor on this instance's handle.
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance ("(I)V", this, __args);
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenmerex.dsapp.client.exceptions']/class[@name='DSAPPException']/constructor[@name='DSAPPException' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.Throwable']]"
        [global::Android.Runtime.Register (".ctor", "(ILjava/lang/Throwable;)V", "")]
        public unsafe DSAPPException (int errorCode, global::Java.Lang.Throwable? cause) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            try {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
                __args [0] = new global::Java.Interop.JniArgumentValue (errorCode);
                // A null cause is passed as a JNI null reference, so the Java constructor receives
                // null for it.
                __args [1] = new global::Java.Interop.JniArgumentValue ((cause == null) ? IntPtr.Zero : cause.Handle);
                var __r = _members.InstanceMethods.StartCreateInstance ("(ILjava/lang/Throwable;)V", GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(ILjava/lang/Throwable;)V", this, __args);
            } finally {
                // Keeps cause reachable until the JNI calls above have finished, so its handle
                // stays valid while Java is still using it.
                global::System.GC.KeepAlive (cause);
            }
        }

        /// <summary>
        /// Cached callback delegate. It stays null until GetGetErrorCodeHandler first runs and is
        /// reused after that.
        /// </summary>
        static Delegate? cb_getErrorCode;
#pragma warning disable 0169
        /// <summary>
        /// Named as the connector in the Register attribute on ErrorCode. The runtime uses it when
        /// registering native methods for a managed subclass, so no C# code calls it directly.
        /// </summary>
        static Delegate GetGetErrorCodeHandler ()
        {
            if (cb_getErrorCode == null)
                cb_getErrorCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetErrorCode);
            return cb_getErrorCode;
        }

        static int n_GetErrorCode (IntPtr jnienv, IntPtr native__this)
        {
            // Finds the managed wrapper for the Java object without taking ownership of the
            // caller's reference. It then reads ErrorCode, so a C# override answers the Java call.
            global::Com.Zenmerex.Dsapp.Client.Exceptions.DSAPPException __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Dsapp.Client.Exceptions.DSAPPException> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.ErrorCode;
        }
#pragma warning restore 0169

        public virtual unsafe int ErrorCode {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.dsapp.client.exceptions']/class[@name='DSAPPException']/method[@name='getErrorCode' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getErrorCode", "()I", "GetGetErrorCodeHandler")]
            get {
                const string __id = "getErrorCode.()I";

                // The id joins the Java method name with its JNI signature "()I". The int comes
                // back from Java as it is, with no conversion.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                return __rm;
            }
        }

        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/dsapp/client/exceptions/DSAPPException", typeof (DSAPPException));
    }
}
