// Stand-in for Java.Interop's JniArgumentValue (Mono.Android): one argument of a JNI call (a jvalue).
using System;
using System.Runtime.InteropServices;

namespace Java.Interop;

[StructLayout(LayoutKind.Explicit)]
public struct JniArgumentValue
{
	[FieldOffset(0)] internal bool z;
	[FieldOffset(0)] internal sbyte b;
	[FieldOffset(0)] internal char c;
	[FieldOffset(0)] internal short s;
	[FieldOffset(0)] internal int i;
	[FieldOffset(0)] internal long j;
	[FieldOffset(0)] internal float f;
	[FieldOffset(0)] internal double d;
	[FieldOffset(0)] internal IntPtr l;

	public JniArgumentValue(bool value) => z = value;
	public JniArgumentValue(sbyte value) => b = value;
	public JniArgumentValue(char value) => c = value;
	public JniArgumentValue(short value) => s = value;
	public JniArgumentValue(int value) => i = value;
	public JniArgumentValue(long value) => j = value;
	public JniArgumentValue(float value) => f = value;
	public JniArgumentValue(double value) => d = value;
	public JniArgumentValue(IntPtr value) => l = value;
	public JniArgumentValue(JniObjectReference value) => l = value.Handle;
}
