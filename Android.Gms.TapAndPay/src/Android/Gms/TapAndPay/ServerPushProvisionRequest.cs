/*
 * Wraps a Java ServerPushProvisionRequest parcelable as an opaque handle, which
 * ServerPushProvision on the client invoker forwards to Java. It exposes no data, and its internal
 * constructor means instances only come from Java references.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Gms.TapAndPay {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.gms.tapandpay.issuer']/class[@name='ServerPushProvisionRequest']"
	[global::Android.Runtime.Register ("com/google/android/gms/tapandpay/issuer/ServerPushProvisionRequest", DoNotGenerateAcw=true)]
	public sealed partial class ServerPushProvisionRequest : global::Android.Gms.Common.Internal.SafeParcel.AbstractSafeParcelable {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/gms/tapandpay/issuer/ServerPushProvisionRequest", typeof (ServerPushProvisionRequest));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// which managed type this binding stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal ServerPushProvisionRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
