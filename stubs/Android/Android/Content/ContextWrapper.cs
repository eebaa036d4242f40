// Stand-in for Android.Content.ContextWrapper (Mono.Android).
using System;
using Android.Runtime;

namespace Android.Content;

[Register("android/content/ContextWrapper", DoNotGenerateAcw = true)]
public partial class ContextWrapper : Context
{
	/// <summary>
	/// Wraps no base context; Mono.Android's ContextWrapper takes the context it wraps.
	/// </summary>
	public ContextWrapper()
	{
	}

	protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
	{
	}
}
