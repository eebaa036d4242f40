/*
 * Wraps a Java response for Digipass properties that extends GenericResponse; only the inherited
 * ReturnCode is readable from it. A static table keyed by its own Java class path backs the class
 * handle, peer members and threshold overrides declared here.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Digipass.Sdk.Responses {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.digipass.sdk.responses']/class[@name='DigipassPropertiesResponse']"
	[global::Android.Runtime.Register ("com/zenmerex/digipass/sdk/responses/DigipassPropertiesResponse", DoNotGenerateAcw=true)]
	public partial class DigipassPropertiesResponse : global::Com.Zenmerex.Digipass.Sdk.Responses.GenericResponse {

		/// <summary>
		/// Resolved once per type; each override below reads this table rather than the one in
		/// GenericResponse.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/responses/DigipassPropertiesResponse", typeof (DigipassPropertiesResponse));

		/// <summary>
		/// Hides the base member of the same name, so callers naming this type get this class's
		/// handle.
		/// </summary>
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
		/// Wraps an existing Java reference; ownership follows the transfer value through the base
		/// constructors.
		/// </summary>
		protected DigipassPropertiesResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
