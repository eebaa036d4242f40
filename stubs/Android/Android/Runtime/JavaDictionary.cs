// Stand-in for Android.Runtime.JavaDictionary<K,V> (Mono.Android): java.util.Map to and from managed
// dictionaries (copies here).
using System;
using System.Collections.Generic;
using System.Linq;
using Jni;
using Jni.Classes;

namespace Android.Runtime;

public sealed class JavaDictionary<K, V>
{
	public static IDictionary<K, V>? FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
	{
		var map = (JavaHashMap?)JavaVM.Deref(handle);
		if (transfer != JniHandleOwnership.DoNotTransfer)
			JavaVM.DeleteRef(handle);
		return map?.ToDictionary(e => (K)JavaVM.ToManaged(e.Key, typeof(K))!, e => (V)JavaVM.ToManaged(e.Value, typeof(V))!);
	}

	public static IntPtr ToLocalJniHandle(IDictionary<K, V>? dictionary) =>
		dictionary == null ? IntPtr.Zero : JavaVM.NewRef(new JavaHashMap(dictionary.Select(e => KeyValuePair.Create(JavaVM.ToJava(e.Key)!, JavaVM.ToJava(e.Value)))));
}
