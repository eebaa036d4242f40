/*
 * Exposes the Java class bc/org/bouncycastle/math/ec/MixedNafR2LMultiplier to managed code as a
 * wrapper around a JNI object reference. The constructors, the B property and both A overloads
 * reach Java through the static _members table. That table looks up each Java member by name and
 * JNI signature. The static n_A callbacks go the other way: the handler getters named in the
 * Register attributes supply them, so Java calls to a can reach a managed override. A null
 * argument crosses as a zero handle, and returned local references are taken over by new managed
 * wrappers.
 */
using System;
using Android.Runtime;
using Java.Interop;


namespace BC.Org.Bouncycastle.Math.EC {

	// Metadata.xml XPath class reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='MixedNafR2LMultiplier']"
	[global::Android.Runtime.Register ("bc/org/bouncycastle/math/ec/MixedNafR2LMultiplier", DoNotGenerateAcw=true)]
	public class MixedNafR2LMultiplier : global::BC.Org.Bouncycastle.Math.EC.AbstractECMultiplier {
		// Metadata.xml XPath field reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='MixedNafR2LMultiplier']/field[@name='b']"
		[Register ("b")]
		protected int B {
			// Reads the Java int field b (the ".I" suffix is the JNI descriptor for int) over JNI
			// on every access. No managed copy exists, so the value is never stale.
			get {
				return _members.InstanceFields.GetInt32Value ("b.I", this);
			}
			set {
				// Writes straight into the Java object, so Java code that reads b sees the new
				// value at once.
				_members.InstanceFields.SetValue ("b.I", this, value);
			}
		}

		/// <summary>
		/// One member table per class, holding the Java class path and the managed type. Lookups
		/// are keyed by strings such as "b.I", so a key that doesn't match the Java class fails
		/// only at run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("bc/org/bouncycastle/math/ec/MixedNafR2LMultiplier", typeof (MixedNafR2LMultiplier));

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

		/// <summary>
		/// The threshold class and type come from the same table as every other member, so this
		/// binding level and the Java class it names always agree.
		/// </summary>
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
		/// Wraps an existing Java object. With TransferLocalRef the wrapper takes over the given
		/// reference; with DoNotTransfer the reference stays with the caller. Use this form when a
		/// Java object of this class reaches managed code.
		/// </summary>
		protected MixedNafR2LMultiplier (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='MixedNafR2LMultiplier']/constructor[@name='MixedNafR2LMultiplier' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MixedNafR2LMultiplier () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes a zero handle, so Handle is nonzero here only if a Java object
			// was already attached during construction. In that case no second object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creation runs in two steps. StartCreateInstance allocates the Java object for
				// this.GetType(), and SetHandle binds it to this wrapper, taking over the local
				// reference. Only then does FinishCreateInstance run the ()V constructor, so a
				// callback made during construction already finds the wrapper bound.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='MixedNafR2LMultiplier']/constructor[@name='MixedNafR2LMultiplier' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register (".ctor", "(II)V", "")]
		public unsafe MixedNafR2LMultiplier (int additionCoord, int doublingCoord) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The slots must follow the (II)V signature order, additionCoord then
				// doublingCoord. Swapping them still compiles but hands each value to the other
				// Java parameter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (additionCoord);
				__args [1] = new JniArgumentValue (doublingCoord);
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("(II)V", this.GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(II)V", this, __args);
			} finally {
			}
		}

