/*
 * Wraps the Java UserAddress parcelable and its nested Builder. NewBuilder obtains a Java builder.
 * Each setter sends one string to the matching Java setter and wraps whatever builder Java
 * returns, so calls can be chained, and Build returns the finished UserAddress. Example:
 * UserAddress.NewBuilder().SetName(n).SetPostalCode(pc).Build() makes four JNI calls, and each
 * setter creates and frees one Java string. All eight setters share the private Set helper and
 * differ from each other only by the method id string they pass.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Gms.TapAndPay {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.gms.tapandpay.issuer']/class[@name='UserAddress']"
	[global::Android.Runtime.Register ("com/google/android/gms/tapandpay/issuer/UserAddress", DoNotGenerateAcw=true)]
	public sealed partial class UserAddress : global::Android.Gms.Common.Internal.SafeParcel.AbstractSafeParcelable {

		/// <summary>
		/// Lookup cache for the outer class; Builder keeps a separate cache for its own Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/gms/tapandpay/issuer/UserAddress", typeof (UserAddress));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The constructor is internal, so in this code a UserAddress is produced by Build rather
		/// than constructed in C#.
		/// </summary>
		internal UserAddress (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay.issuer']/class[@name='UserAddress']/method[@name='newBuilder' and count(parameter)=0]"
		[Register ("newBuilder", "()Lcom/google/android/gms/tapandpay/issuer/UserAddress$Builder;", "")]
		public static unsafe global::Android.Gms.TapAndPay.UserAddress.Builder NewBuilder ()
		{
			const string __id = "newBuilder.()Lcom/google/android/gms/tapandpay/issuer/UserAddress$Builder;";
			// Static call with no arguments. The returned local reference is handed to the
			// wrapper, and a Java null gives a null builder.
			return global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.UserAddress.Builder> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.gms.tapandpay.issuer']/class[@name='UserAddress.Builder']"
		[global::Android.Runtime.Register ("com/google/android/gms/tapandpay/issuer/UserAddress$Builder", DoNotGenerateAcw=true)]
		public sealed partial class Builder : global::Java.Lang.Object {

			/// <summary>
			/// Builder's own lookup cache; unlike the outer classes, Builder declares no class_ref.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/gms/tapandpay/issuer/UserAddress$Builder", typeof (Builder));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				// Reports the Builder Java class rather than UserAddress, because the two are
				// separate Java classes.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Builders come from NewBuilder or from a setter's return value; C# code cannot create
			/// one directly.
			/// </summary>
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay.issuer']/class[@name='UserAddress.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/google/android/gms/tapandpay/issuer/UserAddress;", "")]
			public unsafe global::Android.Gms.TapAndPay.UserAddress Build ()
			{
				const string __id = "build.()Lcom/google/android/gms/tapandpay/issuer/UserAddress;";
				// Makes a non-virtual call to build on this exact Java builder and wraps the
				// resulting Java object as a UserAddress.
				return global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.UserAddress> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Common body of every setter: converts p0 to a Java string, calls the method named by
			/// __id with it, and wraps the builder that Java returns.
			/// </summary>
			unsafe global::Android.Gms.TapAndPay.UserAddress.Builder Set (string __id, string p0)
			{
				// Created before the try, so the finally only deletes a string that exists; it is
				// released even if the Java call throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// One slot, holding the Java string handle.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The returned handle is wrapped again, so chaining continues on whatever
					// builder Java hands back rather than on this wrapper.
					return global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.UserAddress.Builder> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Only the string needs freeing; this builder's own handle belongs to the
					// wrapper.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay.issuer']/class[@name='UserAddress.Builder']/method[@name='setAddress1' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setAddress1", "(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/UserAddress$Builder;", "")]
			public unsafe global::Android.Gms.TapAndPay.UserAddress.Builder SetAddress1 (string p0)
			{
				// Each setter only supplies its method id; the string value is passed through
				// unchanged.
				return Set ("setAddress1.(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/UserAddress$Builder;", p0);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay.issuer']/class[@name='UserAddress.Builder']/method[@name='setAddress2' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setAddress2", "(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/UserAddress$Builder;", "")]
			public unsafe global::Android.Gms.TapAndPay.UserAddress.Builder SetAddress2 (string p0)
			{
				return Set ("setAddress2.(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/UserAddress$Builder;", p0);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay.issuer']/class[@name='UserAddress.Builder']/method[@name='setLocality' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setLocality", "(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/UserAddress$Builder;", "")]
			public unsafe global::Android.Gms.TapAndPay.UserAddress.Builder SetLocality (string p0)
			{
				return Set ("setLocality.(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/UserAddress$Builder;", p0);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay.issuer']/class[@name='UserAddress.Builder']/method[@name='setAdministrativeArea' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setAdministrativeArea", "(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/UserAddress$Builder;", "")]
			public unsafe global::Android.Gms.TapAndPay.UserAddress.Builder SetAdministrativeArea (string p0)
			{
				return Set ("setAdministrativeArea.(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/UserAddress$Builder;", p0);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay.issuer']/class[@name='UserAddress.Builder']/method[@name='setPostalCode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setPostalCode", "(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/UserAddress$Builder;", "")]
			public unsafe global::Android.Gms.TapAndPay.UserAddress.Builder SetPostalCode (string p0)
			{
				// Values are sent as given; no format check on the postal code, or on any other
				// field, happens on this side.
				return Set ("setPostalCode.(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/UserAddress$Builder;", p0);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay.issuer']/class[@name='UserAddress.Builder']/method[@name='setCountryCode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setCountryCode", "(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/UserAddress$Builder;", "")]
			public unsafe global::Android.Gms.TapAndPay.UserAddress.Builder SetCountryCode (string p0)
			{
				// The country code string goes to Java unchanged, and its expected form is decided
				// on the Java side.
				return Set ("setCountryCode.(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/UserAddress$Builder;", p0);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay.issuer']/class[@name='UserAddress.Builder']/method[@name='setName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setName", "(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/UserAddress$Builder;", "")]
			public unsafe global::Android.Gms.TapAndPay.UserAddress.Builder SetName (string p0)
			{
				return Set ("setName.(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/UserAddress$Builder;", p0);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay.issuer']/class[@name='UserAddress.Builder']/method[@name='setPhoneNumber' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setPhoneNumber", "(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/UserAddress$Builder;", "")]
			public unsafe global::Android.Gms.TapAndPay.UserAddress.Builder SetPhoneNumber (string p0)
			{
				// Like every setter, this returns a builder, so Build is still needed to obtain a
				// UserAddress.
				return Set ("setPhoneNumber.(Ljava/lang/String;)Lcom/google/android/gms/tapandpay/issuer/UserAddress$Builder;", p0);
			}
		}
	}
}
