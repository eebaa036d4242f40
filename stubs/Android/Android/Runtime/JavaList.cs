// Stand-in for Android.Runtime.JavaList<T> (Mono.Android): a managed list handed to Java as a java.util.ArrayList.
using System;
using System.Collections.Generic;
using System.Linq;
using Jni;
using Jni.Classes;

namespace Android.Runtime;

public sealed class JavaList<T>
{
	public static IntPtr ToLocalJniHandle(IList<T>? items) => items == null ? IntPtr.Zero : JavaVM.NewRef(new JavaArrayList(items.Select(i => JavaVM.ToJava(i))));
}
