/*
 * Binds the Java class DoubleAddMultiplier, a concrete subclass of AbstractECMultiplier, to .NET.
 * A calls the Java method a through this class's own _members table, and a handler lets Java calls
 * to a reach a managed override. Multiply is inherited from the base binding. The default
 * constructor creates the matching Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;


namespace BC.Org.Bouncycastle.Math.EC {
	[global::Android.Runtime.Register ("bc/org/bouncycastle/math/ec/DoubleAddMultiplier", DoNotGenerateAcw=true)]
	public class DoubleAddMultiplier : global::BC.Org.Bouncycastle.Math.EC.AbstractECMultiplier {

		/// <summary>
		/// Delegate cache for this class's a handler, separate from the base field of the same
		/// name.
		/// </summary>
		static Delegate? cb_a_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_;

		/// <summary>
		/// JNI handle of this Java class; it hides the base's class_ref.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points inherited calls at this class's table, so lookups resolve against
		/// DoubleAddMultiplier and not the abstract base.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class handle, read from this class's table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type bound to this Java class by _members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object, with ownership as given by transfer.
		/// </summary>
		protected DoubleAddMultiplier (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Same steps as the base constructor. Any subclass constructor that has already set a
		/// handle stops it early, so only one Java object is created per instance.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe DoubleAddMultiplier () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Creates the a callback delegate once and then returns the cached one.
		/// </summary>
		static Delegate GetA_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_Handler ()
		{
			if (cb_a_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_ == null)
				cb_a_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_A_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_);
			return cb_a_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_;
		}

		/// <summary>
		/// Called from Java: borrows the handles, runs the virtual A so a managed override can
		/// answer, and returns the result as a new local reference.
		/// </summary>
		static IntPtr n_A_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p, IntPtr native_k)
		{
			var __this = global::Java.Lang.Object.GetObject<global::BC.Org.Bouncycastle.Math.EC.DoubleAddMultiplier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p = global::Java.Lang.Object.GetObject<global::BC.Org.Bouncycastle.Math.EC.ECPoint> (native_p, JniHandleOwnership.DoNotTransfer);
			var k = global::Java.Lang.Object.GetObject<global::Java.Math.BigInteger> (native_k, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.A (p, k));
			return __ret;
		}

		/// <summary>
		/// Unlike the invoker in the base binding, this calls a virtually, so a Java subclass
		/// override is honoured. Null arguments become Java null, and KeepAlive holds p and k until
		/// the call returns.
		/// </summary>
		[global::Android.Runtime.Register ("a", "(Lbc/org/bouncycastle/math/ec/ECPoint;Ljava/math/BigInteger;)Lbc/org/bouncycastle/math/ec/ECPoint;", "GetA_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_Handler")]
		protected override unsafe global::BC.Org.Bouncycastle.Math.EC.ECPoint? A (global::BC.Org.Bouncycastle.Math.EC.ECPoint? p, global::Java.Math.BigInteger? k)
		{
			const string __id = "a.(Lbc/org/bouncycastle/math/ec/ECPoint;Ljava/math/BigInteger;)Lbc/org/bouncycastle/math/ec/ECPoint;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				__args [1] = new JniArgumentValue ((k == null) ? IntPtr.Zero : ((global::Java.Lang.Object) k).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::BC.Org.Bouncycastle.Math.EC.ECPoint> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p);
				GC.KeepAlive (k);
			}
		}

		/// <summary>
		/// Table naming this Java class, used by every call in this type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("bc/org/bouncycastle/math/ec/DoubleAddMultiplier", typeof (DoubleAddMultiplier));
	}
}