		static Delegate? cb_a_Lbc_org_bouncycastle_math_ec_ECCurve_I;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on A(ECCurve, int) names this getter. It builds the JNI callback
		/// delegate on first request and caches it in the field above.
		/// </summary>
		static Delegate GetA_Lbc_org_bouncycastle_math_ec_ECCurve_IHandler ()
		{
			if (cb_a_Lbc_org_bouncycastle_math_ec_ECCurve_I == null)
				cb_a_Lbc_org_bouncycastle_math_ec_ECCurve_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_A_Lbc_org_bouncycastle_math_ec_ECCurve_I);
			return cb_a_Lbc_org_bouncycastle_math_ec_ECCurve_I;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
			Justification = "Subclasses marked as Preserve entirely.")]
		static IntPtr n_A_Lbc_org_bouncycastle_math_ec_ECCurve_I (IntPtr jnienv, IntPtr native__this, IntPtr native_c, int coord)
		{
			// Java passes in raw handles, and they are wrapped with DoNotTransfer so the caller's
			// references are not freed here. Calling the virtual A then runs a managed override if
			// one exists.
			var __this = global::Java.Lang.Object.GetObject<BC.Org.Bouncycastle.Math.EC.MixedNafR2LMultiplier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var c = global::Java.Lang.Object.GetObject<BC.Org.Bouncycastle.Math.EC.ECCurve> (native_c, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.A (c, coord);
			// The result returns to Java as a fresh local reference; a null result becomes a zero
			// handle.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
			Justification = "Subclasses marked as Preserve entirely.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='MixedNafR2LMultiplier']/method[@name='a' and count(parameter)=2 and parameter[1][@type='bc.org.bouncycastle.math.ec.ECCurve'] and parameter[2][@type='int']]"
		[Register ("a", "(Lbc/org/bouncycastle/math/ec/ECCurve;I)Lbc/org/bouncycastle/math/ec/ECCurve;", "GetA_Lbc_org_bouncycastle_math_ec_ECCurve_IHandler")]
		protected virtual unsafe global::BC.Org.Bouncycastle.Math.EC.ECCurve? A (global::BC.Org.Bouncycastle.Math.EC.ECCurve? c, int coord)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((c == null) ? IntPtr.Zero : ((global::Java.Lang.Object) c).Handle);
				__args [1] = new JniArgumentValue (coord);
				// The key is the method name plus its full JNI descriptor, which picks this
				// overload of a out of the two Java methods with that name.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("a.(Lbc/org/bouncycastle/math/ec/ECCurve;I)Lbc/org/bouncycastle/math/ec/ECCurve;", this, __args);
				// TransferLocalRef lets the new wrapper own and free the returned local reference;
				// a zero handle yields null.
				return global::Java.Lang.Object.GetObject<BC.Org.Bouncycastle.Math.EC.ECCurve> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps c reachable until the JNI call returns, while only its raw handle is in
				// use.
				global::System.GC.KeepAlive (c);
			}
		}

		static Delegate? cb_a_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_;
#pragma warning disable 0169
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
			var __this = global::Java.Lang.Object.GetObject<BC.Org.Bouncycastle.Math.EC.MixedNafR2LMultiplier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p = global::Java.Lang.Object.GetObject<BC.Org.Bouncycastle.Math.EC.ECPoint> (native_p, JniHandleOwnership.DoNotTransfer)!;
			var k = global::Java.Lang.Object.GetObject<Java.Math.BigInteger> (native_k, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.A (p, k);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same forwarding pattern as the curve overload, but for a point and a BigInteger. It
		/// overrides the base class member, so calls typed as the base class arrive here.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
			Justification = "Subclasses marked as Preserve entirely.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='MixedNafR2LMultiplier']/method[@name='a' and count(parameter)=2 and parameter[1][@type='bc.org.bouncycastle.math.ec.ECPoint'] and parameter[2][@type='java.math.BigInteger']]"
		[Register ("a", "(Lbc/org/bouncycastle/math/ec/ECPoint;Ljava/math/BigInteger;)Lbc/org/bouncycastle/math/ec/ECPoint;", "GetA_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_Handler")]
		protected override unsafe global::BC.Org.Bouncycastle.Math.EC.ECPoint? A (global::BC.Org.Bouncycastle.Math.EC.ECPoint? p, global::Java.Math.BigInteger? k)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				__args [1] = new JniArgumentValue ((k == null) ? IntPtr.Zero : ((global::Java.Lang.Object) k).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("a.(Lbc/org/bouncycastle/math/ec/ECPoint;Ljava/math/BigInteger;)Lbc/org/bouncycastle/math/ec/ECPoint;", this, __args);
				return global::Java.Lang.Object.GetObject<BC.Org.Bouncycastle.Math.EC.ECPoint> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p);
				global::System.GC.KeepAlive (k);
			}
		}

	}
}
