// Stand-in for Java.Lang.Exception (Mono.Android).
using System;
using Android.Runtime;

namespace Java.Lang;

[Register("java/lang/Exception", DoNotGenerateAcw = true)]
public partial class Exception : Throwable
{
	public Exception()
	{
	}

	public Exception(string? message) : base(message)
	{
	}

	public Exception(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
	{
	}
}
