// Stand-in for Android.App.Application (Mono.Android): the application; Application.Context is the
// first one made (as Android makes it at process start), or a plain one if the host made none.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App;

[Register("android/app/Application", DoNotGenerateAcw = true)]
public partial class Application : ContextWrapper
{
	static Application? current;

	public Application() => current ??= this;

	protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) => current ??= this;

	public static Context Context => current ?? new Application();
}
