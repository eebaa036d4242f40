/*
 * Wraps a Java exception type thrown by the device-binding code as a managed subclass of
 * Java.Lang.Exception and adds a numeric error code getter. The getter invokes the Java method
 * virtually through the shared member table and returns its int directly, with no reference to
 * release.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Digipass.Sdk.Utils.Devicebinding {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.devicebinding']/class[@name='DeviceBindingSDKException']"
	[global::Android.Runtime.Register ("com/zenmerex/digipass/sdk/utils/devicebinding/DeviceBindingSDKException", DoNotGenerateAcw=true)]
	public partial class DeviceBindingSDKException : global::Java.Lang.Exception {

		/// <summary>
		/// Ties this managed exception type to its Java class so caught Java exceptions of this
		/// class surface as this wrapper.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/utils/devicebinding/DeviceBindingSDKException", typeof (DeviceBindingSDKException));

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
		/// Used by the runtime when a thrown or returned Java exception must be wrapped; transfer
		/// sets ownership of the handle.
		/// </summary>
		protected DeviceBindingSDKException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public virtual unsafe int ErrorCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.devicebinding']/class[@name='DeviceBindingSDKException']/method[@name='getErrorCode' and count(parameter)=0]"
			[Register ("getErrorCode", "()I", "")]
			get {
				// "()I" is the JNI signature for a method taking no arguments and returning int.
				const string __id = "getErrorCode.()I";
				// An int result is a primitive, so it comes back as a value and needs no reference
				// cleanup.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}
	}
}
