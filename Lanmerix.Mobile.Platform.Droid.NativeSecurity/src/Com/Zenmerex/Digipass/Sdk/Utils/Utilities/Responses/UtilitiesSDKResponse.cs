/*
 * Wraps a Java utilities response object as a managed subclass of Java.Lang.Object that adds no
 * members. The static member table binds it to its Java class, and the overrides report that class
 * and type to the base binding.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Digipass.Sdk.Utils.Utilities.Responses {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.utilities.responses']/class[@name='UtilitiesSDKResponse']"
	[global::Android.Runtime.Register ("com/zenmerex/digipass/sdk/utils/utilities/responses/UtilitiesSDKResponse", DoNotGenerateAcw=true)]
	public partial class UtilitiesSDKResponse : global::Java.Lang.Object {

		/// <summary>
		/// Caches the Java class and any member IDs for this type across all instances.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/utils/utilities/responses/UtilitiesSDKResponse", typeof (UtilitiesSDKResponse));

		/// <summary>
		/// Shadows the base class_ref so this wrapper reports its own Java class handle.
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
		/// Runtime constructor for wrapping an existing Java object; transfer states ownership of
		/// the reference.
		/// </summary>
		protected UtilitiesSDKResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
