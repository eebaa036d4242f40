/*
 * Wraps the Java QuickAccessWalletCard parcelable as an opaque handle with no methods of its own.
 * Instances arise only from existing Java references, through the internal constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Gms.TapAndPay {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.gms.tapandpay.quickaccesswallet']/class[@name='QuickAccessWalletCard']"
	[global::Android.Runtime.Register ("com/google/android/gms/tapandpay/quickaccesswallet/QuickAccessWalletCard", DoNotGenerateAcw=true)]
	public sealed partial class QuickAccessWalletCard : global::Android.Gms.Common.Internal.SafeParcel.AbstractSafeParcelable {

		/// <summary>
		/// Caches Java class and method lookups keyed by the JNI class name, so class_ref and both
		/// threshold members resolve to the same class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/gms/tapandpay/quickaccesswallet/QuickAccessWalletCard", typeof (QuickAccessWalletCard));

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

		internal QuickAccessWalletCard (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
