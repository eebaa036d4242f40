/*
 * Supplies a concrete managed wrapper for Java objects of the abstract class
 * bc/org/bouncycastle/math/ec/ECCurve. It lets a Java instance be used through the abstract
 * managed ECCurve API even when its actual subclass has no managed binding. Every member builds a
 * JNI name-and-descriptor key, packs its arguments into a stack-allocated JniArgumentValue array,
 * and dispatches through the shared _members table with an InvokeAbstract call. That call resolves
 * the method on the Java object's real class. Object results are wrapped with GetObject, which
 * takes over the returned local reference, and finally blocks keep the managed argument wrappers
 * alive until the Java call returns.
 */
using System;
using System.Runtime.CompilerServices;

using Android.Runtime;
using Java.Interop;

namespace BC.Org.Bouncycastle.Math.EC {
	// Metadata.xml XPath class reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ECCurve']"
	[global::Android.Runtime.Register ("bc/org/bouncycastle/math/ec/ECCurve", DoNotGenerateAcw=true)]
	internal class ECCurveInvoker : global::BC.Org.Bouncycastle.Math.EC.ECCurve {
		/// <summary>
		/// Shared by all instances. It resolves and caches method IDs against the Java class named
		/// here and records ECCurveInvoker as the managed peer type, which ThresholdType returns.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("bc/org/bouncycastle/math/ec/ECCurve", typeof (ECCurveInvoker));

