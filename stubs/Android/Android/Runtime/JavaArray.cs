// Stand-in for Android.Runtime.JavaArray<T> (Mono.Android): Java arrays as managed lists (copies here).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Runtime;

public sealed class JavaArray<T>
{
	public static IList<T>? FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => (T[]?)JNIEnv.GetArray(handle, transfer, typeof(T));

	public static IntPtr ToLocalJniHandle(IList<T>? value) => JNIEnv.NewArray(value?.ToArray());
}
