/*
 * Binds the Java class AbstractECMultiplier to .NET, so managed code can call its multiply method
 * and Java can call back into managed overrides. Calls from .NET go out through the static
 * _members table, which names the Java class and looks up methods by their JNI signatures. Calls
 * from Java come in through the Get...Handler methods. Each handler builds and caches a delegate
 * to an n_ method, which turns the raw handles back into managed objects and runs the managed
 * virtual method. AbstractECMultiplierInvoker is the concrete type used when a Java instance of
 * this abstract class reaches .NET with no managed subclass, and it forwards A to Java.
 */
using System;
using Android.Runtime;
using Java.Interop;


namespace BC.Org.Bouncycastle.Math.EC {
	[global::Android.Runtime.Register ("bc/org/bouncycastle/math/ec/AbstractECMultiplier", DoNotGenerateAcw=true)]
	public abstract class AbstractECMultiplier : global::Java.Lang.Object, global::BC.Org.Bouncycastle.Math.EC.IECMultiplier {

		/// <summary>
		/// Cached delegates for the two callbacks: each stays null until its handler is first asked
		/// for it, then the same delegate is returned on every later request.
		/// </summary>
		static Delegate? cb_a_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_;
		static Delegate? cb_multiply_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_;

		/// <summary>
		/// The attribute binds A to the Java method a with the given JNI signature, and names the
		/// handler that supplies the callback for managed overrides.
		/// </summary>
		[global::Android.Runtime.Register ("a", "(Lbc/org/bouncycastle/math/ec/ECPoint;Ljava/math/BigInteger;)Lbc/org/bouncycastle/math/ec/ECPoint;", "GetA_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_Handler")]
		protected abstract global::BC.Org.Bouncycastle.Math.EC.ECPoint? A(global::BC.Org.Bouncycastle.Math.EC.ECPoint? p0, global::Java.Math.BigInteger? p1);

		/// <summary>
		/// Raw JNI handle of the Java class, read from _members; it hides the member of the same
		/// name on the base type.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns this type's table, so inherited Java.Lang.Object calls look up methods on this
		/// Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Exposes the Java class handle from _members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Exposes the managed type that _members binds to the Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer tells whether this wrapper takes over the passed
		/// reference.
		/// </summary>
		protected AbstractECMultiplier (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// If a subclass constructor has already set a handle, nothing more is done. Otherwise a
		/// Java object is allocated for GetType(), its local reference is handed to SetHandle, and
		/// then FinishCreateInstance runs the no-argument Java constructor on this. The handle must
		/// be set before that last step, because FinishCreateInstance is given this.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe AbstractECMultiplier () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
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
		/// Builds the callback delegate for a on first use and reuses it after that.
		/// </summary>
		static Delegate GetA_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_Handler ()
		{
			if (cb_a_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_ == null)
				cb_a_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_A_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_);
			return cb_a_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_;
		}

		/// <summary>
		/// Entry point from Java for a: the handles are borrowed (DoNotTransfer) because Java still
		/// owns them. A is virtual, so a managed override runs, and its result goes back to Java as
		/// a new local reference.
		/// </summary>
		static IntPtr n_A_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::BC.Org.Bouncycastle.Math.EC.AbstractECMultiplier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::BC.Org.Bouncycastle.Math.EC.ECPoint> (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::Java.Math.BigInteger> (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.A (p0, p1));
			return __ret;
		}

		/// <summary>
		/// Builds the callback delegate for multiply on first use and reuses it after that.
		/// </summary>
		static Delegate GetMultiply_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_Handler ()
		{
			if (cb_multiply_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_ == null)
				cb_multiply_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Multiply_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_);
			return cb_multiply_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_;
		}

		/// <summary>
		/// Same path as n_A, but it runs Multiply, so a managed override of Multiply answers Java's
		/// call.
		/// </summary>
		static IntPtr n_Multiply_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p, IntPtr native_k)
		{
			var __this = global::Java.Lang.Object.GetObject<global::BC.Org.Bouncycastle.Math.EC.AbstractECMultiplier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p = global::Java.Lang.Object.GetObject<global::BC.Org.Bouncycastle.Math.EC.ECPoint> (native_p, JniHandleOwnership.DoNotTransfer);
			var k = global::Java.Lang.Object.GetObject<global::Java.Math.BigInteger> (native_k, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Multiply (p, k));
			return __ret;
		}

		/// <summary>
		/// Calls Java multiply virtually, so a Java subclass's override runs. A null p or k is
		/// passed as a zero handle, which is Java null. The returned local reference is taken over
		/// by the managed wrapper. KeepAlive in finally keeps p and k reachable until the Java call
		/// is over, even when it throws.
		/// </summary>
		[global::Android.Runtime.Register ("multiply", "(Lbc/org/bouncycastle/math/ec/ECPoint;Ljava/math/BigInteger;)Lbc/org/bouncycastle/math/ec/ECPoint;", "GetMultiply_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_Handler")]
		public virtual unsafe global::BC.Org.Bouncycastle.Math.EC.ECPoint? Multiply (global::BC.Org.Bouncycastle.Math.EC.ECPoint? p, global::Java.Math.BigInteger? k)
		{
			const string __id = "multiply.(Lbc/org/bouncycastle/math/ec/ECPoint;Ljava/math/BigInteger;)Lbc/org/bouncycastle/math/ec/ECPoint;";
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
		/// Static per-type table that names the Java class and maps JNI signatures to method IDs
		/// for all calls above.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("bc/org/bouncycastle/math/ec/AbstractECMultiplier", typeof (AbstractECMultiplier));
	}

	[global::Android.Runtime.Register ("bc/org/bouncycastle/math/ec/AbstractECMultiplier", DoNotGenerateAcw=true)]
	internal class AbstractECMultiplierInvoker : AbstractECMultiplier {

		public AbstractECMultiplierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {
		}

		/// <summary>
		/// Own table whose managed peer type is the invoker, kept separate from the base's.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("bc/org/bouncycastle/math/ec/AbstractECMultiplier", typeof (AbstractECMultiplierInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members!; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members!.ManagedPeerType; }
		}

		/// <summary>
		/// Forwards A to the Java implementation of a through InvokeAbstractObjectMethod, with the
		/// same null and KeepAlive handling as Multiply.
		/// </summary>
		[global::Android.Runtime.Register ("a", "(Lbc/org/bouncycastle/math/ec/ECPoint;Ljava/math/BigInteger;)Lbc/org/bouncycastle/math/ec/ECPoint;", "GetA_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_Handler")]
		protected override unsafe global::BC.Org.Bouncycastle.Math.EC.ECPoint? A (global::BC.Org.Bouncycastle.Math.EC.ECPoint? p0, global::Java.Math.BigInteger? p1)
		{
			const string __id = "a.(Lbc/org/bouncycastle/math/ec/ECPoint;Ljava/math/BigInteger;)Lbc/org/bouncycastle/math/ec/ECPoint;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::BC.Org.Bouncycastle.Math.EC.ECPoint> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

	}
}
