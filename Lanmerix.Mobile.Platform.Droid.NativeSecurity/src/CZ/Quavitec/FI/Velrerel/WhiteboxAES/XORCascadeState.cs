/*
 * Wraps the Java class of the same name from the whitebox AES package so that managed code can
 * pass its objects around. Only peer plumbing is declared: one static table pairs the Java class
 * path with this managed type, and the class handle, peer members and threshold overrides all read
 * from that table, so they stay consistent with each other.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CZ.Quavitec.FI.Velrerel.WhiteboxAES {

	// Metadata.xml XPath class reference: path="/api/package[@name='cz.quavitec.fi.velrerel.whiteboxAES']/class[@name='XORCascadeState']"
	[global::Android.Runtime.Register ("cz/quavitec/fi/velrerel/whiteboxAES/XORCascadeState", DoNotGenerateAcw=true)]
	public partial class XORCascadeState : global::Java.Lang.Object {

		/// <summary>
		/// Set once for the type; every override below depends on the Java class this name resolves
		/// to.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cz/quavitec/fi/velrerel/whiteboxAES/XORCascadeState", typeof (XORCascadeState));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Overriding with this table keeps lookups from resolving against Java's Object.
		/// </summary>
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
		/// Takes a reference the Java side already created; transfer tells the base class how that
		/// reference is owned.
		/// </summary>
		protected XORCascadeState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
