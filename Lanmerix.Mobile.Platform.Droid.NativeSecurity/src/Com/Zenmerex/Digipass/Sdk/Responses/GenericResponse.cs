/*
 * Wraps the Java base response class that the activation, crypto, properties, derivation-code and
 * generation responses extend, and exposes the return code they all share. ReturnCode is read from
 * Java on every access through this class's own table, by virtual dispatch, so a subclass instance
 * reports whatever its Java class returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Digipass.Sdk.Responses {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.digipass.sdk.responses']/class[@name='GenericResponse']"
	[global::Android.Runtime.Register ("com/zenmerex/digipass/sdk/responses/GenericResponse", DoNotGenerateAcw=true)]
	public partial class GenericResponse : global::Java.Lang.Object {

		/// <summary>
		/// ReturnCode is looked up through this table even on subclass instances, because this
		/// getter names GenericResponse's table directly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/responses/GenericResponse", typeof (GenericResponse));

		/// <summary>
		/// Each subclass hides this member with one of its own, so the handle a caller gets depends
		/// on the type it names.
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
		/// Subclasses chain to this constructor, which passes the reference and its ownership to
		/// Java's Object.
		/// </summary>
		protected GenericResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Not cached; every read calls Java again.
		/// </summary>
		public virtual unsafe int ReturnCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.responses']/class[@name='GenericResponse']/method[@name='getReturnCode' and count(parameter)=0]"
			[Register ("getReturnCode", "()I", "")]
			get {
				// The key joins the Java getter's name and its JNI signature with a dot.
				const string __id = "getReturnCode.()I";
				// The int comes back directly as a value, so unlike the string and array getters
				// there is no reference to hand over or release.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}
	}
}
