/*
 * Wraps a Java exception raised by the secure-storage code as a managed subclass of
 * Java.Lang.Exception and exposes its error code. The getter calls the Java method virtually
 * through the static member table and returns the int as-is.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Digipass.Sdk.Utils.Securestorage {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/class[@name='SecureStorageSDKException']"
	[global::Android.Runtime.Register ("com/zenmerex/digipass/sdk/utils/securestorage/SecureStorageSDKException", DoNotGenerateAcw=true)]
	public partial class SecureStorageSDKException : global::Java.Lang.Exception {

		/// <summary>
		/// Links this exception wrapper to its Java class, shared by every instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/utils/securestorage/SecureStorageSDKException", typeof (SecureStorageSDKException));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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
		/// Used by the runtime to wrap a thrown Java exception, with transfer deciding who owns the
		/// reference.
		/// </summary>
		protected SecureStorageSDKException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public virtual unsafe int ErrorCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/class[@name='SecureStorageSDKException']/method[@name='getErrorCode' and count(parameter)=0]"
			[Register ("getErrorCode", "()I", "")]
			get {
				// Lookup key for a no-argument method returning int, written as name, dot, JNI
				// signature.
				const string __id = "getErrorCode.()I";
				// Virtual dispatch honors a Java subclass override; the primitive result needs no
				// reference release.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}
	}
}
