/*
 * Wraps the Java class bc/org/bouncycastle/math/ec/ReferenceMultiplier so managed code can create
 * it and call its method a(ECPoint, BigInteger). Outgoing calls use the static _members table,
 * which finds Java members by name and JNI signature. Java calls come back in through n_A,
 * obtained by the runtime from the handler named in A's Register attribute. Argument references
 * are borrowed, and returned references are owned by new wrappers.
 */
using System;
using Android.Runtime;
using Java.Interop;


namespace BC.Org.Bouncycastle.Math.EC {

	// Metadata.xml XPath class reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ReferenceMultiplier']"
	[global::Android.Runtime.Register ("bc/org/bouncycastle/math/ec/ReferenceMultiplier", DoNotGenerateAcw=true)]
	public class ReferenceMultiplier : global::BC.Org.Bouncycastle.Math.EC.AbstractECMultiplier {

		/// <summary>
		/// Every JNI member lookup in this class resolves against this class path.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("bc/org/bouncycastle/math/ec/ReferenceMultiplier", typeof (ReferenceMultiplier));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
			Justification = "Subclasses marked as Preserve entirely.")]
		public override unsafe global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
			Justification = "Subclasses marked as Preserve entirely.")]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
			Justification = "Subclasses marked as Preserve entirely.")]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object. The transfer value says whether this wrapper owns the
		/// given reference.
		/// </summary>
		protected ReferenceMultiplier (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ReferenceMultiplier']/constructor[@name='ReferenceMultiplier' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ReferenceMultiplier () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An already attached Java object means nothing more needs creating.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The Java object for this.GetType() is allocated and bound to this wrapper before
				// the ()V constructor runs. Binding first lets the wrapper be found during
				// construction.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		static Delegate? cb_a_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback delegate once, on first request, and reuses it.
		/// </summary>
		static Delegate GetA_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_Handler ()
		{
			if (cb_a_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_ == null)
				cb_a_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_A_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_);
			return cb_a_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
			Justification = "Subclasses marked as Preserve entirely.")]
		static IntPtr n_A_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p, IntPtr native_k)
		{
			// Wraps the incoming handles without taking ownership, then calls the virtual A so any
			// managed override runs.
			var __this = global::Java.Lang.Object.GetObject<BC.Org.Bouncycastle.Math.EC.ReferenceMultiplier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p = global::Java.Lang.Object.GetObject<BC.Org.Bouncycastle.Math.EC.ECPoint> (native_p, JniHandleOwnership.DoNotTransfer)!;
			var k = global::Java.Lang.Object.GetObject<Java.Math.BigInteger> (native_k, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.A (p, k);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards both arguments to the Java method a and wraps its result.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
			Justification = "Subclasses marked as Preserve entirely.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ReferenceMultiplier']/method[@name='a' and count(parameter)=2 and parameter[1][@type='bc.org.bouncycastle.math.ec.ECPoint'] and parameter[2][@type='java.math.BigInteger']]"
		[Register ("a", "(Lbc/org/bouncycastle/math/ec/ECPoint;Ljava/math/BigInteger;)Lbc/org/bouncycastle/math/ec/ECPoint;", "GetA_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_Handler")]
		protected override unsafe global::BC.Org.Bouncycastle.Math.EC.ECPoint? A (global::BC.Org.Bouncycastle.Math.EC.ECPoint? p, global::Java.Math.BigInteger? k)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				// Null arguments are passed as zero handles.
				__args [1] = new JniArgumentValue ((k == null) ? IntPtr.Zero : ((global::Java.Lang.Object) k).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("a.(Lbc/org/bouncycastle/math/ec/ECPoint;Ljava/math/BigInteger;)Lbc/org/bouncycastle/math/ec/ECPoint;", this, __args);
				// The returned local reference is taken over by the new wrapper.
				return global::Java.Lang.Object.GetObject<BC.Org.Bouncycastle.Math.EC.ECPoint> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p);
				// Both arguments stay reachable until the JNI call has finished with their
				// handles.
				global::System.GC.KeepAlive (k);
			}
		}

	}
}
