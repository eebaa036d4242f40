using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Android.OS;
using Android.Gms.Common.Internal.SafeParcel;
namespace Android.Gms.TapAndPay;

[global::Android.Runtime.Register ("com/google/android/gms/tapandpay/issuer/PushTokenizeRequest", DoNotGenerateAcw=true)]
public class PushTokenizeRequest : global::Android.Gms.Common.Internal.SafeParcel.AbstractSafeParcelable
{
	[Register ("CREATOR")]
	public static global::Android.OS.IParcelableCreator? Creator {
		get {
			// The id is the Java field name joined by a dot to its JNI type signature. It must
			// match the Java field exactly, or the lookup fails at run time.
			const string __id = "CREATOR.Landroid/os/Parcelable$Creator;";

			var __v = _members.StaticFields.GetObjectValue (__id);
			// The static-field read returns a local reference that the wrapper takes over. A new
			// wrapper lookup happens on every read, because the value is not cached.
			return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// These JNI member tables are shared by every instance of this class. They resolve the Java
	/// class by name on first use.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/gms/tapandpay/issuer/PushTokenizeRequest", typeof (PushTokenizeRequest));

	internal static IntPtr class_ref {
		get => _members.JniPeerType.PeerReference.Handle;
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		// ThresholdClass and ThresholdType tell the runtime where managed overriding starts.
		// Virtual calls on a managed subclass dispatch through JNI only up to this type.
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// This constructor is used when wrapping an existing Java object. Transfer decides whether the
	/// wrapper takes ownership of the given reference.
	/// </summary>
	protected PushTokenizeRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	static Delegate? cb_writeToParcel_Landroid_os_Parcel_I;
#pragma warning disable 0169
	static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
	{
		// The delegate is created lazily on first registration and then cached. Two threads racing
		// here can each build one; the two are equivalent, and the last write is kept.
		if (cb_writeToParcel_Landroid_os_Parcel_I is null)
			cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_WriteToParcel_Landroid_os_Parcel_I);
		return cb_writeToParcel_Landroid_os_Parcel_I;
	}

	static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_dest, int native_flags)
	{
		// The handles come from the JNI caller, which keeps ownership of them, so DoNotTransfer is
		// used and they are not released here.
		var __this = global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.PushTokenizeRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var dest = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_dest, JniHandleOwnership.DoNotTransfer)!;
		// The raw int flags from Java are cast to the enum without checking. Flag bits the enum
		// does not define are passed on unchanged.
		var flags = (global::Android.OS.ParcelableWriteFlags) native_flags;
		__this.WriteToParcel (dest, flags);
	}
#pragma warning restore 0169

