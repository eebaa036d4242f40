// Stand-in for Android.App.Activity (Mono.Android).
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App;

[Register("android/app/Activity", DoNotGenerateAcw = true)]
public partial class Activity : ContextWrapper
{
	/// <summary>
	/// Creates no Java object, unlike Mono.Android's constructor.
	/// </summary>
	public Activity()
	{
	}

	protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
	{
	}
}
