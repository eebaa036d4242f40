// Stand-in for Android.Runtime.CharSequence (Mono.Android): a java.lang.CharSequence argument from managed code.
using System;
using Java.Lang;
using Jni;

namespace Android.Runtime;

public static class CharSequence
{
	public static IntPtr ToLocalJniHandle(ICharSequence? value) => value == null ? IntPtr.Zero : JavaVM.NewRef(value.ToString());
}