	[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
	public override unsafe void WriteToParcel (global::Android.OS.Parcel dest, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags flags)
	{
		const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
		try {
			var __args = stackalloc JniArgumentValue [2];
			// A null parcel is sent to Java as a null reference. Writing into it then fails on the
			// Java side, not here.
			__args [0] = new JniArgumentValue (dest == null ? IntPtr.Zero : ((global::Java.Lang.Object) dest).Handle);
			__args [1] = new JniArgumentValue ((int) flags);
			// This is a virtual call, so a Java subclass's writeToParcel runs. A managed subclass
			// override is reached through the n_WriteToParcel callback below.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			// This keeps the parcel wrapper alive for the whole Java call, so its handle stays
			// valid until writeToParcel returns.
			GC.KeepAlive (dest);
		}
	}

	/// <summary>
	/// Builder for <c>com.google.android.gms.tapandpay.issuer.PushTokenizeRequest</c>.
	/// <para tool="javadoc-to-mdoc">Internal builder class for constructing instances of the top-level PushTokenizeRequest class.</para>
	/// </summary>
	/// <format type="text/html" public="true" platform="android" version="34.0.0.0">[Android Documentation]</format>
	[global::Android.Runtime.Register("com/google/android/gms/tapandpay/issuer/PushTokenizeRequest$Builder", DoNotGenerateAcw=true)]
	public class Builder : global::Java.Lang.Object
	{
		/// <summary>
		/// The builder has its own member table, bound to the nested Java class name that uses the
		/// $ separator.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/gms/tapandpay/issuer/PushTokenizeRequest$Builder", typeof (Builder));

		internal static IntPtr class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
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
		/// This builder constructor is for wrapping an existing Java builder handle; it creates no
		/// new Java object.
		/// </summary>
		protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>Initializes a new instance of this class.</summary>
		/// <format type="text/html" public="true" platform="android" version="34.0.0.0">[Android Documentation]</format>
		[Register (".ctor", "()V", "")]
		public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a managed subclass was already activated from Java, the handle is set before this
			// runs. Returning here avoids creating a second Java object for the same peer.
			if (Handle != IntPtr.Zero)
				return;

			// Start and finish must run in this order, with SetHandle in between. The Java object
			// is allocated first, its handle is bound to this peer, and only then is the Java
			// constructor run, so callbacks during construction find a bound peer.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The new local reference from the constructor call becomes owned by this wrapper.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		static Delegate? cb_build;
#pragma warning disable 0169
		static Delegate GetBuildHandler ()
		{
			if (cb_build is null)
				cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
			return cb_build;
		}

		static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed result is turned into a new local reference handed back to the Java
			// caller. A null result becomes a null reference.
			return JNIEnv.ToLocalJniHandle (__this.Build ());
		}
#pragma warning restore 0169

		/// <summary>
		/// <para tool="javadoc-to-mdoc">Builds an instance of PushTokenizeRequest.</para>
		/// </summary>
		/// <returns>
		///   <para tool="javadoc-to-mdoc">An instance of PushTokenizeRequest.</para>
		/// </returns>
		/// <format type="text/html" public="true" platform="android" version="34.0.0.0">[Android Documentation]</format>
		[Register ("build", "()Lcom/google/android/gms/tapandpay/issuer/PushTokenizeRequest;", "GetBuildHandler")]
		public virtual unsafe global::Android.Gms.TapAndPay.PushTokenizeRequest Build ()
		{
			const string __id = "build.()Lcom/google/android/gms/tapandpay/issuer/PushTokenizeRequest;";
			try {
				// Passing null for the argument array means build() takes no parameters. The
				// returned request is a new local reference owned by the wrapper.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The result is marked non-null for callers. The wrapper does not check this
				// itself.
				return global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.PushTokenizeRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		static Delegate? cb_setDisplayName_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetDisplayName_Ljava_lang_String_Handler ()
		{
			if (cb_setDisplayName_Ljava_lang_String_ is null)
				cb_setDisplayName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetDisplayName_Ljava_lang_String_);
			return cb_setDisplayName_Ljava_lang_String_;
		}

		static IntPtr n_SetDisplayName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_displayName)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var displayName = JNIEnv.GetString (native_displayName, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SetDisplayName (displayName));
		}
#pragma warning restore 0169

		/// <summary>
		/// <para tool="javadoc-to-mdoc">Sets the display name of the card/pass.</para>
		/// <para tool="javadoc-to-mdoc">Sets the display name of the card/pass. The display name is a user facing string. This value is optional and may be displayed to the user as part of the provisioning consent UI. This is designed to be locale specific and to be set on a per card / target device basis.</para>
		/// </summary>
		/// <returns>
		///   <para tool="javadoc-to-mdoc">the Builder instance.</para>
		/// </returns>
		/// <param name="displayName">
		///  <para tool="javadoc-to-mdoc">the The user facing string that will be shown on the device (May be null).</para>
		/// </param>
		/// <format type="text/html" public="true" platform="android" version="34.0.0.0">[Android Documentation]</format>
		[Register ("setDisplayName", "(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/PushTokenizeRequest$Builder;", "GetSetDisplayName_Ljava_lang_String_Handler")]
		public virtual unsafe global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder? SetDisplayName (string? displayName)
		{
			const string __id = "setDisplayName.(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/PushTokenizeRequest$Builder;";
			// NewString creates a JNI local reference. It must be released in the finally block,
			// or each call leaks one entry from the thread's limited local-reference table until
			// the native frame returns.
			var native_displayName = JNIEnv.NewString (displayName);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_displayName);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned builder reference is a local reference that this wrapper now owns;
				// TransferLocalRef makes the wrapper release it. Java builders normally return
				// this same object, so the result can be the same managed peer as `this`.
				return global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// This release runs even when the Java call throws, so the local-reference count
				// stays balanced on both success and failure.
				JNIEnv.DeleteLocalRef (native_displayName);
			}
		}

		static Delegate? cb_setIsTransit_Z;