		/// <summary>
		/// Wraps an existing Java object handle rather than creating one. Transfer says whether
		/// this wrapper takes ownership of the passed reference or only borrows it.
		/// </summary>
		public ECCurveInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returning this invoker's own table makes member lookups from the base class resolve
			// against the Java ECCurve class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Reports the same managed peer type that was given to _members when the table was
			// built.
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ECCurve']/method[@name='getFieldSize' and count(parameter)=0]"
		public override unsafe int FieldSize {
			[Register ("getFieldSize", "()I", "GetGetFieldSizeHandler")]
			get {
				const string __id = "getFieldSize.()I";
			try {
					// The abstract-method invoke makes a virtual call, so the override in the Java
					// object's concrete subclass is the code that runs.
					var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ECCurve']/method[@name='getInfinity' and count(parameter)=0]"
		public override unsafe global::BC.Org.Bouncycastle.Math.EC.ECPoint Infinity {
			[Register ("getInfinity", "()Lbc/org/bouncycastle/math/ec/ECPoint;", "GetGetInfinityHandler")]
			get {
				const string __id = "getInfinity.()Lbc/org/bouncycastle/math/ec/ECPoint;";
			try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// TransferLocalRef hands the returned local reference to the managed wrapper,
					// which is why no DeleteLocalRef appears here.
					return global::Java.Lang.Object.GetObject<global::BC.Org.Bouncycastle.Math.EC.ECPoint> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ECCurve']/method[@name='a' and count(parameter)=0]"
		[Register ("a", "()Lbc/org/bouncycastle/math/ec/ECCurve;", "GetAHandler")]
		protected override unsafe global::BC.Org.Bouncycastle.Math.EC.ECCurve A ()
		{
			// The descriptor takes no arguments and returns an ECCurve reference, which is wrapped
			// the same way as Infinity.
			const string __id = "a.()Lbc/org/bouncycastle/math/ec/ECCurve;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::BC.Org.Bouncycastle.Math.EC.ECCurve> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ECCurve']/method[@name='a' and count(parameter)=4 and parameter[1][@type='bc.org.bouncycastle.math.ec.ECFieldElement'] and parameter[2][@type='bc.org.bouncycastle.math.ec.ECFieldElement'] and parameter[3][@type='bc.org.bouncycastle.math.ec.ECFieldElement[]'] and parameter[4][@type='boolean']]"
		[Register ("a", "(Lbc/org/bouncycastle/math/ec/ECFieldElement;Lbc/org/bouncycastle/math/ec/ECFieldElement;[Lbc/org/bouncycastle/math/ec/ECFieldElement;Z)Lbc/org/bouncycastle/math/ec/ECPoint;", "GetA_Lbc_org_bouncycastle_math_ec_ECFieldElement_Lbc_org_bouncycastle_math_ec_ECFieldElement_arrayLbc_org_bouncycastle_math_ec_ECFieldElement_ZHandler")]
		protected override unsafe global::BC.Org.Bouncycastle.Math.EC.ECPoint A (global::BC.Org.Bouncycastle.Math.EC.ECFieldElement? p0, global::BC.Org.Bouncycastle.Math.EC.ECFieldElement? p1, global::BC.Org.Bouncycastle.Math.EC.ECFieldElement?[]? p2, bool p3)
		{
			// JNI accepts only Java references, so the managed array is first marshalled into a
			// new Java array. The local reference held in __a2 is released in the finally block.
			var __a2 = global::Android.Runtime.JNIEnv.NewArray (p2);
			const string __id = "a.(Lbc/org/bouncycastle/math/ec/ECFieldElement;Lbc/org/bouncycastle/math/ec/ECFieldElement;[Lbc/org/bouncycastle/math/ec/ECFieldElement;Z)Lbc/org/bouncycastle/math/ec/ECPoint;";
			try {
				// The four slots match the four descriptor parameters in order: two field
				// elements, the element array, then Z for the bool.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// A null wrapper is sent as a null Java reference (IntPtr.Zero) instead of reading
				// Handle from null.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (((global::Java.Lang.Object?) p1) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (__a2);
				__args [3] = new JniArgumentValue (p3);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::BC.Org.Bouncycastle.Math.EC.ECPoint> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// This runs even if the Java call throws. Any element changes the Java side made
				// are copied back into p2 before the local reference is deleted, so the caller
				// sees them. When no array was passed, both steps are skipped.
				if (p2 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (__a2, p2);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__a2);
				}
				// Keeps each wrapper reachable until the call has returned. Otherwise the
				// collector could finalize it mid-call and release the handle that was passed to
				// Java.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
				GC.KeepAlive (p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ECCurve']/method[@name='a' and count(parameter)=3 and parameter[1][@type='bc.org.bouncycastle.math.ec.ECFieldElement'] and parameter[2][@type='bc.org.bouncycastle.math.ec.ECFieldElement'] and parameter[3][@type='boolean']]"
		[Register ("a", "(Lbc/org/bouncycastle/math/ec/ECFieldElement;Lbc/org/bouncycastle/math/ec/ECFieldElement;Z)Lbc/org/bouncycastle/math/ec/ECPoint;", "GetA_Lbc_org_bouncycastle_math_ec_ECFieldElement_Lbc_org_bouncycastle_math_ec_ECFieldElement_ZHandler")]
		protected override unsafe global::BC.Org.Bouncycastle.Math.EC.ECPoint A (global::BC.Org.Bouncycastle.Math.EC.ECFieldElement? p0, global::BC.Org.Bouncycastle.Math.EC.ECFieldElement? p1, bool p2)
		{
			const string __id = "a.(Lbc/org/bouncycastle/math/ec/ECFieldElement;Lbc/org/bouncycastle/math/ec/ECFieldElement;Z)Lbc/org/bouncycastle/math/ec/ECPoint;";
			try {
				// Three slots follow the descriptor order: two element references, then Z for the
				// bool. No array marshalling is needed in this overload.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (((global::Java.Lang.Object?) p1) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::BC.Org.Bouncycastle.Math.EC.ECPoint> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ECCurve']/method[@name='a' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.math.BigInteger']]"
		[Register ("a", "(ILjava/math/BigInteger;)Lbc/org/bouncycastle/math/ec/ECPoint;", "GetA_ILjava_math_BigInteger_Handler")]
		protected override unsafe global::BC.Org.Bouncycastle.Math.EC.ECPoint? A (int p0, global::Java.Math.BigInteger? p1)
		{
			const string __id = "a.(ILjava/math/BigInteger;)Lbc/org/bouncycastle/math/ec/ECPoint;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The int is passed by value, so only the BigInteger wrapper needs GC.KeepAlive
				// below.
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (((global::Java.Lang.Object?) p1) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::BC.Org.Bouncycastle.Math.EC.ECPoint> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ECCurve']/method[@name='fromBigInteger' and count(parameter)=1 and parameter[1][@type='java.math.BigInteger']]"
		[Register ("fromBigInteger", "(Ljava/math/BigInteger;)Lbc/org/bouncycastle/math/ec/ECFieldElement;", "GetFromBigInteger_Ljava_math_BigInteger_Handler")]
		public override unsafe global::BC.Org.Bouncycastle.Math.EC.ECFieldElement? FromBigInteger (global::Java.Math.BigInteger? p0)
		{
			// Same pattern with one BigInteger argument. The result is declared nullable, so
			// callers must handle a null field element.
			const string __id = "fromBigInteger.(Ljava/math/BigInteger;)Lbc/org/bouncycastle/math/ec/ECFieldElement;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::BC.Org.Bouncycastle.Math.EC.ECFieldElement> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ECCurve']/method[@name='isValidFieldElement' and count(parameter)=1 and parameter[1][@type='java.math.BigInteger']]"
		[Register ("isValidFieldElement", "(Ljava/math/BigInteger;)Z", "GetIsValidFieldElement_Ljava_math_BigInteger_Handler")]
		public override unsafe bool IsValidFieldElement (global::Java.Math.BigInteger? p0)
		{
			const string __id = "isValidFieldElement.(Ljava/math/BigInteger;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The boolean result comes back as a managed bool, so there is no reference to
				// wrap or free. The finally block only keeps the argument alive.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}

	}
}
