/*
 * Exposes a Java interface to C# through Android bindings. Each Register attribute ties a member
 * to a Java method name and JNI signature, and names a handler on IECEndomorphismInvoker in this
 * assembly, which dispatches the calls.
 */
using Android.Runtime;

namespace BC.Org.Bouncycastle.Math.EC.Endo {
	// Metadata.xml XPath interface reference: path="/api/package[@name='bc.org.bouncycastle.math.ec.endo']/interface[@name='ECEndomorphism']"
	[Register ("bc/org/bouncycastle/math/ec/endo/ECEndomorphism", "", "BC.Org.Bouncycastle.Math.EC.Endo.IECEndomorphismInvoker")]
	public interface IECEndomorphism : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// Bound to the no-argument Java getter hasEfficientPointMap; the "()Z" signature means it
		/// returns a Java boolean.
		/// </summary>
		bool HasEfficientPointMap {
			// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec.endo']/interface[@name='ECEndomorphism']/method[@name='hasEfficientPointMap' and count(parameter)=0]"
			[Register ("hasEfficientPointMap", "()Z", "GetHasEfficientPointMapHandler:BC.Org.Bouncycastle.Math.EC.Endo.IECEndomorphismInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec.endo']/interface[@name='ECEndomorphism']/method[@name='getPointMap' and count(parameter)=0]"
		global::BC.Org.Bouncycastle.Math.EC.IECPointMap PointMap {
			// The return type in this JNI signature must stay the same Java type that IECPointMap
			// registers.
			[Register ("getPointMap", "()Lbc/org/bouncycastle/math/ec/ECPointMap;", "GetGetPointMapHandler:BC.Org.Bouncycastle.Math.EC.Endo.IECEndomorphismInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")] get;
		}

	}
}