#pragma warning disable 0169
		static Delegate GetSetIsTransit_ZHandler ()
		{
			if (cb_setIsTransit_Z is null)
				cb_setIsTransit_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetIsTransit_Z);
			return cb_setIsTransit_Z;
		}

		static IntPtr n_SetIsTransit_Z (IntPtr jnienv, IntPtr native__this, bool isTransit)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A Java boolean arrives already marshalled as bool, so no conversion or reference
			// release is needed here.
			return JNIEnv.ToLocalJniHandle (__this.SetIsTransit (isTransit));
		}
#pragma warning restore 0169

		/// <summary>
		/// <para tool="javadoc-to-mdoc">Sets whether this is a transit card.</para>
		/// <para tool="javadoc-to-mdoc">Sets whether this is a transit card. called. Provisioning a transit card to Android may have certain limitations, or differ in user experience.</para>
		/// </summary>
		/// <returns>
		///   <para tool="javadoc-to-mdoc">the Builder instance.</para>
		/// </returns>
		/// <param name="isTransit">
		///  <para tool="javadoc-to-mdoc">Whether this is a transit card.</para>
		/// </param>
		/// <format type="text/html" public="true" platform="android" version="34.0.0.0">[Android Documentation]</format>
		[Register ("setIsTransit", "(Z)Lcom/google/android/gms/tapandpay/issuer/PushTokenizeRequest$Builder;", "GetSetIsTransit_ZHandler")]
		public virtual unsafe global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder? SetIsTransit (bool isTransit)
		{
			const string __id = "setIsTransit.(Z)Lcom/google/android/gms/tapandpay/issuer/PushTokenizeRequest$Builder;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// Value-type arguments need no local reference, which is why the finally blocks of
				// the int and bool setters are empty.
				__args [0] = new JniArgumentValue (isTransit);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		static Delegate? cb_setLastDigits_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetLastDigits_Ljava_lang_String_Handler ()
		{
			if (cb_setLastDigits_Ljava_lang_String_ is null)
				cb_setLastDigits_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetLastDigits_Ljava_lang_String_);
			return cb_setLastDigits_Ljava_lang_String_;
		}

		static IntPtr n_SetLastDigits_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_lastDigits)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var lastDigits = JNIEnv.GetString (native_lastDigits, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SetLastDigits (lastDigits));
		}
#pragma warning restore 0169

		/// <summary>
		/// <para tool="javadoc-to-mdoc">Sets the last 4 digits of the full credential credential number.</para>
		/// <para tool="javadoc-to-mdoc">Sets the last 4 digits of the full credential credential number. This value will be displayed to the user as part of the provisioning consent UI.</para>
		/// </summary>
		/// <returns>
		///   <para tool="javadoc-to-mdoc">the Builder instance.</para>
		/// </returns>
		/// <param name="lastDigits">
		///  <para tool="javadoc-to-mdoc">The last 4 digits of the full PAN or DPAN. This value may be displayed to the user as part of the provisioning consent UI. This is designed to be locale specific and to be set on a per card / target device basis. It may be null for pass based provisioning.</para>
		/// </param>
		/// <format type="text/html" public="true" platform="android" version="34.0.0.0">[Android Documentation]</format>
		[Register ("setLastDigits", "(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/PushTokenizeRequest$Builder;", "GetSetLastDigits_Ljava_lang_String_Handler")]
		public virtual unsafe global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder? SetLastDigits (string? lastDigits)
		{
			const string __id = "setLastDigits.(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/PushTokenizeRequest$Builder;";
			var native_lastDigits = JNIEnv.NewString (lastDigits);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_lastDigits);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_lastDigits);
			}
		}

		static Delegate? cb_setNetwork_I;
#pragma warning disable 0169
		static Delegate GetSetNetwork_IHandler ()
		{
			if (cb_setNetwork_I is null)
				cb_setNetwork_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetNetwork_I);
			return cb_setNetwork_I;
		}

		/// <summary>
		/// The network is passed through as a raw int. This wrapper does no range check, so any
		/// validation happens on the Java side.
		/// </summary>
		static IntPtr n_SetNetwork_I (IntPtr jnienv, IntPtr native__this, int network)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SetNetwork (network));
		}
