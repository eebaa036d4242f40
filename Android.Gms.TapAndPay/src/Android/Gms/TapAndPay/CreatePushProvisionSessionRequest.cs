/*
 * Exposes a Java CreatePushProvisionSessionRequest parcelable to C# as an opaque wrapper with no
 * members of its own. It can only be obtained from Java, because its sole constructor is internal
 * and adopts an existing Java reference; the client invoker's CreatePushProvisionSession passes
 * its handle on to Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Gms.TapAndPay {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.gms.tapandpay.issuer']/class[@name='CreatePushProvisionSessionRequest']"
	[global::Android.Runtime.Register ("com/google/android/gms/tapandpay/issuer/CreatePushProvisionSessionRequest", DoNotGenerateAcw=true)]
	public sealed partial class CreatePushProvisionSessionRequest : global::Android.Gms.Common.Internal.SafeParcel.AbstractSafeParcelable {

		/// <summary>
		/// Caches the Java class and method lookups for this type, keyed by the JNI class name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/gms/tapandpay/issuer/CreatePushProvisionSessionRequest", typeof (CreatePushProvisionSessionRequest));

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
		/// Adopts an existing Java reference; transfer says whether the wrapper takes over the
		/// reference or copies it.
		/// </summary>
		internal CreatePushProvisionSessionRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
