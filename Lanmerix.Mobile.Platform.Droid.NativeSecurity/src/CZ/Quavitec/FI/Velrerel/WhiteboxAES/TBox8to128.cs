/*
 * Exposes a Java class to managed code as a thin peer, so a managed instance holds only a handle
 * to a Java object and each member forwards across JNI through the shared _members table. A caller
 * creates one with the parameterless constructor, which builds the Java object, and then calls
 * Init, which runs the Java init method on that same object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CZ.Quavitec.FI.Velrerel.WhiteboxAES
{
    [Register("cz/quavitec/fi/velrerel/whiteboxAES/TBox8to128", DoNotGenerateAcw = true)]
    public class TBox8to128 : Java.Lang.Object, Java.IO.ISerializable
    {
        /// <summary>
        /// This lookup table is keyed by the Java class name. Every JNI call in this class goes
        /// through it, so the name must match the Java class exactly.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("cz/quavitec/fi/velrerel/whiteboxAES/TBox8to128", typeof(TBox8to128));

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

        /// <summary>
        /// The runtime uses this to wrap a Java object that already exists; transfer says who owns
        /// the incoming reference.
        /// </summary>
        protected TBox8to128(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("IWIDTH")]
        public const int Iwidth = 1;

        [Register("ROWS")]
        public const int Rows = 256;

        [Register(".ctor", "()V", "")]
        public unsafe TBox8to128() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java object is already bound to this instance, so a second
            // one must not be created.
            if (Handle != IntPtr.Zero)
                return;

            const string __id = "()V";
            var __o = _members.InstanceMethods.StartCreateInstance(__id, GetType(), null);
            SetHandle(__o.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, null);
        }

        [Register("init", "()V", "")]
        public unsafe void Init()
        {
            // ()V is the JNI descriptor for no arguments and a void result. The call is
            // nonvirtual, so the Java init of this class runs even if a subclass overrides it.
            const string __id = "init.()V";
            _members.InstanceMethods.InvokeNonvirtualVoidMethod(__id, this, null);
        }
    }
}