#pragma warning restore 0169

		/// <summary>
		/// <para tool="javadoc-to-mdoc">Defines the network to tokenize the card on.</para>
		/// <para tool="javadoc-to-mdoc">Defines the network to tokenize the card on. This should only be called for tokenization providers that support multiple networks.</para>
		/// </summary>
		/// <returns>
		///   <para tool="javadoc-to-mdoc">the Builder instance.</para>
		/// </returns>
		/// <param name="network">
		///  <para tool="javadoc-to-mdoc">The payment network brand to tokenize the card on.</para>
		/// </param>
		/// <format type="text/html" public="true" platform="android" version="34.0.0.0">[Android Documentation]</format>
		[Register ("setNetwork", "(I)Lcom/google/android/gms/tapandpay/issuer/PushTokenizeRequest$Builder;", "GetSetNetwork_IHandler")]
		public virtual unsafe global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder? SetNetwork (int network)
		{
			const string __id = "setNetwork.(I)Lcom/google/android/gms/tapandpay/issuer/PushTokenizeRequest$Builder;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (network);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		static Delegate? cb_setOpaquePaymentCard_arrayB;
#pragma warning disable 0169
		static Delegate GetSetOpaquePaymentCard_arrayBHandler ()
		{
			if (cb_setOpaquePaymentCard_arrayB is null)
				cb_setOpaquePaymentCard_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetOpaquePaymentCard_arrayB);
			return cb_setOpaquePaymentCard_arrayB;
		}

		static IntPtr n_SetOpaquePaymentCard_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_opaquePaymentCard)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// This runs when Java calls into a managed override. The Java byte array is copied
			// into a new managed array, or null if Java passed null, and the override works on
			// that copy.
			var opaquePaymentCard = (byte[]?) JNIEnv.GetArray (native_opaquePaymentCard, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = JNIEnv.ToLocalJniHandle (__this.SetOpaquePaymentCard (opaquePaymentCard));
			// Once the override returns, the managed copy is written back into the Java array, so
			// the Java caller sees any change the override made. Nothing is written back when Java
			// passed null.
			if (opaquePaymentCard != null)
				JNIEnv.CopyArray (opaquePaymentCard, native_opaquePaymentCard);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// <para tool="javadoc-to-mdoc">Sets the opaque payment card to be provisioned.</para>
		/// <para tool="javadoc-to-mdoc">Sets the opaque payment card to be provisioned. This value is sometimes encrypted and has limitations for use. Please only use it as advised by Google. The value passed here should be the opaque payment card string captured via the android.intent.action.NFC_TRANSACTION intent.</para>
		/// </summary>
		/// <returns>
		///   <para tool="javadoc-to-mdoc">the Builder instance.</para>
		/// </returns>
		/// <param name="opaquePaymentCard">
		///  <para tool="javadoc-to-mdoc">the opaque payment card to be provisioned</para>
		/// </param>
		/// <format type="text/html" public="true" platform="android" version="34.0.0.0">[Android Documentation]</format>
		[Register ("setOpaquePaymentCard", "([B)Lcom/google/android/gms/tapandpay/issuer/PushTokenizeRequest$Builder;", "GetSetOpaquePaymentCard_arrayBHandler")]
		public virtual unsafe global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder? SetOpaquePaymentCard (byte[]? opaquePaymentCard)
		{
			const string __id = "setOpaquePaymentCard.([B)Lcom/google/android/gms/tapandpay/issuer/PushTokenizeRequest$Builder;";
			// The managed bytes are copied into a new Java byte array, because Java cannot read
			// the managed array directly. The Java method sees only this copy.
			var native_opaquePaymentCard = JNIEnv.NewArray (opaquePaymentCard);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_opaquePaymentCard);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				if (opaquePaymentCard != null) {
					// After the call, the Java array is copied back into the caller's managed
					// array, so any change Java made to the bytes shows up in the caller's array.
					// This step and the local-reference release are skipped when no array was
					// given.
					JNIEnv.CopyArray (native_opaquePaymentCard, opaquePaymentCard);
					JNIEnv.DeleteLocalRef (native_opaquePaymentCard);
				}
				// This keeps the managed array reachable until the copy-back above has finished.
				// Without it, the array could be collected while the call is still running.
				GC.KeepAlive (opaquePaymentCard);
			}
		}

		static Delegate? cb_setTokenServiceProvider_I;
#pragma warning disable 0169
		static Delegate GetSetTokenServiceProvider_IHandler ()
		{
			if (cb_setTokenServiceProvider_I is null)
				cb_setTokenServiceProvider_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetTokenServiceProvider_I);
			return cb_setTokenServiceProvider_I;
		}

		/// <summary>
		/// The provider id is passed through as a raw int, with no range check in this wrapper.
		/// </summary>
		static IntPtr n_SetTokenServiceProvider_I (IntPtr jnienv, IntPtr native__this, int tokenServiceProvider)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SetTokenServiceProvider (tokenServiceProvider));
		}
