/*
 * Wraps a Java multi-device activation response as a managed subclass of ActivationResponse and
 * adds two getters, one for a device code string and one for a byte vector. Each getter calls the
 * Java method by name and JNI signature through the shared member table, then converts the
 * returned local reference into a managed value and releases it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Digipass.Sdk.Responses {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.digipass.sdk.responses']/class[@name='MultiDeviceLicenseActivationResponse']"
	[global::Android.Runtime.Register ("com/zenmerex/digipass/sdk/responses/MultiDeviceLicenseActivationResponse", DoNotGenerateAcw=true)]
	public partial class MultiDeviceLicenseActivationResponse : global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse {

		/// <summary>
		/// Shared by all instances; method IDs looked up through it are cached here after the first
		/// call rather than resolved on each access.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/responses/MultiDeviceLicenseActivationResponse", typeof (MultiDeviceLicenseActivationResponse));

		/// <summary>
		/// Shadows the parent's class_ref so this type reports its own Java class handle.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Lets the base binding match calls against this Java class instead of the
		/// ActivationResponse class.
		/// </summary>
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
		/// Runtime entry point for wrapping a Java object that already exists; transfer controls
		/// ownership of javaReference.
		/// </summary>
		protected MultiDeviceLicenseActivationResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public virtual unsafe string DeviceCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.responses']/class[@name='MultiDeviceLicenseActivationResponse']/method[@name='getDeviceCode' and count(parameter)=0]"
			[Register ("getDeviceCode", "()Ljava/lang/String;", "")]
			get {
				// The key is the Java method name, a dot, then its JNI signature;
				// "()Ljava/lang/String;" means no arguments and a String result.
				const string __id = "getDeviceCode.()Ljava/lang/String;";
				// Virtual dispatch, so an override in a Java subclass runs; null means the method
				// takes no arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets the conversion release the Java local reference once the
				// managed string is built.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.responses']/class[@name='MultiDeviceLicenseActivationResponse']/method[@name='getStaticVector' and count(parameter)=0]"
		[Register ("getStaticVector", "()[B", "")]
		public virtual unsafe byte[] GetStaticVector ()
		{
			// "()[B" is the JNI signature for a method with no arguments that returns a byte
			// array.
			const string __id = "getStaticVector.()[B";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Converts the returned Java byte array into a managed byte[] and frees the local
			// reference as part of that conversion.
			return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}
	}
}
