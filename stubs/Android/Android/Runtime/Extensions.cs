// Stand-in for Android.Runtime.Extensions.JavaCast (Mono.Android): the object as another Java type
// it implements (the same peer when it is one, else a binding wrapper of it).
namespace Android.Runtime;

public static class Extensions
{
	public static TResult? JavaCast<TResult>(this IJavaObject? instance) where TResult : class, IJavaObject =>
		instance as TResult ?? (instance == null ? null : Java.Lang.Object.GetObject<TResult>(instance.Handle, JniHandleOwnership.DoNotTransfer));
}
