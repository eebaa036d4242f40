/*
 * Wraps a Java TokenInfo parcelable and reads FpanLastFour, IssuerTokenId and TokenState from it.
 * Each getter makes a non-virtual JNI call on the wrapped Java object, which fits because the
 * class is sealed. It then converts the result to a C# value.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Gms.TapAndPay {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.gms.tapandpay.issuer']/class[@name='TokenInfo']"
	[global::Android.Runtime.Register ("com/google/android/gms/tapandpay/issuer/TokenInfo", DoNotGenerateAcw=true)]
	public sealed partial class TokenInfo : global::Android.Gms.Common.Internal.SafeParcel.AbstractSafeParcelable {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/gms/tapandpay/issuer/TokenInfo", typeof (TokenInfo));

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

		internal TokenInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public unsafe string FpanLastFour {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay.issuer']/class[@name='TokenInfo']/method[@name='getFpanLastFour' and count(parameter)=0]"
			[Register ("getFpanLastFour", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getFpanLastFour.()Ljava/lang/String;";
				// GetString copies the Java string into a C# string and frees the local reference
				// through TransferLocalRef; a Java null comes back as null.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe string IssuerTokenId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay.issuer']/class[@name='TokenInfo']/method[@name='getIssuerTokenId' and count(parameter)=0]"
			[Register ("getIssuerTokenId", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getIssuerTokenId.()Ljava/lang/String;";
				// Same path as FpanLastFour: one call, then the copy, then the release.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe int TokenState {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay.issuer']/class[@name='TokenInfo']/method[@name='getTokenState' and count(parameter)=0]"
			[Register ("getTokenState", "()I", "")]
			get {
				const string __id = "getTokenState.()I";
				// The int arrives exactly as Java returned it; no mapping of state values happens
				// here.
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
		}
	}
}
