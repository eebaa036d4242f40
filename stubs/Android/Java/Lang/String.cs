// Stand-in for Java.Lang.String (Mono.Android): a java.lang.String, which the JNI layer keeps as a .NET string.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Jni;

namespace Java.Lang;

[Register("java/lang/String", DoNotGenerateAcw = true)]
public sealed partial class String : Object, ICharSequence
{
	public String(string value) : base(JavaVM.NewRef(value), JniHandleOwnership.TransferLocalRef)
	{
	}

	public String(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
	{
	}

	public override string ToString() => (string)JavaVM.Deref(Handle)!;

	public IEnumerator<char> GetEnumerator() => ToString().GetEnumerator();

	IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
