/*
 * Wraps an abstract Java elliptic-curve class so that managed code can hold it and call it through
 * JNI. One static peer-members table, keyed by the Java class name and this managed type, backs
 * the handle and type overrides. Each abstract member carries a registration giving the Java
 * method name, its JNI signature and a connector name, so a managed subclass must implement every
 * one of them. An instance always wraps a Java reference that already exists and is handed to the
 * protected constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace BC.Org.Bouncycastle.Math.EC {

	// Metadata.xml XPath class reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ECCurve']"
	[global::Android.Runtime.Register ("bc/org/bouncycastle/math/ec/ECCurve", DoNotGenerateAcw=true)]
	public abstract partial class ECCurve : global::Java.Lang.Object {

		/// <summary>
		/// Built once for the type and shared by every instance; it resolves the Java class from
		/// the given name and pairs it with ECCurve, so a wrong name here breaks every member that
		/// reads the table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("bc/org/bouncycastle/math/ec/ECCurve", typeof (ECCurve));

		/// <summary>
		/// The new modifier hides the base class's member of the same name, so code that names
		/// ECCurve gets this class's handle and not the one for Java's Object.
		/// </summary>
		internal static new IntPtr class_ref {
			// No handle is stored in the class; each read goes back to the table's resolved Java
			// type.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returning this type's own table makes member lookups made through the base class resolve
		/// against the curve class rather than against Java's Object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This property and the managed type below both read the same table, so they always
		/// describe the same Java class and managed class pair.
		/// </summary>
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
		/// The transfer value tells the base constructor who owns the passed reference once the
		/// wrapper holds it.
		/// </summary>
		protected ECCurve (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// With no body, the getter must come from a subclass; the connector name in the
		/// registration is what links the Java getter to that override.
		/// </summary>
		public abstract int FieldSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ECCurve']/method[@name='getFieldSize' and count(parameter)=0]"
			[Register ("getFieldSize", "()I", "GetGetFieldSizeHandler")] get;
		}

		/// <summary>
		/// Declared without a nullable mark, unlike FromBigInteger's result, so callers are not
		/// warned about a null point here.
		/// </summary>
		public abstract global::BC.Org.Bouncycastle.Math.EC.ECPoint Infinity {
			// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ECCurve']/method[@name='getInfinity' and count(parameter)=0]"
			[Register ("getInfinity", "()Lbc/org/bouncycastle/math/ec/ECPoint;", "GetGetInfinityHandler")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ECCurve']/method[@name='a' and count(parameter)=0]"
		[Register ("a", "()Lbc/org/bouncycastle/math/ec/ECCurve;", "GetAHandler")]
		protected abstract global::BC.Org.Bouncycastle.Math.EC.ECCurve A ();

		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ECCurve']/method[@name='a' and count(parameter)=4]"
		[Register ("a", "(Lbc/org/bouncycastle/math/ec/ECFieldElement;Lbc/org/bouncycastle/math/ec/ECFieldElement;[Lbc/org/bouncycastle/math/ec/ECFieldElement;Z)Lbc/org/bouncycastle/math/ec/ECPoint;", "GetA_Lbc_org_bouncycastle_math_ec_ECFieldElement_Lbc_org_bouncycastle_math_ec_ECFieldElement_arrayLbc_org_bouncycastle_math_ec_ECFieldElement_ZHandler")]
		protected abstract global::BC.Org.Bouncycastle.Math.EC.ECPoint A (global::BC.Org.Bouncycastle.Math.EC.ECFieldElement? p0, global::BC.Org.Bouncycastle.Math.EC.ECFieldElement? p1, global::BC.Org.Bouncycastle.Math.EC.ECFieldElement?[]? p2, bool p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ECCurve']/method[@name='a' and count(parameter)=3]"
		[Register ("a", "(Lbc/org/bouncycastle/math/ec/ECFieldElement;Lbc/org/bouncycastle/math/ec/ECFieldElement;Z)Lbc/org/bouncycastle/math/ec/ECPoint;", "GetA_Lbc_org_bouncycastle_math_ec_ECFieldElement_Lbc_org_bouncycastle_math_ec_ECFieldElement_ZHandler")]
		protected abstract global::BC.Org.Bouncycastle.Math.EC.ECPoint A (global::BC.Org.Bouncycastle.Math.EC.ECFieldElement? p0, global::BC.Org.Bouncycastle.Math.EC.ECFieldElement? p1, bool p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ECCurve']/method[@name='a' and count(parameter)=2]"
		[Register ("a", "(ILjava/math/BigInteger;)Lbc/org/bouncycastle/math/ec/ECPoint;", "GetA_ILjava_math_BigInteger_Handler")]
		protected abstract global::BC.Org.Bouncycastle.Math.EC.ECPoint? A (int p0, global::Java.Math.BigInteger? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ECCurve']/method[@name='fromBigInteger' and count(parameter)=1]"
		[Register ("fromBigInteger", "(Ljava/math/BigInteger;)Lbc/org/bouncycastle/math/ec/ECFieldElement;", "GetFromBigInteger_Ljava_math_BigInteger_Handler")]
		public abstract global::BC.Org.Bouncycastle.Math.EC.ECFieldElement? FromBigInteger (global::Java.Math.BigInteger? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/class[@name='ECCurve']/method[@name='isValidFieldElement' and count(parameter)=1]"
		[Register ("isValidFieldElement", "(Ljava/math/BigInteger;)Z", "GetIsValidFieldElement_Ljava_math_BigInteger_Handler")]
		public abstract bool IsValidFieldElement (global::Java.Math.BigInteger? p0);
	}
}
