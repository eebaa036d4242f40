/*
 * Wraps any Java object that implements the device-binding interface so managed code can call it
 * through IDeviceBinding. Construction first checks that the handle is an instance of that
 * interface, then stores a global reference to the object's actual class; Fingerprint looks up its
 * method ID on that class once and reuses it. Dispose releases the global class reference before
 * the base releases the object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Digipass.Sdk.Utils.Devicebinding {

	[global::Android.Runtime.Register ("com/zenmerex/digipass/sdk/utils/devicebinding/DeviceBinding", DoNotGenerateAcw=true)]
	internal partial class IDeviceBindingInvoker : global::Java.Lang.Object, global::Com.Zenmerex.Digipass.Sdk.Utils.Devicebinding.IDeviceBinding {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/utils/devicebinding/DeviceBinding", typeof (IDeviceBindingInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class, valid until Dispose clears it.
		/// </summary>
		IntPtr class_ref;

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects handles of other Java types with InvalidCastException, naming the actual
			// Java class in the message.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.zenmerex.digipass.sdk.utils.devicebinding.DeviceBinding'.");
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Skipping a zero handle and zeroing it afterwards makes a second Dispose call
			// harmless.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IDeviceBindingInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one so it stays valid beyond the
			// current JNI frame, then the local one is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		IntPtr id_fingerprint_Ljava_lang_String_;
		public unsafe string Fingerprint (string salt)
		{
			// Lazily resolved on the first call and reused for every later call on this instance.
			if (id_fingerprint_Ljava_lang_String_ == IntPtr.Zero)
				id_fingerprint_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "fingerprint", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_salt = JNIEnv.NewString (salt);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_salt);
			// The string result's local reference passes to GetString, which releases it; the
			// salt's Java string is deleted separately below.
			string __ret = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_fingerprint_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_salt);
			return __ret;
		}
	}
}
