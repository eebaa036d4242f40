/*
 * Wraps a Java lookup-table object through JNI: Tbl reads and writes its long[] field, Init and
 * InitNew call Java setup methods, and Lookup maps one signed byte to a 64-bit value. Every call
 * goes through the shared _members table keyed by the Java class name. Lookup is virtual and is
 * also registered as a callback, so Java reaches a managed override through n_Lookup_B, while
 * calls from managed code go out to Java through a virtual JNI call.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CZ.Quavitec.FI.Velrerel.WhiteboxAES
{
    [Register("cz/quavitec/fi/velrerel/whiteboxAES/TBox8to32", DoNotGenerateAcw = true)]
    public class TBox8to32 : Java.Lang.Object, Java.IO.ISerializable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("cz/quavitec/fi/velrerel/whiteboxAES/TBox8to32", typeof(TBox8to32));

        /// <summary>
        /// IWIDTH and ROWS are C# constants holding the Java values. Their values are built into
        /// callers at compile time, so a change on the Java side needs a rebuild here.
        /// </summary>
        [Register("IWIDTH")]
        public const int Iwidth = 1;

        [Register("ROWS")]
        public const int Rows = 256;

        [Register("tbl")]
        protected System.Collections.Generic.IList<long> Tbl
        {
            get
            {
                // [J is the JNI descriptor for long[]. TransferLocalRef hands the local reference
                // to the JavaArray wrapper, which takes ownership of it.
                const string __id = "tbl.[J";
                var __v = _members.InstanceFields.GetObjectValue(__id, this);
                return global::Android.Runtime.JavaArray<long>.FromJniHandle(__v.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
            set
            {
                const string __id = "tbl.[J";
                // The value is converted into a new Java array held by a local reference, which
                // the field then points to.
                var __v = JavaArray<long>.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue(__id, this, new JniObjectReference(__v));
                }
                finally
                {
                    // The local reference is deleted in finally, so it is released even when
                    // setting the field throws; the Java field keeps its own reference to the
                    // array.
                    JNIEnv.DeleteLocalRef(__v);
                }
            }
        }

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

        protected TBox8to32(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe TBox8to32() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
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
            // The call is nonvirtual, so the Java init declared on this class runs even if a
            // subclass overrides it.
            const string __id = "init.()V";
            _members.InstanceMethods.InvokeNonvirtualVoidMethod(__id, this, null);
        }

        [Register("initNew", "()[J", "")]
        public static unsafe long[] InitNew()
        {
            const string __id = "initNew.()[J";
            // This static call needs no instance. The Java long[] it returns is turned into a
            // managed long[], and TransferLocalRef lets that conversion release the local
            // reference.
            return (long[]) JNIEnv.GetArray(_members.StaticMethods.InvokeObjectMethod(__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof(long));
        }

        static global::System.Delegate? cb_lookup_B;
#pragma warning disable 0169
        /// <summary>
        /// Builds the wrapper delegate on first use and caches it in cb_lookup_B, so the callback
        /// for Java's lookup is created only once.
        /// </summary>
        static global::System.Delegate GetLookup_BHandler() {
            if (cb_lookup_B is null)
                cb_lookup_B = JNINativeWrapper.CreateDelegate((_JniMarshal_PPB_J) n_Lookup_B);
            return cb_lookup_B;
        }

        static long n_Lookup_B(IntPtr jnienv, IntPtr native__this, sbyte b)
        {
            // DoNotTransfer is used because the handle belongs to the Java caller, and the managed
            // peer must not free it.
            var __this = global::Java.Lang.Object.GetObject<TBox8to32>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.Lookup (b);
        }
#pragma warning restore 0169

        [Register("lookup", "(B)J", "GetLookup_BHandler")]
        public virtual unsafe long Lookup(sbyte b)
        {
            const string __id = "lookup.(B)J";

            // JNI bytes are signed, so an input byte 0xFF is passed as -1 and 0x80 as -128.
            var __args = stackalloc JniArgumentValue[1];
            __args [0] = new JniArgumentValue (b);
            return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, __args);
        }
    }
}
