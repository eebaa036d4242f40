// Stand-in for Java.Math.BigInteger (Mono.Android): java.math.BigInteger, as a parameter type.
using System;
using Android.Runtime;

namespace Java.Math;

[Register("java/math/BigInteger", DoNotGenerateAcw = true)]
public partial class BigInteger : Java.Lang.Object
{
	protected BigInteger(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
	{
	}
}
