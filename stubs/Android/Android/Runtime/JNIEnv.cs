// Stand-in for Android.Runtime.JNIEnv (Mono.Android): the JNI functions bindings call, over the JNI
// layer's reference table (Jni.JavaVM). Java arrays are C# arrays of Java values.
using System;
using Java.Interop;
using Jni;

namespace Android.Runtime;

public static unsafe class JNIEnv
{
	public static IntPtr NewString(string? text) => JavaVM.NewRef(text);

	public static string? GetString(IntPtr value, JniHandleOwnership transfer)
	{
		var s = JavaVM.Deref(value);
		if (transfer != JniHandleOwnership.DoNotTransfer)
			JavaVM.DeleteRef(value);
		return (string?)s;
	}

	public static IntPtr NewArray(byte[]? array) => JavaVM.NewRef(array?.Clone());

	public static IntPtr NewArray(string[]? array) => JavaVM.NewRef(array?.Clone());

	public static IntPtr NewArray<T>(T[]? array) => JavaVM.NewRef(JavaVM.ToJava(array));

	public static void CopyArray(IntPtr src, byte[] dest) => Array.Copy((byte[])JavaVM.Deref(src)!, dest, dest.Length);

	public static void CopyArray(byte[] src, IntPtr dest) => Array.Copy(src, (byte[])JavaVM.Deref(dest)!, src.Length);

	public static void CopyArray(IntPtr src, string[] dest) => Array.Copy((string[])JavaVM.Deref(src)!, dest, dest.Length);

	public static void CopyArray<T>(IntPtr src, T[] dest)
	{
		var a = (Array)JavaVM.Deref(src)!;
		for (int i = 0; i < dest.Length; i++)
			dest[i] = (T)JavaVM.ToManaged(a.GetValue(i), typeof(T))!;
	}

	public static Array? GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type? element_type)
	{
		var a = JavaVM.Deref(array_ptr);
		if (transfer != JniHandleOwnership.DoNotTransfer)
			JavaVM.DeleteRef(array_ptr);
		return a == null ? null : (Array?)JavaVM.ToManaged(a, (element_type ?? a.GetType().GetElementType()!).MakeArrayType());
	}

	public static IntPtr ToLocalJniHandle(IJavaObject? value) => value == null ? IntPtr.Zero : JavaVM.NewRef(JavaVM.Deref(value.Handle));

	public static void DeleteLocalRef(IntPtr jobject) => JavaVM.DeleteRef(jobject);

	public static void DeleteGlobalRef(IntPtr jobject) => JavaVM.DeleteRef(jobject);

	public static IntPtr NewGlobalRef(IntPtr jobject) => JavaVM.NewRef(JavaVM.Deref(jobject));

	public static IntPtr GetObjectClass(IntPtr jobject) => JavaVM.NewRef(JavaVM.ClassRef(JavaVM.ClassName(JavaVM.Deref(jobject)!)));

	public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) => JavaVM.IsInstanceOf(JavaVM.Deref(obj)!, ((JavaClassRef)JavaVM.Deref(clazz)!).Name);

	public static string GetClassNameFromInstance(IntPtr jobject) => JavaVM.ClassName(JavaVM.Deref(jobject)!).Replace('/', '.');

	public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => JavaVM.MethodId(name, signature);

	public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => JavaVM.InvokeById(jobject, jmethod, null);

	public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => JavaVM.InvokeById(jobject, jmethod, (JniArgumentValue*)parms);

	public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => JavaVM.NewRef(JavaVM.InvokeById(jobject, jmethod, null));

	public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => JavaVM.NewRef(JavaVM.InvokeById(jobject, jmethod, (JniArgumentValue*)parms));

	public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) => (bool)JavaVM.InvokeById(jobject, jmethod, null)!;

	public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => (bool)JavaVM.InvokeById(jobject, jmethod, (JniArgumentValue*)parms)!;

	public static int CallIntMethod(IntPtr jobject, IntPtr jmethod) => (int)JavaVM.InvokeById(jobject, jmethod, null)!;

	public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => (int)JavaVM.InvokeById(jobject, jmethod, (JniArgumentValue*)parms)!;
}
