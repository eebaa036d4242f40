using Android.Runtime;

namespace BC.Org.Bouncycastle.Math.EC {
	// Metadata.xml XPath interface reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/interface[@name='ECPointMap']"
	[Register ("bc/org/bouncycastle/math/ec/ECPointMap", "", "BC.Org.Bouncycastle.Math.EC.IECPointMapInvoker")]
	public interface IECPointMap : global::Android.Runtime.IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/interface[@name='ECPointMap']/method[@name='map' and count(parameter)=1 and parameter[1][@type='org.bouncycastle.math.ec.ECPoint']]"
		[Register ("map", "(Lbc/org/bouncycastle/math/ec/ECPoint;)Lbc/org/bouncycastle/math/ec/ECPoint;", "GetMap_Lbc_org_bouncycastle_math_ec_ECPoint_Handler:BC.Org.Bouncycastle.Math.EC.IECPointMapInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		global::BC.Org.Bouncycastle.Math.EC.ECPoint Map (global::BC.Org.Bouncycastle.Math.EC.ECPoint p0);

	}
}
