// Stand-in for Android.Runtime's stream adapters (Mono.Android): .NET streams as java.io streams and back.
using System;
using System.IO;
using Jni;
using Jni.Classes;

namespace Android.Runtime;

public static class InputStreamAdapter
{
	public static IntPtr ToLocalJniHandle(Stream? value) => JavaVM.NewRef(value == null ? null : new JavaInputStream(value));
}

public static class InputStreamInvoker
{
	/// <summary>
	/// Only streams the adapter made come back; Mono.Android wraps any other java.io.InputStream in
	/// a stream, where this cast fails.
	/// </summary>
	public static Stream? FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => Take<JavaInputStream>(handle, transfer)?.Stream;

	internal static T? Take<T>(IntPtr handle, JniHandleOwnership transfer) where T : class
	{
		var v = (T?)JavaVM.Deref(handle);
		if (transfer != JniHandleOwnership.DoNotTransfer)
			JavaVM.DeleteRef(handle);
		return v;
	}
}

public static class OutputStreamAdapter
{
	public static IntPtr ToLocalJniHandle(Stream? value) => JavaVM.NewRef(value == null ? null : new JavaOutputStream(value));
}

public static class OutputStreamInvoker
{
	public static Stream? FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => InputStreamInvoker.Take<JavaOutputStream>(handle, transfer)?.Stream;
}
