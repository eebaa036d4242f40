using Android.Runtime;

namespace BC.Org.Bouncycastle.Math.EC {
	// Metadata.xml XPath interface reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/interface[@name='ECMultiplier']"
	[Register ("bc/org/bouncycastle/math/ec/ECMultiplier", "", "BC.Org.Bouncycastle.Math.EC.IECMultiplierInvoker")]
	public interface IECMultiplier : global::Android.Runtime.IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec']/interface[@name='ECMultiplier']/method[@name='multiply' and count(parameter)=2 and parameter[1][@type='org.bouncycastle.math.ec.ECPoint'] and parameter[2][@type='java.math.BigInteger']]"
		[Register ("multiply", "(Lbc/org/bouncycastle/math/ec/ECPoint;Ljava/math/BigInteger;)Lbc/org/bouncycastle/math/ec/ECPoint;", "GetMultiply_Lbc_org_bouncycastle_math_ec_ECPoint_Ljava_math_BigInteger_Handler:BC.Org.Bouncycastle.Math.EC.IECMultiplierInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		global::BC.Org.Bouncycastle.Math.EC.ECPoint Multiply (global::BC.Org.Bouncycastle.Math.EC.ECPoint p0, global::Java.Math.BigInteger p1);

	}
}
