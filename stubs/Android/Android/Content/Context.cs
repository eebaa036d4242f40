// Stand-in for Android.Content.Context (Mono.Android): an Android context. Android's own classes are
// plain C# here (managed peers), not calls into Java.
using System;
using Android.Runtime;

namespace Android.Content;

[Register("android/content/Context", DoNotGenerateAcw = true)]
public abstract partial class Context : Java.Lang.Object
{
	protected Context()
	{
	}

	protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
	{
	}

	/// <summary>The context of the running application.</summary>
	public virtual Context ApplicationContext => Android.App.Application.Context;
}
