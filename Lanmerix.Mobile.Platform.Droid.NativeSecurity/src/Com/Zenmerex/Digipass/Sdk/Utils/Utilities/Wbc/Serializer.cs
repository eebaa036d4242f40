/*
 * Exposes a Java table serializer to managed code, and lets Java call back into managed
 * subclasses. Each public method turns its arguments into JNI references, calls the Java method
 * named by its name-and-signature id through the shared _members table, and wraps any returned
 * object as a WBCTable. Each method also frees the references it created in a finally block. The
 * reverse path goes through the handler getters named in each Register attribute, which give Java
 * a cached delegate to an n_ method that unwraps the Java arguments and calls the managed virtual
 * method. Instances either wrap an existing Java handle or create a new Java object in the
 * parameterless constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Digipass.Sdk.Utils.Utilities.Wbc
{
    [Register("com/zenmerex/digipass/sdk/utils/utilities/wbc/Serializer", DoNotGenerateAcw = true)]
    public class Serializer : Java.Lang.Object
    {
        /// <summary>
        /// All class lookups and method calls go through this table, so the class name here must
        /// match the one in the Register attribute above.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/zenmerex/digipass/sdk/utils/utilities/wbc/Serializer", typeof(Serializer));

        /// <summary>
        /// Caches the delegate built by the matching Get…Handler method; it stays null until that
        /// getter first runs, and later calls reuse the stored delegate.
        /// </summary>
        static Delegate cb_deserialize_Ljava_io_InputStream_;
        static Delegate cb_deserialize_Ljava_lang_String_;
        static Delegate cb_deserializeResource_Ljava_lang_String_;
        static Delegate cb_serialize_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_Ljava_io_OutputStream_;
        static Delegate cb_serialize_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_Ljava_lang_String_;

        /// <summary>
        /// Raw JNI handle of the Java class; it is the same value that ThresholdClass returns.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when a Java object that already exists reaches managed code; transfer says whether
        /// this wrapper takes over the given reference or leaves it with the caller.
        /// </summary>
        protected Serializer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe Serializer() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "()V";

            // A non-zero handle means a Java peer is already attached to this instance, so the
            // constructor returns without creating a second Java object.
            if (Handle != IntPtr.Zero)
                return;

            // GetType() is passed so a managed subclass gets its own Java type; the returned local
            // reference becomes owned through SetHandle before FinishCreateInstance completes
            // construction against this instance.
            var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), null);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, null);
        }

        /// <summary>
        /// The name of this getter appears in the Register attribute on Deserialize(Stream); it
        /// returns the delegate that Java uses to reach n_Deserialize_Ljava_io_InputStream_ when a
        /// subclass overrides that method.
        /// </summary>
        static Delegate GetDeserialize_Ljava_io_InputStream_Handler()
        {
            if (cb_deserialize_Ljava_io_InputStream_ == null)
                cb_deserialize_Ljava_io_InputStream_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_Deserialize_Ljava_io_InputStream_));
            return cb_deserialize_Ljava_io_InputStream_;
        }

        /// <summary>
        /// Runs on a call from Java. The references it receives belong to the Java caller, hence
        /// DoNotTransfer, and the result goes back as a new local reference.
        /// </summary>
        static IntPtr n_Deserialize_Ljava_io_InputStream_(IntPtr jnienv, IntPtr native__this, IntPtr native__is)
        {
            var __this = Java.Lang.Object.GetObject<Serializer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the Java InputStream so the managed override can read it as a
            // System.IO.Stream.
            var @is = InputStreamInvoker.FromJniHandle(native__is, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.Deserialize(@is));
        }

        [Register("deserialize", "(Ljava/io/InputStream;)Lcom/zenmerex/digipass/sdk/utils/utilities/wbc/WBCTable;", "GetDeserialize_Ljava_io_InputStream_Handler")]
        public virtual unsafe WBCTable Deserialize(System.IO.Stream @is)
        {
            const string __id = "deserialize.(Ljava/io/InputStream;)Lcom/zenmerex/digipass/sdk/utils/utilities/wbc/WBCTable;";
            // Wraps the managed stream as a Java InputStream; the local reference this creates is
            // deleted in the finally block even if the Java call throws.
            IntPtr native__is = InputStreamAdapter.ToLocalJniHandle(@is);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native__is);
                // __id joins the Java method name with its JNI signature; the argument array lives
                // on the stack only for the duration of this call.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                // TransferLocalRef hands the returned local reference to the wrapper, so it is not
                // deleted here; a null Java result gives a null WBCTable.
                return Java.Lang.Object.GetObject<WBCTable>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native__is);
                // Keeps the managed stream reachable until the Java call has returned, because the
                // Java adapter still refers to it.
                GC.KeepAlive(@is);
            }
        }

        static Delegate GetDeserialize_Ljava_lang_String_Handler()
        {
            if (cb_deserialize_Ljava_lang_String_ == null)
                cb_deserialize_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_Deserialize_Ljava_lang_String_));
            return cb_deserialize_Ljava_lang_String_;
        }

        static IntPtr n_Deserialize_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_fileName)
        {
            var __this = Java.Lang.Object.GetObject<Serializer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Copies the Java string into a managed string without taking ownership of the
            // caller's reference.
            var fileName = JNIEnv.GetString(native_fileName, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.Deserialize(fileName));
        }

        [Register("deserialize", "(Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/utils/utilities/wbc/WBCTable;", "GetDeserialize_Ljava_lang_String_Handler")]
        public virtual unsafe WBCTable Deserialize(string fileName)
        {
            const string __id = "deserialize.(Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/utils/utilities/wbc/WBCTable;";
            // Creates a Java string as a local reference; it must be deleted in finally, or each
            // call leaks one local reference.
            IntPtr native_fileName = JNIEnv.NewString(fileName);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_fileName);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                return Java.Lang.Object.GetObject<WBCTable>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_fileName);
            }
        }

        /// <summary>
        /// Handler for Java calls to deserializeResource on a managed subclass; the delegate is
        /// built the same way as for the two Deserialize overloads.
        /// </summary>
        static Delegate GetDeserializeResource_Ljava_lang_String_Handler()
        {
            if (cb_deserializeResource_Ljava_lang_String_ == null)
                cb_deserializeResource_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_DeserializeResource_Ljava_lang_String_));
            return cb_deserializeResource_Ljava_lang_String_;
        }

        static IntPtr n_DeserializeResource_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_fileName)
        {
            var __this = Java.Lang.Object.GetObject<Serializer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var fileName = JNIEnv.GetString(native_fileName, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.DeserializeResource(fileName));
        }

        [Register("deserializeResource", "(Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/utils/utilities/wbc/WBCTable;", "GetDeserializeResource_Ljava_lang_String_Handler")]
        public virtual unsafe WBCTable DeserializeResource(string fileName)
        {
            const string __id = "deserializeResource.(Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/utils/utilities/wbc/WBCTable;";
            IntPtr native_fileName = JNIEnv.NewString(fileName);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_fileName);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                return Java.Lang.Object.GetObject<WBCTable>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_fileName);
            }
        }

        static Delegate GetSerialize_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_Ljava_io_OutputStream_Handler()
        {
            if (cb_serialize_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_Ljava_io_OutputStream_ == null)
                cb_serialize_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_Ljava_io_OutputStream_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_Serialize_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_Ljava_io_OutputStream_));
            return cb_serialize_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_Ljava_io_OutputStream_;
        }

        /// <summary>
        /// Unwraps the table and the Java OutputStream without owning either reference, then calls
        /// the managed override, which returns nothing to Java.
        /// </summary>
        static void n_Serialize_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_Ljava_io_OutputStream_(IntPtr jnienv, IntPtr native__this, IntPtr native_table, IntPtr native_os)
        {
            var __this = Java.Lang.Object.GetObject<Serializer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var table = Java.Lang.Object.GetObject<WBCTable>(native_table, JniHandleOwnership.DoNotTransfer);
            var os = OutputStreamInvoker.FromJniHandle(native_os, JniHandleOwnership.DoNotTransfer);
            __this.Serialize(table, os);
        }

        [Register("serialize", "(Lcom/zenmerex/digipass/sdk/utils/utilities/wbc/WBCTable;Ljava/io/OutputStream;)V", "GetSerialize_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_Ljava_io_OutputStream_Handler")]
        public virtual unsafe void Serialize(WBCTable table, System.IO.Stream os)
        {
            const string __id = "serialize.(Lcom/zenmerex/digipass/sdk/utils/utilities/wbc/WBCTable;Ljava/io/OutputStream;)V";
            // Wraps the managed stream as a Java OutputStream; only this reference and not the
            // table's handle is created here, so only this one is deleted in finally.
            IntPtr native_os = OutputStreamAdapter.ToLocalJniHandle(os);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                // A null table is sent as a null Java reference; otherwise the wrapper's existing
                // handle is passed directly, without creating a new reference.
                __args[0] = new JniArgumentValue(table == null ? IntPtr.Zero : table.Handle);
                __args[1] = new JniArgumentValue(native_os);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_os);
                // Keeps both wrappers alive until the Java call returns, so that the handles
                // passed in the argument array stay valid for the whole call.
                GC.KeepAlive(table);
                GC.KeepAlive(os);
            }
        }

        static Delegate GetSerialize_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_Ljava_lang_String_Handler()
        {
            if (cb_serialize_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_Ljava_lang_String_ == null)
                cb_serialize_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_Serialize_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_Ljava_lang_String_));
            return cb_serialize_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_Ljava_lang_String_;
        }

        /// <summary>
        /// Mirrors the stream overload, but the file name arrives as a Java string and is copied
        /// into a managed string before the override runs.
        /// </summary>
        static void n_Serialize_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_table, IntPtr native_fileName)
        {
            var __this = Java.Lang.Object.GetObject<Serializer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var table = Java.Lang.Object.GetObject<WBCTable>(native_table, JniHandleOwnership.DoNotTransfer);
            var fileName = JNIEnv.GetString(native_fileName, JniHandleOwnership.DoNotTransfer);
            __this.Serialize(table, fileName);
        }

        [Register("serialize", "(Lcom/zenmerex/digipass/sdk/utils/utilities/wbc/WBCTable;Ljava/lang/String;)V", "GetSerialize_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_Ljava_lang_String_Handler")]
        public virtual unsafe void Serialize(WBCTable table, string fileName)
        {
            const string __id = "serialize.(Lcom/zenmerex/digipass/sdk/utils/utilities/wbc/WBCTable;Ljava/lang/String;)V";
            // Turns the file name into a Java string local reference; it is the only reference
            // created here, so it is the only one freed afterwards.
            IntPtr native_fileName = JNIEnv.NewString(fileName);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(table == null ? IntPtr.Zero : table.Handle);
                __args[1] = new JniArgumentValue(native_fileName);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_fileName);
                // The table's handle was passed without being copied, so the wrapper is kept alive
                // to keep that handle valid until the Java method has finished.
                GC.KeepAlive(table);
            }
        }
    }
}
