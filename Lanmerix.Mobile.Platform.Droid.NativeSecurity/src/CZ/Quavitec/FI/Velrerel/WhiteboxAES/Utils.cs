/*
 * Calls two static Java helpers that convert between a byte array and a long. Each method copies
 * the managed array into a new Java array and calls the Java method. It then copies the Java array
 * back into the caller's array and frees the local reference, so any writes the Java side makes to
 * the array show up in the caller's array afterwards.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CZ.Quavitec.FI.Velrerel.WhiteboxAES
{
    [Register("cz/quavitec/fi/velrerel/whiteboxAES/Utils", DoNotGenerateAcw = true)]
    public class Utils : Java.Lang.Object, Java.IO.ISerializable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("cz/quavitec/fi/velrerel/whiteboxAES/Utils", typeof(Utils));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        protected Utils(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe Utils() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            const string __id = "()V";
            var __o = _members.InstanceMethods.StartCreateInstance(__id, GetType(), null);
            SetHandle(__o.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, null);
        }

        [Register("byte2long", "([B)J", "")]
        public static unsafe long Byte2long(byte[] b)
        {
            const string __id = "byte2long.([B)J";
            // Makes a Java copy of b; the Java method works on that copy, not on the managed
            // array.
            var __b = JNIEnv.NewArray(b);
            try
            {
                var __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(__b);
                return _members.StaticMethods.InvokeInt64Method(__id, __args);
            }
            finally
            {
                // The copy-back runs in finally, so it also happens when the Java call throws; it
                // and the reference release are skipped for a null b.
                if (b != null) {
                    JNIEnv.CopyArray(__b, b);
                    JNIEnv.DeleteLocalRef(__b);
                }
                // Keeps b reachable until the copy-back has finished.
                global::System.GC.KeepAlive(b);
            }
        }

        [Register("long2byte", "([BJ)V", "")]
        public static unsafe void Long2byte(byte[] b, long a)
        {
            const string __id = "long2byte.([BJ)V";
            // Works the same way as Byte2long, with a added as the second argument. ([BJ)V means a
            // byte[] and a long go in and nothing comes back.
            var __b = JNIEnv.NewArray(b);
            try
            {
                var __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(__b);
                __args[1] = new JniArgumentValue(a);
                _members.StaticMethods.InvokeVoidMethod(__id, __args);
            }
            finally
            {
                // Refreshing b here lets the caller see any bytes the Java method wrote into the
                // array, since the method returns nothing.
                if (b != null) {
                    JNIEnv.CopyArray(__b, b);
                    JNIEnv.DeleteLocalRef(__b);
                }
                global::System.GC.KeepAlive(b);
            }
        }
    }
}
