/*
 * Exposes the Java pay-token request type, its Builder, and an obsolete client holder class to
 * managed code by routing calls through the JNI. Each managed method packs its arguments into a
 * stack-allocated JNI argument array and invokes the Java method by name and signature through the
 * static _members table of its class. Each paired n_ method is the reverse path: Java calls it, it
 * finds the managed peer, and it forwards to the virtual managed method so a managed override
 * runs. The Get...Handler methods build those callback delegates lazily and cache them in static
 * fields. A caller builds a request with the Builder's setters, then Build, then may write it to a
 * Parcel.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Gms.TapAndPay {
	 [global::Android.Runtime.Register ("com/google/android/gms/tapandpay/issuer/IsTokenizedRequest", DoNotGenerateAcw=true)]
	public class IsTokenizedRequest : global::Android.Gms.Common.Internal.SafeParcel.AbstractSafeParcelable {

		/// <summary>
		/// Cached callback delegate for writeToParcel. It stays null until
		/// GetWriteToParcel_Landroid_os_Parcel_IHandler first runs, and then it is reused for every
		/// later call.
		/// </summary>
		static Delegate? cb_writeToParcel_Landroid_os_Parcel_I;

		[global::Android.Runtime.Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			// Reads the Java static CREATOR field on every access and wraps it. TransferLocalRef
			// hands the local reference to the wrapper, so it is released with the wrapper rather
			// than leaking.
			get { return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!; }
		}

		/// <summary>
		/// Hides the base class_ref so that this class reports its own Java class handle, taken
		/// from the same _members table as ThresholdClass.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object handle. The transfer value decides whether the wrapper
		/// takes ownership of the reference or leaves it with the caller.
		/// </summary>
		protected IsTokenizedRequest (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			// The null check makes creation happen once per process in the single-threaded case. A
			// racing first call would only build a duplicate delegate and overwrite the field.
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		/// <summary>
		/// Entry point from Java for writeToParcel. DoNotTransfer is used because the incoming
		/// references belong to the JVM call frame, not to the wrappers created here.
		/// </summary>
		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_dest, int native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IsTokenizedRequest> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			var dest = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_dest, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// The raw int flags are cast straight to the enum without validation. For example,
			// native_p1 = 1 becomes ParcelableWriteFlags.ReturnValue.
			var p1 = (global::Android.OS.ParcelableWriteFlags) native_p1;
			__this.WriteToParcel (dest, p1);
		}

		[global::Android.Runtime.Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
		public override unsafe void WriteToParcel (global::Android.OS.Parcel dest, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null Parcel is sent to Java as a zero handle, and Java then decides how to
				// treat it.
				__args [0] = new JniArgumentValue ((dest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dest).Handle);
				__args [1] = new JniArgumentValue ((int) p1);
				// The call is virtual, so a Java subclass's writeToParcel runs if the object is
				// one.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("writeToParcel.(Landroid/os/Parcel;I)V", this, __args);
			} finally {
				// Keeps the managed Parcel wrapper reachable until the Java call returns. Without
				// it, the wrapper could be collected mid-call and its handle released while Java
				// still uses it.
				global::System.GC.KeepAlive (dest);
			}
		}

		/// <summary>
		/// Binds this managed type to its Java class name. Every method and field lookup above
		/// resolves through this table, so the name must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/gms/tapandpay/issuer/IsTokenizedRequest", typeof (IsTokenizedRequest));

		[global::Android.Runtime.Register ("com/google/android/gms/tapandpay/issuer/IsTokenizedRequest$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object {
			/// <summary>
			/// One lazily built callback delegate per overridable Java method, filled by the
			/// matching Get...Handler.
			/// </summary>
			static Delegate? cb_build;
			static Delegate? cb_setIdentifier_Ljava_lang_String_;
			static Delegate? cb_setIssuerName_Ljava_lang_String_;
			static Delegate? cb_setNetwork_I;
			static Delegate? cb_setTokenServiceProvider_I;

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			protected Builder (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creating a Java object when a handle is already set, so one managed
				// Builder is never backed by two Java instances.
				if (Handle != IntPtr.Zero)
					return;

				// Creation runs in two steps with SetHandle between them. Passing GetType() rather
				// than the Builder type makes the Java instance match the actual managed runtime
				// type.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
				return cb_build;
			}

			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<IsTokenizedRequest.Builder> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
				// Converts the managed result back into a local JNI reference, which Java then
				// owns as the return value of build().
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}

			[global::Android.Runtime.Register ("build", "()Lcom/google/android/gms/tapandpay/issuer/IsTokenizedRequest;", "GetBuildHandler")]
			public virtual unsafe global::Android.Gms.TapAndPay.IsTokenizedRequest Build ()
			{
				// No arguments are passed, so null is given as the argument pointer. The returned
				// request's local reference is owned by the new wrapper.
				return global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.IsTokenizedRequest> (_members.InstanceMethods.InvokeVirtualObjectMethod ("build.()Lcom/google/android/gms/tapandpay/issuer/IsTokenizedRequest;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			static Delegate GetSetIdentifier_Ljava_lang_String_Handler ()
			{
				if (cb_setIdentifier_Ljava_lang_String_ == null)
					cb_setIdentifier_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetIdentifier_Ljava_lang_String_);
				return cb_setIdentifier_Ljava_lang_String_;
			}

			static IntPtr n_SetIdentifier_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_identifier)
			{
				var __this = global::Java.Lang.Object.GetObject<IsTokenizedRequest.Builder> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
				// Turns the Java string into a managed string before forwarding. The Java
				// reference stays owned by the caller because of DoNotTransfer.
				var identifier = JNIEnv.GetString (native_identifier, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.SetIdentifier (identifier));
			}

			[global::Android.Runtime.Register ("setIdentifier", "(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/IsTokenizedRequest$Builder;", "GetSetIdentifier_Ljava_lang_String_Handler")]
			public virtual unsafe global::Android.Gms.TapAndPay.IsTokenizedRequest.Builder SetIdentifier (string? identifier)
			{
				// Copies the managed string into a new Java string. This local reference must be
				// freed by hand, which the finally block does even when the Java call throws.
				IntPtr native_identifier = JNIEnv.NewString (identifier);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_identifier);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setIdentifier.(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/IsTokenizedRequest$Builder;", this, __args);
					// The returned builder reference is wrapped with TransferLocalRef, so the
					// wrapper frees it, separately from native_identifier, which is freed below.
					return global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.IsTokenizedRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_identifier);
				}
			}

			static Delegate GetSetIssuerName_Ljava_lang_String_Handler ()
			{
				if (cb_setIssuerName_Ljava_lang_String_ == null)
					cb_setIssuerName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetIssuerName_Ljava_lang_String_);
				return cb_setIssuerName_Ljava_lang_String_;
			}

			static IntPtr n_SetIssuerName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_issuerName)
			{
				var __this = global::Java.Lang.Object.GetObject<IsTokenizedRequest.Builder> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
				var issuerName = JNIEnv.GetString (native_issuerName, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.SetIssuerName (issuerName));
			}

			[global::Android.Runtime.Register ("setIssuerName", "(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/IsTokenizedRequest$Builder;", "GetSetIssuerName_Ljava_lang_String_Handler")]
			public virtual unsafe global::Android.Gms.TapAndPay.IsTokenizedRequest.Builder SetIssuerName (string? issuerName)
			{
				// Uses the same pattern as SetIdentifier: it creates a Java string, calls the
				// method, and always deletes the local string reference in finally.
				IntPtr native_issuerName = JNIEnv.NewString (issuerName);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_issuerName);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setIssuerName.(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/IsTokenizedRequest$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.IsTokenizedRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_issuerName);
				}
			}

			static Delegate GetSetNetwork_IHandler ()
			{
				if (cb_setNetwork_I == null)
					cb_setNetwork_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetNetwork_I);
				return cb_setNetwork_I;
			}

			/// <summary>
			/// Integer arguments cross the boundary unchanged. No local references are created
			/// here, so no cleanup is needed.
			/// </summary>
			static IntPtr n_SetNetwork_I (IntPtr jnienv, IntPtr native__this, int network)
			{
				var __this = global::Java.Lang.Object.GetObject<IsTokenizedRequest.Builder> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.SetNetwork (network));
			}

			[global::Android.Runtime.Register ("setNetwork", "(I)Lcom/google/android/gms/tapandpay/issuer/IsTokenizedRequest$Builder;", "GetSetNetwork_IHandler")]
			public virtual unsafe global::Android.Gms.TapAndPay.IsTokenizedRequest.Builder SetNetwork (int network)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The network value is passed as-is with no range check. Which integers are
				// accepted is decided on the Java side.
				__args [0] = new JniArgumentValue (network);
				return global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.IsTokenizedRequest.Builder> (_members.InstanceMethods.InvokeVirtualObjectMethod ("setNetwork.(I)Lcom/google/android/gms/tapandpay/issuer/IsTokenizedRequest$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			static Delegate GetSetTokenServiceProvider_IHandler ()
			{
				if (cb_setTokenServiceProvider_I == null)
					cb_setTokenServiceProvider_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetTokenServiceProvider_I);
				return cb_setTokenServiceProvider_I;
			}

			static IntPtr n_SetTokenServiceProvider_I (IntPtr jnienv, IntPtr native__this, int tokenServiceProvider)
			{
				var __this = global::Java.Lang.Object.GetObject<IsTokenizedRequest.Builder> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.SetTokenServiceProvider (tokenServiceProvider));
			}

			[global::Android.Runtime.Register ("setTokenServiceProvider", "(I)Lcom/google/android/gms/tapandpay/issuer/IsTokenizedRequest$Builder;", "GetSetTokenServiceProvider_IHandler")]
			public virtual unsafe global::Android.Gms.TapAndPay.IsTokenizedRequest.Builder SetTokenServiceProvider (int tokenServiceProvider)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Like SetNetwork, this passes the int unchanged and needs no finally block,
				// because no local reference is allocated.
				__args [0] = new JniArgumentValue (tokenServiceProvider);
				return global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.IsTokenizedRequest.Builder> (_members.InstanceMethods.InvokeVirtualObjectMethod ("setTokenServiceProvider.(I)Lcom/google/android/gms/tapandpay/issuer/IsTokenizedRequest$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef)!;
			}

			/// <summary>
			/// The lookup table for the nested Java class. The "$Builder" suffix is the JNI name of
			/// a nested Java class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/gms/tapandpay/issuer/IsTokenizedRequest$Builder", typeof (IsTokenizedRequest.Builder));
		}
	}

	[Register ("com/google/android/gms/tapandpay/TapAndPayClient", DoNotGenerateAcw=true)]
	[Obsolete ("Use the 'Android.Gms.TapAndPay.ITapAndPayClient' type. This class will be removed in a future release.")]
	public abstract class TapAndPayClient : Java.Lang.Object {

		[Register ("DATA_CHANGED_LISTENER_KEY")]
		[Obsolete ("Use 'Android.Gms.TapAndPay.ITapAndPayClient.DataChangedListenerKey'. This class will be removed in a future release.")]
		public const string DataChangedListenerKey = "tapAndPayDataChangedListener";

		/// <summary>
		/// The internal constructor stops code outside this assembly from subclassing the abstract
		/// class. Together with it being abstract, this means the type cannot be instantiated from
		/// outside.
		/// </summary>
		internal TapAndPayClient ()
		{
		}
	}
}
