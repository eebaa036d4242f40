// Stand-in for Java.Interop's JniObjectReference (Mono.Android): a JNI reference, a number in the JNI layer's table.
using System;

namespace Java.Interop;

public enum JniObjectReferenceType
{
	Invalid,
	Local,
	Global,
	WeakGlobal,
}

public struct JniObjectReference(IntPtr handle, JniObjectReferenceType type = JniObjectReferenceType.Invalid)
{
	public IntPtr Handle { get; } = handle;

	public JniObjectReferenceType Type { get; } = type;

	public readonly bool IsValid => Handle != IntPtr.Zero;
}
