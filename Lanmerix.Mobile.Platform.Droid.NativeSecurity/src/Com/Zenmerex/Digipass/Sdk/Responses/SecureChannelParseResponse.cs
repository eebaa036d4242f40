/*
 * Wraps a Java secure-channel parse response as a managed subclass of GenericResponse and exposes
 * the parsed message through one getter. The getter resolves the Java method through the static
 * member table, invokes it virtually on this object, and converts the returned reference into a
 * managed SecureChannelMessage.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Digipass.Sdk.Responses {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.digipass.sdk.responses']/class[@name='SecureChannelParseResponse']"
	[global::Android.Runtime.Register ("com/zenmerex/digipass/sdk/responses/SecureChannelParseResponse", DoNotGenerateAcw=true)]
	public partial class SecureChannelParseResponse : global::Com.Zenmerex.Digipass.Sdk.Responses.GenericResponse {

		/// <summary>
		/// Caches the JNI class for this response type, so repeated Message reads reuse the same
		/// method lookup.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/responses/SecureChannelParseResponse", typeof (SecureChannelParseResponse));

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
		/// Runtime constructor for wrapping an existing Java object; the transfer flag decides who
		/// owns javaReference.
		/// </summary>
		protected SecureChannelParseResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public virtual unsafe global::Com.Zenmerex.Digipass.Sdk.Models.SecureChannelMessage Message {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.responses']/class[@name='SecureChannelParseResponse']/method[@name='getMessage' and count(parameter)=0]"
			[Register ("getMessage", "()Lcom/zenmerex/digipass/sdk/models/SecureChannelMessage;", "")]
			get {
				// Key format is method name, dot, JNI signature; this one takes nothing and
				// returns a SecureChannelMessage.
				const string __id = "getMessage.()Lcom/zenmerex/digipass/sdk/models/SecureChannelMessage;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned local reference is passed with TransferLocalRef so GetObject takes
				// it over while producing the managed wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Models.SecureChannelMessage> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
