// Stand-in for Android.Runtime.JValue (Mono.Android): one argument of a JNIEnv call (a jvalue).
using System;
using System.Runtime.InteropServices;

namespace Android.Runtime;

[StructLayout(LayoutKind.Explicit)]
public struct JValue
{
	[FieldOffset(0)] readonly long j;
	[FieldOffset(0)] readonly IntPtr l;
	[FieldOffset(0)] readonly int i;
	[FieldOffset(0)] readonly bool z;

	public JValue(IntPtr value) => l = value;
	public JValue(int value) => i = value;
	public JValue(long value) => j = value;
	public JValue(bool value) => z = value;
	public JValue(IJavaObject? value) => l = value == null ? IntPtr.Zero : value.Handle;
}
