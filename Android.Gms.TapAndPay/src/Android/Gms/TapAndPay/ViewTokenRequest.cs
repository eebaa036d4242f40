/*
 * Wraps a Java ViewTokenRequest parcelable that has no members of its own. The client invoker's
 * ViewToken passes its handle to Java, and instances can only be built around an existing Java
 * reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Gms.TapAndPay {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.gms.tapandpay.issuer']/class[@name='ViewTokenRequest']"
	[global::Android.Runtime.Register ("com/google/android/gms/tapandpay/issuer/ViewTokenRequest", DoNotGenerateAcw=true)]
	public sealed partial class ViewTokenRequest : global::Android.Gms.Common.Internal.SafeParcel.AbstractSafeParcelable {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/gms/tapandpay/issuer/ViewTokenRequest", typeof (ViewTokenRequest));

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
		/// The constructor is internal, so C# code cannot create a request directly;
		/// JniHandleOwnership decides whether the Java reference is adopted or copied.
		/// </summary>
		internal ViewTokenRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
