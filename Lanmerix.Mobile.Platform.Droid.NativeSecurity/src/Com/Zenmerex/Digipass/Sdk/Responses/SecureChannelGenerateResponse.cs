/*
 * Wraps a Java secure-channel generate response as a managed subclass of GenericResponse, adding a
 * getter that returns the produced SecureChannelMessage. The getter calls the Java method by name
 * and signature through the shared member table and maps the returned Java object to its managed
 * wrapper type, handing over the local reference so the conversion can release it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Digipass.Sdk.Responses {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.digipass.sdk.responses']/class[@name='SecureChannelGenerateResponse']"
	[global::Android.Runtime.Register ("com/zenmerex/digipass/sdk/responses/SecureChannelGenerateResponse", DoNotGenerateAcw=true)]
	public partial class SecureChannelGenerateResponse : global::Com.Zenmerex.Digipass.Sdk.Responses.GenericResponse {

		/// <summary>
		/// Static, so the Java class lookup and any method IDs found through it are shared by all
		/// instances of this wrapper.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/responses/SecureChannelGenerateResponse", typeof (SecureChannelGenerateResponse));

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
		/// Wraps an existing Java object; the runtime passes the raw reference and says whether
		/// ownership transfers to this wrapper.
		/// </summary>
		protected SecureChannelGenerateResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public virtual unsafe global::Com.Zenmerex.Digipass.Sdk.Models.SecureChannelMessage SecureChannelMessage {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.responses']/class[@name='SecureChannelGenerateResponse']/method[@name='getSecureChannelMessage' and count(parameter)=0]"
			[Register ("getSecureChannelMessage", "()Lcom/zenmerex/digipass/sdk/models/SecureChannelMessage;", "")]
			get {
				// The signature describes a no-argument method returning a SecureChannelMessage
				// object, written as its slash-separated JNI class name.
				const string __id = "getSecureChannelMessage.()Lcom/zenmerex/digipass/sdk/models/SecureChannelMessage;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject yields a managed SecureChannelMessage for the Java reference;
				// TransferLocalRef hands the local reference to it so the conversion can release
				// it.
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Models.SecureChannelMessage> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
