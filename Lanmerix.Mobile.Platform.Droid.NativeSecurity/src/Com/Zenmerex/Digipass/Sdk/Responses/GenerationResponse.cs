/*
 * Wraps a Java generation response that extends GenericResponse and exposes two string getters,
 * HostCode and Response, besides the inherited ReturnCode. Both getters follow the same path:
 * build a key from the Java method name and its signature, call that method virtually through this
 * type's table, and convert the returned local reference to a .NET string while handing that
 * reference over. Neither value is cached, so each property read crosses into Java again.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Digipass.Sdk.Responses {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.digipass.sdk.responses']/class[@name='GenerationResponse']"
	[global::Android.Runtime.Register ("com/zenmerex/digipass/sdk/responses/GenerationResponse", DoNotGenerateAcw=true)]
	public partial class GenerationResponse : global::Com.Zenmerex.Digipass.Sdk.Responses.GenericResponse {

		/// <summary>
		/// Both string getters look up their Java methods through this table, which is keyed by the
		/// generation response class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/responses/GenerationResponse", typeof (GenerationResponse));

		/// <summary>
		/// The new modifier hides the base member, giving this subclass its own class handle.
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
		/// The object exists on the Java side already; transfer says who owns the reference after
		/// wrapping.
		/// </summary>
		protected GenerationResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Reads getHostCode through JNI each time it is accessed.
		/// </summary>
		public virtual unsafe string HostCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.responses']/class[@name='GenerationResponse']/method[@name='getHostCode' and count(parameter)=0]"
			[Register ("getHostCode", "()Ljava/lang/String;", "")]
			get {
				// Method name and signature joined by a dot form the lookup key for the table.
				const string __id = "getHostCode.()Ljava/lang/String;";
				// Virtual dispatch means a Java subclass's override of getHostCode is the one that
				// runs.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets the conversion take over the returned local reference and
				// release it.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same path as HostCode, but for getResponse; the two are separate calls, so reading both
		/// makes two JNI round trips.
		/// </summary>
		public virtual unsafe string Response {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.responses']/class[@name='GenerationResponse']/method[@name='getResponse' and count(parameter)=0]"
			[Register ("getResponse", "()Ljava/lang/String;", "")]
			get {
				// The key differs from HostCode's only in the method name; the signature is the
				// same.
				const string __id = "getResponse.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The local reference is handed over during conversion, as in HostCode.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
