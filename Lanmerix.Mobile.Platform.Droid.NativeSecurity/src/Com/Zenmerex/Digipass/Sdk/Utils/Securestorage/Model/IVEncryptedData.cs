/*
 * Wraps a Java object holding encrypted data as a sealed managed subclass of Java.Lang.Object with
 * no members of its own. The static member table tie this wrapper to its Java class for the base
 * binding.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage.model']/class[@name='IVEncryptedData']"
	[global::Android.Runtime.Register ("com/zenmerex/digipass/sdk/utils/securestorage/model/IVEncryptedData", DoNotGenerateAcw=true)]
	public sealed partial class IVEncryptedData : global::Java.Lang.Object {

		/// <summary>
		/// Shared JNI class lookup for all instances of this wrapper.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/utils/securestorage/model/IVEncryptedData", typeof (IVEncryptedData));

		/// <summary>
		/// Hides the base class_ref so this type's handle is the one reported.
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
		/// Internal and the class sealed, so only this assembly can create or extend the wrapper.
		/// </summary>
		internal IVEncryptedData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
