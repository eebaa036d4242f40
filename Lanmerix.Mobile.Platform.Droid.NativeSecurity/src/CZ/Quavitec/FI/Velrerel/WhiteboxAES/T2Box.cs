/*
 * Binds the Java T2Box class, a subclass of TBox8to32, and adds only the plumbing it needs to be
 * created and addressed through JNI. Any other behaviour is inherited from TBox8to32.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CZ.Quavitec.FI.Velrerel.WhiteboxAES
{
	/// <java-name>cz/quavitec/fi/velrerel/whiteboxAES/T2Box</java-name>
	[global::Android.Runtime.Register ("cz/quavitec/fi/velrerel/whiteboxAES/T2Box", DoNotGenerateAcw=true)]
	public class T2Box : global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.TBox8to32 {
		/// <summary>
		/// Binds lookups to the Java T2Box class. It must name the same class as the Register
		/// attribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cz/quavitec/fi/velrerel/whiteboxAES/T2Box", typeof (T2Box));

		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java T2Box. transfer decides who releases javaReference.
		/// </summary>
		protected T2Box (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe T2Box () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the Java object is already attached, so that only one Java
			// object backs this wrapper.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// Uses the runtime type so that .NET subclasses get a matching Java object, takes
			// ownership of the reference, and then runs the Java constructor.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}
	}
}
