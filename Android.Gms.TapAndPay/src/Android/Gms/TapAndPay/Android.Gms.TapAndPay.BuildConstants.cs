/*
 * Exposes a Java build-constants class whose only member here is a string version constant.
 * Because SdkVersion is a C# const, its value is compiled into callers, and reading it never calls
 * into Java. The remaining members only bind the type to its Java class through the shared
 * _members table.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Android.Gms.TapAndPay {
	[Register ("com/google/android/gms/tapandpay/BuildConstants", DoNotGenerateAcw=true)]
	public sealed partial class BuildConstants : global::Java.Lang.Object {
		/// <summary>
		/// Found by JNI name; class_ref, ThresholdClass and ThresholdType all read from this one
		/// table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/gms/tapandpay/BuildConstants", typeof (BuildConstants));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Used when wrapping a Java object that already exists; transfer decides whether this
		/// wrapper takes ownership of the reference.
		/// </summary>
		internal BuildConstants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.gms.tapandpay']/class[@name='BuildConstants']/field[@name='SDK_VERSION']"
		[Register ("SDK_VERSION")]
		public const string SdkVersion = (string) "18.2.0";
	} // BuildConstants

} // Android.Gms.TapAndPay
