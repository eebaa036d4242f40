using Android.Runtime;

namespace BC.Org.Bouncycastle.Math.EC.Endo {
	// Metadata.xml XPath interface reference: path="/api/package[@name='bc.org.bouncycastle.math.ec.endo']/interface[@name='GLVEndomorphism']"
	[Register ("bc/org/bouncycastle/math/ec/endo/GLVEndomorphism", "", "BC.Org.Bouncycastle.Math.EC.Endo.IGLVEndomorphismInvoker")]
	public interface IGLVEndomorphism : global::BC.Org.Bouncycastle.Math.EC.Endo.IECEndomorphism {
		// Metadata.xml XPath method reference: path="/api/package[@name='bc.org.bouncycastle.math.ec.endo']/interface[@name='GLVEndomorphism']/method[@name='decomposeScalar' and count(parameter)=1 and parameter[1][@type='java.math.BigInteger']]"
		[Register ("decomposeScalar", "(Ljava/math/BigInteger;)[Ljava/math/BigInteger;", "GetDecomposeScalar_Ljava_math_BigInteger_Handler:BC.Org.Bouncycastle.Math.EC.Endo.IGLVEndomorphismInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		global::Java.Math.BigInteger[] DecomposeScalar (global::Java.Math.BigInteger p0);

	}
}