#pragma warning restore 0169

		/// <summary>
		/// <para tool="javadoc-to-mdoc">Sets the identifier of the provider to tokenize the card with.</para>
		/// <para tool="javadoc-to-mdoc">Sets the identifier of the provider to tokenize the card with. If the issus is contemplating using this flow in non-US regions, the issuer needs to use a different provider rather than this one. The tokenization service differs from the one visible in US regions.</para>
		/// </summary>
		/// <returns>
		///   <para tool="javadoc-to-mdoc">the Builder instance.</para>
		/// </returns>
		/// <param name="tokenServiceProvider">
		///  <para tool="javadoc-to-mdoc">The provider to tokenize the card with.</para>
		/// </param>
		/// <format type="text/html" public="true" platform="android" version="34.0.0.0">[Android Documentation]</format>
		[Register ("setTokenServiceProvider", "(I)Lcom/google/android/gms/tapandpay/issuer/PushTokenizeRequest$Builder;", "GetSetTokenServiceProvider_IHandler")]
		public virtual unsafe global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder? SetTokenServiceProvider (int tokenServiceProvider)
		{
			const string __id = "setTokenServiceProvider.(I)Lcom/google/android/gms/tapandpay/issuer/PushTokenizeRequest$Builder;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (tokenServiceProvider);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		static Delegate? cb_setUserAddress_Lcom_google_android_gms_tapandpay_issuer_UserAddress_;
#pragma warning disable 0169
		static Delegate GetSetUserAddress_Lcom_google_android_gms_tapandpay_issuer_UserAddress_Handler ()
		{
			if (cb_setUserAddress_Lcom_google_android_gms_tapandpay_issuer_UserAddress_ is null)
				cb_setUserAddress_Lcom_google_android_gms_tapandpay_issuer_UserAddress_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetUserAddress_Lcom_google_android_gms_tapandpay_issuer_UserAddress_);
			return cb_setUserAddress_Lcom_google_android_gms_tapandpay_issuer_UserAddress_;
		}

		static IntPtr n_SetUserAddress_Lcom_google_android_gms_tapandpay_issuer_UserAddress_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userAddress)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The address handle belongs to the JNI caller and is only borrowed here for the
			// override call.
			var userAddress = global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.UserAddress> (native_userAddress, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SetUserAddress (userAddress));
		}
#pragma warning restore 0169

		/// <summary>
		/// <para tool="javadoc-to-mdoc">Sets the user's billing address.</para>
		/// <para tool="javadoc-to-mdoc">Sets the user's billing address. Note that name- and phone-related fields in this address will be ignored. The same fields on GetTokenStatusRequest will be used instead.</para>
		/// </summary>
		/// <returns>
		///   <para tool="javadoc-to-mdoc">the Builder instance.</para>
		/// </returns>
		/// <param name="userAddress">
		///  <para tool="javadoc-to-mdoc">The user's billing address. If this information is available, it can be used as part of the card verification process.</para>
		/// </param>
		/// <format type="text/html" public="true" platform="android" version="34.0.0.0">[Android Documentation]</format>
		[Register ("setUserAddress", "(Lcom/google/android/gms/tapandpay/issuer/UserAddress;)Lcom/google/android/gms/tapandpay/issuer/PushTokenizeRequest$Builder;", "GetSetUserAddress_Lcom_google_android_gms_tapandpay_issuer_UserAddress_Handler")]
		public virtual unsafe global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder? SetUserAddress (global::Android.Gms.TapAndPay.UserAddress? userAddress)
		{
			const string __id = "setUserAddress.(Lcom/google/android/gms/tapandpay/issuer/UserAddress;)Lcom/google/android/gms/tapandpay/issuer/PushTokenizeRequest$Builder;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null address is passed to Java as a null reference. Otherwise the wrapped Java
				// object's handle is passed.
				__args [0] = new JniArgumentValue (userAddress == null ? IntPtr.Zero : ((global::Java.Lang.Object) userAddress).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.PushTokenizeRequest.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// This keeps the address wrapper alive until the Java call returns. Without it,
				// its handle could be released while Java is still using it.
				GC.KeepAlive (userAddress);
			}
		}

	}
}
